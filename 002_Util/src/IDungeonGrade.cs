/*
 * Shows the grade badge for one phase of an infinite dungeon. ShowGrade looks up the phase entry
 * by the dungeon's phase serial and the grade number, then fills the name, thumbnail, phase number
 * and colors, all from that one entry. A null entry is drawn as no grade, with the placeholder
 * texture, phase "0" and bronze styling. ChangeGrade plays a change effect and redraws after a
 * fixed delay.
 */
using System;
using UnityEngine;

public class IDungeonGrade : BaseBehaviour
{
    [SerializeField]
    private UISprite m_gradeNameBg;

    [SerializeField]
    private UILabel m_gradeNameLabel;

    [SerializeField]
    private UITexture m_gradeTexture;

    [SerializeField]
    private GameObject m_bronzeFrame;

    [SerializeField]
    private GameObject m_silverFrame;

    [SerializeField]
    private GameObject m_goldFrame;

    [SerializeField]
    private UISprite m_phaseBg;

    [SerializeField]
    private UILabel m_phaseLabel;

    private Info.InfoInfiniteDungeonPhase m_iidp;


    private readonly Color BRONZE_BG_COLOR = new Color(197 / 255.0f, 119 / 255.0f, 81 / 255.0f);
    private readonly Color BRONZE_LABEL_COLOR = new Color(1, 186 / 255.0f, 150 / 255.0f);

    private readonly Color SILVER_BG_COLOR = new Color(148 / 255.0f, 148 / 255.0f, 148 / 255.0f);
    private readonly Color SILVER_LABEL_COLOR = new Color(208 / 255.0f, 208 / 255.0f, 208 / 255.0f);

    private readonly Color GOLD_BG_COLOR = new Color(242 / 255.0f, 143 / 255.0f, 42 / 255.0f);
    private readonly Color GOLD_LABEL_COLOR = new Color(254 / 255.0f, 190 / 255.0f, 48 / 255.0f);


    public void ShowGrade(Info.InfoInfiniteDungeon iid, int gradeNumber)
    {
        if (iid != null)
        {
            // With no dungeon given, the current infinite dungeon's phase serial is used. The set
            // steps below treat a null entry as no grade.
            m_iidp = infoManager.infoInfiniteDungeonPhaseMap[iid.iidpsn][gradeNumber];
        }
        else
        {
            m_iidp = infoManager.infoInfiniteDungeonPhaseMap[Util.DungeonUtil.GetInfiniteDungeon().iidpsn][gradeNumber];
        }

        SetName();
        SetThumbnail();
        SetPhase(gradeNumber);
        SetColor();
    }

    private void SetName()
    {
        if (m_iidp != null)
        {
            // The name is the title of the rank card the phase points to. If that card is null,
            // the label keeps its previous text.
            Info.InfoCard infoCard = infoManager.infoCardMap[m_iidp.rank_icsn];

            if (infoCard != null)
            {
                m_gradeNameLabel.text = infoCard.title;
            }
        }
        else
        {
            m_gradeNameLabel.text = GetScript("INFINITE_NO_GRADE");
        }
    }

    private void SetThumbnail()
    {
        SetActive(m_gradeTexture, false);

        if (m_iidp != null)
        {
            resourceManager.SetCardThumbnail2Image(m_gradeTexture, m_iidp.rank_icsn, (string filename, bool bSuccess) =>
            {
                SetActive(m_gradeTexture, bSuccess);
            });
        }
        else
        {
            // Without a phase entry, a local placeholder image is shown right away instead of an
            // asynchronous card thumbnail.
            Texture2D texture2D = Resources.Load("Image/bg_grade_none") as Texture2D;
            m_gradeTexture.mainTexture = texture2D;
            m_gradeTexture.gameObject.SetActive(true);
        }
    }

    private void SetPhase(int gradeNumber)
    {
        if (m_iidp != null)
        {
            m_phaseLabel.text = (gradeNumber).ToString();
        }
        else
        {
            m_phaseLabel.text = "0";
        }
    }

    private void SetColor()
    {
        Color labelColor = Color.white;
        Color spriteColor = Color.white;

        bool bronzeFrame = false;
        bool silverFrame = false;
        bool goldFrame = false;

        // A null entry or a bronze grade gets bronze styling. Silver and gold get their own colors
        // and frame. Any other grade keeps white colors with every frame hidden.
        if (m_iidp == null || m_iidp.rank_grade == (int)Enum.Rank.Grade.BRONZE)
        {
            labelColor = BRONZE_LABEL_COLOR;
            spriteColor = BRONZE_BG_COLOR;
            bronzeFrame = true;
        }
        else if (m_iidp.rank_grade == (int)Enum.Rank.Grade.SILVER)
        {
            labelColor = SILVER_LABEL_COLOR;
            spriteColor = SILVER_BG_COLOR;
            silverFrame = true;
        }
        else if (m_iidp.rank_grade == (int)Enum.Rank.Grade.GOLD)
        {
            labelColor = GOLD_LABEL_COLOR;
            spriteColor = GOLD_BG_COLOR;
            goldFrame = true;
        }


        m_gradeNameBg.color = spriteColor;
        m_phaseBg.color = spriteColor;

        m_gradeNameLabel.color = labelColor;

        m_bronzeFrame.SetActive(bronzeFrame);
        m_silverFrame.SetActive(silverFrame);
        m_goldFrame.SetActive(goldFrame);
    }

    public void ChangeGrade(Info.InfoInfiniteDungeon iid, int gradeNumber)
    {
        GameObject go = PrefabManager.LoadUIEffect(gameObject, PrefabManager.UIEffect.Dungeon_ChangeGradeEffect);
        float duration = PrefabManager.GetEffectDuration(go);

        // The badge is redrawn after 0.8 s, partway into the change effect.
        SetTimeout(0.8f, () => {
            ShowGrade(iid, gradeNumber);
        });
    }
}
