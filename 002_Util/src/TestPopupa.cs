/*
 * Toggles two popups, big and small, each from its own button, using NGUI tweens. Each popup needs
 * at least two TweenAlpha and two TweenScale components: index 0 plays when opening and index 1
 * when closing. The button stays disabled until the scale tween's duration has passed, and the
 * open flag flips only at that point.
 */
using UnityEngine;

public class TestPopupa : BaseBehaviour
{
	public GameObject smallBtn;
	public GameObject bigBtn;
	
	public GameObject small;
	public GameObject big;
	
	private bool m_small;
	private bool m_big;

	void Start()
	{
		AddOnClick(bigBtn, ClickBig);
		AddOnClick(smallBtn, ClickSmall);
	}
	
	void ClickBig(GameObject go)
	{
		go.GetComponent<UIButton>().isEnabled = false;
		
		TweenAlpha[] alphas = big.GetComponents<TweenAlpha>();
		TweenScale[] scales = big.GetComponents<TweenScale>();
		
		if (m_big)
		{
			Debug.Log("close");
			alphas[1].Reset();
			scales[1].Reset();
			alphas[1].Play(true);
			scales[1].Play(true);

			// Deactivates the popup only after the closing tween's duration, so it stays visible
			// while it animates out.
			SetTimeout(scales[1].duration, () => {
				big.SetActive(false);
				go.GetComponent<UIButton>().isEnabled = true;
				m_big = false;
			});
		}
		else
		{
			Debug.Log("open");
			alphas[0].Reset();
			scales[0].Reset();
			// Activated before the opening tweens play so that they run on a visible object.
			big.SetActive(true);
			alphas[0].Play(true);
			scales[0].Play(true);
			
			SetTimeout(scales[0].duration, () => {
				go.GetComponent<UIButton>().isEnabled = true;
				m_big = true;
			});
		}
	}
	
	/// <summary>
	/// Same steps as ClickBig, applied to the small popup and m_small.
	/// </summary>
	void ClickSmall(GameObject go)
	{
		go.GetComponent<UIButton>().isEnabled = false;
		
		TweenAlpha[] alphas = small.GetComponents<TweenAlpha>();
		TweenScale[] scales = small.GetComponents<TweenScale>();
		
		if (m_small)
		{
			Debug.Log("close");
			alphas[1].Reset();
			scales[1].Reset();
			alphas[1].Play(true);
			scales[1].Play(true);
			
			SetTimeout(scales[1].duration, () => {
				small.SetActive(false);
				go.GetComponent<UIButton>().isEnabled = true;
				m_small = false;
			});
		}
		else
		{
			Debug.Log("open");
			alphas[0].Reset();
			scales[0].Reset();
			small.SetActive(true);
			alphas[0].Play(true);
			scales[0].Play(true);
			
			SetTimeout(scales[0].duration, () => {
				go.GetComponent<UIButton>().isEnabled = true;
				m_small = true;
			});
		}
	}
}
