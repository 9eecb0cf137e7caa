/*
 * Full-screen chapter title card: Awake sizes two backgrounds from the UI corner anchors, and
 * ShowTitle fills the text, fades in, waits, fades out and destroys the popup.
 */
using UnityEngine;

public class StoryTitlePopup : PopupObject
{
    [SerializeField]
    UILabel m_titleLabel;
    [SerializeField]
    UILabel m_chapterLabel;
    [SerializeField]
    GameObject m_bg1;
    [SerializeField]
    GameObject m_bg2;

    void Awake()
    {
        ShowPopup();
        // The outer background is 6 units larger than the screen span and the inner one 8 smaller:
        // a width of 960 gives 966 and 952.
        m_bg1.transform.localScale = new Vector3(uiManager.topRight.localPosition.x - uiManager.bottomLeft.localPosition.x + 6.0F,
                                                 uiManager.topRight.localPosition.y - uiManager.bottomLeft.localPosition.y + 6.0F, 1);
        m_bg2.transform.localScale = new Vector3(uiManager.topRight.localPosition.x - uiManager.bottomLeft.localPosition.x - 8.0F,
                                                 uiManager.topRight.localPosition.y - uiManager.bottomLeft.localPosition.y - 8.0F, 1);
    }

    public void ShowTitle(string title, int chapter)
    {
        m_titleLabel.text = title;
        m_chapterLabel.text = FormatScript("STORY_CHAPTER", chapter.ToString());

        BaseBehaviour.TweenAlphaChildrenFrom(this.gameObject, 0.3f, 0.0f, UITweener.Method.Linear, true);

        this.gameObject.SetActive(true);
        // fade out after 1.5 seconds
        SetTimeout(1.5f, () =>
        {
            BaseBehaviour.TweenAlphaChildren(this.gameObject, 0.3f, 0.0f, UITweener.Method.Linear, true);
            // Destroyed after the 0.3-second fade-out, so the title stays for about 1.8 seconds in
            // all.
            SetTimeout(0.3f, () =>
            {
                popupManager.DestroyPopup(this.gameObject);
            });
        });
    }

    /// <summary>
    /// The shortcut key does not close the title card; it opens the game's close popup instead.
    /// </summary>
    public override void CloseByShortcutKey()
    {
        gameManager.ShowClosePopup();
    }
}
