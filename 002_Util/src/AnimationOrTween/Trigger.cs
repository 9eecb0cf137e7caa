namespace AnimationOrTween
{
    /// <summary>
    /// Callback specification type.
    /// </summary>
    public enum Trigger
    {
        /// <summary>
        /// Play on IPointerClickHandler.OnPointerClick.
        /// </summary>
        OnClick,
        /// <summary>
        /// Play when mouse pointer enter to object and play backwards when exit.
        /// </summary>
        OnHover,
        /// <summary>
        /// Play on OnPress.
        /// </summary>
        OnPress,
        /// <summary>
        /// Play forwards when mouse pointer enter or hover, and play backwards on exit.
        /// </summary>
        OnHoverTrue,
        /// <summary>
        /// Play backwards when mouse pointer enter or hover, and play forward on exit.
        /// </summary>
        OnHoverFalse,
        /// <summary>
        /// Play forwards when OnPress(true) then play backwards on OnPress(false).
        /// </summary>
        OnPressTrue,
        /// <summary>
        /// Play backwards when OnPress(true) then play forward on OnPress(false).
        /// </summary>
        OnPressFalse,
        /// <summary>
        /// Play forwards on OnEnable, and play backwards on OnDisable.
        /// </summary>
        OnActivate,
        /// <summary>
        /// Values are implicit, counting from OnClick at 0, so this is 8 and OnActivateFalse is 9.
        /// Inserting or reordering members shifts every later number, and Unity stores enum fields
        /// by number.
        /// </summary>
        OnActivateTrue,
        OnActivateFalse,
        /// <summary>
        /// Play on OnDoubleClick.
        /// </summary>
        OnDoubleClick,
        /// <summary>
        /// Play on OnSelect.
        /// </summary>
        OnSelect,
        /// <summary>
        /// Play forwards when IsSelected becomes true, and play backwards when it becomes false.
        /// </summary>
        OnSelectTrue,
        /// <summary>
        /// Play backwards when IsSelected becomes true, and play forward when it becomes false.
        /// </summary>
        OnSelectFalse,
    }
}
