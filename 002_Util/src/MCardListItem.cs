/*
 * Fills one row of the awakening-material list. It looks up the required card's info by need_icsn,
 * loads a thumbnail scaled to 0.8 and sets it to a card built from that info together with the
 * required count, then sets the name and drop labels.
 */
using UnityEngine;
using Data;
using Util;

public class MCardListItem : BaseBehaviour
{
    #region Field

    [SerializeField]
    private GameObject m_cardThumbnailPosition;
    [SerializeField]
    private UILabel m_cardNameLabel;
    [SerializeField]
    private UILabel m_getPlaceLabel;

    #endregion

    public void ShowCard (Info.InfoCardAwakeningMaterial icam)
    {
        Info.InfoCard infoCard = infoManager.infoCardMap[icam.need_icsn];
        // A null info returns before anything loads, leaving the row's labels untouched.
        if (infoCard == null)
        {
            return;
        }
        CardThumbnailUI cardThumb = PrefabManager.LoadPrefab(m_cardThumbnailPosition, PrefabManager.Prefab.Card_CardThumbnailUI).GetComponent<CardThumbnailUI>();
        cardThumb.transform.localScale = Vector3.one * 0.8f;
        cardThumb.InitUI(gameObject, cardThumb.LongClickThumbnail, false, true, false, true, true);
        cardThumb.SetData(CardUtil.CreateCardByInfoSN(infoCard.icsn), icam.need_icsn_cnt);
        m_cardNameLabel.text = infoCard.title;
        m_getPlaceLabel.text = infoCard.drop_description;
    }
}
