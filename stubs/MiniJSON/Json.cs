// Stand-in for MiniJSON's MiniJSON.Json: writes dictionaries, lists and plain values as JSON, handed on to
// Newtonsoft.Json.
using Newtonsoft.Json;

namespace MiniJSON
{
	public static class Json
	{
		public static string Serialize(object obj)
		{
			return JsonConvert.SerializeObject(obj, Formatting.None);
		}
	}
}
