// Stand-in for the platform SDK's C2SModule.Promotion (sign-in, billing and push service): its promotion
// pages are not here; the call is answered as closed.
namespace C2SModule
{
	public static class Promotion
	{
		public static bool Show(Parameter parameter, out Error error)
		{
			error = null;
			Callbacks.Post(Api.Promotion_Show, new Parameter(), null);
			return true;
		}
	}
}
