namespace TordaTia
{
    /// <summary>
    /// Level of a console record; it indexes the console's label styles.
    /// </summary>
    public enum LogLevel
    {
        NORMAL,
        /// <summary>
        /// 绿色.
        /// </summary>
        RESULT,
        /// <summary>
        /// 蓝色.
        /// </summary>
        NOTICE,
        NOTICEA,
        NOTICEB,
        /// <summary>
        /// 黄色.
        /// </summary>
        WARNING,
        /// <summary>
        /// 红色.
        /// </summary>
        ERROR,
        /// <summary>
        /// 橘色.
        /// </summary>
        CRITICAL,
    }
}
