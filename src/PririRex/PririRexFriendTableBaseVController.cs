/*
 * Builds and shows the end-of-game settlement panel for a friend table, wiring three buttons to a
 * single name-based callback. InitUI has to run first because it fills the totalSetment, baseItem
 * and button fields that every other method uses. ShowfTableEndSettleMent reads the end score from
 * FriendTable and picks a grid by game type. It clones baseItem once per seat and fills the header
 * labels. It then shows the panel, closes the table connection and sends a notification.
 * ShareSettleMent and ShareButtonInit switch the panel between its screenshot look and its
 * interactive look.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using TordaTia;
using BririBex;
using ElteNo.CBase;

namespace PririRex
{
    public class PririRexFriendTableBaseVController : RALREVANViewLocalBase
    {
        public  GameObject _item;
        public  GameObject btnBack;
        public  GameObject btnShare;
        public  GameObject btnSavePhoto;// 保存手机
        public Transform _sviewpar;
        /// <summary>
        /// Called only on the press-down edge by OnPressExitRunningAccount.
        /// </summary>
        public System.Action onPressExitRunningAccount;
        /// <summary>
        /// Rows tracked here are destroyed and removed by ClearItemView. The settlement rows built
        /// below are cleared through the grid instead.
        /// </summary>
        public List<GameObject> itemView = new List<GameObject>();

        /// <summary>
        /// Receives the name of the pressed button object, which is the last segment of its Find
        /// path: "btnback", "btnshare" or "btnSaveToPhoto".
        /// </summary>
        public System.Action<string> onPressfTableButtons;
        /// <summary>
        /// Invoked by ShareSettleMent with the chosen Sdk, after the panel has been switched to its
        /// screenshot look.
        /// </summary>
        public System.Action<Sdk> initShareFinish;

        public Transform totalSetment;
        public Transform baseItem;
        /// <summary>
        /// A field initializer runs during construction, so "PlayerProxy" has to be registered with
        /// the facade before this controller is built, or the field ends up null.
        /// </summary>
        public RALREVANPlayerPController mplayerProxy = GameFacade.Instance.RetrieveProxy("PlayerProxy") as RALREVANPlayerPController;
        public PririRexFriendTableBaseVController(SSWYUIAsset asset) : base(asset) { }
        /// <summary>
        /// The base init runs first so that _view exists before InitUI searches its children.
        /// </summary>
        protected override void Prog_InitView()
        {
            base.Prog_InitView();
            InitUI();
        }

        /// <summary>
        /// All lookups are by path under totalSettment. A renamed child gives a null Transform and
        /// an exception at the first dereference. The panel starts hidden until
        /// ShowfTableEndSettleMent succeeds.
        /// </summary>
        protected virtual void InitUI()
        {
            totalSetment = _view.transform.Find("totalSettment");
            totalSetment.gameObject.SetActive(false);
            baseItem = totalSetment.Find("baseitem");
            btnBack = totalSetment.transform.Find("buttons/btnback").gameObject;
            btnShare = totalSetment.transform.Find("buttons/btnshare").gameObject;
            btnSavePhoto = totalSetment.transform.Find("buttons/btnSaveToPhoto").gameObject;

            totalSetment = _view.transform.Find("totalSettment");
            totalSetment.gameObject.SetActive(false);

            btnSavePhoto.gameObject.SetActive(false);

            baseItem = totalSetment.Find("baseitem");

            // ShareButtonInit sets the final starting state: back and save visible, share hidden,
            // logo hidden and mask shown. This overrides the SetActive(false) on the save button
            // above.
            ShareButtonInit();
            // All three buttons share one finish callback that receives the GameObject, so
            // listeners tell them apart by name.
            EffectButtonEvent.Get(btnBack).SetTarget(btnBack, btnBack);
            EffectButtonEvent.Get(btnBack).SetPlayTweenFinishCallBackWithObj(OnPressfTableButtons);

            EffectButtonEvent.Get(btnShare).SetTarget(btnShare, btnShare);
            EffectButtonEvent.Get(btnShare).SetPlayTweenFinishCallBackWithObj(OnPressfTableButtons);

            EffectButtonEvent.Get(btnSavePhoto).SetTarget(btnSavePhoto, btnSavePhoto);
            EffectButtonEvent.Get(btnSavePhoto).SetPlayTweenFinishCallBackWithObj(OnPressfTableButtons);
        }

        /// <summary>
        /// Without a subscriber, the press is silently ignored.
        /// </summary>
        void OnPressfTableButtons(GameObject go)
        {
            if (onPressfTableButtons != null)
                onPressfTableButtons(go.name);
        }

        void OnPressExitRunningAccount(GameObject go, bool pressed)
        {
            if (pressed)
            {
                onPressExitRunningAccount();
            }
        }

        #region item
        /// <summary>
        /// DestroyImmediate removes each object at once rather than at the end of the frame.
        /// Clearing the list afterwards keeps destroyed references out of it. A null or empty list
        /// does nothing.
        /// </summary>
        public virtual void ClearItemView()
        {
            if (itemView != null && itemView.Count > 0)
            {
                foreach (var item in itemView)
                {
                    GameObject.DestroyImmediate(item);
                }
                itemView.Clear();
            }
        }
        #endregion

        //结算界面
        public virtual void ShowfTableEndSettleMent()
        {
            // The panel is filled only when an end score exists and the game state is above
            // FINISH. Otherwise it is hidden and nothing is built.
            FriendEndScore endSro = FriendTable.GetFriendEndScore();
            if (endSro == null || FriendTable.GetFriendGameState() <= (int)FriendTable_Step_Type.FINISH)
            {
                ClosefTableEndSettleMent();
                return;
            }
            // Grid_3 is the default. DDZ and WS use Grid_3, JZD and PDK use Grid_4, and ZZ uses
            // Grid_5. Any other game type falls back to Grid_3. Only the chosen grid is activated
            // here.
            Transform top4Set = totalSetment.Find("Panel_infolist/Grid_3");
            Transform top6Set = totalSetment.Find("Panel_infolist/Grid_4");
            Transform top5Set = totalSetment.Find("Panel_infolist/Grid_5");
            Transform tParSet = top4Set;

            GameId_Type gameType = GlobalVar.GetGameIdType(GlobalVar.GAME_ID);
            switch (gameType)
            {
                case GameId_Type.DDZ:
                case GameId_Type.WS:
                    tParSet = top4Set;
                    break;
                case GameId_Type.JZD:
                case GameId_Type.PDK:
                    tParSet = top6Set;
                    break;
                case GameId_Type.ZZ:
                    tParSet = top5Set;
                    break;
            }
            tParSet.gameObject.SetActive(true);

            // For the five listed game types, exactly one title sprite is active. For any other
            // type, all five are off.
            totalSetment.Find("titlebg/SpriteJzd_3").gameObject.SetActive(gameType == GameId_Type.WS);
            totalSetment.Find("titlebg/SpriteDdz").gameObject.SetActive(gameType == GameId_Type.DDZ);
            totalSetment.Find("titlebg/SpriteJzd_5").gameObject.SetActive(gameType == GameId_Type.ZZ);
            totalSetment.Find("titlebg/SpriteJzd_4").gameObject.SetActive(gameType == GameId_Type.JZD);
            totalSetment.Find("titlebg/SpriteJzd_YSWS").gameObject.SetActive(gameType == GameId_Type.PDK);
            // The logo is loaded and sized now but kept hidden; only ShareSettleMent shows it.
            totalSetment.Find("logo").GetComponent<UITexture>().mainTexture = RALREVANTextureResManager.Instance.GetCurTextureByName("jiesuan-logo");
            totalSetment.Find("logo").GetComponent<UITexture>().MakePixelPerfect();
            totalSetment.Find("logo").gameObject.SetActive(false);
            // Removing earlier rows lets a repeated call rebuild the list instead of stacking
            // rows.
            if (tParSet.childCount > 0)
                NGUITools.DestroyChildren(tParSet);

            int awardtype = endSro.award_type;
            int award_obj = endSro.award_obj;
            // One row per score entry. The other per-seat arrays are indexed with the same buddy,
            // so each must be at least as long as score. Buddy also serves as the seat number for
            // the room-owner check and GetTableSiteByDSite.
            for (int buddy = 0; buddy < endSro.score.Length; buddy++)
            {
                GameObject goItem = NGUITools.AddChild(tParSet.gameObject, baseItem.gameObject);
                goItem.name = buddy.ToString();
                // The converted integer only decides sign-based visuals, and zero counts as the
                // win side. The labels format the raw value.
                int score = Convert.ToInt32(endSro.score[buddy]);
                goItem.transform.Find("bg_0").gameObject.SetActive(score < 0);
                goItem.transform.Find("bg_1").gameObject.SetActive(score >= 0);
                goItem.transform.Find("fangzhu").gameObject.SetActive(FriendTable.GetRoomOwnerSite() == buddy);
                goItem.transform.Find("headbg/bg").gameObject.SetActive(true);
                PureSingleton<RALREVANUtilityTools>.Instance.LoadHeadImg(endSro.user_image[buddy], goItem.transform.Find("headbg/Texture").gameObject, IMGSIZE.Small);
                goItem.transform.Find("lose").gameObject.SetActive(score < 0);
                goItem.transform.Find("win").gameObject.SetActive(score >= 0);

                // The prefix writes name and uid into the subtree that is visible for this sign.
                string strbuhuo = score < 0 ? "lose/" : "win/";
                goItem.transform.Find(strbuhuo + "name").GetComponent<UILabel>().text = endSro.user_name[buddy];
                // The uid line is shown only while the seat still holds a player.
                TableSite tsite = FriendTable.GetTableSiteByDSite(buddy);
                if (tsite != null && tsite.m_player != null)
                {
                    goItem.transform.Find(strbuhuo + "uid").gameObject.SetActive(true);
                    goItem.transform.Find(strbuhuo + "uid").GetComponent<UILabel>().text = "ID:" + tsite.m_player.iUserID;
                }
                else
                {
                    goItem.transform.Find(strbuhuo + "uid").gameObject.SetActive(false);
                }
                goItem.transform.Find("score/lose").gameObject.SetActive(score < 0);
                goItem.transform.Find("score/win").gameObject.SetActive(score >= 0);
                // Positive scores get a "+" prefix, for example 12 becomes "+12". Negative scores
                // keep their own minus in the lose label. Zero is written unsigned into the win
                // label.
                if (score > 0)
                {
                    goItem.transform.Find("score/win").GetComponent<UILabel>().text = "+" + SSWYUnitConvert.GetFloatString(endSro.score[buddy]);
                }
                else if (score < 0)
                {
                    goItem.transform.Find("score/lose").GetComponent<UILabel>().text = SSWYUnitConvert.GetFloatString(endSro.score[buddy]);
                }
                else
                {
                    goItem.transform.Find("score/win").GetComponent<UILabel>().text = SSWYUnitConvert.GetFloatString(endSro.score[buddy]);
                }

                // A last_ranking of 1 marks the row with the bigWinner badge.
                bool bigWiner = endSro.last_ranking[buddy] == 1;
                goItem.transform.Find("bigWinner").gameObject.SetActive(bigWiner);
                int costdizuan = endSro.cost_diamond[buddy];
                int costvalue = endSro.award_value[buddy];
                int costred = endSro.cost_reddiamond[buddy];
                // The shown cost is diamond plus red. The red sprite is used only when the diamond
                // cost is zero and the red cost is not. For example, 0 and 3 give the red icon
                // with "-3", 2 and 3 give the default icon with "-5", and 0 and 0 give "0".
                string costType = "钻石";
                int costypevalue = costdizuan + costred;
                if (costdizuan == 0 && costred != 0)
                {
                    costType = "red_diamond_s";
                }

                goItem.transform.Find("cost/bg1/icon").GetComponent<UISprite>().spriteName = costType;
                goItem.transform.Find("cost/bg1/icon").GetComponent<UISprite>().MakePixelPerfect();
                if (costypevalue != 0)
                {
                    goItem.transform.Find("cost/bg1/Label1").GetComponent<UILabel>().text = "-" + costypevalue;
                }
                else
                {
                    goItem.transform.Find("cost/bg1/Label1").GetComponent<UILabel>().text = costypevalue.ToString();
                }

                // bg2 is visible only when award_value is above 0. award_type 1 shows iconpx and 0
                // shows iconzs. award_obj 1, 2 or 4 selects one of three markers.
                goItem.transform.Find("cost/bg2/Label2").GetComponent<UILabel>().text = "+" + costvalue;
                goItem.transform.Find("cost/bg2/iconpx").GetComponent<UITexture>().mainTexture = RALREVANTextureResManager.Instance.GetCurTextureByName("common_09");
                goItem.transform.Find("cost/bg2/iconpx").gameObject.SetActive(awardtype == 1);
                goItem.transform.Find("cost/bg2/iconzs").gameObject.SetActive(awardtype == 0);
                goItem.transform.Find("cost/bg2/Award_FangZhu").gameObject.SetActive(award_obj == 1);
                goItem.transform.Find("cost/bg2/Award_DaYingJia").gameObject.SetActive(award_obj == 2);
                goItem.transform.Find("cost/bg2/Award_SuiJi").gameObject.SetActive(award_obj == 4);
                goItem.transform.Find("cost/bg2").gameObject.SetActive(costvalue > 0);
                goItem.transform.Find("cost").gameObject.SetActive(true);

                // Both code labels start hidden, so rows with a null array or an empty entry show
                // neither.
                goItem.transform.Find("code").gameObject.SetActive(false);
                goItem.transform.Find("AgentCode").gameObject.SetActive(false);
                if (endSro.proxy_code != null && !string.IsNullOrEmpty(endSro.proxy_code[buddy]))
                {
                    // A code containing "s" in either case anywhere goes to AgentCode with its
                    // first character dropped, for example "S123" becomes "123". Any other code is
                    // shown whole in the code label.
                    if (endSro.proxy_code[buddy].ToLower().Contains("s"))
                    {
                        goItem.transform.Find("AgentCode").GetComponent<UILabel>().text = endSro.proxy_code[buddy].Substring(1);
                        goItem.transform.Find("AgentCode/Label").GetComponent<UILabel>().text = RALREVANTextManager.Instance.GetByID("350085");
                        goItem.transform.Find("code").gameObject.SetActive(false);
                        goItem.transform.Find("AgentCode").gameObject.SetActive(true);
                    }
                    else
                    {
                        goItem.transform.Find("code").GetComponent<UILabel>().text = endSro.proxy_code[buddy];
                        goItem.transform.Find("code/Label").GetComponent<UILabel>().text = RALREVANTextManager.Instance.GetByID("350053");
                        goItem.transform.Find("code").gameObject.SetActive(true);
                        goItem.transform.Find("AgentCode").gameObject.SetActive(false);
                    }
                }

                // With cost_way 0, only the room owner's row shows bg1. With 1, only rank-1 rows
                // show it. Any other value leaves bg1 as cloned from baseItem.
                if (endSro.cost_way == 0)
                {
                    if (buddy == FriendTable.GetRoomOwnerSite())
                        goItem.transform.Find("cost/bg1").gameObject.SetActive(true);
                    else
                        goItem.transform.Find("cost/bg1").gameObject.SetActive(false);
                }
                else if (endSro.cost_way == 1)
                {
                    if (endSro.last_ranking[buddy] == 1)
                        goItem.transform.Find("cost/bg1").gameObject.SetActive(true);
                    else
                        goItem.transform.Find("cost/bg1").gameObject.SetActive(false);


                }
                goItem.SetActive(true);
            }

            // UIGrid lays out the new rows on its next update rather than immediately.
            tParSet.GetComponent<UIGrid>().repositionNow = true;
            // The award text ID depends on award_obj, with wujiestr as its argument. The awardinfo
            // block is hidden when award_obj is 0 or below. A positive value other than 1, 2 or 4
            // leaves the label text unchanged.
            string wujiestr = awardtype == 0 ? "钻石" : RALREVANTextManager.Instance.GetByID("260009");
            if (award_obj == 1)
            {
                totalSetment.transform.Find("awardinfo/Label").GetComponent<UILabel>().text = RALREVANTextManager.Instance.GetByID("330011", wujiestr);
            }
            else if (award_obj == 2)
            {
                totalSetment.transform.Find("awardinfo/Label").GetComponent<UILabel>().text = RALREVANTextManager.Instance.GetByID("330010", wujiestr);
            }
            else if (award_obj == 4)
            {
                totalSetment.transform.Find("awardinfo/Label").GetComponent<UILabel>().text = RALREVANTextManager.Instance.GetByID("330012", wujiestr);
            }
            totalSetment.transform.Find("awardinfo").gameObject.SetActive(award_obj > 0);

            totalSetment.transform.Find("roomid").GetComponent<UILabel>().text = RALREVANTextManager.Instance.GetByID("310005", FriendTable.GetCurFriendTableId());
            // The progress line reads "played/max" followed by the base score.
            totalSetment.transform.Find("total/Label").GetComponent<UILabel>().text =
                RALREVANTextManager.Instance.GetByID("310006") + FriendTable.GetGameCount().ToString() + "/" + FriendTable.GetMaxGameCount()
               + "        底分:" + RALREVANGamePController.GetCurDiFenByFriend();
            totalSetment.transform.Find("time").GetComponent<UILabel>().text = endSro.room_ex_time;

            // Buttons are reset before the panel appears. The connection is closed only after the
            // panel is shown and fully filled.
            ShareButtonInit();
            totalSetment.gameObject.SetActive(true);
            FriendTable.GameOverToCloseConnect();

            GameFacade.Instance.SendNotification("openluckybox", LuckyType.ToPlayEffect);
        }

        /// <summary>
        /// Only hides the panel; rows stay in the grid until the next show rebuilds them.
        /// </summary>
        public virtual void ClosefTableEndSettleMent()
        {
            totalSetment.gameObject.SetActive(false);
        }

        public virtual void ShareSettleMent(Sdk sdk)
        {
            // The buttons are hidden and the logo is shown so the screenshot taken by the share
            // callback holds only the results. ShareButtonInit restores them.
            btnBack.SetActive(false);
            btnShare.SetActive(false);
            btnSavePhoto.SetActive(false);

            totalSetment.Find("logo").gameObject.SetActive(true);
            totalSetment.Find("bg/mask").gameObject.SetActive(false);
            //通过截图分享
            if (initShareFinish != null)
            {
                initShareFinish.Invoke(sdk);
            }
        }

        /// <summary>
        /// The reverse of ShareSettleMent, except that btnShare stays hidden here.
        /// </summary>
        public virtual void ShareButtonInit()
        {
            btnBack.SetActive(true);
            btnShare.SetActive(false);
            btnSavePhoto.SetActive(false);

            totalSetment.Find("logo").gameObject.SetActive(false);
            totalSetment.Find("bg/mask").gameObject.SetActive(true);
            btnShare.SetActive(false);             
            btnSavePhoto.SetActive(true);
            btnSavePhoto.transform.Find("Label").GetComponent<UILabel>().text = "保存图片";
        }
    }
}
