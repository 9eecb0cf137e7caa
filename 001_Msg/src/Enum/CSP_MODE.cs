/*
 * Explicitly numbered modes from 0 to 18: sell, trade, equip and simulate first, then base-card
 * and M-card upgrade steps, then selection modes.
 */
namespace Enum
{
    public enum CSP_MODE
    {
        CSP_NONE = 0,
        
        CSP_SELL = 1,
        CSP_TRADE = 2,
        CSP_EQUIP = 3,
        CSP_SIMULATE = 4,

        CSP_BASECARD_GROWTH = 5,
        CSP_BASECARD_STRENG = 6,
        CSP_BASECARD_EVOL = 7,
        CSP_BASECARD_AWAKE = 8,
        CSP_MCARD_GROWTH = 9,
        CSP_MCARD_STRENG = 10,
        CSP_MCARD_EVOL = 11,
		CSP_SELECT_RECIPE = 12, // 소울 8종 충족 재료 선택
		GETMAT = 13,
		CARD_FOR_CARD_INFO = 14,
		SELECT_GACHA_TICKET_STOCK = 15,
		SELECT_GACHA_TICKET_BASE = 16,
		COMPOSITION_SELECT_MONSTER = 17,
		COMPOSITION_QUEST_MATERIAL = 18,
    }
}
