/*
 * Retina check that returns false every time, whatever the device.
 */
using UnityEngine;

public class UniWebViewHelper
{
	public static bool RunningOnRetinaIOS()
	{
		return false;
	}
}
