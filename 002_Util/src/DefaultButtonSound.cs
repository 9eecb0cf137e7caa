/*
 * On click, plays the ui_tap_02 effect when this component is enabled and an AudioManager instance
 * exists.
 */
using UnityEngine;


public class DefaultButtonSound : MonoBehaviour
{
	void OnClick()
	{
        if(enabled && ManagerBase<AudioManager>.instance)
        {
            ManagerBase<AudioManager>.instance.PlaySE(AudioManager.SE_SOUND.ui_tap_02);
        }
	}
}
