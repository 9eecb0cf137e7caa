/*
 * Asks the user to review the app, showing a soul-stone thumbnail, and reports the yes or no
 * answer to the server. Either button disables itself and sends the request. On success,
 * OnRegReview records the review time; for a yes it also opens infoManager.android_url and adds
 * the returned mail, and then it destroys the popup. The shortcut key acts as cancel only while
 * the cancel button is enabled.
 */
using UnityEngine;

public class ReviewPopup : PopupObject
{
	[SerializeField]
	private GameObject m_cancelBtn;

	[SerializeField]
	private GameObject m_goReviewBtn;

	[SerializeField]
	private UITexture m_thumbnail;

	private void Awake()
	{
		PopupObject.AddOnClick(this.m_cancelBtn, new UIEventListener.VoidDelegate(this.OnClickReviewCancel));
		PopupObject.AddOnClick(this.m_goReviewBtn, new UIEventListener.VoidDelegate(this.OnClickReviewOK));
		BaseBehaviourBase.SetActive(this.m_thumbnail, false);
		// Shows the soul-stone image with an amount of 3, and only if loading succeeded.
		Util.ItemShopUtil.SetItemThumb(this.m_thumbnail, Util.ItemShopUtil.ItemMoneyType.SoulStone, 3, delegate(string filename, bool bSuccess)
		{
			BaseBehaviourBase.SetActive(this.m_thumbnail, bSuccess);
		});
		base.ShowPopup();
	}

	private void OnClickReviewOK(GameObject go)
	{
		go.GetComponent<UIImageButton>().isEnabled = false;
		Msg.User.ReqRegReview reqRegReview = new Msg.User.ReqRegReview();
		reqRegReview.is_ok = "Y";
		BaseBehaviour.dataManager.Request<Msg.User.ReqRegReview>(reqRegReview, new NetworkManager<DataManager>.OnAnswer<Msg.User.ReqRegReview>(this.OnRegReview));
	}

	private void OnClickReviewCancel(GameObject go)
	{
		go.GetComponent<UIImageButton>().isEnabled = false;
		Msg.User.ReqRegReview reqRegReview = new Msg.User.ReqRegReview();
		reqRegReview.is_ok = "N";
		BaseBehaviour.dataManager.Request<Msg.User.ReqRegReview>(reqRegReview, new NetworkManager<DataManager>.OnAnswer<Msg.User.ReqRegReview>(this.OnRegReview));
	}

	private void OnRegReview(string serverFile, Msg.User.ReqRegReview requestData, string answerData, string error)
	{
		Msg.User.AnsRegReview ansRegReview = Msg.User.AnsRegReview.Parse(answerData);
		if (ansRegReview.msgCode > 0)
		{
			// This is set on any successful answer, whether yes or no.
			BaseBehaviour.dataManager.myUser.review_time = Util.TimeUtil.now;
			if (requestData.is_ok == "Y")
			{
				this.GoReview();
				Util.MailUtil.OnAddMailData(ansRegReview.mDataMap);
			}
			popupManager.DestroyPopup(this);
		}
		else
		{
			CommonOkPopup.Show(BaseBehaviour.GetScript("COMMON_ERROR"), ansRegReview.msgStr, null);
			// Both buttons are re-enabled here, so the user can retry either answer and
			// shortcut-key closing works again.
			this.m_goReviewBtn.GetComponent<UIImageButton>().isEnabled = true;
			this.m_cancelBtn.GetComponent<UIImageButton>().isEnabled = true;
		}
	}

	private void GoReview()
	{
		string text = string.Empty;
		text = BaseBehaviour.infoManager.android_url;
		// An empty URL opens nothing.
		if (text != string.Empty)
		{
			Application.OpenURL(text);
		}
	}

	public override void CloseByShortcutKey()
	{
		// The cancel button is disabled after a cancel click, so the key then does nothing until
		// an error re-enables it.
		if (this.m_cancelBtn.GetComponent<UIImageButton>().isEnabled)
		{
			this.OnClickReviewCancel(this.m_cancelBtn);
		}
	}
}
