/*
 * Proxy that runs the rolling-ball game: it logs into the game server, turns each login result
 * code into UI actions or reconnects, and tears the game view down on exit. Init must run before
 * any path lookup, since it fills pathDict from the path config, and SetDoubleRate must supply the
 * rate arrays before GetPath or GetPathInfo pick a random path. On_PoolBall_Jeton stores the
 * latest result in _currPoolBallData and passes it on through PlayXiaDan, and GetAward later reads
 * that stored result to build the prize. Loading overlays and input masks are locked under string
 * keys, and each lock key used here is released elsewhere in the class by the same key.
 */
using ElteNo.CBase;
using PureMVC.Patterns;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace BririBex
{
	public class RALREVANRollingBallPController : global::PureMVC.Patterns.Proxy
	{
		public new const string NAME = "RALREVANRollingBallPController";

		/// <summary>
		/// Index i of this array serves as the endPos part of the path keys built in GetPathInfo.
		/// </summary>
		public string[] _doubleRates;

		public string[] _serverRates;

		/// <summary>
		/// Keyed "start_end"; each list holds every configured path between those two positions and
		/// is filled by Init.
		/// </summary>
		private Dictionary<string, List<RollingBallPathData>> pathDict = new Dictionary<string, List<RollingBallPathData>>();

		/// <summary>
		/// Latest jeton result, read by GetAward; it stays null until the first On_PoolBall_Jeton.
		/// </summary>
		public PoolBallData _currPoolBallData;

		public Action<object> PlayXiaDan;

		/// <summary>
		/// Besides being invoked before a reconnect, a non-null Reset gates SendRefreshUserData,
		/// DelayUnLuck and Exit, which do nothing while it is unset.
		/// </summary>
		public Action Reset;

		public RALREVANRollingBallPController() : base("RALREVANRollingBallPController", null)
		{
		}

		public void LoginToServer()
		{
			// The port falls back to 9111 unless text entry 2600550 exists, and that entry must
			// then parse as an integer.
			int num = 9111;
			if (RALREVANTextManager.Instance.GetByID("2600550") != null)
			{
				num = Convert.ToInt32(RALREVANTextManager.Instance.GetByID("2600550"));
			}
			PoolBall.LoginGameServer("203.0.113.10", num);
			// The overlay and mask stay locked under this class's key until LoginToServerResult
			// releases them.
			SSWYUILoading.Instance.Show("RALREVANRollingBallPController");
			SSWYUIMask.Instance.Lock("RALREVANRollingBallPController", MaskDepthEnum.LockDepth);
		}

		public void SendRefreshUserData()
		{
			if (this.Reset != null)
			{
				PoolBall.RefreshUserData();
			}
		}

		/// <summary>
		/// op_code 0 opens the game view, 1 shows an alert chosen by failcode, 2 offers a retry, 3
		/// with failcode 1 resets and reconnects, and 4 exits; any other value only runs the
		/// cleanup at the top.
		/// </summary>
		public void LoginToServerResult(int op_code, int failcode, string err_msg)
		{
			// Runs for every code and releases the lock taken by LoginToServer or ConfirmCallBack.
			this.SendNotification("RoomMediatorclosexyxmenu");
			SSWYUILoading.Instance.Hide("RALREVANRollingBallPController");
			SSWYUIMask.Instance.UnLock("RALREVANRollingBallPController");
			if (op_code == 0)
			{
				// Input stays stopped under this key while the game is shown, and Exit starts it
				// again with the same key.
				RALREVANInputMng.instance.Stop("RALREVANRollingBallPController");
				this.SendNotification("RollingBallMediatorshow");
				SSWYUILoading.Instance.Hide("newwork");
				SSWYUIMask.Instance.UnLock("newwork");
			}
			else if (op_code == 1)
			{
				if (failcode == 0)
				{
					// failcode 0 shows the server's err_msg, and confirming it reconnects through
					// ConfirmCallBack.
					GameFacade.Instance.SendNotification("AlertMediatorshow_message_public", new RALREVANAlertInfo(RALREVANTextManager.Instance.GetByID("260008"), err_msg, RALREVANTextManager.Instance.GetByID("250088"), new Action(this.ConfirmCallBack)));
				}
				else if (failcode == 1)
				{
					GameFacade.Instance.SendNotification("AlertMediatorshow_message_public", new RALREVANAlertInfo(RALREVANTextManager.Instance.GetByID("260008"), RALREVANTextManager.Instance.GetByID("9100000"), RALREVANTextManager.Instance.GetByID("250088"), new Action(this.ConfirmCallBack)));
				}
				else if (failcode == 2)
				{
					// failcode 2 sends the player to the store instead of retrying.
					GameFacade.Instance.SendNotification("AlertMediatorshow_message_public", new RALREVANAlertInfo(RALREVANTextManager.Instance.GetByID("260008"), RALREVANTextManager.Instance.GetByID("110039"), RALREVANTextManager.Instance.GetByID("250088"), new Action(this.ToStore)));
				}
			}
			else if (op_code == 2)
			{
				this.SendNotification("RALREVANTipBoxMControllerdestroy");
				// With the game view open, the alert offers a retry (ConfirmCallBack) or leaving
				// (BackLobby); otherwise it offers only the retry.
				if (this.IsShow())
				{
					GameFacade.Instance.SendNotification("AlertMediatorshow message", new RALREVANAlertInfo(RALREVANTextManager.Instance.GetByID("260008"), RALREVANTextManager.Instance.GetByID("9100006"), RALREVANTextManager.Instance.GetByID("110082"), RALREVANTextManager.Instance.GetByID("2301114"), new Action(this.ConfirmCallBack), new Action(this.BackLobby), BtnColor.green, BtnColor.red, false));
				}
				else
				{
					this.SendNotification("AlertMediatorshow_message_public", new RALREVANAlertInfo("提示", RALREVANTextManager.Instance.GetByID("130002"), RALREVANTextManager.Instance.GetByID("110082"), new Action(this.ConfirmCallBack)));
				}
			}
			else if (op_code == 3)
			{
				if (failcode == 1)
				{
					// Reset runs before the reconnect starts, and the "newwork" overlay then stays
					// up until op_code 0 or Exit releases it.
					if (this.Reset != null)
					{
						this.Reset();
					}
					this.SendNotification("RALREVANTipBoxMControllerdestroy");
					SSWYUILoading.Instance.Show("newwork");
					SSWYUIMask.Instance.Lock("newwork", MaskDepthEnum.LockDepth);
					SSWYUILoading.Instance.ShowLodingLable(RALREVANTextManager.Instance.GetByID("230003"));
					PoolBall.ReConnectGameServer();
				}
			}
			else if (op_code == 4)
			{
				this.Exit();
			}
		}

		public bool IsShow()
		{
			// Expects the mediator registered as RollingBallMediator to be a
			// RALREVANRollingBallMController.
			RALREVANRollingBallMController ralreVanRollingBallMController = this.Facade.RetrieveMediator("RollingBallMediator") as RALREVANRollingBallMController;
			return ralreVanRollingBallMController.IsShow;
		}

		public void ToStore()
		{
			this.SendNotification("open store", -10);
		}

		public void ConfirmCallBack()
		{
			// Locks under the same key as LoginToServer, so the next LoginToServerResult releases
			// it.
			SSWYUILoading.Instance.Show("RALREVANRollingBallPController");
			SSWYUIMask.Instance.Lock("RALREVANRollingBallPController", MaskDepthEnum.LockDepth);
			PoolBall.ReConnectGameServer();
		}

		public void BackLobby()
		{
			// Logs out, then holds a DelayUnLuck overlay for two seconds until DelayUnLuck calls
			// Exit; the lobby is entered at once only when the room mediator reports isNull.
			PoolBall.LogoutGameRoom();
			SSWYUILoading.Instance.Show("DelayUnLuck");
			SSWYUIMask.Instance.Lock("DelayUnLuck", MaskDepthEnum.LockDepth);
			Main.instance.StartCoroutine(this.DelayUnLuck());
			RALREVANRoomMController ralreVanRoomMController = this.Facade.RetrieveMediator("RoomMediator") as RALREVANRoomMController;
			if (ralreVanRoomMController.isNull)
			{
				this.SendNotification("enter lobby");
			}
		}

		private IEnumerator DelayUnLuck()
		{
			yield return new WaitForSeconds(2f);
			if (this.Reset != null)
			{
				this.Exit();
			}
		}

		public void Exit()
		{
			// Without a registered Reset nothing is torn down, including the DelayUnLuck overlay
			// from BackLobby.
			if (this.Reset == null)
			{
				return;
			}
			RALREVANInputMng.instance.Start("RALREVANRollingBallPController");
			SSWYUILoading.Instance.Hide("newwork");
			SSWYUIMask.Instance.UnLock("newwork");
			this.SendNotification("RollingBallMediatordestroy");
			this.SendNotification("update role info");
			RALREVANAudioClipManager.Instance.PlayBKSoundStart(RALREVANAudioClipManager.Instance.PrePlayBackground, true);
			SSWYUILoading.Instance.Hide("DelayUnLuck");
			SSWYUIMask.Instance.UnLock("DelayUnLuck");
		}

		public int GetMyGoldEgg()
		{
			int myGoldegg = GameClient.GetMyGoldegg();
			return myGoldegg;
		}

		public int GetMyMoney()
		{
			int myMoney = GameClient.GetMyMoney();
			return myMoney;
		}

		public void StartJeton(int jeton_item, bool can_x_item)
		{
			PoolBall.StartJeton(jeton_item, can_x_item);
		}

		public void On_PoolBall_Jeton(int err_code, int jeton_item, int re_item, int wheel_item, int get_money, int get_diamond)
		{
			PoolBallData poolBallData = new PoolBallData();
			poolBallData.errorCode = err_code;
			poolBallData.jetonItem = jeton_item;
			poolBallData.reItem = re_item;
			poolBallData.wheelItem = wheel_item;
			poolBallData.getMoney = get_money;
			poolBallData.getDiamond = get_diamond;
			// Stored before PlayXiaDan runs, so its handlers can already call GetAward.
			this._currPoolBallData = poolBallData;
			if (this.PlayXiaDan != null)
			{
				this.PlayXiaDan(poolBallData);
			}
		}

		public int GetDefaultGoldIndex()
		{
			// Any gold egg makes index 0 the default. Otherwise entry 301005 is read as
			// ';'-separated "min,max" money ranges, and the first range that holds the player's
			// money gives its position counted from the end.
			int myGoldegg = GameClient.GetMyGoldegg();
			if (myGoldegg > 0)
			{
				return 0;
			}
			string byID = RALREVANTextManager.Instance.GetByID("301005");
			string[] array = byID.Split(new char[]
			{
				';'
			});
			// Example: with three ranges and the money in the second (i = 1), the result is 2 - 1
			// = 1; if nothing matches, the method returns 0.
			int num = array.Length - 1;
			for (int i = 0; i < array.Length; i++)
			{
				string[] array2 = array[i].Split(new char[]
				{
					','
				});
				// Each entry must hold two comma-separated integers.
				if (this.IsContent(Convert.ToInt32(array2[0]), Convert.ToInt32(array2[1])))
				{
					return num - i;
				}
			}
			return 0;
		}

		private bool IsContent(int min, int max)
		{
			int myMoney = GameClient.GetMyMoney();
			// The lower bound is inclusive and the upper exclusive, so adjacent ranges that share
			// a boundary never both match.
			return myMoney >= min && myMoney < max;
		}

		public void SetDoubleRate(string[] doubleRates, string[] serverRates)
		{
			this._doubleRates = doubleRates;
			this._serverRates = serverRates;
		}

		/// <summary>
		/// serverIndex picks a rate string from _serverRates, so SetDoubleRate must have been
		/// called first.
		/// </summary>
		public RollingBallPathData GetPath(int start, int serverIndex)
		{
			return this.GetPathInfo(start, this._serverRates[serverIndex]);
		}

		public RollingBallPathData GetPathInfo(int start, string doubleRate)
		{
			// Candidate keys pair start with every index whose double rate equals doubleRate, and
			// only keys that have a configured path are kept.
			List<string> list = new List<string>();
			for (int i = 0; i < this._doubleRates.Length; i++)
			{
				if (this._doubleRates[i] == doubleRate)
				{
					// With _doubleRates {"1","2","1"}, rate "1" and start 3, the candidates are
					// "3_0" and "3_2" where those are configured.
					string text = start + "_" + i;
					if (this.pathDict.ContainsKey(text))
					{
						list.Add(text);
					}
				}
			}
			if (list.Count > 0)
			{
				// A key is picked at random first and then a path under it, so keys that hold more
				// paths are not favoured.
				List<RollingBallPathData> list2 = this.pathDict[list[UnityEngine.Random.Range(0, list.Count)]];
				int index = UnityEngine.Random.Range(0, list2.Count);
				RollingBallPathData rollingBallPathData = list2[index];
				// Rebuilds the config-line form start_end_row:cell,... for the debug log only.
				string text2 = string.Concat(new object[]
				{
					rollingBallPathData.startPos,
					"_",
					rollingBallPathData.endPos,
					"_"
				});
				for (int j = 0; j < rollingBallPathData.rows.Length; j++)
				{
					if (j == 0)
					{
						text2 = string.Concat(new object[]
						{
							text2,
							rollingBallPathData.rows[j],
							":",
							rollingBallPathData.cells[j]
						});
					}
					else
					{
						text2 = string.Concat(new object[]
						{
							text2,
							",",
							rollingBallPathData.rows[j],
							":",
							rollingBallPathData.cells[j]
						});
					}
				}
				UnityEngine.Debug.Log("当前路径数据：" + text2);
				return rollingBallPathData;
			}
			return null;
		}

		public bool Init()
		{
			// Clearing first means a second Init replaces the paths instead of adding duplicates.
			this.pathDict.Clear();
			List<string> list = RALREVANConfigManager.instance.Parse(RALREVANConfigManager.ConfigLib.RollingBallPathConfig);
			for (int i = 0; i < list.Count; i++)
			{
				RollingBallPathData rollingBallPathData = new RollingBallPathData();
				// Each line is start_end_row:cell,...; for example, 2_5_0:1,1:2 gives start 2, end
				// 5, rows {0,1} and cells {1,2}.
				string[] array = list[i].Split(new char[]
				{
					'_'
				});
				rollingBallPathData.startPos = Convert.ToInt32(array[0]);
				rollingBallPathData.endPos = Convert.ToInt32(array[1]);
				string[] array2 = array[2].Split(new char[]
				{
					','
				});
				rollingBallPathData.rows = new int[array2.Length];
				rollingBallPathData.cells = new int[array2.Length];
				for (int j = 0; j < array2.Length; j++)
				{
					string[] array3 = array2[j].Split(new char[]
					{
						':'
					});
					rollingBallPathData.rows[j] = Convert.ToInt32(array3[0]);
					rollingBallPathData.cells[j] = Convert.ToInt32(array3[1]);
				}
				// Paths that share a start and end go into one list, from which GetPathInfo
				// chooses at random.
				string key = rollingBallPathData.startPos + "_" + rollingBallPathData.endPos;
				if (this.pathDict.ContainsKey(key))
				{
					this.pathDict[key].Add(rollingBallPathData);
				}
				else
				{
					List<RollingBallPathData> list2 = new List<RollingBallPathData>();
					list2.Add(rollingBallPathData);
					this.pathDict.Add(key, list2);
				}
			}
			return true;
		}

		public Award[] GetAward()
		{
			// wheelItem indexes the wheel list for the stored jetonItem, so both values come from
			// the same server result.
			int wheelItem = this._currPoolBallData.wheelItem;
			List<LuckWheelItem> luckWheelItemList = PoolBall.GetLuckWheelItemList(this._currPoolBallData.jetonItem);
			for (int i = 0; i < luckWheelItemList.Count; i++)
			{
				UnityEngine.Debug.Log(luckWheelItemList[i].aw_name + "-------------" + luckWheelItemList[i].aw_num);
			}
			LuckWheelItem luckWheelItem = luckWheelItemList[wheelItem];
			RALREVANTipBoxPController.AwardType[] awardType = new RALREVANTipBoxPController.AwardType[1];
			// aw_type 0 and 4 both map to gold, and a type outside 0–5 leaves the enum's default
			// value.
			switch (luckWheelItem.aw_type)
			{
			case 0:
				awardType[0] = RALREVANTipBoxPController.AwardType.gold;
				break;
			case 1:
				awardType[0] = RALREVANTipBoxPController.AwardType.diamond;
				break;
			case 2:
				awardType[0] = RALREVANTipBoxPController.AwardType.carb;
				break;
			case 3:
				awardType[0] = RALREVANTipBoxPController.AwardType.goldegg;
				break;
			case 4:
				awardType[0] = RALREVANTipBoxPController.AwardType.gold;
				break;
			case 5:
				awardType[0] = RALREVANTipBoxPController.AwardType.huafei;
				break;
			}
			int[] awardNumber = new int[]
			{
				Convert.ToInt32(luckWheelItem.aw_num)
			};
			string[] award_Name = new string[]
			{
				luckWheelItem.aw_name
			};
			RALREVANTipBoxPController ralreVanTipBoxPController = GameFacade.Instance.RetrieveProxy("TipBoxProxy") as RALREVANTipBoxPController;
			return ralreVanTipBoxPController.GetAward(awardType, awardNumber, award_Name);
		}
	}
}
