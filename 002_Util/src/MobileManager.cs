/*
 * On Start, stops the screen from sleeping, allows only the two landscape orientations, and sets a
 * small activity indicator style.
 */
using UnityEngine;


public class MobileManager : MonoBehaviour
{
    void Start ()
	{
        // 슬립모드 해제
        Screen.sleepTimeout = SleepTimeout.NeverSleep;
        Debug.Log(string.Format("Screen.sleepTimeout = {0}", Screen.sleepTimeout));

		// 가로화면 전용
		Screen.autorotateToPortrait = false;
		Screen.autorotateToPortraitUpsideDown = false;
		Screen.autorotateToLandscapeLeft = true;
		Screen.autorotateToLandscapeRight = true;
		// AutoRotation lets the flags above choose the orientation, so the screen turns only
		// between the two landscape sides.
		Screen.orientation = ScreenOrientation.AutoRotation;


		// Network Activity
		Handheld.SetActivityIndicatorStyle(AndroidActivityIndicatorStyle.Small);
		
	}

	public static bool CanVibrate
	{
		// Returns true whatever the device.
		get { return true; }
	}
}
