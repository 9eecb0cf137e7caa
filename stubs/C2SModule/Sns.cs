// Stand-in for the platform SDK's C2SModule.Sns (sign-in, billing and push service): every sign-in signs in
// the stand-in's own guest account (see Account); the platform's account service is not rebuilt.
using System.Collections.Generic;

namespace C2SModule
{
	public static class Sns
	{
		public static string GetLoginType()
		{
			return Account.loginType;
		}

		public static bool Login(Parameter parameter, out Error error)
		{
			error = null;
			string type = null;
			if (parameter != null && parameter.ContainsKey("type"))
			{
				type = parameter["type"] as string;
			}
			Account.loginType = type == "guest" ? "guest" : "platform";

			var result = new Parameter();
			result["vid"] = Account.vid;
			result["sessionToken"] = System.Guid.NewGuid().ToString("N");
			Callbacks.Post(Api.Sns_Login, result, null);
			return true;
		}

		public static bool Logout(Parameter parameter, out Error error)
		{
			error = null;
			Account.loginType = string.Empty;
			Callbacks.Post(Api.Sns_Logout, new Parameter(), null);
			return true;
		}

		public static bool Unregister(Parameter parameter, out Error error)
		{
			error = null;
			Account.Forget();
			Callbacks.Post(Api.Sns_Unregister, new Parameter(), null);
			return true;
		}

		// Lists the signed-in account (none when signed out); a given vid other than its own finds nobody.
		public static bool User(Parameter parameter, out Error error)
		{
			error = null;
			var list = new List<object>();
			if (!string.IsNullOrEmpty(Account.loginType))
			{
				string vid = Account.vid;
				object target;
				if (parameter == null || !parameter.TryGetValue("vid", out target) || object.Equals(target, vid))
				{
					var user = new Dictionary<string, object>();
					user["vid"] = vid;
					list.Add(user);
				}
			}
			var result = new Parameter();
			result["list"] = list;
			Callbacks.Post(Api.Sns_User, result, null);
			return true;
		}

		// The SDK's own pages (home, inquiry, ...) are not here; the call is answered as closed.
		public static bool Show(Parameter parameter, out Error error)
		{
			error = null;
			Callbacks.Post(Api.Sns_Show, new Parameter(), null);
			return true;
		}
	}
}
