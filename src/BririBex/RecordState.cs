/*
 * Recording states Start, End and Cancer, valued 0 to 2 in declaration order.
 */
namespace BririBex{
	public enum RecordState {
		Start,
		End,
		Cancer
	}
}
