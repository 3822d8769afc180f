/*
 * Holds one ball path: start, end, and parallel row/cell arrays.
 */
namespace BririBex
{
    public class RollingBallPathData
    {
        public int startPos;
        public int endPos;
        public int[] rows;
        public int[] cells;
    }
}
