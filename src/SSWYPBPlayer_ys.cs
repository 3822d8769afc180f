/// <summary>
/// Variant of the seat player for the ys rules. It keeps the base mapping of action codes to
/// labels, except that code 4 shows 摸副 instead of 杠, so actions 2 and 4 show different labels.
/// </summary>
public class SSWYPBPlayer_ys : SSWYPBPlayer
{
    public SSWYPBPlayer_ys(int seat) : base(seat)
    {
    }

    /// <summary>
    /// 展示最近牌操作
    /// </summary>
    /// <param name="cardType"></param>
    public override void ShowEvent(int cardType)
    {
        // Codes without a case, other than -1, leave both labels unchanged.
        switch (cardType)
        {
            case 0:
                huEvent.text = GetRedString("胡");
                break;
            case 7:
                huEvent.text = GetRedString("自摸");
                break;
            case 1:
                cardEvent.text = GetOrangeString("碰");
                break;
            case 2:
                cardEvent.text = GetOrangeString("杠");
                break;
            case 4:
                cardEvent.text = GetOrangeString("摸副");
                break;
            case 3:
                cardEvent.text = GetOrangeString("砸");
                break;
            case 5:
                cardEvent.text = GetOrangeString("钻");
                break;
            case 6:
                cardEvent.text = GetOrangeString("边");
                break;
            default:
                if (cardType == -1)
                {
                    huEvent.text = GetOrangeString("流局");
                }
                break;
        }
    }
}
