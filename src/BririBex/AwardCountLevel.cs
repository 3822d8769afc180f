/*
 * Award count levels; Null is 0 and comes before Level1 to Level3.
 */
namespace BririBex
{
    public enum AwardCountLevel
    {
        Null,
        Level1,
        Level2,
        Level3,
    }
}
