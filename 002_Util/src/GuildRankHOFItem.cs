/*
 * Shows one hall-of-fame season: the season title plus three fixed guild slots, each with an
 * emblem and a name, filled from the numbered fields 1 to 3 of a GuildHonor. Slots whose gsn is
 * not positive are hidden. Tapping or long-pressing a slot opens that guild's home popup.
 */
using UnityEngine;

public class GuildRankHOFItem : BaseBehaviour
{
    [SerializeField] UILabel m_seasonLabel;

    Data.GuildHonor m_gh = null;


    /// <summary>
    /// Index 0 to 2 of each array lines up with the GuildHonor fields numbered 1 to 3.
    /// </summary>
    [SerializeField] GameObject[] m_guildObj = new GameObject[3];
    [SerializeField] GameObject[] m_guildHomeBtn = new GameObject[3];
    [SerializeField] GameObject[] m_emblemThumbPosition = new GameObject[3];
    [SerializeField] UILabel[] m_guildName = new UILabel[3];
    //---------------------------------------------------------------------
    void Awake()
    {
        AddOnClick(m_guildHomeBtn[0], OnClickGuild1);
        AddOnClick(m_guildHomeBtn[1], OnClickGuild2);
        AddOnClick(m_guildHomeBtn[2], OnClickGuild3);

        // A long press calls the same handler as a normal click.
        AddOnLongClick(m_guildHomeBtn[0], OnClickGuild1);
        AddOnLongClick(m_guildHomeBtn[1], OnClickGuild2);
        AddOnLongClick(m_guildHomeBtn[2], OnClickGuild3);


    }
    public void ShowUI(Data.GuildHonor gh)
    {
        m_gh = gh;
        SetSeason();
        SetGuildInfo(0, m_gh.gsn1, m_gh.igefsn1, m_gh.igefcsn1, m_gh.igebsn1, m_gh.igebcsn1, m_gh.igessn1, m_gh.igescsn1, m_gh.title1);
        SetGuildInfo(1, m_gh.gsn2, m_gh.igefsn2, m_gh.igefcsn2, m_gh.igebsn2, m_gh.igebcsn2, m_gh.igessn2, m_gh.igescsn2, m_gh.title2);
        SetGuildInfo(2, m_gh.gsn3, m_gh.igefsn3, m_gh.igefcsn3, m_gh.igebsn3, m_gh.igebcsn3, m_gh.igessn3, m_gh.igescsn3, m_gh.title3);
    }

    void SetSeason()
    {
        // The season title is looked up in infoGuildBattleMap by the honor's igbsn.
        m_seasonLabel.text = infoManager.infoGuildBattleMap[m_gh.igbsn].title;
    }
    void SetGuildInfo(int index, int gsn, int igefsn, int igefcsn, int igebsn, int igebcsn, int igessn, int igescsn, string name)
    {
        
        // Reuses an emblem from an earlier ShowUI; the 1.3 scale is applied only when the emblem
        // is first created.
        EmblemThumbnail emblemThumbnail = m_emblemThumbPosition[index].GetComponentInChildren<EmblemThumbnail>();
        if(emblemThumbnail == null)
        {
            emblemThumbnail = PrefabManager.LoadPrefab(m_emblemThumbPosition[index], PrefabManager.Prefab.Guild_EmblemThumbnail).GetComponent<EmblemThumbnail>();
            emblemThumbnail.transform.localScale = Vector3.one * 1.3f;
        }

        // A gsn of zero or less marks an empty slot, and the whole slot object is hidden.
        if(gsn > 0)
        { 
            emblemThumbnail.SetEmblem(igefcsn, igebsn, igebcsn, igessn, igescsn);
            m_guildName[index].text = name;
        }
        else
        {
            m_guildObj[index].SetActive(false);
        }
    }
    void OnClickGuild1(GameObject go)
    {
        // The guild id is read from m_gh at click time, so it reflects the last ShowUI.
        popupManager.ShowGuildHomePopup(m_gh.gsn1, gameObject, null, null);
    }
    void OnClickGuild2(GameObject go)
    {
        popupManager.ShowGuildHomePopup(m_gh.gsn2, gameObject, null, null);
    }
    void OnClickGuild3(GameObject go)
    {
        popupManager.ShowGuildHomePopup(m_gh.gsn3, gameObject, null, null);
    }
}
