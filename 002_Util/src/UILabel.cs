/*
 * Turns the raw markup in mText into laid-out text, a measured size and mesh vertices, and adds
 * helpers that map a point to a character or link and draw backgrounds behind links. Setters store
 * a value and set hasChanged, which raises both mChanged and mShouldBeProcessed. The getters
 * processedText, relativeSize and realLabelSize then run ProcessText lazily before returning
 * cached results. ProcessText wraps through the font, measures the result and, with shrink-to-fit,
 * steps the transform's uniform scale by whole units. OnFill passes the label to the font's Print,
 * appends shadow or outline copies, and rebuilds link backgrounds under mBgPanel.
 */
using System;
using System.Reflection;
using UnityEngine;

/// <summary>
/// Runs in the editor too; DrawBg checks Application.isPlaying itself, so link sprites are only
/// created in play mode.
/// </summary>
[ExecuteInEditMode]
[AddComponentMenu("NGUI/UI/Label")]
public class UILabel : UIWidget
{
	/// <summary>
	/// Shadow adds one offset copy of the glyph vertices; Outline adds four, one per diagonal, as
	/// OnFill shows.
	/// </summary>
	public enum Effect
	{
		None = 0,
		Shadow = 1,
		Outline = 2
	}

	/// <summary>
	/// Any value other than None makes OnFill multiply the four corner colors' alpha by the panel
	/// alpha and, for premultiplied fonts, premultiply them as well.
	/// </summary>
	public enum Gradation
	{
		None = 0,
		Vertical = 1,
		Horizontal = 2,
		Corner = 3
	}

	[HideInInspector, SerializeField]
	private UIFont mFont;

	/// <summary>
	/// Wrap width in local pixels; ProcessText divides it by the scale. 0 means no width limit,
	/// which PrintCharacterPositions handles as a width of 1000000.
	/// </summary>
	[SerializeField, HideInInspector]
	private int mMaxLineWidth;

	[SerializeField, HideInInspector]
	private int mMaxLineHeight;

	/// <summary>
	/// 0 means unlimited lines and 1 means single-line; multiLine is derived from this value, and
	/// password forces it to 1.
	/// </summary>
	[HideInInspector, SerializeField]
	private int mMaxLineCount;

	[SerializeField, HideInInspector]
	private bool mPassword;

	[HideInInspector, SerializeField]
	private bool mShowLastChar;

	[HideInInspector, SerializeField]
	private UILabel.Effect mEffectStyle;

	[HideInInspector, SerializeField]
	private bool mShrinkToFit;

	/// <summary>
	/// Upper bound for the uniform scale chosen by shrink-to-fit; ProcessText also grows the scale
	/// toward it one unit at a time.
	/// </summary>
	[HideInInspector, SerializeField]
	protected float mMaxScale;

	/// <summary>
	/// Parent for the sliced sprites that DrawBg places behind [url=...] spans; when null, OnFill
	/// draws no backgrounds.
	/// </summary>
	[HideInInspector, SerializeField]
	private GameObject mBgPanel;

	[HideInInspector, SerializeField]
	private UILabel.Gradation mGradation;

	/// <summary>
	/// Read only in OnStart, where a positive value is rounded into mMaxLineWidth and then cleared.
	/// </summary>
	[SerializeField, HideInInspector]
	private float mLineWidth;

	/// <summary>
	/// Raw text including markup; the text setter and SetText also call Request on the font and
	/// mark the layout pending.
	/// </summary>
	[HideInInspector, SerializeField]
	private string mText = string.Empty;

	[SerializeField, HideInInspector]
	private bool mEncoding = true;

	[HideInInspector, SerializeField]
	private UnityEngine.Color mEffectColor = UnityEngine.Color.black;

	[SerializeField, HideInInspector]
	private UIFont.SymbolStyle mSymbols = UIFont.SymbolStyle.Uncolored;

	[SerializeField, HideInInspector]
	private Vector2 mEffectDistance = Vector2.one;

	[HideInInspector, SerializeField]
	protected Vector2 mSpacing = Vector2.zero;

	/// <summary>
	/// Spacing multiplied by the font's character size, divided by local scale and rounded per
	/// axis; recomputed only when spacing is assigned.
	/// </summary>
	[SerializeField, HideInInspector]
	protected Vector2 mScaledSpacing = Vector2.zero;

	/// <summary>
	/// Key shown and copied by ShowTextSource; taken from UILocalize.key there when that component
	/// exists.
	/// </summary>
	[HideInInspector, SerializeField]
	private string mSource = string.Empty;

	[HideInInspector, SerializeField]
	private UnityEngine.Color mColorTopLeft = UnityEngine.Color.white;

	[SerializeField, HideInInspector]
	private UnityEngine.Color mColorTopRight = UnityEngine.Color.white;

	[HideInInspector, SerializeField]
	private UnityEngine.Color mColorBottomLeft = UnityEngine.Color.white;

	[SerializeField, HideInInspector]
	private UnityEngine.Color mColorBottomRight = UnityEngine.Color.white;

	/// <summary>
	/// Read only in OnStart: false is converted into mMaxLineCount = 1 and the flag is reset to
	/// true.
	/// </summary>
	[HideInInspector, SerializeField]
	private bool mMultiline = true;

	/// <summary>
	/// Result of the last ProcessText: wrapped, masked or plain text that OnFill, hit-testing and
	/// DrawBg read.
	/// </summary>
	private string mProcessedText;

	/// <summary>
	/// Backing flag for hasChanged; starts true so the first text or size query runs ProcessText.
	/// </summary>
	private bool mShouldBeProcessed = true;

	/// <summary>
	/// Scale seen by the last processedText read; a difference forces reprocessing because the wrap
	/// limits are divided by scale.
	/// </summary>
	private Vector3 mLastScale = Vector3.one;

	/// <summary>
	/// mSize is the printed size padded up to the line-width and line-height limits; mRealSize
	/// keeps the unpadded printed size, and OnFill passes both to Print.
	/// </summary>
	private Vector2 mSize = Vector2.zero;

	private Vector2 mRealSize = Vector2.zero;

	/// <summary>
	/// DrawBg skips its rebuild when mProcessedText equals this value.
	/// </summary>
	private string oldMText = string.Empty;

	private bool mPremultiply;

	/// <summary>
	/// Scratch glyph info shared by every label, filled by GetCharacterInfo in the width helpers.
	/// </summary>
	private static CharacterInfo mTempChar;

	/// <summary>
	/// Scratch lists shared by every label; GetCharacterIndexAtPosition fills them and empties them
	/// before returning.
	/// </summary>
	private static BetterList<UnityEngine.Vector3> mTempVerts = new BetterList<UnityEngine.Vector3>();

	private static BetterList<int> mTempIndices = new BetterList<int>();

	/// <summary>
	/// Subscribes MarkAsChanged to the dynamic font's texture rebuild so that when Unity
	/// regenerates the font texture the label is laid out and filled again. OnDisable removes it,
	/// pairing the subscription with the enabled state.
	/// </summary>
	protected override void OnEnable()
	{
		if (this.mFont != null && this.mFont.dynamicFont != null)
		{
			Font dynamicFont = this.mFont.dynamicFont;
			dynamicFont.textureRebuildCallback = (Font.FontTextureRebuildCallback)Delegate.Combine(dynamicFont.textureRebuildCallback, new Font.FontTextureRebuildCallback(this.MarkAsChanged));
		}
		base.OnEnable();
	}

	protected override void OnDisable()
	{
		if (this.mFont != null && this.mFont.dynamicFont != null)
		{
			Font dynamicFont = this.mFont.dynamicFont;
			// Delegate.Remove matches by target and method, so this new delegate instance removes
			// the one added in OnEnable.
			dynamicFont.textureRebuildCallback = (Font.FontTextureRebuildCallback)Delegate.Remove(dynamicFont.textureRebuildCallback, new Font.FontTextureRebuildCallback(this.MarkAsChanged));
		}
		base.OnDisable();
	}

	/// <summary>
	/// Migrates older serialized fields into the current ones before first use, detects a
	/// premultiplied shader by name, and asks the font to prepare the current text.
	/// </summary>
	protected override void OnStart()
	{
		if (mLineWidth > 0f)
		{
			mMaxLineWidth = Mathf.RoundToInt(mLineWidth);
			mLineWidth = 0f;
		}
		if (!mMultiline)
		{
			mMaxLineCount = 1;
			mMultiline = true;
		}
		// Computed once here: true only when the font material's shader name contains
		// Premultiplied.
		mPremultiply = (font != null && font.material != null && (font.material.shader.name.Contains("Premultiplied")));

		if (mFont != null) mFont.Request(mText);
	}

	/// <summary>
	/// Sets hasChanged first so the next processedText or relativeSize read reruns ProcessText,
	/// then lets the base widget mark itself for refill.
	/// </summary>
	public override void MarkAsChanged()
	{
		hasChanged = true;
		base.MarkAsChanged();
	}

	public string source
	{
		get
		{
			return this.mSource;
		}
		set
		{
			this.mSource = value;
		}
	}

	public bool premultiply
	{
		get
		{
			return this.mPremultiply;
		}
	}

	/// <summary>
	/// Setting true raises both mChanged (refill) and mShouldBeProcessed (layout); setting false
	/// clears only mShouldBeProcessed and leaves mChanged alone.
	/// </summary>
	private bool hasChanged
	{
		get
		{
			return this.mShouldBeProcessed;
		}
		set
		{
			if (value)
			{
				mChanged = true;
				mShouldBeProcessed = true;
			}
			else
			{
				mShouldBeProcessed = false;
			}
		}
	}

	public override Material material
	{
		get
		{
			// Null when no font is assigned, since the material always comes from the font.
			if (this.mFont != null) return this.mFont.material;
			return null;
		}
	}

	public UIFont font
	{
		get
		{
			return this.mFont;
		}
		set
		{
			// Moves the rebuild callback from the old dynamic font to the new one. The widget is
			// removed from its panel before mFont changes because material is read from the font.
			if (this.mFont != value)
			{
				if (this.mFont != null && this.mFont.dynamicFont != null)
				{
					Font oldDynamicFont = this.mFont.dynamicFont;
					oldDynamicFont.textureRebuildCallback = (Font.FontTextureRebuildCallback)Delegate.Remove(oldDynamicFont.textureRebuildCallback, new Font.FontTextureRebuildCallback(this.MarkAsChanged));
				}
				base.RemoveFromPanel();
				this.mFont = value;
				hasChanged = true;

				if (this.mFont != null && this.mFont.dynamicFont != null)
				{
					Font newDynamicFont = this.mFont.dynamicFont;
					newDynamicFont.textureRebuildCallback = (Font.FontTextureRebuildCallback)Delegate.Combine(newDynamicFont.textureRebuildCallback, new Font.FontTextureRebuildCallback(this.MarkAsChanged));
					// Request is called here only when the new font is dynamic.
					mFont.Request(mText);
				}
				this.MarkAsChanged();
			}
		}
	}

	public string text
	{
		get
		{
			return this.mText;
		}
		set
		{
			// Null or empty input always marks a change, even when the text is already empty;
			// non-empty input marks a change only when it differs. With shrinkToFit,
			// MakePixelPerfect runs at once, which reprocesses and rescales.
			if (string.IsNullOrEmpty(value))
			{
				if (!string.IsNullOrEmpty(this.mText))
				{
					this.mText = string.Empty;
				}
				hasChanged = true;
			}
			else if (this.mText != value)
			{
				this.mText = value;
				hasChanged = true;

				if (this.mFont != null)
				{
					this.mFont.Request(value);
				}
				if (this.shrinkToFit) this.MakePixelPerfect();
			}
		}
	}

	/// <summary>
	/// テキストを変更して再描画する
	/// </summary>
	/// <param name="newText">変更後のテキスト</param>
	public void SetText(string newText)
	{
		// Mirrors the text setter step for step, so a change to one needs the same change in the
		// other.
		if (string.IsNullOrEmpty(newText))
		{
			if (!string.IsNullOrEmpty(this.mText))
			{
				this.mText = string.Empty;
			}
			hasChanged = true;
		}
		else if (this.mText != newText)
		{
			this.mText = newText;
			hasChanged = true;

			if (this.mFont != null)
			{
				this.mFont.Request(newText);
			}
			if (this.shrinkToFit) this.MakePixelPerfect();
		}
	}

	public bool supportEncoding
	{
		get
		{
			return this.mEncoding;
		}
		set
		{
			// Enabling encoding clears password, and enabling password clears encoding, so turning
			// on either one turns the other off.
			if (this.mEncoding != value)
			{
				this.mEncoding = value;
				hasChanged = true;

				if (value)
				{
					this.mPassword = false;
				}
			}
		}
	}

	public UIFont.SymbolStyle symbolStyle
	{
		get
		{
			return this.mSymbols;
		}
		set
		{
			if (this.mSymbols != value)
			{
				this.mSymbols = value;
				hasChanged = true;
			}
		}
	}

	public int lineWidth
	{
		get
		{
			return this.mMaxLineWidth;
		}
		set
		{
			if (this.mMaxLineWidth != value)
			{
				this.mMaxLineWidth = value;
				hasChanged = true;
				if (this.shrinkToFit) this.MakePixelPerfect();
			}
		}
	}

	public int lineHeight
	{
		get
		{
			return this.mMaxLineHeight;
		}
		set
		{
			if (this.mMaxLineHeight != value)
			{
				this.mMaxLineHeight = value;
				hasChanged = true;
				if (this.shrinkToFit) this.MakePixelPerfect();
			}
		}
	}

	public bool multiLine
	{
		get
		{
			// Any count other than 1 reads as multi-line; for example, 3 and 0 both give true.
			return this.mMaxLineCount != 1;
		}
		set
		{
			if ((this.mMaxLineCount != 1) != value)
			{
				// true maps to 0 (unlimited lines) and false to 1 (single line).
				this.mMaxLineCount = (value ? 0 : 1);
				hasChanged = true;

				if (value)
				{
					this.mPassword = false;
				}
			}
		}
	}

	public int maxLineCount
	{
		get
		{
			return this.mMaxLineCount;
		}
		set
		{
			// Negative values are stored as 0 (unlimited). The password check uses the raw value,
			// so any value other than 1, including -5, clears password.
			if (this.mMaxLineCount != value)
			{
				this.mMaxLineCount = Mathf.Max(value, 0);

				if (value != 1)
				{
					this.mPassword = false;
				}
				hasChanged = true;

				if (this.shrinkToFit) this.MakePixelPerfect();
			}
		}
	}

	public bool password
	{
		get
		{
			return this.mPassword;
		}
		set
		{
			// Enabling forces single-line and no encoding, so the asterisk string is wrapped as
			// plain text on one line; disabling leaves both settings unchanged.
			if (this.mPassword != value)
			{
				if (value)
				{
					this.mMaxLineCount = 1;
					this.mEncoding = false;
				}
				this.mPassword = value;
				hasChanged = true;
			}
		}
	}

	public bool showLastPasswordChar
	{
		get
		{
			return this.mShowLastChar;
		}
		set
		{
			if (this.mShowLastChar != value)
			{
				this.mShowLastChar = value;
				hasChanged = true;
			}
		}
	}

	public UILabel.Effect effectStyle
	{
		get
		{
			return this.mEffectStyle;
		}
		set
		{
			if (this.mEffectStyle != value)
			{
				this.mEffectStyle = value;
				hasChanged = true;
			}
		}
	}

	public UnityEngine.Color effectColor
	{
		get
		{
			return this.mEffectColor;
		}
		set
		{
			if (!this.mEffectColor.Equals(value))
			{
				this.mEffectColor = value;

				// Only marks a change while an effect is active, because ApplyShadow is the only
				// code here that reads this color.
				if (this.mEffectStyle != UILabel.Effect.None)
				{
					hasChanged = true;
				}
			}
		}
	}

	/// <summary>
	/// Offset to apply to the drop shadow effect (in pixels).
	/// </summary>
	public Vector2 effectDistance
	{
		get
		{
			return this.mEffectDistance;
		}
		set
		{
			if (this.mEffectDistance != value)
			{
				this.mEffectDistance = value;
				hasChanged = true;
			}
		}
	}

	public bool shrinkToFit
	{
		get
		{
			return this.mShrinkToFit;
		}
		set
		{
			if (this.mShrinkToFit != value)
			{
				this.mShrinkToFit = value;
				hasChanged = true;
			}
		}
	}

	public string processedText
	{
		get
		{
			// A changed local scale alters the wrap limits (limit / scale), so it sets
			// mShouldBeProcessed directly, without raising mChanged, before the pending check.
			if( this.mLastScale != this.cachedTransform.localScale )
			{
				this.mLastScale = this.cachedTransform.localScale;
				mShouldBeProcessed = true;
			}
			if (hasChanged)
			{
				this.ProcessText();
			}
			return this.mProcessedText;
		}
	}

	public override UnityEngine.Vector2 relativeSize
	{
		get
		{
			// Without a font it returns (1,1) and does no processing.
			if (this.mFont == null)
			{
				return Vector3.one;
			}
			if (hasChanged)
			{
				this.ProcessText();
			}
			return this.mSize;
		}
	}

	public UnityEngine.Vector2 realLabelSize
	{
		get
		{
			if (this.mFont == null)
			{
				return Vector3.one;
			}
			// Unpadded printed size, unlike relativeSize, which is padded to the line limits.
			if (hasChanged)
			{
				this.ProcessText();
			}
			return this.mRealSize;
		}
	}

	public float maxScale
	{
		get
		{
			return this.mMaxScale;
		}
		set
		{
			// Does not mark the label changed; the new bound applies on the next ProcessText.
			this.mMaxScale = value;
		}
	}

	public Vector2 spacing
	{
		get
		{
			return this.mSpacing;
		}
		set
		{
			if (this.mSpacing != value)
			{
				this.mSpacing = value;

				// Converts spacing into mScaledSpacing using the dynamic font size, or else the
				// bitmap charSize. Example: spacing.x 2, size 32, scale 16 → round(2*32/16) = 4.
				// Without a font, mScaledSpacing keeps its old value.
				if (this.mFont != null)
				{
					float charSize = 0f;
					if (this.mFont.dynamicFont != null)
					{
						charSize = (float)this.mFont.dynamicFontSize;
					}
					else if (this.mFont.bmFont != null)
					{
						charSize = this.mFont.bmFont.charSize;
					}
					mScaledSpacing.x = Mathf.RoundToInt(this.mSpacing.x * charSize / this.cachedTransform.localScale.x);
					mScaledSpacing.y = Mathf.RoundToInt(this.mSpacing.y * charSize / this.cachedTransform.localScale.y);
				}

				hasChanged = true;
			}
		}
	}

	public Vector2 scaledSpacing
	{
		get
		{
			return mScaledSpacing;
		}
	}

	public GameObject bgPanel
	{
		get
		{
			return this.mBgPanel;
		}
		set
		{
			this.mBgPanel = value;
		}
	}

	public UILabel.Gradation gradation
	{
		get
		{
			return this.mGradation;
		}
		set
		{
			// Gradation and the corner colors call MarkAsChanged, which also sets hasChanged, so
			// they rerun layout as well as refill.
			if (this.mGradation != value)
			{
				this.mGradation = value;
				this.MarkAsChanged();
			}
		}
	}

	public UnityEngine.Color colorTopLeft
	{
		get
		{
			return this.mColorTopLeft;
		}
		set
		{
			if (this.mColorTopLeft != value)
			{
				this.mColorTopLeft = value;
				this.MarkAsChanged();
			}
		}
	}

	public UnityEngine.Color colorTopRight
	{
		get
		{
			return this.mColorTopRight;
		}
		set
		{
			if (this.mColorTopRight != value)
			{
				this.mColorTopRight = value;
				this.MarkAsChanged();
			}
		}
	}

	public UnityEngine.Color colorBottomLeft
	{
		get
		{
			return this.mColorBottomLeft;
		}
		set
		{
			if (this.mColorBottomLeft != value)
			{
				this.mColorBottomLeft = value;
				this.MarkAsChanged();
			}
		}
	}

	public UnityEngine.Color colorBottomRight
	{
		get
		{
			return this.mColorBottomRight;
		}
		set
		{
			if (this.mColorBottomRight != value)
			{
				this.mColorBottomRight = value;
				this.MarkAsChanged();
			}
		}
	}

	/// <summary>
	/// Lays out mText at the transform's absolute x scale, with wrap limits mMaxLineWidth/scale and
	/// mMaxLineHeight/scale so they match the printed-size units. The loop normally runs once. With
	/// mShrinkToFit it retries at whole-number scales, stepping down while WrapText reports
	/// overflow and up while still fitting below maxScale, then writes the final scale back to the
	/// transform.
	/// </summary>
	private void ProcessText()
	{
		// mChanged is raised directly, because setting hasChanged to false only clears the layout
		// flag.
		this.mChanged = true;
		this.hasChanged = false;

		Vector2 scaledSpacing = this.scaledSpacing;
		float scale = Mathf.Abs(this.cachedTransform.localScale.x);

		// A zero x scale skips layout entirely; the else branch resets the scale to the font size.
		if (scale > 0f)
		{
			for (bool shrunk = false; ; )
			{
				// wrapped stays true unless WrapText reports that the text did not fit, and the
				// unwrapped branch leaves it true, so shrink-to-fit only reacts when a width or
				// height limit is set.
				bool wrapped = true;
				string text = this.mText;
				// Masks every character with '*', or all but the last when mShowLastChar is set,
				// then wraps the mask with encoding and symbols off. Example: "abc" with show-last
				// → "**c".
				if (this.mPassword)
				{
					//　パスワード入力処理
					this.mProcessedText = string.Empty;
					if (this.mShowLastChar)
					{
						for (int i = 0, imax = text.Length - 1; i < imax; ++i)
						{
							this.mProcessedText += "*";
						}
						if (text.Length > 0)
						{
							this.mProcessedText += text[text.Length - 1];
						}
					}
					else
					{
						for (int j = 0, jmax = text.Length; j < jmax; ++j)
						{
							this.mProcessedText += "*";
						}
					}
					wrapped = this.mFont.WrapText(this.mProcessedText, out this.mProcessedText, this.mMaxLineWidth / scale, this.mMaxLineHeight / scale, this.mMaxLineCount, false, UIFont.SymbolStyle.None, scaledSpacing);
				}
				else if (this.mMaxLineWidth > 0 || this.mMaxLineHeight > 0)
				{
					// 改行設定あり
					wrapped = this.mFont.WrapText(text, out this.mProcessedText, this.mMaxLineWidth / scale, this.mMaxLineHeight / scale, this.mMaxLineCount, this.mEncoding, this.mSymbols, scaledSpacing);
				}
				else
				{
					// 改行設定なし
					this.mProcessedText = text;
				}
				// テキストサイズの計算
				this.mSize = (!string.IsNullOrEmpty(this.mProcessedText) ? this.mFont.CalculatePrintedSize(this.mProcessedText, this.mEncoding, this.mSymbols, scaledSpacing) : Vector2.one);
				// Printed size of the result, or (1,1) when it is empty; mRealSize keeps this
				// value before the padding below.
				this.mRealSize = mSize;

				if (mShrinkToFit) // ラベル板からはみ出ているかチェック
				{
					// On overflow, drops one scale unit and retries; once the scale reaches 1 or
					// less it stops shrinking and falls through to the clamp. Example: 24
					// overflowing → 23 → 22 until WrapText fits.
					if (!wrapped)
					{
						// 表示領域に収まらない場合は縮小する
						scale = Mathf.Round(scale - 1f);
						shrunk = true;
						if (scale > 1f) continue;
					}
					// Growth only runs before any shrink. Example with maxScale 12 starting at 10:
					// 11 fits, so the loop continues; 12 fits, so it stops at 12. If 12 had
					// overflowed, shrunk is set, the loop lays out again at 12, shrinks to 11 and
					// stops there.
					if (!shrunk && scale < maxScale)
					{
						// 小さくはみ出しているということなので、さらに大きくしてみる
						scale = Mathf.Round(scale + 1f);
						wrapped = this.mFont.WrapText(text, out this.mProcessedText, this.mMaxLineWidth / scale, this.mMaxLineHeight / scale, this.mMaxLineCount, this.mEncoding, this.mSymbols, scaledSpacing);
						if (!wrapped)
						{
							// 折り返しがある場合は１つ前のフォントサイズに戻す
							shrunk = true;
							continue;
						}
						if (scale < maxScale)
						{
							// 表示領域に収まってる、かつ、規定のフォントサイズ以下の場合
							// この場合はさらに大きくしてみる
							continue;
						}
					}
					if (this.mMaxLineWidth > 0)
					{
						// 最終調整
						float limit = (float)this.mMaxLineWidth / scale;
						float fitScale = (this.mSize.x * scale > limit) ? (limit / this.mSize.x * scale) : scale;
					}
					// The final scale is rounded, clamped to [0, maxScale] and applied equally to
					// x and y, with z fixed at 1.
					scale = Mathf.Round(Mathf.Clamp(scale, 0, maxScale));
					this.cachedTransform.localScale = new Vector3(scale, scale, 1f);
				}
				break;
			}
			// Pads mSize up to the line limits in the same scaled units, so a fixed-width label
			// reports its full box even for short text. Example: mMaxLineWidth 300 at scale 20 →
			// width at least 15.
			this.mSize.x = Mathf.Max(this.mSize.x, (scale > 0f) ? ((float)this.mMaxLineWidth / scale) : 1f);
			this.mSize.y = Mathf.Max(this.mSize.y, (scale > 0f) ? ((float)this.mMaxLineHeight / scale) : 1f);
		}
		else
		{
			// With zero x scale: size (1,1), empty processed text, and the scale set to the font
			// size, so the next ProcessText sees a nonzero scale.
			this.mSize.x = 1f;
			this.mSize.y = 1f;
			scale = (float)this.mFont.size;
			this.cachedTransform.localScale = new Vector3(scale, scale, 1f);
			this.mProcessedText = string.Empty;
		}
		// In both branches, height ends at least 1 and at least mMaxLineHeight divided by the
		// current scale.
		this.mSize.y = Mathf.Max(Mathf.Max(this.mSize.y, 1f), (float)this.mMaxLineHeight / scale);
	}

	public override void MakePixelPerfect()
	{
		// Labels carrying an Ignore component are left untouched.
		if (GetComponent<Ignore>() != null) return;
		if (this.mFont != null)
		{
			float pixelSize = font.pixelSize;

			Vector3 localScale = cachedTransform.localScale;
			// Rounds the x scale to a whole number and copies it to y, keeping the scale uniform
			// as ProcessText expects.
			localScale.x = Mathf.RoundToInt(localScale.x);
			localScale.y = localScale.x;
			localScale.z = 1f;

			Vector3 localPosition = cachedTransform.localPosition;
			// Snaps x and y to whole multiples of pixelSize: times 4, ceiling, then an arithmetic
			// shift right by 2 (floor division by 4). Example with pixelSize 1: 10.3 → 42 → 10;
			// 10.8 → 44 → 11; -10.3 → -41 → -11.
			localPosition.x = Mathf.CeilToInt((localPosition.x / pixelSize) * 4) >> 2;
			localPosition.y = Mathf.CeilToInt((localPosition.y / pixelSize) * 4) >> 2;
			localPosition.z = Mathf.RoundToInt(localPosition.z);
			localPosition.x *= pixelSize;
			localPosition.y *= pixelSize;

			cachedTransform.localPosition = localPosition;
			cachedTransform.localScale = localScale;

			// The rounded scale changes the wrap limits, so shrink-to-fit labels are laid out
			// again right away, and this may change the scale once more.
			if (mShrinkToFit) ProcessText();
		}
		else base.MakePixelPerfect();
	}

	/// <summary>
	/// Appends unchanged copies of vertices [start, end) to the lists, then moves the originals by
	/// (x, y) and gives them the effect color. The shadow therefore sits earlier in the buffers and
	/// the plain copy later.
	/// </summary>
	private void ApplyShadow(BetterList<UnityEngine.Vector3> verts, BetterList<UnityEngine.Vector2> uvs, BetterList<UnityEngine.Color32> cols, int start, int end, float x, float y)
	{
		UnityEngine.Color color = mEffectColor;
		// Shadow alpha is the effect alpha times the widget and panel alpha, converted with
		// ApplyPMA for premultiplied fonts.
		color.a *= alpha * mPanel.alpha;
		UnityEngine.Color32 shadowColor = (font.premultipliedAlpha) ? NGUITools.ApplyPMA(color) : color;

		for (int i = start; i < end; i++)
		{
			verts.Add(verts.buffer[i]);
			uvs.Add(uvs.buffer[i]);
			cols.Add(cols.buffer[i]);
			UnityEngine.Vector3 value = verts.buffer[i];
			value.x += x;
			value.y += y;
			verts.buffer[i] = value;
			cols.buffer[i] = shadowColor;
		}
	}

	public override void OnFill(BetterList<UnityEngine.Vector3> verts, BetterList<UnityEngine.Vector2> uvs, BetterList<UnityEngine.Color32> cols)
	{
		// The lists may already hold other widgets' vertices, so verts.size at entry is kept as
		// the base index for the effects.
		if (this.mFont == null) return;

		UIWidget.Pivot pivot = this.pivot;
		int size = verts.size;
		float panelAlpha = this.mPanel.alpha;
		UnityEngine.Color color = this.color;
		UnityEngine.Color colorTL = this.mColorTopLeft;
		UnityEngine.Color colorTR = this.mColorTopRight;
		UnityEngine.Color colorBL = this.mColorBottomLeft;
		UnityEngine.Color colorBR = this.mColorBottomRight;
		color.a *= panelAlpha;

		if (this.gradation != UILabel.Gradation.None)
		{
			colorTL.a *= panelAlpha;
			colorTR.a *= panelAlpha;
			colorBL.a *= panelAlpha;
			colorBR.a *= panelAlpha;
		}
		if (this.mFont.premultipliedAlpha)
		{
			color = NGUITools.ApplyPMA(color);
			if (this.gradation != UILabel.Gradation.None)
			{
				colorTL = NGUITools.ApplyPMA(colorTL);
				colorTR = NGUITools.ApplyPMA(colorTR);
				colorBL = NGUITools.ApplyPMA(colorBL);
				colorBR = NGUITools.ApplyPMA(colorBR);
			}
		}
		// Right-side pivots align right and the middle column (Center, Top, Bottom) centers; all
		// others align left.
		UIFont.Alignment alignment = UIFont.Alignment.Left;
		if (pivot == UIWidget.Pivot.Right || pivot == UIWidget.Pivot.TopRight || pivot == UIWidget.Pivot.BottomRight)
		{
			alignment = UIFont.Alignment.Right;
		}
		else if (pivot == UIWidget.Pivot.Center || pivot == UIWidget.Pivot.Top || pivot == UIWidget.Pivot.Bottom)
		{
			alignment = UIFont.Alignment.Center;
		}

		// The bottom row of pivots aligns to the bottom and the middle row (Center, Left, Right)
		// centers; the top row stays top.
		UIFont.AlignmentV alignmentV = UIFont.AlignmentV.Top;
		if (pivot == UIWidget.Pivot.Bottom || pivot == UIWidget.Pivot.BottomLeft || pivot == UIWidget.Pivot.BottomRight)
		{
			alignmentV = UIFont.AlignmentV.Bottom;
		}
		else if (pivot == UIWidget.Pivot.Center || pivot == UIWidget.Pivot.Left || pivot == UIWidget.Pivot.Right)
		{
			alignmentV = UIFont.AlignmentV.Center;
		}

		// Passes the padded width, the unpadded height (mRealSize) and the padded height, each
		// multiplied by the font size and rounded.
		mFont.Print(this, verts, uvs, cols, alignment, Mathf.RoundToInt(relativeSize.x * mFont.size), alignmentV, Mathf.RoundToInt(mRealSize.y * mFont.size), Mathf.RoundToInt(relativeSize.y * mFont.size));

		if (this.effectStyle != UILabel.Effect.None)
		{
			int end = verts.size;
			// Converts mEffectDistance into vertex units, where one pixel is 1/(font size ×
			// pixelSize). Example: size 32, pixelSize 1, distance (2,2) → offsets of 0.0625 each
			// way.
			float pixelScale = 1f / ((float)this.mFont.size * this.mFont.pixelSize);
			float offsetX = pixelScale * this.mEffectDistance.x;
			float offsetY = pixelScale * this.mEffectDistance.y;

			ApplyShadow(verts, uvs, cols, size, end, offsetX, -offsetY);

			// Each pass runs on the block the previous pass appended, shifting it to another
			// diagonal. This leaves four offset blocks, followed by one unshifted copy of the text
			// at the end.
			if (this.effectStyle == UILabel.Effect.Outline)
			{
				size = end;
				end = verts.size;
				ApplyShadow(verts, uvs, cols, size, end, -offsetX, offsetY);
				size = end;
				end = verts.size;
				ApplyShadow(verts, uvs, cols, size, end, offsetX, offsetY);
				size = end;
				end = verts.size;
				ApplyShadow(verts, uvs, cols, size, end, -offsetX, -offsetY);
			}
		}
		// Link backgrounds are revisited on every fill while a panel is set; DrawBg decides
		// whether to rebuild them.
		if (mBgPanel != null)
		{
			DrawBg();
		}
	}

	public string GetUrlAtPosition(UnityEngine.Vector3 worldPos)
	{
		// Returns null when the hit character is not inside a url tag.
		return this.GetUrlAtCharacterIndex(this.GetCharacterIndexAtPosition(worldPos));
	}

	public string GetUrlAtCharacterIndex(int characterIndex)
	{
		// Uses characterIndex against the raw mText. It takes the last "[url=" at or before the
		// index and the text up to the next ']', and accepts it unless a "[/url]" closes before
		// the index. Example: "[url=a]hi[/url]" at index 8 → "a".
		if (characterIndex != -1 && characterIndex < this.mText.Length)
		{
			int start = this.mText.LastIndexOf("[url=", characterIndex);
			if (start != -1)
			{
				start += 5;
				int end = this.mText.IndexOf("]", start);
				if (end != -1)
				{
					int close = this.mText.IndexOf("[/url]", end);
					if (close == -1 || close >= characterIndex)
					{
						return this.mText.Substring(start, end - start);
					}
				}
			}
		}
		return null;
	}

	public int GetCharacterIndexAtPosition(UnityEngine.Vector3 worldPos)
	{
		// Converts the world point to local space and multiplies it by the local scale, matching
		// the scaled units of PrintCharacterPositions and ApplyOffset.
		UnityEngine.Vector2 localPos = this.cachedTransform.InverseTransformPoint(worldPos);
		localPos.x *= base.transform.localScale.x;
		localPos.y *= base.transform.localScale.y;
		return this.GetCharacterIndexAtPosition(localPos);
	}

	public int GetCharacterIndexAtPosition(UnityEngine.Vector2 localPos)
	{
		// Returns 0 for empty text or when no glyph positions are produced. The result indexes the
		// processed text after in-tag newlines are removed.
		string text = this.processedText;
		if (string.IsNullOrEmpty(text))
		{
			return 0;
		}
		this.EraseNLCharInTag(ref text);
		this.PrintCharacterPositions(text, UILabel.mTempVerts, UILabel.mTempIndices);
		if (UILabel.mTempVerts.size > 0)
		{
			// Glyph centers are laid out from a top-left origin, so the pivot offset is applied
			// before the nearest one is chosen.
			this.ApplyOffset(UILabel.mTempVerts, 0);
			int closestCharacter = UILabel.GetClosestCharacter(UILabel.mTempVerts, localPos);
			closestCharacter = UILabel.mTempIndices[closestCharacter];
			UILabel.mTempVerts.Clear();
			UILabel.mTempIndices.Clear();
			return closestCharacter;
		}
		return 0;
	}

	public void EraseNLCharInTag(ref string text)
	{
		// Removes a newline that lies between a '[' and the next ']', so that tag parses as one
		// symbol. Only the first such newline per '[' is removed. Example: "[ff\n0000]" →
		// "[ff0000]".
		int open;
		for (int i = 0; (open = text.IndexOf("[", i)) != -1; i = open + 1)
		{
			int close = text.IndexOf("]", open);
			if (close != -1)
			{
				int newline = text.IndexOf('\n', open);
				if (newline != -1 && newline < close)
				{
					text = text.Remove(newline, 1);
				}
			}
		}
	}

	public void PrintCharacterPositions(string text, BetterList<UnityEngine.Vector3> verts, BetterList<int> indices)
	{
		// Uses its own advance: each glyph's rounded width plus spacing.x, a line step of y scale
		// plus spacing.y, and wrapping when the rounded x would pass the width limit. Each vertex
		// is the glyph's horizontal center, half a line below its line top, with y growing
		// negative; indices hold the source position.
		if (string.IsNullOrEmpty(text))
		{
			text = " ";
		}
		int scaleX = (int)( base.transform.localScale.x);
		int scaleY = (int)( base.transform.localScale.y);
		float x = 0f;
		float y = 0f;
		float maxX = 0f;
		// Uses the x scale, since ProcessText and MakePixelPerfect always set x and y equal.
		float halfHeight = scaleX * 0.5f;
		int length = text.Length;
		int size = verts.size;
		char c = '\0';
		int maxWidth = (mMaxLineWidth == 0)? 1000000 : mMaxLineWidth;
		float spacingX = mSpacing.x;
		float lineStep = (float) scaleY +  mSpacing.y;
		for (int i = 0; i < length; i++)
		{
			c = text[i];
			if (c == '\n')
			{
				if (x > maxX)
				{
					maxX = x;
				}
				x = 0f;
				y += lineStep;
			}
			else
			{
				if (c < ' ')
				{
					continue;
				}
				if (this.mEncoding)
				{
					// A nonzero result is the length of a tag or symbol starting at i; the whole
					// run is skipped, so markup takes no horizontal space.
					int symbolLength = NGUITools.ParseSymbol(text, i, null, false);
					if (symbolLength != 0)
					{
						i += symbolLength - 1;
						continue;
					}
				}

				float glyphWidth = GetGlyphWidth(c);
				// Characters without glyph info (width 0) get no vertex and do not advance.
				if (glyphWidth != 0f)
				{
					glyphWidth += spacingX;
					// When the next glyph would pass maxWidth, it starts a new line with x equal
					// to its own width. If even the first glyph on a line does not fit, layout
					// stops with the vertices gathered so far. Example: maxWidth 100, x 90, glyph
					// 20 → new line, x 20, center 10.
					if (Mathf.RoundToInt(x + glyphWidth) > maxWidth)
					{
						if (x == 0f)
						{
							return;
						}
						x = glyphWidth;
						y += lineStep;
					}
					else
					{
						x += glyphWidth;
					}
					verts.Add(new UnityEngine.Vector3(x - glyphWidth / 2f, -y - halfHeight));
					indices.Add(i);
				}
			}
		}
	}

	public float GetGlyphWidth(int ch)
	{
		// Returns the dynamic-font glyph width at the font's size, scaled by localScale.x / font
		// size and rounded. Bitmap fonts and characters without info give 0. Example: width 16,
		// size 32, scale 24 → 12.
		float scale = base.transform.localScale.x / mFont.size;

		if (mFont.dynamicFont != null)
		{
			if (this.mFont.dynamicFont.GetCharacterInfo((char)ch, out mTempChar, mFont.size))
			{
				return Mathf.Round(mTempChar.width * scale);
			}
		}
		return 0f;
	}

	protected UnityEngine.Vector2 ApplyOffset(BetterList<UnityEngine.Vector3> verts, int start)
	{
		// Shifts verts from start by the pivot offset times the printed size of mProcessedText at
		// local scale, rounded. x keeps the sign of pivotOffset.x, while y is never negative.
		// Example: pivotOffset (-0.5, 0.5), size 200×40 → (-100, 20).
		Vector2 pivotOffset = this.pivotOffset;

		Vector2 printedSize = mFont.CalculatePrintedSize(mProcessedText, mEncoding, mSymbols, mScaledSpacing);

		printedSize.x *= base.transform.localScale.x;
		printedSize.y *= base.transform.localScale.y;
		int width = Mathf.RoundToInt(printedSize.x);
		int height = Mathf.RoundToInt(printedSize.y);
		float offsetX;
		if (pivotOffset.x < 0f)
		{
			offsetX = -Mathf.Lerp(0f, (float)width, Mathf.Abs(pivotOffset.x));
		}
		else
		{
			offsetX = Mathf.Lerp(0f, (float)width, Mathf.Abs(pivotOffset.x));
		}

		float offsetY = Mathf.Lerp(0f, (float)height, Mathf.Abs(pivotOffset.y));

		offsetX = Mathf.Round(offsetX);
		offsetY = Mathf.Round(offsetY);
		for (int i = start; i < verts.size; i++)
		{
			verts.buffer[i].x += offsetX;
			verts.buffer[i].y += offsetY;
		}
		return new Vector2(offsetX, offsetY);
	}

	public static int GetClosestCharacter(BetterList<UnityEngine.Vector3> verts, UnityEngine.Vector2 pos)
	{
		// Starts at float.MaxValue so the first vertex is taken.
		float bestX = 3.40282347E+38f;
		float bestY = 3.40282347E+38f;
		int result = 0;
		for (int i = 0; i < verts.size; i++)
		{
			// Picks the nearest row first, then the nearest x within it; a vertical tie defers to
			// x. Example: y distances 5, 5, 20 and x distances 30, 10, 0 → index 1. An empty list
			// gives 0.
			float dy = Mathf.Abs(pos.y - verts[i].y);
			if (dy <= bestY)
			{
				float dx = Mathf.Abs(pos.x - verts[i].x);
				if (dy < bestY)
				{
					bestY = dy;
					bestX = dx;
					result = i;
				}
				else if (dx < bestX)
				{
					bestX = dx;
					result = i;
				}
			}
		}
		return result;
	}

	private void DrawBg()
	{
		if (!Application.isPlaying) return;
		// Walks mProcessedText, tracking row, column and x advance, and creates one sliced sprite
		// per [url=...]...[/url] span, sized to the link text.
		if (mProcessedText == oldMText) return;

		// GameObjectをすべて削除する
		UISprite[] children = mBgPanel.GetComponentsInChildren<UISprite>();
		foreach (UISprite child in children)
		{
			// Destroy takes effect at the end of the frame, so the old sprites still exist while
			// the new ones are added.
			Destroy(child.gameObject);
		}

		int textLength = this.mProcessedText.Length;
		int row = 0;            // 行
		int col = 0;            // 列
		Vector2 startLinkPos = new Vector2(0,0);
		bool isWorldLink = false;
		bool isLinkStart = false;
		string linkStr = string.Empty;
		float posx = 0.0f;
		for(int i = 0; i < textLength; i++) {
			var ch = this.mProcessedText[i];

			// カラー無視
			if( mEncoding && ch == '[' && (i + 2) < textLength ) {
				if (mProcessedText[i + 1] == '-' && mProcessedText[i + 2] == ']') {
					i += 2;
					continue;
				} else if ((i + 7) < textLength && mProcessedText[i + 7] == ']' && NGUITools.EncodeColor(NGUITools.ParseColor(mProcessedText, i + 1)) == mProcessedText.Substring(i + 1, 6).ToUpper()) {
					i += 7;
					continue;
				}
			}
			if (ch == '\n') {
				row++;
				col = 0;
				posx = 0.0f;
			} else {
				// 開始タグ判定
				if (i + 4 < textLength && MyCheckStartTag(i, "[url=")) {
					int endBracket = mProcessedText.IndexOf(']', (i + 4));
					if (endBracket != -1) { // 終了の]が見つかった場合
						// isWorldLink is set when the character right after "[url=" is 'u'; it
						// later chooses between the two sprite names.
						if (mProcessedText[i + 5] == 'u') // world link
							isWorldLink = true;
						else // name
							isWorldLink = false;
						// Same as i = endBracket; the loop increment then moves past the ']'.
						i += endBracket - i;
						startLinkPos = new Vector2(row,col);
						isLinkStart = true;
						continue;
					}
				}

				// 終了タグ判定
				if (i + 5 < textLength && mProcessedText[i] == '[' && mProcessedText[i+1] == '/' && mProcessedText[i+2] == 'u' && mProcessedText[i+3] == 'r' && mProcessedText[i+4] == 'l' && mProcessedText[i+5] == ']') {
					// With a TopRight pivot, the sprite's right edge sits at posx + 3, just past
					// the link's last character. Its width is the link text width plus 6, so it
					// extends about 3 units beyond each end.
					i += 5;
					GameObject spr = new GameObject();
					var uiSprite = (UISprite)spr.AddComponent(typeof(UISprite));
					uiSprite.atlas = Resources.Load("NGUI/Atlas", typeof(UIAtlas)) as UIAtlas;
					uiSprite.spriteName = (isWorldLink) ? "bg_username" : "bg_cardname";
					uiSprite.type = UISprite.Type.Sliced;

					uiSprite.pivot = UIWidget.Pivot.TopRight;

					spr.layer = mBgPanel.gameObject.layer;
					spr.transform.parent = mBgPanel.transform;

					// スペースの文もカウントする
					spr.transform.localPosition = new Vector3(posx + 3, (-row * (this.transform.localScale.y + mSpacing.y + 0.03f) + 13f),0f);
					spr.transform.localScale = new UnityEngine.Vector3(GetLinkWidth(linkStr) + 6f, (this.transform.localScale.y + 9f), 1f);

					linkStr = string.Empty;
					isLinkStart = false;
					continue;
				}

				// Tagを除いた実質的な文字列の長さをカウントする
				if (isLinkStart) linkStr += ch;
				col++;
				posx += GetLinkWidth(ch.ToString()) + spacing.x;
			}
		}
	}

	private float GetLinkWidth(string text)
	{
		// Sums unrounded dynamic-font glyph widths plus spacing.x per character; characters
		// without info, and all characters of a bitmap font, add nothing.
		float scale = base.transform.localScale.x / (float)mFont.size;
		float ret = 0.0f;

		for (int i = 0; i < text.Length; i++) {
			if (mFont.dynamicFont != null) {
				if (mFont.dynamicFont.GetCharacterInfo(text[i], out mTempChar, mFont.size))
					ret += (mTempChar.width * scale) + spacing.x;
			}
		}

		return ret;
	}

	/// <summary>指定の位置から文字列がタグかどうかをチェック</summary>
	/// <param name="index">チェックしたい文字列の位置</param>
	/// <param name="tag">チェックしたいタグ</param>
	private bool MyCheckStartTag(int index, string tag)
	{
		int len = tag.Length;
		// A tag that would run past the end returns false, which keeps Substring in range.
		if (this.mProcessedText.Length >= (index + len))
		{
			return this.mProcessedText.Substring(index, len).Equals(tag);
		}
		return false;
	}

	/// <summary>
	/// マスターからコピペしたテキスト取得元のデータkeyデータを参照できる表示を有効にする
	/// </summary>
	public void ShowTextSource()
	{
		// Creates a sibling label at this label's position with a fixed font, an outline and scale
		// 20. Its color depends on whether a source key exists. A clickable collider is sized to
		// the helper, and the object destroys itself after 10 seconds.
		if (gameObject.activeSelf && !string.IsNullOrEmpty(text))
		{
			var obj = new GameObject(gameObject.name + "_Source");
			obj.transform.parent = base.transform.parent;
			var label = obj.AddComponent<UILabel>();
			label.pivot = pivot;
			obj.transform.localScale = transform.localScale;
			obj.transform.localPosition = gameObject.transform.localPosition;
			label.font = Resources.Load("NGUI/Font", typeof(UIFont)) as UIFont;
			label.effectStyle = UILabel.Effect.Outline;
			label.effectColor = UnityEngine.Color.black;
			label.effectDistance = new Vector2(2f, 2f);
			// Overrides the scale copied above, so the helper label uses scale 20.
			label.transform.localScale = new Vector3(20f,20f,1f);
			label.depth = 80;

			// A UILocalize key takes priority and overwrites mSource. Otherwise the helper shows
			// None in blue when mSource is empty, or GetSource in red.
			if (GetComponent<UILocalize>() != null)
			{
				this.mSource = GetComponent<UILocalize>().key;
				label.SetText("GetSource");
				label.color = UnityEngine.Color.green;
			}
			else
			{
				label.SetText(string.IsNullOrEmpty(this.mSource) ? "None" : "GetSource");
				label.color = string.IsNullOrEmpty(this.mSource) ? UnityEngine.Color.blue : UnityEngine.Color.red;
			}

			var collider = obj.AddComponent<BoxCollider>();
			// Reading relativeSize after SetText runs ProcessText, so the collider matches the new
			// text.
			collider.size = new Vector3(label.relativeSize.x, label.relativeSize.y, 1f);
			Vector3 offset = Vector3.zero;
			offset.z = -100f;
			float hWidth = label.relativeSize.x / 2f;
			float hHeight = label.relativeSize.y / 2f;
			// Moves the collider center from the pivot to the middle of the text box. Example:
			// TopLeft with size 4×1 → center (2, -0.5).
			switch (label.pivot)
			{
				case UIWidget.Pivot.Bottom:
					offset.y = hHeight;
					break;
				case UIWidget.Pivot.BottomLeft:
					offset.x = hWidth;
					offset.y = hHeight;
					break;
				case UIWidget.Pivot.BottomRight:
					offset.x = -hWidth;
					offset.y = hHeight;
					break;
				case UIWidget.Pivot.Top:
					offset.y = -hHeight;
					break;
				case UIWidget.Pivot.TopLeft:
					offset.x = hWidth;
					offset.y = -hHeight;
					break;
				case UIWidget.Pivot.TopRight:
					offset.x = -hWidth;
					offset.y = -hHeight;
					break;
				case UIWidget.Pivot.Center:
					break;
				case UIWidget.Pivot.Left:
					offset.x = hWidth;
					break;
				case UIWidget.Pivot.Right:
					offset.x = -hWidth;
					break;
			}
			collider.center = offset;

			UIEventListener listener = UIEventListener.Get(obj);
			listener.onClick = delegate(GameObject go)
			{
				// Copies mSource, read at click time, to the system clipboard by setting
				// GUIUtility's non-public static systemCopyBuffer property through reflection.
				Type type = typeof(GUIUtility);
				PropertyInfo prop = type.GetProperty("systemCopyBuffer", BindingFlags.Static | BindingFlags.NonPublic);
				prop.SetValue(null, mSource, null);
			};

			UnityEngine.Object.Destroy(obj, 10f);
		}
	}
}
