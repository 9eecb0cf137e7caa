/*
 * A skill slot that wires both its background and its skill-point background to a callback
 * receiving the slot number. It shows a locked or open state depending on whether cardSN is
 * negative, and sets its image from the thumbnail of the character's ultimate skill.
 */
using Info;
using UnityEngine;

public class SkillItemSlot : SkillItem
{
    #region static
    #endregion

    #region const
    #endregion

    #region enum
    #endregion

    #region delegate
    public delegate void CALL_FUNC(int cardSN);
    #endregion

    #region inspector public
    #endregion

    #region inspector private
    #endregion

    #region public variables
    #endregion

    #region private variables
    #endregion

    #region protected - Override & Unity API 
    void Start()
    {

    }

    void Update()
    {

    }
    #endregion

    #region public - 추가 & override
    /// <summary>
    /// This four-argument ShowUI is an overload, not an override, so it does not set the base
    /// version's click handler on the root object.
    /// </summary>
    public void ShowUI(int slotNum, int cardSN, int icharSN, CALL_FUNC func)
    {
        // Background Sprite
        if (func != null)
        {
            // Each lambda captures slotNum, so the callback receives the slot number even though
            // the delegate's parameter is named cardSN; with a null callback neither background
            // gets a handler.
            UIEventListener.Get(GetChild("Background")).onClick = (go) => func(slotNum);
            UIEventListener.Get(GetChild("SkillPointUI/Background")).onClick = (go) => func(slotNum);
        }

        // Info
        var iCardSlot = infoManager.infoHeroCardSlotMap[icharSN][slotNum];

        if (cardSN < 0) // Lock
        {
            // Lock only shows the lock icon and the dark overlay; LockLabel and SkillPointUI keep
            // their current state, while Open hides all four.
            Lock(iCardSlot);
        }
        else // Unlock
        {
            Open();
        }

        // Skill Image
        var iCharacter = infoManager.infoCharacterMap[icharSN];
        var iSkill = infoManager.infoSkillMap[iCharacter.ultimate_issn];
        SetSpriteName(GetChild("imgSkill").GetComponent<UISprite>(), iSkill.thumbnail);
    }
    #endregion

    #region public - Event Handler
    #endregion

    #region protected - 추상화
    #endregion

    #region private - 초기화
    #endregion

    #region private - 외형적인 변화
    // Open slot
    public void Open()
    {
        GetChild("ico_lock").SetActive(false);
        GetChild("LockLabel").SetActive(false);
        GetChild("imgSkillblack").SetActive(false);
        GetChild("SkillPointUI").SetActive(false);
    }
    #endregion

    #region public - ETC
    // Lock slot
    void Lock(InfoHeroCardSlot iCardSlot)
    {
        // Lock Active
        GetChild("ico_lock").SetActive(true);
        GetChild("imgSkillblack").SetActive(true);
    }
    #endregion
}
