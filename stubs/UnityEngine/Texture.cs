// Stand-in for Unity's texture types (Texture, Texture2D, RenderTexture): sizes and settings are kept; nothing is
// drawn and image files are not decoded.
namespace UnityEngine
{
	public class Texture : Object
	{
		internal int m_Width;
		internal int m_Height;

		public int width { get { return m_Width; } }
		public int height { get { return m_Height; } }
		public FilterMode filterMode { get; set; } = FilterMode.Bilinear;
		public TextureWrapMode wrapMode { get; set; }
		public int anisoLevel { get; set; } = 1;
	}

	public class Texture2D : Texture
	{
		internal Texture2D() { }
	}

	public class RenderTexture : Texture
	{
		public RenderTexture(int width, int height, int depth) { m_Width = width; m_Height = height; }
		public int antiAliasing { get; set; } = 1;
		public bool useMipMap { get; set; }
	}

	public enum FilterMode
	{
		Bilinear = 1,
		Trilinear = 2
	}

	public enum TextureWrapMode
	{
		Clamp = 1
	}
}
