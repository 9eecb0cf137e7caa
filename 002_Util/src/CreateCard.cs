/*
 * Builds a card preview under this object at Awake, and again whenever m_showCard is ticked during
 * play. It looks up the card info, resolves rank and level, and creates the card data. It then
 * loads either the full card UI or the thumbnail prefab, replacing any card shown before.
 */
using UnityEngine;

public class CreateCard : BaseBehaviour
{
	[SerializeField]
	private bool m_showCard = false;
	[SerializeField]
	private int m_icsn = 0;
	[SerializeField]
	private int m_level = 0;
	[SerializeField]
	private int m_rank = 0;
	[SerializeField]
	private bool m_showEffect = false;
	[SerializeField]
	private bool m_isCardUI = true;
	[SerializeField]
	private float m_scale = 1f;

	private GameObject m_cardObj = null;

	private void Awake()
	{
		ShowCard();
	}

	// Update is called once per frame
	void Update ()
	{
		if( m_showCard )
		{
			ShowCard();
			m_showCard = false;
		}
	}

	void ShowCard()
	{
		// A zero id or zero level means nothing is configured, so the current card is kept and
		// nothing is built.
		if( m_icsn == 0 || m_level == 0 )
			return;

		if( m_cardObj != null )
		{
			Destroy(m_cardObj);
			m_cardObj = null;
		}

		Info.InfoCard infoCard = infoManager.infoCardMap[m_icsn];
		if( infoCard == null )
			return;

		// A negative value asks for the maximum: m_rank = -1 takes rank_max for the card's rarity,
		// while m_rank = 3 is used as is; level works the same way through GetMaxLevel.
		int rank = m_rank < 0 ? infoManager.infoCardMaxStrengthenMap[infoCard.rarity].rank_max : m_rank;
		int level = m_level < 0 ? Util.CardUtil.GetMaxLevel(infoCard) : m_level;
		var card = Util.CardUtil.CreateCardByInfoSN(m_icsn, level, rank, 1);

		if( m_isCardUI )
		{
			m_cardObj = PrefabManager.LoadPrefab( gameObject, PrefabManager.Prefab.Card_CardUI );
			var cardUI = m_cardObj.GetComponent<CardUI>();
			cardUI.InitCardUI( m_scale , "CratedCardUI");
			cardUI.CreateCardUI(card, false);
		}
		else
		{
			m_cardObj = PrefabManager.LoadPrefab( gameObject, PrefabManager.Prefab.Card_CardThumbnailUI );
			var cardTUI = m_cardObj.GetComponent<CardThumbnailUI>();
			cardTUI.InitUI(gameObject, null, false, false, false, false, false);
			cardTUI.transform.localScale = Vector3.one * m_scale;
			cardTUI.SetData( card );
		}
	}
}
