// Stand-in for the platform SDK's C2SModule.Push (sign-in, billing and push service): local notifications
// are not shown here; registering and unregistering are answered with the push id.
namespace C2SModule
{
	public static class Push
	{
		public static bool Register(Parameter parameter, out Error error)
		{
			error = null;
			Callbacks.Post(Api.Push_Register, Answer(parameter), null);
			return true;
		}

		// A given handler takes the answer; without one it goes to the common result delegate.
		public static bool Unregister(Parameter parameter, out Error error, CompletionHandler completionHandler)
		{
			error = null;
			Parameter result = Answer(parameter);
			if (completionHandler != null)
			{
				Callbacks.Post(delegate { completionHandler(result, null); });
			}
			else
			{
				Callbacks.Post(Api.Push_Unregister, result, null);
			}
			return true;
		}

		static Parameter Answer(Parameter parameter)
		{
			var result = new Parameter();
			if (parameter != null && parameter.ContainsKey("pushId"))
			{
				result["pushId"] = parameter["pushId"];
			}
			return result;
		}
	}
}
