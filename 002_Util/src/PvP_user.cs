/*
 * Shows a player's name and four character thumbnails anchored to one screen side. Set creates a
 * UIAnchor under this object's parent, moves this object under it at the pixel offset, then fills
 * the thumbnail slots.
 */
using UnityEngine;

public class PvP_user : BaseBehaviour
{
	[SerializeField]
	UILabel m_nameLabel;

	[SerializeField]
	GameObject[] m_charThumb = new GameObject[4];

	bool m_inted;

	public void Set(UIAnchor.Side side, Vector2 pixelOffset, string nick, Data.Character[] characters, int iagsn)
	{
		var anchor = new GameObject(side.ToString(), typeof(UIAnchor)).GetComponent<UIAnchor>();
		anchor.transform.parent = transform.parent;
		anchor.transform.localPosition = Vector3.zero;
		anchor.transform.localRotation = Quaternion.identity;
		anchor.transform.localScale = Vector3.one;
		anchor.uiCamera = uiManager.uiCamera;
		anchor.side = side;

		transform.parent = anchor.transform;
		transform.localPosition = pixelOffset;


		SetLabelText(m_nameLabel, nick);

		// characters must hold at least four entries. A null entry still loads a thumbnail and
		// passes usn 0.
		for (int i = 0; i < 4; i++)
		{
			var thumb = PrefabManager.LoadPrefab(m_charThumb[i], PrefabManager.Prefab.Character_CharacterThumbnail).GetComponent<CharacterThumbnail>();
			thumb.InitUI(gameObject);
			thumb.SetHero(characters[i], iagsn, characters[i] == null ? 0 : characters[i].usn);
		}

	}
}
