/*
 * Shows a result popup after the player donates gold or spirit to the guild. Awake adds the
 * player's character thumbnail and nickname, hides both result sections and opens the popup. The
 * caller then calls ShowGoldRank or ShowSpiritRank to fill in the rank, the amount and the
 * matching section. The confirm button only destroys the popup.
 */
using UnityEngine;
using Data;
using Info;

public class GuildGiveGoodsConfirmPopup : PopupObject
{
	[SerializeField] private UILabel m_titleLabel;
	[SerializeField] private GameObject m_charThumbPosition;
	[SerializeField] private UILabel m_rankLabel;
	[SerializeField] private UILabel m_nickLabel;
	[SerializeField] private UILabel m_valueLabel;
	[SerializeField] private GameObject m_goldSprite;
	[SerializeField] private GameObject m_spiritSprite;

	// 골드를 보냈을 때
	[SerializeField] private GameObject m_goldObj;
	[SerializeField] private UILabel m_remainGoldLabel;

	// 정령을 보냈을 때
	[SerializeField] private GameObject m_spiritObj;
	[SerializeField] private UILabel m_spiritMsgLabel;

	[SerializeField] private GameObject m_confirmBtn;



	private void Awake() 
	{
		AddOnClick(m_confirmBtn, OnClickConfirm);

		SetMyRankItem();

		// Both variants start hidden, so only the one chosen by the later Show call appears.
		m_goldSprite.SetActive(false);
		m_spiritSprite.SetActive(false);

		m_goldObj.SetActive(false);
		m_spiritObj.SetActive(false);

		ShowPopup();
	}

	private void OnClickConfirm(GameObject go)
	{
		popupManager.DestroyPopup(gameObject);
	}

	/// <summary>
	/// Needs the main character and the player's own entry in myGuildUserMap, keyed by their USN.
	/// </summary>
	private void SetMyRankItem()
	{
		Character character = Util.CharacterUtil.GetMainCharacter();

		GameObject charPrefab = PrefabManager.LoadPrefab(m_charThumbPosition, PrefabManager.Prefab.Character_CharacterThumbnail);
		CharacterThumbnail charThumb = charPrefab.GetComponent<CharacterThumbnail>();
		charThumb.InitUI(gameObject);
		charThumb.SetUser(character.ihsn, character.level, dataManager.myUser.arena_iagsn, dataManager.GetUSN());
		charThumb.SetGuildRole(dataManager.myGuildUserMap[dataManager.GetUSN()].role);

		m_nickLabel.text = dataManager.myUser.nick;
	}

	/// <summary>
	/// The message depends on the guardian state. At level 50 or above it shows the max-level text.
	/// A future evolTime shows the evolution text; if a battle is applied, it adds a cancel notice
	/// and clears battleApplyInfo. Otherwise it shows how many spirit items reach the next level.
	/// </summary>
	public void ShowSpiritRank(int rank, int donateSpirit, int cExp, int cLevel, int evolTime)
	{
		m_spiritObj.SetActive(true);

		m_titleLabel.text = GetScript("GUILD_GIVE_SPIRIT_RANK_TITLE");
		m_rankLabel.text = FormatScript("COMMON_UNIT_RANK", rank.ToString("N0"));

		m_spiritSprite.SetActive(true);

		m_valueLabel.text = donateSpirit.ToString("N0");

		if (cLevel >= 50)
			m_spiritMsgLabel.text = GetScript("GUILD_GIVE_SPIRIT_MAX_LEVEL");
		else if (evolTime > Util.TimeUtil.now)
		{
			m_spiritMsgLabel.text = GetScript("GUILD_GIVE_SPIRIT_EVOLUTION");
			if (Util.GuildUtil.IsBattleApplied())
			{
				m_spiritMsgLabel.text += "\n" + GetScript("GUILD_GIVE_SPIRIT_EVOLUTION_BATTLE_CANCEL");
				Util.GuildUtil.battleApplyInfo = 0;
			}
		}
		else
		{
			string str = string.Empty;
			// Adds a level-up line when the guild's stored guardian level is below cLevel.
			if (dataManager.myGuild.guardian_level < cLevel)
				str = GetScript("GUILD_GIVE_SPIRIT_LEVEL_UP") + "\n";

			InfoItem item = null;
			// Takes the first item found whose effect is Spirit; its effect value divides the
			// missing exp.
			foreach (InfoItem info in infoManager.infoItemMap.Values)
			{
				if (info.itemeffect == Enum.ItemSubType.Spirit)
				{
					item = info;
					break;
				}
			}

			int val = 0;
			// The missing exp is the exp of a guardian built at cLevel + 1 minus cExp. For
			// example, 1000 - 700 = 300, and with an effect value of 100 the message shows 3.
			int exp = Util.CharacterUtil.CreateCharacter(dataManager.myGuild.guardian_icsn, cLevel + 1).exp - cExp;

			val = Mathf.CeilToInt(exp / item.itemeffect_val);

			m_spiritMsgLabel.text = str + FormatScript("GUILD_GIVE_SPIRIT_NEXT_LEVEL", val);
		}
	}

	public void ShowGoldRank(int rank, int donateGold)
	{
		m_goldObj.SetActive(true);

		m_titleLabel.text = GetScript("GUILD_GIVE_GOLD_RANK_TITLE");
		m_rankLabel.text = FormatScript("COMMON_UNIT_RANK", rank.ToString("N0"));

		m_goldSprite.SetActive(true);
		m_valueLabel.text = donateGold.ToString("N0");
		m_remainGoldLabel.text = dataManager.myGuild.gold.ToString("N0");
	}
}
