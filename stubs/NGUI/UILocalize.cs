// Stand-in for NGUI's UILocalize: sets the object's label to the localized text of its key, when enabled
// and again whenever a language is loaded.
using System.Collections.Generic;
using UnityEngine;

public class UILocalize : MonoBehaviour
{
	public string key;

	static List<UILocalize> mActive = new List<UILocalize>();

	void OnEnable()
	{
		mActive.Add(this);
		Localize();
	}

	void OnDisable() { mActive.Remove(this); }

	void Localize()
	{
		UILabel label = GetComponent<UILabel>();
		if (label != null && !string.IsNullOrEmpty(key)) label.text = Localization.instance.Get(key);
	}

	static public void LocalizeAll()
	{
		foreach (UILocalize loc in mActive.ToArray()) loc.Localize();
	}
}
