/*
 * Base for the card result panels. It holds the cards, the parent popup and one CardUI view, and
 * offers helpers to fill the level, attack and HP labels, create and place the card view, tween it
 * and reveal a result box. ShowResult and OnClickShortcutClose do nothing here, and each panel
 * overrides them.
 */
using UnityEngine;
using Data;

public class CardResultUIObj : BaseBehaviour
{
	[SerializeField] protected UILabel m_oldLv;
	[SerializeField] protected UILabel m_newLv;

	[SerializeField] protected UILabel m_oldAtk;
	[SerializeField] protected UILabel m_newAtk;

	[SerializeField] protected UILabel m_oldHp;	
	[SerializeField] protected UILabel m_newHp;	

	[SerializeField] protected Transform m_cardUIPosition;

    /// <summary>
    /// This field is public, so Unity serializes it and a prefab value can replace this default;
    /// single-card panels start the card here before moving it to m_cardUIPosition.
    /// </summary>
    public Vector3 CARD_UI_ZERO_POSITION = new Vector3(0.0f, 0.0f, -5.0f);
	
	protected GameObject m_parent;
	protected Card m_oldCardData;
	protected Card m_newCardData;
	protected CardUI m_cardUI;

	/// <summary>
	/// Subclasses declare their own Awake and call base.Awake() first; this one is empty, so that
	/// call has no effect.
	/// </summary>
	protected void Awake()
	{
	}

	protected void SetOldStats()
	{
		// A null card leaves the labels with their previous text. Attack and HP use "N0", so 12345
		// shows as "12,345" under an English culture.
		if (m_oldCardData != null)
		{
            m_oldLv.text = m_oldCardData.level.ToString();
            m_oldAtk.text = m_oldCardData.atk.ToString("N0");
            m_oldHp.text = m_oldCardData.hp.ToString("N0");
		}
	}

	protected void SetNewStats()
	{
		if (m_newCardData != null)
		{
            m_newLv.text = m_newCardData.level.ToString();
            m_newAtk.text = m_newCardData.atk.ToString("N0");
            m_newHp.text = m_newCardData.hp.ToString("N0");
		}
	}

	protected void SetCardUIPosition(Vector3 position, float scaleFactor)
	{
		// The view is created only once, and scaleFactor applies only then; later calls just move
		// it. To rebuild the view, destroy it and set m_cardUI to null first, as the bundle panel
		// does.
		if (m_cardUI == null)
		{
            GameObject cardUIObj = PrefabManager.LoadPrefab(gameObject, PrefabManager.Prefab.Card_CardUI);
			m_cardUI = cardUIObj.GetComponent<CardUI>();
			m_cardUI.InitCardUI(scaleFactor, "CardResultCardUI");
		}

		m_cardUI.transform.localPosition = position;
	}

	protected void MoveCardUI(Vector3 position, float duration)
	{
		UITweener tweenObj = null;
		tweenObj = TweenPosition.Begin(m_cardUI.gameObject, duration, position);
		tweenObj.method = UITweener.Method.EaseInOut;
		// The tween component is removed 0.1s after its duration ends, so repeated moves don't
		// leave components piling up.
		Destroy(tweenObj, duration + 0.1f);
	}

	protected void ShowResultBox(GameObject resultBoxObj, float delay, float duration)
	{
		SetTimeout(delay, delegate
		{
			resultBoxObj.SetActive(true);

            if (resultBoxObj && resultBoxObj.activeInHierarchy)
            {
                UITweener alphaTween = null;
                alphaTween = TweenAlphaChildrenFrom(resultBoxObj, duration, 0.0f, UITweener.Method.Linear, true);
                Destroy(alphaTween, duration + 0.1f);
            }
			
			UITweener posTween = null;
			// The box's position when this callback runs becomes the end point; the box is dropped
			// 80 units and then tweened back up to it.
			Vector3 targetPosition = resultBoxObj.transform.localPosition;
			
			Vector3 startPosition = resultBoxObj.transform.localPosition - new Vector3(0.0f, 80.0f, 0.0f);
			resultBoxObj.transform.localPosition = startPosition;

            posTween = TweenPosition.Begin(resultBoxObj, duration, targetPosition);
			posTween.method = UITweener.Method.EaseInOut;
			Destroy(posTween, duration + 0.1f);
		});
	}

	virtual public void OnClickShortcutClose()
	{
	}

	virtual public void ShowResult()
	{
	}
}
