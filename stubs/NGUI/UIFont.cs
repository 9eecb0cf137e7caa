// Stand-in for NGUI's UIFont: the font of labels, either a dynamic font or a bitmap font, and the text
// measuring and wrapping that labels use. Sizes are in font units: one unit is the font's size, a line is
// one unit high, a glyph is as wide as its character info says (one unit when the font has no info).
// Color tags count no width. Nothing is drawn.
using System.Text;
using UnityEngine;

public class UIFont : MonoBehaviour
{
	public enum Alignment
	{
		Left,
		Center,
		Right,
	}

	public enum AlignmentV
	{
		Top,
		Center,
		Bottom,
	}

	public enum SymbolStyle
	{
		None,
		Uncolored,
	}

	[HideInInspector, SerializeField] Material mMat;
	[HideInInspector, SerializeField] BMFont mFont = new BMFont();
	[HideInInspector, SerializeField] Font mDynamicFont;
	[HideInInspector, SerializeField] int mDynamicFontSize = 16;
	[HideInInspector, SerializeField] float mPixelSize = 1f;

	static CharacterInfo mChar;

	public BMFont bmFont { get { return mFont; } }
	public Font dynamicFont { get { return mDynamicFont; } }
	public int dynamicFontSize { get { return mDynamicFontSize; } }
	public float pixelSize { get { return mPixelSize; } }

	/// <summary>
	/// Height of a line in pixels.
	/// </summary>
	public int size { get { return (mDynamicFont != null) ? mDynamicFontSize : mFont.charSize; } }

	public Material material { get { return mMat; } }

	public bool premultipliedAlpha
	{
		get { return mMat != null && mMat.shader != null && mMat.shader.name.Contains("Premultiplied"); }
	}

	/// <summary>
	/// Asks the font for the glyphs of the text; there is no glyph texture to fill here.
	/// </summary>
	public void Request(string text) { }

	float GlyphWidth(char c)
	{
		if (mDynamicFont != null && size > 0 && mDynamicFont.GetCharacterInfo(c, out mChar, size))
		{
			return mChar.width / (float)size;
		}
		return 1f;
	}

	/// <summary>
	/// Size of the printed text in font units: the widest line by the number of lines.
	/// </summary>
	public Vector2 CalculatePrintedSize(string text, bool encoding, SymbolStyle symbolStyle, Vector2 spacing)
	{
		float x = 0f;
		float maxX = 0f;
		int lines = 1;

		for (int i = 0; i < text.Length; ++i)
		{
			char c = text[i];
			if (c == '\n')
			{
				maxX = Mathf.Max(maxX, x);
				x = 0f;
				++lines;
				continue;
			}
			if (c < ' ') continue;
			if (encoding)
			{
				int symbolLength = NGUITools.ParseSymbol(text, i, null, false);
				if (symbolLength > 0)
				{
					i += symbolLength - 1;
					continue;
				}
			}
			x += GlyphWidth(c) + spacing.x;
		}
		maxX = Mathf.Max(maxX, x);
		return new Vector2(maxX, lines + (lines - 1) * spacing.y);
	}

	/// <summary>
	/// Breaks the text into lines no wider than width and keeps at most `lines` lines (0: any number) that fit
	/// in height; width or height 0 means no limit. Returns false when the text had to be cut.
	/// </summary>
	public bool WrapText(string text, out string finalText, float width, float height, int lines, bool encoding, SymbolStyle symbolStyle, Vector2 spacing)
	{
		int maxLines = (lines > 0) ? lines : int.MaxValue;
		if (height > 0f) maxLines = Mathf.Min(maxLines, Mathf.Max(1, Mathf.FloorToInt((height + spacing.y) / (1f + spacing.y))));

		StringBuilder sb = new StringBuilder();
		float x = 0f;
		int lineCount = 1;

		for (int i = 0; i < text.Length; ++i)
		{
			char c = text[i];
			if (c == '\n')
			{
				if (++lineCount > maxLines)
				{
					finalText = sb.ToString();
					return false;
				}
				sb.Append(c);
				x = 0f;
				continue;
			}
			if (encoding)
			{
				int symbolLength = NGUITools.ParseSymbol(text, i, null, false);
				if (symbolLength > 0)
				{
					sb.Append(text, i, symbolLength);
					i += symbolLength - 1;
					continue;
				}
			}
			float w = (c < ' ') ? 0f : GlyphWidth(c) + spacing.x;
			if (width > 0f && x > 0f && x + w > width)
			{
				if (++lineCount > maxLines)
				{
					finalText = sb.ToString();
					return false;
				}
				sb.Append('\n');
				x = 0f;
			}
			sb.Append(c);
			x += w;
		}
		finalText = sb.ToString();
		return true;
	}

	/// <summary>
	/// Fills the label's geometry for the renderer, which is not rebuilt here.
	/// </summary>
	public void Print(UILabel label, BetterList<Vector3> verts, BetterList<Vector2> uvs, BetterList<Color32> cols, Alignment alignment, int lineWidth, AlignmentV alignmentV, int textHeight, int lineHeight) { }
}
