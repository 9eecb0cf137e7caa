namespace AnimationOrTween
{
    /// <summary>
    /// Animation or tween's direction.
    /// </summary>
    public enum Direction
    {
        /// <summary>
        /// Reverse and Forward are negatives of each other. Toggle at 0 is the value of an unset
        /// field.
        /// </summary>
        Reverse  = -1,
        Toggle   = 0,
        Forward  = 1,
    }
}
