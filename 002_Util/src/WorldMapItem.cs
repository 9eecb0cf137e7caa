/*
 * Shows one world-map stage marker by toggling its open, clear and lock child objects. ShowUI
 * jumps straight to a resting pose: it sets every animation state to the clip's end at zero speed
 * before Play, so the final frame shows with no motion. The Animate methods play the transitions
 * instead, and use SetTimeout to reveal the stage label and effects once the clip length has
 * passed. AnimateOpen returns that length so callers can wait for it.
 */
using UnityEngine;
using Info;
using Util;

public class WorldMapItem : BaseBehaviour {

    //レベル表示UILabel
    public UILabel stageNumberLabel;

    public GameObject open;
    public GameObject clear;
    public GameObject lockObject;

	#region パブリックメソッド

    public void ShowUI(bool clear) {
        ShowUI(clear, true);
    }

    public void ShowUI(bool clear, bool unlock) {
        // When locked, only the lock object is turned on; open, clear and the stage label are left
        // untouched.
        if(!unlock) {
            lockObject.SetActive(true);
            return;
        }

        if(clear) {
            ShowClear();
        }else{
            ShowOpen();
        }

        stageNumberLabel.gameObject.SetActive(true);
    }

    private void ShowOpen() {
        open.SetActive(true);
        clear.SetActive(false);

        foreach(AnimationState state in open.GetComponent<Animation>()){
            state.time = open.GetComponent<Animation>().clip.length;
            state.speed = 0;
        }
        open.GetComponent<Animation>().Play();
        open.transform.FindChild("eff_active").gameObject.SetActive(true);
    }

    private void ShowClear() {
        open.SetActive(false);
        clear.SetActive(true);
        foreach(AnimationState state in clear.GetComponent<Animation>()){
            state.time = clear.GetComponent<Animation>().clip.length;
            state.speed = 0;
        }
        clear.GetComponent<Animation>().Play();
    }

    /// <summary>
    /// 開ける演出
    /// </summary>
    public float AnimateOpen(){
        open.SetActive(true);
        clear.SetActive(false);
        lockObject.SetActive(false);

		open.GetComponent<Animation>().Play();

        //開くエフェクト
        open.transform.FindChild("eff_open").gameObject.SetActive(true);
        //音
        audioManager.PlaySE(AudioManager.SE_SOUND.sfx_openfield);

        SetTimeout(open.GetComponent<Animation>().clip.length, ()=>{
            stageNumberLabel.gameObject.SetActive(true);
            open.transform.FindChild("eff_active").gameObject.SetActive(true);
        });

        return open.GetComponent<Animation>().clip.length;
    }

    /// <summary>
    /// まだ開けられない演出
    /// </summary>
    public void AnimateLock(){
        open.SetActive(false);
        clear.SetActive(false);
        lockObject.SetActive(true);

        lockObject.GetComponent<TweenScale>().Play(true);
    }

    public void AnimateUnlock() {
        lockObject.GetComponent<TweenAlpha>().Play(true);
        // After the fade's duration, this item's whole gameObject is passed to Destroy.
        SetTimeout(lockObject.GetComponent<TweenAlpha>().duration, Destroy, gameObject);
    }

    /// <summary>
    /// クリアの演出
    /// </summary>
    public void AnimateClear() {
        lockObject.SetActive(false);
        // Open is hidden 0.1 s later, so it overlaps briefly with clear, which turns on at once.
        // The clear effect starts at 0.15 s and the label appears when the clip ends.
        SetTimeout(0.1f, () => {
            open.SetActive(false);

        });
        clear.SetActive(true);

        clear.GetComponent<Animation>().Play();
        SetTimeout(0.15f, ()=>{
            clear.transform.FindChild("eff_clear").gameObject.SetActive(true);
        });

        SetTimeout(clear.GetComponent<Animation>().clip.length, ()=>{
            stageNumberLabel.gameObject.SetActive(true);
        });
    }
    #endregion

}
