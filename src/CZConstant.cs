using ElteNo.CBase;

/// <summary>
/// Support-server commands of the recharge flow.
/// </summary>
public static class CZConstant
{
    //补校验: asks the server to check a delayed recharge order again
    public const int BuJiaoYan = (int)DataCommand.CMD_CZ_VER_CODE;
}
