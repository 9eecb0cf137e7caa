/*
 * Runs a card recipe screen. The user picks a recipe from a list, sees its result card, up to
 * three material card slots with required counts and the gold price, then sends a recipe request
 * to the server. ShowUI resets everything through InitUI, and a list click goes through SetRCard,
 * which selects a new recipe or clears the selection when the same one is clicked again.
 * OnClickRecipe checks gold and materials before building a ReqCardRecipe. OnRecipeAns applies the
 * answer to local card, gold, achievement and mail data, then shows a result popup whose callback
 * calls Refresh. The selected recipe m_icr and m_recipePrice are shared by the label, the button
 * and the request.
 */
using Enum;
using Info;
using Msg.Card;
using System.Collections.Generic;
using UnityEngine;
using Util;

public class CardRecipeUI : BaseBehaviour
{
    //----------------------------------------------------------------------------------------------------

    [SerializeField]
    private GameObject m_rCardBg;
    [SerializeField]
    private GameObject m_rCardPosition;
    [SerializeField]
    private GameObject[] m_mCardPosition = new GameObject[3];
    [SerializeField]
    private GameObject m_mCardListObj;

    [SerializeField]
    private UILabel m_goldLabel;
    [SerializeField]
    private GameObject m_recipeBtn;
    [SerializeField]
    private CompositionCardList m_cardList;

    /// <summary>
    /// Result card view, created once under m_rCardPosition by ShowUI.
    /// </summary>
    private CardUI m_rCardUI;

    /// <summary>
    /// Guards the one-time prefab load in ShowUI so repeated calls reuse the same CardUI.
    /// </summary>
    private bool m_inited;

    //----------------------------------------------------------------------------------------------------

    private InfoCardRecipe m_icr;
    /// <summary>
    /// Card built from the selected recipe's result_icsn; null when no recipe is selected, which
    /// ShowBaseCardInfo relies on.
    /// </summary>
    private Data.Card m_rCard;

    private GameObject m_oldSelectedObj;

    /// <summary>
    /// Gold cost of the selected recipe, 0 when none; SetInfo sets it and OnClickRecipe reads it,
    /// so SetInfo must run after m_icr changes.
    /// </summary>
    private int m_recipePrice;

    /// <summary>
    /// False right after ShowUI, so only the first SetCardList call passes true as the third
    /// argument of SetRecipeList.
    /// </summary>
    private bool m_initList;

    //----------------------------------------------------------------------------------------------------

    void Awake()
    {
        // Both a click and a long press on the result card open the same card info popup.
        AddOnClick(m_recipeBtn, OnClickRecipe);
        AddOnClick(m_rCardPosition, OnClickRCardInfo);
        AddOnLongClick(m_rCardPosition, OnClickRCardInfo);
    }

    //----------------------------------------------------------------------------------------------------

    public void ShowUI()
    {
        if (false == m_inited)
        {
            if (null == m_rCardUI)
            {
                // The card prefab is loaded only once, shown at 0.34 scale.
                m_rCardUI = PrefabManager.LoadPrefab(m_rCardPosition, PrefabManager.Prefab.Card_CardUI).GetComponent<CardUI>();
                m_rCardUI.GetComponent<CardUI>().InitCardUI(0.34f, "RecipeCardUI");
            }

            m_inited = true;
        }

        // Reset here so the SetCardList call inside InitUI is treated as the list's first setup.
        m_initList = false;
        InitUI();
    }

    private void InitUI()
    {
        // InitRCard clears m_icr first, so SetInfo then sets the price to 0 and SetButton disables
        // the recipe button.
        InitRCard();
        InitMCard();
        SetInfo();
        SetButton();
        SetCardList(true);
    }

    private void InitRCard()
    {
        m_icr = null;
        m_rCard = null;

        // With no recipe, the result card is hidden, the empty background shows and the parent's
        // info button is hidden.
        m_rCardUI.HideCardUI();
        m_rCardBg.SetActive(true);
        NGUITools.FindInParents<CardCompositionUI>(gameObject).ShowBInfoBtn(false);
    }

    private void InitMCard()
    {
        foreach (GameObject go in m_mCardPosition)
        {
            // Each slot gets a thumbnail at 0.8 scale the first time and reuses it afterwards;
            // SetMCard depends on this child existing.
            CardCollectionThumbnailUI card = go.GetComponentInChildren<CardCollectionThumbnailUI>();

            if (null == card)
            {
                card = PrefabManager.LoadPrefab(go, PrefabManager.Prefab.Card_CardCollectionThumbnailUI).GetComponent<CardCollectionThumbnailUI>();
                card.transform.localScale = Vector3.one * 0.8f;
                card.InitUI(gameObject, false, true);
            }

            go.SetActive(false);
        }
    }

    private void SetInfo()
    {
        if (null != m_icr)
        {
            m_recipePrice = m_icr.d_gold;
        }
        else
        {
            m_recipePrice = 0;
        }

        m_goldLabel.text = Formatter.Currency(m_recipePrice);

        // If the user cannot afford the price, a colour tween runs on the label; otherwise the
        // tween stops and the colour is reset to white.
        if (dataManager.myUser.gold < m_recipePrice)
        {
            m_goldLabel.GetComponent<TweenColor>().enabled = true;
        }
        else
        {
            m_goldLabel.GetComponent<TweenColor>().enabled = false;
            m_goldLabel.color = Color.white;
        }
    }

    private void SetButton()
    {
        // The recipe button can be pressed only while a recipe is selected.
        m_recipeBtn.GetComponent<UIButton>().isEnabled = (null != m_icr);
    }

    private void SetCardList(bool refreshList)
    {
        // Passes the click handler and current selection to the list; !m_initList is true only on
        // the first call since ShowUI.
        m_cardList.SetRecipeList(OnClickRecipeItem, m_icr, !m_initList);
        m_initList = true;
    }

    private void OnClickRecipeItem(GameObject go)
    {
        SetRCard(go.GetComponent<CardRecipeItem>().icr);
    }

    private void SetRCard(InfoCardRecipe icr)
    {
        if (null == icr)
        {
            return;
        }

        // Clicking the already selected recipe deselects it: m_icr becomes null, so the price
        // drops to 0 and the button is disabled.
        if (icr == m_icr)
        {
            InitRCard();
            InitMCard();
        }
        else
        {
            m_icr = icr;
            m_rCard = CardUtil.CreateCardByInfoSN(m_icr.result_icsn);

            m_rCardUI.SetCardUI(m_rCard, true);

            m_rCardBg.SetActive(false);
            NGUITools.FindInParents<CardCompositionUI>(gameObject).ShowBInfoBtn(true);

            SetMCard();
        }

        SetInfo();
        SetButton();
        SetCardList(false);
    }

    private void SetMCard()
    {
        int count = 0;

        // A material serial number of 0 or less means the recipe has no material in that slot, so
        // the slot is hidden.
        if (0 < m_icr.icsn1)
        {
            m_mCardPosition[0].SetActive(true);
            m_mCardPosition[0].GetComponentInChildren<CardCollectionThumbnailUI>().SetData(CardUtil.CreateCardByInfoSN(m_icr.icsn1), CSP_MODE.CSP_NONE, m_icr.icsn_cnt1);
            count++;
        }
        else
        {
            m_mCardPosition[0].SetActive(false);
        }

        if (0 < m_icr.icsn2)
        {
            m_mCardPosition[1].SetActive(true);
            m_mCardPosition[1].GetComponentInChildren<CardCollectionThumbnailUI>().SetData(CardUtil.CreateCardByInfoSN(m_icr.icsn2), CSP_MODE.CSP_NONE, m_icr.icsn_cnt2);
            count++;
        }
        else
        {
            m_mCardPosition[1].SetActive(false);
        }

        if (0 < m_icr.icsn3)
        {
            m_mCardPosition[2].SetActive(true);
            m_mCardPosition[2].GetComponentInChildren<CardCollectionThumbnailUI>().SetData(CardUtil.CreateCardByInfoSN(m_icr.icsn3), CSP_MODE.CSP_NONE, m_icr.icsn_cnt3);
            count++;
        }
        else
        {
            m_mCardPosition[2].SetActive(false);
        }

        // Shifts the material row right by 80 per unused slot so the shown slots stay centred.
        // Three materials give x = 0, two give 80, one gives 160.
        m_mCardListObj.transform.localPosition = new Vector3((3 - count) * 80, m_mCardListObj.transform.localPosition.y, m_mCardListObj.transform.localPosition.z);
    }

    private void OnClickRecipe(GameObject go)
    {
        if (null == m_icr)
        {
            return;
        }

        // Client-side gold check; the yes/no popup's yes action opens the gold section of the
        // shop.
        if (dataManager.myUser.gold < m_recipePrice)
        {
            CommonYesNoPopup.Show(string.Empty, GetScript("COMMON_GOLD_NOT_ENOUGH"), GetScript("COMMON_MOVETO"),
                () => ShopMainPopup.Show(ShopCategory.ChargeGold),
                null);

            return;
        }

        if (false == CompositionUtil.HaveMForRecipe(m_icr))
        {
            CommonOkPopup.Show(GetScript("COMPOSITION_NO_M_CARD_RECIPE"));

            return;
        }

        // Material card serial numbers for the recipe. The first two rows are read up to index 4
        // and the third up to index 9, so 20 values follow icrsn in row order.
        int[][] sns = CardUtil.GetCardRecipeMCardsSNs(m_icr);

        ReqCardRecipe req = new ReqCardRecipe(
            m_icr.icrsn,
            sns[0][0], sns[0][1], sns[0][2], sns[0][3], sns[0][4],
            sns[1][0], sns[1][1], sns[1][2], sns[1][3], sns[1][4],
            sns[2][0], sns[2][1], sns[2][2], sns[2][3], sns[2][4], sns[2][5], sns[2][6], sns[2][7], sns[2][8], sns[2][9]);

        // OnRecipeAns gets the same request object back, which it uses later to remove the spent
        // materials.
        dataManager.Request(req, OnRecipeAns);
    }

    private void OnRecipeAns(string serverFile, ReqCardRecipe requestData, string answerData, string error)
    {
        AnsCardRecipe ans = new AnsCardRecipe();
        // The instance created above is replaced by the parsed result.
        ans = AnsCardRecipe.Parse(answerData);

        // A positive msgCode is success; the other branches handle currency shortages and errors.
        if (ans.msgCode > 0)
        {
            // Any achievement banner is stopped before the new achievement data is processed.
            uiManager.achievementUI.StopShowingBanner();
            AchievementUtil.OnProcessAchieve(ans.aDataMap);
            MailUtil.OnAddMailData(ans.mDataMap);

            if (null != ans.cData)
            {
                // The result card is inserted into myCardMap by ucsn, or replaces the existing
                // entry with the same key.
                if (dataManager.myCardMap.ContainsKey(ans.cData.ucsn))
                    dataManager.myCardMap[ans.cData.ucsn] = ans.cData;
                else
                    dataManager.myCardMap.Add(ans.cData.ucsn, ans.cData);
                // Only cards marked "Y" as new are added to the collection.
                if (ans.cData.is_new == "Y")
                {
                    CardUtil.AddCardCollection(ans.cData.icsn);
                }
            }


            // Gold is set to the server's c_gold only when the answer reports a nonzero d_gold.
            if (ans.d_gold != 0)
            {
                UserUtil.updateGold(ans.c_gold);
            }

            // Spent material cards are removed by serial number; zero slots and serials not in the
            // map are skipped.
            if (requestData.mCard1SN1 > 0 && dataManager.myCardMap.ContainsKey(requestData.mCard1SN1))
                dataManager.myCardMap.Remove(requestData.mCard1SN1);
            if (requestData.mCard1SN2 > 0 && dataManager.myCardMap.ContainsKey(requestData.mCard1SN2))
                dataManager.myCardMap.Remove(requestData.mCard1SN2);
            if (requestData.mCard1SN3 > 0 && dataManager.myCardMap.ContainsKey(requestData.mCard1SN3))
                dataManager.myCardMap.Remove(requestData.mCard1SN3);
            if (requestData.mCard1SN4 > 0 && dataManager.myCardMap.ContainsKey(requestData.mCard1SN4))
                dataManager.myCardMap.Remove(requestData.mCard1SN4);
            if (requestData.mCard1SN5 > 0 && dataManager.myCardMap.ContainsKey(requestData.mCard1SN5))
                dataManager.myCardMap.Remove(requestData.mCard1SN5);
            if (requestData.mCard2SN1 > 0 && dataManager.myCardMap.ContainsKey(requestData.mCard2SN1))
                dataManager.myCardMap.Remove(requestData.mCard2SN1);
            if (requestData.mCard2SN2 > 0 && dataManager.myCardMap.ContainsKey(requestData.mCard2SN2))
                dataManager.myCardMap.Remove(requestData.mCard2SN2);
            if (requestData.mCard2SN3 > 0 && dataManager.myCardMap.ContainsKey(requestData.mCard2SN3))
                dataManager.myCardMap.Remove(requestData.mCard2SN3);
            if (requestData.mCard2SN4 > 0 && dataManager.myCardMap.ContainsKey(requestData.mCard2SN4))
                dataManager.myCardMap.Remove(requestData.mCard2SN4);
            if (requestData.mCard2SN5 > 0 && dataManager.myCardMap.ContainsKey(requestData.mCard2SN5))
                dataManager.myCardMap.Remove(requestData.mCard2SN5);
            if (requestData.mCard3SN1 > 0 && dataManager.myCardMap.ContainsKey(requestData.mCard3SN1))
                dataManager.myCardMap.Remove(requestData.mCard3SN1);
            if (requestData.mCard3SN2 > 0 && dataManager.myCardMap.ContainsKey(requestData.mCard3SN2))
                dataManager.myCardMap.Remove(requestData.mCard3SN2);
            if (requestData.mCard3SN3 > 0 && dataManager.myCardMap.ContainsKey(requestData.mCard3SN3))
                dataManager.myCardMap.Remove(requestData.mCard3SN3);
            if (requestData.mCard3SN4 > 0 && dataManager.myCardMap.ContainsKey(requestData.mCard3SN4))
                dataManager.myCardMap.Remove(requestData.mCard3SN4);
            if (requestData.mCard3SN5 > 0 && dataManager.myCardMap.ContainsKey(requestData.mCard3SN5))
                dataManager.myCardMap.Remove(requestData.mCard3SN5);
            if (requestData.mCard3SN6 > 0 && dataManager.myCardMap.ContainsKey(requestData.mCard3SN6))
                dataManager.myCardMap.Remove(requestData.mCard3SN6);
            if (requestData.mCard3SN7 > 0 && dataManager.myCardMap.ContainsKey(requestData.mCard3SN7))
                dataManager.myCardMap.Remove(requestData.mCard3SN7);
            if (requestData.mCard3SN8 > 0 && dataManager.myCardMap.ContainsKey(requestData.mCard3SN8))
                dataManager.myCardMap.Remove(requestData.mCard3SN8);
            if (requestData.mCard3SN9 > 0 && dataManager.myCardMap.ContainsKey(requestData.mCard3SN9))
                dataManager.myCardMap.Remove(requestData.mCard3SN9);
            if (requestData.mCard3SN10 > 0 && dataManager.myCardMap.ContainsKey(requestData.mCard3SN10))
                dataManager.myCardMap.Remove(requestData.mCard3SN10);

            // When the popup calls back, it shows the result, refreshes the header, and redraws
            // this screen with the same recipe still selected.
            GameObject resultPopup = popupManager.Show(PopupManager.Popup.Card_CardResult,
                (popup, popupObject) =>
                {
                    popupObject.GetComponent<CardResultPopup>().ShowResult();
                    uiManager.headerUI.Refresh();
                    Refresh();
                });
            // The popup gets the new card and the recipe looked up by the request's icrsn.
            resultPopup.GetComponent<CardResultPopup>().SetRecipeResult(ans.cData, infoManager.infoCardRecipeMap[requestData.icrsn]);
        }
        else if (UserUtil.isMsgCodeCashNotEnough(ans.msgCode))
        {
            // 캐시 부족
            ItemShopUtil.OpenMoneyCharageConfirmPopup(MoneyType.Cash);
        }
        else if (UserUtil.isMsgCodeGoldNotEnough(ans.msgCode))
        {
            // 골드 부족
            ItemShopUtil.OpenMoneyCharageConfirmPopup(MoneyType.Gold);
        }

        else
        {
            // Any other failure shows the server's message text.
            CommonOkPopup.Show(GetScript("COMMON_ERROR"), ans.msgStr, null);
        }
    }

    public void Refresh()
    {
        // Keeps the current selection and redraws materials, price, button and list, then updates
        // the parent's recipe badge.
        SetMCard();
        SetInfo();
        SetButton();
        SetCardList(false);
        NGUITools.FindInParents<CardCompositionUI>(gameObject).SetRecipeBadge();
    }

    public void ShowBaseCardInfo()
    {
        // A popup opens only when a result card exists, that is, when a recipe is selected.
        if (null != m_rCard)
        {
            GameObject go = popupManager.Show(PopupManager.Popup.Card_CardInfo);
            go.GetComponent<CardInfoPopup>().ShowCardInfo(m_rCard);
        }
    }

    private void OnClickRCardInfo(GameObject go)
    {
        ShowBaseCardInfo();
    }

    //----------------------------------------------------------------------------------------------------

    // 대표카드가 변경함
    private void OnChangeCharacter(int infoCharSN)
    {

    }

    private void OnSellCard(List<Data.Card> cardList)
    {
        // Material slots are redrawn only while a recipe is selected, since SetMCard reads m_icr.
        if (null != m_icr)
        {
            SetMCard();
        }
    }

    // 골드를 충전함
    private void OnChargeGold()
    {
        // Recomputes the price label so the colour tween matches the new gold amount.
        SetInfo();
    }

    //TUTO: 튜토리얼 조합용 레시피
    void TutorialRecipe()
    {
        // Clears the tutorial overlay and pauses the tutorial, then runs the same path as pressing
        // the recipe button.
        tutorialManager.ClearScreen();
        tutorialManager.TutorialStartPause();
        OnClickRecipe(m_recipeBtn);
    }
}
