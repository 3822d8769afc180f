/*
 * Variant of the seat player for the tdh rules that only changes how action codes map to labels.
 */
using UnityEngine;

public class SSWYPBPlayer_tdh : SSWYPBPlayer
{
    public SSWYPBPlayer_tdh(int seat) : base(seat)
    {
    }

    /// <summary>
    /// 展示最近牌操作
    /// </summary>
    /// <param name="cardType"></param>
    public override void ShowEvent(int cardType)
    {
        // Hu and draw-game handling match the base. Code 3 shows 吃 instead of 砸, and codes 4 to 6
        // have no case here, so they leave both labels unchanged.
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
            case 3:
                cardEvent.text = GetOrangeString("吃");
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
