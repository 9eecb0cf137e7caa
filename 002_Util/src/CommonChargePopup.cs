/*
 * Asks the player to confirm a single gold or cash charge and runs a yes or no action. The static
 * Show overloads fill in default labels and the normal background, then all reach the full
 * overload, which gets the popup object from popupManager and calls Setup. Setup stores the
 * values, shows the popup and draws them in Refresh. The yes button runs onYes and clears onNo
 * before destroying. The cancel button and any other destruction run onNo from OnDestroy.
 */
using UnityEngine;

public class CommonChargePopup : PopupObject {
	[SerializeField] private GameObject m_normalBg = null;
	[SerializeField] private GameObject m_dungeonBg = null;
	[SerializeField] private GameObject m_cancelBtn = null;
	[SerializeField] private GameObject m_okBtn = null;
	[SerializeField] private GameObject m_cashSprite = null;
	[SerializeField] private GameObject m_goldSprite = null;
	[SerializeField] private UILabel m_costLabel = null;
	[SerializeField] private UILabel m_textLabel1 = null;
	[SerializeField] private UILabel m_textLabel2 = null;

	private string m_text1;
	private string m_text2;
	private int m_goldCost;
	private int m_cashCost;
	private string m_yesLabel;
	private string m_noLabel;
	private bool m_isDungeon;
	private System.Action m_onYes;
	private System.Action m_onNo;

#region Methods

	public static CommonChargePopup Show(string text1, string text2, int goldCost, int cashCost, string yesLabel, string noLabel, System.Action onYes, System.Action onNo, bool isDungeon) {
		GameObject go = popupManager.Show(PopupManager.Popup.Common_CommonCharge);
		CommonChargePopup popup = go.GetComponent<CommonChargePopup>();

		popup.Setup(text1, text2, goldCost, cashCost, yesLabel, noLabel, onYes, onNo, isDungeon);
		return popup;
	}

	public static CommonChargePopup Show(string text1, string text2, int goldCost, int cashCost, string yesLabel, string noLabel, System.Action onYes, System.Action onNo) {
		return Show(text1, text2, goldCost, cashCost, yesLabel, noLabel, onYes, onNo, false);
	}

	public static CommonChargePopup Show(string text1, string text2, int goldCost, int cashCost, string yesLabel, System.Action onYes, System.Action onNo, bool isDungeon) {
		// Without a noLabel, the cancel button reads the COMMON_CANCEL script.
		return Show(text1, text2, goldCost, cashCost, yesLabel, GetScript("COMMON_CANCEL"), onYes, onNo, isDungeon);
	}

	public static CommonChargePopup Show(string text1, string text2, int goldCost, int cashCost, string yesLabel, System.Action onYes, System.Action onNo = null) {
		return Show(text1, text2, goldCost, cashCost, yesLabel, GetScript("COMMON_CANCEL"), onYes, onNo, false);
	}

	public static CommonChargePopup Show(string text1, string text2, int goldCost, int cashCost, System.Action onYes, System.Action onNo, bool isDungeon) {
		// Both button labels default to the COMMON_CONFIRM and COMMON_CANCEL scripts.
		return Show(text1, text2, goldCost, cashCost, GetScript("COMMON_CONFIRM"), GetScript("COMMON_CANCEL"), onYes, onNo, isDungeon);
	}

	public static CommonChargePopup Show(string text1, string text2, int goldCost, int cashCost, System.Action onYes, System.Action onNo) {
		return Show(text1, text2, goldCost, cashCost, onYes, onNo, false);
	}
#endregion

#region MonoBehaviour Methods
	private void Start() {
		AddOnClick(m_okBtn, OnClick_yesButton);
		AddOnClick(m_cancelBtn, OnClick_noButton);
	}
#endregion

#region Public Methods
	public void Setup(string text1, string text2, int goldCost, int cashCost, string yesLabel, string noLabel, System.Action onYes, System.Action onNo, bool isDungeon) {
		m_text1 = text1;
		m_text2 = text2;
		m_goldCost = goldCost;
		m_cashCost = cashCost;
		m_yesLabel = yesLabel;
		m_noLabel = noLabel;
		m_onYes = onYes;
		m_onNo = onNo;
		m_isDungeon = isDungeon;
		ShowPopup();

		Refresh();
	}
#endregion

#region Protected Methods
	protected void Refresh() {
		// isDungeon turns on exactly one of the two backgrounds.
		m_normalBg.SetActive(!m_isDungeon);
		m_dungeonBg.SetActive(m_isDungeon);
		
		SetLabelText(m_textLabel1, m_text1);
		SetLabelText(m_textLabel2, m_text2);

		// Gold wins whenever it is above 0; otherwise the cash cost is shown with the cash sprite,
		// even if it is 0. For example, gold 0 and cash 1500 shows 1500 with culture group
		// separators, such as "1,500".
		if (m_goldCost > 0) {
			SetLabelText(m_costLabel, m_goldCost.ToString("N0"));
			m_goldSprite.SetActive(true);
			m_cashSprite.SetActive(false);
		} else {
			SetLabelText(m_costLabel, m_cashCost.ToString("N0"));
			m_goldSprite.SetActive(false);
			m_cashSprite.SetActive(true);
		}

		// A null or empty label leaves the prefab's button text unchanged.
		if(!string.IsNullOrEmpty(m_yesLabel)) {
			SetLabelText(m_okBtn.GetComponentInChildren<UILabel>(), m_yesLabel);
		}

		if(!string.IsNullOrEmpty(m_noLabel)) {
			SetLabelText(m_cancelBtn.GetComponentInChildren<UILabel>(), m_noLabel);
		}
	}
#endregion
//========================================
#region On Click Event Methods
	protected void OnClick_yesButton(GameObject go) {
		if(m_onYes != null) {
			m_onYes();
			// Clearing m_onYes keeps a repeated click from running it twice.
			m_onYes = null;
		}
		// Clearing m_onNo before destroying stops OnDestroy from also running the no action after
		// a yes.
		m_onNo = null;
		popupManager.DestroyPopup(gameObject);
	}

	protected void OnClick_noButton(GameObject go) {
		// The no action is not called here; OnDestroy runs it when the object is destroyed.
		popupManager.DestroyPopup(gameObject);
	}

	private void OnDestroy() {
		// Runs on any destruction that did not pass through the yes button, so closing the popup
		// any other way also counts as no.
		if(m_onNo != null) {
			m_onNo();
			m_onNo = null;
		}
	}

#endregion
//========================================
}
