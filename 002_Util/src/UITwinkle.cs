#region using

using UnityEngine;

#endregion

/// <summary>
/// UITextureなりUISpriteなり、
/// UIWidgetの派生クラスからcolor用のTweenをかける。
///
/// 使いたいGameObject側にUITwinkleをAdd
/// （AddComponentでAddしてもコンポーネント間の依存は解決してくれる）
/// 
/// そのGameObjectのcolorにTweenが大量に渡ってしまう
/// ことを防止・また目に見えて至極邪魔なので色の切り替えがわかるようにする。
/// 
/// 切り替わったタイミングに渡っているColorにどのくらいcolorTweenがしてあるかの情報を受け渡して
/// Colorを作成・shaderのAddress方式みたいな感じにしたかったので消す前に渡した色情報を演算して同期しといた
/// </summary>
[RequireComponent(typeof(UIWidget))]
[AddComponentMenu("NGUI/Twinkle Widget")]
public class UITwinkle : MonoBehaviour
{
    #region var

    #region select color

    /// <summary>
    /// colors
    /// </summary>
    public Color[] colors = new Color[] { Color.white, Color.white};

    /// <summary>
    /// colors index
    /// </summary>
    private int m_colorIndex;

    /// <summary>
    /// 色切り替えの時間
    /// </summary>
    public float[] timeGaps = new float[] { 0.5f };

    /// <summary>
    /// timeGaps index
    /// </summary>
    private int m_timeGapIndex;

    /// <summary>
    /// 対象のWidget
    /// </summary>
    private UIWidget m_widget;

    #endregion

    #endregion

    #region get

    /// <summary>
    /// UITwinkleのコンポーネントを取得(Add)
    /// </summary>
    public static UITwinkle Get(Component component)
    {
        if (!component) return null;
        return Get(component.gameObject);
    }

    /// <summary>
    /// UITwinkleのコンポーネントを取得(Add)
    /// </summary>
    public static UITwinkle Get(GameObject go)
    {
        if (!go) return null;
        // Reuses an existing UITwinkle, or adds one if there is none.
        var twinkle = go.GetComponent<UITwinkle>();
        return twinkle ? twinkle : go.AddComponent<UITwinkle>();
    }

    #endregion

    #region property

    /// <summary>
    /// colors index
    /// </summary>
    public int colorIndex
    {
        get
        {
            return m_colorIndex;
        }
    }

    /// <summary>
    /// timeGaps index
    /// </summary>
    public int timeGapindex
    {
        get
        {
            return m_timeGapIndex;
        }
    }

    #endregion

    #region function

    /// <summary>
    /// OnEnableで呼び出す初期化系
    /// </summary>
    private void OnEnable()
    {
        m_widget = GetComponent<UIWidget>();
        // Starts on colors[0] and tweens next toward colors[1], so the first frame matches the
        // first colour; an empty array throws here.
        m_widget.color = colors[0];
        m_colorIndex = 1;
        m_timeGapIndex = 0;
        // A null tweener only starts the chain; later calls arrive through callWhenFinished.
        AddColorTween(null);
    }

    /// <summary>
    /// 新たにColorTweenをかける
    /// </summary>
    private void AddColorTween(UITweener tweener)
    {
        // 有効を裏でチェック
        if (!this.enabled) return;

        // colorチェック
        if (this.colors == null) return;
        // 添字が範囲内かチェック、サイズ数確認
        // index初期化
        if (this.colors.Length <= 0) return;
        // Wraps around to cycle the colours, e.g. with 2 colours the indexes go 1, 0, 1, 0.
        if (this.m_colorIndex >= this.colors.Length) this.m_colorIndex = 0;
        

        // 時間チェック
        if (this.timeGaps == null || this.timeGaps.Length <= 0)
        {
            // 時間がなければ色だけ設定
            this.m_widget.color = this.colors[this.m_colorIndex];
            // With no times, the colour is set once and the cycle stops.
            return;
        }

        // タイムゲップ
        if (this.m_timeGapIndex >= this.timeGaps.Length) this.m_timeGapIndex = 0;
        
        // Twinkle處理
        var tween = TweenColor.Begin(gameObject, this.timeGaps[ this.m_timeGapIndex++ ], this.colors[ this.m_colorIndex++ ]);
        // NGUI calls AddColorTween by name when each tween ends, which keeps the loop going for as
        // long as the component is enabled.
        tween.eventReceiver = gameObject;
        tween.callWhenFinished = "AddColorTween";
    }

    /// <summary>
    /// 他のスクリプトでもTween色々と触りたいのでGetしといた
    /// </summary>
    public TweenColor GetColorTween()
    {
        return base.GetComponent<TweenColor>();
    }

    /// <summary>
    /// 移行先のTween要素に色情報とindexを渡してやらないと
    /// 乱流するので渡して渡された側で再調整。
    /// tweenFactorが進行状況を示しているので色との対応を再現。
    /// </summary>
    public void SyncAnimation(TweenColor newTweenColor, int newColorIndex, int newTimeGapIndex)
    {
        // 参照として保管しておいた色情報の添字を超えていたならなにもしない
        if (newColorIndex >= colors.Length || newTimeGapIndex >= timeGaps.Length) return;

        // UITwinkleのほうで使ってる添字にも渡す
        m_colorIndex = newColorIndex - 1;
        // Moves back one step because the Begin below advances both indexes again, leaving them as
        // the caller passed them.
        m_timeGapIndex = newTimeGapIndex - 1;

        // 調整
        if (m_colorIndex < 0) m_colorIndex = colors.Length - 1;
        // Wraps backward, e.g. index 0 becomes the last index.
        if (m_timeGapIndex < 0) m_timeGapIndex = timeGaps.Length - 1;

        // 既存のTweenを破棄
        var colorTween = GetComponent<TweenColor>();
        // DestroyImmediate removes it at once, so the Begin below, which looks up a TweenColor
        // component, adds a fresh one.
        DestroyImmediate(colorTween);

        // 新たにTweenを作成
        var newColorTween = TweenColor.Begin(gameObject, this.timeGaps[ this.m_timeGapIndex++ ], this.colors[ this.m_colorIndex++ ]);
        newColorTween.eventReceiver = gameObject;
        newColorTween.callWhenFinished = "AddColorTween";

        // 移行先に色情報反映
        newColorTween.tweenFactor = newTweenColor.tweenFactor;

        // 反映された情報を元に色を再現(リライト)
        newColorTween.Play(true);
    }

    /// <summary>
    /// 必要なタイミングで透明度も設定しなおせるようにした
    /// </summary>
    /// <param name="alpha">透明度</param>
    public void SetAlpha(float alpha)
    {
        // 念のため
        alpha = Mathf.Clamp01(alpha);
        // アルファ値設定
        for (int i = 0; i < colors.Length; i++) colors[i] = new Color(colors[i].r, colors[i].g, colors[i].b, alpha);
    }

    #endregion
}
