// Stand-in for NGUI's UITexture: a widget showing a whole texture (or the uvRect part of it) with a shader.
// Keeps its textures (main, alpha mask, prism and particle layers) and the shader settings. Nothing is drawn.
using UnityEngine;

public class UITexture : UIWidget
{
	[HideInInspector, SerializeField] Texture mTexture;
	[HideInInspector, SerializeField] Shader mShader;
	[HideInInspector, SerializeField] Rect mRectUV = new Rect(0f, 0f, 1f, 1f);

	/// <summary>
	/// The shown part of the texture (same as uvRect).
	/// </summary>
	protected Rect mRect = new Rect(0f, 0f, 1f, 1f);

	Material mMat;

	public Texture alphaTexture;
	public Texture prismTexture;
	public Texture particleTexture;
	public float speedX;
	public float speedY;
	public float mainFactor = 1f;
	public float prismFactor;
	public float particleFactor;
	public float particleCutoff;
	public float gsCutoff;
	public float gsPow = 1f;
	public Rect uvPartRect = new Rect(0f, 0f, 1f, 1f);

	public Texture mainTexture
	{
		get { return mTexture; }
		set
		{
			if (mTexture != value)
			{
				mTexture = value;
				if (mMat != null) mMat.mainTexture = value;
			}
		}
	}

	public Shader shader
	{
		get { return mShader; }
		set
		{
			if (mShader != value)
			{
				mShader = value;
				mMat = null;
			}
		}
	}

	public Rect uvRect
	{
		get { return mRectUV; }
		set
		{
			if (mRectUV != value)
			{
				mRectUV = value;
				mRect = value;
			}
		}
	}

	/// <summary>
	/// Material made from the shader, showing the main texture.
	/// </summary>
	public override Material material
	{
		get
		{
			if (mMat == null && mShader != null)
			{
				mMat = new Material(mShader);
				mMat.mainTexture = mTexture;
			}
			return mMat;
		}
	}

	public bool premultipliedAlpha
	{
		get { return mShader != null && mShader.name.Contains("Premultiplied"); }
	}
}
