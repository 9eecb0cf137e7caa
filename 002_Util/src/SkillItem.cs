/*
 * A base component for skill list entries whose ShowUI makes the entry clickable by assigning the
 * given callback to its own GameObject's UIEventListener.
 */
using UnityEngine;

public class SkillItem : BaseBehaviour
{
    #region static
    #endregion

    #region const
    #endregion

    #region enum
    #endregion

    #region delegate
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
    #endregion

    #region public - Event Handler
    #endregion

    #region protected - 추상화
    #endregion

    #region private - 초기화
    #endregion

    #region private - 외형적인 변화
    #endregion

    #region public - ETC
    // Show UI
    public virtual void ShowUI(int cardSN, int icharSN, UIEventListener.VoidDelegate OnClickItem)
    {
        // Assignment replaces any earlier onClick handler rather than adding to it; cardSN and
        // icharSN are not read here.
        UIEventListener.Get(gameObject).onClick = OnClickItem;
    }

    #endregion
}
