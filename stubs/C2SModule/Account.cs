// Stand-in only (the platform SDK keeps its sign-in on the device): the stand-in's own guest account, a device
// id and an account id generated once and kept in PlayerPrefs, plus the type of the last sign-in.
using System;
using UnityEngine;

namespace C2SModule
{
	internal static class Account
	{
		const string DidKey = "C2SModule_did";
		const string VidKey = "C2SModule_vid";
		const string LoginTypeKey = "C2SModule_loginType";

		internal static string did
		{
			get { return GetOrCreate(DidKey); }
		}

		internal static string vid
		{
			get { return GetOrCreate(VidKey); }
		}

		// "guest" or "platform" after a sign-in, empty when signed out.
		internal static string loginType
		{
			get { return PlayerPrefs.GetString(LoginTypeKey, string.Empty); }
			set
			{
				PlayerPrefs.SetString(LoginTypeKey, value);
				PlayerPrefs.Save();
			}
		}

		// Unregistering drops the account, so the next sign-in makes a new one.
		internal static void Forget()
		{
			PlayerPrefs.DeleteKey(VidKey);
			loginType = string.Empty;
		}

		static string GetOrCreate(string key)
		{
			string value = PlayerPrefs.GetString(key, string.Empty);
			if (string.IsNullOrEmpty(value))
			{
				value = Guid.NewGuid().ToString("N");
				PlayerPrefs.SetString(key, value);
				PlayerPrefs.Save();
			}
			return value;
		}
	}
}
