/*
 * Shows the infinite mode's remaining-turn counter as a rolling two-digit number, plus a round
 * label and a +N turn effect. Two number sets alternate by turn parity, one holding the shown
 * value and the other the incoming one. Each animation step slides one set in and the other out.
 * SetRemainTurn either snaps to a value or sets a target, and Update then calls PlayNumberAni one
 * step at a time, with FinishNumberAni clearing the busy flag after each step. ShowEff flies a
 * drop effect to the counter, shows the added turns and, after a delay, raises the target by that
 * amount.
 */
using UnityEngine;
using Battle;
using Util;

public class BattleUI_InfiniteAddon : BaseBehaviour
{
    /// <summary>
    /// Label Y offsets: the shown number rests at 0, and incoming and outgoing numbers slide from
    /// or to plus or minus 40.
    /// </summary>
    private const float ORIGINAL_POS = 0f;
    private const float UP_POS = 40f;
    private const float DOWN_POS = -40f;

    /// <summary>
    /// Two copies of the counter; the set at index turn % 2 holds that turn's number.
    /// </summary>
    [SerializeField] private GameObject[] m_numberSet = new GameObject[2];
    [SerializeField] private UILabel[] m_remainTurn10 = new UILabel[2];
    [SerializeField] private UILabel[] m_remainTurn1 = new UILabel[2];
    [SerializeField] private UILabel[] m_remainTurn1Center = new UILabel[2];
    [SerializeField] private UILabel m_currPhase;

    [SerializeField] private Transform m_turnEffTarget;
    [SerializeField] private GameObject m_turnEffObj;
    [SerializeField] private UILabel m_effLabel;

    private BattleUI m_battleUI;
    private BattleUI battleUI
    {
        get
        {
            if (!!!m_battleUI) m_battleUI = NGUITools.FindInParents<BattleUI>(gameObject);
            return m_battleUI;
        }
    }

    private int m_phase = 0;

    /// <summary>
    /// Target value. m_oldTurn is the value currently shown, moved one step toward m_turn per
    /// animation.
    /// </summary>
    private int m_turn = 0;
    private int m_oldTurn = 0;
    /// <summary>
    /// m_playAni means a target is pending, and m_isPlaying blocks a new step until the current
    /// step's duration has passed.
    /// </summary>
    private bool m_playAni = false;
    private bool m_isPlaying = false;

    private void Awake() 
    {
        for (int i = 0; i < m_numberSet.Length; ++i)
        {
            foreach (UILabel label in m_numberSet[i].GetComponentsInChildren<UILabel>())
            {
                label.text = string.Empty;
            }
        }
        m_currPhase.text = string.Empty;
        m_turnEffObj.SetActive(false);
        m_effLabel.text = string.Empty;
    }

    private void Update()
    {
        // Steps start here rather than in SetRemainTurn, so rapid calls only change the target and
        // the roll catches up one number at a time.
        if (m_playAni && !m_isPlaying)
        {
            PlayNumberAni();
        }
    }

    public void SetRemainTurn(int turn, bool showAni)
    {
        if (!showAni)
        {
            m_turn = turn;
            m_oldTurn = turn;
            // Snap: the value goes into its parity set, the other set is blanked, and every tween
            // is stopped at the rest position.
            SetTurnNumber(m_turn % 2, m_turn);
            SetTurnNumber((m_turn + 1) % 2, -1);
            for (int i = 0; i < m_numberSet.Length; ++i)
            {
                foreach (TweenPosition tween in m_numberSet[i].GetComponentsInChildren<TweenPosition>())
                {
                    tween.Reset();
                    tween.enabled = false;
                    tween.transform.localPosition = new Vector3(tween.transform.localPosition.x, ORIGINAL_POS, tween.transform.localPosition.z);
                }
            }
            m_playAni = false;
            return;
        }

        m_turn = turn;
        m_playAni = true;
    }

    /// <summary>
    /// A negative turn blanks the set. A value of 10 or more fills the tens and ones labels, so 12
    /// gives 1 and 2, while 0 to 9 use the centered label alone.
    /// </summary>
    private void SetTurnNumber(int index, int turn)
    {
        if (turn < 0)
        {
            m_remainTurn10[index].text = string.Empty;
            m_remainTurn1[index].text = string.Empty;
            m_remainTurn1Center[index].text = string.Empty;
        }
        else if (turn > 9)
        {
            m_remainTurn10[index].text = (turn / 10).ToString();
            m_remainTurn1[index].text = (turn % 10).ToString();
            m_remainTurn1Center[index].text = string.Empty;
        }
        else
        {
            m_remainTurn10[index].text = string.Empty;
            m_remainTurn1[index].text = string.Empty;
            m_remainTurn1Center[index].text = turn.ToString();
        }
    }

    /// <summary>
    /// 턴 에니메이션 재생
    /// </summary>
    private void PlayNumberAni()
    {
        m_isPlaying = true;
        
        // 재생의 필요가 없다면 즉시 종료
        if (m_oldTurn == m_turn)
        {
            m_playAni = false;
            m_isPlaying = false;
            return;
        }
        bool isIncrease = m_turn > m_oldTurn;

        // 이전 에니가 끝나지 않은 상태에서 또 요청이 들어 올 경우 재생할 숫자는 한개 더 앞의 숫자 이어야 함
        int nextIndex = (m_oldTurn + (isIncrease ? 1 : -1));

        int upperIndex = nextIndex % 2;
        SetTurnNumber(upperIndex, nextIndex);

        // Bigger gaps roll faster: a gap of 1 gives 0.25 seconds, 3 gives 0.15, and 5 or more is
        // held at 0.05.
        float duration = Mathf.Clamp(0.3f - Mathf.Abs((m_oldTurn - m_turn)) * 0.05f, 0.05f, 0.25f); 

        // The incoming set starts above when counting up (40 to 0) and below when counting down
        // (-40 to 0).
        foreach (TweenPosition tween in m_numberSet[upperIndex].GetComponentsInChildren<TweenPosition>())
        {
            tween.from = new Vector3(tween.transform.localPosition.x, isIncrease ? UP_POS : DOWN_POS, tween.transform.localPosition.z);
            tween.to = new Vector3(tween.transform.localPosition.x, ORIGINAL_POS, tween.transform.localPosition.z);
            tween.transform.localPosition = tween.from;
            tween.duration = duration;
            tween.Reset();
        }

        int downIndex = (upperIndex + 1) % 2;
        // The outgoing set leaves in the opposite direction, so the two numbers look like one
        // rolling drum.
        foreach (TweenPosition tween in m_numberSet[downIndex].GetComponentsInChildren<TweenPosition>())
        {
            tween.from = new Vector3(tween.transform.localPosition.x, ORIGINAL_POS, tween.transform.localPosition.z);
            tween.to = new Vector3(tween.transform.localPosition.x, isIncrease ? DOWN_POS : UP_POS, tween.transform.localPosition.z);
            tween.transform.localPosition = tween.from;
            tween.duration = duration;
            tween.Reset();
        }

        // 두자리 숫자가 단자리 숫자로 바뀔때 애니메이션 처리
        if (m_remainTurn1[0].text != m_remainTurn1[1].text)
        {
            m_remainTurn1[0].GetComponent<TweenPosition>().Play(true);
            m_remainTurn1[1].GetComponent<TweenPosition>().Play(true);
        }
        if (m_remainTurn10[0].text != m_remainTurn10[1].text)
        {
            m_remainTurn10[0].GetComponent<TweenPosition>().Play(true);
            m_remainTurn10[1].GetComponent<TweenPosition>().Play(true);
        }
        if (m_remainTurn1Center[0].text != m_remainTurn1Center[1].text)
        {
            m_remainTurn1Center[0].GetComponent<TweenPosition>().Play(true);
            m_remainTurn1Center[1].GetComponent<TweenPosition>().Play(true);
        }

        // 에니메이션 종료 후 처리
        SetTimeout(duration, FinishNumberAni);
        // The shown value advances now, while the next step waits for FinishNumberAni.
        m_oldTurn += isIncrease ? 1 : -1;
    }

    private void FinishNumberAni()
    {
        m_isPlaying = false;
    }


    public void SetPhase(int phase)
    {
        // Shown as, for example, 3 Round.
        m_currPhase.text = phase.ToString() + " Round";
        m_phase = phase;
    }

    public void ShowEff(BattleCharCtrl bcc, int addTurn)
    {
        if (bcc == null)
        {
            return;
        }
        
        // Effect level from the added turns: 1 gives round(0.33) = 0, clamped to 1; 5 gives 2; 9
        // or more gives 3.
        int randomEffLevel = Mathf.Clamp(Mathf.RoundToInt(addTurn/3.0f), 1, 3);
        AddDropEffect(bcc, randomEffLevel);
        ShowDropLabel(bcc.status.attrType, bcc, addTurn);
        SetTimeout(1.7f, () =>
        {
            // m_turn is read when the timer fires, 1.7 seconds later, so several effects in a row
            // add up rather than overwrite each other.
            SetRemainTurn(this.m_turn + addTurn, true);
        });
    }
    
    private void AddDropEffect(BattleCharCtrl battleCharCtrl, int effectLevel)
    {
        audioManager.PlaySE(AudioManager.SE_SOUND.sfx_getsoul);

        Vector3 fromPosition = battleUI.GetPosition(battleCharCtrl.GetEffectDummy(EffectDummyType.d_head));

        GameObject dropHolder = new GameObject("DropHolder");
        dropHolder.transform.parent = battleUI.effectPanel.transform;
        dropHolder.transform.localRotation = Quaternion.identity;
        dropHolder.transform.localScale = Vector3.one;
        dropHolder.transform.position = fromPosition;

        // Always uses the Earth drop and hit effects, whatever the character.
        GameObject drop = PrefabManager.LoadUIEffect(dropHolder, CardUtil.GetDropEffect(AttrType.Earth, effectLevel));

        // The target is taken in the effect panel's parent space.
        Vector3 toPosition = battleUI.effectPanel.transform.parent.InverseTransformPoint(m_turnEffTarget.position);

        UITweener tweenX = TweenPositionX.Begin(dropHolder, 0.3f, toPosition);
        tweenX.ignoreTimeScale = false;
        tweenX.method = SelectRandom<TweenPositionX.Method>();
        tweenX.delay = 0.5f;

        UITweener tweenY = TweenPositionY.Begin(dropHolder, 0.3f, toPosition);
        tweenY.ignoreTimeScale = false;
        tweenY.method = SelectRandom<TweenPositionX.Method>();
        tweenY.delay = 0.5f;

        // The hit effect starts at 0.8 seconds, when the 0.5 second delay plus the 0.3 second
        // flight ends; the holder is removed at 1.5 seconds.
        SetTimeout(0.8f, ()=> PrefabManager.LoadUIEffect(dropHolder, CardUtil.GetDropHitEffect(AttrType.Earth)));
        Destroy(dropHolder, 1.5f);
    }
    
    private void ShowDropLabel(AttrType attrtype, BattleCharCtrl parent, int addTurn)
    {
        // The +N label appears at the character's body center and hides after 1 second.
        m_turnEffObj.SetActive(true);
        m_turnEffObj.transform.position = battleUI.GetPosition(parent.GetEffectDummy(EffectDummyType.d_body_c));
        m_effLabel.text = "+" + addTurn.ToString();
        SetTimeout(1.0f, ()=>
        {
            m_turnEffObj.SetActive(false);
        });
    }
}
