/*
 * Sets up the replay view for the "mcmj" game. It keeps the base playback view's room info, guide
 * and play buttons, and replaces only the player and settlement setup. Player setup wires four
 * fixed seat entries under the desk. Settlement setup builds the game's own settlement and then
 * switches on its special display when the record lists play-way 13.
 */
using ElteNo.CBase;
using System.Collections.Generic;
using UnityEngine;

namespace BririBex
{
    /// <summary>
    ///
    /// 摸彩麻将战绩回放视图控制器
    /// 
    /// </summary>
	public class SSWYMC_MahjongPlayBackVController:MahjongPlayBackView
	{	
		public SSWYMC_MahjongPlayBackVController (SSWYUIAsset asset):base (asset)
		{
			
		}

		public override void InitRoomInfo(FrdGameRecObj gameRecord, FrdGameRecPartItem gameRecordPart)
		{
			base.InitRoomInfo(gameRecord,gameRecordPart);
		}

		public override void InitPBPlayerManager()
		{
			// Seats are indexed 0 to 3. For i = 2, the icon comes from
			// desk/center/position/2/icon, the label from 2/white and the seat from desk/seats/2,
			// so the prefab needs all four children.
			playerManager = new RALREVANPlayerManager_mc ();
			
			lbPositionWhite = new UILabel[4];
			positionIcon = new GameObject[4];
			Transform positionTF = _view.transform.Find("desk/center/position");
			for (int i = 0; i < 4; i++) 
			{
				positionIcon [i] = positionTF.Find (i + "/icon").gameObject;
				lbPositionWhite [i] = positionTF.Find (i + "/white").GetComponent<UILabel> ();
				playerManager.AddPlayer (i, _view.transform.Find ("desk/seats/" + i).gameObject);
			}
		}

		public override void InitPBSettlement(FrdGameRecObj gameRecord)
		{
			settlementManager = new SSWYPBSettlement_mc (settlement ,gameRecord.gameid);
			settlementManager.InitUi();

			CheckModi (gameRecord);//  检测特殊玩法   补张(摸财) 的 显示效果
		}

		private void CheckModi(FrdGameRecObj gameRecord)        //  检测特殊玩法   补张(摸财) 的 显示效果
		{
			// This calls SetModi(true) at the first 13 in the record's play-way list. Nothing is
			// set when the list is null or empty or when lbPlay_mode is null, so the settlement
			// keeps its default.
			List<int> ls = gameRecord.spePlayWaysItem;
			if(ls != null)
			{
				if(ls.Count >0)
				{
					if(lbPlay_mode != null)
					{
						for(int i = 0;i<ls.Count;i++)
						{
							if(ls[i] == 13)
							{
								settlementManager.SetModi(true);
								break;
							}
						}
					}
				}
			}
		}

		public override void StopAutoPlay()
		{
			base.StopAutoPlay ();
		}

		public override void CancleUpdate()
		{
			base.CancleUpdate ();
		}

		public override void ShowGuide()
		{
			base.ShowGuide ();
		}

		public override void Play(GameObject go)
		{
			base.Play (go);
		}
		public override void Stop(GameObject go)
		{
			base.Stop (go);
		}
		public override void Pre(GameObject go)
		{
			base.Pre (go);
		}
		public override void Next(GameObject go)
		{
			base.Next (go);
		}
	}
}
