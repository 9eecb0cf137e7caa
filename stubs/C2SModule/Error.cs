// Stand-in for the platform SDK's C2SModule.Error (sign-in, billing and push service):
// the error a failed SDK call reports, with its code and message.
namespace C2SModule
{
	public class Error
	{
		public enum Code
		{
			InvalidProduct = 1,
			IapCancel,
			ResultInvalidRecipet,
		}

		public Code code;
		public string message;

		public Error(Code code, string message)
		{
			this.code = code;
			this.message = message;
		}
	}
}
