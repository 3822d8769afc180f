/*
 * Holds one jeton result's six server values: error, items, money, diamonds.
 */
namespace BririBex
{
    public class PoolBallData
    {
        public int errorCode;
        public int jetonItem;
        public int reItem;
        public int wheelItem;
        public int getMoney;
        public int getDiamond;
    }
}
