/*
 * Runs a scrolling credits popup. Opening the popup fades in a base background, then StartCredits
 * builds grouped credit labels, loads two background images and starts a sequence of card
 * previews. While m_isPlaying is set, Update scrolls the label group. The two backgrounds chain
 * bg1 into bg2 into Finish through tween finish callbacks. Pressing or dragging the speed button
 * changes Time.timeScale and, when the touch crosses the screen centre, reverses every tween and
 * the scroll direction; releasing restores normal forward play.
 */
using UnityEngine;

using System.Collections.Generic;

using System.Linq;


using System;



using Info;



using Util;



public class CreditsPopup : PopupObject

{

	[SerializeField]

	private TweenAlpha m_baseBgTween;



	[SerializeField]

	private GameObject m_creditsObj;



	[SerializeField]

	private UITexture m_bg1;

	[SerializeField]

	private UITexture m_bg2;



	[SerializeField]

	private TweenPosition m_bg1TP;

	[SerializeField]

	private TweenAlpha m_bg1TA;



	[SerializeField]

	private TweenPosition m_bg2TP;

	[SerializeField]

	private TweenAlpha m_bg2TA;



	[SerializeField]

	private GameObject m_creditsItem;



	[SerializeField]

	private AlignGroupCtrl m_alignGroup;



	[SerializeField]

	private GameObject m_skipBtn;

	[SerializeField]

	private GameObject m_modifySpeedBtn;



	[SerializeField]

	private TweenPosition m_finalTween;



	[SerializeField]

	private GameObject m_cardTween;

	[SerializeField]

	private GameObject m_attrObj;

	[SerializeField]

	private UISprite m_attrCircle;

	[SerializeField]

	private UISprite m_attrLeft;

	[SerializeField]

	private UISprite m_attrRight;

	[SerializeField]

	private UISprite m_attrMat;

	[SerializeField]

	private UITexture m_cardImg;

	[SerializeField]

	private UITexture m_frame;

	[SerializeField]

	private UISprite m_nameTag;

	[SerializeField]

	private UILabel m_nameLabel;

	[SerializeField]

	private GameObject m_statObj;

	[SerializeField]

	private UILabel m_hpLabel;

	[SerializeField]

	private UILabel m_atkLabel;

	[SerializeField]

	private UILabel m_lvLabel;

	[SerializeField]

	private UILabel m_rankLabel;

	[SerializeField]

	private UISprite m_skillSprite;

	[SerializeField]

	private UILabel m_skillName;

	[SerializeField]

	private GameObject m_descObj;

	[SerializeField]

	private UILabel m_descLabel;

	[SerializeField]

	private GameObject[] m_star =  new GameObject[6];

	[SerializeField]

	private UISprite[] m_starBg = new UISprite[6];



	/// <summary>
	/// Units per second for the label scroll; SetCreditLength overwrites this default once the
	/// label height is known.
	/// </summary>
	private float m_speed = 25f;

	private int m_direction = 1; // -1 : reverse



	/// <summary>
	/// Cleared by StopCredits when reverse play reaches the start, which halts MoveText until
	/// InitSpeed or ChangeTweenDirection restarts play.
	/// </summary>
	private bool m_isPlaying = false;

	/// <summary>
	/// Once set by Finish, SetMSpeed ignores input so the ending can't be sped up or reversed.
	/// </summary>
	private bool m_finished = false;

	/// <summary>
	/// Card index starting at 1. SetNextCard can leave it at 0 or Count + 1 to mark that the
	/// sequence ran past either end.
	/// </summary>
	private int m_currCardNum = 0;



	/// <summary>
	/// Hides the template item, credits body and card until StartCredits and SetCards activate
	/// them.
	/// </summary>
	private void Awake() 

	{

		m_creditsItem.SetActive(false);

		m_creditsObj.SetActive(false);

		m_cardTween.SetActive(false);



		AddOnClick(m_skipBtn, OnClickClose);

		AddOnPress(m_modifySpeedBtn, OnPressMS);

		AddOnDrag(m_modifySpeedBtn, OnDragMS);



		this.ShowPopup();

	}



	/// <summary>
	/// Holding the button applies the touch-based speed; releasing resets to normal forward play.
	/// </summary>
	private void OnPressMS(GameObject go, bool isPress)

	{

		if (isPress)

			SetMSpeed();

		else

			InitSpeed();

	}



	private void OnDragMS(GameObject go, Vector2 dragPosition)

	{

		SetMSpeed();

	}



	/// <summary>
	/// Reads the first touch in viewport space. diff = 0.5 - y, so a touch below centre plays
	/// forward and above centre plays in reverse. timeScale = (|diff| + 1)^4 grows from 1 at the
	/// centre to 1.5^4 ≈ 5.06 at either edge. Because MoveText scales by Time.deltaTime, the scroll
	/// speeds up together with the tweens.
	/// </summary>
	private void SetMSpeed()

	{

		if (m_finished)

			return;



		Vector3 posPercent = uiManager.uiCamera.ScreenToViewportPoint(Input.GetTouch(0).position);



		float diff = -posPercent.y + 0.5f;



		Time.timeScale = Mathf.Pow(Mathf.Abs(diff) + 1,4);

		// Sign of diff: 1 below centre, -1 above.
		int value = (int)(diff/Mathf.Abs(diff));



		if (value != m_direction)

		{

			m_direction = value;

			ChangeTweenDirection();

		}

	}



	/// <summary>
	/// Also runs from OnDestroy, which puts the global Time.timeScale back to 1 after the popup
	/// closes.
	/// </summary>
	private void InitSpeed()

	{

		Time.timeScale = 1;

		m_direction = 1;



		m_bg1TP.direction = AnimationOrTween.Direction.Forward;

		m_bg1TA.direction = AnimationOrTween.Direction.Forward;



		m_bg2TP.direction = AnimationOrTween.Direction.Forward;

		m_bg2TA.direction = AnimationOrTween.Direction.Forward;



		foreach(var tweener in m_cardTween.GetComponents<UITweener>())

		{

			tweener.direction = AnimationOrTween.Direction.Forward;

		}



		// Restores the forward callback chain that ChangeTweenDirection may have replaced for
		// reverse play.
		m_bg1TP.callWhenFinished = "PlayBg2Ani";

		m_bg2TP.callWhenFinished = "Finish";



		// If reverse play had stopped at the start, restarts the backgrounds and the cards with a
		// delay of 3. If the cards ran below the first one, restarts them from card 1.
		if (!m_isPlaying)

		{

			m_isPlaying = true;



			PlayBg1Ani();

			SetCards(3);

		}

		else if (m_currCardNum < 1)

		{

			SetCards();

		}

	}



	/// <summary>
	/// Once the base background has faded in, its finish callback starts the credits.
	/// </summary>
	private void OnOpened()

	{

		m_baseBgTween.Play();

		m_baseBgTween.callWhenFinished = "StartCredits";

	}



	/// <summary>
	/// Toggling turns each running tween around at its current point instead of jumping to an end.
	/// </summary>
	private void ChangeTweenDirection()

	{

		m_bg1TP.direction = AnimationOrTween.Direction.Toggle;

		m_bg1TA.direction = AnimationOrTween.Direction.Toggle;



		m_bg2TP.direction = AnimationOrTween.Direction.Toggle;

		m_bg2TA.direction = AnimationOrTween.Direction.Toggle;



		foreach(var tweener in m_cardTween.GetComponents<UITweener>())

		{

			tweener.direction = AnimationOrTween.Direction.Toggle;

		}



		if (m_direction == 1)

		{

			m_bg1TP.callWhenFinished = "PlayBg2Ani";

			m_bg2TP.callWhenFinished = "Finish";

		}

		else

		{

			// In reverse, bg2 runs back to its start first and then hands off to bg1 in reverse.
			// bg1 reaching its start stops the scroll.
			m_bg1TP.callWhenFinished = "StopCredits";

			m_bg2TP.callWhenFinished = "PlayBg1Ani";

		}



		if (!m_isPlaying)

		{

			m_isPlaying = true;



			PlayBg1Ani();

			SetCards(3);

		}

		else if (m_currCardNum < 1)

		{

			SetCards();

		}

		else if (m_currCardNum > infoManager.infoCreditCardMap.Count && m_direction != 1)

		{

			SetNextCard();

		}

	}



	private void StartCredits()

	{

		// Cleared so the base background tween doesn't call StartCredits again.
		m_baseBgTween.callWhenFinished = string.Empty;

		m_creditsObj.SetActive(true);



		SetLabels();

		SetBg();

		// The card tweens get a delay of 3 before the first card appears.
		SetCards(3);

		m_isPlaying = true;

	}



	private void StopCredits()

	{

		m_isPlaying = false;

	}



	/// <summary>
	/// Only the first image's load callback calls SetCreditLength, which starts the background
	/// animation.
	/// </summary>
	private void SetBg()

	{

		resourceManager.SetImage(m_bg1, "opening_1.jpg", (filename,bSuccess) =>

		                         {

			m_bg1.alpha = 0;

			SetActive(m_bg1, true);			

			SetCreditLength();

		});

		resourceManager.SetImage(m_bg2, "opening_4.jpg", (filename,bSuccess) =>

		                         {

			m_bg2.alpha = 0;

			SetActive(m_bg2, true);			

		});

	}



	/// <summary>
	/// Plays forward when direction is 1 and in reverse otherwise.
	/// </summary>
	private void PlayBg1Ani()

	{

		m_bg1TP.Play((m_direction == 1) ? true : false);

		m_bg1TA.Play((m_direction == 1) ? true : false);

	}



	private void PlayBg2Ani()

	{

		m_bg2TP.Play((m_direction == 1) ? true : false);

		m_bg2TA.Play((m_direction == 1) ? true : false);

	}



	/// <summary>
	/// After the final tween, the popup closes through the same handler as the skip button after a
	/// timeout of 10.
	/// </summary>
	private void Finish()

	{

		m_finished = true;

		m_finalTween.Play();



		SetTimeout(10, () => OnClickClose(m_skipBtn));

	}



	/// <summary>
	/// Credits sorted by titlesort are grouped: the first entry of each sort value creates an item
	/// with its title and member, and later entries with the same value only add members. For
	/// example, sorts 1, 1, 2 produce two items, the first with two members.
	/// </summary>
	private void SetLabels()

	{

		List<GameObject> labels = new List<GameObject>();

		int currSort = -1;

		CreditsItem creditsItem = null;

		foreach(var credit in infoManager.infoCreditMap.Values.OrderBy(info => info.titlesort))

		{

			if (currSort != credit.titlesort)

			{

				creditsItem = InstantiatePrefab(m_alignGroup.gameObject, m_creditsItem).GetComponent<CreditsItem>();

				creditsItem.gameObject.SetActive(true);

				labels.Add(creditsItem.gameObject);



				creditsItem.InitLabel(credit.title, credit.member);



				currSort = credit.titlesort;

			}

			else if (creditsItem != null)

			{

				creditsItem.AddMember(credit.member);

			}

		}



		m_alignGroup.targetObjs = labels.ToArray();

	}



	/// <summary>
	/// Waits one frame so the freshly built labels have a measurable size. The labels then travel
	/// their height plus 700 over 120 time units: a height of 1700 gives (1700 + 700) / 120 = 20
	/// units per second. Each background takes half of 120. The cards share 112 between them, so 14
	/// cards get 8 each.
	/// </summary>
	private void SetCreditLength()

	{

		SetTimeoutFrame(1, () => {

			float time = 120f;

			m_speed = ((NGUIMath.CalculateRelativeWidgetBounds(transform, m_alignGroup.transform).size.y) + 700)/time;



			m_bg1TP.duration = time/2f;

			m_bg1TA.duration = time/2f;

			m_bg2TP.duration = time/2f;

			m_bg2TA.duration = time/2f;



			foreach(var tweener in m_cardTween.GetComponents<UITweener>())

			{

				tweener.duration = (time-8)/(infoManager.infoCreditCardMap.Count);

			}



			PlayBg1Ani();

		});

	}



	/// <summary>
	/// Restarts the card sequence at card 1 with its children faded out, so the tweens bring the
	/// card in from transparent.
	/// </summary>
	private void SetCards(float firstDelay = 0)

	{

		m_currCardNum = 1;

		m_cardTween.SetActive(true);

		SetCreditCard();



		SetAlphaChildren(m_cardTween, 0);



		foreach(var tweener in m_cardTween.GetComponents<UITweener>())

		{

			tweener.delay = firstDelay;

			tweener.Play();

		}

	} 



	/// <summary>
	/// Frees the two backgrounds and the current card frame textures.
	/// </summary>
	private void OnDestroy()

	{

		resourceManager.ClearTexture("opening_1.jpg");

		resourceManager.ClearTexture("opening_4.jpg");

		resourceManager.UnloadImageFromPool(m_cardFrameTexName);

		resourceManager.UnloadImageFromPool(m_cardFrameTexName + "_alpha");



		InitSpeed();

	}



	private void Update()

	{

		if (m_isPlaying)

			MoveText();



	}



	private void MoveText()

	{

		// direction -1 moves the labels back down.
		m_alignGroup.transform.localPosition += new Vector3(0,m_speed*Time.deltaTime*m_direction,0);

	}



	private string m_cardFrameTexName = string.Empty;



	/// <summary>
	/// Forward play starts each tween at factor 0. Reverse play starts at factor 1 and plays
	/// backwards, so a card stepped back into runs its animation out in reverse.
	/// </summary>
	private void SetNextCard()

	{

		if (m_direction == 1)

			m_currCardNum++;

		else

			m_currCardNum--;

		

		// Leaves the index out of range, which ChangeTweenDirection and InitSpeed check to restart
		// or step back.
		if (m_currCardNum == 0 || m_currCardNum > infoManager.infoCreditCardMap.Count)

			return;

		

		

		SetCreditCard();



		foreach(var tweener in m_cardTween.GetComponents<UITweener>())

		{

			tweener.delay = 0;

			tweener.Reset();

			if (m_direction == 1)

			{

				tweener.tweenFactor = 0;

				tweener.Play();

			}

			else

			{

				tweener.tweenFactor = 1;

				tweener.Play(false);

			}



		}

	}



	private void SetCreditCard()

	{

		var cardInfo = infoManager.infoCreditCardMap[m_currCardNum];

		if (cardInfo == null)

			return;

		

		resourceManager.SetImage(m_cardImg, cardInfo.filename, null);

		m_nameLabel.text = cardInfo.name;



		// A description replaces the stat block; both objects are shown or hidden through their
		// scale.
		if (!string.IsNullOrEmpty(cardInfo.desc))

		{

			m_descObj.transform.localScale = Vector3.one;

			m_statObj.transform.localScale = Vector3.zero;



			m_descLabel.text = cardInfo.desc;

		}

		else

		{

			m_descObj.transform.localScale = Vector3.zero;

			m_statObj.transform.localScale = Vector3.one;



			m_hpLabel.text = cardInfo.hp.ToString();

			m_atkLabel.text = cardInfo.atk.ToString();

			m_lvLabel.text = cardInfo.lv.ToString();

			// A negative rank shows "MAX"; otherwise, for example, rank 3 shows "+3".
			m_rankLabel.text = (cardInfo.rank < 0) ? "MAX" : ("+" + cardInfo.rank.ToString());



			if (cardInfo.skilltype == 1)

				m_skillSprite.spriteName = "card_thumb_skill_atk";

			else if (cardInfo.skilltype == 2)

				m_skillSprite.spriteName = "card_thumb_skill_def";

			else if (cardInfo.skilltype == 3)

				m_skillSprite.spriteName = "card_thumb_skill_heal";

			else if (cardInfo.skilltype == 4)

				m_skillSprite.spriteName = "card_thumb_skill_sup";

			else

				m_skillSprite.spriteName = string.Empty;



			m_skillName.text = cardInfo.skillname;

		}



		string frameName = "normal";

		string cardName = "card_frame_";

		// Rarity above 4 uses the "rare" art. That choice drives the frame, name tag
		// and star backgrounds alike.
		if (cardInfo.rarity > 4)

			frameName = "rare";

		if (cardInfo.cardtype != (int)Enum.CardType.Normal)

			cardName = "card_frame2_";



		// For example, rarity 5 on a non-normal card gives "card_frame2_rare".
		string texName = cardName + frameName;



		// Reloads the frame only when its name changes, then unloads the textures the previous
		// name loaded.
		if (m_cardFrameTexName != texName)

		{

			m_frame.mainTexture = resourceManager.LoadImageFromResource("card", texName);

			m_frame.alphaTexture = resourceManager.LoadImageFromResource("card", texName + "_alpha");



			// Turning the widget off and on makes the new textures show.
			m_frame.gameObject.SetActive(false);

			m_frame.gameObject.SetActive(true);



			resourceManager.UnloadImageFromPool(m_cardFrameTexName);

			resourceManager.UnloadImageFromPool(m_cardFrameTexName + "_alpha");



			m_cardFrameTexName = texName;

		}



		m_nameTag.spriteName = "card_nametag_" + frameName;



		foreach(var star in m_starBg)

		{

			star.spriteName = "card_star_" + frameName + "_off";

		}



		for (int i = 0; i < m_star.Length; i++)

		{

			// Shows one star per rarity level; rarity 3 turns on the first three of the six.
			m_star[i].SetActive(i < cardInfo.rarity);

		}



		// Cards with no matching attribute keep white at power 1.
		Color mainColor = Color.white;

		Color lineColor = Color.white;

		float mainColorPower = 1;

		float lineColorPower = 1;



		if (cardInfo.attr == (int)AttrType.Earth)

		{

			m_attrCircle.spriteName = "ico_card_earth";

			mainColor = new Color(255/255f,209/255f,8/255f,1);

			mainColorPower = 1.4f;

			lineColor = new Color(255/255f,209/255f,8/255f,1);

			lineColorPower = 1.2f;

		}

		else if (cardInfo.attr == (int)AttrType.Fire)

		{

			m_attrCircle.spriteName = "ico_card_fire";

			mainColor = new Color(255/255f,44/255f,44/255f,1);

			mainColorPower = 1.3f;

			lineColor = new Color(223/255f,13/255f,13/255f,1);

			lineColorPower = 1;

		}

		else if (cardInfo.attr == (int)AttrType.Air)

		{

			m_attrCircle.spriteName = "ico_card_air";

			mainColor = new Color(11/255f,196/255f,49/255f,1);

			mainColorPower = 1.3f;

			lineColor = new Color(11/255f,196/255f,49/255f,1);

			lineColorPower = 1;

		}

		else if (cardInfo.attr == (int)AttrType.Water)

		{

			m_attrCircle.spriteName = "ico_card_water";

			mainColor = new Color(37/255f,174/255f,1,1);

			mainColorPower = 1.3f;

			lineColor = new Color(37/255f,174/255f,1,1);

			lineColorPower = 1;

		}



		m_attrLeft.color = mainColor;

		m_attrLeft.colorPower = mainColorPower;



		m_attrRight.color = mainColor;

		m_attrRight.colorPower = mainColorPower;



		m_attrMat.color = lineColor;

		m_attrMat.colorPower = lineColorPower;



		// The attribute material is hidden on normal cards and shown at a fixed size on others.
		m_attrMat.transform.localScale = (cardInfo.cardtype == (int)Enum.CardType.Normal) ? Vector3.zero : 

																				new Vector3(400,296,1);

		

		m_attrObj.transform.localScale = (cardInfo.attr == (int)AttrType.None) ? Vector3.zero : Vector3.one;



		// "Y" applies the prism shader, "G" grayscale, and any other value the plain transparent
		// shader. The active toggle after a direct shader change makes the widget show it.
		if (cardInfo.is_prism == "Y")

			Util.CardUtil.SetPrismShader(m_cardImg, true);

		else if (cardInfo.is_prism == "G")

		{

			m_cardImg.shader = Shader.Find("Unlit/Grayscale");

			SetActive(m_cardImg, false);

			SetActive(m_cardImg, true);

		}

		else

		{

			m_cardImg.shader = Shader.Find("Unlit/Transparent Colored");

			SetActive(m_cardImg, false);

			SetActive(m_cardImg, true);

		}

	}

}
