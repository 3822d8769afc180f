/*
 * Numbers the kinds of message box the client can show, so a code from the server or the client
 * picks one by value.
 */
namespace ElteNo.CBase
{
    /// <summary>
    /// Kind of a message box that the server (On_MessageBox) or the client asks for.
    /// </summary>
    public enum MessageBoxType
    {
        /// <summary>
        /// Every member has an explicit value, so reordering or inserting names keeps the numbers.
        /// An int outside 0 to 37 still casts without error, to an unnamed value.
        /// </summary>
        Tishi = 0,
        NEWVERSION_UPDATE = 1,
        NEWVERSION_NOTIFY = 2,
        NOTICEANDCLOSE = 3,
        HALLTOCLOSE = 4,
        OTHERLOGIN = 5,
        KickOut = 6,
        LOGIN_ROOM_FAIL = 7,
        LOGIN_LOBBY_FAIL = 8,
        ShowPopRecharge = 9,
        ROOM_KICK_OFF = 10,
        ROOM_LOST_CONNECT = 11,
        CONNECT_FAST = 12,
        Zhuce = 13,
        Bangding = 14,
        ZhuCeYongHm = 15,
        ZhuCeShibai = 16,
        XiugaiMima = 17,
        XiugaiMiMaShiBai = 18,
        XiugaiMimaSuccess = 19,
        UserAgreement = 20,
        Shoujibangding = 21,
        XiugaiMimaErrTip = 22,
        ShowSpecialTip = 23,
        ShowLocalRechargeFavourable = 24,
        LoadAssetsBundleFail = 25,
        ChangeName = 26,
        ModifyIdCard = 27,
        SetMobile = 28,
        KeJianTiShi = 29,
        TanSuoDianJiHuoTiShi = 30,
        SetPicTrueName = 31,
        QianDaoTiSHi = 32,
        SetHeadImage = 33,
        NovicePacksCarCarbs = 34,
        OldUserBack = 35,
        OpenCardPool = 36,
        OpenMonthCard = 37,
    }
}
