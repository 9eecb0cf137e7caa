// Stand-in for NGUI's UISprite: a widget showing one sprite of an atlas, plainly, sliced, tiled, filled,
// cropped or as a circle. Keeps its atlas, sprite name and fill settings. Nothing is drawn.
using UnityEngine;

public class UISprite : UIWidget
{
	public enum Type
	{
		Simple,
		Sliced,
		Tiled,
		Filled,
		Cropped,
		Circle,
	}

	public enum FillDirection
	{
		Horizontal,
		Vertical,
		Radial90,
		Radial180,
		Radial360,
	}

	/// <summary>
	/// Number of segments of a circle sprite.
	/// </summary>
	public enum CirclePrecision
	{
		V8 = 8,
	}

	[HideInInspector, SerializeField] UIAtlas mAtlas;
	[HideInInspector, SerializeField] string mSpriteName;
	[HideInInspector, SerializeField] Type mType = Type.Simple;
	[HideInInspector, SerializeField] float mFillAmount = 1f;
	[HideInInspector, SerializeField] Vector2 mCropSize = Vector2.one;
	[HideInInspector, SerializeField] Vector2 mCropOffset = Vector2.zero;

	public UIAtlas atlas
	{
		get { return mAtlas; }
		set { mAtlas = value; }
	}

	public string spriteName
	{
		get { return mSpriteName; }
		set { mSpriteName = value; }
	}

	public Type type
	{
		get { return mType; }
		set { mType = value; }
	}

	/// <summary>
	/// Part of a filled sprite that is shown, 0 to 1.
	/// </summary>
	public float fillAmount
	{
		get { return mFillAmount; }
		set { mFillAmount = Mathf.Clamp01(value); }
	}

	/// <summary>
	/// Part of the sprite a cropped sprite shows, as fractions of its size.
	/// </summary>
	public Vector2 cropSize
	{
		get { return mCropSize; }
		set { mCropSize = value; }
	}

	/// <summary>
	/// Where the cropped part starts, as fractions of the sprite's size.
	/// </summary>
	public Vector2 cropOffset
	{
		get { return mCropOffset; }
		set { mCropOffset = value; }
	}

	/// <summary>
	/// The atlas entry of the sprite name, or null when the atlas has none.
	/// </summary>
	public UIAtlas.Sprite GetAtlasSprite()
	{
		return (mAtlas != null) ? mAtlas.GetSprite(mSpriteName) : null;
	}
}
