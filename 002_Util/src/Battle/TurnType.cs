namespace Battle
{
    /// <summary>
    /// バトルのターン表売りタイプ
    /// </summary>
    public enum TurnType
    {
        /// <summary>
        /// Explicit values 0 to 2. Normal is the value of an unset field.
        /// </summary>
        Normal = 0,     //通常ターン
        Give = 1,       //譲渡取得ターン
        Extra = 2,      //エクストラターン  
    }
}
