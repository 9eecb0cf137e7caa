// Stand-in for the platform SDK's C2SModule.Inapp (sign-in, billing and push service): there is no store
// here, so nothing is ever paid: a purchase answers IapCancel and never carries a receipt.
namespace C2SModule
{
	public static class Inapp
	{
		public static bool Prepare(Parameter parameter, out Error error)
		{
			error = null;
			Callbacks.Post(Api.Inapp_Prepare, new Parameter(), null);
			return true;
		}

		public static bool Purchase(Parameter parameter, out Error error)
		{
			error = null;
			Callbacks.Post(Api.Inapp_Purchase, null, new Error(Error.Code.IapCancel, "no store: purchase not made"));
			return true;
		}

		// Nothing was bought, so nothing is restored or finished.
		public static bool Restore(Parameter parameter, out Error error)
		{
			error = null;
			Callbacks.Post(Api.Inapp_Restore, new Parameter(), null);
			return true;
		}

		public static bool Finish(Parameter parameter, out Error error)
		{
			error = null;
			Callbacks.Post(Api.Inapp_Finish, new Parameter(), null);
			return true;
		}
	}
}
