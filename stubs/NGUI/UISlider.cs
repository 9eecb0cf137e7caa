// Stand-in for NGUI's UISlider: keeps a value from 0 to 1 and calls onValueChange when it changes.
using UnityEngine;

public class UISlider : MonoBehaviour
{
	public delegate void OnValueChange(float val);

	public Transform foreground;
	public Transform thumb;
	public OnValueChange onValueChange;

	[HideInInspector, SerializeField] float rawValue = 1f;

	public float sliderValue
	{
		get { return rawValue; }
		set
		{
			float val = Mathf.Clamp01(value);
			if (rawValue != val)
			{
				rawValue = val;
				if (onValueChange != null) onValueChange(val);
			}
		}
	}
}
