/*
 * Reads the bundle version strings from text assets in Resources, whose names are the Const member
 * names, and caches each one in a static field. A load that fails leaves the field null, so the
 * property returns null and tries the load again on the next access.
 */
using UnityEngine;

namespace Util
{
public abstract class BundleInfo : UtilBase
{
	protected BundleInfo() { }

	/// <summary>
	/// 번들 버젼 체크를 위한 정보
	/// </summary>
	private enum Const
	{
		BundleVersion,
		BundleShortVersionString,
		Revision,
	}

	private static string s_bundleVersion = null;
	public static string BundleVersion
	{
		get
		{
			if (s_bundleVersion == null)
			{
				// The asset name is the enum member's name, so renaming a Const member changes
				// which Resources file is loaded.
				TextAsset textAsset = Resources.Load(Const.BundleVersion.ToString(), typeof(TextAsset)) as TextAsset;
				if (textAsset)
				{
					s_bundleVersion = textAsset.ToString();
				}
				else
				{
					// Failed to Load BundleVersion
				}
			}
			return s_bundleVersion;
		}
	}

	private static string s_bundleShortVersionString;
	public static string BundleShortVersionString
	{
		get
		{
			if (s_bundleShortVersionString == null)
			{
				TextAsset textAsset = Resources.Load(Const.BundleShortVersionString.ToString(), typeof(TextAsset)) as TextAsset;
				if (textAsset)
				{
					s_bundleShortVersionString = textAsset.ToString();
				}
				else
				{
					// Failed to Load BundleShortVersionString
				}
			}
			return s_bundleShortVersionString;
		}
	}

}  // class BundleInfo
}  // namespace Util
