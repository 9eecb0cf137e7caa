/*
 * Runs the loading preview with a background, a loading panel and a progress bar. A forward Play
 * picks a random loading record whose hero-level range contains the player's highest hero level.
 * It builds either a card panel or a help panel, collects texture names, and starts a coroutine
 * that fades in and animates the bar to a small random value. During loading, SetupLoadingLength
 * splits the remaining distance to a point between 0.8 and 0.9 into equal steps, and each Progress
 * call adds one step. A reverse Play animates the bar to 1, fades out, unloads the background
 * texture, destroys the panel and deactivates the object. It relies on m_textureName and
 * m_loadingObject set by the forward call.
 */
using System;
using System.Linq;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class CoverUI_PreviewCard : BaseBehaviour
{
	/// <summary>
	/// Play subtracts this from the total, so the fade plus the bar animation fill the whole
	/// duration. For example, 1.0 gives a 0.8 s bar animation and a 0.2 s fade.
	/// </summary>
	private const float fadeDuration = 0.20f;

	#region serialize fields
	[SerializeField]
	private UITexture m_fadeCover = null;

	[SerializeField]
	private UITexture m_background = null;

	[SerializeField]
	private UISlider m_progressBar = null;
	#endregion
	
    private GameObject m_loadingObject = null;

    private float m_step = 0f;
	private string m_textureName = string.Empty;

    public List<string> Play(float duration, bool forward)
    {
		duration -= fadeDuration;
		var textureNameList = new List<string>();
        if (forward)
        {
            int level = Util.CharacterUtil.GetMaxHeroLevel();
           
			var infoLoadingList =  infoManager.infoLoadingMap.Values.Where(
                                                                info => (info.hero_level_min <= level && level <= info.hero_level_max));
			
            // If no record matches, Range(0, 0) gives 0 and ElementAtOrDefault gives the default.
            // No panel is built, but the bar is still reset and the coroutine still runs.
            int randomLoadingIdx = UnityEngine.Random.Range(0, infoLoadingList.Count());
			var infoLoading = infoLoadingList.ElementAtOrDefault(randomLoadingIdx);

   			if(infoLoading)
			{
				// Only loadcat 1 (card) and 2 (help) build a panel; other values leave the list
				// empty.
				if (infoLoading.loadcat == 1)
	            {
		            textureNameList = SetupCardLoading(infoLoading);
	            }
	            else if (infoLoading.loadcat == 2)
	            {
	                textureNameList = SetupHelpLoading(infoLoading);
	            }
			}

            m_progressBar.sliderValue = 0f;
        }
		

		StartCoroutine(ProgressCardPreview(duration, forward, fadeDuration));

		return textureNameList;
    }

    private List<string> SetupCardLoading(Info.InfoLoading infoLoading)
    {
		var textureNameList = new List<string>();

		m_loadingObject = PrefabManager.LoadPrefab(gameObject, PrefabManager.Prefab.Loading_CardLoading);

		textureNameList = m_loadingObject.GetComponent<CardLoadingUI>().SetLoading(infoLoading);
		
		// The background name comes from the card's lower-cased attribute, giving "bg_loading_"
		// followed by that attribute. It is stored so reverse cleanup unloads the same texture.
		string attrType = infoManager.infoCardMap[infoLoading.icsn].attrtype.ToString().ToLower();
        m_textureName = string.Format("bg_loading_{0}", attrType);

        m_background.mainTexture = resourceManager.LoadImageFromResource("loading", m_textureName);
        m_background.color = Color.white;
        m_background.colorPower = 1;

		return textureNameList;
    }

	private List<string> SetupHelpLoading(Info.InfoLoading infoLoading)
	{
		// The prefab enum member is found by name from icsn. Enum.Parse throws ArgumentException
		// if no member has that name.
		PrefabManager.Prefab helpLoadingPrefab = (PrefabManager.Prefab)System.Enum.Parse(typeof(PrefabManager.Prefab), "Loading_HelpLoading" + infoLoading.icsn.ToString());
		m_loadingObject = PrefabManager.LoadPrefab(gameObject, helpLoadingPrefab);

		SetHelpBackground(infoLoading.icsn);

		return GetHelpTextureList(infoLoading.icsn);
	}
	
	private void Fade(float duration, bool forward)
	{
        // Forward fades the cover from opaque to clear, revealing the preview. Reverse fades it
        // back to opaque.
        float fromAlpha = forward ?  1 : 0;
        float toAlpha = forward ?  0 : 1;

        m_fadeCover.alpha = fromAlpha;
		TweenAlpha.Begin(m_fadeCover.cachedGameObject, duration, toAlpha);
	}
	
    private IEnumerator ProgressCardPreview(float duration, bool forward, float fadeDuration)
    {
        if (forward)
        {
            Fade(fadeDuration, forward);
            yield return new WaitForSeconds(fadeDuration);
		}

       // Builds rising progress points from the start value to the end with random increments of
       // 0.05 to 0.2, each clamped to the end, then appends the end. For example, start 0, end
       // 0.17 and steps of 0.12 and 0.1 give [0, 0.12, 0.17, 0.17].
       List<float> randomProgressList = new List<float>();
       float randomProgress = forward ? 0.0f : m_progressBar.sliderValue;
       float randomProgressEnd = forward ? UnityEngine.Random.Range(0.15f, fadeDuration) : 1.0f;

       while (randomProgress < randomProgressEnd)
       {
           randomProgressList.Add(randomProgress);
            randomProgress += UnityEngine.Random.Range(0.05f, fadeDuration);
            randomProgress = Mathf.Min(randomProgress, randomProgressEnd);
        }
       randomProgressList.Add(randomProgressEnd);

        AnimationCurve curve = new AnimationCurve();
        // Keys are spaced evenly over the duration. Four points over 0.8 s sit at 0, 0.267, 0.533
        // and 0.8, so the bar moves in uneven bursts.
        int max = randomProgressList.Count - 1;
        for (int i = 0; i <= max; i++)
        {
            randomProgress = randomProgressList[i];
            curve.AddKey(duration * i / max, randomProgress);
        }

        float startTime = Time.time;
        float deltaTime;

		// The do-while samples the curve at least once and updates the bar at the end of each
		// frame until the duration has elapsed.
		do
		{
			deltaTime = Time.time - startTime;
			float progress = curve.Evaluate(deltaTime);
			SetSliderValue(m_progressBar, progress);
			yield return ConstWaitForEndOfFrame;
		}
		while (deltaTime < duration);

        // The last frame's sample can fall short of the end, so the bar is set to the exact end
        // value.
        SetSliderValue(m_progressBar, randomProgressEnd);
		
		if (!forward)
        {
			Fade(fadeDuration, forward);
			yield return new WaitForSeconds(fadeDuration);

            // Cleanup runs only after the fade-out has fully covered the panel.
            m_background.mainTexture = null;
            resourceManager.UnloadImageFromPool(m_textureName);

			Destroy(m_loadingObject);
			m_loadingObject = null;
            
            gameObject.SetActive(false);
		}
    }

    /// <summary>
    /// Splits the distance from the current bar value to a random target into step equal parts. For
    /// example, current 0.17, target 0.85 and 4 steps give 0.17 per Progress call.
    /// </summary>
    public void SetupLoadingLength(int step)
    {
        float endBar = UnityEngine.Random.Range(0.8f, 0.9f);
        float curBar = m_progressBar.sliderValue;

        m_step = (endBar - curBar) / step;
    }

    public void Progress()
    {
        float progressValue = m_progressBar.sliderValue + m_step;

       // The bar only moves forward; a step that is not positive leaves it unchanged.
       if (progressValue > m_progressBar.sliderValue)
        {
            m_progressBar.sliderValue = progressValue;
        }
    }

	/// <summary>
	/// Each help index 1 to 7 picks a resource folder, a texture name and a tint, while colorPower
	/// stays 1. m_textureName is kept for unloading on reverse.
	/// </summary>
	private void SetHelpBackground(int helpIndex)
	{
		string folderName = string.Empty;
		Color bgColor = Color.white;
		float colorPower = 1.0f;

		if (helpIndex == 1)
		{
			folderName = "loading";
			m_textureName = "bg_loading_card";
			bgColor = new Color(184 / 255.0f, 184 / 255.0f, 0 / 255.0f, 1);
		}
		else if (helpIndex == 2)
		{
			folderName = "loading";
			m_textureName = "bg_loading_card";
			bgColor = new Color(88 / 255.0f, 146 / 255.0f, 158 / 255.0f, 1);
		}
		else if (helpIndex == 3)
		{
			folderName = "loading";
			m_textureName = "bg_loading_card";
			bgColor = new Color(188 / 255.0f, 188 / 255.0f, 188 / 255.0f, 1);
		}
		else if (helpIndex == 4)
		{
			folderName = "loading";
			m_textureName = "bg_loading_card";
			bgColor = new Color(161 / 255.0f, 161 / 255.0f, 161 / 255.0f, 1);
		}
		else if (helpIndex == 5)
		{
			folderName = "loading";
			m_textureName = "bg_loading_dungeon";
			bgColor = new Color(154/255.0f, 220 / 255.0f, 1.0f, 1);
		}
		else if (helpIndex == 6)
		{
			folderName = "worldmap";
			m_textureName = "worldmap_01";
			bgColor = new Color(112 / 255.0f, 112 / 255.0f, 112 / 255.0f, 1);
		}
		else if (helpIndex == 7)
		{
			folderName = "loading";
			m_textureName = "bg_loading_card";
			bgColor = new Color(161 / 255.0f, 161 / 255.0f, 161 / 255.0f, 1);
		}

		m_background.mainTexture = resourceManager.LoadImageFromResource(folderName, m_textureName);
		m_background.color = bgColor;
		m_background.colorPower = colorPower;
	}

	/// <summary>
	/// Lists the textures each help panel needs, taken from fixed card, character and skill records
	/// or literal file names. It mirrors the index choice in SetHelpBackground.
	/// </summary>
	private List<string> GetHelpTextureList(int helpIndex)
	{
		var textureNameList = new List<string>();

		if (helpIndex == 1)
		{
			var info = infoManager.infoCardMap[1034];
			textureNameList.Add(info.filename);
			textureNameList.Add(Util.CardUtil.GetCardThumbnailName(info.filename));
		}
		else if (helpIndex == 2)
		{
			var infoCharacter = infoManager.infoCharacterMap[4];
			textureNameList.Add(infoManager.infoSkillMap[infoCharacter.ultimate_issn].thumbnail);
			textureNameList.Add(infoManager.infoSkillMap[infoCharacter.passive_issn].thumbnail);
		}
		else if (helpIndex == 3)
		{
			var info = infoManager.infoCardMap[2107];
			textureNameList.Add(info.filename);
			textureNameList.Add(Util.CardUtil.GetCardThumbnailName(info.filename));

			info = infoManager.infoCardMap[5067];
			textureNameList.Add(Util.CardUtil.GetCardThumbnailName(info.filename));
			
			info = infoManager.infoCardMap[5035];
			textureNameList.Add(Util.CardUtil.GetCardThumbnailName(info.filename));
			
			info = infoManager.infoCardMap[5031];
			textureNameList.Add(Util.CardUtil.GetCardThumbnailName(info.filename));
			
			info = infoManager.infoCardMap[5047];
			textureNameList.Add(Util.CardUtil.GetCardThumbnailName(info.filename));
			
			info = infoManager.infoCardMap[5086];
			textureNameList.Add(Util.CardUtil.GetCardThumbnailName(info.filename));
			
			info = infoManager.infoCardMap[3107];
			textureNameList.Add(Util.CardUtil.GetCardThumbnailName(info.filename));
		}
		else if (helpIndex == 4)
		{
			var info = infoManager.infoCardMap[1005];
			textureNameList.Add(Util.CardUtil.GetCardThumbnailName(info.filename));
			
			info = infoManager.infoCardMap[1022];
			textureNameList.Add(Util.CardUtil.GetCardThumbnailName(info.filename));
			
			info = infoManager.infoCardMap[1033];
			textureNameList.Add(Util.CardUtil.GetCardThumbnailName(info.filename));
		}
		else if (helpIndex == 5)
		{
			textureNameList.Add("dungeon_str5_air.png");
			textureNameList.Add("dungeon_sprout3_water.png");
		}
		else if (helpIndex == 6)
		{
			textureNameList.Add("itemthumb_item_sscharge06.png");
		}
		else if (helpIndex == 7)
		{
			var info = infoManager.infoCardMap[5079];
			textureNameList.Add(Util.CardUtil.GetCardThumbnailName(info.filename));
			
			info = infoManager.infoCardMap[5085];
			textureNameList.Add(Util.CardUtil.GetCardThumbnailName(info.filename));
			
			info = infoManager.infoCardMap[5083];
			textureNameList.Add(Util.CardUtil.GetCardThumbnailName(info.filename));
		}

		return textureNameList;
	}
	
}
