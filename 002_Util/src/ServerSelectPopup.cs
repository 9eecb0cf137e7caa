/*
 * Lets the player switch between four server regions through checkboxes and asks for confirmation
 * before applying the switch. Start saves the current mccMode and checks the box matching
 * server_iszsn; a confirmed choice sets a new mccMode and runs CheckCDS, which logs out on success
 * or restores the saved mode on error.
 */
using UnityEngine;

public class ServerSelectPopup : PopupObject{
    [SerializeField]
    private GameObject m_closeButton = null;

    [SerializeField]
    private UICheckbox m_koreaServerButton = null;
    [SerializeField]
    private UILabel m_koreaServerLabel = null;

    [SerializeField]
    private UICheckbox m_japanServerButton = null;
    [SerializeField]
    private UILabel m_japanServerLabel = null;

    [SerializeField]
    private UICheckbox m_asiaServerButton = null;
    [SerializeField]
    private UILabel m_asiaServerLabel = null;

    [SerializeField]
    private UICheckbox m_globalServerButton = null;
    [SerializeField]
    private UILabel m_globalServerLabel = null;

    /// <summary>
    /// Captured in Start and used to roll back gameManager.mccMode when CheckCDS reports an error.
    /// </summary>
    private CDS.MccMode m_mccMode;

    private void Awake(){
        m_koreaServerButton.isChecked = false;
        m_japanServerButton.isChecked = false;
        m_asiaServerButton.isChecked = false;
        m_globalServerButton.isChecked = false;
        AddOnClick(m_koreaServerButton, OnClickServer);
        AddOnClick(m_japanServerButton, OnClickServer);
        AddOnClick(m_asiaServerButton, OnClickServer);
        AddOnClick(m_globalServerButton, OnClickServer);
        AddOnClick(m_closeButton, OnClickClose);
    }

    private void Start(){
        m_mccMode = gameManager.mccMode;
        SetButtonChecked();

        ShowPopup();
    }

    /// <summary>
    /// server_iszsn values 1, 2 and 3 map to the korea, japan and asia boxes; any other value,
    /// including 0, checks the global box.
    /// </summary>
    private void SetButtonChecked(){
        int svData = gameManager.server_iszsn;
        m_koreaServerButton.isChecked = svData == 1;
        m_japanServerButton.isChecked = svData == 2;
        m_asiaServerButton.isChecked = svData == 3;
        m_globalServerButton.isChecked = !m_koreaServerButton.isChecked && !m_japanServerButton.isChecked && !m_asiaServerButton.isChecked;
    }

	private void OnClickServer(GameObject go){
		var msg = GetScript("SELECTSERVER_WARNING");
        // Nothing changes until Yes is chosen; No calls OnNo, which puts the checkboxes back to
        // the current server.
        CommonYesNoPopup.Show(string.Empty, msg, () =>{
            if(go == m_koreaServerButton.gameObject){
                gameManager.mccMode = CDS.MccMode.KR;
            }else if(go == m_japanServerButton.gameObject){
                gameManager.mccMode = CDS.MccMode.JP;
            }else if(go == m_asiaServerButton.gameObject){
                gameManager.mccMode = CDS.MccMode.CN;
            }else if(go == m_globalServerButton.gameObject){
                gameManager.mccMode = CDS.MccMode.US;
            }else{
                // A click from an unrecognised object only resyncs the checkboxes and skips
                // CheckCDS.
                SetButtonChecked();
                return;
            }
            gameManager.CheckCDS(OnEndCDS);
        }, OnNo);
	}

    private void OnNo(){
        SetButtonChecked();
    }

    private void OnEndCDS(bool error){
        if(error){
            gameManager.mccMode = m_mccMode;
        }else{
            // On success gameManager.Logout runs; this handler does not close the popup itself.
            gameManager.Logout();
        }
    }
}
