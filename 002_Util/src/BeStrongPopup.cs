/*
 * Popup that suggests one way to grow stronger and can jump to the matching screen. Awake picks a
 * content number at random: 0 to 2, or 0 to 3 once the highest hero level reaches a menu's open
 * level. That number selects which content object is shown, the text key and the screen that any
 * guide button opens. An NPC texture is loaded when the popup shows, and OnDestroy unloads it by
 * its stored name.
 */
using UnityEngine;
using System;

//==============================================================================
//
/**
@file		BeStrongPopup.cs
@brief		ベストトレーニング案内ポップアップ
@data		2013/xx/xx
*/
//==============================================================================

public class BeStrongPopup : PopupObject {

    //-----------------------------------------
    /** @brief  コンテンツオブジェクト（ベストトレ案内の方法の４パターン） */
    [SerializeField]
    private GameObject[] m_contents = new GameObject[4];
    //-----------------------------------------
    /** @brief  NPCのテクスチャ */
    [SerializeField]
    private UITexture m_npcTexture = null;
    //-----------------------------------------
    /** @brief  誘導ボタンオブジェクト */
    [SerializeField]
    private GameObject[] m_GoBtns = new GameObject[4];
    //-----------------------------------------
    /** @brief  次へボタン */
    [SerializeField]
    private GameObject m_nextBtn = null;
    //-----------------------------------------
    /** @brief  説明文ラベル */
    [SerializeField]
    private UILabel m_mainTextLabel = null;

    //-----------------------------------------
    /** @brief  テクスチャ名 */
    private string m_textureName = string.Empty;
    //-----------------------------------------
    /** @brief  コンテンツ番号 */
    private int m_contentNumber = 0;
    //-----------------------------------------
    //-----------------------------------------

    void Awake() {
        // 表示コンテンツ番号を取得
        if (Util.CharacterUtil.GetMaxHeroLevel() < infoManager.infoMenuMap[22].open_lv) // 22:戦力アップ
        {
            // Random.Range with int arguments excludes the upper bound, so this branch yields 0, 1
            // or 2 and never picks content 3.
            m_contentNumber = UnityEngine.Random.Range(0, 3); // ガチャ、ドリカム、絆　　
            
        }
        else
        {
            m_contentNumber = UnityEngine.Random.Range(0, 4); // ガチャ、ドリカム、絆、戦力
        }
        // 誘導ボタンにEventHandlerセット
        AddOnClick(m_GoBtns[0], OnClickGoBtn);
        // All four guide buttons share one handler, which acts on the stored content number rather
        // than on the tapped button.
        AddOnClick(m_GoBtns[1], OnClickGoBtn);
        AddOnClick(m_GoBtns[2], OnClickGoBtn);
        AddOnClick(m_GoBtns[3], OnClickGoBtn);
        // 次へボタンにEventHandlerセット
        AddOnClick(m_nextBtn, OnClickClose);
        //---------------------
        ShowUI();
        ShowPopup();
    }
    //-----------------------------------------
    /**
    @brief		誘導ボタン　クリックイベント
    @data		2013/xx/xx
    */
    //-----------------------------------------
    private void OnClickGoBtn(GameObject go) {
        // Every guide button is disabled first so another tap cannot start a second OpenUI.
        m_GoBtns[0].GetComponent<UIImageButton>().isEnabled = false;
        m_GoBtns[1].GetComponent<UIImageButton>().isEnabled = false;
        m_GoBtns[2].GetComponent<UIImageButton>().isEnabled = false;
        m_GoBtns[3].GetComponent<UIImageButton>().isEnabled = false;

        UIManager.State state = UIManager.State.None;
        // Content 0 opens the gacha screen, 1 and 3 both open card composition in the modes set
        // below, and 2 opens the character screen.
        if (m_contentNumber == 0) {
            state = UIManager.State.GachaMain;
        } else if (m_contentNumber == 1 || m_contentNumber == 3) {
            state = UIManager.State.CardComposition;
        } else if (m_contentNumber == 2) {
            state = UIManager.State.CharacterMain;
        }

        uiManager.OpenUI(state, UIManager.Effect.Cloud,
            (GameObject obj) => {
                if (m_contentNumber == 1) {
                    obj.GetComponent<CardCompositionUI>().SetMode(CardCompositionUI.COMP_MODE.CM_GROWTH);
                }
                else if (m_contentNumber == 3) {
                    obj.GetComponent<CardCompositionUI>().SetMode(CardCompositionUI.COMP_MODE.CM_STRENGTHEN);
                }
                // The popups are destroyed only after the new screen object has been passed to
                // this callback.
                popupManager.DestroyAllPopup();
        },
            (GameObject obj) => {
            }
        );
    }
    //-----------------------------------------
    /**
    @brief		表示
    @data		2013/xx/xx
    */
    //-----------------------------------------
    private void ShowUI() {
        SetNPC();
        SetContents();
    }
    //-----------------------------------------
    /**
    @brief		NPCを表示
    @data		2013/xx/xx
    */
    //-----------------------------------------
    private void SetNPC() {
        // UITextureを非表示
        m_npcTexture.gameObject.SetActive(false);

        // NPC情報読み込み
        Info.InfoNPC infoNPC = infoManager.infoNPCMap[101]; // 101:タイコーン
        if (infoNPC == null) {
            return;
        }
        // The texture name is the NPC file name plus "_1", with a matching "_alpha" image; the
        // name is kept so OnDestroy can unload both.
        m_textureName = infoNPC.filename + "_1";
        Texture2D texture = resourceManager.LoadImageFromResource("npc", m_textureName);
        Texture2D alphaTexture = resourceManager.LoadImageFromResource("npc", m_textureName + "_alpha");
        m_npcTexture.mainTexture = texture;
        m_npcTexture.alphaTexture = alphaTexture;
        // The negative x scale mirrors the image horizontally, and the x position is negated to
        // match.
        m_npcTexture.transform.localScale = new Vector3(-infoNPC.width, infoNPC.height , 1.0f);
        m_npcTexture.transform.localPosition = new Vector3(-infoNPC.posx, infoNPC.posy, 1.0f);

        // テクスチャ表示
        m_npcTexture.gameObject.SetActive(true);
    }

	//-----------------------------------------
	/**
	@brief		コンテンツの表示
	@data		2013/xx/xx
	*/
	//-----------------------------------------
	private void SetContents() {
        // The text key is BESTRONG_TEXT_ followed by the number, for example BESTRONG_TEXT_2 for
        // content 2.
        m_mainTextLabel.text = GetScript("BESTRONG_TEXT_" + m_contentNumber.ToString());
        // Only the chosen content stays active. The loop follows the array length, so a number
        // past its end leaves every content hidden.
        for (int i = 0; i < m_contents.Length; i++) {
            m_contents[i].SetActive(i == m_contentNumber);
        }
    }

    //-----------------------------------------
    /**
    @brief		OnDestroy
    @data		2013/xx/xx
    */
    //-----------------------------------------
    void OnDestroy() {
        // NPCテクスチャの削除
        resourceManager.UnloadImageFromPool(m_textureName);
        resourceManager.UnloadImageFromPool(m_textureName + "_alpha");
    }
}
