/*
 * When enabled, sends the selected action's member name to the battle field and destroys itself,
 * so renaming a member changes the string sent; without a manager or field it does nothing.
 */
using UnityEngine;

public class VfxCameraAction : BaseBehaviour {

	public enum CameraAction
	{
		none,
		camera_attack,
		camera_buff,
		camera_ultimate,
		camera_skill,
		camera_boss_kill,
	}

	[SerializeField] CameraAction m_cameraAction;

	void OnEnable()
	{
		if ( !battleManager ) return;
		if ( !battleManager.battleField ) return;
		battleManager.battleField.DoCameraAction( m_cameraAction.ToString() );
		Destroy( gameObject );
	}
}
