/*
 * Shows the dungeon chest reward after a battle. If a chest already exists for the room, an
 * upgrade animation swaps the old chest for the new one; otherwise a drop animation shows a fixed
 * new chest. After either, the title and a button appear, and the button hands control to the
 * parent popup's ChestOpen. OpenChest later plays the opening effect for a chest name the parent
 * supplies. Every texture name loaded is recorded so OnDestroy can release it together with its
 * "_alpha" companion.
 */
using UnityEngine;
using System.Collections.Generic;
using Data;

public class BattleResultDungeonKey : BaseBehaviour
{
	[SerializeField] UILabel		m_btnLabel;
	[SerializeField] GameObject		m_nextBtn;
	
	[SerializeField] GameObject		m_getNewChestAni;
	[SerializeField] UITexture		m_getNewChestTop;
	[SerializeField] UITexture		m_getNewChestBottom;
	
	[SerializeField] GameObject		m_changeChestAni;
	[SerializeField] UITexture		m_oldChestTop;
	[SerializeField] UITexture		m_oldChestBottom;
	[SerializeField] UITexture		m_newChestTop;
	[SerializeField] UITexture		m_newChestBottom;
	
	[SerializeField] GameObject		m_openChestAni;
	[SerializeField] UITexture		m_openChestTop;
	[SerializeField] UITexture		m_openChestBottom;
	
	[SerializeField] GameObject		m_title;
	
	BattleResultPopup	m_parent;
	/// <summary>
	/// Base names of every texture this component loaded, each with its "_t" or "_b" suffix but
	/// without "_alpha". OnDestroy unloads each entry and its "_alpha" pair.
	/// </summary>
	List<string>		m_usingTextureName = new List<string>();
	
	/// <summary>
	/// Hides the button, the title and all three animations, so nothing shows until ShowUI picks a
	/// branch.
	/// </summary>
	void Awake()
	{
		AddOnClick(m_nextBtn, OnClickNext);
		
		m_nextBtn.SetActive(false);
		
		m_title.SetActive(false);
		
		m_getNewChestAni.SetActive(false);
		m_changeChestAni.SetActive(false);
		m_openChestAni.SetActive(false);
	}
	
	public void ShowUI(BattleResultPopup parent)
	{
		m_parent = parent;
		
		m_btnLabel.text	= m_parent.m_isChestOpen ? GetScript("BATTLE_RESULT_CHEST") : GetScript("BATTLE_RESULT_GO_NEXT_ROOM");
		
		string oldName = string.Empty;
		int grade = 0;
		
		// A true result takes the upgrade path, which needs both the old chest name from HasChest
		// and the new chest_filename.
		if(Util.DungeonUtil.HasChest(m_parent.m_idr.idsn, m_parent.m_idr.room_no, out oldName, out grade))
		{
			// Each chest image is split into top and bottom halves. For example, a base name "c"
			// gives "c_t" and "c_b", with alpha textures "c_t_alpha" and "c_b_alpha".
			string oldTopName	= oldName + "_t";
			string oldBottomName= oldName + "_b";
			string newTopName	= m_parent.m_idr.chest_filename + "_t";
			string newBottomName= m_parent.m_idr.chest_filename + "_b";
			
			m_usingTextureName.Add(oldTopName);
			m_usingTextureName.Add(oldBottomName);
			m_usingTextureName.Add(newTopName);
			m_usingTextureName.Add(newBottomName);
			
			m_oldChestTop.mainTexture		= resourceManager.LoadImageFromResource("dungeon", oldTopName);
			m_oldChestTop.alphaTexture		= resourceManager.LoadImageFromResource("dungeon", oldTopName + "_alpha");
			m_oldChestBottom.mainTexture	= resourceManager.LoadImageFromResource("dungeon", oldBottomName);
			m_oldChestBottom.alphaTexture	= resourceManager.LoadImageFromResource("dungeon", oldBottomName + "_alpha");
			
			m_newChestTop.mainTexture		= resourceManager.LoadImageFromResource("dungeon", newTopName);
			m_newChestTop.alphaTexture		= resourceManager.LoadImageFromResource("dungeon", newTopName + "_alpha");
			m_newChestBottom.mainTexture	= resourceManager.LoadImageFromResource("dungeon", newBottomName);
			m_newChestBottom.alphaTexture	= resourceManager.LoadImageFromResource("dungeon", newBottomName + "_alpha");
			
			m_changeChestAni.SetActive(true);
			
			PrefabManager.LoadUIEffect(m_changeChestAni, PrefabManager.UIEffect.Dungeon_ChestUpgradeEffect);
			
			audioManager.PlaySE(AudioManager.SE_SOUND.sfx_treasure_change);
			// The title and button stay hidden for 4 seconds while the upgrade effect plays, so
			// the player cannot continue early.
			SetTimeout(4, ()=>
			{
				m_title.SetActive(true);
				m_nextBtn.SetActive(true);
			});
		} 
		else 
		{
			// In the drop path the sound and effect start after 0.5 s, and the button follows 0.4
			// s later, 0.9 s after ShowUI.
			SetTimeout(0.5f, () => {
				audioManager.PlaySE(AudioManager.SE_SOUND.sfx_treasure_drop);
				
				string topName		= "ico_dbox_s_1_t";
				string bottomName	= "ico_dbox_s_1_b";
			
				m_usingTextureName.Add(topName);
				m_usingTextureName.Add(bottomName);
			
				m_getNewChestTop.mainTexture		= resourceManager.LoadImageFromResource("dungeon", topName);
				m_getNewChestTop.alphaTexture		= resourceManager.LoadImageFromResource("dungeon", topName + "_alpha");
				m_getNewChestBottom.mainTexture		= resourceManager.LoadImageFromResource("dungeon", bottomName);
				m_getNewChestBottom.alphaTexture	= resourceManager.LoadImageFromResource("dungeon", bottomName + "_alpha");
				
				m_getNewChestAni.SetActive(true);
				
				PrefabManager.LoadUIEffect(m_getNewChestAni, PrefabManager.UIEffect.Dungeon_ChestGetEffect);
				
				SetTimeout(0.4f, () =>
				{
					m_title.SetActive(true);
					m_nextBtn.SetActive(true);
				});
			});
		}
	}
	
	/// <summary>
	/// Hiding the button before calling ChestOpen keeps a second tap from triggering it again.
	/// </summary>
	void OnClickNext(GameObject go)
	{
		m_nextBtn.SetActive(false);
		m_parent.ChestOpen();
	}
	
	/// <summary>
	/// Sets m_parent itself, so it does not depend on ShowUI having run first.
	/// </summary>
	public void OpenChest(string chestName, BattleResultPopup parent)
	{
		m_parent = parent;
		
		// Fades the title to alpha 0 over 0.3 s, but only if it is currently shown.
		if(m_title.activeSelf)
		{
			TweenAlphaChildren(m_title, 0.3f, 0, UITweener.Method.Linear, false);
		}
		
		string topName		= chestName + "_t";
		string bottomName	= chestName + "_b";
		
		m_usingTextureName.Add(topName);
		m_usingTextureName.Add(bottomName);
		
		m_openChestTop.mainTexture		= resourceManager.LoadImageFromResource("dungeon", topName);
		m_openChestTop.alphaTexture		= resourceManager.LoadImageFromResource("dungeon", topName + "_alpha");
		m_openChestBottom.mainTexture	= resourceManager.LoadImageFromResource("dungeon", bottomName);
		m_openChestBottom.alphaTexture	= resourceManager.LoadImageFromResource("dungeon", bottomName + "_alpha");
		
		m_openChestAni.SetActive(true);
		
		PrefabManager.LoadUIEffect(m_openChestAni, PrefabManager.UIEffect.Dungeon_ChestOpenEffect);
		
		audioManager.PlaySE(AudioManager.SE_SOUND.sfx_treasure_open);
		
		// Hides the upgrade animation one frame later rather than immediately; in the drop path it
		// is already inactive.
		SetTimeoutFrame(1, () => {
			m_changeChestAni.SetActive(false);
		});
	}
	
	void OnDestroy()
	{
		// Names can appear more than once if the same chest was loaded twice, so the same pair can
		// be unloaded more than once.
		foreach(var name in m_usingTextureName)
		{
			resourceManager.UnloadImageFromPool(name);
			resourceManager.UnloadImageFromPool(name + "_alpha");
		}
	}
}
