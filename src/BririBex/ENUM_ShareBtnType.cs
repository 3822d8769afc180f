namespace BririBex
{
    /// <summary>
    /// The share button's platform, by chat platform number.
    /// </summary>
    public enum ENUM_ShareBtnType
    {
        WX = 0,
        HUAWEI = 1,
    }
}
