/*
 * Handles a game-selection notification whose body is the selected item's GameObject, and decides
 * between a download prompt and the normal selection callback. CheckSelectGame finds the game's
 * data through the text of the item's "type" child label, then reads that game's server config
 * entry by its config id. The entry's name and url fields are ';'-separated lists whose parts
 * drive the decision. The downurl field carries the chosen url from CheckSelectGame to
 * ConfirmToDownLoadMine, which runs later when the user confirms the alert.
 */
using PureMVC.Interfaces;
using PureMVC.Patterns;
using UnityEngine;
using TordaTia;

namespace BririBex
{
    public class CheckVersionCmd : SimpleCommand
    {
        private string downurl;
        private RALREVANIncrementallyUpdatePController _updateProxy;

        public CheckVersionCmd()
        {
            downurl = string.Empty;
        }

        public override void Execute(INotification notification)
        {
            // Reset on every execution so a url chosen for an earlier selection never reaches this
            // selection's confirm callback.
            downurl = string.Empty;
            if (notification.Body != null)
            {
                // The cast throws if the body is anything other than a GameObject.
                CheckSelectGame((GameObject)notification.Body);
            }
        }
        private void CheckSelectGame(GameObject go)
        {
            Transform parentLabel = go.transform.Find("type");            
            RALREVANGameItemData curData = null;
            string layer = go.transform.parent.parent.parent.parent.name;
            if (parentLabel != null)
            {
                curData = RALREVANRoomPController.gameroomList[parentLabel.GetComponent<UILabel>().text];
            }
            if (curData != null && !string.IsNullOrEmpty(curData.ConfigListId))
            {
                string localVersion = RALREVANEntry.instance.VERSION_ID;
                // Convert.ToUInt32 throws FormatException when the config id is not numeric.
                RALREVANAssetsManager.Asset asseturl = RALREVANAssetsManager.Instance.SvrConfig[System.Convert.ToUInt32(curData.ConfigListId)];
                // Parts 0 to 2 of these lists are read below, so an entry with fewer parts throws
                // IndexOutOfRangeException.
                string[] strurl = asseturl.url.Split(';');
                RALREVANAssetsManager.Asset assetname = RALREVANAssetsManager.Instance.SvrConfig[System.Convert.ToUInt32(curData.ConfigListId)];
                string[] strname = assetname.name.Split(';');
                RALREVANAssetsManager.Asset assetversion = RALREVANAssetsManager.Instance.SvrConfig[System.Convert.ToUInt32(curData.ConfigListId)];
                int remoteVersion = System.Convert.ToInt32(assetversion.version);
                if (strname[0] == "-1")
                {
                    // For example, name "-1;12" with url "a;b;u" and local version "11" prompts
                    // for "u"; a local version of "12" or an empty third url part falls through to
                    // the callback.
                    if (strname[1] != localVersion && !string.IsNullOrEmpty(strurl[2]))
                    {
                        downurl = strurl[2];
                        SendNotification("AlertMediatorshow message", new RALREVANAlertInfo(RALREVANTextManager.Instance.GetByID("130007"), RALREVANTextManager.Instance.GetByID("130029"),
                                RALREVANTextManager.Instance.GetByID("130161"), ConfirmToDownLoadMine, true));
                        // Returning here holds back the selection callback while the download
                        // prompt is open.
                        return;
                    }
                }
                else
                {
                    string myname = ElteNo.GameHall.XDataMessage.m_GameClient.GetMyUserName();
                    string mypwd = ElteNo.GameHall.XDataMessage.m_GameClient.GetMyMd5UserPsw();
                    string userid = ElteNo.GameHall.XDataMessage.m_GameClient.GetMyUserId();
                    // This branch also returns, so the selection callback is not sent for entries
                    // whose first name part is not "-1".
                    return;
                }
            }
            // Reached when there is no label or data, no config id, or a "-1" entry that needs no
            // download.
            SendNotification("RoomMediatorselectgamecallback");
        }

        private void ComfirmToDownLoadOther()
        {
        }

        private void ConfirmToDownLoadMine()
        {
            // Opens the url stored by CheckSelectGame during the same execution.
            Main.instance.OpenPageUrl(downurl);
        }

    }
}
