// Stand-in for NGUI's UIAtlas: a material whose texture holds many sprites, each known by name. An atlas
// with a replacement hands out the replacement's material and sprites.
using System.Collections.Generic;
using UnityEngine;

public class UIAtlas : MonoBehaviour
{
	[System.Serializable]
	public class Sprite
	{
		public string name;
		public Rect outer = new Rect(0f, 0f, 1f, 1f);
		public Rect inner = new Rect(0f, 0f, 1f, 1f);
	}

	[HideInInspector, SerializeField] Material material;
	[HideInInspector, SerializeField] List<Sprite> sprites = new List<Sprite>();
	[HideInInspector, SerializeField] UIAtlas mReplacement;

	public UIAtlas replacement
	{
		get { return mReplacement; }
		set { mReplacement = (value != this) ? value : null; }
	}

	public Material spriteMaterial
	{
		get { return (mReplacement != null) ? mReplacement.spriteMaterial : material; }
	}

	public Sprite GetSprite(string name)
	{
		if (mReplacement != null) return mReplacement.GetSprite(name);
		if (string.IsNullOrEmpty(name)) return null;
		foreach (Sprite s in sprites)
		{
			if (s.name == name) return s;
		}
		return null;
	}
}
