/*
 * Popup that asks the server for the player's guild news as soon as it is created and lists the
 * entries one per line. On success the answer is copied into a local map and turned into label
 * text. On failure an error popup is shown and the label is left untouched.
 */
using UnityEngine;

public class GuildNewsPopup : PopupObject
{
    [SerializeField] GameObject m_closeBtn;
    [SerializeField] UILabel m_guildNewsLabel;
    [SerializeField] GameObject m_noNewsLabel;
    Data.GuildNewsMap m_guildNewsMap = new Data.GuildNewsMap();
    //---------------------------------------------------
    void Awake()
    {
        AddOnClick(m_closeBtn, OnClickClose);
        RequestNews();
        ShowPopup();
    }
    void OnClickClose(GameObject go)
    {
        popupManager.DestroyPopup(gameObject);
    }

    void RequestNews()
    {
        Msg.Guild.ReqGetNewsGuild req = new Msg.Guild.ReqGetNewsGuild(dataManager.GetUSN());
        dataManager.Request(req, OnGetNewsAns);
    }
    void OnGetNewsAns(string serverFile, Msg.Guild.ReqGetNewsGuild requestData, string answerData, string error)
    {
        Msg.Guild.AnsGetNewsGuild ans = Msg.Guild.AnsGetNewsGuild.Parse(answerData);
        if(ans.msgCode > 0)
        {
            // The answer's entries are copied into this popup's own map before the text is built.
            m_guildNewsMap.CopyFrom(ans.gnDataMap);
            SetGuildNews();
        }
        else
        {
            CommonOkPopup.Show(GetScript("COMMON_ERROR"), ans.msgStr);
        }
    }

    void SetGuildNews()
    {
        string str = string.Empty;
        foreach (Data.GuildNews gn in m_guildNewsMap.Values)
        {
            // Every entry ends with "\n", including the last; the order follows the map's Values
            // enumeration.
            str += (Util.GuildUtil.GetNewsString(gn) + "\n");
        }
        m_guildNewsLabel.text = str;
        BoxCollider bc = m_guildNewsLabel.GetComponent<BoxCollider>();
        if (bc == null)
        {
            bc = m_guildNewsLabel.gameObject.AddComponent<BoxCollider>();
        }
        // Sizes the collider to the label's text area; the center offset of (+w/2, -h/2) puts the
        // box right of and below the label's origin, e.g. 300x120 gives a center of (150, -60).
        bc.size = new Vector3(m_guildNewsLabel.relativeSize.x, m_guildNewsLabel.relativeSize.y, 1f);
        bc.center = new Vector3(m_guildNewsLabel.relativeSize.x / 2f, -m_guildNewsLabel.relativeSize.y / 2f, 0f);
        // The no-news label is shown only for an empty successful answer; a failed request never
        // reaches this line.
        m_noNewsLabel.SetActive(m_guildNewsMap.Count <= 0);
    }
}
