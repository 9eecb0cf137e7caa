/*
 * Takes a nickname and, if it isn't empty, hands it to the Guild_AdminUI on the object given to
 * ShowUI and closes; an empty name shows a notice and keeps the popup open.
 */
using Msg.Guild;
using UnityEngine;

public class GuildInvitePopup : PopupObject
{
    [SerializeField] private GameObject m_inviteBtn;
    [SerializeField] private GameObject m_cancelBtn;
    [SerializeField] private UIInput m_nickNameInput;

    GameObject m_parent;

    private void Awake()
    {
        AddOnClick(m_inviteBtn, OnClickInvite);
        AddOnClick(m_cancelBtn, OnClickCancel);

        m_nickNameInput.label.text = string.Empty;

        ShowPopup();
    }

    private void OnClickInvite(GameObject go) 
    {
        if (m_nickNameInput.label.text.Length > 0)
        {
            // ShowUI must have set m_parent before invite is clicked, since the name goes to its
            // Guild_AdminUI.
            m_parent.GetComponent<Guild_AdminUI>().OnInviteUser(m_nickNameInput.label.text);

            popupManager.DestroyPopup(gameObject);
        }
        else
        {
            CommonOkPopup.Show(GetScript("COMMON_CONFIRM"), GetScript("GUILD_ADMIN_INPUT_NICKNAME"));
        }
    }

    private void OnClickCancel(GameObject go)
    {
        popupManager.DestroyPopup(gameObject);
    }

    public void ShowUI(GameObject parent)
    {
        m_parent = parent;
    }
    
}
