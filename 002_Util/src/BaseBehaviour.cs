/*
 * Static helpers shared by behaviours. They give shortcuts to manager singletons and patch UI
 * prefabs once before they are instantiated. Null-tolerant wrappers hook event delegates and set
 * widget, label, sprite, button and slider state, and other helpers start alpha, color and
 * position tweens over a GameObject's widgets. Instantiation through InstantiateUIPrefab first
 * passes the prefab through PreprocessUIPrefab, which records each prefab in a static dictionary
 * so its children are patched only on the first call. Text helpers look keys up through the
 * localization singleton and pass the result through Format, which returns the raw format string
 * when string.Format throws.
 */
using UnityEngine;
using TweenBase = UITweener;
using System;

using InfoCharacter = Info.InfoCharacter;

using BattleManager = Battle.BattleManager;

public class BaseBehaviour : BaseBehaviourBase
{
    //-------------------------------------------------------------------------
    // GameObject
    //-------------------------------------------------------------------------

    static SafeDictionary<GameObject, bool> s_preprocessChecker = new SafeDictionary<GameObject, bool>();


    //-------------------------------------------------------------------------
    // Singleton
    //-------------------------------------------------------------------------
    //-------------------------------------------------------------------
    public static Localization localization { get { return Localization.instance; } }

    //-------------------------------------------------------------------
    public static GameManager gameManager { get { return GameManager.instance; } }
    public static InfoManager infoManager { get { return InfoManager.instance; } }
    public static DataManager dataManager { get { return DataManager.instance; } }
    public static ResourceManager resourceManager { get { return ResourceManager.instance; } }
    public static DownloadManager downloadManager { get { return DownloadManager.instance; } }
    public static UIManager uiManager { get { return UIManager.instance; } }
    public static PopupManager popupManager { get { return PopupManager.instance; } }
    public static AudioManager audioManager { get { return AudioManager.instance; } }
    public static TutorialManager tutorialManager { get { return TutorialManager.instance; } }

    /// <summary>
    /// Unlike the other shortcuts this reads BattleManager.currentInstance, so it follows whichever
    /// battle manager is current instead of one fixed battle type.
    /// </summary>
    public static BattleManager battleManager { get { return BattleManager.currentInstance; } }

    public static Battle.MissionBattleManager missionBattleManager { get { return Battle.MissionBattleManager.instance; } }
    public static Battle.ArenaBattleManager arenaBattleManager { get { return Battle.ArenaBattleManager.instance; } }
    public static Battle.FriendBattleManager friendBattleManager { get { return Battle.FriendBattleManager.instance; } }
    public static Battle.GuildBattleManager guildBattleManager { get { return Battle.GuildBattleManager.instance; } }
    public static Battle.DungeonBattleManager dungeonBattleManager { get { return Battle.DungeonBattleManager.instance; } }
    public static Battle.StoryBattleManager storyBattleManager { get { return Battle.StoryBattleManager.instance; } }
    public static Battle.InfiniteBattleManager infiniteBattleManager { get { return Battle.InfiniteBattleManager.instance; } }



    //-------------------------------------------------------------------------
    // GameObject
    //-------------------------------------------------------------------------

    public static GameObject InstantiateUIPrefab(GameObject parent, GameObject prefab)
    {
        return InstantiateUIPrefab(parent, prefab, false, false, false);
    }

    public static GameObject InstantiateUIPrefab(GameObject parent, GameObject prefab, bool preservePosition, bool preserveRotation, bool preserveScale)
    {
        // Patching runs on the prefab asset before cloning, so the new instance already carries
        // the added components; after the first call for a prefab this step returns at once.
        PreprocessUIPrefab(prefab);
        return InstantiatePrefab(parent, prefab, preservePosition, preserveRotation, preserveScale);
    }



    /// <summary>
    /// Changes the prefab itself: each UIButton and UIImageButton under it gains a
    /// DefaultButtonSound, and each BoxCollider gains a UIEventListener, unless that GameObject
    /// already has one.
    /// </summary>
    public static void PreprocessUIPrefab(GameObject prefab)
    {
        // The prefab is marked only after all three passes finish, so an exception partway through
        // leaves it unmarked and it is patched again on the next call.
        if (s_preprocessChecker.ContainsKey(prefab)) return;

        // The true argument includes inactive children, so buttons that start hidden also get the
        // sound.
        var uiButtonList = prefab.GetComponentsInChildren<UIButton>(true);
        foreach (var uiButton in uiButtonList)
        {
            // The existence check stops duplicates from stacking, including when one GameObject
            // holds both a UIButton and a UIImageButton and is visited by both loops.
            if (uiButton.GetComponent<DefaultButtonSound>()) continue;
            uiButton.gameObject.AddComponent<DefaultButtonSound>();
        }

        var uiImageButtonList = prefab.GetComponentsInChildren<UIImageButton>(true);
        foreach (var uiImageButton in uiImageButtonList)
        {
            if (uiImageButton.GetComponent<DefaultButtonSound>()) continue;
            uiImageButton.gameObject.AddComponent<DefaultButtonSound>();
        }

        var boxColliderList = prefab.GetComponentsInChildren<BoxCollider>(true);
        foreach (var boxCollider in boxColliderList)
        {
            if (boxCollider.GetComponent<UIEventListener>()) continue;
            boxCollider.gameObject.AddComponent<UIEventListener>();
        }

        s_preprocessChecker[prefab] = true;
    }
    //-------------------------------------------------------------------------
    // UI
    //-------------------------------------------------------------------------

    public static GameObject GetGameObject(UnityEngine.Object o)
    {
        // Accepts a GameObject or any Component; other Object types yield null, and so does a
        // destroyed object, because Unity's == null is true for it.
        if (o == null) return null;

        GameObject temp = null;
        if (o is GameObject)
        {
            temp = o as GameObject;
        }
        else if (o is Component)
        {
            temp = (o as Component).gameObject;
        }

        return temp;
    }

    /// <summary>
    /// Removing before adding makes repeated setup idempotent: the delegate ends up subscribed
    /// exactly once however often this runs. The same remove-then-add pattern is used by every Add
    /// helper below. UIEventListener.Get attaches a listener when the object has none.
    /// </summary>
    public static void AddOnClick(UnityEngine.Object o, UIEventListener.VoidDelegate onClick)
    {
        GameObject go = GetGameObject(o);
        if (go == null) return;

        var listener = UIEventListener.Get(go);

        listener.onClick -= onClick;
        listener.onClick += onClick;
    }

    public static void AddOnLongClick(UnityEngine.Object o, LongClickEventListener.VoidDelegate onLongClick)
    {
        AddOnLongClick(o, onLongClick, 0.5f);
    }

    public static void AddOnLongClick(UnityEngine.Object o, LongClickEventListener.VoidDelegate onLongClick, float interval)
    {
        GameObject go = GetGameObject(o);
        if (go == null) return;

        var listener = LongClickEventListener.Get(go);

        listener.onLongClick -= onLongClick;
        listener.onLongClick += onLongClick;

        // The interval is overwritten on every call, so the value from the last call applies to
        // all long-click handlers on this object.
        listener.interval = interval;
    }

    public static void RemoveOnClick(UnityEngine.Object o, UIEventListener.VoidDelegate onClick)
    {
        GameObject go = GetGameObject(o);
        if (go == null) return;

        var listener = UIEventListener.Get(go);

        listener.onClick -= onClick;
    }

    /// <summary>
    /// Assigning null drops every onClick subscriber, including ones added elsewhere, whereas
    /// RemoveOnClick removes only the given delegate.
    /// </summary>
    public static void ClearOnClick(UnityEngine.Object o)
    {
        GameObject go = GetGameObject(o);
        if (go == null) return;

        UIEventListener listener = UIEventListener.Get(go);

        listener.onClick = null;
    }

    public static void AddOnHover(UnityEngine.Object o, UIEventListener.BoolDelegate onHover)
    {
        GameObject go = GetGameObject(o);
        if (go == null) return;

        var listener = UIEventListener.Get(go);

        listener.onHover -= onHover;
        listener.onHover += onHover;
    }

    public static void AddOnDrag(UnityEngine.Object o, UIEventListener.VectorDelegate onDrag)
    {
        GameObject go = GetGameObject(o);
        if (go == null) return;

        var listener = UIEventListener.Get(go);

        listener.onDrag -= onDrag;
        listener.onDrag += onDrag;
    }

    public static void AddOnSubmit(UnityEngine.Object o, UIEventListener.VoidDelegate onSubmit)
    {
        GameObject go = GetGameObject(o);
        if (go == null) return;

        var listener = UIEventListener.Get(go);

        listener.onSubmit -= onSubmit;
        listener.onSubmit += onSubmit;
    }

    public static void AddOnPress(UnityEngine.Object o, UIEventListener.BoolDelegate onPress)
    {
        GameObject go = GetGameObject(o);
        if (go == null) return;

        var listener = UIEventListener.Get(go);

        listener.onPress -= onPress;
        listener.onPress += onPress;
    }

    public static void AddOnStateChange(UICheckbox checkbox, UICheckbox.OnStateChange onStateChange)
    {
        if (checkbox == null) return;
        checkbox.onStateChange -= onStateChange;
        checkbox.onStateChange += onStateChange;
    }

    public static void AddOnValueChange(UISlider slider, UISlider.OnValueChange onValueChange)
    {
        // Unity's bool conversion treats a destroyed slider like null, just as the == null check
        // in AddOnStateChange does.
        if (!slider) return;
        slider.onValueChange -= onValueChange;
        slider.onValueChange += onValueChange;
    }




    /// <summary>
    /// Unlike GetButtonLabel, this takes the first UILabel anywhere under the button and reads the
    /// background from the button's target field instead of from a child named Background; button
    /// must not be null.
    /// </summary>
    public static void GetLabelAndBackground(
        UIImageButton button, out UILabel label, out UISprite background)
    {
        label = button.GetComponentInChildren<UILabel>();
        background = button.target;
    }

    /// <summary>
    /// Relies on the child naming convention "Label"; GetButtonBackground does the same with
    /// "Background".
    /// </summary>
    public static UILabel GetButtonLabel(GameObject button)
    {
        UILabel label = null;
        GetChild(button, "Label", out label);
        return label;
    }

    public static UISprite GetButtonBackground(GameObject button)
    {
        UISprite background = null;
        GetChild(button, "Background", out background);
        return background;
    }

    public static string GetScript(string key)
    {
        return localization.Get(key);
    }

    /// <summary>
    /// When string.Format throws, this logs a warning and returns the format unchanged. For
    /// example, Format("{0}/{1}", 3) has no second argument, so it returns "{0}/{1}"; a null format
    /// comes back as null.
    /// </summary>
    public static string Format(string format, params object[] param)
    {
        string result = null;
        try
        {
            result = string.Format(format, param);
        }
        catch (Exception e)
        {
            result = format;
            Debug.LogWarning(e.Message);
        }
        return result;
    }

    public static string FormatScript(string key, params object[] param)
    {
        // Both the localized text and the arguments go through Format, so a malformed localized
        // string is shown unformatted instead of throwing.
        string format = localization.Get(key);
        return Format(format, param);
    }


    //-------------------------------------------------------------------
    public static void SetWidgetColor(UIWidget widget, Color color, float colorPower)
    {
        if (widget)
        {
            widget.color = color;
            widget.colorPower = colorPower;
        }
    }

    public static void SetWidgetColor(UIWidget widget, Color color)
    {
        if (widget)
        {
            widget.color = color;
        }
    }

    public static void SetWidgetColorPower(UIWidget widget, float colorPower)
    {
        if (widget)
        {
            widget.colorPower = colorPower;
        }
    }

    public static void SetWidgetAlpha(GameObject go, float alpha)
    {
        if (!go) return;
        // The true argument includes inactive widgets. SetAlphaChildren below omits it, so it
        // skips inactive children, and it needs a non-null go.
        var widgets = go.GetComponentsInChildren<UIWidget>(true);
        foreach (var widget in widgets)
        {
            SetWidgetAlpha(widget, alpha);
        }
    }

    public static void SetWidgetAlpha(UIWidget widget, float alpha)
    {
        if (widget)
        {
            widget.alpha = alpha;
        }
    }

    public static void FormatLabel(UILabel label, string key, params object[] param)
    {
        // The label shows the formatted string, while source records the key it came from.
        SetLabelText_new(label, FormatScript(key, param), key);
    }

    public static void SetLabelText_new(UILabel label, string source)
    {
        SetLabelText_new(label, GetScript(source), source);
    }

    /// <summary>
    /// UILocalize is disabled so that it does not overwrite the text set here with its own lookup;
    /// source keeps the key for later use.
    /// </summary>
    public static void SetLabelText_new(UILabel label, object text, string source)
    {
        if (label && text != null)
        {
            label.SetText(text.ToString());
            label.source = source;
            var component = label.GetComponent<UILocalize>();
            if (component)
            {
                component.enabled = false;
            }
        }
    }

    public static void SetLabelText(UILabel label, object text)
    {
        if (label && text != null)
        {
            // Plain assignment that leaves source and any UILocalize on the label untouched.
            label.text = text.ToString();
        }
    }

    public static void SetLabelText(UILabel label, string format, params object[] param)
    {
        if (label && format != null)
        {
            label.text = Format(format, param);
        }
    }

    public static void FormatLabel(UILabel label, params object[] param)
    {
        if (!label) return;
        // Uses the label's current text as the format. For example, text "Lv {0}" with 5 becomes
        // "Lv 5", and a second call with 7 leaves "Lv 5", because no placeholder is left.
        label.text = Format(label.text, param);
    }

    public static void SetSpriteName(UISprite sprite, string spriteName)
    {
        if (sprite)
        {
            // Falls back to a fixed sprite name when the atlas has no sprite called spriteName;
            // sprite.atlas must be set.
            sprite.spriteName = (sprite.atlas.GetSprite(spriteName) != null) ? spriteName : "thum_card_noimg";
        }
    }

    public static void SetSpriteFillAmount(UISprite sprite, float fillAmount)
    {
        if (sprite)
        {
            sprite.fillAmount = fillAmount;
        }
    }

    public static void SetSpriteCrop(UISprite sprite, float cropSizeX, float cropSizeY, float cropOffsetX, float cropOffsetY)
    {
        if (!sprite) return;

        // The type switches to Cropped first, so the crop size and offset take effect.
        sprite.type = UISprite.Type.Cropped;
        sprite.cropSize = new Vector2(cropSizeX, cropSizeY);
        sprite.cropOffset = new Vector2(cropOffsetX, cropOffsetY);
    }

    /// <summary>
    /// Sets whichever of UICheckbox and UITabButton the object carries: both when both are present,
    /// neither when neither is.
    /// </summary>
    public static void SetButtonChecked(GameObject go, bool value)
    {
        if (go == null) return;

        var checkbox = go.GetComponent<UICheckbox>();
        if (checkbox) SetButtonChecked(checkbox, value);

        var tabButton = go.GetComponent<UITabButton>();
        if (tabButton) SetButtonChecked(tabButton, value);
    }

    public static void SetButtonChecked(UICheckbox checkbox, bool value)
    {
        if (checkbox) checkbox.isChecked = value;
    }

    public static void SetButtonChecked(UITabButton tabButton, bool value)
    {
        if (tabButton) tabButton.isSelected = value;
    }

    public static void SetButtonEnabled(UIButton button, bool value)
    {
        if (button)
        {
            button.isEnabled = value;
        }
    }

    public static void SetButtonEnabled(UIImageButton button, bool value)
    {
        if (button)
        {
            button.isEnabled = value;
        }
    }

    /// <summary>
    /// Works on the UIButton and UIImageButton components on the object itself, not on its
    /// children. When disabling, any UICheckbox is first forced to unchecked, so a disabled control
    /// does not stay checked.
    /// </summary>
    static public void SetButtonEnabled(GameObject go, bool value)
    {
        if (go == null) return;

        var collider = go.collider;

        if (value == false)
        {
            // checkbox의 상태를 강제로 클리어
            var checkbox = go.GetComponent<UICheckbox>();
            if (checkbox != null)
            {
                checkbox.isChecked = false;
            }
        }

        var buttons = go.GetComponents<UIButton>();
        foreach (var button in buttons)
        {
            if (collider != null) collider.enabled = !value;
            button.isEnabled = value;
            // On an object that is inactive in the hierarchy, UpdateColor is called with the
            // immediate flag, so the enabled or disabled color is already in place when the object
            // becomes active.
            if (!go.activeInHierarchy)
            {
                button.UpdateColor(value, true);
            }
        }

        var imageButtons = go.GetComponents<UIImageButton>();
        foreach (var imageButton in imageButtons)
        {
            if (collider != null) collider.enabled = !value;
            imageButton.isEnabled = value;
        }
    }

    static public float SetSliderValue(UISlider slider, float current, float max)
    {
        if (!slider) return 0f;

        return SetSliderValue(slider, current / max);
    }

    static public float SetSliderValue(UISlider slider, float value)
    {
        if (slider == null) return 0f;

        // With the ratio overload: current 3 and max 4 give 0.75; current 6 and max 4 give 1;
        // current 3 and max 0 give +Infinity, which is clamped to 1; 0/0 gives NaN, which passes
        // through Clamp01 and is reset to 0 by the next check.
        value = Mathf.Clamp01(value);
        if (Single.IsNaN(value)) value = 0f;
        else if (Single.IsInfinity(value)) value = 1f;

        slider.sliderValue = value;
        return value;
    }

    static public bool SetChecked(UICheckbox checkbox, bool value)
    {
        if (checkbox)
        {
            checkbox.isChecked = value;
        }
        // Returns value even when checkbox is null, so the call can be used inline in an
        // expression.
        return value;
    }

    /// <summary>
    /// Builds the path root first: a transform Icon under Panel under Root gives "Root/Panel/Icon".
    /// </summary>
    static public string GetHierarchy(Transform transform)
    {
        string full = transform.gameObject.name;
        while (transform.parent != null)
        {
            transform = transform.parent;
            full = transform.gameObject.name + "/" + full;
        }
        return full;
    }

    static public string GetHierarchy(Transform parent, Transform transform)
    {
        string strParent = GetHierarchy(parent);
        string strTransform = GetHierarchy(transform);
        // Strips the parent's path and the following slash: parent "Root/Panel" and transform
        // "Root/Panel/Icon" give "Icon". When the transform's path does not begin with the
        // parent's, the full path is returned.
        if (strTransform.StartsWith(strParent))
        {
            strTransform = strTransform.Substring(strParent.Length + 1);
        }
        return strTransform;
    }

    static public void CenterPosition(GameObject gameObject, bool repositionX = true, bool repositionY = false)
    {
        Vector3 pos = gameObject.transform.localPosition;
        // The bounds are measured in the parent's space, so subtracting their center puts the
        // content on the parent's origin. For example, localPosition.x 10 with a bounds center of
        // 30 moves x to -20. Only X is recentered by default.
        Bounds b = NGUIMath.CalculateRelativeWidgetBounds(gameObject.transform.parent, gameObject.transform, true);

        if (repositionX)
        {
            pos.x -= b.center.x;
        }
        if (repositionY)
        {
            pos.y -= b.center.y;
        }
        gameObject.transform.localPosition = pos;
    }

    /// <summary>
    /// Instantiates prefabs until the grid has itemCount children, and hides surplus children
    /// instead of destroying them so they can be reused. For example, 3 children and itemCount 5
    /// add 2, while 5 children and itemCount 2 deactivate children 2 to 4. Children below itemCount
    /// keep whatever active state they already have.
    /// </summary>
    static public void SetGridItem(UIGrid grid, GameObject itemPrefab, int itemCount)
    {
        if (!grid) return;
        if (!itemPrefab) return;

        GameObject parent = grid.gameObject;
        Transform parentTransform = grid.transform;
        int childCount = parentTransform.childCount;

        for (int i = childCount; i < itemCount; ++i)
        {
            InstantiatePrefab(parent, itemPrefab);
        }

        for (int i = itemCount; i < childCount; ++i)
        {
            var child = parentTransform.GetChild(i);
            SetActive(child, false);
        }

        // Lays out at once, and repositionNow also asks UIGrid for another layout on its next
        // update.
        grid.Reposition();
        grid.repositionNow = true;
    }

    public static void SetAlphaChildren(GameObject go, float alpha)
    {
        var widgets = go.GetComponentsInChildren<UIWidget>();
        foreach (var widget in widgets)
        {
            widget.alpha = alpha;
        }
    }

    public static TweenAlpha TweenAlphaChildren(Component component, float duration, float alpha)
    {
        if (!component) return null;
        return TweenAlphaChildren(component.gameObject, duration, alpha);
    }

    public static TweenAlpha TweenAlphaChildren(GameObject go, float duration, float alpha)
    {
        return TweenAlphaChildren(go, duration, alpha, TweenBase.Method.EaseInOut, false);
    }

    public static TweenAlpha TweenAlphaChildren(GameObject go, float duration, float alpha, TweenBase.Method method, bool ignoreTimeScale)
    {
        return TweenAlphaChildren(go, duration, alpha, method, ignoreTimeScale, false);
    }

    /// <summary>
    /// Starts one TweenAlpha per active widget and returns the last one started, or null when there
    /// are no widgets. ignoreZeroAlpha keeps fully transparent widgets hidden instead of fading
    /// them.
    /// </summary>
    public static TweenAlpha TweenAlphaChildren(GameObject go, float duration, float alpha, TweenBase.Method method, bool ignoreTimeScale, bool ignoreZeroAlpha)
    {
        TweenAlpha result = null;

        var widgets = go.GetComponentsInChildren<UIWidget>();
        foreach (var widget in widgets)
        {
            if (ignoreZeroAlpha && widget.alpha == 0f) continue;
            result = TweenAlpha.Begin(widget.cachedGameObject, duration, alpha);
            result.method = method;
            result.ignoreTimeScale = ignoreTimeScale;
        }
        return result;
    }

    public static TweenAlpha TweenAlphaChildren(GameObject go, float duration, float alphaFrom, float alphaTo, TweenBase.Method method, bool ignoreTimeScale)
    {
        TweenAlpha result = null;

        var widgets = go.GetComponentsInChildren<UIWidget>();
        foreach (var widget in widgets)
        {
            result = TweenAlpha.Begin(widget.cachedGameObject, duration, alphaTo);
            result.from = alphaFrom;
            result.method = method;
            result.ignoreTimeScale = ignoreTimeScale;
        }
        return result;
    }

    public static TweenAlpha TweenAlphaChildrenFrom(GameObject go, float duration, float fromAlpha)
    {
        return TweenAlphaChildrenFrom(go, duration, fromAlpha, TweenBase.Method.EaseInOut, false);
    }

    /// <summary>
    /// Each widget tweens from fromAlpha back to its current color alpha, so a widget at 0.8 with
    /// fromAlpha 0 fades 0 to 0.8 and ends looking as it did before.
    /// </summary>
    public static TweenAlpha TweenAlphaChildrenFrom(GameObject go, float duration, float fromAlpha, TweenBase.Method method, bool ignoreTimeScale)
    {
        TweenAlpha result = null;

        var widgets = go.GetComponentsInChildren<UIWidget>();
        foreach (var widget in widgets)
        {
            float alpha = widget.color.a;
            result = TweenAlpha.Begin(widget.cachedGameObject, duration, alpha);
            result.from = fromAlpha;
            result.method = method;
            result.ignoreTimeScale = ignoreTimeScale;
        }
        return result;
    }

    public static TweenColor TweenColorChildren(Component component, float duration, Color color)
    {
        if (!component) return null;
        return TweenColorChildren(component.gameObject, duration, color);
    }

    /// <summary>
    /// Like the alpha helpers, this returns the tween of the last widget found, or null when there
    /// are none.
    /// </summary>
    public static TweenColor TweenColorChildren(GameObject go, float duration, Color color)
    {
        TweenColor result = null;

        var widgets = go.GetComponentsInChildren<UIWidget>();
        foreach (var widget in widgets)
        {
            result = TweenColor.Begin(widget.cachedGameObject, duration, color);
        }
        return result;
    }

    public static TweenPosition TweenPositionBegin(GameObject go, float duration, Vector3 pos)
    {
        return TweenPositionBegin(go, duration, pos, false, TweenBase.Method.Linear);
    }

    /// <summary>
    /// The ignoreTimeScale and method arguments are applied to the tween.
    /// </summary>
    public static TweenPosition TweenPositionBegin(GameObject go, float duration, Vector3 pos, bool ignoreTimeScale, TweenBase.Method method)
    {
        TweenPosition result = TweenPosition.Begin(go, duration, pos);
        result.ignoreTimeScale = ignoreTimeScale;
        result.method = method;

        return result;
    }

    public static TweenWorldPosition TweenWorldPositionBegin(GameObject go, float duration, Vector3 pos)
    {
        // Position tweens use fixed settings: EaseInOut on scaled time.
        TweenWorldPosition result = TweenWorldPosition.Begin(go, duration, pos);
        result.ignoreTimeScale = false;
        result.method = TweenBase.Method.EaseInOut;

        return result;
    }

    /// <summary>
    /// Same result as TweenAlphaChildren, but fixed to EaseInOut on scaled time.
    /// </summary>
    public static TweenAlpha TweenAlphaBegin(GameObject go, float duration, float alpha)
    {
        TweenAlpha result = null;

        var widgets = go.GetComponentsInChildren<UIWidget>();
        foreach (var widget in widgets)
        {
            result = TweenAlpha.Begin(widget.cachedGameObject, duration, alpha);
            result.ignoreTimeScale = false;
            result.method = TweenBase.Method.EaseInOut;
        }
        return result;
    }

    static public void Twinkle(GameObject gameObject, float duration)
    {
        Twinkle(gameObject, duration, 1.0f, 0.0f);
    }

    /// <summary>
    /// PingPong keeps each widget's alpha swinging between from and to, each leg taking duration,
    /// until the tweens are disabled, for example with StopTweener&lt;TweenAlpha&gt;.
    /// </summary>
    static public void Twinkle(GameObject gameObject, float duration, float from, float to)
    {
        // duration 동안 alpha from -> to로 왔다갔다한다.
        var widgets = gameObject.GetComponentsInChildren<UIWidget>();
        foreach (var i in widgets)
        {
            TweenAlpha tweener = TweenAlpha.Begin(i.gameObject, duration, to);
            tweener.method = TweenBase.Method.EaseInOut;
            tweener.style = TweenBase.Style.PingPong;
            tweener.from = from;
        }
    }

    /// <summary>
    /// Only disables the tweens; the tweened values stay wherever they stopped.
    /// </summary>
    public static void StopTweener<T>(GameObject gameObject) where T : TweenBase
    {
        var comps = gameObject.GetComponentsInChildren<T>();
        foreach (var comp in comps) comp.enabled = false;
    }

    public static string GetScript(Script script)
    {
        // The enum member's name is the localization key.
        return localization.Get(script.ToString());
    }

    public static string FormatScript(Script script, params object[] param)
    {
        return FormatScript(script.ToString(), param);
    }

    public static void SetSpriteEmptyThumbnail(UISprite sprite)
    {
        if (sprite == null) return;
        sprite.spriteName = "thum_cha_temp";
    }

    public static void SetCharThumb(UITexture texture, InfoCharacter infoCharacter, ResourceManager.OnSetImage onSetImage)
    {
        SetCharThumb(texture, infoCharacter, true, onSetImage);
    }

    /// <summary>
    /// The texture must be a UIAdvTexture, or the as-casts below yield null and throw. With crop
    /// on, the offset and size come from the character's turnThum fields.
    /// </summary>
    public static void SetCharThumb(UITexture texture, InfoCharacter infoCharacter, bool crop, ResourceManager.OnSetImage onSetImage)
    {
        if (!texture || !infoCharacter) return;

        resourceManager.SetImage(
            texture,
            infoCharacter.thumbnail,
            onSetImage
        );

        if (crop)
        {
            (texture as UIAdvTexture).type = UISprite.Type.Cropped;
            (texture as UIAdvTexture).cropOffset = new Vector2(infoCharacter.turnThumOffsetX, infoCharacter.turnThumOffsetY);
            (texture as UIAdvTexture).cropSize = new Vector2(infoCharacter.turnThumSizeX, infoCharacter.turnThumSizeY);
        }
        else
        {
            (texture as UIAdvTexture).type = UISprite.Type.Simple;
        }
    }

    /// <summary>
    /// Opens the given address.
    /// </summary>
    public static void OpenURL(string url)
    {
        string urlContent = url;

        // The editor and every platform other than Android and iOS open the system browser;
        // Android and iOS builds show the page in the in-game web view popup. && binds tighter
        // than ||, so isEditor alone is enough.
        if (Application.isEditor || Application.platform != RuntimePlatform.Android && Application.platform != RuntimePlatform.IPhonePlayer)
        {
            Application.OpenURL(urlContent);
        }
        else
        {
            GameObject popup = popupManager.Show(PopupManager.Popup.Option_WebView);
            WebViewPopup webView = popup.GetComponent<WebViewPopup>();
            webView.OpenUrl(urlContent);
        }
    }



    public void ShowErrorMsg(string msg)
    {
        string tmpContent = GetScript("COMMON_ERROR_MSG");
        // msg is placed into the localized error template; if formatting fails, the raw template
        // is shown.
        tmpContent = Format(tmpContent, msg);
        CommonOkPopup.Show(GetScript("COMMON_CONFIRM"), tmpContent, null);
    }

    //-------------------------------------------------------------------
    // Movie
    //-------------------------------------------------------------------
    public void PlayMovie(string path, Action<string, bool> onMovieEnd)
    {
        Util.MovieUtil.Play(path, onMovieEnd);
    }

    public void PlayMovieLocal(string path, Action<string, bool> onMovieEnd)
    {
        Util.MovieUtil.PlayLocal(path, onMovieEnd);
    }

}
