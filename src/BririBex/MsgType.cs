/*
 * Message kinds Nomal, BroadCast and UPDATE, valued 0 to 2 in declaration order.
 */
namespace BririBex{
	public enum MsgType {
		Nomal,
		BroadCast,
		UPDATE
	}
}
