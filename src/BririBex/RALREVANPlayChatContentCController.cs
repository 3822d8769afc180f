/*
 * Plays incoming voice-chat audio for a notification that carries a network packet. A protocol
 * value of zero replays the local user's first buffered recording; any other value reads the
 * sender's id, sample rate and compressed bytes from the packet. Both paths decompress narrowband
 * Speex audio into a clip and pass it to Play. Play picks an audio source by the sender's table
 * seat and plays the clip unless the proxy's per-user flag says not to. While the clip plays,
 * other sounds are turned off, then turned back on after its length in whole seconds.
 */
using System.Collections;
using System.Collections.Generic;
using Chat.Net;
using NSpeex;
using UnityEngine;
using ElteNo.CBase;
using ElteNo.GameHall;
using TordaTia;
using PureMVC.Interfaces;
using System;
using Chat.Voice;
using PureMVC.Patterns;

namespace BririBex
{
	public class RALREVANPlayChatContentCController : SimpleCommand
	{
		RALREVANChatPController chatProxy;
		public override void Execute(INotification notification)
		{
			// Kept in a field because Play and ResetOtherVoice read it after Execute returns.
			chatProxy = (RALREVANChatPController)GameFacade.Instance.RetrieveProxy("Chatproxy");
			RALREVANPlayerPController playproxy = (RALREVANPlayerPController)GameFacade.Instance.RetrieveProxy("PlayerProxy");
			if (notification.Body != null)
			{
				NetPacket pack = (NetPacket)notification.Body;
				// Fields are read in order: the protocol short, then for a nonzero protocol the
				// uid, the frequency, the length and that many bytes.
				short protocol = pack.GetShort();
				if (protocol == 0)
				{
					if (chatProxy.myData.Count != 0)
					{
						
						int uid = Convert.ToInt32(playproxy.MyInfo.UserID);
						var clip = AudioClipCompressor.DecompressAudioClip(chatProxy.myData[0], chatProxy.sample, 1, false, BandMode.Narrow, chatProxy.outputGain);
						List<AudioClip> list = new List<AudioClip>();
						list.Add(clip);
						   Play(uid, list);
						// Only the first buffered entry is played, and Clear drops any others.
						chatProxy.myData.Clear();
					}
				}
				else
				{
					int uid = pack.GetInt();
					int freq = pack.GetInt();
					int len = pack.GetInt();
					byte[] data = pack.GetBytes(len);
					var clip = AudioClipCompressor.DecompressAudioClip(data, freq, 1, false, BandMode.Narrow, chatProxy.outputGain);
					// Play removes index 0, so clips queued in this shared list play oldest first,
					// one per packet.
					chatProxy.audioclipList.Add(clip);
																			
					if (chatProxy.audioclipList.Count != 0)
					{
						Play(uid, chatProxy.audioclipList);                       
					}
				}
			}
		}
		

		
		private void Play(int uid, List<AudioClip> audiolist)
		{
			var gameproxy = (RALREVANGamePController)Facade.RetrieveProxy("GameProxy");
			GameTable gameTable = TableMessageEvent.m_gameTable;
			int dirSite = gameTable.getUserDSiteByUID(uid);
			
			// A seat of -1 means the uid has no seat, so nothing plays, but the clip is still
			// removed below.
			if (dirSite != -1)
			{
				AudioSource sd = chatProxy.lAudio[GetAudioResouceSite(dirSite)];
				sd.clip = audiolist[0];
				// Truncated to whole seconds, so a 2.7 second clip gives 2 and other sounds return
				// before it ends.
				int dut = (int)sd.clip.length;
				// A user missing from CanplayVoice is played by default, but a user present with
				// false is muted.
				if (chatProxy.CanplayVoice.Count > 0 && chatProxy.CanplayVoice.ContainsKey(uid))
				{
					if (chatProxy.CanplayVoice[uid])
					{
						sd.Play();
						gameproxy.CurGame.PlayVoice(uid.ToString(), dut);
						
						Main.instance.StartCoroutine(ResetOtherVoice(dut));
					}
				}
				else
				{
					sd.Play();
					gameproxy.CurGame.PlayVoice(uid.ToString(), dut);
					
					Main.instance.StartCoroutine(ResetOtherVoice(dut));
				}
			}
			audiolist.RemoveAt(0);
		 }
		

		
		private IEnumerator ResetOtherVoice(float dut)
		{
			chatProxy.SetOtherSoundEnable(false);
			yield return new WaitForSeconds(dut);
			chatProxy.SetOtherSoundEnable(true);
		}


		/// <summary>
		/// Turns a seat into an index in lAudio by game type. In the first group seat 2 becomes 3
		/// and seat 0 stays 0, while the last group shifts every seat by one, including 0.
		/// </summary>
		private int GetAudioResouceSite(int site)
		{
			int realSite = site;
			switch (GlobalVar.GetGameIdType(GlobalVar.GAME_ID))
			{
				case GameId_Type.MAHJONG_STANDARD_4://罗庄麻将
				case GameId_Type.MAHJONG_STANDARD_3://日照麻将
					if (site > 0) realSite = site + 1;
					break;
				case GameId_Type.MAHJONG_TAI_ZI_BAI_NIAO://麻将太子拜鸟
				case GameId_Type.MAHJONG_TYPE_ZJ_CHANGSHA://长沙使用
				case GameId_Type.MAHJONG_TYPE_ZJ_HONGZHONG://红中麻将使用
					if (site > 0) realSite = site + 2;
					break;
				case GameId_Type.MAHJONG_TYPE_ZJ_CHANGSHA_LIUZHOU://长沙麻将有留州
				case GameId_Type.MAHJONG_TYPE_ZJ_CHANGSHA_LIUZHOU_ZST:
				case GameId_Type.MAHJONG_TYPE_ZJ_CHINESE_CHESS://中国象棋
				case GameId_Type.MAHJONG_TSTDHMJ:                   // 推倒胡麻将
				case GameId_Type.MAHJONG_FR://连云港
				case GameId_Type.MAHJONG_CHENGDE://承德麻将
					realSite = site + 1; 
					break;
			}
			return realSite;
		}
	}
}
