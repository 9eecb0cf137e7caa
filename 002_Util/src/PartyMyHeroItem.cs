/*
 * Shows one of the player's own heroes in the party screen: thumbnail, name, fight power,
 * experience bar and percentage, and a new badge. Setup stores the character and click callback
 * and fills the view through SetupData; a click on the item or its thumbnail goes to that
 * callback. Unlike the friend entry, selectable and disable are set only from outside, and
 * CheckDisable fades every label, including ones the friend entry skips.
 */
using UnityEngine;


using Info;
using Data;
using Util;

public class PartyMyHeroItem : BaseBehaviour
{

	[SerializeField]
	private GameObject m_charThumbPosition = null;
    [SerializeField]
    private GameObject m_badge = null;
	[SerializeField]
	private UILabel m_charNameLabel = null;
	[SerializeField]
	private UILabel m_myFightPower = null;
	[SerializeField]
	private UILabel m_expLabel = null;
	[SerializeField]
	private UISlider m_expBar = null;
	[SerializeField]
	private GameObject m_selectSprite = null;

	private Character m_character = null;
	public Character character { get { return m_character; } }

    private int m_fightPower = 0;
    public int fightPower { get { return m_fightPower; } }

	private UIEventListener.VoidDelegate m_onClickThumb = null;

    private bool m_selectable = false;
    public bool selectable { get { return m_selectable; }
        set{ m_selectable = value; }}
    private bool m_disable = false;
    public bool disable { get { return m_disable; }
        set{ m_disable = value; }}

    private bool m_isSelected = false;

    void Awake()
    {
        AddOnClick(this.gameObject, OnClickItem);
    }

	public void Setup(Character character, UIEventListener.VoidDelegate onClickAddButton)
	{
		m_character = character;
		m_onClickThumb = onClickAddButton;
		SetupData();
	}

	private void OnClickItem(GameObject go)
	{
		if (m_onClickThumb != null)
			m_onClickThumb.Invoke(go);
	}

	private void SetupData()
	{
		// A null character leaves the previous display untouched.
		if (m_character == null)
			return;

		// The thumbnail prefab is loaded once and reused when Setup runs again on the same item.
		var characterThumbnail = m_charThumbPosition.GetComponentInChildren<CharacterThumbnail>();
        if (characterThumbnail == null)
        {
            characterThumbnail = PrefabManager.LoadPrefab(m_charThumbPosition, PrefabManager.Prefab.Character_CharacterThumbnail)
            .GetComponent<CharacterThumbnail>();
            characterThumbnail.InitUI(this.gameObject, (go) =>
            {
                OnClickItem(this.gameObject);
            });
        }

		InfoCharacter characterInfo = null;
        infoManager.infoCharacterMap.TryGetValue(m_character.ihsn, out characterInfo);
        // If the character id has no info entry, the name, fight power, experience and badge keep
        // their earlier values.
        if (characterInfo == null)
             return;
        
        SetLabelText(m_charNameLabel, characterInfo.name);

		characterThumbnail.SetHero(m_character, dataManager.myUser.arena_iagsn, dataManager.GetUSN(), false, false);

        m_fightPower = CharacterUtil.GetFightPower(m_character);
        m_myFightPower.text = Formatter.Currency(m_fightPower);

        // The ratio drives the slider directly and is shown with N0 rounding, so 0.456 reads 46%.
        float expRatio = CharacterUtil.GetExpRatio(m_character);
        SetSliderValue(m_expBar, expRatio);
        m_expLabel.text = string.Format("{0:N0}%", expRatio * 100.0f);
        
        ShowBadge();
	}

    public void CheckDisable(){
        var sprites = this.gameObject.GetComponentsInChildren<UISprite>(true);
        var labels = this.gameObject.GetComponentsInChildren<UILabel>(true);
        var textures = this.gameObject.GetComponentsInChildren<UITexture>(true);
        
        // Heroes that are not selectable are tinted grey at 150/255 and faded to alpha 153/255;
        // only the selection sprite is exempt, and every label, including the name, is faded.
        Color c = m_selectable ? Color.white : new Color(150f / 255f, 150f / 255f, 150f / 255f);
        float a = m_selectable ? 255f/255f : 153f/255f;

        foreach(UISprite s in sprites){
            if(s == m_selectSprite.GetComponent<UISprite>()){
                continue;
            }
            s.color = c;
        }
        foreach(UILabel l in labels){
            l.alpha = a;
        }
        foreach(UITexture t in textures){
            t.alpha = a;
        }
    }

    /// <summary>
    /// The badge shows while the PlayerPrefs key built from the user's USN and the hero's IHGSN
    /// reads 0, which is also what GetInt returns when the key has never been written; storing any
    /// other value there hides it.
    /// </summary>
    public void ShowBadge()
    {
        if (m_character == null)
            return;

        //Party에 캐릭터 추가 했는지 여부
        bool isNew = PlayerPrefs.GetInt(string.Format("Party_include_{0}_{1}", dataManager.GetUSN(), Util.HeroUtil.GetIHGSN(this.m_character.ihsn))) == 0;
        m_badge.SetActive(isNew);
    }

    /// <summary>
    /// Toggles only the highlight sprite and leaves selectable and disable unchanged.
    /// </summary>
    public void SetSelect(bool isSelected)
    {
        m_isSelected = isSelected;
        SetActive(m_selectSprite, m_isSelected);
    }
}
