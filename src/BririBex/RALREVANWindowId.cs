/*
 * Window ids from 0; Last, at 5, equals the number before it.
 */
namespace BririBex{
	public enum RALREVANWindowId {
		ConsoleGameInfo	= 0,
		ConsoleUserInfo,
		DownloadList,
		ConsoleMain,
		Stats,
		Last
	}
}
