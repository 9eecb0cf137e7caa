/*
 * Plays a splash movie, then shows each entry of m_ciList in turn, fading its widgets from black
 * to white and back, and finally opens the Intro UI. Awake loads the two logo textures and hides
 * every list entry. Start drives the sequence as a coroutine and forwards the yields of Fade.
 * OnDestroy unloads the textures Awake loaded, using the same names. Update and Fade share m_skip,
 * which ends the remaining fade loops once it is set.
 */
using System.Collections;
using UnityEngine;

public class SplashUI : BaseBehaviour
{
    #region Serialized members
    [SerializeField]
    private UITexture m_talmenixCi;

    [SerializeField]
    private UITexture m_ralratiaCi;

    [SerializeField]
    private GameObject[] m_ciList = null;

    [SerializeField]
    private float m_startDelay = 0.2f;

    [SerializeField]
    private float m_fadeIn = 0.5f;

    [SerializeField]
    private float m_fadeInDelay = 1.5f;

    [SerializeField]
    private float m_fadeOut = 0.5f;

    [SerializeField]
    private float m_fadeOutDelay = 0.2f;
    #endregion

    /// <summary>
    /// Once true it stays true for the life of this component, so every later Fade ends its loops
    /// at once.
    /// </summary>
    private bool m_skip = false;

    void Awake()
    {
        Time.timeScale = 1f;
        SetTalmenixCi();
        SetRalratiaCi();
            
        foreach (var ci in m_ciList) {
            SetActive(ci, false);
        }
        
        // Schedules, through SetTimeout with a 10-second value, a second route to the Intro UI
        // that does not depend on Start reaching the end of the sequence.
        this.SetTimeout(10.0f, uiManager.OpenUI, UIManager.State.Intro);
    }

    private void Update()
    {
        if (CanSkip() == false)
        {
            return;
        }

        if (uiManager == null)
        {
            return;
        }

        if (m_skip == false)
        {
            // Any key press sets the flag once; Fade checks it between frames.
            if (Input.anyKeyDown)
            {
                m_skip = true;
            }
        }
    }

    private IEnumerator Start()
    {
        Time.timeScale = 1f;
        // Plays full screen with hidden controls and aspect-fill scaling, before any logo is
        // activated.
        Handheld.PlayFullScreenMovie("android/downloaded_from_play_splash_final.mp4", Color.white, FullScreenMovieControlMode.Hidden, FullScreenMovieScalingMode.AspectFill);
        uiManager.ShowUI();

        foreach (var ci in m_ciList)
        {
            SetActive(ci, true);
            var fade = Fade(ci);
            // Steps the nested Fade enumerator by hand and passes on each yielded value, so Unity
            // waits on those values as if Fade were running as its own coroutine.
            while (fade.MoveNext())
                yield return fade.Current;
            SetActive(ci, false);
        }

        while (uiManager.isChangingUI) yield return BaseBehaviourBase.ConstWaitForEndOfFrame;

        // Reached only once the UI manager reports no change in progress, which is checked at each
        // end of frame.
        uiManager.OpenUI(UIManager.State.Intro);
    }

    IEnumerator Fade(GameObject go)
    {
        if (go == null) {
            yield break;
        }
        
        var widgets = go.GetComponentsInChildren<UIWidget>(true);
        foreach (var widget in widgets) {
            // Every widget, including inactive ones, starts black so the tween has a known
            // starting colour.
            widget.color = Color.black;
        }
        SetActive(go, true);

        foreach (var widget in widgets) {
            if (m_skip == true) {
                break;
            }
            
            // With the defaults, each tween waits 0.2 s and then runs for 0.5 s to white.
            var tween = TweenColor.Begin(widget.gameObject, m_fadeIn, Color.white);
            tween.delay = m_startDelay;
            tween.from = Color.black;
        }

        // fade in
        var toTime = Time.time + m_startDelay + m_fadeIn + m_fadeInDelay;
        // With the defaults this waits 0.2 + 0.5 + 1.5 = 2.2 s, which covers the delay, the tween
        // and a hold at full colour.
        while (Time.time <= toTime) {
            if (m_skip == true) {
                break;
            }
            
            yield return BaseBehaviourBase.ConstWaitForEndOfFrame;
        }


        foreach (var widget in widgets) {
            if (m_skip == true) {
                break;
            }
            
            var tween = widget.GetComponent<TweenColor>();
            // Play(false) runs the same tween in reverse, from white back to black.
            tween.Play(false);
        }

        // fade out
        toTime = Time.time + m_fadeOut + m_fadeOutDelay;
        // With the defaults this waits 0.5 + 0.2 = 0.7 s: the reverse tween plus a pause before
        // the next entry.
        while (Time.time <= toTime) {
            if (m_skip == true) {
                break;
            }
            
            yield return BaseBehaviourBase.ConstWaitForEndOfFrame;
        }
    }

    private bool CanSkip()
    {
        return false;
    }

    void SetTalmenixCi()
    {
        m_talmenixCi.mainTexture = resourceManager.LoadImageFromResource("ci", "talmenix_ci");
        m_talmenixCi.alphaTexture = resourceManager.LoadImageFromResource("ci", "talmenix_ci_alpha");
    }
    
    void SetRalratiaCi()
    {
        m_ralratiaCi.mainTexture = resourceManager.LoadImageFromResource("ci", "ralratia_ci");
        m_ralratiaCi.alphaTexture = resourceManager.LoadImageFromResource("ci", "ralratia_ci_alpha");
    }

    void OnDestroy()
    {
        // Releases the four images loaded in Awake by their pool names; nothing is released when
        // resourceManager is null.
        if (resourceManager != null)
        {
            resourceManager.UnloadImageFromPool("talmenix_ci");
            resourceManager.UnloadImageFromPool("talmenix_ci_alpha");
            resourceManager.UnloadImageFromPool("ralratia_ci");
            resourceManager.UnloadImageFromPool("ralratia_ci_alpha");
        }
    }
}
