/*
 * Shows a monster's level, name, attribute icon, HP, total attack, description and skills, along
 * with a 3D model. Tapping the model plays an animation and dragging it spins it. ShowMonsterInfo
 * loads the info record and builds level-scaled character data. It then fills the labels and skill
 * items and sets up the model viewer. The viewer prefab is loaded without a parent, attached with
 * SetParent, and destroyed in OnDestroy. The loaded model arrives through a callback into
 * m_modeling, which the tap and drag handlers check before use.
 */
using System.Collections.Generic;
using UnityEngine;

public class MonsterInfoPopup : PopupObject
{
	public enum MonsterInfoMode
	{
		None	= 0,
		Easy	= 1,
		Normal	= 2,
		Hard	= 3,
		Dungeon	= 4,
	}

	[SerializeField] private GameObject m_closeBtn;
	[SerializeField] private GameObject m_modelBtn;
	[SerializeField] private GameObject m_modelView;
	[SerializeField] private UILabel m_levelLabel;
	[SerializeField] private UILabel m_nameLabel;
	[SerializeField] private UISprite m_attrSprite;
	[SerializeField] private UILabel m_descLabel;
	[SerializeField] private AlignGroupCtrl m_skillPanel;
	[SerializeField] private GameObject m_noSkillObj;
	[SerializeField] private GameObject m_monsterInfoSkillItem;
	[SerializeField] private UILabel m_hpLabel;
	[SerializeField] private UILabel m_atkLabel;

	//=====================================================
	// private
	//=====================================================
	private MonsterInfoMode m_mode = MonsterInfoMode.None;
	private Info.InfoCharacter m_monsterInfo;
	private Data.Character m_monsterData;

	private ModelViewer m_modelViewer;
	private GameObject m_modeling = null;

	private void Awake()
	{
		m_monsterInfoSkillItem.SetActive(false);

		AddOnClick(m_closeBtn, OnClickClose);

		AddOnClick(m_modelBtn, OnClickModel);
		AddOnDrag(m_modelBtn, OnDragModel);

		ShowPopup();
	}

	public void ShowMonsterInfo(int monsterInfoSN, int monsterLevel, MonsterInfoMode mode)
	{
        m_monsterInfo = infoManager.infoCharacterMap[monsterInfoSN];
        if (m_monsterInfo == null) return; // 아예 데이터 몬스터 정보가 없을 경우
		// Level, HP and attack come from the character built at the requested level, not straight
		// from the info record.
		m_monsterData = Util.CharacterUtil.CreateCharacter(m_monsterInfo, monsterLevel);
		if (m_monsterData == null) return;
		m_mode = mode;

		SetLabel();
		SetSkill();
		SetModel();
	}

	private void SetLabel()
	{
		// An attribute other than these four leaves the sprite name unchanged.
		if (m_monsterInfo.attribution == AttrType.Earth)
			m_attrSprite.spriteName = "ico_atk_earth";
		else if (m_monsterInfo.attribution == AttrType.Fire)
			m_attrSprite.spriteName = "ico_atk_fire";
		else if (m_monsterInfo.attribution == AttrType.Air)
			m_attrSprite.spriteName = "ico_atk_air";
		else if (m_monsterInfo.attribution == AttrType.Water)
			m_attrSprite.spriteName = "ico_atk_water";

		m_levelLabel.text = "Lv." + m_monsterData.level.ToString();
		m_nameLabel.text = m_monsterInfo.name;
		m_hpLabel.text = m_monsterData.hp.ToString();
		// Displayed attack is the sum of the four per-attribute attack values, e.g. 0 + 120 + 0 +
		// 30 shows "150".
		m_atkLabel.text = (m_monsterData.atk_earth + m_monsterData.atk_fire + m_monsterData.atk_air + m_monsterData.atk_water).ToString();
		m_descLabel.text = m_monsterInfo.description;

		// Gives the description label a widget-sized collider so it can receive touch input.
		NGUITools.AddWidgetCollider(m_descLabel.gameObject);
	}

	private void SetSkill()
	{
		List<Info.InfoSkill> infoSkillList = new List<Info.InfoSkill>();

		// At most three skills, in smash, spell, ultimate order; a serial number of zero or less
		// is skipped.
		if (m_monsterInfo.smash_issn > 0)
			infoSkillList.Add(infoManager.infoSkillMap[m_monsterInfo.smash_issn]);
		if (m_monsterInfo.spell_issn > 0)
			infoSkillList.Add(infoManager.infoSkillMap[m_monsterInfo.spell_issn]);
		if (m_monsterInfo.ultimate_issn > 0)
			infoSkillList.Add(infoManager.infoSkillMap[m_monsterInfo.ultimate_issn]);

		GameObject[] skillItemList = new GameObject[infoSkillList.Count];
		for (int i = 0; i < infoSkillList.Count; i++)
		{
			GameObject itemObj = InstantiatePrefab(m_skillPanel.gameObject, m_monsterInfoSkillItem);
			itemObj.SetActive(true);
			itemObj.GetComponent<MonsterInfoSkillItem>().SetMonsterSkill(infoSkillList[i]);
			skillItemList[i] = itemObj;
		}

		// The align panel receives the created items in that order; with no skills the array is
		// empty and the no-skill object is shown instead.
		m_skillPanel.targetObjs = skillItemList;
		m_noSkillObj.SetActive(infoSkillList.Count == 0);
	}

	private void SetModel()
	{
		m_modelViewer = PrefabManager.LoadPrefab(null, PrefabManager.Prefab.ModelViewer_ModelViewer).GetComponent<ModelViewer>();
		m_modelViewer.gameObject.name = "MonsterInfoModelViewer";
		m_modelViewer.SetParent(this.gameObject);
		m_modelViewer.SetupMonsterInfoView(m_monsterInfo.attribution, m_modelView);
		// The model is delivered through the callback; until it runs, m_modeling is null and tap
		// and drag do nothing.
		m_modelViewer.SetModel(m_monsterInfo.modeling, (GameObject model) => 
		{
			m_modeling = model;
		});
	}

	private void OnDestroy()
	{
		if (m_modelViewer != null)
		{
			Destroy(m_modelViewer.gameObject);
		}
	}

	private void OnClickModel(GameObject go)
	{
		if (m_modeling && m_modeling.animation)
		{
			Animation anim = m_modeling.animation;
			// A tap is ignored while any clip other than idle_battle is playing, so one action is
			// never cut off by the next.
			if (anim.isPlaying && !anim.IsPlaying("idle_battle")) return;

			// Integer Random.Range excludes its upper bound, giving 1, 2 or 3: 1 tries buff, 2
			// tries skill, and 3 or a missing clip falls back to attack.
			int playIndex = Random.Range(1, 4);
			string playName = "attack";

			if (playIndex == 1 && anim.GetClip("buff") != null)
				playName = "buff";
			else if (playIndex == 2 && anim.GetClip("skill") != null)
				playName = "skill";

			anim.Play(playName);
			// idle_battle is queued so the model returns to idle after the chosen clip ends.
			anim.PlayQueued("idle_battle");
		}
	}

	private void OnDragModel(GameObject go, Vector2 deltaPosition)
	{
		if (m_modeling)
		{
			SpinWithMouse spinWithMouse = m_modeling.GetComponent<SpinWithMouse>();
			if (spinWithMouse)
			{
				// Drag deltas go to the model's SpinWithMouse, and only if the model has that
				// component.
				spinWithMouse.OnDragFromUI(deltaPosition);
			}
		}
	}

	private void OnClickClose(GameObject go)
	{
		popupManager.DestroyPopup(this.gameObject);
	}
}
