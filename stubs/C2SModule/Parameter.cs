// Stand-in for the platform SDK's C2SModule.Parameter (sign-in, billing and push service):
// the key/value bag that SDK calls take and return.
using System.Collections.Generic;

namespace C2SModule
{
	public class Parameter : Dictionary<string, object>
	{
	}
}
