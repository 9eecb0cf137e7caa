// Stand-in for NGUI's UIRoot: scales the UI so that one unit is one screen pixel (PixelPerfect), or so that
// the screen is manualHeight units high (FixedSize).
using UnityEngine;

public class UIRoot : MonoBehaviour
{
	public enum Scaling
	{
		PixelPerfect,
		FixedSize,
	}

	public Scaling scalingStyle = Scaling.PixelPerfect;
	public int manualHeight = 720;

	void Update()
	{
		float height = (scalingStyle == Scaling.FixedSize) ? manualHeight : Screen.height;
		if (height > 0f)
		{
			float size = 2f / height;
			transform.localScale = new Vector3(size, size, size);
		}
	}
}
