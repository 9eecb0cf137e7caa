// Stand-in for Unity's UnityEngine.Profiler memory queries: answered from the .NET garbage collector.
using System;

namespace UnityEngine
{
	public static class Profiler
	{
		public static uint GetTotalAllocatedMemory() { return (uint)Math.Min(uint.MaxValue, GC.GetTotalMemory(false)); }
		public static uint GetTotalReservedMemory() { return (uint)Math.Min(uint.MaxValue, GC.GetGCMemoryInfo().HeapSizeBytes); }
		public static int GetRuntimeMemorySize(Object o) { return 0; }
	}
}
