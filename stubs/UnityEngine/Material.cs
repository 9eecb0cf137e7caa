// Stand-in for Unity's UnityEngine.Material and UnityEngine.Shader: named property values kept in memory;
// nothing is rendered.
using System.Collections.Generic;

namespace UnityEngine
{
	public class Material : Object
	{
		Dictionary<string, object> m_Properties = new Dictionary<string, object>();

		public Material(Shader shader) { this.shader = shader; name = shader != null ? shader.name : ""; }
		public Material(Material source)
		{
			shader = source.shader;
			name = source.name;
			m_Properties = new Dictionary<string, object>(source.m_Properties);
		}
		// A blank material (missing art) has a shader, as every material has.
		internal Material() { shader = Shader.Find(""); }

		internal override Object CloneAsset()
		{
			Material copy = (Material)base.CloneAsset();
			copy.m_Properties = new Dictionary<string, object>(m_Properties);
			return copy;
		}

		public Shader shader { get; set; }

		T Get<T>(string name, T defaultValue) { object v; return m_Properties.TryGetValue(name, out v) && v is T ? (T)v : defaultValue; }

		public Color color { get { return GetColor("_Color"); } set { SetColor("_Color", value); } }
		public Texture mainTexture { get { return GetTexture("_MainTex"); } set { SetTexture("_MainTex", value); } }
		public Vector2 mainTextureOffset { get { return GetTextureOffset("_MainTex"); } set { SetTextureOffset("_MainTex", value); } }
		public Vector2 mainTextureScale { get { return GetTextureScale("_MainTex"); } set { SetTextureScale("_MainTex", value); } }

		/// <summary>
		/// True here only for a property already set on this material, unlike Unity, where it asks
		/// whether the material's shader declares that property.
		/// </summary>
		public bool HasProperty(string propertyName) { return m_Properties.ContainsKey(propertyName); }
		public Color GetColor(string propertyName) { return Get(propertyName, Color.white); }
		public void SetColor(string propertyName, Color color) { m_Properties[propertyName] = color; }
		public float GetFloat(string propertyName) { return Get(propertyName, 0f); }
		public void SetFloat(string propertyName, float value) { m_Properties[propertyName] = value; }
		Texture GetTexture(string propertyName) { return Get<Texture>(propertyName, null); }
		public void SetTexture(string propertyName, Texture texture) { m_Properties[propertyName] = texture; }
		Vector2 GetTextureOffset(string propertyName) { return Get(propertyName + "_ST_offset", Vector2.zero); }
		void SetTextureOffset(string propertyName, Vector2 offset) { m_Properties[propertyName + "_ST_offset"] = offset; }
		Vector2 GetTextureScale(string propertyName) { return Get(propertyName + "_ST_scale", Vector2.one); }
		void SetTextureScale(string propertyName, Vector2 scale) { m_Properties[propertyName + "_ST_scale"] = scale; }
		public void CopyPropertiesFromMaterial(Material mat) { m_Properties = new Dictionary<string, object>(mat.m_Properties); }
	}

	public sealed class Shader : Object
	{
		static readonly Dictionary<string, Shader> s_Shaders = new Dictionary<string, Shader>();

		internal Shader() { }

		// Shaders are not compiled here: every name gives the same named shader object.
		public static Shader Find(string name)
		{
			if (name == null) return null;
			Shader s;
			if (!s_Shaders.TryGetValue(name, out s) || !s) s_Shaders[name] = s = new Shader { name = name };
			return s;
		}

		/// <summary>
		/// Always true in this stub, whereas Unity answers by whether the shader can run on the
		/// current graphics hardware.
		/// </summary>
		public bool isSupported { get { return true; } }
	}
}
