/*
 * Hosts the card composition screen: five tabs (growth, strengthen, evolution, awaken, recipe),
 * each backed by its own sub-panel, with only the panel for m_currMode active. Awake enables or
 * disables the tabs through MenuUtil lock checks, wires the click handlers, loads the daily buff
 * banner, fills the recipe badge and starts a timer that watches for the daily reset. SetMode is
 * the single place that switches tab selection and panel visibility. Help, base card info, card
 * locking and GetCompositionMode all forward to whichever panel m_currMode names. OpenMenu,
 * reached through OnScriptEnd, animates newly unlocked tabs open and records them with
 * SaveOpenMenu.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using Data;
using Info;

public class CardCompositionUI : BaseBehaviour {
    
    /// <summary>
    /// CM_NONE is the starting value of m_currMode, so the first SetMode call with any real mode
    /// always gets past its same-mode check.
    /// </summary>
    public enum COMP_MODE {
        
        CM_NONE,
        
        CM_GROWTH,
        
        CM_STRENGTHEN,
        
        CM_EVOLUTION,
        
        CM_AWAKEN,
        
        CM_RECIPE
    }
    
    #region INSPECTOR OBJECTS

    [SerializeField] GameObject m_growthTab;

    [SerializeField] GameObject m_strengthenTab;
    /// <summary>
    /// Filled by MenuUtil.SetOpenLevel in SetButtons.
    /// </summary>
    [SerializeField] UILabel m_strengOpenLv;
    /// <summary>
    /// Turned on by SetButtonEff or OpenMenu. OnClickTab reads its TweenAlpha factor to decide
    /// whether to fade it out and, for evolution and awaken, whether to run the pre-help script.
    /// </summary>
    [SerializeField] GameObject m_strengGlow;
    /// <summary>
    /// Clicking it shows the unlock tooltip, but only while the strengthen tab is disabled.
    /// </summary>
    [SerializeField] GameObject m_strengDisableBtn;

    [SerializeField] GameObject m_evolutionTab;
    [SerializeField] UILabel m_evolOpenLv;
    [SerializeField] GameObject m_evolGlow;
    [SerializeField] GameObject m_evolDisableBtn;

    [SerializeField] GameObject m_awakenTab;
    [SerializeField] UILabel m_awakeOpenLv;
    [SerializeField] GameObject m_awakeGlow;
    [SerializeField] GameObject m_awakeDisableBtn;

    [SerializeField] GameObject m_recipeTab;
    [SerializeField] UILabel m_recipeOpenLv;
    [SerializeField] GameObject m_recipeGlow;
    [SerializeField] GameObject m_recipeDisableBtn;

    [SerializeField] GameObject m_helpBtn;
    [SerializeField] GameObject m_baseCardInfoBtn;
    [SerializeField] GameObject m_dailyBuffBanner;

    // UI OBJECTS
    [SerializeField] CardGrowthUI m_growthUI;
    [SerializeField] CardStrengthenUI m_strengthenUI;
    [SerializeField] CardEvolutionUI m_evolutionUI;
    [SerializeField] CardAwakenUI m_awakenUI;
    [SerializeField] CardRecipeUI m_recipeUI;

    // RECIPE BADGE
    [SerializeField] GameObject m_recipeBadge;
    [SerializeField] UILabel m_recipeBadgeLabel;
    
    #endregion
    
    #region MEMBER VARIABLES
    
    // MENU IDS
    const int IMSN_COMPOSITION = 20;
    const int IMSN_STRENGTHEN = 22;
    const int IMSN_EVOLUTION = 23;
    const int IMSN_AWAKEN = 24;
    const int IMSN_RECIPE = 25;
    
    // UI MODE
    COMP_MODE m_currMode = COMP_MODE.CM_NONE;
    
    /// <summary>
    /// Filled once in Awake and walked by OpenMenu. Ids other than the four tab ids are skipped.
    /// </summary>
    List<int> m_toOpenImsnList = new List<int>();
    
    /// <summary>
    /// Reset time captured in Awake. CheckDayChange compares it with the current reset time to
    /// detect a day change.
    /// </summary>
    int m_todayResetTime;

    #endregion
    
    #region UNITY MESSAGES
    
    /// <summary>
    /// SetButtons runs first so every lockable tab has its enabled state before anything else reads
    /// it; SetButtonEff, for example, checks isEnabled.
    /// </summary>
    void Awake() {
  		SetButtons();
        m_toOpenImsnList = Util.MenuUtil.GetOpenImsnList(2, new int[] {
            IMSN_COMPOSITION
        });
        
  		AddOnClick(m_growthTab, OnClickTab);
  		AddOnClick(m_strengthenTab, OnClickTab);
  		AddOnClick(m_evolutionTab, OnClickTab);
  		AddOnClick(m_awakenTab, OnClickTab);
  		AddOnClick(m_recipeTab, OnClickTab);
  		AddOnClick(m_strengDisableBtn, OnClickStrengDis);
  		AddOnClick(m_recipeDisableBtn, OnClickRecipeDis);
  		AddOnClick(m_awakeDisableBtn, OnClickAwakeDis);
  		AddOnClick(m_evolDisableBtn, OnClickEvolDis);
  		AddOnClick(m_helpBtn, OnClickHelp);
  		AddOnClick(m_baseCardInfoBtn, OnClickBCardInfo);
  		
        // CheckDayChange later looks up a DailyBuffBanner among m_dailyBuffBanner's children and
        // returns early if none is found.
        PrefabManager.LoadPrefab(m_dailyBuffBanner, 
            PrefabManager.Prefab.DailyBuff_DailyBuffBanner).GetComponent<DailyBuffBanner>().SetDailyBuff(DailyBuffBanner.BuffType.CardComposition);
            
        Util.CardUtil.InitNewCardList();
        SetRecipeBadge();
        
        m_todayResetTime = Util.TimeUtil.GetResetTime();
        // CheckDayChange is handed to SetTimer with 1.0f and false as its timing arguments.
        SetTimer(1.0f, false, CheckDayChange);
        
  		// uiManager.ShowUI is deferred by one frame through SetTimeoutFrame, so it runs after all
  		// the setup above.
  		SetTimeoutFrame(1, uiManager.ShowUI);
    }
    #endregion
    #region Daily Buff Logo
    
    /// <summary>
    /// If the reset time has changed, the growth panel's exp is refreshed, but only when growth is
    /// the current mode. The stored time is updated in every mode, so each change triggers at most
    /// one refresh. Example: stored 100 and current 200 gives a refresh (in growth) and stores 200;
    /// the next call sees 200 == 200 and does nothing.
    /// </summary>
    void CheckDayChange() {
        DailyBuffBanner banner = m_dailyBuffBanner.GetComponentInChildren<DailyBuffBanner>();
        if (banner == null) {
            return;
        }
        
        var resetTime = Util.TimeUtil.GetResetTime();
        if (m_todayResetTime != resetTime) {
            if (m_currMode == COMP_MODE.CM_GROWTH) {
                m_growthUI.SetBCardExp(true);            
            }
            m_todayResetTime = resetTime;
        }
    }
    
    #endregion
    
    #region Thumbnails
    
    /// <summary>
    /// Builds a distinct icsn list, owned cards first and then Normal-type info cards not already
    /// listed, and preloads their thumbnails. ShowUI is called one frame after the preload callback
    /// fires.
    /// </summary>
    void PreloadThumbnail() {
        List<int> listIcsn = new List<int>();
        foreach (Card card in BaseBehaviour.dataManager.myCardMap.Values) {
            if (listIcsn.Contains(card.icsn)) {
                continue;
            }
            listIcsn.Add(card.icsn);
            
            Debug.Log(card.icsn.ToString());
        }
        
        foreach (InfoCard infoCard in BaseBehaviour.infoManager.infoCardMap.Values) {
            if (listIcsn.Contains(infoCard.icsn)) {
                continue;
            }    
            if (infoCard.cardtype != Enum.CardType.Normal) {
                continue;
            }
            
            listIcsn.Add(infoCard.icsn);
        }
        
        BaseBehaviour.resourceManager.PreloadCardThumbnails(listIcsn, () => {
            SetTimeoutFrame(1, uiManager.ShowUI);
        });
    }
    #endregion
    #region Tutorial
    
    /// <summary>
    /// Ends the tutorial pause for the three listed states, then refreshes the tab glows.
    /// </summary>
    void OnOpened() {
        tutorialManager.TutorialEndPause(new TutorialManager.State[] {
            TutorialManager.State.Step0_2,
            TutorialManager.State.Step4,
            TutorialManager.State.Step5,
        });
        SetButtonEff();
    }
    
    #region npc script opening menu    
    
    /// <summary>
    /// Runs OpenMenu when the NPC script finishes.
    /// </summary>
    void OnScriptEnd() {
        OpenMenu();
    }
    
    /// <summary>
    /// For each pending id, sets instantTween false before enabling the tab, then restores it to
    /// true 0.5 seconds later. It also turns on the glow, loads the open effect and saves the id
    /// with level 2. Each id is handled independently, so several tabs can open in one call.
    /// </summary>
    void OpenMenu() {
        foreach (var imsn in m_toOpenImsnList) {
            if (imsn == IMSN_STRENGTHEN) {
                m_strengthenTab.GetComponent<UITabButton>().instantTween = false;
                m_strengthenTab.GetComponent<UITabButton>().isEnabled = true;
                PrefabManager.LoadUIEffect(m_strengthenTab, PrefabManager.UIEffect.Common_SmallMenuOpenEffect);
                m_strengGlow.SetActive(true);
                // The lambda returns the assigned value, true, because SetTimeout<bool> takes a
                // value-returning callback.
                SetTimeout<bool>(0.5f, () => {
                    return m_strengthenTab.GetComponent<UITabButton>().instantTween = true;
                });
                Util.MenuUtil.SaveOpenMenu(imsn, 2);
            }
            else if (imsn == IMSN_EVOLUTION) {                
                m_evolutionTab.GetComponent<UITabButton>().instantTween = false;
                m_evolutionTab.GetComponent<UITabButton>().isEnabled = true;
                m_evolGlow.SetActive(true);
                PrefabManager.LoadUIEffect(m_evolutionTab, PrefabManager.UIEffect.Common_SmallMenuOpenEffect);
                SetTimeout<bool>(0.5f, () => {
                    return m_evolutionTab.GetComponent<UITabButton>().instantTween = true;
                });
                Util.MenuUtil.SaveOpenMenu(imsn, 2);
            }
            else if (imsn == IMSN_AWAKEN) {
                m_awakenTab.GetComponent<UITabButton>().instantTween = false;
                m_awakenTab.GetComponent<UITabButton>().isEnabled = true;
                m_awakeGlow.SetActive(true);
                PrefabManager.LoadUIEffect(m_awakenTab, PrefabManager.UIEffect.Common_SmallMenuOpenEffect);
                SetTimeout<bool>(0.5f, () => {
                    return m_awakenTab.GetComponent<UITabButton>().instantTween = true;
                });
                Util.MenuUtil.SaveOpenMenu(imsn, 2);
            }
            else if (imsn == IMSN_RECIPE) {
                m_recipeTab.GetComponent<UITabButton>().instantTween = false;
                m_recipeTab.GetComponent<UITabButton>().isEnabled = true;
                m_recipeGlow.SetActive(true);
                PrefabManager.LoadUIEffect(m_recipeTab, PrefabManager.UIEffect.Common_SmallMenuOpenEffect);
                SetTimeout<bool>(0.5f, () => {
                    return m_recipeTab.GetComponent<UITabButton>().instantTween = true;
                });
                Util.MenuUtil.SaveOpenMenu(imsn, 2);
            }
        }
    }
    
    #endregion
	#endregion
	#region Button Controls
	
	/// <summary>
	/// Each lockable tab is enabled exactly when IsMenuLocked(id, 2) is false. The growth tab is
	/// never changed here, so it keeps its scene state.
	/// </summary>
	void SetButtons()
	{
		m_strengthenTab.GetComponent<UITabButton>().isEnabled = !Util.MenuUtil.IsMenuLocked(IMSN_STRENGTHEN, 2);
        Util.MenuUtil.SetOpenLevel(m_strengOpenLv, IMSN_STRENGTHEN);
        
        m_recipeTab.GetComponent<UITabButton>().isEnabled = !Util.MenuUtil.IsMenuLocked(IMSN_RECIPE, 2);
        Util.MenuUtil.SetOpenLevel(m_recipeOpenLv, IMSN_RECIPE);
            
        m_evolutionTab.GetComponent<UITabButton>().isEnabled = !Util.MenuUtil.IsMenuLocked(IMSN_EVOLUTION, 2);
        Util.MenuUtil.SetOpenLevel(m_evolOpenLv, IMSN_EVOLUTION);
        
        m_awakenTab.GetComponent<UITabButton>().isEnabled = !Util.MenuUtil.IsMenuLocked(IMSN_AWAKEN, 2);
        Util.MenuUtil.SetOpenLevel(m_awakeOpenLv, IMSN_AWAKEN);
	}
	
	/// <summary>
	/// A glow shows only when its tab is enabled and IsMenuLocked(id, 3) is true. Example:
	/// strengthen enabled and locked at 3 gives the glow on; disabled gives it off whatever the
	/// second check says.
	/// </summary>
	void SetButtonEff()
	{
        // buttons glow
        m_strengGlow.SetActive(m_strengthenTab.GetComponent<UITabButton>().isEnabled && Util.MenuUtil.IsMenuLocked(IMSN_STRENGTHEN, 3));
        m_evolGlow.SetActive(m_evolutionTab.GetComponent<UITabButton>().isEnabled && Util.MenuUtil.IsMenuLocked(IMSN_EVOLUTION, 3));
        m_awakeGlow.SetActive(m_awakenTab.GetComponent<UITabButton>().isEnabled && Util.MenuUtil.IsMenuLocked(IMSN_AWAKEN, 3));
        m_recipeGlow.SetActive(m_recipeTab.GetComponent<UITabButton>().isEnabled && Util.MenuUtil.IsMenuLocked(IMSN_RECIPE, 3));        
	}
	
	/// <summary>
	/// The popup is shown before the mode is checked, so in CM_NONE an empty help popup appears.
	/// Strengthen passes pages {0, 1}; every other mode passes {0}.
	/// </summary>
	void OnClickHelp(GameObject go) {
        GameObject popup = popupManager.Show(PopupManager.Popup.Help_Help);
        if (m_currMode == COMP_MODE.CM_GROWTH) {
            popup.GetComponent<HelpPopup>().ShowHelp(HelpPopup.HelpContent.CardGrowth, m_helpBtn, new int[] { 0 });
		}
        else if (m_currMode == COMP_MODE.CM_STRENGTHEN) {
            popup.GetComponent<HelpPopup>().ShowHelp(HelpPopup.HelpContent.CardStrengthen, m_helpBtn, new int[] { 0, 1 });
		}
        else if (m_currMode == COMP_MODE.CM_EVOLUTION) {
            popup.GetComponent<HelpPopup>().ShowHelp(HelpPopup.HelpContent.CardEvolution, m_helpBtn, new int[] { 0 });
		}
        else if (m_currMode == COMP_MODE.CM_AWAKEN) {
            popup.GetComponent<HelpPopup>().ShowHelp(HelpPopup.HelpContent.CardAwaken, m_helpBtn, new int[] { 0 });
		}
		else if (m_currMode == COMP_MODE.CM_RECIPE) {
            popup.GetComponent<HelpPopup>().ShowHelp(HelpPopup.HelpContent.CardRecipe, m_helpBtn, new int[] { 0 });
		}
	}
	
	/// <summary>
	/// Only a disabled tab gives a tooltip; when the tab is enabled the click returns at once. The
	/// title fields are empty and the text comes from GetOpenText.
	/// </summary>
	void OnClickStrengDis(GameObject go) {
        if (m_strengthenTab.GetComponent<UITabButton>().isEnabled) {
            return;
        }
        
        uiManager.toolTipUI.ShowToolTip(string.Empty, string.Empty, 
            Util.MenuUtil.GetOpenText(IMSN_STRENGTHEN));		
	}
	
	void OnClickRecipeDis(GameObject go) {
        if (m_recipeTab.GetComponent<UITabButton>().isEnabled) {
            return;
        }
        
        uiManager.toolTipUI.ShowToolTip(string.Empty, string.Empty, 
            Util.MenuUtil.GetOpenText(IMSN_RECIPE));
	}
	
	void OnClickAwakeDis(GameObject go) {
        if (m_awakenTab.GetComponent<UITabButton>().isEnabled) {
            return;
        }
        
        uiManager.toolTipUI.ShowToolTip(string.Empty, string.Empty, 
            Util.MenuUtil.GetOpenText(IMSN_AWAKEN));
	}
	
	void OnClickEvolDis(GameObject go) {
        if (m_evolutionTab.GetComponent<UITabButton>().isEnabled) {
            return;
        }
        
        uiManager.toolTipUI.ShowToolTip(string.Empty, string.Empty, 
            Util.MenuUtil.GetOpenText(IMSN_EVOLUTION));
	}
	
	/// <summary>
	/// SetMode runs before the glow check, so the help opened by the evolution or awaken script
	/// callback reads the new m_currMode and shows that tab's content. A tweenFactor above zero
	/// means the glow is at least partly visible; Play(false) then runs the alpha tween in reverse.
	/// The growth tab has no glow to handle.
	/// </summary>
	void OnClickTab(GameObject go) {
		if (go == m_growthTab) {
			SetMode(COMP_MODE.CM_GROWTH);
		}
		else if (go == m_strengthenTab) {
			SetMode(COMP_MODE.CM_STRENGTHEN);
            if (m_strengGlow.GetComponent<TweenAlpha>().tweenFactor > 0) {
                m_strengGlow.GetComponent<TweenAlpha>().Play(false);
            }
		}
		else if (go == m_evolutionTab) {
			SetMode(COMP_MODE.CM_EVOLUTION);
            if (m_evolGlow.GetComponent<TweenAlpha>().tweenFactor > 0) {
                Util.MenuUtil.CheckNpcScript(IMSN_EVOLUTION, Util.MenuUtil.ScriptState.PreMenuHelp,
                    (popup) => {
                        Util.MenuUtil.SaveOpenMenu(IMSN_EVOLUTION, 3);
                        OnClickHelp(m_helpBtn);
                    });
                m_evolGlow.GetComponent<TweenAlpha>().Play(false);
            }
		}
		else if (go == m_awakenTab) {
			SetMode(COMP_MODE.CM_AWAKEN);
            if (m_awakeGlow.GetComponent<TweenAlpha>().tweenFactor > 0) {
                Util.MenuUtil.CheckNpcScript(IMSN_AWAKEN, Util.MenuUtil.ScriptState.PreMenuHelp,
                    (popup) => {
                        Util.MenuUtil.SaveOpenMenu(IMSN_AWAKEN, 3);
                        OnClickHelp(m_helpBtn);
                    });
                m_awakeGlow.GetComponent<TweenAlpha>().Play(false);
            }
		}
		else if (go == m_recipeTab) {
			SetMode(COMP_MODE.CM_RECIPE);
            if (m_recipeGlow.GetComponent<TweenAlpha>().tweenFactor > 0) {
                m_recipeGlow.GetComponent<TweenAlpha>().Play(false);
            }
		}
	}
	
	#endregion	
	#region VISIBLE METHODS	
    
	/// <summary>
	/// Selecting the mode that is already current returns early, so re-clicking the active tab does
	/// not call ShowUI again. Each block deactivates the panels that don't match and activates the
	/// match before calling its ShowUI. Passing CM_NONE deselects every tab and hides every panel.
	/// </summary>
	public void SetMode(COMP_MODE mode)	{		
        if (m_currMode == mode) {
            return;
        }
		m_currMode = mode;

		m_growthTab.GetComponent<UITabButton>().isSelected = m_currMode == COMP_MODE.CM_GROWTH;
		m_growthUI.gameObject.SetActive(m_currMode == COMP_MODE.CM_GROWTH);
		if (m_currMode == COMP_MODE.CM_GROWTH) {
			m_growthUI.ShowUI();
		}

		m_strengthenTab.GetComponent<UITabButton>().isSelected = m_currMode == COMP_MODE.CM_STRENGTHEN;
		m_strengthenUI.gameObject.SetActive(m_currMode == COMP_MODE.CM_STRENGTHEN);
		if (m_currMode == COMP_MODE.CM_STRENGTHEN) {
			m_strengthenUI.ShowUI();
		}

		m_evolutionTab.GetComponent<UITabButton>().isSelected = m_currMode == COMP_MODE.CM_EVOLUTION;
		m_evolutionUI.gameObject.SetActive(m_currMode == COMP_MODE.CM_EVOLUTION);
		if (m_currMode == COMP_MODE.CM_EVOLUTION) {
			m_evolutionUI.ShowUI();
		}

        m_awakenTab.GetComponent<UITabButton>().isSelected = m_currMode == COMP_MODE.CM_AWAKEN;
		m_awakenUI.gameObject.SetActive(m_currMode == COMP_MODE.CM_AWAKEN);
		if (m_currMode == COMP_MODE.CM_AWAKEN) {
			m_awakenUI.ShowUI();
		}
		
		m_recipeTab.GetComponent<UITabButton>().isSelected = m_currMode == COMP_MODE.CM_RECIPE;
        m_recipeUI.gameObject.SetActive(m_currMode == COMP_MODE.CM_RECIPE);
        if (m_currMode == COMP_MODE.CM_RECIPE) {
            m_recipeUI.ShowUI();
        }
	}
	
	/// <summary>
	/// Forwards to the current panel's ShowBaseCardInfo; in CM_NONE nothing happens.
	/// </summary>
	void OnClickBCardInfo(GameObject go) {
        if (m_currMode == COMP_MODE.CM_GROWTH) {
			m_growthUI.ShowBaseCardInfo();
		}
		else if (m_currMode == COMP_MODE.CM_STRENGTHEN) {
			m_strengthenUI.ShowBaseCardInfo();
		}
		else if (m_currMode == COMP_MODE.CM_EVOLUTION) {
			m_evolutionUI.ShowBaseCardInfo();
		}
        else if (m_currMode == COMP_MODE.CM_AWAKEN) {
			m_awakenUI.ShowBaseCardInfo();
		}
        else if (m_currMode == COMP_MODE.CM_RECIPE) {
            m_recipeUI.ShowBaseCardInfo();
        }
	}

	/// <summary>
	/// Returns the active panel's GameObject, or null in CM_NONE.
	/// </summary>
	public GameObject GetCompositionMode() {
		if (m_currMode == COMP_MODE.CM_GROWTH) {
			return m_growthUI.gameObject;
		}
		else if (m_currMode == COMP_MODE.CM_STRENGTHEN) {
			return m_strengthenUI.gameObject;
		}
		else if (m_currMode == COMP_MODE.CM_EVOLUTION) {
			return m_evolutionUI.gameObject;
		}
        else if (m_currMode == COMP_MODE.CM_AWAKEN) {
			return m_awakenUI.gameObject;
		}
        else if (m_currMode == COMP_MODE.CM_RECIPE) {
            return m_recipeUI.gameObject;
        }
        return null;
	}
	
	public void ShowBInfoBtn(bool isShow) {
		m_baseCardInfoBtn.SetActive(isShow);
	}
	
	/// <summary>
	/// Forwarded only in growth, strengthen, evolution and awaken modes; in recipe or CM_NONE mode
	/// the call has no effect.
	/// </summary>
	public void CardLocked(int ucsn, bool isLock) {
        if (m_currMode == COMP_MODE.CM_GROWTH) {
			m_growthUI.CardLocked(ucsn, isLock);
		}
		else if (m_currMode == COMP_MODE.CM_STRENGTHEN) {
			m_strengthenUI.CardLocked(ucsn, isLock);
		}
		else if (m_currMode == COMP_MODE.CM_EVOLUTION) {
			m_evolutionUI.CardLocked(ucsn, isLock);
		}
        else if (m_currMode == COMP_MODE.CM_AWAKEN) {
			m_awakenUI.CardLocked(ucsn, isLock);
		}	
	}
    
    /// <summary>
    /// The label is set even when the count is 0, but the badge is then hidden. Example: 3
    /// available recipes shows the badge with "3".
    /// </summary>
    public void SetRecipeBadge() {
        var availableRecipeCnt = Util.CompositionUtil.GetAvailableRecipeCnt();
        m_recipeBadge.SetActive(availableRecipeCnt > 0);
        m_recipeBadgeLabel.text = availableRecipeCnt.ToString();  
    }
    
	#endregion
    /// <summary>
    /// Clears the tutorial screen, then switches to strengthen through the same path as a tab
    /// click, including the glow fade.
    /// </summary>
    void TutorialStrengthen() {
        
        tutorialManager.ClearScreen();
        
        OnClickTab(m_strengthenTab);
    }
    
    /// <summary>
    /// Same as TutorialStrengthen but for the recipe tab.
    /// </summary>
    void TutorialRecipe() {
    
        tutorialManager.ClearScreen();

        OnClickTab(m_recipeTab);
    }
}
