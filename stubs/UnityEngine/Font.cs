// Stand-in for Unity's UnityEngine.Font and CharacterInfo: no font files are here, so the blank font gives every
// printable character a plain box glyph (half the size wide, full size for wide East Asian characters).
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public sealed class Font : Object
	{
		public delegate void FontTextureRebuildCallback();

		public FontTextureRebuildCallback textureRebuildCallback;
		public Material material { get; set; }
		public bool dynamic { get { return true; } }
		public int fontSize { get; set; } = 16;
		public int lineHeight { get { return fontSize; } }

		public Font() { }
		public Font(string name) { this.name = name; }

		public void RequestCharactersInTexture(string characters) { }
		public void RequestCharactersInTexture(string characters, int size) { }
		public void RequestCharactersInTexture(string characters, int size, FontStyle style) { }

		public bool HasCharacter(char c) { return !char.IsControl(c); }

		public bool GetCharacterInfo(char ch, out CharacterInfo info) { return GetCharacterInfo(ch, out info, fontSize, FontStyle.Normal); }
		public bool GetCharacterInfo(char ch, out CharacterInfo info, int size) { return GetCharacterInfo(ch, out info, size, FontStyle.Normal); }
		public bool GetCharacterInfo(char ch, out CharacterInfo info, int size, FontStyle style)
		{
			info = new CharacterInfo();
			if (char.IsControl(ch)) return false;
			if (size <= 0) size = fontSize;
			float width = IsWide(ch) ? size : size * 0.5f;
			info.index = ch;
			info.size = size;
			info.style = style;
			info.width = width;
			info.vert = new Rect(0f, 0f, width, -size);
			info.uv = new Rect(0f, 0f, 0f, 0f);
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
		public int index;
		public Rect uv;
		public Rect vert;
		public float width;
		public int size;
		public FontStyle style;
		public bool flipped;
	}

	public enum FontStyle
	{
		Normal = 0,
		Bold = 1,
		Italic = 2,
		BoldAndItalic = 3
	}
}
