using Info;
using UnityEngine;

namespace Util
{
    /**
     * @brief 가챠 관련 자주 반복되는 기능 정리, 가챠 처리 이곳에서...
     */
    public abstract class GachaUtil : UtilBase
    {
        // 추가된 가챠 상점 종류에 따라 아래 상수값들 추가해주세요.
        public const int IGSN_CASH = 1; // 캐쉬 가챠 상점 번호
        public const int IGSN_FP = 3; // 스태미너 가챠 상점 번호

        public static int GetFPGachaPrice()
        {
            int disPricePercent = HeroUtil.GetHeroHaveBuffValue(HeroUtil.HERO_BUFF_CODE.FP_GACHA_DISPRICE, false);
            InfoGacha gachaInfo = infoManager.infoGachaMap[IGSN_FP];
            // A discount at or below zero leaves the full price.
            if (disPricePercent > 0)
            {
                // %할인
                return Mathf.FloorToInt(gachaInfo.price * (100 - disPricePercent)/100.0f);
            }
            else
            {
                return gachaInfo.price;
            }
        }
    }
}
