// Stand-in for NGUI's Localization: the language table of the game's texts.
// LoadFromStr reads one "KEY = Text" pair a line ("\n" in a text is a line break); Get returns the text
// for a key, or the key itself when the table has none.
using System.Collections.Generic;

public class Localization
{
	static Localization mInstance;

	Dictionary<string, string> mDictionary = new Dictionary<string, string>();

	static public Localization instance
	{
		get
		{
			if (mInstance == null) mInstance = new Localization();
			return mInstance;
		}
	}

	public void LoadFromStr(string languageName, string text)
	{
		mDictionary.Clear();

		foreach (string rawLine in text.Split('\n'))
		{
			string line = rawLine.Trim();
			if (line.Length == 0 || line.StartsWith("//")) continue;

			int eq = line.IndexOf('=');
			if (eq <= 0) continue;

			string key = line.Substring(0, eq).Trim();
			string val = line.Substring(eq + 1).Trim().Replace("\\n", "\n");
			mDictionary[key] = val;
		}
		UILocalize.LocalizeAll();
	}

	public string Get(string key)
	{
		string val;
		if (key != null && mDictionary.TryGetValue(key, out val)) return val;
		return key;
	}
}
