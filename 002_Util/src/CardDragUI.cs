////////////////////////////////////////
//
// CardDragUI.cs
//	
// カードドラッグ処理
// 
// 2014/08/14
//
////////////////////////////////////////
using UnityEngine;

/// <summary>
/// カードドラッグ
/// </summary>
public class CardDragUI : BaseBehaviour
{
	// カードのサイズ
	private const float xLength = 524f;
	private const float yLength = 780f;
	
	public delegate void OnLoadCard();
	
	[SerializeField] private UnityEngine.GameObject[] m_stars = new GameObject[6];
	[SerializeField] private UISprite[] m_starsBg = new UISprite[6];
	/// <summary>
	/// These are four attribute frames, picked in SetCardThumbnail by attribute value minus one.
	/// </summary>
	[SerializeField] private UnityEngine.GameObject[] m_cardThumbFrame = new GameObject[4];
	[SerializeField] private TweenPosition m_cardTweenPosition;
	[SerializeField] private GameObject m_cardObj;
	[SerializeField] private GameObject m_cardThumbnailObj;
	[SerializeField] private TweenScale m_cardUITweenScale;
	[SerializeField] private TweenScale m_cardThumbnailTweenScale;
	[SerializeField] private UITexture m_frame;
	[SerializeField] private UISprite m_labelFrame;
	[SerializeField] private UISprite m_attrIcon;
	[SerializeField] private UISprite m_leftAttr;
	[SerializeField] private UISprite m_rightAttr;
	[SerializeField] private UITexture m_cardTexture;
	[SerializeField] private UILabel m_levelLabel;
	[SerializeField] private UILabel m_nameLabel;
	[SerializeField] private GameObject m_skillObj;
	[SerializeField] private UISprite m_skillSprite;
	[SerializeField] private UILabel m_skillNameLabel;
	[SerializeField] private UILabel m_hpLabel;
	[SerializeField] private UILabel m_atkLabel;
	[SerializeField] private UILabel m_strengthenLabel;
	[SerializeField] private UITexture m_cardThumbTexture;
	[SerializeField] private UISprite m_cardThumbSkillSprite;
	[SerializeField] private UISprite m_cardThumbStarSprite;
	[SerializeField] private TwinkleAnimation m_cardThumblevelLabel;
	[SerializeField] private TwinkleAnimation m_cardThumblevelObj;
	[SerializeField] private UILabel m_cardThumbStrengthenLabel;
	[SerializeField] private UnityEngine.GameObject m_cardLockSprite;
	
	private Data.Card m_cardData = null;
	private Info.InfoCard m_infoCard = null;
	private Vector3 m_startPosition = Vector3.zero;
	/// <summary>
	/// This is true while the small thumbnail is shown. It starts true so that the first
	/// PlaySizeAnimation(false) call in Update actually expands the card.
	/// </summary>
	private bool m_isShrink = true;
	/// <summary>
	/// Update moves the card only when StartDrag has been called and the texture-load callback has
	/// also set m_cardReady.
	/// </summary>
	private bool m_startDrag = false;
	private bool m_cardReady = false;
	private float m_thumbnailScale = 1f;
	/// <summary>
	/// m_isStarted marks that Update's one-time setup has run for the current drag.
	/// m_isPlayingTween is true while the position tween is still carrying the card to the finger.
	/// </summary>
	private bool m_isStarted = false;
	private bool m_isPlayingTween = false;
	/// <summary>
	/// This is set through SetEnable and decides whether StopDrag hides the card at once or
	/// animates it back.
	/// </summary>
	private bool m_isEnable = false;
	/// <summary>
	/// This is the position from the previous frame, which TiltObject uses to derive velocity.
	/// </summary>
	private Vector3 m_oldPosition = Vector3.zero;
	
	/// <summary>
	/// While snapped, Update stops moving the card and leaves it where SnapPosition put it.
	/// </summary>
	private bool m_isSnaped = false;
	/// <summary>
	/// This is the name of the currently loaded frame texture, so SetCard only reloads on a change
	/// and OnDestroy knows what to release.
	/// </summary>
	private string m_frameTextureName = string.Empty;
	
	/// <summary>
	/// スクリーン座標を取得
	/// </summary>
	/// <returns>The position.</returns>
	public static Vector3 GetPosition()
	{
		// It reads the first touch, so a touch must be active. The viewport point (0..1 on each
		// axis) is scaled by the span between the UI corner markers and shifted so the centre is
		// 0. For example, a width of 640 and viewport x 0.75 give 640*0.75-320 = 160.
		Vector3 vPos = BaseBehaviour.uiManager.uiCamera.ScreenToViewportPoint(Input.GetTouch(0).position);
		
		float xWidth = BaseBehaviour.uiManager.topRight.transform.localPosition.x - BaseBehaviour.uiManager.bottomLeft.transform.localPosition.x;
		float yWidth = BaseBehaviour.uiManager.topRight.transform.localPosition.y - BaseBehaviour.uiManager.bottomLeft.transform.localPosition.y;
		
		float x = xWidth * vPos.x - xWidth / 2f;
		float y = yWidth * vPos.y - yWidth / 2f;
		
		return new Vector3(x, y, 0f);
	}
		
	/// <summary>
	/// 現在の状態取得
	/// </summary>
	/// <value><c>true</c> if is shrink; otherwise, <c>false</c>.</value>
	public bool isShrink
	{
		get{
			return m_isShrink;
		}
	}
	
	#region MonoBehaviour functions
	
	/// <summary>
	/// Awake this instance.
	/// </summary>
	private void Awake()
	{
		InitCardUI(0.4f);	
		
	}
	
	/// <summary>
	/// Update this instance.
	/// </summary>
	void Update()
	{
		if(m_startDrag && m_cardReady)
		{
			// On the first ready frame, card and thumbnail are shown fully shrunk, the size
			// animation expands them, and the position tween starts from the start position toward
			// the finger.
			if(!m_isStarted)
			{
				m_cardObj.SetActive(true);
				m_cardThumbnailObj.SetActive(true);
				m_cardThumbnailTweenScale.tweenFactor = 1f;
				m_cardUITweenScale.tweenFactor = 1f;
				m_isShrink = true;
				PlaySizeAnimation(false, m_thumbnailScale);
				m_cardTweenPosition.Play(true);
				
				// This seeds the previous position so the first tilt step sees no jump.
				m_oldPosition = gameObject.transform.localPosition;
				
				m_isStarted = true;
				m_isPlayingTween = true;
			}
			else
			{
				if(m_isPlayingTween)
				{
					// While the tween runs, its end point keeps following the finger. Once
					// FinishTween clears the flag, the card is placed under the finger directly
					// unless it is snapped.
					m_cardTweenPosition.to = GetPosition();	
				}
				else
				{
					if(!m_isSnaped)
					{
						gameObject.transform.localPosition = GetPosition();
					}
				}
			}
			
			// Tilt runs on every drag frame, including while snapped; a card that is not moving
			// has speed 0 and eases back toward level.
			TiltObject();
		}
	}
	
	private void TiltObject()
	{
		Vector3 vNowPosition = gameObject.transform.localPosition;
		
		float tilt_speed = 0.01f;
		
		float dist = 500f;
		// This is horizontal speed in local units per second. At or below 500, the tilt rate is
		// 500 minus the speed, because the divide and multiply by dist cancel; a speed of 200
		// gives 300. Above 500, the rate is -1, which marks the fast case.
		float velocity_x = (vNowPosition.x - m_oldPosition.x) / Time.deltaTime;
		float vx_tilt_rate;
		if(Mathf.Abs(velocity_x) <= dist)
		{
			vx_tilt_rate = (dist - Mathf.Abs(velocity_x)) / dist * dist;
		}
		else
		{
			vx_tilt_rate = -1;
		}
		
		// The tilt for horizontal motion is kept on the Y Euler angle. Unity reports Euler angles
		// as 0..360, so the loop brings the value into -180..180; for example, 350 becomes -10.
		float rotate_z = gameObject.transform.localEulerAngles.y;
		while( Mathf.Abs(rotate_z) > 180f )
		{
			if(rotate_z > 180f){
				rotate_z -= 360f;
			}
			if(rotate_z < -180f){
				rotate_z += 360f;
			}
		}
		float set_rotate_z = 0;
		// In the fast case, speed beyond 500 turns the card at 0.02 degrees per unit, held within
		// ±35; a speed of 700 moves it 200*0.02 = 4 degrees. In the slow case, a non-zero angle
		// moves back toward zero by rate*0.01 per frame and the clamp stops it at zero; a speed of
		// 200 removes 3 degrees.
		if(vx_tilt_rate < 0)
		{
			//速度が速いためスローにする
			//回転が終わるまで加速度に反比例した比率で回転
			set_rotate_z = Mathf.Clamp(rotate_z - (velocity_x - (velocity_x > 0 ? dist : -dist)) * tilt_speed * 2f, -35f, 35f);
		}
		else
		{
			if(rotate_z != 0){
				//回転が終わるまで距離に比例した回転を徐々に減衰
				set_rotate_z = Mathf.Clamp(rotate_z - (vx_tilt_rate * tilt_speed * (rotate_z < 0 ? -1 : 1)), (rotate_z < 0 ? -35f : 0), (rotate_z < 0 ? 0 : 35f));
			}
		}
		
		// Vertical speed uses the same 500 threshold, but this test is strictly below 500.
		float velocity_y = (vNowPosition.y - m_oldPosition.y) / Time.deltaTime;
		float vy_tilt_rate;
		if(Mathf.Abs(velocity_y) < dist)
		{
			vy_tilt_rate = (dist - Mathf.Abs(velocity_y)) / dist * dist;
		}
		else
		{
			vy_tilt_rate = -1;
		}
		
		float rotate_x = gameObject.transform.localEulerAngles.x;
		while( Mathf.Abs(rotate_x) > 180f )
		{
			if(rotate_x > 180f){
				rotate_x -= 360f;
			}
			if(rotate_x < -180f){
				rotate_x += 360f;
			}
		}
		float set_rotate_x = 0;
		// Fast vertical motion adds 0.01 degrees per unit beyond 500, held within ±15; a speed of
		// 700 adds 2 degrees. Slower motion returns toward zero at half the horizontal step,
		// without crossing zero; a speed of 100 gives 400*0.005 = 2 degrees.
		if(vy_tilt_rate < 0)
		{
			//縦に速度が速いため回転が終わるまで加速度に反比例した比率で回転
			set_rotate_x = Mathf.Clamp(rotate_x + (velocity_y - (velocity_y > 0 ? dist : -dist)) * tilt_speed, -15f, 15f);
		}
		else
		{
			if(rotate_x != 0){
				//移動が終わるまで距離に比例した回転を徐々に減衰
				set_rotate_x = Mathf.Clamp(rotate_x + vy_tilt_rate * tilt_speed/ 2f * (rotate_x < 0 ? 1 : -1), (rotate_x < 0 ? -15f : 0), (rotate_x < 0 ? 0 : 15f));
			}
		}
		
		// Only the two tilt axes are rewritten; the Z angle is kept as it is.
		gameObject.transform.localEulerAngles = new Vector3(set_rotate_x, set_rotate_z, gameObject.transform.localEulerAngles.z);
		
		m_oldPosition = vNowPosition;
		
	}
	
	/// <summary>
	/// カードプレハブを生成
	/// </summary>
	/// <param name="scaleFactor">Scale factor.</param>
	private void InitCardUI(float scaleFactor)
	{
		// Only the card body is scaled here. Both the card and the thumbnail stay hidden until a
		// drag starts.
		m_cardObj.transform.localScale = Vector3.one * scaleFactor;
		m_cardObj.SetActive(false);
		m_cardThumbnailObj.SetActive(false);
	}

	#endregion
	
	/// <summary>
	/// カードデータをセット
	/// </summary>
	/// <param name="cardData">Card data.</param>
	/// <param name="infoCard">Info card.</param>
	/// <param name="startPosition">Start position.</param>
	public void SetCard(Data.Card cardData, Info.InfoCard infoCard, Vector3 startPosition)
	{
		// The fields are stored before the null check, so a null argument clears the stored card
		// but leaves the display as it was.
		m_cardData = cardData;
		m_infoCard = infoCard;
		
		if(m_cardData == null || m_infoCard == null)
		{
			return;
		}
		
		m_startPosition = startPosition;
		gameObject.transform.localPosition = m_startPosition;
		m_cardTweenPosition.from = m_startPosition;
		// The position tween calls FinishTween by name when it ends, which lets Update switch to
		// following the finger directly.
		m_cardTweenPosition.callWhenFinished = "FinishTween";

		SetCard();
		SetCardThumbnail();
	}
	
	/// <summary>
	/// 終了コールバック
	/// </summary>
	void FinishTween()
	{
		m_isPlayingTween = false;
	}
	
	/// <summary>
	/// ドラッグ開始
	/// </summary>
	/// <param name="thumbnailScaleFactor">Thumbnail scale factor.</param>
	public void StartDrag(float thumbnailScaleFactor)
	{
		// This only arms the drag. The visible start waits for Update and for the texture
		// callback.
		m_thumbnailScale = thumbnailScaleFactor;
		m_cardTweenPosition.to = GetPosition();
		m_startDrag = true;
	}
	
	/// <summary>
	/// ドラッグ停止
	/// </summary>
	/// <param name="gotoNewPosition">If set to <c>true</c> goto new position.</param>
	/// <param name="targetPosition">Target position.</param>
	public void StopDrag(bool gotoNewPosition, Vector3 targetPosition)
	{
		// All drag flags are cleared first so that Update stops driving the card.
		m_cardReady = false;
		m_startDrag = false;
		m_isStarted = false;
		m_isPlayingTween = false;
		
		// An enabled card is hidden immediately and its tweens are reset. Otherwise the card
		// shrinks and the position tween plays in reverse, from the finger back to targetPosition
		// or to the start position.
		if(m_isEnable)
		{
			m_cardTweenPosition.Reset();
			m_cardTweenPosition.callWhenFinished = string.Empty;
			m_cardThumbnailTweenScale.enabled = false;
			m_cardThumbnailTweenScale.Reset();
			m_cardUITweenScale.enabled = false;
			m_cardUITweenScale.Reset();
			m_cardObj.SetActive(false);
			m_cardThumbnailObj.SetActive(false);
		}
		else
		{
			PlaySizeAnimation(true, m_thumbnailScale);
			
			if(gotoNewPosition)
			{
				m_cardTweenPosition.from = targetPosition;
			}
			else
			{
				m_cardTweenPosition.from = m_startPosition;
			}
			
			m_cardTweenPosition.to = GetPosition();
			m_cardTweenPosition.Play(false);
			m_cardTweenPosition.callWhenFinished = string.Empty;
			
			// After the tween's duration, the card is hidden unless a new drag has begun in the
			// meantime.
			SetTimeout(m_cardTweenPosition.duration, () => {
				if(!m_startDrag)
				{
					m_cardObj.SetActive(false);
					m_cardThumbnailObj.SetActive(false);
				}
				});
		}
		
		// The enable and snap states last for one drag only.
		m_isEnable = false;
		m_isSnaped = false;
	}
	
	/// <summary>
	/// カードデータをセット
	/// </summary>
	private void SetCard()
	{
		// Rarity 5 and above uses the rare star set, and isRare below uses the same boundary for
		// the frame. Only the first rarity stars are switched on.
		string starRarity = m_infoCard.rarity < 5 ? "normal" : "rare";
		
		for (int i = 0; i < m_stars.Length; i++) 
		{
			if( i < m_infoCard.rarity )
			{
				SetActive(m_stars[i], true);
				m_starsBg[i].spriteName = "card_star_" + starRarity + "_off";
			}
			else
			{
				SetActive(m_stars[i], false);
				m_starsBg[i].spriteName = "card_star_" + starRarity + "_off";
			}
		}
		
		
		Color col = Color.white;
		float power = 1f;
		if(m_infoCard.attrtype == AttrType.Earth)
		{
			m_attrIcon.spriteName = "ico_card_earth";
			col = new Color(1f, (207f / 255f), (8 / 255f), 1f);
			power = 1.4f;
		}
		else if(m_infoCard.attrtype == AttrType.Fire)
		{
			m_attrIcon.spriteName = "ico_card_fire";
			col = new Color(1f, (44f / 255f), (44 / 255f), 1f);
			power = 1.3f;
		}
		else if(m_infoCard.attrtype == AttrType.Air)
		{
			m_attrIcon.spriteName = "ico_card_air";
			col = new Color((11f / 255f), (196f / 255f), (49 / 255f), 1f);
			power = 1.3f;
		}
		else if(m_infoCard.attrtype == AttrType.Water)
		{
			m_attrIcon.spriteName = "ico_card_water";
			col = new Color((37f / 255f), (174f / 255f), (1f), 1f);
			power = 1.3f;
		}
		
		// Both side bars share the attribute tint. An attribute outside the four keeps white with
		// power 1.
		m_leftAttr.color = col;
		m_leftAttr.colorPower = power;
		m_rightAttr.color = col;
		m_rightAttr.colorPower = power;

		bool isRare = m_infoCard.rarity > 4;
		string frameTextureName = string.Empty;
		if(!isRare)
		{
			if(m_infoCard.cardtype == Enum.CardType.Normal)
			{
				frameTextureName = "card_frame_normal";
			}
			else
			{
				frameTextureName = "card_frame2_normal";
			}
		}
		else
		{
			if(m_infoCard.cardtype == Enum.CardType.Normal)
			{
				frameTextureName = "card_frame_rare";
			}
			else
			{
				frameTextureName = "card_frame2_rare";
			}
		}

		// The new frame is loaded before the old one is released from the pool. The name is then
		// stored for the next comparison and for OnDestroy.
		if (m_frameTextureName != frameTextureName)
		{
			m_frame.mainTexture = resourceManager.LoadImageFromResource("card",frameTextureName);
			m_frame.alphaTexture = resourceManager.LoadImageFromResource("card",frameTextureName + "_alpha");
			m_frame.gameObject.SetActive(false);
			m_frame.gameObject.SetActive(true);
			resourceManager.UnloadImageFromPool(m_frameTextureName);
			resourceManager.UnloadImageFromPool(m_frameTextureName+"_alpha");
			m_frameTextureName = frameTextureName;
		}

		SetActive(m_frame, true);

		m_labelFrame.spriteName = isRare ? "card_nametag_rare" : "card_nametag_normal";
		
		// m_cardReady is set whenever this callback runs, whatever bSuccess reports, and that is
		// what lets Update begin the drag.
		resourceManager.SetImage(m_cardTexture, m_infoCard.filename, (filename, bSuccess) =>{
			m_cardReady = true;
			});
		
		m_nameLabel.text = m_infoCard.title;
		m_atkLabel.text = m_cardData.atk.ToString();
		m_hpLabel.text = m_cardData.hp.ToString();
		m_levelLabel.text = m_cardData.level.ToString();
		
		m_strengthenLabel.GetComponent<EquipLabelAnimation>().Stop();
		m_strengthenLabel.gameObject.SetActive(true);
		// At maximum strengthening, EquipLabelAnimation alternates the label between the rank and
		// MAX. Otherwise the label shows the plain rank.
		if( Util.CardUtil.IsMaxStrengthen(m_cardData) )
		{
			m_strengthenLabel.GetComponent<EquipLabelAnimation>().StartTween("+"+m_cardData.rank.ToString(), "MAX", gameObject);
		}
		else
		{
			m_strengthenLabel.text = "+"+m_cardData.rank.ToString();
		}
		
		// An issn of 0 or below means no skill, so the skill block is hidden.
		if(m_cardData.issn > 0)
		{
			m_skillObj.SetActive(true);
			
			if(Util.CardUtil.GetSkillType(m_cardData) == Enum.CardSkillCategory.Offense)
			{
				m_skillSprite.spriteName = "card_thumb_skill_atk";
			}
			else if(Util.CardUtil.GetSkillType(m_cardData) == Enum.CardSkillCategory.Defence)
			{
				m_skillSprite.spriteName = "card_thumb_skill_def";
			}
			else if(Util.CardUtil.GetSkillType(m_cardData) == Enum.CardSkillCategory.Heal)
			{
				m_skillSprite.spriteName = "card_thumb_skill_heal";
			}
			else if(Util.CardUtil.GetSkillType(m_cardData) == Enum.CardSkillCategory.Support)
			{
				m_skillSprite.spriteName = "card_thumb_skill_sup";
			}
			
			m_skillNameLabel.text = Util.CardUtil.GetSkillName(m_cardData);
		}
		else
		{
			m_skillObj.SetActive(false);
		}
		
	}
	
	/// <summary>
	/// カードサムネイルをセット
	/// </summary>
	private void SetCardThumbnail()
	{
		resourceManager.SetCardThumbnail2Image(m_cardThumbTexture, m_infoCard.icsn, null);

		m_cardThumblevelLabel.GetComponent<UILabel>().text = m_cardData.level.ToString();
		// The level label and its object twinkle only once the level has reached level_max.
		if(m_cardData.level >= m_cardData.level_max)
		{
			m_cardThumblevelLabel.StartTween();
			m_cardThumblevelObj.StartTween();
		}
		else
		{
			m_cardThumblevelLabel.Stop();
			m_cardThumblevelObj.Stop();
		}
		
		SetActive(m_cardLockSprite, m_cardData.is_lock == "Y");
		
		for (int i = 0; i < 4; i++) 
		{
			// Attribute value 1 shows frame 0, value 2 shows frame 1, and so on. Any other value
			// hides all four frames.
			m_cardThumbFrame[i].SetActive((int)m_infoCard.attrtype == (i+1));
		}
		
		// Only rarity 6 glows; every other rarity gets colorPower set back to 1.
		m_cardThumbStarSprite.GetComponent<GlowAnimation>().enabled = m_infoCard.rarity == 6;
		if(m_infoCard.rarity != 6)
		{
			m_cardThumbStarSprite.colorPower = 1f;
		}
		m_cardThumbStarSprite.spriteName = "cardthumb_star_" + m_infoCard.rarity.ToString();
		
		if(m_cardData.issn > 0)
		{
			m_cardThumbSkillSprite.gameObject.SetActive(true);
			
			if(Util.CardUtil.GetSkillType(m_cardData) == Enum.CardSkillCategory.Offense)
			{
				m_cardThumbSkillSprite.spriteName = "card_thumb_skill_atk";
			}
			else if(Util.CardUtil.GetSkillType(m_cardData) == Enum.CardSkillCategory.Defence)
			{
				m_cardThumbSkillSprite.spriteName = "card_thumb_skill_def";
			}
			else if(Util.CardUtil.GetSkillType(m_cardData) == Enum.CardSkillCategory.Heal)
			{
				m_cardThumbSkillSprite.spriteName = "card_thumb_skill_heal";
			}
			else if(Util.CardUtil.GetSkillType(m_cardData) == Enum.CardSkillCategory.Support)
			{
				m_cardThumbSkillSprite.spriteName = "card_thumb_skill_sup";
			}
		}
		else
		{
			m_cardThumbSkillSprite.gameObject.SetActive(false);
		}
		
		m_cardThumbStrengthenLabel.GetComponent<EquipLabelAnimation>().Stop();
		// Unlike the full card, which shows +0, the thumbnail shows nothing at rank 0.
		if(m_cardData.rank == 0)
		{
			m_cardThumbStrengthenLabel.text = string.Empty;
		}
		else
		{
			if( Util.CardUtil.IsMaxStrengthen(m_cardData) )
			{
				m_cardThumbStrengthenLabel.GetComponent<EquipLabelAnimation>().StartTween("+"+m_cardData.rank.ToString(), "MAX", gameObject);
			}
			else
			{
				m_cardThumbStrengthenLabel.text = "+"+m_cardData.rank.ToString();
			}
		}
	}
	
	/// <summary>
	/// アタッチ、リムーブ中の位置を制御
	/// </summary>
	/// <param name="isSnap">If set to <c>true</c> is snap.</param>
	/// <param name="targetPosition">Target position.</param>
	public void SnapPosition(bool isSnap, Vector3 targetPosition)
	{
		// Repeated calls with the same state do nothing.
		if(m_isSnaped == isSnap)
		{
			return;
		}
		
		if(isSnap)
		{
			// Snapping stops the tween and records targetPosition as its start. Releasing the snap
			// then tweens from there toward the finger, while Update keeps retargeting the tween.
			m_cardTweenPosition.from = targetPosition;
			m_cardTweenPosition.to = GetPosition();
			m_cardTweenPosition.Reset();
			m_cardTweenPosition.enabled = false;
			
			m_isPlayingTween = false;
			m_isSnaped = true;
		}
		else
		{
			m_cardTweenPosition.to = GetPosition();
			m_cardTweenPosition.Play(true);
			
			m_isSnaped = false;
			m_isPlayingTween = true;
		}
	}
	
	/// <summary>
	/// カードサイズアニメーションを再生
	/// </summary>
	/// <param name="shrinkSize">If set to <c>true</c> shrink size.</param>
	/// <param name="sizeFactor">Size factor.</param>
	public void PlaySizeAnimation(bool shrinkSize, float sizeFactor)
	{
		// The call is ignored when already in the requested state. Only shrinking sets the
		// thumbnail's target scale; the tweens play forward to shrink and in reverse to expand.
		if(m_isShrink == shrinkSize)
		{
			return;
		}
		
		if(shrinkSize)
		{
			m_cardThumbnailTweenScale.to = Vector3.one * sizeFactor;
		}
		
		m_cardThumbnailTweenScale.Play(shrinkSize);
		m_cardUITweenScale.Play(shrinkSize);
		
		m_isShrink = shrinkSize;
	}
	
	/// <summary>
	/// 有効化
	/// </summary>
	/// <param name="isEnable">If set to <c>true</c> is enable.</param>
	public void SetEnable(bool isEnable)
	{
		// This only records the flag, which takes effect at the next StopDrag.
		if(m_isEnable == isEnable)
		{
			return;
		}
		
		m_isEnable = isEnable;
	}
	
	private void OnDestroy()
	{
		// Releases whichever frame textures SetCard last loaded.
		resourceManager.UnloadImageFromPool(m_frameTextureName);
		resourceManager.UnloadImageFromPool(m_frameTextureName+"_alpha");
	}
}
