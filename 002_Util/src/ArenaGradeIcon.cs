/*
 * Draws an arena grade as a shield sprite and up to three stars, using infoArenaGradeMap entry 13
 * when given null and hiding itself if that is null too.
 */
using Info;
using UnityEngine;

public class ArenaGradeIcon : BaseBehaviour
{
	[SerializeField]
	private UISprite m_shield;
	[SerializeField]
	private UISprite[] m_star = new UISprite[3];

	public void SetArenaGradeIcon(InfoArenaGrade iag)
	{
		if (iag == null)
		{
			iag = infoManager.infoArenaGradeMap[13];
		}
		if (iag == null)
		{
			base.gameObject.SetActive(false);
			return;
		}
		this.m_shield.spriteName = iag.filename;
		for (int i = 0; i < this.m_star.Length; i++)
		{
			// Star i shows only when i is below star_cnt, so a star_cnt of 2 lights the first two.
			this.m_star[i].gameObject.SetActive(i < iag.star_cnt);
			this.m_star[i].spriteName = iag.star_filename;
		}
	}
}
