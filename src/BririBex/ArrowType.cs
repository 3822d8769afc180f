/*
 * Three arrow styles, Type1 to Type3, valued 0 to 2 in declaration order.
 */
namespace BririBex
{
    public enum ArrowType
    {
        Type1,
        Type2,
        Type3,
    }
}
