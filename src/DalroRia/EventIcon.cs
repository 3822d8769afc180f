namespace DalroRia
{
    /// <summary>
    /// Small icons beside a seat. Call to Jiu take the server's operation types 2 to 5.
    /// </summary>
    public enum EventIcon
    {
        Empty = 0,
        /// <summary>
        /// 喊.
        /// </summary>
        Call = 2,
        /// <summary>
        /// 明.
        /// </summary>
        Ming = 3,
        /// <summary>
        /// 亮.
        /// </summary>
        Liang = 4,
        /// <summary>
        /// 揪.
        /// </summary>
        Jiu = 5,
        /// <summary>
        /// 溜.
        /// </summary>
        Liu,
        Chuai,
        FanChuai,
        Dawang,
        Xiaowang,
        RedA,
        RedA_x,
    }
}
