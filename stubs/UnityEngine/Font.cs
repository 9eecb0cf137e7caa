// Stand-in for Unity's UnityEngine.Font and CharacterInfo: no font files are here, so the blank font gives every
// printable character a plain box glyph (half the size wide, full size for wide East Asian characters).
namespace UnityEngine
{
	public sealed class Font : Object
	{
		public delegate void FontTextureRebuildCallback();

		public FontTextureRebuildCallback textureRebuildCallback;

		public bool GetCharacterInfo(char ch, out CharacterInfo info, int size)
		{
			info = new CharacterInfo();
			if (char.IsControl(ch)) return false;
			info.width = IsWide(ch) ? size : size * 0.5f;
			return true;
		}

		static bool IsWide(char c)
		{
			return (c >= 0x1100 && c <= 0x115F) || (c >= 0x2E80 && c <= 0xA4CF) || (c >= 0xAC00 && c <= 0xD7A3) ||
				(c >= 0xF900 && c <= 0xFAFF) || (c >= 0xFE30 && c <= 0xFE4F) || (c >= 0xFF00 && c <= 0xFF60) || (c >= 0xFFE0 && c <= 0xFFE6);
		}
	}

	public struct CharacterInfo
	{
		public float width;
	}
}
