namespace DalroRia
{
    /// <summary>
    /// Talk effects of a seat. Speak to JiuWang take the server's operation types 2 to 5, as
    /// EventIcon does.
    /// </summary>
    public enum SpakeEffectType
    {
        /// <summary>
        /// 喊.
        /// </summary>
        Speak = 2,
        MingLiao = 3,
        LiangWang = 4,
        JiuWang = 5,
        NianLiu,
        GameStart,
        TIANYAO,
        CONFIRMIDENTITY,
    }
}
