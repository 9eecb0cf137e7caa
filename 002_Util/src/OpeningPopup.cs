/*
 * Plays a five-scene opening inside a popup. Each scene loads its own image, then drives scale and
 * position tweens on it, fades two text labels on keyed curves and fades a full-screen cover.
 * Update blends an effect tint toward whatever colour the current scene sets. ShowOpening must be
 * called after Awake; it runs Startup, Scene1 to Scene5 and Finish in turn inside one coroutine.
 * m_currSceneNum chooses the file name, the size entry and the tween branch. A tap or the shortcut
 * key stops that chain and runs ForceFinish, which fades out quickly and then runs the same
 * Finish.
 */
using UnityEngine;
using System.Collections;

/// <summary>
/// オープニングページ
/// </summary>
public class OpeningPopup : PopupObject
{
	// 表示オンオフ
	public static bool OpeningAvailable = true;

	/// <summary>
	/// 各シーンの表示完了時間
	/// </summary>
	const float SCENE1_DURATION = 14.97f;
	/// <summary>
	/// Each scene duration is returned by StartImgTween and is the scene's total length. The scene
	/// coroutine splits it into a visible wait, a cover fade and an end delay that add back up to
	/// it. The text curves are stretched over the same length.
	/// </summary>
	const float SCENE2_DURATION = 12.36f;
	const float SCENE3_DURATION = 10.37f;
	const float SCENE4_DURATION = 9.8f;
	const float SCENE5_DURATION = 12.4f;

	/// <summary>
	/// 各シーン終了時の余韻時間
	/// </summary>
	const float SCENE1_END_DELAY = 0.6f;
	/// <summary>
	/// Each end delay is waited after the cover has faded in at the end of its scene. Scene 3 also
	/// uses its delay as the fade length and subtracts it twice. ForceFinish reuses the scene 5
	/// value as the label fade-out time.
	/// </summary>
	const float SCENE2_END_DELAY = 0.6f;
	const float SCENE3_END_DELAY = 1.5f;
	const float SCENE4_END_DELAY = 0.6f;
	const float SCENE5_END_DELAY = 0.2f;

    // 1行目の開始位置
    const float line1 = -194f;
    // 2行目の開始位置
    const float line2 = -202f;
    // 1行目の中央位置
    const float line1Center = -211f;
    // 2行目の中央位置
    const float line2Center = -185f;

/// <summary>
/// インスペクタ割り当て
/// </summary>
	[SerializeField] private GameObject m_fadeCoverObj;
	/// <summary>
	/// The cover's colour switches between white and black depending on the phase.
	/// m_fadeCoverTween.Play(true) runs the fade forward and Play(false) backward. Each scene runs
	/// it backward as its image starts and forward before it ends.
	/// </summary>
	[SerializeField] private UISprite m_fadeCover;
	[SerializeField] private TweenAlpha m_fadeCoverTween;
	/// <summary>
	/// Red overlay that only scene 3 animates, using its own alpha curve.
	/// </summary>
	[SerializeField] private UISprite m_effectCover;
	[SerializeField] private TweenAlpha m_effectCoverTween;
	/// <summary>
	/// StartImgTween fits this area to the screen. Finish deactivates it.
	/// </summary>
	[SerializeField] private GameObject m_movieArea;
	[SerializeField] private UITexture m_openingTexture;
	/// <summary>
	/// The scale, X and Y tweens are reconfigured from scratch for every scene.
	/// </summary>
	[SerializeField] private TweenScale m_textureTS;
	[SerializeField] private TweenPositionX m_textureTPX;
	[SerializeField] private TweenPositionY m_textureTPY;
    /// <summary>
    /// The two text lines. Their alpha tweens use curves keyed in 0..1 of the scene duration.
    /// </summary>
    [SerializeField] private UILabel m_label1;
    [SerializeField] private TweenAlpha m_label1TA;
    [SerializeField] private UILabel m_label2;
    [SerializeField] private TweenAlpha m_label2TA;
    /// <summary>
    /// Update blends the _TintColor of this renderer's material.
    /// </summary>
    [SerializeField] private Renderer m_effectRend;

    /// <summary>
    /// 初回起動かどうか
    /// </summary>
    private bool m_isFirst = false;

    /// <summary>
    /// 画像をロード中かどうか
    /// </summary>
    bool m_isLoadingImg = false;

	/// <summary>
	/// 閉じている最中かどうか
	/// </summary>
	private bool m_isClosing = false;

	/// <summary>
	/// Stays 0 until Scene1 starts, then runs 1 to 5. It builds the names "opening_N.jpg" and
	/// indexes sceneSize as N - 1.
	/// </summary>
	private int m_currSceneNum = 0;

	/// <summary>
	/// 画像サイズ（シーン番号で参照する）
	/// </summary>
	Vector2[] sceneSize = new Vector2[] {
		new Vector2(1989f, 1493f),
		new Vector2(2148f, 1299f),
		new Vector2(1432f, 866f),
		new Vector2(1754f, 802f),
		new Vector2(1326f, 802f),
	};

    /// <summary>
    /// Effect tints: white at alpha 80/255, red at the same alpha, and fully transparent. Scene 3
    /// sets red, scene 4 white, and scene 5 and ForceFinish transparent.
    /// </summary>
    Color eff_normal = new Color(1f, 1f, 1f, 80f / 255f);
    Color eff_red = new Color(1f, 0f, 0f, 80f / 255f);
    Color eff_trans = new Color(1f, 1f, 1f, 0f);

    /// <summary>
    /// Update blends from m_currColor to m_targetColor. m_colorDuration counts the seconds since
    /// the blend began and doubles as the Lerp factor, so a blend lasts one second.
    /// </summary>
    Color m_currColor = Color.white;
    Color m_targetColor = Color.white;
    float m_colorDuration = 0f;

    bool m_finishing = false;

    /// <summary>
    /// 起動時に開始
    /// </summary>
    private void Awake()
	{
		// A tap anywhere on the popup's own object skips the opening.
		AddOnClick(gameObject, OnClickFinish);

		ShowPopup();

        // The labels stay invisible until StartTextTween starts their curves.
        m_label1.alpha = 0f;
        m_label2.alpha = 0f;

        // Start and target are the same, so Update leaves the tint alone until a scene sets a new
        // target.
        m_currColor = m_effectRend.material.GetColor("_TintColor");
        m_targetColor = m_currColor;
    }

	/// <summary>
	/// オープニング表示
	/// </summary>
	public void ShowOpening(bool isFirst)
	{
		// Awake starts nothing by itself. The sequence begins only here, after isFirst has been
		// stored for Scene5, Finish and CloseOpening.
		m_isFirst = isFirst;

		StartCoroutine(ShowOpeningCoroutine());
	}

	/// <summary>
	/// オープニング表示一連処理
	/// </summary>
	private IEnumerator ShowOpeningCoroutine()
	{
		/* シーン別処理 */
		IEnumerator opening = Startup();
		// Each step is stepped by hand and its yields passed on, so the whole sequence runs as one
		// coroutine. That lets StopAllCoroutines in OnClickFinish halt it at any point. A
		// one-frame wait separates the steps.
		while (opening.MoveNext())
			yield return opening.Current;
		yield return ConstWaitForEndOfFrame;
		opening = Scene1();
		while (opening.MoveNext())
			yield return opening.Current;
		yield return ConstWaitForEndOfFrame;
		opening = Scene2();
		while (opening.MoveNext())
			yield return opening.Current;
		yield return ConstWaitForEndOfFrame;
		opening = Scene3();
		while (opening.MoveNext())
			yield return opening.Current;
		yield return ConstWaitForEndOfFrame;
		opening = Scene4();
		while (opening.MoveNext())
			yield return opening.Current;
		yield return ConstWaitForEndOfFrame;
		opening = Scene5();
		while (opening.MoveNext())
			yield return opening.Current;
		yield return ConstWaitForEndOfFrame;

		opening = Finish();
		while (opening.MoveNext())
			yield return opening.Current;
		yield return ConstWaitForEndOfFrame;
	}

	/// <summary>
	/// 開始
	/// </summary>
	private IEnumerator Startup()
	{
		// 真っ黒で開始
		m_fadeCoverObj.transform.localPosition = new Vector3(0, 0, -10f);
		// The cover runs forward for 0.5 s, with 0.1 s spare. The area is then scaled, and after
		// another 0.5 s the background music stops and the two opening sounds start.
		m_fadeCover.color = Color.white;

		m_fadeCoverTween.duration = 0.5f;
		m_fadeCoverTween.Play(true);
		yield return new WaitForSeconds(m_fadeCoverTween.duration + 0.1f);

		SetMovieScale();

		yield return new WaitForSeconds(0.5f);

		audioManager.StopBGM();
		audioManager.PlaySE(AudioManager.SE_SOUND.sfx_opening_bgm);
		audioManager.PlaySE(AudioManager.SE_SOUND.sfx_opening_text);
	}

	/// <summary>
	/// 画面にフィットさせる
	/// </summary>
	private void SetMovieScale()
	{
		// The area's size is taken as 1173 by 540. movieH is divided into the screen width and
		// movieW into the screen height.
		float movieH = 1173f;
		float movieW = 540f;

		float width = uiManager.topRight.localPosition.x - uiManager.bottomLeft.localPosition.x;
		float height = uiManager.topRight.localPosition.y - uiManager.bottomLeft.localPosition.y;

		// 画像と画面の比率が縦長か横長か
		bool isVertical = (movieH / movieW > width / height);

		// If the area is wider in proportion than the screen, it fits the width, otherwise the
		// height. For a 1136x640 screen, 1173/540 is about 2.17, which is above 1.775, so the
		// scale is 1136/1173, about 0.968. For a 2400x1080 screen, 2.22 is above 2.17, so the
		// scale is 1080/540 = 2.
		if (isVertical)
		{
			// 横に合わせる
			m_movieArea.transform.localScale = new Vector3(width / movieH, width / movieH, 1f);
		}
		else
		{
			// 縦に合わせる
			m_movieArea.transform.localScale = new Vector3(height / movieW, height / movieW, 1f);
		}
	}

	/// <summary>
	/// シーン１
	/// </summary>
	private IEnumerator Scene1()
	{
		m_currSceneNum = 1;
		LoadOpeningTexture();
		// Wait until the load callback clears the flag. The callback ignores bSuccess, so a failed
		// load also lets the scene go on.
		while (m_isLoadingImg)
			yield return ConstWaitForEndOfFrame;

		float duration = StartImgTween();
		StartTextTween();

		m_fadeCoverTween.duration = 2.5f;
		m_fadeCoverTween.Play(false);
		// The cover reveals the image over 2.5 s. The wait is 14.97 - 0.9 - 0.6 = 13.47 s; the 0.9
		// s fade and the 0.6 s delay then bring the scene to 14.97 s.
		yield return new WaitForSeconds(duration - 0.9f - SCENE1_END_DELAY);

		// From here on the cover is black and sits at z -6 for the fades between scenes. Scenes 2
		// to 4 keep this setting.
		m_fadeCoverObj.transform.localPosition = new Vector3(0, 0, -6f);
		m_fadeCover.color = Color.black;

		m_fadeCoverTween.duration = 0.9f;
		m_fadeCoverTween.Play(true);
		yield return new WaitForSeconds(m_fadeCoverTween.duration);

		yield return new WaitForSeconds(SCENE1_END_DELAY);
	}

	/// <summary>
	/// シーン２
	/// </summary>
	private IEnumerator Scene2()
	{
		m_currSceneNum = 2;
		LoadOpeningTexture();
		while (m_isLoadingImg)
			yield return ConstWaitForEndOfFrame;

		float duration = StartImgTween();
		StartTextTween();

		// Reveal over 1.37 s, then wait 12.36 - 0.9 - 0.6 = 10.86 s before the 0.9 s fade.
		m_fadeCoverTween.duration = 1.37f;
		m_fadeCoverTween.Play(false);
		yield return new WaitForSeconds(duration - 0.9f - SCENE2_END_DELAY);

		m_fadeCoverTween.duration = 0.9f;
		m_fadeCoverTween.Play(true);
		yield return new WaitForSeconds(m_fadeCoverTween.duration);

		yield return new WaitForSeconds(SCENE2_END_DELAY);
	}

	/// <summary>
	/// シーン３
	/// </summary>
	private IEnumerator Scene3()
	{
		m_currSceneNum = 3;
		LoadOpeningTexture();
		while (m_isLoadingImg)
			yield return ConstWaitForEndOfFrame;

		float duration = StartImgTween();
		StartTextTween();

		// Update begins a one-second blend of the effect tint to red.
		m_targetColor = eff_red;

		m_fadeCoverTween.duration = 0.4f;
		m_fadeCoverTween.Play(false);
		// 10.37 - 1.5 - 1.5 = 7.37 s, then a 1.5 s fade and a 1.5 s delay make up 10.37 s.
		yield return new WaitForSeconds(duration - SCENE3_END_DELAY - SCENE3_END_DELAY);

		m_fadeCoverTween.duration = SCENE3_END_DELAY;
		m_fadeCoverTween.Play(true);
		yield return new WaitForSeconds(m_fadeCoverTween.duration);

		yield return new WaitForSeconds(SCENE3_END_DELAY);
	}

	/// <summary>
	/// シーン４
	/// </summary>
	private IEnumerator Scene4()
	{
		m_currSceneNum = 4;
		LoadOpeningTexture();
		while (m_isLoadingImg)
			yield return ConstWaitForEndOfFrame;

		float duration = StartImgTween();
		StartTextTween();

		// Tint blends back to the white effect colour.
		m_targetColor = eff_normal;

		m_fadeCoverTween.duration = 0.9f;
		m_fadeCoverTween.Play(false);
		// Wait 9.8 - 0.9 - 0.6 = 8.3 s.
		yield return new WaitForSeconds(duration - 0.9f - SCENE4_END_DELAY);

		m_fadeCoverTween.duration = 0.9f;
		m_fadeCoverTween.Play(true);
		yield return new WaitForSeconds(m_fadeCoverTween.duration);

		yield return new WaitForSeconds(SCENE4_END_DELAY);
	}

	/// <summary>
	/// シーン５
	/// </summary>
	private IEnumerator Scene5()
	{
		m_currSceneNum = 5;
		LoadOpeningTexture();
		while (m_isLoadingImg)
			yield return ConstWaitForEndOfFrame;

		float duration = StartImgTween();
		StartTextTween();

		m_targetColor = eff_trans;

		// The reveal starts 0.8 s late. This delay stays on the tween until it is reset to zero
		// below.
		m_fadeCoverTween.delay = 0.8f;
		m_fadeCoverTween.duration = 1.3f;
		m_fadeCoverTween.Play(false);
		// Wait 12.4 - 1.7 - 0.2 = 10.5 s, then a 1.7 s fade and a 0.2 s delay.
		yield return new WaitForSeconds(duration - 1.7f - SCENE5_END_DELAY);

		// The final cover is black when opened as the first launch and white otherwise. It goes
		// back to z -10 before fading in.
		if (m_isFirst)
		{
			m_fadeCover.color = Color.black;
		}
		else
		{
			m_fadeCover.color = Color.white;
		}

		m_fadeCoverObj.transform.localPosition = new Vector3(0, 0, -10f);
		m_fadeCoverTween.delay = 0f;
		m_fadeCoverTween.duration = 1.7f;
		m_fadeCoverTween.Play(true);
		yield return new WaitForSeconds(m_fadeCoverTween.duration);

		yield return new WaitForSeconds(SCENE5_END_DELAY);
	}

	/// <summary>
	/// 終了
	/// </summary>
	private IEnumerator Finish()
	{
		// Set first, so a tap during Finish cannot start ForceFinish.
		m_isClosing = true;

		m_movieArea.SetActive(false);

		// Earlier scenes' images were already cleared one by one in LoadOpeningTexture. Only the
		// image of the scene reached is left; after a skip in scene 3 that is opening_3.jpg.
		resourceManager.ClearTexture("opening_" + m_currSceneNum.ToString() + ".jpg");

		audioManager.StopAllSE();
		audioManager.ClearSE(AudioManager.SE_SOUND.sfx_opening_bgm);
		audioManager.ClearSE(AudioManager.SE_SOUND.sfx_opening_text);

		// 初回起動タイトルから開かれた場合はView演出を飛ばす
		if (m_isFirst)
		{
			// On a first launch, a value of 1 is stored under a key built from the user's USN and
			// CheckStartup is called. This branch neither fades the cover nor destroys the popup.
			PlayerPrefs.SetInt("Opening_" + dataManager.GetUSN(), 1);
			Util.UserUtil.CheckStartup();

			yield return ConstWaitForEndOfFrame;
		}
		else
		{
			// Otherwise the cover runs backward for 0.5 s and the popup closes.
			m_fadeCoverTween.delay = 0f;
			m_fadeCoverTween.duration = 0.5f;
			m_fadeCoverTween.Play(false);
			yield return new WaitForSeconds(m_fadeCoverTween.duration);

			CloseOpening();
		}
	}
	
	/// <summary>
	/// オープニングを閉じる
	/// </summary>
	private void CloseOpening()
	{
		// The main loop music plays again only when the opening was not the first launch, taking
		// the place of the music Startup stopped.
		if (m_isFirst == false)
		{
			audioManager.PlayBGM(AudioManager.BGM_SOUND.bgm_main_loop);
		}

		popupManager.DestroyPopup(this);
	}

	/// <summary>
	/// オープニング画像ロード
	/// </summary>
	private void LoadOpeningTexture()
	{
		// Frees the previous scene's image. In scene 1 this name is "opening_0.jpg".
		resourceManager.ClearTexture("opening_" + (m_currSceneNum - 1).ToString() + ".jpg");

		// The flag is raised before the request so the scene's wait loop cannot slip past a load
		// still in progress.
		m_isLoadingImg = true;

		SetActive(m_openingTexture, false);
		resourceManager.SetImage
		(
		 m_openingTexture,
		 "opening_" + m_currSceneNum.ToString() + ".jpg",
		 (filename, bSuccess) =>
		 {
			 SetActive(m_openingTexture, true);
			 // m_currSceneNum is read when the callback runs, and the texture is set to that
			 // scene's pixel size. Scene 2, for example, uses sceneSize[1] = 2148 x 1299.
			 m_openingTexture.transform.localScale = new Vector3(sceneSize[m_currSceneNum - 1].x, sceneSize[m_currSceneNum - 1].y, 1f);
			 m_isLoadingImg = false;
		 }
		);
	}
	
	/// <summary>
	/// オープニングを飛ばす
	/// </summary>
	private void OnClickFinish(GameObject go)
	{
		// Ignore repeat taps and taps after Finish has begun.
		if (m_isClosing)
		{
			return;
		}

		m_isClosing = true;

		// Stops the sequence coroutine wherever it is waiting. Tweens that are already playing
		// keep running until they are reconfigured below.
		StopAllCoroutines();

		StartCoroutine(ForceFinish());
	}
	
	/// <summary>
	/// オープニングを飛ばす
	/// </summary>
	private IEnumerator ForceFinish()
	{
		// The cover runs forward in 0.4 s at z -10, in whatever colour it has at that moment.
		m_fadeCoverObj.transform.localPosition = new Vector3(0, 0, -10f);

		m_fadeCoverTween.delay = 0f;
		m_fadeCoverTween.duration = 0.4f;
		m_fadeCoverTween.Play(true);

		m_targetColor = eff_trans;

		// Each label fades linearly from its current alpha to 0 over 0.2 s. Reset before Play
		// restarts the tween from its start.
		m_label1TA.from = m_label1.alpha;
		m_label1TA.to = 0f;
		m_label1TA.duration = SCENE5_END_DELAY;
		m_label1TA.animationCurve = new AnimationCurve(new Keyframe(0.0f, 0.0f, 1.0f, 1.0f), new Keyframe(1.0f, 1f, 1.0f, 1.0f));
		m_label1TA.Reset();
		m_label1TA.Play(true);

		m_label2TA.from = m_label2.alpha;
		m_label2TA.to = 0f;
		m_label2TA.duration = SCENE5_END_DELAY;
		m_label2TA.animationCurve = new AnimationCurve(new Keyframe(0.0f, 0.0f, 1.0f, 1.0f), new Keyframe(1.0f, 1f, 1.0f, 1.0f));
		m_label2TA.Reset();
		m_label2TA.Play(true);

		audioManager.StopAllSE();

		// After the 0.4 s cover fade, the normal Finish runs, with m_isClosing already set.
		yield return new WaitForSeconds(m_fadeCoverTween.duration);

		IEnumerator opening = Finish();
		while (opening.MoveNext())
			yield return opening.Current;
		yield return ConstWaitForEndOfFrame;
	}

	/// <summary>
	/// ショートカットキーで閉じた時の処理
	/// </summary>
	public override void CloseByShortcutKey()
	{
		// Skipping by shortcut key takes exactly the same path as a tap.
		OnClickFinish(gameObject);
	}

	/// <summary>
	/// 画像のアニメーション開始したのち、アニメーションしている時間を返す
	/// </summary>
	float StartImgTween()
	{
		// Scene numbers outside 1 to 5 match no branch and return 0.
		float duration = 0f;

		if (m_currSceneNum == 1)
		{
			// In scene 1 the scale and the X drift take 9 s, while the Y pan takes the full 14.97
			// s.
			m_textureTS.from = new Vector3(0.63f, 0.63f, 1f);
			m_textureTS.to = new Vector3(0.589f, 0.589f, 1f);
			m_textureTS.duration = 9f;
			m_textureTS.animationCurve = new AnimationCurve(new Keyframe(0.0f, 0f), new Keyframe(1.0f, 1.0f));
			m_textureTS.Reset();
			m_textureTS.Play(true);

			m_textureTPX.from = new Vector3(4f, 0f, 0f);
			m_textureTPX.to = new Vector3(0f, 0f, 0f);
			m_textureTPX.duration = 9f;
			m_textureTPX.animationCurve = new AnimationCurve(new Keyframe(0.0f, 0.0f, 1.0f, 1.0f), new Keyframe(1.0f, 1.0f, 1.0f, 1.0f));
			m_textureTPX.Reset();
			m_textureTPX.Play(true);

			m_textureTPY.from = new Vector3(0f, 290f, 0f);
			m_textureTPY.to = new Vector3(0f, -140f, 0f);
			m_textureTPY.duration = SCENE1_DURATION;
			m_textureTPY.animationCurve = new AnimationCurve(new Keyframe(0.0f, 0.0f, 1.0f, 1.0f), new Keyframe(1.0f, 1.0f, 1.0f, 1.0f));
			m_textureTPY.Reset();
			m_textureTPY.Play(true);

			duration = SCENE1_DURATION;
		}
		else if (m_currSceneNum == 2)
		{
			m_textureTS.from = new Vector3(0.78f, 0.78f, 1f);
			m_textureTS.to = new Vector3(0.547f, 0.547f, 1f);
			m_textureTS.duration = SCENE2_DURATION;
			m_textureTS.animationCurve = new AnimationCurve(new Keyframe(0.0f, 0.0f, 1.0f, 1.0f), new Keyframe(1.0f, 1.0f, 1.0f, 1.0f));
			m_textureTS.Reset();
			m_textureTS.Play(true);

			m_textureTPX.from = new Vector3(0f, 0f, 0f);
			m_textureTPX.to = new Vector3(0f, 0f, 0f);
			m_textureTPX.duration = SCENE2_DURATION;
			m_textureTPX.animationCurve = new AnimationCurve(new Keyframe(0.0f, 0.0f, 1.0f, 1.0f), new Keyframe(1.0f, 1.0f, 1.0f, 1.0f));
			m_textureTPX.Reset();
			m_textureTPX.Play(true);

			m_textureTPY.from = new Vector3(0f, 110f, 0f);
			m_textureTPY.to = new Vector3(0f, -149f, 0f);
			m_textureTPY.duration = SCENE2_DURATION;
			m_textureTPY.animationCurve = new AnimationCurve(new Keyframe(0.0f, 0.0f, 1.0f, 1.0f), new Keyframe(1.0f, 1.0f, 1.0f, 1.0f));
			m_textureTPY.Reset();
			m_textureTPY.Play(true);

			duration = SCENE2_DURATION;
		}
		else if (m_currSceneNum == 3)
		{
			// The scale tween runs 7.1 s. The X and Y tweens ping-pong every 0.067 s to shake the
			// image, and that style stays set until scene 4 sets Once again.
			m_textureTS.from = new Vector3(0.846f, 0.846f, 1f);
			m_textureTS.to = new Vector3(0.94f, 0.94f, 1f);
			m_textureTS.duration = 7.1f;
			m_textureTS.animationCurve = new AnimationCurve(new Keyframe(0.0f, 0.0f, 1.0f, 1.0f), new Keyframe(1.0f, 1.0f, 1.0f, 1.0f));
			m_textureTS.Reset();
			m_textureTS.Play(true);

			m_textureTPX.from = new Vector3(-15.5f, 0f, 0f);
			m_textureTPX.to = new Vector3(9f, 0f, 0f);
			m_textureTPX.duration = 0.067f;
			m_textureTPX.animationCurve = new AnimationCurve(new Keyframe(0.0f, 0.0f, 1.0f, 1.0f), new Keyframe(1.0f, 1.0f, 1.0f, 1.0f));
			m_textureTPX.style = UITweener.Style.PingPong;
			m_textureTPX.Reset();
			m_textureTPX.Play(true);

			m_textureTPY.from = new Vector3(0f, -43f, 0f);
			m_textureTPY.to = new Vector3(0f, -42f, 0f);
			m_textureTPY.duration = 0.067f;
			m_textureTPY.animationCurve = new AnimationCurve(new Keyframe(0.0f, 0.0f, 1.0f, 1.0f), new Keyframe(1.0f, 1.0f, 1.0f, 1.0f));
			m_textureTPY.style = UITweener.Style.PingPong;
			m_textureTPY.Reset();
			m_textureTPY.Play(true);

			// The red overlay curve climbs to 0.3 at 1.4% (about 0.15 s). It settles to 0.1 by
			// 4.3% (about 0.45 s), holds until 98.4% and then drops to 0.
			m_effectCover.color = Color.red;
			m_effectCoverTween.duration = SCENE3_DURATION;
			m_effectCoverTween.animationCurve = new AnimationCurve(
				new Keyframe(0.000f, 0.0f),
				new Keyframe(0.005f, 0.0f, 0f, 1f),
				new Keyframe(0.014f, 0.3f, 1f, -1f),
				new Keyframe(0.043f, 0.1f, -1f, 0f),
				new Keyframe(0.984f, 0.1f, 0f, -1f),
				new Keyframe(1.000f, 0.0f, -1f, 1f)
			);
			m_effectCoverTween.Reset();
			m_effectCoverTween.Play(true);

			duration = SCENE3_DURATION;
		}
		else if (m_currSceneNum == 4)
		{
			m_textureTS.from = new Vector3(0.82f, 0.82f, 1f);
			m_textureTS.to = new Vector3(0.82f, 0.82f, 1f);
			m_textureTS.duration = SCENE4_DURATION;
			m_textureTS.animationCurve = new AnimationCurve(new Keyframe(0.0f, 0.0f, 1.0f, 1.0f), new Keyframe(1.0f, 1.0f, 1.0f, 1.0f));
			m_textureTS.Reset();
			m_textureTS.Play(true);

			m_textureTPX.from = new Vector3(145f, 0f, 0f);
			m_textureTPX.to = new Vector3(-146f, 0f, 0f);
			m_textureTPX.duration = SCENE4_DURATION;
			m_textureTPX.animationCurve = new AnimationCurve(new Keyframe(0.0f, 0.0f, 1.0f, 1.0f), new Keyframe(1.0f, 1.0f, 1.0f, 1.0f));
			// Style and direction are set again here because scene 3 left both tweens in PingPong.
			m_textureTPX.style = UITweener.Style.Once;
			m_textureTPX.direction = AnimationOrTween.Direction.Forward;
			m_textureTPX.Reset();
			m_textureTPX.Play(true);

			m_textureTPY.from = new Vector3(0f, 20f, 0f);
			m_textureTPY.to = new Vector3(0f, 20f, 0f);
			m_textureTPY.duration = SCENE4_DURATION;
			m_textureTPY.animationCurve = new AnimationCurve(new Keyframe(0.0f, 0.0f, 1.0f, 1.0f), new Keyframe(1.0f, 1.0f, 1.0f, 1.0f));
			m_textureTPY.style = UITweener.Style.Once;
			m_textureTPY.direction = AnimationOrTween.Direction.Forward;
			m_textureTPY.Reset();
			m_textureTPY.Play(true);

			duration = SCENE4_DURATION;
		}
		else if (m_currSceneNum == 5)
		{
			// All three tweens start 0.7 s late and run 11.7 s, ending at 12.4 s, which is
			// SCENE5_DURATION.
			m_textureTS.from = new Vector3(1f, 1f, 1f);
			m_textureTS.to = new Vector3(0.885f, 0.885f, 1f);
			m_textureTS.delay = 0.7f;
			m_textureTS.duration = 11.7f;
			m_textureTS.animationCurve = new AnimationCurve(new Keyframe(0.0f, 0.0f, 1.0f, 1.0f), new Keyframe(1.0f, 1.0f, 1.0f, 1.0f));
			m_textureTS.Reset();
			m_textureTS.Play(true);

			m_textureTPX.from = new Vector3(0.5f, 0f, 0f);
			m_textureTPX.to = new Vector3(0.5f, 0f, 0f);
			m_textureTPX.delay = 0.7f;
			m_textureTPX.duration = 11.7f;
			m_textureTPX.animationCurve = new AnimationCurve(new Keyframe(0.0f, 0.0f, 1.0f, 1.0f), new Keyframe(1.0f, 1.0f, 1.0f, 1.0f));
			m_textureTPX.Reset();
			m_textureTPX.Play(true);

			m_textureTPY.from = new Vector3(0f, 108f, 0f);
			m_textureTPY.to = new Vector3(0f, -65f, 0f);
			m_textureTPY.delay = 0.7f;
			m_textureTPY.duration = 11.7f;
			m_textureTPY.animationCurve = new AnimationCurve(new Keyframe(0.0f, 0.0f, 1.0f, 1.0f), new Keyframe(1.0f, 1.0f, 1.0f, 1.0f));
			m_textureTPY.Reset();
			m_textureTPY.Play(true);

			duration = SCENE5_DURATION;
		}
		return duration;
	}

	/// <summary>
	/// 文字のアニメーション開始
	/// </summary>
	void StartTextTween()
	{
		// Curve keys are fractions of the duration. In scene 1, label 1 starts fading in at 0.1 ×
		// 14.97 ≈ 1.5 s and is fully shown by about 3.0 s. Label 2 starts at about 5.5 s. Both
		// fade out between about 12.96 s and 13.97 s.
		if (m_currSceneNum == 1)
		{
			m_label1.text = BaseBehaviour.GetScript("OPENING_SCENE_1_1");
			m_label2.text = BaseBehaviour.GetScript("OPENING_SCENE_1_2");

			m_label1TA.duration = SCENE1_DURATION;
			m_label1TA.animationCurve = new AnimationCurve(
				new Keyframe(0.000f, 0.0f, 0f, 0f),
				new Keyframe(0.100f, 0.0f, 0f, 1f),
				new Keyframe(0.2f, 1f, 1f, 0f),
				new Keyframe(0.866f, 1f, 0f, 1f),
				new Keyframe(0.933f, 0.0f, 1f, 0f),
				new Keyframe(1f, 0.0f, 0f, 0f)
			);
			m_label1TA.Reset();
			m_label1TA.Play(true);

			m_label2TA.duration = SCENE1_DURATION;
			m_label2TA.animationCurve = new AnimationCurve(
				new Keyframe(0.000f, 0.0f, 0f, 0f),
				new Keyframe(0.367f, 0.0f, 0f, 1f),
				new Keyframe(0.467f, 1f, 1f, 0f),
				new Keyframe(0.866f, 1f, 0f, 1f),
				new Keyframe(0.933f, 0.0f, 1f, 0f),
				new Keyframe(1f, 0.0f, 0f, 0f)
			);
			m_label2TA.Reset();
			m_label2TA.Play(true);
		}
		else if (m_currSceneNum == 2)
		{
			m_label1.text = BaseBehaviour.GetScript("OPENING_SCENE_2_1");
			m_label2.text = BaseBehaviour.GetScript("OPENING_SCENE_2_2");

			m_label1TA.duration = SCENE2_DURATION;
			m_label1TA.animationCurve = new AnimationCurve(
				new Keyframe(0.000f, 0.0f, 0f, 0f),
				new Keyframe(0.121f, 0.0f, 0f, 1f),
				new Keyframe(0.243f, 1f, 1f, 0f),
				new Keyframe(0.838f, 1f, 0f, 1f),
				new Keyframe(0.919f, 0.0f, 1f, 0f),
				new Keyframe(1f, 0.0f, 0f, 0f)
			);
			m_label1TA.Reset();
			m_label1TA.Play(true);

			m_label2TA.duration = SCENE2_DURATION;
			m_label2TA.animationCurve = new AnimationCurve(
				new Keyframe(0.000f, 0.0f, 0f, 0f),
				new Keyframe(0.445f, 0.0f, 0f, 1f),
				new Keyframe(0.566f, 1f, 1f, 0f),
				new Keyframe(0.838f, 1f, 0f, 1f),
				new Keyframe(0.919f, 0.0f, 1f, 0f),
				new Keyframe(1f, 0.0f, 0f, 0f)
			);
			m_label2TA.Reset();
			m_label2TA.Play(true);
		}
		else if (m_currSceneNum == 3)
		{
			m_label1.text = BaseBehaviour.GetScript("OPENING_SCENE_3_1");
			m_label2.text = BaseBehaviour.GetScript("OPENING_SCENE_3_2");

			// In scene 3 the lines move to their centred heights. Label 1 is gone by 0.579 × 10.37
			// ≈ 6.0 s, which is when label 2 starts fading in, so the lines show one after the
			// other.
			m_label1.transform.localPosition = new Vector3(m_label1.transform.localPosition.x, line1Center, m_label1.transform.localPosition.z);
			m_label2.transform.localPosition = new Vector3(m_label2.transform.localPosition.x, line2Center, m_label2.transform.localPosition.z);

			m_label1TA.duration = SCENE3_DURATION;
			m_label1TA.animationCurve = new AnimationCurve(
				new Keyframe(0.000f, 0.0f, 0f, 0f),
				new Keyframe(0.048f, 0.0f, 0f, 1f),
				new Keyframe(0.096f, 1f, 1f, 0f),
				new Keyframe(0.482f, 1f, 0f, 1f),
				new Keyframe(0.579f, 0.0f, 1f, 0f),
				new Keyframe(1.000f, 0.0f, 0f, 0f)
			);
			m_label1TA.Reset();
			m_label1TA.Play(true);

			m_label2TA.duration = SCENE3_DURATION;
			m_label2TA.animationCurve = new AnimationCurve(
				new Keyframe(0.000f, 0.0f, 0f, 0f),
				new Keyframe(0.579f, 0.0f, 0f, 1f),
				new Keyframe(0.675f, 1f, 1f, 0f),
				new Keyframe(0.903f, 1f, 0f, 1f),
				new Keyframe(0.999f, 0.0f, 1f, 0f),
				new Keyframe(1.000f, 0.0f, 0f, 0f)
			);
			m_label2TA.Reset();
			m_label2TA.Play(true);
		}
		else if (m_currSceneNum == 4)
		{
			m_label1.text = BaseBehaviour.GetScript("OPENING_SCENE_4_1");
			m_label2.text = BaseBehaviour.GetScript("OPENING_SCENE_4_2");

			// Scene 4 puts both lines back at their start heights.
			m_label1.transform.localPosition = new Vector3(m_label1.transform.localPosition.x, line1, m_label1.transform.localPosition.z);
			m_label2.transform.localPosition = new Vector3(m_label2.transform.localPosition.x, line2, m_label2.transform.localPosition.z);

			m_label1TA.duration = SCENE4_DURATION;
			m_label1TA.animationCurve = new AnimationCurve(
				new Keyframe(0.000f, 0.0f, 0f, 0f),
				new Keyframe(0.102f, 0.0f, 0f, 1f),
				new Keyframe(0.204f, 1f, 1f, 0f),
				new Keyframe(0.796f, 1f, 0f, 1f),
				new Keyframe(0.898f, 0.0f, 1f, 0f),
				new Keyframe(1.000f, 0.0f, 0f, 0f)
			);
			m_label1TA.Reset();
			m_label1TA.Play(true);

			m_label2TA.duration = SCENE4_DURATION;
			m_label2TA.animationCurve = new AnimationCurve(
				new Keyframe(0.000f, 0.0f, 0f, 0f),
				new Keyframe(0.408f, 0.0f, 0f, 1f),
				new Keyframe(0.510f, 1f, 1f, 0f),
				new Keyframe(0.796f, 1f, 0f, 1f),
				new Keyframe(0.898f, 0.0f, 1f, 0f),
				new Keyframe(1.000f, 0.0f, 0f, 0f)
			);
			m_label2TA.Reset();
			m_label2TA.Play(true);
		}
		else if (m_currSceneNum == 5)
		{
			m_label1.text = BaseBehaviour.GetScript("OPENING_SCENE_5_1");
			// Scene 5 shows one line at y 50. Label 2 gets empty text, and its tween is not
			// restarted.
			m_label2.text = string.Empty;

			m_label1.transform.localPosition = new Vector3(m_label1.transform.localPosition.x, 50f, m_label1.transform.localPosition.z);

			m_label1TA.duration = SCENE5_DURATION;
			m_label1TA.animationCurve = new AnimationCurve(
				new Keyframe(0.000f, 0.0f, 0f, 0f),
				new Keyframe(0.008f,  0.0f, 0f, 1f),
				new Keyframe(0.089f, 1f, 1f, 0f),
				new Keyframe(0.839f, 1f, 0f, 1f),
				new Keyframe(0.919f, 0.0f, 1f, 0f),
				new Keyframe(1.000f, 0.0f, 0f, 0f)
			);
			m_label1TA.Reset();
			m_label1TA.Play(true);
		}
	}

	/// <summary>
	/// While the colours differ, the elapsed time is used directly as the Lerp factor. After 0.5 s
	/// the tint is halfway, and at 1 s or more it snaps to the target and stops. If the target
	/// changes during a blend, the old start colour and the elapsed time are kept.
	/// </summary>
	void Update()
	{
		// 赤エフェクト色
		if (m_currColor != m_targetColor)
		{
			m_colorDuration += Time.deltaTime;

			m_effectRend.material.SetColor("_TintColor", Color.Lerp(m_currColor, m_targetColor, m_colorDuration));

			if (m_colorDuration >= 1f)
			{
				m_colorDuration = 0f;
				m_currColor = m_targetColor;
			}
		}
	}
}
