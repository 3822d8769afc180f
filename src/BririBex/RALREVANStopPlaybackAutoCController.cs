/*
 * Stops automatic playback by sending the mahjong playback mediator's stop notification and then a
 * general stopautoplay notification.
 */
using PureMVC.Patterns;
using PureMVC.Interfaces;

namespace BririBex
{
	public class RALREVANStopPlaybackAutoCController : SimpleCommand
	{
		public override void Execute(INotification notification)
		{
			SendNotification("MahjongPlayBackMediatorstop auto play back");
			
			SendNotification("stopautoplay");
		}
	}
}
