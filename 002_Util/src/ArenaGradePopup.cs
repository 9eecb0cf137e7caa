/*
 * Popup that explains four arena tiers, each with three sub-grade rows of title and description
 * labels. Set picks grade entries whose filename matches each tier icon's sprite name, taking the
 * first three matches in map order. SetSub writes each row's text, passing the previous grade so a
 * ranking range can start right after it. Start runs Set and then ShowPopup, and the close button
 * destroys the popup.
 */
using Info;
using System.Linq;
using UnityEngine;

public class ArenaGradePopup : PopupObject
{
	[SerializeField]
	private GameObject m_closeButton;
	[SerializeField]
	private UISprite m_platinumIcon;
	[SerializeField]
	private UILabel m_platinum3TitleLabel;
	[SerializeField]
	private UILabel m_platinum3DescriptionLabel;
	[SerializeField]
	private UILabel m_platinum2TitleLabel;
	[SerializeField]
	private UILabel m_platinum2DescriptionLabel;
	[SerializeField]
	private UILabel m_platinum1TitleLabel;
	[SerializeField]
	private UILabel m_platinum1DescriptionLabel;
	[SerializeField]
	private UISprite m_goldIcon;
	[SerializeField]
	private UILabel m_gold3TitleLabel;
	[SerializeField]
	private UILabel m_gold3DescriptionLabel;
	[SerializeField]
	private UILabel m_gold2TitleLabel;
	[SerializeField]
	private UILabel m_gold2DescriptionLabel;
	[SerializeField]
	private UILabel m_gold1TitleLabel;
	[SerializeField]
	private UILabel m_gold1DescriptionLabel;
	[SerializeField]
	private UISprite m_silverIcon;
	[SerializeField]
	private UILabel m_silver3TitleLabel;
	[SerializeField]
	private UILabel m_silver3DescriptionLabel;
	[SerializeField]
	private UILabel m_silver2TitleLabel;
	[SerializeField]
	private UILabel m_silver2DescriptionLabel;
	[SerializeField]
	private UILabel m_silver1TitleLabel;
	[SerializeField]
	private UILabel m_silver1DescriptionLabel;
	[SerializeField]
	private UISprite m_bronzeIcon;
	[SerializeField]
	private UILabel m_bronze3TitleLabel;
	[SerializeField]
	private UILabel m_bronze3DescriptionLabel;
	[SerializeField]
	private UILabel m_bronze2TitleLabel;
	[SerializeField]
	private UILabel m_bronze2DescriptionLabel;
	[SerializeField]
	private UILabel m_bronze1TitleLabel;
	[SerializeField]
	private UILabel m_bronze1DescriptionLabel;

	private void Awake()
	{
		BaseBehaviour.AddOnClick(this.m_closeButton, new UIEventListener.VoidDelegate(this.OnClick_closeButton));
	}

	private void Start()
	{
		this.Set();
		base.ShowPopup();
	}

	private void OnClick_closeButton(GameObject go)
	{
		popupManager.DestroyPopup(base.gameObject);
	}

	private void Set()
	{
		// Without infoManager, the labels keep their authored text.
		if (!infoManager)
		{
			return;
		}
		// The array order decides which match fills which row: the first match fills the "3"
		// labels, then "2", then "1".
		InfoArenaGrade[] array = infoManager.infoArenaGradeMap.ToValueArray();
		var enumerable = from info in array
		where info.filename == this.m_platinumIcon.spriteName
		select info;
		// ElementAtOrDefault gives null when fewer than three grades match, and SetSub then shows
		// "-" for that row.
		InfoArenaGrade infoArenaGrade = enumerable.ElementAtOrDefault(0);
		InfoArenaGrade infoArenaGrade2 = enumerable.ElementAtOrDefault(1);
		InfoArenaGrade infoArenaGrade3 = enumerable.ElementAtOrDefault(2);
		// The first row of each tier gets no previous grade, so its ranking range starts at 1.
		this.SetSub(infoArenaGrade, null, this.m_platinum3TitleLabel, this.m_platinum3DescriptionLabel);
		this.SetSub(infoArenaGrade2, infoArenaGrade, this.m_platinum2TitleLabel, this.m_platinum2DescriptionLabel);
		this.SetSub(infoArenaGrade3, infoArenaGrade2, this.m_platinum1TitleLabel, this.m_platinum1DescriptionLabel);
		var enumerable2 = from info in array
		where info.filename == this.m_goldIcon.spriteName
		select info;
		InfoArenaGrade infoArenaGrade4 = enumerable2.ElementAtOrDefault(0);
		InfoArenaGrade infoArenaGrade5 = enumerable2.ElementAtOrDefault(1);
		InfoArenaGrade infoArenaGrade6 = enumerable2.ElementAtOrDefault(2);
		this.SetSub(infoArenaGrade4, null, this.m_gold3TitleLabel, this.m_gold3DescriptionLabel);
		this.SetSub(infoArenaGrade5, infoArenaGrade4, this.m_gold2TitleLabel, this.m_gold2DescriptionLabel);
		this.SetSub(infoArenaGrade6, infoArenaGrade5, this.m_gold1TitleLabel, this.m_gold1DescriptionLabel);
		var enumerable3 = from info in array
		where info.filename == this.m_silverIcon.spriteName
		select info;
		InfoArenaGrade infoArenaGrade7 = enumerable3.ElementAtOrDefault(0);
		InfoArenaGrade infoArenaGrade8 = enumerable3.ElementAtOrDefault(1);
		InfoArenaGrade infoArenaGrade9 = enumerable3.ElementAtOrDefault(2);
		this.SetSub(infoArenaGrade7, null, this.m_silver3TitleLabel, this.m_silver3DescriptionLabel);
		this.SetSub(infoArenaGrade8, infoArenaGrade7, this.m_silver2TitleLabel, this.m_silver2DescriptionLabel);
		this.SetSub(infoArenaGrade9, infoArenaGrade8, this.m_silver1TitleLabel, this.m_silver1DescriptionLabel);
		var enumerable4 = from info in array
		where info.filename == this.m_bronzeIcon.spriteName
		select info;
		InfoArenaGrade infoArenaGrade10 = enumerable4.ElementAtOrDefault(0);
		InfoArenaGrade infoArenaGrade11 = enumerable4.ElementAtOrDefault(1);
		InfoArenaGrade infoArenaGrade12 = enumerable4.ElementAtOrDefault(2);
		this.SetSub(infoArenaGrade10, null, this.m_bronze3TitleLabel, this.m_bronze3DescriptionLabel);
		this.SetSub(infoArenaGrade11, infoArenaGrade10, this.m_bronze2TitleLabel, this.m_bronze2DescriptionLabel);
		this.SetSub(infoArenaGrade12, infoArenaGrade11, this.m_bronze1TitleLabel, this.m_bronze1DescriptionLabel);
	}

	private void SetSub(InfoArenaGrade infoArenaGrade, InfoArenaGrade infoPrev, UILabel titleLabel, UILabel descriptionLabel)
	{
		if (infoArenaGrade)
		{
			BaseBehaviour.SetLabelText(titleLabel, infoArenaGrade.title, new object[0]);
			// Example: previous rank 10 and this rank 30 format ARENA_GRADE_RANKING with 11 and
			// 30. With no previous grade, it gets 1 and 30.
			if (infoArenaGrade.rank > 0)
			{
				int arg = infoPrev ? (infoPrev.rank + 1) : 1;
				int rank = infoArenaGrade.rank;
				BaseBehaviour.SetLabelText(descriptionLabel, BaseBehaviour.FormatScript(Script.ARENA_GRADE_RANKING, new object[]
				{
					arg,
					rank
				}), new object[0]);
			}
			else
			{
				// A rank of zero or less uses the rank_ratio value instead of a ranking range.
				BaseBehaviour.SetLabelText(descriptionLabel, BaseBehaviour.FormatScript(Script.ARENA_GRADE_RATIO, new object[]
				{
					infoArenaGrade.rank_ratio
				}), new object[0]);
			}
		}
		else
		{
			// A missing grade shows "-" in both labels.
			BaseBehaviour.SetLabelText(titleLabel, "-", new object[0]);
			BaseBehaviour.SetLabelText(descriptionLabel, "-", new object[0]);
		}
	}
}
