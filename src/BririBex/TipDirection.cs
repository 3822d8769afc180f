/*
 * Six tip anchors, left, middle or right, each at top or bottom, valued 0 to 5.
 */
namespace BririBex{
	public enum TipDirection
	{
		LeftTop,
		LeftBottom,
		MiddleTop,
		MiddleBottom,
		RightTop,
		RightBottom,
	}
}
