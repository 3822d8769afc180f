/*
 * Turns the server's command strings for a four-seat card table into UI notifications, sound
 * effects and updates to the shared ddzproxy state. Each handler parses its command either by
 * splitting on ';' and ',' or by reading single-digit characters (subtracting '0'). Every public
 * method first checks its static XLua DelegateBridge field; when one is set, the call goes to it
 * and the C# body is skipped. Restitution rebuilds a table from a snapshot through
 * ShowUserTalkInJiaofenState and ShowUserTalk, while DealCards and UpdateCards pad short hands to
 * 13 entries and reverse them with arrSort. The RALREVANPokerManager jCount counter is shared:
 * DealCommandsI increments it and most other handlers reset it to 0.
 */
using XLua;
using System;
namespace PririRex{
/// <summary>
/// Overrides the command handlers of RALREVANFourJzdGameBase; ddzproxy, SendNotification,
/// ClearText, PlayLook, WaitUnlock and _isJiaofenOver are not declared here, so they come from the
/// base type.
/// </summary>
public class RALREVANYsWangSanGameBase : RALREVANFourJzdGameBase {
/// <summary>
/// Null unless a hotfix is installed, in which case the bridge runs after base construction has
/// finished.
/// </summary>
private static DelegateBridge _c__Hotfix0_ctor;
public RALREVANYsWangSanGameBase()
    :base(){
DelegateBridge __gen_to_be_invoked = _c__Hotfix0_ctor;
if( __gen_to_be_invoked != null ) {
    __gen_to_be_invoked.__Gen_Delegate_Imp2( this );
} else {
}
}
    /// <summary>
    /// Each __Hotfix0_ field pairs with the method after it; a non-null value replaces that whole
    /// method body for the call.
    /// </summary>
    private static DelegateBridge __Hotfix0_Restitution;
    public override void Restitution( string cmd)
    {
DelegateBridge __gen_to_be_invoked = __Hotfix0_Restitution;
if( __gen_to_be_invoked != null ) {
    __gen_to_be_invoked.__Gen_Delegate_Imp25( this , cmd  );
return ;
} else {
}
#line 36
	 	// The first character of cmd is dropped and the rest is split on ';'. The fields read are
	 	// [0] landlord seat, [1] phase, [3] base score, [5] top info, [6..] per-seat plays, [10]
	 	// TianYao, [11] chuai seat, [12] fan-chuai seat and [13..16] per-seat values. With fewer
	 	// than 17 fields, the read of operArr[16] throws.
	 	DalroRia.RALREVANPokerManager.instance.jCount = 0;		bool isTYifno = false;
		string restitutionString = cmd.Substring(1);
		string[] operArr = restitutionString.Split(';');
		// The loading view and the mask lock are both keyed "recoverygame" and are taken before
		// the table is cleared; WaitUnlock is started only as the last step. The clearing loop
		// always covers seats 0 to 3, not SiteCount.
		BririBex.GameFacade.Instance.SendNotification("BubbleMediatorhide disconnection tip");		BririBex.SSWYUILoading.Instance.Show("recoverygame");		BririBex.SSWYUILoading.Instance.ShowLodingLable(BririBex.RALREVANTextManager.Instance.GetByID("230005"));		BririBex.SSWYUIMask.Instance.Lock("recoverygame", BririBex.MaskDepthEnum.LockDepth);		int nPhase = Convert.ToInt32(operArr[1]);		ddzproxy.JiaoFenStage = operArr[1];		SendNotification("JzdMenuMediatorhidechupaibuttons");		SendNotification("JzdMenuMediatorhide chuai button");		SendNotification("JzdMenuMediatorhide fan chuai button");		SendNotification("JzdMenuMediatorhide jiaofen button");		SendNotification("JzdMenuMediatorHIDEYAOBUQIBTN");		SendNotification("JzdHandPokerMediatorclearmyhandpoker");		for (int n2 = 0; n2 < 4;	n2++ ) {
			SendNotification("JzdMenuMediatorshowtimeclock", new DalroRia.TimeInfo(n2, -1f, false));
			SendNotification("JzdMenuMediatorshowusercalltextlabel", new DalroRia.TextInfo(n2, string.Empty));
			SendNotification("JzdPokerMediatorclearsendpokerbysite", n2);
			SendNotification("JzdDeskMediatorsetnomalhead", n2);
			SendNotification("JzdDeskMediatorplayherpanmition", new DalroRia.RALREVANDeskInfo(n2, DalroRia.AnmiName.chipai));
		}
		// TianYao becomes 0 when field 10 is "-1" and 1 for any other number, so "2" also gives 1.
		// ShowUserTalkInJiaofenState receives true while nPhase is below 4.
		ddzproxy.NDizhuSite = Convert.ToInt32(operArr[0]);		ddzproxy.NChuaiSite = Convert.ToInt32(operArr[11]);		ddzproxy.NFanChuaiSite = Convert.ToInt32(operArr[12]);		int isTianYaoInfo = Convert.ToInt32(operArr[10]);		SendNotification("JzdSettlementMediatorshowspecialbgeffect", false);		ddzproxy.TianYao = (isTianYaoInfo == -1 ? 0 : 1);		isTYifno = ddzproxy.TianYao > 0; 		ShowUserTalkInJiaofenState(operArr, nPhase < 4);		if (ddzproxy.NChuaiSite != -1) {
			SendNotification("JzdDeskMediatorshoweventicons", new DalroRia.RALREVANDeskInfo(ddzproxy.NChuaiSite, DalroRia.EventIcon.Chuai));
			if (nPhase < 4) {
				// The chuai text is placed at NDizhuSite here, while the fan-chuai branch below
				// uses NFanChuaiSite.
				SendNotification("JzdMenuMediatorshowusercalltextlabel", new DalroRia.TextInfo(ddzproxy.NDizhuSite, DalroRia.TextInfo.chuai[1]));
			}
		}		if (ddzproxy.NFanChuaiSite != -1) {
			SendNotification("JzdDeskMediatorshoweventicons", new DalroRia.RALREVANDeskInfo(ddzproxy.NFanChuaiSite, DalroRia.EventIcon.FanChuai));
			if (nPhase < 4) {
				SendNotification("JzdMenuMediatorshowusercalltextlabel", new DalroRia.TextInfo(ddzproxy.NFanChuaiSite, DalroRia.TextInfo.fanchuai[1]));
			}
		}		SendNotification("JzdMenuMediatorshoworhidecancertuoguan", false);		if (ddzproxy.NDizhuSite != -1) {
			SendNotification("JzdDeskMediatorsetheroheadnoanmation", ddzproxy.NDizhuSite);
		}		string[] ctArr = { operArr[13], operArr[14], operArr[15], operArr[16] };
		for (int n3 = 0; n3 < 4;	n3++ ) {
			ddzproxy.TianChuaiValue[n3] = ctArr[n3];
			if (ddzproxy.TianChuaiValue[n3] == "1") {
				SendNotification("JzdDeskMediatorshoweventicons", new DalroRia.RALREVANDeskInfo(n3, DalroRia.EventIcon.Chuai));
			}
			if (ddzproxy.JiaoFenStage == "2" && ddzproxy.TianChuaiValue[n3] != "-1" && ddzproxy.NDizhuSite != n3) {
				int nCT = Convert.ToInt32(ddzproxy.TianChuaiValue[n3]);
				SendNotification("JzdMenuMediatorshowusercalltextlabel", new DalroRia.TextInfo(n3, DalroRia.TextInfo.chuai[nCT]));
			}
		}		if (ddzproxy.IsOnPlaying && (!isTYifno)) {
			PririRexSoundHelper.instance.PlayBgMusic(false);
		}		if (ddzproxy.TianYao > 0) {
			SendNotification("JzdSettlementMediatorshowspecialbgeffect", true);
		}		SendNotification("JzdMenuMediatorupdatedifen", operArr[3]);		ShowUserTalk(operArr);		if (nPhase > 3) {
			string[] pieces = operArr[5].Split(',');
			SendNotification("JzdMenuMediatorupdatetopinfo", pieces[1] + "," + pieces[0]);
		}		Main.instance.StartCoroutine(WaitUnlock());	}
    private static DelegateBridge __Hotfix0_ShowUserTalk;
    public override void ShowUserTalk( string[] operArr)
    {
DelegateBridge __gen_to_be_invoked = __Hotfix0_ShowUserTalk;
if( __gen_to_be_invoked != null ) {
    __gen_to_be_invoked.__Gen_Delegate_Imp25( this , operArr  );
return ;
} else {
}
#line 101
	         // Seat n reads field 6+n for every n below SiteCount, so operArr needs at least
	         // 6+SiteCount entries. "-1" clears that seat's played cards and shows the pass text,
	         // "-2" does nothing, and any other value is a comma list of played cards.
	         for (int n = 0; n < ddzproxy.SiteCount; n++)        {            int nIndex = 6 + n;            string voicestate = operArr[nIndex];            if (voicestate == "-1")            {                SendNotification("JzdPokerMediatorclearsendpokerbysite", n);                                SendNotification("JzdMenuMediatorshowusercalltextlabel", new DalroRia.TextInfo(n, DalroRia.TextInfo.buchu));            }            if (voicestate != "-2" && voicestate != "-1")            {                ddzproxy._isShowHeitao4 = true;                                SendNotification("JzdPokerMediatorshowsendpokers", new DalroRia.PokerInfo(n, voicestate));                 						 				 					 					 				 						 					 				if(n==0) {
					DalroRia.RALREVANPokerManager.instance.UpdateMyHandPokerByMySelf();
					string[] outCards = voicestate.Split(',');
					// For seat 0, the played-card count is subtracted from cardNum[0]: "12,30,41"
					// removes 3. Reaching exactly 0 switches off the hand background and sends
					// action "Q" to the game client.
					ddzproxy.cardNum[0] -= outCards.Length;
					if(ddzproxy.cardNum[0] == 0)
					{
						SendNotification("JzdHandPokerMediatorsetmypokerbg",false);						ElteNo.GameHall.GameClient.sendPlayAction("Q");					}
				}
			}        }     	}
    private static DelegateBridge __Hotfix0_ShowUserTalkInJiaofenState;
    public override void ShowUserTalkInJiaofenState( string[] operArr, bool isjiaofenover)
    {
DelegateBridge __gen_to_be_invoked = __Hotfix0_ShowUserTalkInJiaofenState;
if( __gen_to_be_invoked != null ) {
    __gen_to_be_invoked.__Gen_Delegate_Imp24( this , operArr, isjiaofenover  );
return ;
} else {
}
#line 122
	 						// Length > 17 is the only guard, so whenever field 17 exists, fields
	 						// 18 to 20 must also exist. Each value that is not "-1" is parsed as
	 						// an index into TextInfo.jiaofen and shown for seats 0 to 3.
	 						if(operArr.Length > 17) {
			string[] ctArr = { operArr[17], operArr[18], operArr[19], operArr[20] };
			for (int n = 0; n < ctArr.Length; n++) {
				if (ctArr[n] != "-1") {
					int nCT = int.Parse(ctArr[n]);
					SendNotification("JzdMenuMediatorshowusercalltextlabel", new DalroRia.TextInfo(n, DalroRia.TextInfo.jiaofen[nCT]));
				}
			}
		}	}
    private static DelegateBridge __Hotfix0_DealCards;
    public override void DealCards( string cmd)
    {
DelegateBridge __gen_to_be_invoked = __Hotfix0_DealCards;
if( __gen_to_be_invoked != null ) {
    __gen_to_be_invoked.__Gen_Delegate_Imp25( this , cmd  );
return ;
} else {
}
#line 145
	  			// A leading '0' marks a fresh deal and triggers a full reset of the proxy, the
	  			// counters and every seat's display before cards are handled.
	  			if (cmd[0] == '0') {
			// jCount is set to 0 both before and after ddzproxy.Init().
			DalroRia.RALREVANPokerManager.instance.jCount = 0;			 			 			ddzproxy.Init();			 			 			DalroRia.RALREVANPokerManager.instance.jCount = 0;
			PririRexSoundHelper.instance.PlayBgMusic(false);
			// The statements after the reset block run on every call: the hand background is
			// switched on, JiaoFenStage is cleared and the top info is sent as "54,3".
			ddzproxy._nSetHeroHeadCount = 0;												SendNotification("JzdMenuMediatorhidechupaibuttons");			 			SendNotification("JzdMenuMediatorhide jiaofen button");			SendNotification("JzdMenuMediatorshowwaitting", string.Empty);			SendNotification("JzdDeskMediatorhideeventicons");			 			 			for (int n = 0; n < ddzproxy.SiteCount; n++)			{				 				SendNotification("JzdDeskMediatorsetnomalhead", n);				 				SendNotification("JzdMenuMediatorshowusercalltextlabel", new DalroRia.TextInfo(n, string.Empty));             	SendNotification("JzdMenuMediatorshowtimeclock", new DalroRia.TimeInfo(n, -1f, false));				SendNotification("JzdDeskMediatorshowshineanmition", new DalroRia.RALREVANDeskInfo(n, false));				 				SendNotification("JzdDeskMediatorshowbaojingdeng", new DalroRia.RALREVANDeskInfo(n, false));				SendNotification("JzdPokerMediatorclearsendpokerbysite", n);				SendNotification("JzdDeskMediatorplayherpanmition", new DalroRia.RALREVANDeskInfo(n, DalroRia.AnmiName.chipai));			}			SendNotification("JzdHandPokerMediatorclearmyhandpoker");			ddzproxy.IsShowDipai = false;			 			BririBex.GameFacade.Instance.SendNotification("BubbleMediatorhide disconnection tip");		}		SendNotification("JzdHandPokerMediatorsetmypokerbg", true);		 		ddzproxy.JiaoFenStage = string.Empty;		SendNotification("JzdMenuMediatorupdatetopinfo", 54 + "," + 3);
		// More than two ';' segments means the segments are forwarded as-is as the dealt hands.
		// Otherwise segment 1 is padded into a 13-entry comma list.
		string[] operInfo = cmd.Split(';');
		string[] term = null; 		if (operInfo.Length > 2) {
			PririRexSoundHelper.instance.PlayEffectSound("07");
			SendNotification("JzdHandPokerMediatorsend poker", operInfo);
		}
		else {
			string operInfoString = string.Empty;
			// With only one segment, operInfo[1] does not exist and this line throws.
			term = operInfo[1].Split(',');
			int count = 0;
			// Given entries are copied with a trailing comma, and missing slots are filled with
			// 55, 56 and so on. For "a,b,c" the result is "a,b,c,55,56,...,64", with ten padding
			// values.
			for (int n = 0; n < 13; n++) {
				if (n < term.Length) {
					operInfoString += term[n] + ",";
				}
				else {
					// 55 + count++ is evaluated as an int before it is appended, so the first pad
					// is "55", not "550".
					operInfoString += 55 + (count++);
					// Only the 13th slot (n == 12) gets no comma, so the list does not end with a
					// separator when padding reaches the end.
					if (n < 12) {
						operInfoString += ',';
					}
				}
			}
			string[] pieces = { operInfoString };
			// A 3-entry hand is dealt with a sound effect. A 4-entry hand is reversed and sent as
			// a card update. Any other length sends nothing.
			if (term.Length == 3) {
				PririRexSoundHelper.instance.PlayEffectSound("07");
				SendNotification("JzdHandPokerMediatorsend poker", pieces);
			} else if (term.Length == 4) {
			// With four entries "a,b,c,d", the padded list "a,b,c,d,55,...,63" is reversed to
			// "63,...,55,d,c,b,a" and then rejoined with commas.
			string[] pinPais = arrSort(pieces[0].Split(','));				string str = string.Empty;								for(int n = 0; n < pinPais.Length; n++) {					str += pinPais[n];					if(n < pinPais.Length - 1) {						str += ",";					}				}
				BririBex.GameFacade.Instance.SendNotification("JzdHandPokerMediatorupdatecards", str);
			 			}
		}	}
    private static DelegateBridge __Hotfix0_arrSort;
    public string[] arrSort( string[] arr)
    {
DelegateBridge __gen_to_be_invoked = __Hotfix0_arrSort;
if( __gen_to_be_invoked != null ) {
    return __gen_to_be_invoked.__Gen_Delegate_Imp430( this , arr  );
} else {
}
#line 200
	    	  	  // Returns null for a null or empty array. Otherwise it fills a new array with
	    	  	  // the elements in reverse order without comparing them, and leaves the input
	    	  	  // unchanged.
	    	  	  if (arr == null || arr.Length == 0) {            return null;        }        int length = arr.Length;        string[] sortPais = new string[arr.Length];        int newSortPaisIndex = 0;		  		  for (int n4 = length - 1; n4 >= 0; n4-- ) {			sortPais[newSortPaisIndex] = arr[n4];			newSortPaisIndex++;		}        return sortPais;     }
    private static DelegateBridge __Hotfix0_DealCommandsH;
    public override void DealCommandsH( string cmd)
    {
DelegateBridge __gen_to_be_invoked = __Hotfix0_DealCommandsH;
if( __gen_to_be_invoked != null ) {
    __gen_to_be_invoked.__Gen_Delegate_Imp25( this , cmd  );
return ;
} else {
}
#line 218
	 	// Commands without a comma are ignored, so a single value never reaches the five-call
	 	// buttons.
	 	if (cmd.Contains(","))		{
			SendNotification("JzdMenuMediatorshowjzdfivecallbuttons", cmd);
		} 	}
    private static DelegateBridge __Hotfix0_DealCommandsI;
    public override void DealCommandsI( string cmd)
    {
DelegateBridge __gen_to_be_invoked = __Hotfix0_DealCommandsI;
if( __gen_to_be_invoked != null ) {
    __gen_to_be_invoked.__Gen_Delegate_Imp25( this , cmd  );
return ;
} else {
}
#line 228
	   // Reads three single-digit characters: operation, seat and value. "203" gives operate 2,
	   // fromSite 0 and value 3. A command shorter than three characters throws.
	   int operate = cmd[0] - '0';		int fromSite = cmd[1] - '0';		int value = cmd[2] - '0';		if (fromSite == 0)
		{
			
			SendNotification("JzdMenuMediatorshowtimeclock", new DalroRia.TimeInfo(0, 0f, false));
		}
		// For operations other than 1 and 2, the round's call buttons are hidden when value is
		// positive or when the seat is 0. For 1 and 2, they are hidden only when the seat is 0.
		if (operate != 2 && operate != 1)
		{			 			if(value > 0)
			{				SendNotification("JzdMenuMediatorhidejiaofenbuttonbyround", operate);			}
			else if (fromSite == 0)
			{				SendNotification("JzdMenuMediatorhidejiaofenbuttonbyround", operate);			}		}		else 		{
			if (fromSite == 0)
			{				SendNotification("JzdMenuMediatorhidejiaofenbuttonbyround", operate);
			}		}		DalroRia.RALREVANPokerManager.instance.jCount++;
		// Each call increments jCount. When it passes 3 (the fourth call since a reset), the table
		// message delay is set to 0.35 for operation 1 and 0.25 otherwise, and the count restarts
		// at 0.
		if (DalroRia.RALREVANPokerManager.instance.jCount > 3)
		{			if(operate == 1)			{				ElteNo.GameHall.TableMessageEvent.SetMessageDelayTime(0.35f);			}			else			{				ElteNo.GameHall.TableMessageEvent.SetMessageDelayTime(0.25f);			}			DalroRia.RALREVANPokerManager.instance.jCount = 0;		}		switch (operate)
		{
			// Operation 0 records the landlord seat. A value of 3 plays sound "03" and turns on
			// the TIANYAO speak effect and the special background; any other value turns them off.
			case 0:				
				ddzproxy.NDizhuSite = fromSite;
				if(value == 3) {					PririRexSoundHelper.instance.PlayHeroSoundEffect(fromSite, "03", HeroAction.Jiaofen);
				}
				else if(fromSite == 0) {					PririRexSoundHelper.instance.PlayHeroSoundEffect(fromSite, "04", HeroAction.Jiaofen);
				}								SendNotification("JzdMenuMediatorshowusertalkeffect", new DalroRia.SpeakEffectInfo(fromSite, DalroRia.SpakeEffectType.TIANYAO, (value == 3)));				SendNotification("JzdSettlementMediatorshowspecialbgeffect", (value == 3));				if(fromSite == 0 && value == 0) {					SendNotification("JzdMenuMediatorshowusercalltextlabel", new DalroRia.TextInfo(0, DalroRia.TextInfo.chuai[0]));				}				break;			case 2:				
				SendNotification("JzdMenuMediatorshowtimeclock", new DalroRia.TimeInfo(fromSite, 0f, false));
				// The sound name is "0" followed by the digit, so value 2 plays "02"; the same
				// value indexes TextInfo.jiaofen.
				PririRexSoundHelper.instance.PlayHeroSoundEffect(fromSite, "0" + value, HeroAction.Jiaofen);
				
				SendNotification("JzdMenuMediatorshowusercalltextlabel", new DalroRia.TextInfo(fromSite, DalroRia.TextInfo.jiaofen[value]));
				// case 1 has no statements of its own, so operations 1 and 3 share the chuai
				// handling below.
				break;			case 1:				
			case 3:				SendNotification("JzdMenuMediatorshowusercalltextlabel", new DalroRia.TextInfo(fromSite, DalroRia.TextInfo.chuai[value]));
				// The chuai icon, the animation and NChuaiSite are set only once a landlord is
				// known; the label and the sound are played regardless.
				if(value == 1 && ddzproxy.NDizhuSite != -1) {
					SendNotification("JzdDeskMediatorshoweventicons", new DalroRia.RALREVANDeskInfo(fromSite, DalroRia.EventIcon.Chuai));
					SendNotification("JzdDeskMediatorplaychuaianmition", new DalroRia.HeroInfo(fromSite, ddzproxy.NDizhuSite));
					ddzproxy.NChuaiSite = fromSite;
				}								if(value == 1) {
					PririRexSoundHelper.instance.PlayHeroSoundEffect(fromSite, "07", HeroAction.Chuai);
				}else {
					PririRexSoundHelper.instance.PlayHeroSoundEffect(fromSite, "04", HeroAction.Meishi);
				}								break;			case 4:	 				
				SendNotification("JzdMenuMediatorhide jiaofen button");
				// Operation 4 hides the call buttons and labels the seat with
				// TextInfo.fanchuai[value].
				SendNotification("JzdMenuMediatorshowusercalltextlabel", new DalroRia.TextInfo(fromSite, DalroRia.TextInfo.fanchuai[value]));
				if(value == 1 && ddzproxy.NChuaiSite != -1) {
					
					SendNotification("JzdDeskMediatorshoweventicons", new DalroRia.RALREVANDeskInfo(fromSite, DalroRia.EventIcon.FanChuai));
					// On a fan-chuai, the animation runs from the landlord seat to the recorded
					// chuai seat, not from the acting seat.
					SendNotification("JzdDeskMediatorplaychuaianmition", new DalroRia.HeroInfo(ddzproxy.NDizhuSite, ddzproxy.NChuaiSite));
				}								if(value == 1) {					
					PririRexSoundHelper.instance.PlayHeroSoundEffect(fromSite, "08", HeroAction.Fanchuai);
				}else {
					PririRexSoundHelper.instance.PlayHeroSoundEffect(fromSite, "04", HeroAction.Meishi);
				}								break;
		}	}
    private static DelegateBridge __Hotfix0_GetCard;
    public override void GetCard( string cmd)
    {
DelegateBridge __gen_to_be_invoked = __Hotfix0_GetCard;
if( __gen_to_be_invoked != null ) {
    __gen_to_be_invoked.__Gen_Delegate_Imp25( this , cmd  );
return ;
} else {
}
#line 294
	  		// Fields [0] landlord seat and [1] base score are always read. The change effect plays
	  		// once per deal, because _nSetHeroHeadCount is reset only by DealCards and
	  		// DelayExcueCommandL. With more than three fields, [3] to [5] must exist, and fields
	  		// from [6] fill TianChuaiValue starting at index 0.
	  		string[] pieces = cmd.Split(',');				SendNotification("JzdMenuMediatorupdatedifen", pieces[1]);		ddzproxy.NDizhuSite = Convert.ToInt32(pieces[0]);		if (ddzproxy._nSetHeroHeadCount == 0)        {            SendNotification("JzdDeskMediatorshowchangeeffect", ddzproxy.NDizhuSite);            ddzproxy._nSetHeroHeadCount++;        }		 		if (pieces.Length > 3)		{			DalroRia.RALREVANPokerManager.instance.jCount = 0;			ddzproxy.TianYao = Convert.ToInt32(pieces[5]);			for (int i = 6; i < pieces.Length; i++)			{				ddzproxy.TianChuaiValue[i - 6] = pieces[i];			}			SendNotification("JzdMenuMediatorupdatetopinfo", pieces[4] + "," + pieces[3]);		}	}
    private static DelegateBridge __Hotfix0_DealCommandAtK;
    public override void DealCommandAtK( string cmd)
    {
DelegateBridge __gen_to_be_invoked = __Hotfix0_DealCommandAtK;
if( __gen_to_be_invoked != null ) {
    __gen_to_be_invoked.__Gen_Delegate_Imp25( this , cmd  );
return ;
} else {
}
#line 314
	 	// The first character is read as a digit seat; the give-up buttons are hidden only when
	 	// that seat is 0.
	 	ddzproxy.GiveUpSite = (cmd[0] - '0');		DalroRia.RALREVANPokerManager.instance.jCount = 0;		if (ddzproxy.GiveUpSite == 0)		{			 			SendNotification("JzdMenuMediatorshowgiveupbuttons", false);		}	}
    private static DelegateBridge __Hotfix0_DelayExcueCommandL;
    public override void DelayExcueCommandL( object cmd)
    {
DelegateBridge __gen_to_be_invoked = __Hotfix0_DelayExcueCommandL;
if( __gen_to_be_invoked != null ) {
    __gen_to_be_invoked.__Gen_Delegate_Imp25( this , cmd  );
return ;
} else {
}
#line 323
	  			// operArr keeps the first character and scoreArr drops it: "A5,-3,0,-2" gives
	  			// operArr {"A5","-3","0","-2"} and scoreArr {"5","-3","0","-2"}. A positive score
	  			// plays the win animation, a negative score plays the loss animation only for
	  			// seats other than the landlord, and 0 plays none. SiteCount scores are needed.
	  			DalroRia.RALREVANPokerManager.instance.jCount = 0;		SendNotification("JzdSettlementMediatorshowspecialbgeffect", false);		ddzproxy._nSetHeroHeadCount = 0;				DalroRia.RALREVANPokerManager.instance.jCount = 0;		string[] operArr = cmd.ToString().Split(',');		string[] scoreArr = cmd.ToString().Substring(1).Split(',');				Main.instance.StartCoroutine(PlayLook(-1));         for (int n = 0; n < ddzproxy.SiteCount; n++)        {            int scoreTmp = Convert.ToInt32(scoreArr[n]);            if (scoreTmp > 0)            {                SendNotification("JzdDeskMediatorplayherpanmition", new DalroRia.RALREVANDeskInfo(n, DalroRia.AnmiName.shengli));            }            else if (scoreTmp < 0 && ddzproxy.NDizhuSite != n)            {                SendNotification("JzdDeskMediatorplayherpanmition", new DalroRia.RALREVANDeskInfo(n, DalroRia.AnmiName.shibai));            }			            SendNotification("JzdDeskMediatorshowbaojingdeng", new DalroRia.RALREVANDeskInfo(n, false));			        }		 		 		SendNotification("JzdSettlementMediatorshowsettlementscore", operArr);		ddzproxy.IsShowDipai = false;		ddzproxy.IsTuoGuanIng = false;	}
    private static DelegateBridge __Hotfix0_DealCommandsY;
    public override void DealCommandsY( string cmd)
    {
DelegateBridge __gen_to_be_invoked = __Hotfix0_DealCommandsY;
if( __gen_to_be_invoked != null ) {
    __gen_to_be_invoked.__Gen_Delegate_Imp25( this , cmd  );
return ;
} else {
}
#line 345
	 	// Field [0] is the multiplier and [1] the base score. CurDifen is set by int.Parse before
	 	// any notification is sent, so a non-numeric score throws first.
	 	string arrData = cmd;        string[] pieces = arrData.Split(',');        ddzproxy.CurDifen = int.Parse(pieces[1]);        SendNotification("JzdMenuMediatorupdatedifen", pieces[1]);		SendNotification("JzdMenuMediatorupdatebeishu", pieces[0]);    }
    private static DelegateBridge __Hotfix0_CardEvent;
    public override void CardEvent( string cmd)
    {
DelegateBridge __gen_to_be_invoked = __Hotfix0_CardEvent;
if( __gen_to_be_invoked != null ) {
    __gen_to_be_invoked.__Gen_Delegate_Imp25( this , cmd  );
return ;
} else {
}
#line 350
	 	// Character 0 is the turn state, character 1 the seat and the rest the countdown. Per-seat
	 	// labels are cleared only for seats that still hold cards, and only when calling has just
	 	// ended or the state is 1; _isJiaofenOver is cleared here.
	 	DalroRia.RALREVANPokerManager.instance.jCount = 0;		SendNotification("JzdMenuMediatorshowgiveupbuttons", false);				 		string operInfo = cmd;		int ison = (operInfo[0] - '0');		int fromSite = (operInfo[1] - '0');		SendNotification("JzdMenuMediatorshowwaitting", string.Empty);		if (_isJiaofenOver || ison == 1)        {			 			_isJiaofenOver = false;			for (int n2 = 0; n2 < ddzproxy.SiteCount; n2++ ) {				if (ddzproxy.cardNum[n2] > 0) {					SendNotification("JzdMenuMediatorshowusercalltextlabel", new DalroRia.TextInfo(n2, string.Empty));				}				SendNotification("JzdMenuMediatorshowchuaiorfanchuailabel", -1);			    			}		}		ClearText(fromSite);		ddzproxy.NWhichtalk = fromSite;
		// States of 5 or more carry the cannot-beat flag: 6 sets IsYaobuqi and leaves ison as 1.
		if(ison >= 5) {
			ddzproxy.IsYaobuqi = true;
			ison -= 5;
		}		else {
			ddzproxy.IsYaobuqi = false;
		}				SendNotification("JzdPokerMediatorclearsendpokerbysite", fromSite);		SendNotification("JzdMenuMediatorshowchuaiorfanchuailabel", -1);		string nCountDown = operInfo.Substring(2);		 		float startTime = ElteNo.CBase.GameClient.GetCurrentPlayTime()*0.2f;		SendNotification("JzdMenuMediatorshowusercalltextlabel", new DalroRia.TextInfo(fromSite, string.Empty));		if (ddzproxy.cardNum[fromSite] > 0) {            SendNotification("JzdDeskMediatorplayherpanmition", new DalroRia.RALREVANDeskInfo(fromSite, DalroRia.AnmiName.daiji));		}		if (fromSite == 0) {			if(nCountDown.Contains("-")) {				SendNotification("JzdMenuMediatorshowtimeclock", new DalroRia.TimeInfo(fromSite, startTime, false));			}			else {				SendNotification("JzdMenuMediatorshowtimeclock", new DalroRia.TimeInfo(fromSite, startTime, !ddzproxy.IsTuoGuanIng));			}
		}		else {
			// Only other seats use the parsed countdown. Seat 0 starts from the current play time
			// times 0.2 and checks the countdown only for a '-'.
			SendNotification("JzdMenuMediatorshowtimeclock", new DalroRia.TimeInfo(fromSite, float.Parse(nCountDown), true));
		}		SendNotification("JzdDeskMediatorshowshineanmition", new DalroRia.RALREVANDeskInfo(fromSite, true));		Main.instance.StartCoroutine(PlayLook(fromSite));		if (ddzproxy.IsYaobuqi) {
			if (fromSite == 0) {
    			if(!ddzproxy.IsTuoGuanIng) {
					
					SendNotification("JzdMenuMediatorshowyapbuqibtn");
				}
			}
			else {
				SendNotification("JzdMenuMediatorHIDEYAOBUQIBTN");
			}		}		else {
			if (fromSite == 0) {
    			if(!ddzproxy.IsTuoGuanIng) {					
					SendNotification("JzdMenuMediatorshowchupaibuttons", ison == 1);
				}
			}
			else {
				SendNotification("JzdMenuMediatorhidechupaibuttons");
			}		}
		// Seat 0 gets the give-up buttons only when it is the landlord, TianYao is set and it
		// holds exactly 15 cards.
		if(ddzproxy.NDizhuSite == 0 && ddzproxy.TianYao > 0 && ddzproxy.cardNum[0] == 15) {
			SendNotification("JzdMenuMediatorshowgiveupbuttons", true);
		}	}
    private static DelegateBridge __Hotfix0_UpdateCards;
    public override void UpdateCards( string cmd)
    {
DelegateBridge __gen_to_be_invoked = __Hotfix0_UpdateCards;
if( __gen_to_be_invoked != null ) {
    __gen_to_be_invoked.__Gen_Delegate_Imp25( this , cmd  );
return ;
} else {
}
#line 399
	  		// The rewrite applies only in stages "1" and "2" when the first ';' segment has at
	  		// most four entries; otherwise cmd reaches the base unchanged.
	  		string pokerString = cmd;				if (ddzproxy.JiaoFenStage == "1" || ddzproxy.JiaoFenStage == "2")		{
			string resultString = string.Empty;
			string[] xstrArr = cmd.Split(';');
			string[] temp = xstrArr[0].Split(',');
			if (temp.Length <= 4) {
				string[] tempArr = new string[13];
				int count = 0;
				for (int zzz = 0; zzz < tempArr.Length; zzz++) {
					if (zzz < temp.Length) {
						tempArr[zzz] = temp[zzz];
					} else {
						// Missing slots count up from 55, as in DealCards, so two given cards get
						// the pads 55 to 65.
						tempArr[zzz] = (55 + (count++)).ToString();
					}
				}
				// "a,b;x;y" becomes "65,...,55,b,a;13;13": the padded list is reversed and every
				// later segment is replaced by "13".
				tempArr = arrSort(tempArr); 				for (int n = 0; n < tempArr.Length; n++) {
					resultString += tempArr[n];
					if (n < tempArr.Length - 1) {
						resultString += ",";
					}
				}
				resultString += ";";
				// Segment count is preserved, with only the first segment keeping real cards.
				for (int n = 1; n < xstrArr.Length; n++) {
					resultString += "13";
					if (n < xstrArr.Length - 1) {
						resultString += ";";
					}
				}
				pokerString = resultString;
			}
		}        base.UpdateCards(pokerString);
    }

    /// <summary>
    /// Each Preserve wrapper keeps a direct route to the base class version, so the overridden
    /// behaviour stays reachable and is not removed by Unity's code stripping.
    /// </summary>
    [UnityEngine.Scripting.Preserve]
    void BaseRestitution(string P0)
    {
base.Restitution( P0);

    }

    [UnityEngine.Scripting.Preserve]
    void BaseShowUserTalk(string[] P0)
    {
base.ShowUserTalk( P0);

    }

    [UnityEngine.Scripting.Preserve]
    void BaseShowUserTalkInJiaofenState(string[] P0, System.Boolean P1)
    {
base.ShowUserTalkInJiaofenState( P0, P1);

    }

    [UnityEngine.Scripting.Preserve]
    void BaseDealCards(string P0)
    {
base.DealCards( P0);

    }

    [UnityEngine.Scripting.Preserve]
    void BaseDealCommandsH(string P0)
    {
base.DealCommandsH( P0);

    }

    [UnityEngine.Scripting.Preserve]
    void BaseDealCommandsI(string P0)
    {
base.DealCommandsI( P0);

    }

    [UnityEngine.Scripting.Preserve]
    void BaseGetCard(string P0)
    {
base.GetCard( P0);

    }

    [UnityEngine.Scripting.Preserve]
    void BaseDealCommandAtK(string P0)
    {
base.DealCommandAtK( P0);

    }

    /// <summary>
    /// Takes object, matching the base signature that DelayExcueCommandL overrides.
    /// </summary>
    [UnityEngine.Scripting.Preserve]
    void BaseDelayExcueCommandL(System.Object P0)
    {
base.DelayExcueCommandL( P0);

    }

    [UnityEngine.Scripting.Preserve]
    void BaseDealCommandsY(string P0)
    {
base.DealCommandsY( P0);

    }

    [UnityEngine.Scripting.Preserve]
    void BaseCardEvent(string P0)
    {
base.CardEvent( P0);

    }

    [UnityEngine.Scripting.Preserve]
    void BaseUpdateCards(string P0)
    {
base.UpdateCards( P0);

    }

}
}
