/*
 * A thumbnail cell for one owned character in a selection list. ShowUI binds the character record,
 * loads the thumbnail from the given info serial, shows the level, wires the click callback, and
 * updates the card badge and main mark. OnChangeCostume later refreshes the stored record from
 * dataManager and reloads the thumbnail.
 */
using UnityEngine;

public class CharacterThumbItem : BaseBehaviour 
{
	[SerializeField] private UITexture m_charThumbnail;
	[SerializeField] private UILabel m_lvLabel;
	[SerializeField] private GameObject m_selectSprite;
	[SerializeField] private GameObject m_badge;
	[SerializeField] private GameObject m_mainCharSprite;

	private Data.Character m_charData;
	public Data.Character charData { get { return m_charData; } }

	void Awake () 
	{
		m_badge.SetActive(false);
		m_mainCharSprite.SetActive(false);
	}

	public void ShowUI(int icharSN, Data.Character myChar, UIEventListener.VoidDelegate OnClick)
	{
		Info.InfoCharacter info = infoManager.infoCharacterMap[icharSN];
		m_charData = myChar;

		SetActive(m_charThumbnail, false);
		SetCharThumb(m_charThumbnail, info, false, delegate(string filename, bool bSuccess) {
			SetActive(m_charThumbnail, bSuccess);
		});		

		// Unlike ShowBadge and ShowMainChar, this line dereferences myChar directly, so ShowUI
		// needs a non-null character.
		m_lvLabel.text = m_charData.level.ToString();
		UIEventListener.Get(gameObject).onClick = OnClick;
		ShowBadge();
		ShowMainChar();
	}

	public void SetSelect(bool bSelect)
	{
		m_selectSprite.gameObject.SetActive(bSelect);
	}

	public void ShowBadge()
	{
		if (m_charData == null)
			return;

		// The badge is shown when CanEquipCard returns true for this character's uhsn.
		m_badge.SetActive(Util.CharacterUtil.CanEquipCard(m_charData.uhsn));
	}

	private void ShowMainChar()
	{
		if (m_charData == null)
			return;

		// Compares by ihsn against the main character's record, not by uhsn.
		m_mainCharSprite.SetActive(Util.CharacterUtil.GetMainCharacter().ihsn == m_charData.ihsn);
	}

	public void OnChangeCostume()
	{
		// CopyFrom updates the bound record in place from the current map entry. The thumbnail is
		// then reloaded from its ihsn without being hidden first.
		m_charData.CopyFrom(dataManager.myCharacterMap[m_charData.uhsn]);
		Info.InfoCharacter info = infoManager.infoCharacterMap[m_charData.ihsn];

		SetCharThumb(m_charThumbnail, info, false, delegate(string filename, bool bSuccess) {
			SetActive(m_charThumbnail, bSuccess);
		});	
	}
}
