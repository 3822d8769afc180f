/*
 * Runs one mahjong variant's table. It builds the four seat models and tracks the kou (held-card)
 * phase and the cards picked for kou. It parses server card strings into kou groups and down card
 * groups, and from those groups works out where each hand starts and how many cards it holds. It
 * also sends kou actions. Which kou rules apply is read from play-way flags 10 to 13 through
 * IsHavPlayWay. Card strings hold two characters per card.
 */
using UnityEngine;
using System.Collections.Generic;
using ElteNo.CBase;
using ElteNo.GameHall;
using LitJson;
using BririBex;

namespace ZalvaFen
{
	public class RALREVANYanShanMajongPController : ZalvaFenGamePController
	{
		/// <summary>
		/// Cards chosen during kou selection; SendKouPaiAction joins them with no separator when it
		/// is called with card "-1".
		/// </summary>
		public List<string> SelectXuanKouCard = new List<string>();
		/// <summary>
		/// 判断扣牌阶段
		/// </summary>
		private bool isKoupaiSection = false;
		public bool IsKouPaiSection
		{
			get{ 
				return isKoupaiSection;
			}
			set{ 
				isKoupaiSection = value;
			}
		}
		/// <summary>
		/// 是否暗扣
		/// </summary>
		public bool IsAnKou
		{
			get{ 
				bool isanKou = false;
				// In friend rooms, an kou depends on play way 10. In every other room, and when
				// there is no current room, it is always on.
				ElteNo.CBase.GameRoom room = ElteNo.CBase.GameClient.GetCurGameRoom ();
				if (room != null && room.room_Type == (int)RALREVANGameRoomType.Friend) {
					if (IsHavPlayWay (10)) {
						isanKou = true;
					}
				} else {
					isanKou = true;
				}
				return isanKou;
			}
		}
		/// <summary>
		/// 是否明扣
		/// </summary>
		public bool IsMingKou
		{
			get{
				bool isMingkou = false;
				// Unlike IsAnKou, this ignores room type and is true only when play way 11 is on.
				if (IsHavPlayWay (11)) {
					isMingkou = true;
				}
				return isMingkou;
			}
		}
		/// <summary>
		/// 是否不扣（报听）
		/// </summary>
		public bool IsNoKou
		{
			get{ 
				bool isNoKou = false;
				if (IsHavPlayWay (12)) {
					isNoKou = true;
				}
				return isNoKou;
			}
		}
		public Color32 KouCardSgCoLor
		{
			get{ 
				return new Color32 (100, 255, 255, 255);
			}
		}
		public Color32 KouCardBgCoLor
		{
			get{ 
				return new Color32 (26, 179, 255, 255);
			}
		}
		/// <summary>
		/// 不带风牌的长度
		/// </summary>
		public override int NoHasFengCount
		{
			get
			{
				// Overridden to 0 for this variant.
				return 0;
			}
		}
		public string CurKouCard = string.Empty;
		public Dictionary<RALREVANPlayerSite,string> sifuLaoData = new Dictionary<RALREVANPlayerSite, string>();
		public bool IsZiMoFanDi
		{
			get{ 
				if (IsHavPlayWay (13)) {
					return true;
				}
				return false;
			}
		}
		public string HuKouCards = string.Empty;
		public override void InitModels(GameObject _leftHand, GameObject _rightHand, GameObject _mahjong, GameObject _discard)
		{
			Transform PInfoParent = _leftHand.transform.parent;
			// Models are built only on the first call; later calls keep the existing seats. The
			// children named "0" to "3" under the left hand's parent map to MySite, Right,
			// Opposite and Left, each paired with the matching row of GetArray.
			if (_models == null || _models.Count == 0) {
				int[][] array = GetArray ();
				_models = new Dictionary<RALREVANPlayerSite, RALREVANGamePlayer> {				
					{ RALREVANPlayerSite.MySite, RALREVANGamePlayer.GetPlayerInfo (PInfoParent.Find ("0"), _leftHand, _rightHand, _mahjong, _discard, array [0]) },
					{ RALREVANPlayerSite.Right, RALREVANGamePlayer.GetPlayerInfo (PInfoParent.Find ("1"), _leftHand, _rightHand, _mahjong, _discard, array [1]) },				
					{ RALREVANPlayerSite.Opposite, RALREVANGamePlayer.GetPlayerInfo (PInfoParent.Find ("2"), _leftHand, _rightHand, _mahjong, _discard, array [2]) },				
					{ RALREVANPlayerSite.Left, RALREVANGamePlayer.GetPlayerInfo (PInfoParent.Find ("3"), _leftHand, _rightHand, _mahjong, _discard, array [3]) }
				};
			}
			// Runs on every call, so repeated initialisation still clears card state and hides the
			// liang info.
			ResetCardData ();
		}
		public void SendKouPaiAction(RALREVANSendPlayActionType type, string card)
		{
			string msg = string.Empty;
			// Nothing is sent unless an action is pending.
			if (!_curActionIndex.Equals (string.Empty)) {
				// Card "-1" means send the selected kou cards concatenated; for example,
				// ["11","23"] gives "U0,1123", while card "45" gives "U0,45".
				if (card != "-1") {
					msg = "U0" + "," + card;
				} else {
					string tempCard = string.Empty;
					for (int i = 0; i < SelectXuanKouCard.Count; i++) {
						tempCard += SelectXuanKouCard [i];
					}	
					msg = "U0" + "," + tempCard;
				}
				// Cancel, HuCancel and Ting keep the pending action and the turn so another choice
				// can still be sent; every other type clears both before sending.
				if (type != RALREVANSendPlayActionType.Cancel && type != RALREVANSendPlayActionType.HuCancel&&type!=RALREVANSendPlayActionType.Ting) {
					_curActionIndex = string.Empty;
					_isMyTurn = false;
				}
				ElteNo.GameHall.GameClient.sendPlayAction (msg);
				// The hu effect stays visible only when the action sent is Hu.
				if (type != RALREVANSendPlayActionType.Hu) {
					HideHuEffect ();
				}
			}
		}
		public string[] Get_cards_array (string cardstr)
		{
			// Null or a one-character string gives null; an odd trailing character is dropped, so
			// "112" gives ["11"].
			if (cardstr == null || cardstr.Length < 2) {
				return null;
			}
			int size = cardstr.Length / 2;
			string[] cards = new string[size];
			for(int i = 0; i < size; i++){
				cards [i] = cardstr.Substring (i * 2, 2);
			}
			return cards;
		}
		public List<RALREVANSendPlayActionType> GetKouPaiList(string[] cmd)
		{
			List<RALREVANSendPlayActionType> koupaiList = new List<RALREVANSendPlayActionType> ();
			// The third field picks the buttons: "0" gives LiangKou and CancerKou, "1" gives
			// ConfirmUneable and CancerKou, and any other value gives an empty list. The array
			// must have at least three entries.
			switch (cmd [2]) {
			case "0":
				koupaiList.Add (RALREVANSendPlayActionType.LiangKou);
				koupaiList.Add (RALREVANSendPlayActionType.CancerKou);
				break;
			case "1":
				koupaiList.Add (RALREVANSendPlayActionType.ConfirmUneable);
				koupaiList.Add (RALREVANSendPlayActionType.CancerKou);
				break;
			}
			return koupaiList;
		}
		public string GetSendCardString(string msg)
		{			
			// Splits into two-character cards and joins them with commas, so "112233" becomes
			// "11,22,33"; input under two characters gives an empty string.
			string strCard = string.Empty;
			string[] cardarr = Get_cards_array (msg);		
			if (cardarr != null && cardarr.Length > 0) {			
				for (int i = 0; i < cardarr.Length; i++) {
					strCard += cardarr [i];
					if (i < cardarr.Length - 1) {
						strCard += ",";
					}
				}
			}
			return strCard;
		}
		public override void GetKouCards(RALREVANPlayerSite site,string tempCmd)
		{
			// Input under two characters leaves the seat's existing kou groups untouched;
			// otherwise they are cleared and rebuilt.
			if (tempCmd.Length<2) {
				return;
			}
			PlayerModels [site].ClearKouCards ();
			// Each eight-character chunk is one four-card group, and a shorter tail becomes one
			// more group. For "1111222233", count is 1: the chunk "11112222" becomes
			// "(int)KOU_4,11,11,22,22", and the tail "33" becomes a KOU_1 group.
			int count = tempCmd.Length / 8;		
			for(int i=0;i<count;i++){			
				string ncmd = tempCmd.Substring (i * 8, 8);
				var ncardtype = GetKouCardType (ncmd);
				ncmd = GetSendCardString (ncmd);
				string updatakoupaicmd = (int)ncardtype +"," + ncmd;				
				RALREVANShowCardInfo scinfo = RALREVANShowCardInfo.GetShowCardInfo (updatakoupaicmd,site);
				PlayerModels [site].KouCards.Add (scinfo);
			}
			if (tempCmd.Length % 8 > 0) {
				string ncmd = tempCmd.Substring (count * 8);
				var ncardtype = GetKouCardType (ncmd);
				ncmd  = GetSendCardString (ncmd);
				string updatakoupaicmd = (int)ncardtype + "," + ncmd;				   
				RALREVANShowCardInfo scinfo = RALREVANShowCardInfo.GetShowCardInfo (updatakoupaicmd,site);
				PlayerModels [site].KouCards.Add (scinfo);
			}
		}
		private RALREVANShowCardType GetKouCardType(string tempCmd)
		{
			// A card count of 1 to 4 (length / 2) maps to KOU_1 to KOU_4, and any other length
			// stays KOU_4. A seven-character tail gives 3, so KOU_3, and Get_cards_array drops the
			// odd character.
			var ncardtype = RALREVANShowCardType.KOU_4;
			if (tempCmd.Length / 2 == 4) {
				ncardtype = RALREVANShowCardType.KOU_4;
			} else if(tempCmd.Length / 2 == 3){
				ncardtype = RALREVANShowCardType.KOU_3;
			} else if(tempCmd.Length / 2 == 2){
				ncardtype = RALREVANShowCardType.KOU_2;
			} else if(tempCmd.Length / 2 == 1){
				ncardtype = RALREVANShowCardType.KOU_1;
			}
			return ncardtype;
		}
		public int GetDownCardsCount(RALREVANPlayerSite site)
		{
			int downNum = 0;
			// Sums the number of cards across all of the seat's kou groups.
			if (PlayerModels [site].KouCards.Count != 0) {			
				for (int i = 0; i < PlayerModels[site].KouCards.Count; i++) {				
					// Assumes every kou entry is a RALREVANYanShanShowCardInfo. Any other type
					// makes the cast throw.
					var temscinfo = (RALREVANYanShanShowCardInfo)PlayerModels [site].KouCards [i];				
					downNum += temscinfo.Cards.Count;
				}		
			}
			return downNum;
		}
		public override string ConvertType(string type)
		{
			string ntype = string.Empty;
			// Maps server show types to local ones: 0→1, 2→2, 3→3, 4→7, 6→4, 7→5. Any other value,
			// such as "1" or "5", returns an empty string.
			switch (type) {
			case "0" :
				ntype = "1";
				break;
			case "2" :
				ntype = "2";
				break;
			case "3" :
				ntype = "3";
				break;
			case "4" :
				ntype = "7";
				break;
			case "6" :
				ntype = "4";
				break;
			case "7" :
				ntype = "5";
				break;
			}
			return ntype;
		}
		public override void ShowDownCardInfo(RALREVANPlayerSite site, string type, string cardShape,string koupaiInfo)
		{			
			// The length of koupaiInfo is passed as a count along with the string itself.
			PlayerModels [site].DownCards.Add (new RALREVANYanShanShowCardInfo (site, type, cardShape, koupaiInfo.Length, koupaiInfo));
		}
		public override void UpdateDownCardInfo(RALREVANPlayerSite site,string type, string cardShape,string koupaiInfo,int updateindex)
		{
			// Replaces the group in place, so updateindex must already exist in DownCards.
			PlayerModels [site].DownCards [updateindex] = new RALREVANYanShanShowCardInfo (site, type, cardShape, koupaiInfo.Length, koupaiInfo);
		}
		/// <summary>
		/// 通过杠牌获取最后成牌
		/// </summary>
		/// <returns>The last hu card by gang.</returns>
		/// <param name="card">Card.</param>
		public override Transform GetLastHuCardByGang(string card)
		{
			// Scans every seat's down groups in dictionary order and returns the first card of the
			// first MINGGANG or ANGANG group containing the card, or null if none contains it.
			// Every down entry is cast to RALREVANYanShanShowCardInfo.
			foreach(KeyValuePair<RALREVANPlayerSite,RALREVANGamePlayer> model in PlayerModels){
				for (int i = 0; i < model.Value.DownCards.Count; i++) {
					var yscInfo = (RALREVANYanShanShowCardInfo)model.Value.DownCards [i];
					if (yscInfo.Type == RALREVANShowCardType.MINGGANG || yscInfo.Type == RALREVANShowCardType.ANGANG) {
						if (yscInfo.Cards.Contains (card)) {
							return yscInfo.GetGangFirstCard ();
						}
					}
				}
			}
			return null;
		}
		/// <summary>
		/// 获取自己扣牌起始点
		/// </summary>
		/// <value>The get my handcard start index.</value>
		public int GetMyHandcardStartIndex
		{
			get{ 
				int kouCardCount = 0;
				int downCardCount = 0;
				for (int i = 0; i < PlayerModels [RALREVANPlayerSite.MySite].DownCards.Count; i++) {
					downCardCount += PlayerModels [RALREVANPlayerSite.MySite].DownCards [i].GetEventCount;
				}
				for(int i=0;i<PlayerModels [RALREVANPlayerSite.MySite].KouCards.Count;i++){				
					kouCardCount += PlayerModels [RALREVANPlayerSite.MySite].KouCards [i].GetKouPaiCount;
				}
				// Each down event takes three slots and each kou card one; two events and four kou
				// cards give 2*3+4 = 10.
				return downCardCount * 3 + kouCardCount;
			}
		}
		/// <summary>
		/// 获取其他位置扣牌的起始点
		/// </summary>
		/// <returns>The handcard start index.</returns>
		public int GetHandcardStartIndex(RALREVANPlayerSite site)
		{
			int kouCardCount = 0;
			int downCardCount = 0;
			for (int i = 0; i < PlayerModels [site].DownCards.Count; i++) {
				downCardCount += PlayerModels [site].DownCards [i].GetEventCount;
			}
			for(int i=0;i<PlayerModels [site].KouCards.Count;i++){	
				kouCardCount += PlayerModels [site].KouCards [i].GetKouPaiCount;
			}
			return downCardCount * 3 + kouCardCount;
		}
		/// <summary>
		/// 获取扣牌个数
		/// </summary>
		/// <returns>The kou pai count.</returns>
		/// <param name="koupaiinfo">Koupaiinfo.</param>
		private int GetKouPaiCount(string koupaiinfo)
		{
			// Counts the '1' characters in the string, so "1011" gives 3.
			int koupaicount = 0;
			for (int i = 0; i < koupaiinfo.Length; i++) {
				if (koupaiinfo [i] == '1') {
					koupaicount += 1;
				}
			}		
			return koupaicount;
		}
		/// <summary>
		/// 手牌总数量（含扣牌）
		/// </summary>
		/// <value>The get hand card count.</value>
		public override int GetHandCardCount
		{
			get
			{
				// Gives 0 when MySite has no model. Otherwise it adds the hand card count to the
				// kou card count, treating null HandCards as no hand cards; three kou cards and
				// ten hand cards give 13.
				if (PlayerModels.ContainsKey(RALREVANPlayerSite.MySite)) {			
					int sum = 0;
					int Talsum = 0;
					for (int i = 0; i < PlayerModels [RALREVANPlayerSite.MySite].KouCards.Count; i++) {					
						sum += PlayerModels [RALREVANPlayerSite.MySite].KouCards [i].GetKouPaiCount;
					}
					if (PlayerModels [RALREVANPlayerSite.MySite].HandCards != null) {					
						Talsum = PlayerModels [RALREVANPlayerSite.MySite].HandCards.Length + sum;
					} else {					
						Talsum = sum;					
					}
					return Talsum;
				}
				return 0;
			}
		}
		public override int GetHandCardKouCount(RALREVANPlayerSite site)
		{
			// Counts only kou group cards, giving 0 for a seat without a model.
			if (PlayerModels.ContainsKey(site)) {			
				int sum = 0;
				for (int i = 0; i < PlayerModels [site].KouCards.Count; i++) {
					sum += PlayerModels [site].KouCards [i].GetKouPaiCount;
				}
				return sum;
			}
			return 0;
		}
		/// <summary>
		/// 获取各手牌实际扣牌长度
		/// </summary>
		/// <param name="site">Site.</param>
		public override int GetRealKouCount(RALREVANPlayerSite site)
		{
			if (PlayerModels.ContainsKey(site)) {			
				int sum = 0;
				for (int i = 0; i < PlayerModels [site].KouCards.Count; i++) {
					sum += PlayerModels [site].KouCards [i].GetKouPaiCount;
				}
				// Unlike GetHandCardKouCount, this also adds the kou cards held inside down
				// card sets.
				for (int i = 0; i < PlayerModels [site].DownCards.Count; i++) {
					sum += PlayerModels [site].DownCards [i].GetKouPaiCountByEventCard;
				}
				return sum;
			}
			return 0;
		}
		/// <summary>
		/// 获取明杠牌组节点
		/// </summary>
		/// <returns>The down ming gang transform.</returns>
		/// <param name="site">Site.</param>
		/// <param name="nindex">杠牌位置，0为自动获取</param>
		public Transform GetDownMingGangTransform(RALREVANPlayerSite site,int nindex=0)
		{
			int count = 0;
			// Gives null when the seat has no down groups.
			if (PlayerModels [site].DownCards.Count != 0) {			
				count = PlayerModels [site].DownCards.Count;				
				RALREVANYanShanShowCardInfo temscinfo = null;
				// A nonzero nindex is used directly as the index, and 0 picks the last group; a
				// transform comes back only if that group is MINGGANG.
				if (nindex != 0) {
					temscinfo = (RALREVANYanShanShowCardInfo)PlayerModels [site].DownCards [nindex];
				} else {
					temscinfo = (RALREVANYanShanShowCardInfo)PlayerModels [site].DownCards [count - 1];
				}
				if (temscinfo != null) {
					if (temscinfo.Type == RALREVANShowCardType.MINGGANG) {					
						return temscinfo.MingGangTransform ();
					}
				}
			}		
			return null;
		}
		public override void ResetCardData()
		{
			base.ResetCardData ();
			// Also hides the liang info on the desk after the base reset.
			SendNotification ("DeskPlayerInfoMediatorhide liang info");
		}
		#region 系统设置
		/// <summary>
		/// 自动出牌
		/// </summary>
		/// <value><c>true</c> if local auto play; otherwise, <c>false</c>.</value>
		public override bool LocalAutoPlay {
			get {
				bool isAutoPlay = false;
				string userId = pproxy.MyInfo.UserID;
				// The key combines a fixed prefix with the user id and is URL-escaped, so the
				// setting is stored per user.
				string key = "yanshanmahjong" + " autoplay" + userId;			
				key = WWW.EscapeURL (key);			
				// A missing key is created as 0 and reads false; the getter writes it without
				// calling Save, while the setter saves immediately.
				if (PlayerPrefs.HasKey (key)) {
					int hideHandHugeTipInt = PlayerPrefs.GetInt (key);
					isAutoPlay = hideHandHugeTipInt == 1 ? true : false;
				} else {
					PlayerPrefs.SetInt (key, 0);
					isAutoPlay = false;
				}
				return isAutoPlay;
			}					
			set {
				string userId = pproxy.MyInfo.UserID;
				string key = "yanshanmahjong" + " autoplay" + userId;						
				key = WWW.EscapeURL (key);			
				int hideHandHugeTipInt = value ? 1 : 0;			
				PlayerPrefs.SetInt (key, hideHandHugeTipInt);
				PlayerPrefs.Save ();
			}
		}
		#endregion
		public override void DealHuJCmd(int time = 0)
		{
			// _jCmd must have at least ten comma-separated fields. A positive time replaces field
			// 1, field 9 is always forced to "0", and the fields are rejoined with commas and sent
			// as a "card event".
			string[] Jcmd = _jCmd.Split (',');
			if (time > 0) {
				Jcmd [1] = time.ToString ();
			}
			Jcmd [9] = "0";
			string tempCmd = string.Empty;
			for (int i = 0; i < Jcmd.Length; i++) {
				if (i == Jcmd.Length - 1) {
					tempCmd = tempCmd + Jcmd [i];
				} else {
					tempCmd = tempCmd + Jcmd [i] + ",";
				}
			}
			SendNotification ("card event", tempCmd);
		}
	}
	/// <summary>
	/// Pairs an action type with the card string that goes with its button.
	/// </summary>
	public class YanShanButtonCardInfo
	{
		public RALREVANSendPlayActionType sendPlayActionType;
		public string buttoncard;
		public YanShanButtonCardInfo(RALREVANSendPlayActionType type, string btncard)
		{
			sendPlayActionType = type;
			buttoncard = btncard;
		}
	}
}
