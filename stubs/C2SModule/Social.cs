// Stand-in for the platform SDK's C2SModule.Social (sign-in, billing and push service): sets up the SDK and
// reports the device id and the stored sign-in; its own screens are not rebuilt.
namespace C2SModule
{
	public static class Social
	{
		public static void SetCommonResultDelegate(ResultDelegate resultDelegate)
		{
			Callbacks.resultDelegate = resultDelegate;
		}

		public static bool Initialize(Parameter parameter, out Error error)
		{
			error = null;
			var result = new Parameter();
			result["did"] = Account.did;
			string loginType = Account.loginType;
			result["isAuthorized"] = !string.IsNullOrEmpty(loginType);
			if (!string.IsNullOrEmpty(loginType))
			{
				result["autoLoginType"] = loginType;
			}
			Callbacks.Post(Api.Social_Initialize, result, null);
			return true;
		}

		// The SDK's own pages (terms, ...) are not here; the call is answered as closed.
		public static bool Show(Parameter parameter, out Error error)
		{
			error = null;
			Callbacks.Post(Api.Social_Show, new Parameter(), null);
			return true;
		}
	}
}
