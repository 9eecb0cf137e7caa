namespace AnimationOrTween
{
    /// <summary>
    /// Condition to call gameObject.SetActive(false).
    /// </summary>
    public enum DisableCondition
    {
        /// <summary>
        /// Disable gameObject after reverse play is finished. 
        /// </summary>
        DisableAfterReverse = -1,
        /// <summary>
        /// NOT disable gameObject
        /// </summary>
        DoNotDisable        = 0,
        /// <summary>
        /// Disable gameObject after forward play is finished.
        /// </summary>
        DisableAfterForward = 1,
    }
}
