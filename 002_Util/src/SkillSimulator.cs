/*
 * Holds Inspector-assigned references for a skill simulator screen: map and mission tabs, hero
 * selection and stat labels, card slots, monster rows, and save, load, start and reset controls.
 * No method here reads these references or wires up any control. Warnings about uses of obsolete
 * members are turned off for the rest of the file.
 */
using UnityEngine;

#pragma warning disable 612, 618

public class SkillSimulator : BaseBehaviour
{
	public GameObject settingObject;
	public GameObject selectMap;
	public GameObject selectMapBtn;
	public GameObject mission1Tab;
	public GameObject mission2Tab;
	public GameObject mission3Tab;
	public GameObject dungeonTab;
	public GameObject pvpTab;
	public GameObject guild1Tab;
	public GameObject guild2Tab;
	public GameObject selectHero;
	public GameObject position1Tab;
	public GameObject position2Tab;
	public GameObject position3Tab;
	public GameObject position4Tab;
	public UIPopupList heroSelectBox;
	public UIInput levelInput;
	public GameObject makeCharBtn;
	public UILabel heroLabel;
	public UILabel hpLabel;
	public UILabel atkEarthLabel;
	public UILabel atkFireLabel;
	public UILabel atkAirLabel;
	public UILabel atkWaterLabel;
	public UILabel defenceLabel;
	public UILabel dodgeLabel;
	public UILabel hitRateLabel;
	public UILabel criticalLabel;
	public UILabel speedLabel;
	public GameObject cardSlotInfo;

	// card property
	public UIInput activeSkillLevelInput;
	public UIInput passiveSkillLevelInput;

	// card slot
	public CardSlotItem [] cardSlotItems = new CardSlotItem[6];
	/// <summary>
	/// Six entries each by default, the same as cardSlotItems. Values set in the Inspector replace
	/// these defaults.
	/// </summary>
	public UIInput [] cardRankInput = new UIInput[6];
	public UIInput [] cardLevelInput = new UIInput[6];

	public GameObject saveHeroBtn;
	public UIInput saveHeroNameInput;
	public GameObject loadHeroBtn;
	public GameObject prevToMapBtn;
	public GameObject selectHeroBtn;
	public GameObject selectEnemy;
	public GameObject saveMonsterBtn;
	public UIInput saveMonsterSetInput;
	public GameObject loadMonsterBtn;
	public GameObject loadMissionAreaBtn;
	public UIInput missionAreaNumInput;
	public GameObject prevToHeroBtn;
	public GameObject startBtn;
	public GameObject battleObject;
	public GameObject resetBtn;

	/// <summary>
	/// Four entries each by default, with one input, label and delete button per row index.
	/// </summary>
	public UIInput[] monsterInfoSNInput = new UIInput[4];
	public UIInput[] monsterLevelInput = new UIInput[4];
	public UILabel[] monsterInfoLabel = new UILabel[4];
	public GameObject[] deleteBtn = new GameObject[4];

	/// <summary>
	/// This method, DeleteCard and ShowSettingObject all have empty bodies, so calling them has no
	/// effect.
	/// </summary>
	public void OnSelectCard(int cardSN, int slotNumber)
	{
	}

	public void DeleteCard(int slotNum, int charSN)
	{
	}
	
	public void ShowSettingObject()
	{
	}
}
