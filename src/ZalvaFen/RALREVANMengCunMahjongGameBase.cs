/*
 * Sets up a Mahjong game variant on top of ZalvaFenGameBase through PureMVC, and drives its
 * loading sequence. InitLoadList adds two keys to _loadList. InitLoadCallBack asks for the update
 * mediator, and the two completion handlers each remove their key; once both are gone,
 * UpDatePatchReouse loads a model and the desk mediator. Server messages arrive as delimited
 * strings. PlayCard and PlayEventSound turn seat and action codes into notifications and sounds.
 * Settlement and InitGameEnd parse scores, cards, fan entries and bankruptcy fields into the
 * shared proxy _gproxy, then broadcast notifications that reset the UI.
 */
using PureMVC.Interfaces;
using BririBex;
using System;
using System.Collections.Generic;
using UnityEngine;
namespace ZalvaFen
{
	public class RALREVANMengCunMahjongGameBase : ZalvaFenGameBase
	{
		public override void RegisterMediator()
		{
			// The proxy is registered ahead of the seven mediators, so a mediator that looks it up
			// in the facade during its own registration can find it.
			Facade.RegisterProxy(new RALREVANMengCunMahjongGamePController());
			Facade.RegisterMediator(new RALREVANGameLoadingMController());
			Facade.RegisterMediator(new RALREVANMengCunGameMenuMController());
			Facade.RegisterMediator(new RALREVANMengCunDeskPlayerInfoMController());
			Facade.RegisterMediator(new SSWYSetBankerMController());
			Facade.RegisterMediator(new RALREVANMengCunHandCardMController());
			Facade.RegisterMediator(new RALREVANMengCunSettlementMController());
			Facade.RegisterMediator(new RALREVANUpdateMController());
		}

		public override void InitLoadList()
		{
			base.InitLoadList();
			// These two keys are removed by LoadUpdateMediatorFinish and LoadSceneFinish, and the
			// patch step waits until neither key is left.
			_loadList.Add("UpdateMediator");
			_loadList.Add("LoadGameScene");
		}

		public override void InitLoadCallBack()
		{
			base.InitLoadCallBack();
			// The finish callback is attached before the load notification is sent, so it is
			// already in place when the update mediator reports completion.
			RALREVANMediatorBase.SetMediatorCallBack("UpdateMediator", LoadUpdateMediatorFinish);
			SendNotification("UpdateMediatorload", null);
		}

		public void LoadUpdateMediatorFinish(RALREVANMediatorBase mediatorbase)
		{
			// The handler detaches itself, so a later completion from the same mediator does not
			// run it again.
			mediatorbase.loadFinishWithMediator -= LoadUpdateMediatorFinish;
			// Removal uses the mediator's own name, so the key only clears if that name matches
			// the "UpdateMediator" entry added in InitLoadList.
			_loadList.Remove(mediatorbase.MediatorName);
			if (!_loadList.Contains("LoadGameScene"))
			{
				Debug.Log("~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~LoadUpdateMediatorFinish");
				UpDatePatchReouse();
			}
		}

		protected override void LoadSceneFinish()
		{
			_loadList.Remove("LoadGameScene");
			// Runs in either completion order: whichever of this and LoadUpdateMediatorFinish
			// finishes second sees the other's key already gone and starts the patch step, so
			// UpDatePatchReouse runs once when both loads are done.
			if (!_loadList.Contains("UpdateMediator"))
			{
				Debug.Log("~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~LoadSceneFinish");
				UpDatePatchReouse();
			}
		}

		public override void UpDatePatchReouse()
		{
			base.UpDatePatchReouse();
			SendNotification("UpdateMediatorcover", null);
			RALREVANModelManager.Instance.GetModelByID(1, LoadModelFinish);
			// As in InitLoadCallBack, the desk mediator's callback is set before its load
			// notification is sent.
			RALREVANMediatorBase.SetMediatorCallBack("DeskMediator", new RALREVANMengCunDeskMController(), LoadFinish);
			SendNotification("DeskMediatorload", null);
		}
		protected override void InitModels()
		{
			_models = new Dictionary<string, GameObject>();
			// Transform.Find returns null for a missing child, which makes .gameObject throw, so
			// all seven named children must exist under the game scene before this runs.
			_models.Add("peng", _gproxy.GameScene.Find("peng").gameObject);
			_models.Add("za", _gproxy.GameScene.Find("za").gameObject);
			_models.Add("zagang", _gproxy.GameScene.Find("zagang").gameObject);
			_models.Add("gang-1", _gproxy.GameScene.Find("gang-1").gameObject);
			_models.Add("bian", _gproxy.GameScene.Find("bian").gameObject);
			_models.Add("anzagang", _gproxy.GameScene.Find("anzagang").gameObject);
			_models.Add("angang-1", _gproxy.GameScene.Find("angang-1").gameObject);
			// The filled dictionary is shared through the model manager's Mahjongs property.
			RALREVANModelManager.Instance.Mahjongs = _models;
		}

		public override void DealCards(string msg)
		{
			// Adds nothing beyond the base behaviour.
			base.DealCards(msg);
		}

		public override void PlayCard(string msg)
		{
			base.PlayCard(msg);
			// The message is comma-separated. Field 0 is the seat number cast to
			// RALREVANPlayerSite; field 1 is compared as a string.
			string[] array = msg.Split(',');
			// Convert.ToInt32 throws on a non-numeric seat field. Example: for "2,3" the seat is 2
			// and field 1 is "3", so PengCardDown plays only when seat 2 is MySite.
			RALREVANPlayerSite ralreVanPlayerSite = (RALREVANPlayerSite)Convert.ToInt32(array[0]);
			if (ralreVanPlayerSite == RALREVANPlayerSite.MySite)
			{
				// These three enable notifications go out for every card the local player plays,
				// whatever field 1 holds.
				SendNotification("ChallengTaskMediatorsettaskbarenable", true);
				SendNotification("LuckBoxMediatorsetbtnboxenable", true);
				SendNotification("LuckBoxMediatorsetbtnduihuanhuafeialpha", true);
				if (array[1].Equals("3"))
				{
					ZalvaFenSoundPlay.Instance.PlayGameEffectSound(ZalvaFenSoundPlay.EffectType.PengCardDown);
				}
			}
		}

		protected override void PlayEventSound(RALREVANPlayerSite site, string act)
		{
			int userSex = _gproxy.Players[site].userSex;
			// A userSex of 1 maps to Man and any other value to Women.
			PersonSex sex = (userSex == 1) ? PersonSex.Man : PersonSex.Women;
			string prog_GetSoundNumber = _gproxy.GetSoundNumber(site);
			// Unlisted act codes play nothing. Codes 9 and 10 stop the background sound instead of
			// playing the animation effect. Codes 2 and 3 play the same clip, as do 6, 7, 8 and
			// 11.
			switch (act)
			{
			case "1":
				ZalvaFenSoundPlay.Instance.PlayEventSound("00", sex, prog_GetSoundNumber);
				ZalvaFenSoundPlay.Instance.PlayGameEffectSound(ZalvaFenSoundPlay.EffectType.EventAnimation);
				break;
			case "6":
			case "8":
			case "7":
				ZalvaFenSoundPlay.Instance.PlayGameEffectSound(ZalvaFenSoundPlay.EffectType.EventAnimation);
				ZalvaFenSoundPlay.Instance.PlayEventSound("09", sex, prog_GetSoundNumber);
				break;
			case "2":
				ZalvaFenSoundPlay.Instance.PlayGameEffectSound(ZalvaFenSoundPlay.EffectType.EventAnimation);
				ZalvaFenSoundPlay.Instance.PlayEventSound("02", sex, prog_GetSoundNumber);
				break;
			case "3":
				ZalvaFenSoundPlay.Instance.PlayGameEffectSound(ZalvaFenSoundPlay.EffectType.EventAnimation);
				ZalvaFenSoundPlay.Instance.PlayEventSound("02", sex, prog_GetSoundNumber);
				break;
			case "4":
				ZalvaFenSoundPlay.Instance.PlayGameEffectSound(ZalvaFenSoundPlay.EffectType.EventAnimation);
				ZalvaFenSoundPlay.Instance.PlayEventSound("04", sex, prog_GetSoundNumber);
				break;
			case "5":
				ZalvaFenSoundPlay.Instance.PlayGameEffectSound(ZalvaFenSoundPlay.EffectType.EventAnimation);
				ZalvaFenSoundPlay.Instance.PlayEventSound("05", sex, prog_GetSoundNumber);
				break;
			case "9":
				ZalvaFenSoundPlay.Instance.StopBackgroundSound();
				ZalvaFenSoundPlay.Instance.PlayEventSound("06", sex, prog_GetSoundNumber);
				break;
			case "10":
				ZalvaFenSoundPlay.Instance.StopBackgroundSound();
				ZalvaFenSoundPlay.Instance.PlayEventSound("08", sex, prog_GetSoundNumber);
				break;
			case "11":
				ZalvaFenSoundPlay.Instance.PlayGameEffectSound(ZalvaFenSoundPlay.EffectType.EventAnimation);
				ZalvaFenSoundPlay.Instance.PlayEventSound("09", sex, prog_GetSoundNumber);
				break;
			}
		}

		public override void Settlement(string msg)
		{
			// Fields used: 0 is the winner seat, or "-1" for a drawn hand; 2 to 5 are the four
			// scores in order; 6 holds the cards; 7 is compared with _lastID; 10 is the optional
			// fan list; 11 to 14 hold bankruptcy data. Fewer than seven fields makes the index
			// reads throw.
			string[] array = msg.Split(';');
			_gproxy.Scores.Clear();
			_gproxy.Scores.Add(array[2]);
			_gproxy.Scores.Add(array[3]);
			_gproxy.Scores.Add(array[4]);
			_gproxy.Scores.Add(array[5]);
			_gproxy.CurInfo.Cards = array[6];
			// Fan entries look like "x_2,y_4", and each entry is split on '_' into a key and a
			// value. An entry without an underscore makes array3[1] go out of range.
			if (array.Length > 10)
			{
				string[] array2 = array[10].Split(',');
				// Fans is cleared only inside this branch, so a message without field 10 keeps the
				// previous entries.
				_gproxy.Fans.Clear();
				for (int i = 0; i < array2.Length; i++)
				{
					string[] array3 = array2[i].Split('_');
					_gproxy.Fans.Add(array3[0], array3[1]);
				}
			}
			_gproxy.MingGang.Clear();
			_gproxy.AnGang.Clear();
			if (_gproxy.CurInfo.WinSite != -1)
			{
				// Fields 11 to 14 are read only when CurInfo.WinSite is not -1, so a message with
				// no winner may omit them.
				_gproxy.CurInfo.InitBankruptcyInfo(array[11], array[12], array[13], array[14]);
			}
			SendNotification("InterestingMediatorBouncePage", null);
			SendNotification("HelpMediatorHide", null);
			SendNotification("HandCardMediatorhide button", null);
			SendNotification("HandCardMediatorshow auto cancel", false);
			SendNotification("HandCardMediatorstop timer", null);
			SendNotification("HandCardMediatorstop store timer", null);
			SendNotification("GameMenuMediatorhide left button", null);
			SendNotification("DeskPlayerInfoMediatorhide info", null);
			SendNotification("DeskPlayerInfoMediatorcan click", false);
			SendNotification("GameMenuMediatorautomatic play", false);
			SendNotification("GameMenuMediatorshow sihu alert", false);
			SendNotification("HandCardMediatorset ting star effect", false);
			SendNotification("PlayerCareMediatorhide card", null);
			if (array[0].Equals("-1"))
			{
				SendNotification("SettlementMediatorshow liu ju", null);
				_gproxy.HideRedEffect();
				_gproxy.HideHuEffect();
				// A drawn hand clears the red and win effects now and runs LiuJu after 2 seconds,
				// instead of scheduling the lightning.
				CoroutineManager.Instance.Play(2f, LiuJu);
			}
			else
			{
				winsite = (RALREVANPlayerSite)Convert.ToInt32(array[0]);
				// With a loser and a field 7 matching _lastID, the lightning shows at once and the
				// loser's current card animation is stopped. With no loser, StartLightning waits 1
				// second. Otherwise it starts with no delay. losesite is not assigned in this
				// method.
				bool flag = ZalvaFenGameBase._lastID.Equals(array[7]);
				if (losesite != -1 && flag)
				{
					_gproxy.ShowLightningEffect((winsite == RALREVANPlayerSite.MySite));
					Main.instance.StartCoroutine(_gproxy.PlayerModels[(RALREVANPlayerSite)losesite].StopCurPlayCard());
					CoroutineManager.Instance.Play(0f, StartLightning);
				}
				else if (losesite == -1)
				{
					CoroutineManager.Instance.Play(1f, StartLightning);
				}
				else
				{
					CoroutineManager.Instance.Play(0f, StartLightning);
				}
			}
			// These flags are set on both branches, without waiting for the scheduled LiuJu or
			// StartLightning callbacks.
			_gproxy.SettlementPlaying = true;
			_gproxy.TingAutoPlay = false;
			_gproxy.IsMyTurn = false;
		}

		/// <summary>
		/// list[0] holds "site;opType;..." and builds a fresh CurInfo, which replaces the old one
		/// before list[1] is parsed. list[1] uses the same layout as the Settlement message.
		/// </summary>
		public override void InitGameEnd(List<string> list)
		{
			string[] array = list[0].Split(';');
			int site = Convert.ToInt32(array[0]);
			int opType = Convert.ToInt32(array[1]);
			// Fields 0 and 1 must be integers. Because CurInfo is replaced first, the WinSite
			// check below reads the new object.
			RALREVANGameInfo curInfo = new RALREVANGameInfo(site, opType, array[2]);
			_gproxy.CurInfo = curInfo;
			string[] array2 = list[1].Split(';');
			_gproxy.Scores.Clear();
			_gproxy.Scores.Add(array2[2]);
			_gproxy.Scores.Add(array2[3]);
			_gproxy.Scores.Add(array2[4]);
			_gproxy.Scores.Add(array2[5]);
			_gproxy.CurInfo.Cards = array2[6];
			// The fan list is parsed the same way as in Settlement, and Fans is again cleared only
			// when field 10 exists.
			if (array2.Length > 10)
			{
				string[] array3 = array2[10].Split(',');
				_gproxy.Fans.Clear();
				for (int i = 0; i < array3.Length; i++)
				{
					string[] array4 = array3[i].Split('_');
					_gproxy.Fans.Add(array4[0], array4[1]);
				}
			}
			_gproxy.MingGang.Clear();
			_gproxy.AnGang.Clear();
			if (_gproxy.CurInfo.WinSite != -1)
			{
				_gproxy.CurInfo.InitBankruptcyInfo(array2[11], array2[12], array2[13], array2[14]);
			}
			// Unlike Settlement, this hides the settlement view and clears hand-card data,
			// and it schedules no delayed effects.
			SendNotification("SettlementMediatorshow", false);
			SendNotification("HandCardMediatorhide", null);
			SendNotification("InterestingMediatorBouncePage", null);
			SendNotification("HelpMediatorHide", null);
			SendNotification("GameMenuMediatorautomatic play", false);
			SendNotification("GameMenuMediatorshow sihu alert", false);
			SendNotification("DeskPlayerInfoMediatorhide info", null);
			SendNotification("DeskPlayerInfoMediatorcan click", false);
			SendNotification("HandCardMediatorhide button", null);
			SendNotification("HandCardMediatorshow auto cancel", false);
			SendNotification("HandCardMediatorstop timer", null);
			SendNotification("HandCardMediatorset ting star effect", false);
			SendNotification("HandCardMediatorclear data", null);
		}

		public override void BackLoginUnLoad()
		{
			// The base unload runs first, then the update mediator that this class added to the
			// load sequence is told to destroy itself.
			base.BackLoginUnLoad();
			SendNotification("UpdateMediatordestroy", null);
		}
	}
}
