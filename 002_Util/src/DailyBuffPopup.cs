/*
 * Fills a popup with today's buff: its title, a title texture chosen by the weekday code, and one
 * grid item per detail entry for that weekday. Everything is built in Awake before ShowPopup is
 * called; if no buff exists for today the object is simply deactivated. The texture name built in
 * SetTitle is kept in a field so OnDestroy can unload the same two images.
 */
using UnityEngine;
using System;
using Info;
using Util;

public class DailyBuffPopup : PopupObject
{
    [SerializeField]
    UITexture m_titleTexture;
    [SerializeField]
    UILabel m_titleLabel;
    [SerializeField]
    GameObject m_titleBg;
    [SerializeField]
    GameObject m_bg1;
    [SerializeField]
    GameObject m_bg2;
    [SerializeField]
    UIGrid m_itemGrid;
    [SerializeField]
    GameObject m_buffItem;
    [SerializeField]
    GameObject m_okBtn;

    /// <summary>
    /// Set by SetTitle and read by OnDestroy to unload the textures that were loaded.
    /// </summary>
    string m_textureName = string.Empty;

    private void Awake()
    {
        AddOnClick(m_okBtn, OnClickOk);

        ShowUI();

        ShowPopup();
    }

    void OnClickOk(GameObject go)
    {
        popupManager.DestroyPopup(gameObject);
    }

    void ShowUI()
    {
        InfoWeekBuff iwb = infoManager.infoWeekBuffMap[(int)TimeUtil.GetServerNowDateTime().DayOfWeek];

        if (iwb == null)
        {
            gameObject.SetActive(false);
            return;
        }

        SetTitle(iwb);
        SetItem(iwb);
    }

    void SetTitle(InfoWeekBuff iwb)
    {
        m_titleLabel.text = iwb.title;

        // 스프라이트 하드코딩
        m_textureName = "img_dailybuff_" + iwb.weekday.ToString();
        // For weekday 3 the two names are img_dailybuff_3 and img_dailybuff_3_alpha.
        m_titleTexture.mainTexture = resourceManager.LoadImageFromResource("dailybuff", m_textureName, false);
        m_titleTexture.alphaTexture = resourceManager.LoadImageFromResource("dailybuff", m_textureName + "_alpha", false);
        SetActive(m_titleTexture, true);
    }

    void SetItem(InfoWeekBuff iwb)
    {
        int count = 0;

        // Every detail entry is scanned, and only those whose weekday matches today's buff get an
        // item, each item named after its idx.
        foreach (InfoWeekBuffDetail iwbd in infoManager.infoWeekBuffDetailMap.Values)
        {
            if (iwbd.weekday != iwb.weekday)
                continue;

            GameObject child = InstantiatePrefab(m_itemGrid.gameObject, m_buffItem);
            child.name = iwbd.idx.ToString();
            child.SetActive(true);
            child.transform.FindChild("Thumb").GetComponent<UISprite>().spriteName = iwbd.filename;
            child.GetComponentInChildren<UILabel>().text = iwbd.title;

            ++count;
        }

        // Background widths follow the item count: 3 items give 820 and 810, 2 give 600 and 590,
        // and any other count, including 0 or more than 3, falls back to 550 and 540; the second
        // background is always 10 narrower than the first.
        if (count == 3)
        {
            m_bg1.transform.localScale = new Vector3(820, m_bg1.transform.localScale.y, m_bg1.transform.localScale.z);
            m_bg2.transform.localScale = new Vector3(810, m_bg2.transform.localScale.y, m_bg2.transform.localScale.z);
        }
        else if (count == 2)
        {
            m_bg1.transform.localScale = new Vector3(600, m_bg1.transform.localScale.y, m_bg1.transform.localScale.z);
            m_bg2.transform.localScale = new Vector3(590, m_bg2.transform.localScale.y, m_bg2.transform.localScale.z);
        }
        else
        {
            m_bg1.transform.localScale = new Vector3(550, m_bg1.transform.localScale.y, m_bg1.transform.localScale.z);
            m_bg2.transform.localScale = new Vector3(540, m_bg2.transform.localScale.y, m_bg2.transform.localScale.z);
        }

        m_itemGrid.Reposition();

        // Centering is deferred one frame instead of running right after Reposition.
        SetTimeoutFrame(1, () => CenterPosition(m_itemGrid.gameObject, true, false));
    }

    private void OnDestroy()
    {
        resourceManager.UnloadImageFromPool(m_textureName);
        resourceManager.UnloadImageFromPool(m_textureName + "_alpha");
    }
}
