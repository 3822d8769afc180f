/*
 * Numbers the friend hall's network states: LoginFriendHall is -1 and the others run from 1 to 9
 * in order.
 */
namespace BririBex{
	public enum PureFriendHallNetWorkState {
		LoginFriendHall = -1,
		GetGameRecList = 1,
		GetGameRecPartInfo,
		GetGameRecPartVideo,
		FastStartGetGameRecPartVideo,
		GetCreateRoomClubList,
		OpenClub,
		ExitClub,
		GetClubGameRecPartInfo,
		CreateCustomRoom
	}
}
