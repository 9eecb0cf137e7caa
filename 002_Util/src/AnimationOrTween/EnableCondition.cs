namespace AnimationOrTween
{
    /// <summary>
    /// Condition to call gameObject.SetActive(true).
    /// </summary>
    public enum EnableCondition
    {
        /// <summary>
        /// Do nothing if object is disabled. 
        /// </summary>
        DoNothing       = 0,
        /// <summary>
        /// call gameObject.SetActive(true) if object is disabled.
        /// </summary>
        EnableThenPlay  = 1,
    }
}
