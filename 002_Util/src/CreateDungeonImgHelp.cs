/*
 * On Awake, hides the texture, loads the named image into it, and shows it in the load callback.
 */
using UnityEngine;

public class CreateDungeonImgHelp : BaseBehaviour
{
	[SerializeField] UITexture m_texture;
	[SerializeField] string m_textureName = string.Empty;

	private void Awake()
	{
		ShowDungeonImg();
	}

	void ShowDungeonImg()
	{
		SetActive( m_texture, false );
		resourceManager.SetImage( m_texture, m_textureName, (filename, bSuccess) =>
		{
			SetActive( m_texture, true );
		} );
	}
}
