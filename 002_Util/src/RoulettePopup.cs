/*
 * Roulette popup with twelve reward slots. ShowUI fills the slots from the roulette's detail
 * entries in shuffled order. The receive button sends ReqRoulette. On success, the answered
 * detail's slot is found, and the RotateEff coroutine spins a highlight around the slots, slows
 * down, and stops on that slot. SetResult and MoveResult then fade out the spinner and fly the
 * reward to m_targetPosition. Mail data from the answer is kept and handed to
 * MailUtil.OnAddMailData only when the popup is destroyed.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;

public class RoulettePopup : PopupObject
{
    #region Variables

    /// <summary>
    /// Every per-slot array is indexed by the position of a detail in m_irdList after the shuffle.
    /// </summary>
    [SerializeField] private GameObject   m_spinObj = null;
    [SerializeField] private GameObject[] m_rewardObj = new GameObject[12];
    [SerializeField] private UITexture[]  m_thumbnail = new UITexture[12];
    [SerializeField] private UILabel[]    m_rewardCntLabel = new UILabel[12];
    [SerializeField] private GameObject[] m_cardPosition = new GameObject[12];

    [SerializeField] private GameObject   m_receiveBtn = null;
    [SerializeField] private GameObject   m_resultObj = null;
    [SerializeField] private GameObject   m_explainObj = null;
    [SerializeField] private UILabel      m_resultExplainLabel = null;
    [SerializeField] private UILabel      m_rewardNameLabel = null;
    [SerializeField] private Transform    m_targetPosition = null;
    [SerializeField] private GameObject   m_closeBtn = null;
    [SerializeField] private TweenAlpha[] m_selectTween = new TweenAlpha[12];

    private Info.InfoRoulette m_ir = null;
    /// <summary>
    /// Holds the details in the shuffled order that decides which slot shows each reward.
    /// </summary>
    private List<Info.InfoRouletteDetail> m_irdList = new List<Info.InfoRouletteDetail>();
    /// <summary>
    /// Mail data from a successful answer, kept until OnDestroy.
    /// </summary>
    private Data.Mail2Map m_mDataMap = null;
    #endregion

    void Awake()
    {
        AddOnClick(m_receiveBtn, OnClickReceive);
        AddOnClick(m_closeBtn, OnClickClose);
        m_spinObj.SetActive(true);
        // All highlight sprites start invisible. RotateEff turns on one at a time.
        foreach(TweenAlpha selectTween in m_selectTween)
            selectTween.GetComponent<UISprite>().alpha = 0f;
        m_resultObj.SetActive(false);
        // The result panel takes no taps until RotateEff enables its collider at the end of the
        // sequence.
        m_resultObj.GetComponent<BoxCollider>().enabled = false;
        ShowPopup();
    }

    void OnDestroy()
    {
        if(m_mDataMap != null)
            Util.MailUtil.OnAddMailData(m_mDataMap);
    }

    private void OnClickClose(GameObject go)
    {
        popupManager.DestroyPopup(gameObject);
    }

    private void OnClickReceive(GameObject go)
    {
        // The button is disabled before the request, so it cannot be tapped again while the answer
        // is pending.
        go.GetComponent<UIImageButton>().isEnabled = false;
        Msg.User.ReqRoulette req = new Msg.User.ReqRoulette(m_ir.irsn);
        dataManager.Request<Msg.User.ReqRoulette>(req, OnRouletteAns);
    }

    private void OnRouletteAns(string serverFile, Msg.User.ReqRoulette requestData, string answerData, string error) 
	{ 
		Msg.User.AnsRoulette ans = Msg.User.AnsRoulette.Parse(answerData);
        
		// A positive msgCode means success. Anything else shows the server's message in an error
		// popup and closes the roulette.
		if(ans.msgCode > 0)
        {   
            ShowRotateEff(ans.irdsn);
            m_mDataMap = ans.mDataMap;
            // The last roulette time is set locally from the client clock when the answer arrives.
            dataManager.myUser.last_roulette_time = Util.TimeUtil.now;
        }
        else
        {
            CommonOkPopup.Show(GetScript("COMMON_ERROR"), ans.msgStr, null);
            popupManager.DestroyPopup(gameObject);
        }
    }
    /// <summary>
    /// 뽑을수 있는 졍보를 확인후 UI 보여줌
    /// </summary>
    /// <param name="ir"></param>
    public void ShowUI(Info.InfoRoulette ir)
    {
        m_ir = ir;
        SetupReward();
    }

    private void SetupReward()
    {   
        foreach(Info.InfoRouletteDetail ird in infoManager.infoRouletteDetailMap[m_ir.irsn].Values)
            m_irdList.Add(ird);

        // Shuffles in place by swapping each position n with a random position k. Unity's integer
        // Random.Range excludes its upper bound, so k is always below n.
        int n = m_irdList.Count;
        while (n > 1) 
        {
            n--;
            int k = UnityEngine.Random.Range(0, n);
            Info.InfoRouletteDetail value = m_irdList[k];
            m_irdList[k] = m_irdList[n];
            m_irdList[n] = value;
        }

        int index = 0;
        foreach(Info.InfoRouletteDetail ird in m_irdList)
            SetupRewardSlot(index++, ird);
    }

    private void SetupRewardSlot(int index, Info.InfoRouletteDetail ird)
    {
        m_thumbnail[index].gameObject.SetActive(false);
        
        // Reward kinds are checked in the order card, item, gold, cash, and only the first
        // positive one is shown. SetResult uses the same order.
        if(ird.icsn > 0)
        {
            // Card rewards use a card thumbnail prefab at m_cardPosition. The texture thumbnail
            // stays hidden for cards.
            CardThumbnailUI cardThumb = PrefabManager.LoadPrefab(m_cardPosition[index], PrefabManager.Prefab.Card_CardThumbnailUI).GetComponent<CardThumbnailUI>();
            cardThumb.InitUI(gameObject, null, false, false, false, false, false);
            cardThumb.SetData(Util.CardUtil.CreateCardByInfoSN(ird.icsn, ird.icsn_lv, ird.icsn_rank, ird.icsn_skill_lv));
            cardThumb.transform.localScale = Vector3.one * 0.7f;
            m_rewardCntLabel[index].text = "x1";
        }
        else if(ird.iisn > 0)
        {
            Util.ItemShopUtil.SetItemThumb(m_thumbnail[index], infoManager.infoItemMap[ird.iisn], delegate(string filename, bool bSuccess){
                // The texture is shown only when its image load reports success.
                m_thumbnail[index].gameObject.SetActive(bSuccess);
            });
            // N0 adds group separators, so 1500 shows as x1,500 in an English culture.
            m_rewardCntLabel[index].text = "x" + ird.iisn_cnt.ToString("N0");
        }
        else if(ird.reward_gold > 0)
        {
            Util.ItemShopUtil.SetItemThumb(m_thumbnail[index], Util.ItemShopUtil.ItemMoneyType.Gold, ird.reward_gold, delegate(string filename, bool bSuccess){
                m_thumbnail[index].gameObject.SetActive(bSuccess);
            });
            m_rewardCntLabel[index].text = "x" + ird.reward_gold.ToString("N0");
        }
        else if(ird.reward_cash > 0)
        {
            Util.ItemShopUtil.SetItemThumb(m_thumbnail[index], Util.ItemShopUtil.ItemMoneyType.SoulStone, ird.reward_cash, delegate(string filename, bool bSuccess){
                m_thumbnail[index].gameObject.SetActive(bSuccess);
            });
            m_rewardCntLabel[index].text = "x" + ird.reward_cash.ToString("N0");
        }
    }

    private void ShowRotateEff(int irdsn)
    {
        // index is the winning detail's position in the shuffled list, which is also its slot.
        int index = 0;
        foreach(Info.InfoRouletteDetail ird in m_irdList)
        {
            if(ird.irdsn == irdsn)
                break;
            index++;
        }
        
        StartCoroutine(RotateEff(index));
    }
    
    private IEnumerator RotateEff(int index)
    {
        bool finished = false;
        int nextIndex = 0;
        int prevIndex = 0;
        float interval = 0.05f;
        int loop = 1;
        // Each step moves the highlight to the next slot. loop grows by one each time nextIndex
        // wraps past the last slot.
        bool slowdown = false;
        float effDelay = 0f;
        
        while(!finished)
        {
            audioManager.PlaySE(AudioManager.SE_SOUND.sfx_roulette);
            //이전 이미지 꺼줌.
            m_selectTween[prevIndex].enabled = false;

            //다음 이미지 보여줌.
            m_selectTween[nextIndex].GetComponent<UISprite>().alpha = 1f;

            if(prevIndex != nextIndex)
            {
                // The slot just left has its TweenAlpha restarted from the beginning.
                m_selectTween[prevIndex].Reset();
                m_selectTween[prevIndex].Play(true);
            }

            if(slowdown)
            {
                effDelay += 0.01f;
                // Once slowing, each step waits 0.01 s longer than the step before: 0.05 becomes
                // 0.06, 0.08, 0.11, 0.15, and so on.
                interval += effDelay;
            }

            prevIndex = nextIndex;

            nextIndex++;
            if(nextIndex >= m_selectTween.Length)
            {
                nextIndex = 0;
                loop++;
            }

            yield return new WaitForSeconds(interval);

            //3바퀴 돌았고 뽑히는 인덱스에 도달했으면 점점 천천히 돈다.
            if(loop == 3 && index == prevIndex)
            {
                slowdown = true;
            }

            //스탑 조건.
            if(loop == 4 && index == prevIndex)
            {
                finished = true;
            }
        }

        yield return ConstWaitForEndOfFrame;

        // Each wait uses the duration returned by the step it follows: 0.3 s for SetResult and 0.4
        // s for MoveResult.
        float delay = SetResult(index);

        yield return new WaitForSeconds(delay);

        m_spinObj.SetActive(false);
        delay = MoveResult(index);

        yield return new WaitForSeconds(delay);

        PrefabManager.LoadUIEffectLoop(m_targetPosition.gameObject, PrefabManager.UIEffect.Common_BacklightSmallEffect);

        // The explain text was set to alpha 0 in SetResult and fades in here over 0.2 s.
        TweenAlphaChildren(m_explainObj, 0.2f, 1f, UITweener.Method.Linear, true);

        yield return new WaitForSeconds(0.2f);

        m_selectTween[index].gameObject.SetActive(false);

        m_resultObj.GetComponent<BoxCollider>().enabled = true;
    }

    private float SetResult(int index)
    {
        float delay = 0.3f;

        m_resultObj.SetActive(true);

        SetAlphaChildren(m_explainObj, 0f);

        // Moves the winning slot under the result panel and zeroes its z, keeping its x and y.
        m_rewardObj[index].transform.parent = m_resultObj.transform;
        m_rewardObj[index].transform.localPosition = new Vector3(m_rewardObj[index].transform.localPosition.x, m_rewardObj[index].transform.localPosition.y, 0f);
        m_rewardObj[index].SetActive(false);
        m_rewardObj[index].SetActive(true);
        // The count label and the slot's "box" child fade out over the returned delay.
        TweenAlphaBegin(m_rewardCntLabel[index].gameObject, delay, 0f);
        TweenAlphaBegin(m_rewardObj[index].transform.FindChild("box").gameObject, delay, 0f);

        if(m_irdList[index].icsn > 0)
        {
            m_resultExplainLabel.text = GetScript("ROULETTE_GOT_CARD");
            // Only Normal cards get the "Lv.N " prefix before the title.
            if(infoManager.infoCardMap[m_irdList[index].icsn].cardtype == Enum.CardType.Normal)
                m_rewardNameLabel.text = "Lv." + m_irdList[index].icsn_lv + " " + infoManager.infoCardMap[m_irdList[index].icsn].title;
            else
                m_rewardNameLabel.text = infoManager.infoCardMap[m_irdList[index].icsn].title;
        }
        else if(m_irdList[index].iisn > 0)
        {
            m_resultExplainLabel.text = GetScript("ROULETTE_GOT_ITEM");
            m_rewardNameLabel.text = infoManager.infoItemMap[m_irdList[index].iisn].title + " x" + m_irdList[index].iisn_cnt.ToString("N0");
        }
        else if(m_irdList[index].reward_gold > 0)
        {
            m_resultExplainLabel.text = GetScript("ROULETTE_GOT_GOLD");
            m_rewardNameLabel.text = m_irdList[index].reward_gold.ToString("N0") + " " + GetScript("COMMON_GOLD");
        }
        else if(m_irdList[index].reward_cash > 0)
        {
            m_resultExplainLabel.text = GetScript("ROULETTE_GOT_CASH");
            m_rewardNameLabel.text = m_irdList[index].reward_cash.ToString("N0") + " " + GetScript("COMMON_CASH");
        }
        // A fixed script text is appended to the explain line for every reward kind.
        m_resultExplainLabel.text += GetScript("ROULETTE_GOT_PRESENT_POST");

        TweenAlphaChildren(m_spinObj, delay, 0f, UITweener.Method.Linear, true, true);

        m_selectTween[index].Play(true);

        return delay;
    }

    private float MoveResult(int index)
    {
        float delay = 0.4f;
        
        // Both tweens run for 0.4 s, ignore time scale, and move the reward to the target while
        // scaling it to 2. Play starts them after their settings are filled in.
        TweenPosition tp = m_rewardObj[index].AddComponent<TweenPosition>();
        tp.from = m_rewardObj[index].transform.localPosition;
        tp.to = m_targetPosition.localPosition;
        tp.ignoreTimeScale = true;
        tp.method = UITweener.Method.EaseInOut;
        tp.enabled = false;
        tp.duration = delay;
        tp.Play(true);

        TweenScale ts = m_rewardObj[index].AddComponent<TweenScale>();
        ts.from = m_rewardObj[index].transform.localScale;
        ts.to = Vector3.one * 2f;
        ts.ignoreTimeScale = true;
        ts.method = UITweener.Method.EaseInOut;
        ts.enabled = false;
        ts.duration = delay;
        ts.Play(true);

        return tp.duration;
    }

	/// <summary>
	/// The shortcut key calls gameManager.ShowClosePopup instead of destroying this popup.
	/// </summary>
	public override void CloseByShortcutKey()
	{
		gameManager.ShowClosePopup();
	}
}
