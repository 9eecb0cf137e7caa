/*
 * Applies guild emblem parts to a flag mesh whose material slots are fixed: slot 0 is the flag
 * body, 1 the pattern highlight, 2 the pattern and 3 the symbol. Color setters replace RGB while
 * keeping each material's current alpha. Textures are loaded by file name through resourceManager,
 * with optional callbacks that fire only on a successful load. The public file name fields record
 * the last requested names.
 */
using UnityEngine;

public class GuildEmblemModel : BaseBehaviour
{
    //----------------------------------------------------------------------
    //
    //  Emblem Model Parameters
    //
    //----------------------------------------------------------------------
    [SerializeField] private SkinnedMeshRenderer m_flag = null;

    //----------------------------------------------------------------------
    //
    //  Emblem Model Functions
    //
    //----------------------------------------------------------------------
    // The file names are set when each parameter setting function is called.
    public string patternFileName       = string.Empty; // name + ".png"
    public string highlightFileName     = string.Empty; // name + "_highlight.png"
    public string symbolFileName        = string.Empty; // name + ".png"

    private const int INDEX_FLAG        = 0;
    private const int INDEX_PATTERN_HIGHLIGHT   = 1;
    private const int INDEX_PATTERN     = 2;
    private const int INDEX_SYMBOL      = 3;

    public void SetFlagColor(Color color)
    {
        m_flag.materials[INDEX_FLAG].color = new Color(color.r, color.g, color.b, m_flag.materials[INDEX_FLAG].color.a);
    }
    /// <summary>
    /// Loads two textures from one base name: for base x, x.png goes into slot 2 and
    /// x_highlight.png into slot 1. Each callback runs on its own and only when its own load
    /// succeeds.
    /// </summary>
    public void SetPattern(string name, System.Action OnLoadPattern, System.Action OnLoadPatternHighlight)
    {
        // The names are recorded before loading starts, so they reflect the request even if a load
        // later fails.
        patternFileName = name + ".png";
        highlightFileName = name + "_highlight.png";
        resourceManager.SetImage(m_flag, INDEX_PATTERN, name + ".png", (filename, bSuccess) =>
        {
            if (bSuccess && OnLoadPattern != null) OnLoadPattern();
        }, false);
        resourceManager.SetImage(m_flag, INDEX_PATTERN_HIGHLIGHT, name + "_highlight.png", (filename, bSuccess) =>
        {
            if (bSuccess && OnLoadPatternHighlight != null) OnLoadPatternHighlight();
        }, false);
    }
    /// <summary>
    /// Writes _Color if the pattern material has it, otherwise _TintColor, and otherwise nothing.
    /// In each case the alpha is taken from the current value.
    /// </summary>
    public void SetPatternColor(Color color)
    {
        if (m_flag.materials[INDEX_PATTERN].HasProperty("_Color"))
        {
            m_flag.materials[INDEX_PATTERN].SetColor("_Color", new Color(color.r, color.g, color.b, m_flag.materials[INDEX_PATTERN].GetColor("_Color").a));
        }
        else if (m_flag.materials[INDEX_PATTERN].HasProperty("_TintColor"))
        {
            m_flag.materials[INDEX_PATTERN].SetColor("_TintColor", new Color(color.r, color.g, color.b, m_flag.materials[INDEX_PATTERN].GetColor("_TintColor").a));
        }
    }
    public void SetSymbol(string name, System.Action OnLoadSymbol)
    {
        symbolFileName = name + ".png";
        resourceManager.SetImage(m_flag, INDEX_SYMBOL, name + ".png", (filename, bSuccess) =>
        {
            if (bSuccess && OnLoadSymbol != null) OnLoadSymbol();
        }, false);
    }
    /// <summary>
    /// Uses the same property fallback as SetPatternColor, applied to the symbol slot.
    /// </summary>
    public void SetSymbolColor(Color color)
    {
        if (m_flag.materials[INDEX_SYMBOL].HasProperty("_Color"))
        {
            m_flag.materials[INDEX_SYMBOL].SetColor("_Color", new Color(color.r, color.g, color.b, m_flag.materials[INDEX_SYMBOL].GetColor("_Color").a));
        }
        else if (m_flag.materials[INDEX_SYMBOL].HasProperty("_TintColor"))
        {
            m_flag.materials[INDEX_SYMBOL].SetColor("_TintColor", new Color(color.r, color.g, color.b, m_flag.materials[INDEX_SYMBOL].GetColor("_TintColor").a));
        }
    }
}
