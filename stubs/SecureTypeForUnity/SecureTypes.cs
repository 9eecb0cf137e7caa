// Stand-in for the SecureTypeForUnity library (memory-protected value types): each type holds its
// value and converts to and from the plain type, as the game's code uses it.
namespace SecureTypeForUnity
{
	public struct SecureInt
	{
		private int m_value;

		public SecureInt(int value) { m_value = value; }

		public static implicit operator int(SecureInt value) { return value.m_value; }
		public static implicit operator SecureInt(int value) { return new SecureInt(value); }

		public override string ToString() { return m_value.ToString(); }
	}

	public struct SecureFloat
	{
		private float m_value;

		public SecureFloat(float value) { m_value = value; }

		public static implicit operator float(SecureFloat value) { return value.m_value; }
		public static implicit operator SecureFloat(float value) { return new SecureFloat(value); }

		public override string ToString() { return m_value.ToString(); }
	}

	public struct SecureBool
	{
		private bool m_value;

		public SecureBool(bool value) { m_value = value; }

		public static implicit operator bool(SecureBool value) { return value.m_value; }
		public static implicit operator SecureBool(bool value) { return new SecureBool(value); }

		public override string ToString() { return m_value.ToString(); }
	}
}
