namespace DalroRia
{
    /// <summary>
    /// The seat figure's animations, in the order of the views' animation name list
    /// ("idle", "chipai", "chupai", "daiji", "shengli", "shibai", "bianshen").
    /// </summary>
    public enum AnmiName
    {
        Idle,
        chipai,
        chupai,
        daiji,
        shengli,
        shibai,
        bianshen,
    }
}
