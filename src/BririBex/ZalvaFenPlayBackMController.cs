/*
 * Drives the mahjong replay screen through PureMVC notifications. Init fetches the playback and
 * create-room proxies, picks a view class from the record's game id, hooks the view's load and
 * button events, and shows it. A later SHOW loads the record and its part item by the proxy's ids,
 * then sets up players, settlement, player info and room info. DESTROY and the exit button tear
 * the view down and restart input. The share button builds share data from the fields SHOW filled.
 */
using UnityEngine;
using PureMVC.Interfaces;
using PureMVC.Patterns;
using System.Collections.Generic;
using System;

using ElteNo.CBase;

namespace BririBex
{
    /// <summary>
    ///
    /// 麻将战绩回放主控制器
    /// 
    /// </summary>
	public class ZalvaFenPlayBackMController:RALREVANMediatorBase
	{
		/// <summary>
		/// This hides the base NAME. Every notification name appends a suffix to it, so SHOW is
		/// "MahjongPlayBackMediatorshow".
		/// </summary>
		public new const string NAME = "MahjongPlayBackMediator";

		public const string LOAD = NAME + "load";
		public const string SHOW = NAME + "show";
		public const string HIDE = NAME + "hide";
		public const string DESTROY = NAME + "destroy";
		public const string STOPAUTOPLAYBACK = NAME + "stop auto play back";

		private Transform gameworld;

		private FrdGameRecObj _frdGameRedObj;
		private FrdGameRecPartItem _gameRecordPart;
		
        public RALREVANPlayBackPController playBackProxy;
		private RALREVANCreateRoomPController createRoomProxy;

		public ZalvaFenPlayBackMController ():base(NAME)
		{
		}

		public override void Init ()
		{
            playBackProxy = GameFacade.Instance.RetrieveProxy("PlayBackProxy") as RALREVANPlayBackPController;

			createRoomProxy = GameFacade.Instance.RetrieveProxy(RALREVANCreateRoomPController.NAME) as RALREVANCreateRoomPController;

			SSWYUIAsset asset  = RALREVANAssetsManager.Instance.GetUIAsset(SSWYUILib.mahjongplayback);

            FrdGameRecObj gameRecord = FrdGameRecList.GetFrdGameRecObj(playBackProxy.iRecordID);
            // The game id picks the view class. "hhmj" gets the base view, and "hxmj" uses the
            // same class as "zjmj". Each branch creates a view only when none exists, so a repeat
            // Init keeps the current one.
            if (gameRecord != null)
            {
                string gameName = gameRecord.gameid;
                if (gameName == "hhmj")
                {
                    if (ViewComponent == null)
                    {
                        ViewComponent = new MahjongPlayBackView(asset);
                    }
                }
                else if (gameName == "mcmj")
                {
                    if (ViewComponent == null)
                    {
                        ViewComponent = new SSWYMC_MahjongPlayBackVController(asset);
                    }
                }          
                else if (gameName == "ysmj")
                {
                    if (ViewComponent == null)
                    {
                        ViewComponent = new SSWYYS_MahjongPlayBackVController(asset);
                    }
                }
                else if (gameName == "tdhmj")
                {
                    if (ViewComponent == null)
                    {
                        ViewComponent = new SSWYTDH_MahjongPlayBackVController(asset);
                    }
                }
                else if (gameName == "ndgmj")
                {
                    if (ViewComponent == null)
                    {
                        ViewComponent = new SSWYNDG_MahjongPlayBackVController(asset);
                    }
                }
                else if (gameName == "zjmj")
                {
                    if (ViewComponent == null)
                    {
                        ViewComponent = new SSWYZJ_MahjongPlayBackVController(asset);
                    }
                }
                else if (gameName == "hxmj")
                {
                    if (ViewComponent == null)
                    {
                        ViewComponent = new SSWYZJ_MahjongPlayBackVController(asset);
                    }
                }
            }

            // These subscriptions are undone in OnRemove. Function routes the view's button clicks
            // by object name.
            ViewComponent.loadFinish += LoadFinish;
			ViewComponent.function += Function;

			ViewComponent.Show ();

			base.Init ();
		}

		public override void OnRegister ()
		{
			base.OnRegister ();
		}
		public override void OnRemove ()
		{
			ViewComponent.loadFinish -= LoadFinish;
			ViewComponent.function -= Function;

			base.OnRemove ();
		}

		protected override void LoadFinish ()
		{
			base.LoadFinish ();
		}
		/// <summary>
		/// This hides the base property, casting the stored m_viewComponent to MahjongPlayBackView.
		/// Exit sets it to null to mark the view as gone.
		/// </summary>
		public new MahjongPlayBackView ViewComponent
		{
			get { return (MahjongPlayBackView)m_viewComponent; }
			set { m_viewComponent = value; }
		}

		public override IList<string> ListNotificationInterests ()
		{
			return new List<string> {
				LOAD,
				SHOW,
				HIDE,
				DESTROY,
				STOPAUTOPLAYBACK
			};
		}

		public override void HandleNotification (INotification notification)
		{
			// While waiting, a SHOW is dropped when a view already exists. A SHOW without a view
			// runs Init first and is then queued, and every other notification is queued too.
			if (waiting) {
				if (ViewComponent != null && notification.Name.Equals(SHOW))
				{
					return;
				}
				if (notification.Name.Equals (SHOW))
				{
					Init ();
				}
				Enqueue (notification);
				return;
			}

			switch (notification.Name) {
			case LOAD:
				Init ();
				break;
			case SHOW:
				// Input is stopped while the replay is open; Exit starts it again.
				RALREVANInputMng.instance.Stop ();
				ViewComponent.Show ();

                // The proxy is looked up again here to read iRecordID and video_code. The record
                // and part item it yields are kept for openShare.
                RALREVANPlayBackPController playBackProxy1 = GameFacade.Instance.RetrieveProxy("PlayBackProxy") as RALREVANPlayBackPController;
                _frdGameRedObj = FrdGameRecList.GetFrdGameRecObj(playBackProxy1.iRecordID);
			    _gameRecordPart = FrdGameRecList.GetFrdGamePartItem(playBackProxy1.video_code);

				ViewComponent.InitPBPlayerManager ();

				ViewComponent.InitPBSettlement (_frdGameRedObj);
				ViewComponent.InitPlayerInfo(_frdGameRedObj, _gameRecordPart);
				ViewComponent.InitRoomInfo(_frdGameRedObj, _gameRecordPart);
                if(playBackProxy1.IsPlayBackGuide){
                    ViewComponent.ShowGuide();
                }
				break;
			case HIDE:
				ViewComponent.Hide ();
				break;
			case DESTROY:
				Exit ();
				break;
			case STOPAUTOPLAYBACK:
				ViewComponent.StopAutoPlay();
				break;
			default:
			    break;
			}
		}

		private void Exit ()
		{
			// After the first call ViewComponent is null, so a second DESTROY or exit click does
			// nothing.
			if (ViewComponent != null) {
				ViewComponent.CancleUpdate ();
				ViewComponent.Destroy ();
				ViewComponent = null;
				RALREVANInputMng.instance.Start ();
			}
		}

		private void Function (GameObject go)
		{
			// Buttons match by GameObject name; names not listed are ignored.
			switch (go.name) {
			case "btnExit":
				Exit ();
				break;
			case "btnShare":
				openShare ();
				break;
			case "btnPlay":
				ViewComponent.Play(go);
				break;
			case "btnStop":
				ViewComponent.Stop(go);
				break;
			case "btnPre":
				ViewComponent.Pre(go);
				break;
			case "btnNext":
				ViewComponent.Next(go);
				break;
			}
		}

		private void openShare()
		{
			RALREVANSharePController shareProxy = GameFacade.Instance.RetrieveProxy ("ShareProxy") as RALREVANSharePController;
			
			// The first site_count player names are joined with a full-width comma, so three names
			// give "A，B，C" with no trailing separator. view_player_uname needs at least site_count
			// entries.
			string address = string.Empty;
			int num = _frdGameRedObj.site_count;
			for (int i = 0; i < num; i++)
			{
				address += _frdGameRedObj.view_player_uname[i];
				if (i != num - 1)
				{
					address += "，";
				}
			}
			
			shareProxy.copyType = (int)SharePokerVideoType.Btn_CopyText;
			// game_time is parsed here and sent as the day string, two spaces and the 24-hour
			// time, e.g. 14:05. This method reads _frdGameRedObj and _gameRecordPart, which only
			// SHOW assigns.
			DateTime gameTime = Convert.ToDateTime ( _frdGameRedObj.game_time);
			
			shareProxy.setData(
				_gameRecordPart.part_reconum,
				createRoomProxy.GetGameName(_frdGameRedObj.gameid),
				_frdGameRedObj.roomnum,
				RALREVANDateConvert.ConvertDateToDayString (gameTime) + "  " +  gameTime.ToString("HH:mm"),
				address,
				_gameRecordPart.rec_id.ToString()
				);
			
			shareProxy.InitShareVedioCode();
		}
	}
}
