/*
 * On Awake, shows a skill thumbnail for character m_ihsn, choosing the ultimate skill when
 * m_isActive is true and the passive one otherwise. The whole object is deactivated when the
 * character or skill info is null, and the texture stays hidden until the image callback.
 */
using UnityEngine;

public class CreateHeroSkillHelp : BaseBehaviour
{
	[SerializeField] UITexture m_texture;
	[SerializeField] int m_ihsn = 1;
	[SerializeField] bool m_isActive = true;

	private void Awake()
	{
		ShowHeroSkill();
	}

	void ShowHeroSkill()
	{
		Info.InfoCharacter infoCharacter = infoManager.infoCharacterMap[m_ihsn];
		if( infoCharacter == null )
		{
			gameObject.SetActive( false );
			return;
		}

		Info.InfoSkill infoSkill = infoManager.infoSkillMap[ m_isActive ? infoCharacter.ultimate_issn : infoCharacter.passive_issn ];
		if( infoSkill == null )
		{
			gameObject.SetActive( false );
			return;
		}

		SetActive( m_texture, false );
		resourceManager.SetImage( m_texture, infoSkill.thumbnail, (filename, bSuccess) =>
		{
			SetActive( m_texture, true );
		} );
	}
}
