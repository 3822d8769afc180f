/*
 * Numbers the support requests and declares the callback type their answers come back through.
 * Each DataCommand value picks a callback slot, so no two commands may share a number.
 * SupportCommand continues the numbering in a separate enum.
 */
namespace ElteNo.CBase
{
    /// <summary>
    /// Commands of the support (account, shop, task) requests; the value is also the callback slot
    /// of SupportConnect, so it stays below 100.
    /// </summary>
    public enum DataCommand
    {
        /// <summary>
        /// The values run from 1 to 74 with no gap once SetMobile (12) at the end is counted. A new
        /// command needs an unused number that is still below 100.
        /// </summary>
        ADCLIP_HALLUSRMAC_SGPLATFORM_REPORT = 1,
        AgreeLicence = 2,
        ApplyToMove = 3,
        CMD_CZ_VER_CODE = 4,
        COMMAND_GETSHARE_MALL = 5,
        COMMAND_SERVER_FRIENDTABLERECORD = 6,
        COMMAND_SERVER_GAMESWITCH = 7,
        CZ_InviteCode = 8,
        F_下载背包 = 9,
        GAMEHALL_VIPRIGHT_QUERY_COMMAND = 10,
        GAME_CARDPROMOTER_RESPONSE = 11,
        GAME_CHANGENICKNAME = 13,
        GETPHONEVCODE = 14,
        GETTABLEATTRALERT = 15,
        GETTASKLIST = 16,
        GET_HALLMESSAGEBODY = 17,
        GET_HALLMESSAGE_HASREAD = 18,
        GET_USERINFO = 19,
        GIVEAWARDFORTASK = 20,
        GetNovicePacks = 21,
        GoodsScanCheckOrderInfo_CmdID = 22,
        GoodsScanExchange_CmdID = 23,
        GoodsScanReceiveTask_CmdID = 24,
        GoodsScanResendVerificationCode_CmdID = 25,
        LOGS = 26,
        MSG_FEEDBACK_SAVE_REQ = 27,
        MSG_GET_FEEDBACK_DATA_REQ = 28,
        Main_010 = 29,
        Main_020 = 30,
        Main_022 = 31,
        Main_023 = 32,
        Main_024 = 33,
        Main_025 = 34,
        Main_026 = 35,
        Main_027 = 36,
        Method40 = 37,
        QingGetAlmsMoney = 38,
        REGNEWUSER = 39,
        RequestAward = 40,
        SCMD_QUERY_MATCH_DEFINE = 41,
        SCMD_USER_BACK = 42,
        SETADDR = 43,
        SUPPORT_COMMAND_GET_RANDOM_NICKNAME_LIST = 44,
        SupportVoteInKeyAdd = 45,
        USERINFO_WECHAT = 46,
        USERPACK_VIEW = 47,
        USER_ADMIN_ITEMS = 48,
        UpdateWxUserInfo = 49,
        brush_code = 50,
        cfBindSendMessage = 51,
        cfGetUserNick = 52,
        cfPhoneChangePassword = 53,
        cfPhoneForgetPassword = 54,
        city_list = 55,
        ctl_get_match_ticket = 56,
        delete_recipient_address = 57,
        exchange_history_inquiry = 58,
        exchange_immediately = 59,
        expend_fetch_code = 60,
        get_exchange_message = 61,
        get_present_detail = 62,
        get_present_list = 63,
        load_upgrade_data = 64,
        operate_recipient_address = 65,
        recipient_address_inquiry = 66,
        scan_qr_code = 67,
        sfVerificationGetPwd = 68,
        to_dou_func = 69,
        transfer_information_inquiry = 70,
        user_spot_can = 71,
        实物商品类型及价格 = 72,
        查看兑换奖励申请_物品 = 73,
        消息内容 = 74,
        /// <summary>
        /// SetMobile fills slot 12, which the list above skips between 11 and 13. It sits outside
        /// the list's order, but its value still counts as taken.
        /// </summary>
        SetMobile = 12,
    }

    public enum SupportCommand
    {
        /// <summary>
        /// 75 comes right after DataCommand's highest value, 74, so the two enums' numbers do not
        /// collide if both are used as slots.
        /// </summary>
        GET_VIP_MONTH_CARD = 75,
    }

    /// <summary>
    /// Answer of a support request: a result code character and the rest of the message.
    /// </summary>
    public delegate void SupportConnCallBack(char result, string msg);
}
