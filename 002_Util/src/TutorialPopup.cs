/*
 * Drives one popup that shows tutorial steps, NPC dialogue, story scripts or a guild battle end
 * message, picked by m_mode. ShowTutorial decodes a step's type into arrow, touch and box flags,
 * then over several delayed frames fills the text, sizes the explain background, positions and
 * aligns the markers, and keeps the text on screen. Setup and SetupStory each load a run of lines,
 * and a tap on the next buttons (OnNextBtnClick) advances them through the shared m_scriptLevel. A
 * story ends through FinishStoryScript, which slides the covers out, runs the finish callback and
 * destroys the popup. The skip button takes the same exit.
 */
using System.Collections.Generic;
using System.Collections;
using System.Linq;
using UnityEngine;

public class TutorialPopup : PopupObject
{
    public GameObject scriptType;
    public GameObject explainType;
    public GameObject nextBtn;
    public UILabel nameLabel;
    public UILabel textLabel;
    public GameObject tempCardPosition;
    public GameObject dialogTouchCircle;
    public GameObject expNextBtn;
    public GameObject touchCircle;
    public GameObject arrowObj;
    public GameObject boxObject;
    public GameObject expText;
    public UILabel expTextLabel;
    public GameObject expBackground;
    public GameObject expTouchCircle;
    /// <summary>
    /// Aligners for the click area, the highlight box and the arrow. SetPosition enables and points
    /// them, and ShowTutorial runs the enabled ones one frame later.
    /// </summary>
    [SerializeField] private AlignCtrl m_expNextBtnAlign;
    [SerializeField] private AlignCtrl m_boxAlign;
    [SerializeField] private AlignCtrl m_arrowAlign;
    [SerializeField] private GameObject m_npcHolder;
    [SerializeField] private GameObject m_tutorialNpcItem;
    [SerializeField] private GameObject m_skipBtn;
    /// <summary>
    /// Cover tweens played forward when a story starts and backward when it ends. The top cover's
    /// duration times both transitions.
    /// </summary>
    [SerializeField] private TweenPosition m_storyModeCoverT;
    [SerializeField] private TweenPosition m_storyModeCoverB;
    [SerializeField] private GameObject m_effectPosition;
    /// <summary>
    /// Looping effect made by SetNecklaceEffect(true) and destroyed by SetNecklaceEffect(false).
    /// </summary>
    private GameObject m_necklaceEffect;
    public GameObject[] heroImg = new GameObject[15];
    /// <summary>
    /// Cleared by DisableCover and set by EnableCover, together with the collider and barrier
    /// state.
    /// </summary>
    public bool bringFront = true;
    private List<Info.InfoNPCScriptDetail> m_infoNPCScriptDetail = new List<Info.InfoNPCScriptDetail>();
    public GameObject cover;
    public UILabel temp;

    /// <summary>
    /// Selects how OnNextBtnClick and CloseByShortcutKey react; None is the state until one of the
    /// setup methods runs.
    /// </summary>
    private enum ScriptMode { None, Tutorial, Story, NPC, GuildBattle }

    private ScriptMode m_mode;
    /// <summary>
    /// NPC now on screen. SetNPC keeps it when the next line uses the same insn and replaces it
    /// otherwise.
    /// </summary>
    private TutorialNpcItem m_oldNpcItem;

    private Info.InfoTutorial m_currentTutorial;
    private int m_currentLevel;
    private int m_finishedLevel;
    private int m_currentTurn;
    private int m_changedLevelInTurn;
    /// <summary>
    /// Flags decoded from the tutorial type by SetType. Touch takes priority over box when
    /// SetPosition picks the aligner that follows the arrow rotation.
    /// </summary>
    private bool m_explain;
    private bool m_box;
    private bool m_touch;
    private bool m_arrow;

    /// <summary>
    /// Line index shared by NPC and story modes. NPC mode shows index 0 first. Story mode
    /// increments before each lookup, so level 1 is the first line shown.
    /// </summary>
    private int m_scriptLevel;
    private Info.InfoNPCScript m_infoNPCScript;
    private int m_isgsn;
    private Util.StoryUtil.OnFinish m_onFinishStory;
    /// <summary>
    /// Once set, it blocks story taps and a second skip until the popup is destroyed.
    /// </summary>
    private bool m_skipping;

    /// <summary>
    /// Starts with both views hidden and the NPC template inactive, since it is only cloned. It
    /// also removes any open BattleOptionPopup before showing this popup.
    /// </summary>
    private void Awake()
    {
        ClearScreen();
        m_tutorialNpcItem.SetActive(false);

        BaseBehaviour.AddOnClick(m_skipBtn, OnClickSkip);
        m_skipBtn.SetActive(false);

        UIEventListener.Get(nextBtn).onClick = OnNextBtnClick;
        UIEventListener.Get(expNextBtn).onClick = OnNextBtnClick;

        BaseBehaviour.uiManager.headerUI.HideChattingUI();

        GameObject battleOptionPopup = GameObject.Find("BattleOptionPopup");
        if (battleOptionPopup != null)
        {
            BaseBehaviour.popupManager.DestroyPopup(battleOptionPopup, PopupManager.CloseEffect.None);
        }

        ShowPopup();
    }

    /// <summary>
    /// Hides both views and removes the current NPC and necklace effect. The NPC, story and guild
    /// setups call it before showing their first line.
    /// </summary>
    public void ClearScreen()
    {
        ResetNPC();

        scriptType.SetActive(false);
        explainType.SetActive(false);
    }

    public void ShowScreen()
    {
        scriptType.SetActive(true);
        explainType.SetActive(true);
    }

    /// <summary>
    /// Turns off every BoxCollider on active children and the popup manager's barrier, so input
    /// reaches whatever lies behind. GetComponentsInChildren without includeInactive skips
    /// colliders on inactive objects.
    /// </summary>
    public void DisableCover()
    {
        foreach (var collider in gameObject.GetComponentsInChildren<BoxCollider>())
        {
            collider.enabled = false;
        }
        if (BaseBehaviour.popupManager.barrier != null)
        {
            BaseBehaviour.popupManager.barrier.SetActive(false);
        }
        bringFront = false;
    }

    /// <summary>
    /// Reverses DisableCover and also brings this popup back to the front of the popup manager.
    /// </summary>
    public void EnableCover()
    {
        foreach (var collider in gameObject.GetComponentsInChildren<BoxCollider>())
        {
            collider.enabled = true;
        }
        if (BaseBehaviour.popupManager.barrier != null)
        {
            BaseBehaviour.popupManager.barrier.SetActive(true);
        }
        BaseBehaviour.popupManager.BringToFront(this);
        bringFront = true;
    }

    /// <summary>
    /// Shows speaker npcSN at the given look and position. The same speaker on consecutive lines
    /// only gets a new look type, without respawning. In that case the necklace effect is not
    /// rechecked.
    /// </summary>
    private void SetNPC(int npcSN, int lookType, int position)
    {
        // Returns early when the NPC map has a null entry for this serial, leaving the previous
        // speaker unchanged.
        if (BaseBehaviour.infoManager.infoNPCMap[npcSN] == null)
        {
            return;
        }

        if (m_oldNpcItem != null)
        {
            if (m_oldNpcItem.inpc.insn != npcSN)
            {
                m_oldNpcItem.Disappear();
                m_oldNpcItem = null;
            }
            else
            {
                m_oldNpcItem.RefreshLookType(lookType);
                return;
            }
        }

        // Clones the inactive template under m_npcHolder, so the template itself is never shown or
        // consumed.
        m_oldNpcItem = BaseBehaviourBase.InstantiatePrefab(m_npcHolder, m_tutorialNpcItem).GetComponent<TutorialNpcItem>();
        m_oldNpcItem.gameObject.SetActive(true);
        m_oldNpcItem.SetNpc(npcSN, lookType, position);

        // Look type 5 is the only one that adds the necklace effect. Any other look type removes
        // it.
        SetNecklaceEffect(lookType == 5);
    }

    private void ResetNPC()
    {
        SetNecklaceEffect(false);

        if (m_oldNpcItem != null)
        {
            m_oldNpcItem.Disappear();
            m_oldNpcItem = null;
        }
    }

    /// <summary>
    /// Showing loads a new looping effect at m_effectPosition. Hiding destroys the stored one when
    /// present and does nothing otherwise.
    /// </summary>
    private void SetNecklaceEffect(bool isShow)
    {
        if (isShow)
        {
            m_necklaceEffect = PrefabManager.LoadUIEffectLoop(m_effectPosition, PrefabManager.UIEffect.Story_NecklaceEffect);
        }
        else
        {
            if (m_necklaceEffect != null)
            {
                Destroy(m_necklaceEffect);
                m_necklaceEffect = null;
            }
        }
    }

    /// <summary>
    /// Acts by mode. Story taps advance one line unless a skip or finish is running. Guild battle
    /// closes the popup. NPC mode moves to the next line. Tutorial mode ends the current step.
    /// </summary>
    private void OnNextBtnClick(GameObject go)
    {
        if (m_mode == ScriptMode.Story)
        {
            if (!m_skipping)
            {
                NextStoryScript();
            }
        }
        else if (m_mode == ScriptMode.GuildBattle)
        {
            BaseBehaviour.popupManager.DestroyPopup(gameObject);
        }
        else if (m_mode == ScriptMode.NPC)
        {
            m_scriptLevel++;
            NextNPCScript();
        }
        else
        {
            // Hides the explain view and disables both tap colliders, shrinking the click collider
            // to zero, so no second tap lands until ShowTutorial re-enables them and SetPosition
            // resizes the click area.
            explainType.SetActive(false);
            nextBtn.GetComponent<BoxCollider>().enabled = false;
            expNextBtn.GetComponent<BoxCollider>().enabled = false;
            expNextBtn.GetComponent<BoxCollider>().size = new Vector3(0f, 0f, 0f);

            // Calls the step's handler by name with SendMessage. For example, method "HideDryad"
            // reaches TutorialHideDryad on the named object even though it is private. A missing
            // object only logs a warning.
            if (string.IsNullOrEmpty(m_currentTutorial.gameObject) == false)
            {
                GameObject go2 = GameObject.Find(m_currentTutorial.gameObject);
                if (go2 != null)
                {
                    go2.SendMessage("Tutorial" + m_currentTutorial.method);
                }
                else
                {
                    Debug.LogWarning(string.Format("Tutorial [{0}] : GameObject [{1}] is not exist!", m_currentTutorial.sn, m_currentTutorial.gameObject));
                }
            }

            // Marks the step finished whether or not the handler was found.
            BaseBehaviour.tutorialManager.finished = true;
        }
    }

    /// <summary>
    /// In tutorial mode, rewrites the temp label every frame with the tutorial manager's item
    /// serial, state and pause flag. It adds the rounded positions and sizes of the click area,
    /// box, explain text and arrow, plus the anchor side. In other modes the label is left as is.
    /// </summary>
    private void Update()
    {
        if (m_mode == ScriptMode.Tutorial)
        {
            temp.gameObject.SetActive(true);
            temp.text = BaseBehaviour.tutorialManager.currITSN.ToString()
                                                     + " " + BaseBehaviour.tutorialManager.currState
                                                     + "  " + BaseBehaviour.tutorialManager.pause
                                                     + "\nclick_pos      :  " + Mathf.RoundToInt(expNextBtn.transform.localPosition.x) + ", " + Mathf.RoundToInt(expNextBtn.transform.localPosition.y)
                                                     + "\nclick_scale   :  " + Mathf.RoundToInt(expNextBtn.GetComponent<BoxCollider>().size.x) + ", " + Mathf.RoundToInt(expNextBtn.GetComponent<BoxCollider>().size.y)
                                                     + "\nbox_pos       :  " + Mathf.RoundToInt(boxObject.transform.localPosition.x) + ", " + Mathf.RoundToInt(boxObject.transform.localPosition.y)
                                                     + "\nbox_scale    :  " + Mathf.RoundToInt(boxObject.transform.localScale.x) + ", " + Mathf.RoundToInt(boxObject.transform.localScale.y)
                                                     + "\nexp_pos       :  " + Mathf.RoundToInt(expText.transform.localPosition.x) + ", " + Mathf.RoundToInt(expText.transform.localPosition.y)
                                                     + "\narrow_pos   :  " + Mathf.RoundToInt(arrowObj.transform.localPosition.x) + ", " + Mathf.RoundToInt(arrowObj.transform.localPosition.y) + ", " + Mathf.RoundToInt(arrowObj.transform.localEulerAngles.z)
                                                     + "\nanchor         :  " + explainType.GetComponent<UIAnchor>().side;
        }
    }

    /// <summary>
    /// Reads the type as binary digits from 16 down to 2. For example, 27 (11011) gives arrow true,
    /// then 11, touch true, then 3, box false, then 3, explain true. Each test is "== 1", so a type
    /// of 32 or more leaves arrow false (32/16 = 2).
    /// </summary>
    private void SetType()
    {
        var type = m_currentTutorial.type;

        m_arrow = type / (int)(Mathf.Pow(2, 4)) == 1;
        type = type % (int)(Mathf.Pow(2, 4));
        m_touch = type / (int)(Mathf.Pow(2, 3)) == 1;
        type = type % (int)(Mathf.Pow(2, 3));
        m_box = type / (int)(Mathf.Pow(2, 2)) == 1;
        type = type % (int)(Mathf.Pow(2, 2));
        m_explain = type / (int)(Mathf.Pow(2, 1)) == 1;
        type = type % (int)(Mathf.Pow(2, 1));
    }

    /// <summary>
    /// Begins one tutorial step. SetType must run first, because SetPosition and SetBoxType read
    /// its flags inside the delayed callback.
    /// </summary>
    public void ShowTutorial(Info.InfoTutorial infoTutorial)
    {
        m_mode = ScriptMode.Tutorial;

        // Undoes the collider shutdown done by the previous step's tap.
        nextBtn.GetComponent<BoxCollider>().enabled = true;
        expNextBtn.GetComponent<BoxCollider>().enabled = true;

        m_currentTutorial = infoTutorial;
        SetType();

        // Waits the step's delay divided by ten; for example, delay 5 gives 0.5.
        SetTimeout(m_currentTutorial.delay / 10f, () =>
        {
            // SetText comes first because SetExpTextHeight measures the label. SetPosition
            // follows, because its diagonal arrow gap reads the background width that
            // SetExpTextHeight has just set.
            SetText();
            SetExpTextHeight();
            SetPosition();

            // Type 1 shows the dialogue view. Every other type shows the explain view and clears
            // the NPC first. SetNPC still runs afterwards with the step's npc_id in both cases.
            if (m_currentTutorial.type == 1)
            {
                scriptType.SetActive(true);
                explainType.SetActive(false);
            }
            else
            {
                scriptType.SetActive(false);
                explainType.SetActive(true);
                ResetNPC();
            }

            SetNPC(m_currentTutorial.npc_id, m_currentTutorial.lookType, m_currentTutorial.position);
            SetBoxType();

            // Aligning waits one frame, and clamping waits one more, so ClampExpText measures
            // positions after the aligners have moved them.
            SetTimeoutFrame(1, () =>
            {
                if (m_expNextBtnAlign.enabled)
                {
                    m_expNextBtnAlign.Align();
                }
                if (m_boxAlign.enabled)
                {
                    m_boxAlign.Align();
                }
                if (m_arrowAlign.enabled)
                {
                    // Forces runOnlyOnce before this align, while SetPosition had left it false
                    // when the arrow is shown.
                    m_arrowAlign.runOnlyOnce = true;
                    m_arrowAlign.Align();
                }

                SetTimeoutFrame(1, () =>
                {
                    ClampExpText();
                });
            });
        });
    }

    /// <summary>
    /// Routes the script to the dialogue label for type 1 and to the explain label otherwise, and
    /// empties the other label.
    /// </summary>
    private void SetText()
    {
        string str = string.Empty;
        string explainString = string.Empty;

        if (m_currentTutorial.type == 1)
        {
            str = m_currentTutorial.script;
        }
        else
        {
            explainString = m_currentTutorial.script;
        }

        textLabel.text = str;
        expTextLabel.text = explainString;
    }

    /// <summary>
    /// Fits the explain background around the label plus margins, with a narrower side margin for
    /// touch steps. For example, a size of 10 by 2 at scale 20 without touch gives 200+110 = 310
    /// wide and 40+50 = 90 high. The touch circle then sits at (121, -11), 34 in from the
    /// bottom-right corner.
    /// </summary>
    private void SetExpTextHeight()
    {
        float xMargin = m_touch ? 25f : 55f;
        float yMargin = 25f;

        float width = expTextLabel.relativeSize.x * expTextLabel.transform.localScale.x + (xMargin * 2f);
        float height = expTextLabel.relativeSize.y * expTextLabel.transform.localScale.y + (yMargin * 2f);

        expTouchCircle.transform.localPosition = new Vector3(width / 2f - 34f, -height / 2f + 34f, 0);

        // An empty explain text collapses the background to zero scale and hides the corner
        // circle.
        if (expTextLabel.text == string.Empty)
        {
            expBackground.transform.localScale = new Vector3(0, 0, 1);
            expTouchCircle.SetActive(false);
        }
        else
        {
            expBackground.transform.localScale = new Vector3(width, height, 1);
        }
    }

    /// <summary>
    /// Shows each marker from the decoded flags. The explain corner circle shows only when the
    /// full-size touch circle does not.
    /// </summary>
    private void SetBoxType()
    {
        int type = m_currentTutorial.type;

        arrowObj.SetActive(m_arrow);
        touchCircle.SetActive(m_touch);
        expTouchCircle.SetActive(!m_touch);
        boxObject.SetActive(m_box);

        // Every visible pulse circle, including the dialogue one whose active state is not changed
        // here, gets its alpha and scale tweens reset, so their animations begin again for the new
        // step.
        if (touchCircle.activeSelf)
        {
            var alphaList = touchCircle.GetComponentsInChildren<TweenAlpha>();
            var scaleList = touchCircle.GetComponentsInChildren<TweenScale>();

            foreach (var alpha in alphaList)
            {
                alpha.Reset();
            }

            foreach (var scale in scaleList)
            {
                scale.Reset();
            }
        }

        if (expTouchCircle.activeSelf)
        {
            var alphaList = expTouchCircle.GetComponentsInChildren<TweenAlpha>();
            var scaleList = expTouchCircle.GetComponentsInChildren<TweenScale>();

            foreach (var alpha in alphaList)
            {
                alpha.Reset();
            }

            foreach (var scale in scaleList)
            {
                scale.Reset();
            }
        }

        if (dialogTouchCircle.activeSelf)
        {
            var alphaList = dialogTouchCircle.GetComponentsInChildren<TweenAlpha>();
            var scaleList = dialogTouchCircle.GetComponentsInChildren<TweenScale>();

            foreach (var alpha in alphaList)
            {
                alpha.Reset();
            }

            foreach (var scale in scaleList)
            {
                scale.Reset();
            }
        }
    }

    /// <summary>
    /// Applies the step's layout data: anchor side, click area, box, arrow rotation, aligner
    /// targets and gaps, and the free positions of the arrow or text.
    /// </summary>
    private void SetPosition()
    {
        // Recognised codes are c, br, bl, tr, tl, l and r. Any other value keeps the side left by
        // the previous step.
        if (m_currentTutorial.anchor == "c")
        {
            explainType.GetComponent<UIAnchor>().side = UIAnchor.Side.Center;
        }
        else if (m_currentTutorial.anchor == "br")
        {
            explainType.GetComponent<UIAnchor>().side = UIAnchor.Side.BottomRight;
        }
        else if (m_currentTutorial.anchor == "bl")
        {
            explainType.GetComponent<UIAnchor>().side = UIAnchor.Side.BottomLeft;
        }
        else if (m_currentTutorial.anchor == "tr")
        {
            explainType.GetComponent<UIAnchor>().side = UIAnchor.Side.TopRight;
        }
        else if (m_currentTutorial.anchor == "tl")
        {
            explainType.GetComponent<UIAnchor>().side = UIAnchor.Side.TopLeft;
        }
        else if (m_currentTutorial.anchor == "l")
        {
            explainType.GetComponent<UIAnchor>().side = UIAnchor.Side.Left;
        }
        else if (m_currentTutorial.anchor == "r")
        {
            explainType.GetComponent<UIAnchor>().side = UIAnchor.Side.Right;
        }

        // The click area's position and collider size come straight from the step, which also
        // restores the zero size set by the last tap.
        expNextBtn.transform.localPosition = new Vector3(m_currentTutorial.click_posx, m_currentTutorial.click_posy, 0f);
        expNextBtn.GetComponent<BoxCollider>().size = new Vector3(m_currentTutorial.click_width, m_currentTutorial.click_height, 1f);
        boxObject.transform.localPosition = new Vector3(m_currentTutorial.box_posx, m_currentTutorial.box_posy, 0f);
        boxObject.transform.localScale = new Vector3(m_currentTutorial.box_width, m_currentTutorial.box_height, 1f);

        arrowObj.transform.localEulerAngles = new Vector3(0f, 0f, m_currentTutorial.arr_rot);
        AlignCtrl alignCtrl = null;

        // The enabled aligner follows the click area when touch is set, otherwise the box. With
        // neither, both are off and the arrow takes its position from arr_posx and arr_posy.
        if (m_touch)
        {
            m_expNextBtnAlign.enabled = true;
            m_boxAlign.enabled = false;
            alignCtrl = m_expNextBtnAlign;
        }
        else if (m_box)
        {
            m_expNextBtnAlign.enabled = false;
            m_boxAlign.enabled = true;
            alignCtrl = m_boxAlign;
        }
        else
        {
            m_expNextBtnAlign.enabled = false;
            m_boxAlign.enabled = false;
            arrowObj.transform.localPosition = new Vector3(m_currentTutorial.arr_posx, m_currentTutorial.arr_posy, 0f);
        }

        // Maps the arrow rotation to the aligner side. For example, 0 aligns centre-top, 90
        // left-centre, 180 centre-bottom and 270 right-centre, while the odd multiples of 45 take
        // the matching corners. Other rotations keep the previous side.
        if (alignCtrl != null)
        {
            if (m_currentTutorial.arr_rot == 0)
            {
                alignCtrl.alignX = AlignCtrl.AlignX.Center;
                alignCtrl.alignY = AlignCtrl.AlignY.Top;
            }
            else if (m_currentTutorial.arr_rot == 45)
            {
                alignCtrl.alignX = AlignCtrl.AlignX.Left;
                alignCtrl.alignY = AlignCtrl.AlignY.Top;
            }
            else if (m_currentTutorial.arr_rot == 90)
            {
                alignCtrl.alignX = AlignCtrl.AlignX.Left;
                alignCtrl.alignY = AlignCtrl.AlignY.Center;
            }
            else if (m_currentTutorial.arr_rot == 135)
            {
                alignCtrl.alignX = AlignCtrl.AlignX.Left;
                alignCtrl.alignY = AlignCtrl.AlignY.Bottom;
            }
            else if (m_currentTutorial.arr_rot == 180)
            {
                alignCtrl.alignX = AlignCtrl.AlignX.Center;
                alignCtrl.alignY = AlignCtrl.AlignY.Bottom;
            }
            else if (m_currentTutorial.arr_rot == 225)
            {
                alignCtrl.alignX = AlignCtrl.AlignX.Right;
                alignCtrl.alignY = AlignCtrl.AlignY.Bottom;
            }
            else if (m_currentTutorial.arr_rot == 270)
            {
                alignCtrl.alignX = AlignCtrl.AlignX.Right;
                alignCtrl.alignY = AlignCtrl.AlignY.Center;
            }
            else if (m_currentTutorial.arr_rot == 315)
            {
                alignCtrl.alignX = AlignCtrl.AlignX.Right;
                alignCtrl.alignY = AlignCtrl.AlignY.Top;
            }

            // Rotations ending in 5 (45, 135, 225, 315) get twice the gap of straight ones, and
            // touch doubles it again. So a touch step at 45 gets -80, and a box step at 90 gets
            // -20.
            float gapMultiple = m_touch ? 2f : 1f;
            if (m_currentTutorial.arr_rot % 10 == 5)
            {
                alignCtrl.gapX = -40f * gapMultiple;
                alignCtrl.gapY = -40f * gapMultiple;
            }
            else
            {
                alignCtrl.gapX = -20f * gapMultiple;
                alignCtrl.gapY = -20f * gapMultiple;
            }
        }

        // When the arrow is shown, its aligner is kept running, not run once, with sides chosen
        // from the same rotation table.
        if (m_arrow)
        {
            m_arrowAlign.enabled = true;

            if (m_currentTutorial.arr_rot == 0)
            {
                m_arrowAlign.alignX = AlignCtrl.AlignX.Center;
                m_arrowAlign.alignY = AlignCtrl.AlignY.Top;
            }
            else if (m_currentTutorial.arr_rot == 45)
            {
                m_arrowAlign.alignX = AlignCtrl.AlignX.Left;
                m_arrowAlign.alignY = AlignCtrl.AlignY.Top;
            }
            else if (m_currentTutorial.arr_rot == 90)
            {
                m_arrowAlign.alignX = AlignCtrl.AlignX.Left;
                m_arrowAlign.alignY = AlignCtrl.AlignY.Center;
            }
            else if (m_currentTutorial.arr_rot == 135)
            {
                m_arrowAlign.alignX = AlignCtrl.AlignX.Left;
                m_arrowAlign.alignY = AlignCtrl.AlignY.Bottom;
            }
            else if (m_currentTutorial.arr_rot == 180)
            {
                m_arrowAlign.alignX = AlignCtrl.AlignX.Center;
                m_arrowAlign.alignY = AlignCtrl.AlignY.Bottom;
            }
            else if (m_currentTutorial.arr_rot == 225)
            {
                m_arrowAlign.alignX = AlignCtrl.AlignX.Right;
                m_arrowAlign.alignY = AlignCtrl.AlignY.Bottom;
            }
            else if (m_currentTutorial.arr_rot == 270)
            {
                m_arrowAlign.alignX = AlignCtrl.AlignX.Right;
                m_arrowAlign.alignY = AlignCtrl.AlignY.Center;
            }
            else if (m_currentTutorial.arr_rot == 315)
            {
                m_arrowAlign.alignX = AlignCtrl.AlignX.Right;
                m_arrowAlign.alignY = AlignCtrl.AlignY.Top;
            }

            // Diagonal arrows use a horizontal gap of half the background width, for example -155
            // for a background 310 wide. Straight arrows use a fixed -10 on both axes.
            if (m_currentTutorial.arr_rot % 10 == 5)
            {
                m_arrowAlign.gapX = -expBackground.transform.localScale.x / 2f;
                m_arrowAlign.gapY = -25f;
            }
            else
            {
                m_arrowAlign.gapX = -10f;
                m_arrowAlign.gapY = -10f;
            }

            m_arrowAlign.enabled = true;
            m_arrowAlign.runOnlyOnce = false;
        }
        else
        {
            // Without an arrow, its aligner is off and the explain text goes to the step's fixed
            // text position.
            m_arrowAlign.enabled = false;
            m_arrowAlign.runOnlyOnce = true;
            expText.transform.localPosition = new Vector3(m_currentTutorial.text_posx, m_currentTutorial.text_posy, 0f);
        }
    }

    /// <summary>
    /// Keeps the explain background within the screen bounds from uiManager's bottomLeft and
    /// topRight corners, treating expText plus explainType as its centre. Each axis is nudged by at
    /// most one side.
    /// </summary>
    private void ClampExpText()
    {
        Vector3 pos = expText.transform.localPosition + explainType.transform.localPosition;
        float background_width = expBackground.transform.localScale.x;
        float background_height = expBackground.transform.localScale.y;

        float left = (pos.x) - background_width / 2f - BaseBehaviour.uiManager.bottomLeft.localPosition.x;
        float right = (pos.x) + background_width / 2f - BaseBehaviour.uiManager.topRight.localPosition.x;
        // For example, with a centre x of -500, a width of 310 and a left edge at -640, left is
        // -500-155+640 = -15, so the text moves 15 right. When the box is wider than the screen,
        // only the left edge is corrected.
        if (left < 0)
        {
            expText.transform.localPosition += new Vector3(-left, 0f, 0f);
        }
        else if (right > 0)
        {
            expText.transform.localPosition += new Vector3(-right, 0f, 0f);
        }

        // Vertical check, with the bottom edge taking priority over the top.
        float bottom = (pos.y) - background_height / 2f - BaseBehaviour.uiManager.bottomLeft.localPosition.y;
        float top = (pos.y) + background_height / 2f - BaseBehaviour.uiManager.topRight.localPosition.y;
        if (bottom < 0)
        {
            expText.transform.localPosition += new Vector3(0f, -bottom, 0f);
        }
        else if (top > 0)
        {
            expText.transform.localPosition += new Vector3(0f, -top, 0f);
        }
    }

    /// <summary>
    /// Step handler reached by SendMessage. It loads a card UI at tempCardPosition and fills it
    /// from the first owned card whose icsn is 1016. If none matches, the card stays initialised
    /// but unfilled.
    /// </summary>
    public void TutorialShowDryad()
    {
        CardUI card = PrefabManager.LoadPrefab(tempCardPosition, PrefabManager.Prefab.Card_CardUI).GetComponent<CardUI>();
        card.InitCardUI(0.5f, "TutorialCardUI");
        foreach (Data.Card card2 in BaseBehaviour.dataManager.myCardMap.Values)
        {
            if (card2.icsn == 1016)
            {
                card.SetCardUI(card2, true);
                break;
            }
        }
    }

    /// <summary>
    /// Removes the first card UI found under tempCardPosition, if any.
    /// </summary>
    private void TutorialHideDryad()
    {
        CardUI card = tempCardPosition.GetComponentInChildren<CardUI>();
        if (card != null)
        {
            Destroy(card.gameObject);
        }
    }

    /// <summary>
    /// Enters NPC mode for one script group. It gathers the group's lines, then shows the first one
    /// two frames later.
    /// </summary>
    public void Setup(Info.InfoNPCScript infoNPCScript)
    {
        m_mode = ScriptMode.NPC;
        m_infoNPCScript = infoNPCScript;
        m_scriptLevel = 0;

        m_infoNPCScriptDetail.Clear();
        // Lines keep the enumeration order of the detail map's values, which is also the order
        // they are shown.
        foreach (var infoNPCScriptDetail in BaseBehaviour.infoManager.infoNPCScriptDetailMap.Values)
        {
            if (infoNPCScriptDetail.groupsn == m_infoNPCScript.groupsn)
            {
                m_infoNPCScriptDetail.Add(infoNPCScriptDetail);
            }
        }

        SetTimeoutFrame(2, () =>
        {
            ClearScreen();
            NextNPCScript();
        });
    }

    /// <summary>
    /// Shows the line at m_scriptLevel, always at look type 1. Past the end it destroys the popup,
    /// so an empty group closes on the first call.
    /// </summary>
    private void NextNPCScript()
    {
        if (m_scriptLevel >= m_infoNPCScriptDetail.Count)
        {
            BaseBehaviour.popupManager.DestroyPopup(gameObject);
            return;
        }

        scriptType.SetActive(true);
        SetNPC(m_infoNPCScriptDetail[m_scriptLevel].insn, 1, m_infoNPCScriptDetail[m_scriptLevel].position);
        textLabel.text = m_infoNPCScriptDetail[m_scriptLevel].msg;
    }

    /// <summary>
    /// Starts story group isgsn and keeps onFinish for FinishStoryScript. A zero group stores both
    /// values and returns without entering story mode.
    /// </summary>
    public void SetupStory(int isgsn, Util.StoryUtil.OnFinish onFinish)
    {
        m_isgsn = isgsn;
        m_onFinishStory = onFinish;
        if (m_isgsn == 0)
        {
            return;
        }

        m_mode = ScriptMode.Story;
        m_scriptLevel = 0;
        // The skip button is shown only for groups that StoryUtil reports as skipable.
        m_skipBtn.SetActive(Util.StoryUtil.IsSkipable(m_isgsn));

        m_storyModeCoverT.Play(true);
        m_storyModeCoverB.Play(true);

        // The battle UI and header are hidden only when a battle UI exists and the group resolves.
        // FinishStoryScript restores them under the same test.
        if (BaseBehaviour.battleManager != null &&
            BaseBehaviour.battleManager.battleUI != null &&
            Util.StoryUtil.GetStoryGroupByInfoSN(m_isgsn) != null)
        {
            BaseBehaviour.battleManager.battleUI.Hide();

            BaseBehaviour.uiManager.headerUI.HideHeader();
            BaseBehaviour.uiManager.headerUI.currState = HeaderUI.HeaderState.Hide;
            BaseBehaviour.uiManager.headerUI.nextState = HeaderUI.HeaderState.Battle;
        }

        // The first line appears once the top cover's tween time has elapsed.
        SetTimeout(m_storyModeCoverT.duration, () =>
        {
            ClearScreen();
            NextStoryScript();
        });
    }

    /// <summary>
    /// Advances to the next story line. A null entry at the new level ends the story, saving it as
    /// the last story seen before finishing.
    /// </summary>
    private void NextStoryScript()
    {
        m_scriptLevel++;

        Info.InfoStoryScript iss = BaseBehaviour.infoManager.infoStoryScriptMap[m_isgsn][m_scriptLevel];
        if (iss == null)
        {
            ClearScreen();
            Util.StoryUtil.SaveLastStory(m_isgsn);
            FinishStoryScript();

            return;
        }

        // A line with an acode inside a mission battle first runs that battle action. Its dialogue
        // appears only in the completion callback, which uses the captured iss.
        if (!string.IsNullOrEmpty(iss.acode) && Battle.MissionBattleManager.hasInstance)
        {
            ClearScreen();
            BaseBehaviour.missionBattleManager.StoryException(iss.acode, () =>
            {
                scriptType.SetActive(true);
                SetNPC(iss.npc_id, iss.look, iss.position);
                textLabel.text = iss.msg;
            });
        }
        else
        {
            scriptType.SetActive(true);
            SetNPC(iss.npc_id, iss.look, iss.position);
            textLabel.text = iss.msg;
        }
    }

    /// <summary>
    /// Plays both covers backward and restores the battle UI and header when they were hidden.
    /// After the cover duration it passes 0 to the finish callback, when set, and destroys the
    /// popup.
    /// </summary>
    private void FinishStoryScript()
    {
        // Blocks further next/skip taps while the covers slide out, so the story finishes once.
        m_skipping = true;
        m_storyModeCoverT.Play(false);
        m_storyModeCoverB.Play(false);

        if (BaseBehaviour.battleManager != null &&
            BaseBehaviour.battleManager.battleUI != null &&
            Util.StoryUtil.GetStoryGroupByInfoSN(m_isgsn) != null)
        {
            BaseBehaviour.battleManager.battleUI.Show();
            BaseBehaviour.uiManager.headerUI.PostChangeHeader();
        }

        SetTimeout(m_storyModeCoverT.duration, () =>
        {
            if (m_onFinishStory != null)
            {
                m_onFinishStory(0f);
            }

            BaseBehaviour.popupManager.DestroyPopup(gameObject);
        });
    }

    /// <summary>
    /// Acts only in story mode and only once, since m_skipping also blocks further next taps.
    /// </summary>
    private void OnClickSkip(GameObject go)
    {
        if (m_mode == ScriptMode.Story && !m_skipping)
        {
            m_skipping = true;
            ClearScreen();
            StartCoroutine(SkipStoryCoroutine());
        }
    }

    /// <summary>
    /// Walks every remaining line without showing it, running any battle action and waiting its
    /// returned duration. For example, remaining levels 3, 4 and 5 with an action on 4 lasting 1.5
    /// wait 0, 1.5 and 0. It ends at the first null entry.
    /// </summary>
    private IEnumerator SkipStoryCoroutine()
    {
        m_scriptLevel++;
        Info.InfoStoryScript iss = BaseBehaviour.infoManager.infoStoryScriptMap[m_isgsn][m_scriptLevel];

        float duration = 0f;
        while (iss != null)
        {
            if (!string.IsNullOrEmpty(iss.acode) && Battle.MissionBattleManager.hasInstance)
            {
                duration = BaseBehaviour.missionBattleManager.StoryException(iss.acode, null);
            }
            else
            {
                duration = 0f;
            }

            yield return new WaitForSeconds(duration);

            m_scriptLevel++;
            iss = BaseBehaviour.infoManager.infoStoryScriptMap[m_isgsn][m_scriptLevel];
        }

        // Waits one frame before finishing.
        yield return ConstWaitForEndOfFrame;

        FinishStoryScript();
    }

    /// <summary>
    /// Shows one guild battle end message for the given result, voiced by the opponent guild's
    /// guardian title.
    /// </summary>
    public void SetupGuildBattle(bool isWin)
    {
        m_mode = ScriptMode.GuildBattle;

        var guildBattleEndScriptList = new List<string>();
        foreach (var script in BaseBehaviour.infoManager.infoGuildBattleEndScriptMap.Values)
        {
            // Step 0 matches any guardian. Otherwise the step is (guardian_level-1)/10+1, so
            // levels 1-10 give 1, 11-20 give 2, and 25 gives 3. is_win must be "Y" for a win and
            // anything else for a loss.
            if (script.enemy_guardian_step == 0  || script.enemy_guardian_step == (BaseBehaviour.dataManager.opGuild.guardian_level - 1) / 10 + 1)
            {
                bool _isWin = script.is_win == "Y";
                if (_isWin == isWin)
                {
                    guildBattleEndScriptList.Add(script.msg);
                }
            }
        }

        ClearScreen();
        // Clones the NPC template directly and bypasses SetNPC, because the speaker is a guardian
        // title rather than an NPC serial.
        m_oldNpcItem = BaseBehaviourBase.InstantiatePrefab(m_npcHolder, m_tutorialNpcItem).GetComponent<TutorialNpcItem>();
        m_oldNpcItem.gameObject.SetActive(true);
        m_oldNpcItem.SetGuardian(BaseBehaviour.dataManager.opGuild.guardian_title, 1);

        // Random.Range with integer bounds excludes the upper bound, so the index runs from 0 to
        // Count-1.
        textLabel.text = guildBattleEndScriptList[UnityEngine.Random.Range(0, guildBattleEndScriptList.Count)];
        scriptType.SetActive(true);
    }

    /// <summary>
    /// Shortcut close by mode. Tutorial opens the game's close popup. NPC and guild battle behave
    /// like a next tap. Story opens the battle options when the UI panel has a BattleUI, otherwise
    /// the close popup.
    /// </summary>
    public override void CloseByShortcutKey()
    {
        if (m_mode == ScriptMode.Tutorial)
        {
            BaseBehaviour.gameManager.ShowClosePopup();
        }
        else if (m_mode == ScriptMode.NPC)
        {
            OnNextBtnClick(nextBtn);
        }
        else if (m_mode == ScriptMode.GuildBattle)
        {
            OnNextBtnClick(nextBtn);
        }
        else if (m_mode == ScriptMode.Story)
        {
            if (BaseBehaviour.uiManager.uiPanel.GetComponent<BattleUI>() != null)
            {
                BaseBehaviour.uiManager.uiPanel.GetComponent<BattleUI>().OnClick_optionButton(null);
            }
            else
            {
                BaseBehaviour.gameManager.ShowClosePopup();
            }
        }
    }
}
