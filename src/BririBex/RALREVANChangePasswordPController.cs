/*
 * Requests a verification code from the support server and reports the outcome to the
 * change-password mediator through its notification names, with the player's phone number masked
 * in the confirmation text.
 */
using ElteNo.CBase;
using ElteNo.GameHall;
using PureMVC.Patterns;
using UnityEngine;
   
namespace BririBex {
  public class RALREVANChangePasswordPController : Proxy { 
   public new const string NAME = "ChangePasswordproxy";
 
   public RALREVANChangePasswordPController() : base(NAME) {
    }

    public void GetCheckCode() {
      // The mask and loading indicator are keyed by NAME and released in OnCzGetCode.
      SSWYUIMask.Instance.Lock(NAME, MaskDepthEnum.LockDepth);
      SSWYUILoading.Instance.Show(NAME);
            SupportConnect.SendToSupportServer(DataCommand.CMD_CZ_VER_CODE,null, OnCzGetCode);

    }

    private void OnCzGetCode(char result, string msg) {
        SSWYUIMask.Instance.UnLock(NAME);
        SSWYUILoading.Instance.Hide(NAME);
        // A '0' result shows the server message in an alert, and any other result starts the
        // mediator's countdown.
        if (result == '0') {
            SendNotification("AlertMediatorshow_message_public", new RALREVANAlertInfo(RALREVANTextManager.Instance.GetByID("260008"), msg));
        } else {
            SendNotification("GetPasswardMediatorSTARTDAOJISHI");
            var playerpcon = Facade.RetrieveProxy("PlayerProxy") as RALREVANPlayerPController;
            var phonenum = DealPhoneNum(playerpcon.MyInfo.Phone);
            var str = RALREVANTextManager.Instance.GetByID("200098", phonenum);
                SendNotification("GetPasswardMediatorUODATEINFO", str);
            
        }
    } 


    public string DealPhoneNum(string msg) {
      if (!string.IsNullOrEmpty(msg) && msg != "-") {
        var tempstr = string.Empty;
        for(int i=0;i<msg.Length;i++) {
          var charnum = msg[i];
          // Indices 3 to 8 become '*', e.g. "13812345678" gives "138******78"; null, empty or "-"
          // gives an empty string.
          if (i>2&&i<9) {
            charnum = '*';
          }
          tempstr += charnum;
        }
        return tempstr;
      }
      return string.Empty;

     }


  }
}
