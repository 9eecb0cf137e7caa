/*
 * Collects a coupon code split across several input fields and enables the confirm button only
 * once every field is filled to its character limit. On confirm it joins the fields, sends the
 * code to the server and destroys the popup. The answer handler copies the returned mail data and
 * refreshes the main UI's mail on success. On failure it shows the most specific error text
 * available.
 */
using System.Linq;
using UnityEngine;

public class CouponPopup : PopupObject
{
	[SerializeField] private GameObject m_closeBtn;
	[SerializeField] private UIInput[] m_couponInputs;
	[SerializeField] private GameObject m_confirmBtn;

	private void Awake()
	{
		AddOnClick(m_closeBtn, OnClickClose);

		// Starts disabled because no field is filled yet; CheckCouponInput is what turns it on
		// once every field is full.
		SetButtonEnabled(m_confirmBtn, false);
		AddOnClick(m_confirmBtn, OnClick_couponButton);

		//쿠폰이 입력되는 상황을 체크해서 입력 버튼 활성화
		foreach(var couponInput in m_couponInputs)
		{
			var onChanged = UIEventListener.Get(couponInput.gameObject);
			onChanged.onInputChanged = CheckCouponInput;
		}

		ShowPopup();
	}

	private void CheckCouponInput(UIInput currentInput)
	{
		bool isCouponInputed = true;

		foreach(var couponInput in m_couponInputs)
		{
			// A field counts as complete only when its length equals maxChars exactly, so a single
			// short field keeps the button off.
			if (couponInput.text.Length != couponInput.maxChars)
			{
				isCouponInputed = false;
				break;
			}
		}
		SetButtonEnabled(m_confirmBtn, isCouponInputed);
	}

	private void OnClick_couponButton(GameObject go)
	{
		//네트워크 정보 전달
		string inputCouponCode = string.Join("", m_couponInputs.Select((UIInput couponInput) =>
		{
			return couponInput.text;
		}).ToArray()).ToUpper();

		Msg.ItemShop.ReqCoupon reqCoupon = new Msg.ItemShop.ReqCoupon();
		reqCoupon.code = inputCouponCode;
		dataManager.Request(reqCoupon, OnAnsCoupon);

		popupManager.DestroyPopup(this);
	}

	private void OnAnsCoupon(string serverFile, Msg.ItemShop.ReqCoupon requestData, string answerData, string error)
	{
		Msg.ItemShop.AnsCoupon ansCoupon = Msg.ItemShop.AnsCoupon.Parse(answerData);

		// A positive msgCode is treated as success; zero or negative goes to the error branch.
		if (ansCoupon.msgCode > 0)
		{
			dataManager.myMail2Map.CopyFrom(ansCoupon.mDataMap);
			MainUI mainUI = uiManager.uiPanel.GetComponentInChildren<MainUI>();
			if (mainUI)
				mainUI.CheckMail();

			foreach(var couponInput in m_couponInputs)
			{
				couponInput.text = string.Empty;
			}

			CommonOkPopup.Show(ansCoupon.title, GetScript("COUPON_OK"));
		}
		else
		{
			// Error text precedence: the server's msgStr first, then the transport error, then the
			// generic COUPON_FAIL script under the answer's title.
			if (!string.IsNullOrEmpty(ansCoupon.msgStr))
			{
				CommonOkPopup.Show(ansCoupon.msgStr);
			}
			else if (!string.IsNullOrEmpty(error))
			{
				CommonOkPopup.Show(error);
			}
			else
			{
				CommonOkPopup.Show(ansCoupon.title, GetScript("COUPON_FAIL"));
			}
		}
	}
}
