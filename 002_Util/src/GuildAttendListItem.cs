/*
 * Renders one attending guild member as a row. ShowUI stores the member's usn, creates the
 * character thumbnail only on the first call and reuses it afterwards, then fills in the role and
 * nickname. SetAlpha, FadeIn and SetClickable let the owning popup hide the row, fade it back in
 * and block input while an animation runs.
 */
using UnityEngine;
using Data;
using Info;
using Util;
using Msg.Guild;

public class GuildAttendListItem : BaseBehaviour {
	[SerializeField]
	private GameObject	m_charThumbPosition;
	[SerializeField]
	private UILabel		m_nameLabel;

	private int					m_usn;
	private CharacterThumbnail	m_ct;

	public int usn { get { return m_usn; } }

	public void	ShowUI(GuildUser gu) {
		m_usn	= gu.usn;

		if (m_ct == null) {
			m_ct	= PrefabManager.LoadPrefab(m_charThumbPosition, PrefabManager.Prefab.Character_CharacterThumbnail).GetComponent<CharacterThumbnail>();
			m_ct.InitUI(gameObject, 0.75f);
		}

		m_ct.SetUser(gu.ihsn, gu.ihsn_lv, gu.arena_iagsn, gu.usn);

		m_ct.SetGuildRole(gu.role);

		m_nameLabel.text	= gu.nick;
	}

	public void SetAlpha(float alpha) {
		foreach (UISprite us in gameObject.GetComponentsInChildren<UISprite>()) {
			us.alpha = alpha;
		}
		foreach (UILabel ul in gameObject.GetComponentsInChildren<UILabel>()) {
			ul.alpha = alpha;
		}
		foreach (UITexture ut in gameObject.GetComponentsInChildren<UITexture>()) {
			ut.alpha = alpha;
		}
	}

	public void FadeIn(float duration) {
		TweenAlphaChildren(gameObject, duration, 0, 1, UITweener.Method.Linear, true);
	}

	public void SetClickable(bool isClickable) {
		gameObject.GetComponent<BoxCollider>().enabled = isClickable;
		// Requires ShowUI to have run first, because m_ct is only created there.
		m_ct.GetComponent<BoxCollider>().enabled = isClickable;
	}
}
