/*
 * Drives one alert view that hosts many overlays: text alerts in four layouts, alerts with timed
 * buttons, a room-entry failure panel with recharge and relief offers, a sliding top banner, a
 * reward chest animation, image notices, settlement and match result panels, and novice pack,
 * returning-user, share-reward, recharge-offer and ready-countdown screens. Prog_InitView must run
 * first; it resolves child nodes by path into fields and binds the fixed button handlers. Each
 * Show method activates the root and one child, locks an SSWYUIMask key and stores the caller's
 * callbacks in per-family Action fields. Button handlers go through ExitUi, which unlocks the key
 * that matches the clicked button's parent node, hides that node and restarts input under the
 * AlertMediator key. Per-frame work subscribes to Main.updateEvent and unsubscribes when a
 * countdown or tween ends, and delayed steps run as coroutines on Main.instance.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;
using ElteNo.CBase;
using ElteNo.GameHall;
using GameClient = ElteNo.GameHall.GameClient;
using LitJson;

namespace BririBex
{
    /// <summary>
    /// The root GameObject, _view, comes from RALREVANViewBase. Only some public methods null-check
    /// it, so every other method assumes Prog_InitView has already resolved its children.
    /// </summary>
    public class RALREVANAlertVController : RALREVANViewBase
    {
        #region 投票系统
        /// <summary>
        /// Root of the per-round settlement panel. btn, lbSettlementTime, settlementMask, titleObj
        /// and lbroomInfo are its children and are found once in Prog_InitView.
        /// </summary>
        Transform mahjongSettlement;
        GameObject btn;
        UILabel lbSettlementTime;
        GameObject settlementMask;
        ButtonEvent uiBtn;
        GameObject titleObj;
        UILabel lbroomInfo;

        //隐藏结算界面
        public Action BtnSubmit;
        /// <summary>
        /// Raised by HideSettlementWindow before GameClient.SetCanStartNextPart, so the owner can
        /// release whatever it held while the settlement was on screen.
        /// </summary>
        public Action CancleSettlementLock;
        Transform mahjongMatchSettlement;
        GameObject btnBaomingCenter;
        GameObject tipEncourage;
        GameObject reward;
        GameObject awardCup;
        GameObject awardCup1;
        GameObject settlementMatchMask;
        UISprite mingci;
        UILabel mingciInfo;
        UILabel awardMoney;
        /// <summary>
        /// Raised when the match result's centre button finishes its tween. The panel is not hidden
        /// here; HideMatchSettlementResult does that.
        /// </summary>
        public Action CloseMatchResult;


        /// <summary>
        /// Cached widgets for one seat row. Prog_InitView builds four instances from child nodes
        /// named 0 to 3 and keeps them in settlementUis.
        /// </summary>
        public class SettlementUi
        {
            public GameObject parent;
            public UILabel lbUserName;
            public UILabel lbWinMoney;
            public UILabel lbLoseMoney;
            public UILabel lbFen;
            public UITexture headIcon;
            public UISprite stateIcon;
            public UISprite winBg;
            public UISprite normalBg;
        }

        /// <summary>
        /// Keyed by display slot 0 to 3, not by table seat; ShowSettlementResult maps seats to
        /// slots.
        /// </summary>
        Dictionary<int, SettlementUi> settlementUis = new Dictionary<int, SettlementUi>();

        #endregion

        #region 提示窗口
        GameObject _btnRechargeFavourablePicture;

        GameObject _btnRecharge;
        GameObject _btnRefresh;
        /// <summary>
        /// Time.time when the recharge offer last opened. CloseRechargeFavourable ignores clicks
        /// that arrive within one second of it.
        /// </summary>
        float currentTime = 0;

        UILabel _labelMsg_ty0;
        UILabel _btnoklable_ty0;
        UILabel _labletitle_ty0;

        UILabel btnleftlablety0;
        UILabel btnrightlablety0;

        UILabel _labelMsg_ty1;
        UILabel _labletitle_ty1;

        UILabel _btnleftlablety1;
        UILabel _btnrightlablety1;

        UILabel _btnoklable_ty2;
        UILabel _labletitle_ty2;

        UILabel btnleftlablety2;
        UILabel btnrightlablety2;

        UITexture _pic_ty2;

        /// <summary>
        /// Same transform as _view. The type panels, base, LoginRoomFail and ReadyTip are looked up
        /// under it.
        /// </summary>
        public Transform _panel;
        public Transform _type0;     //两个按钮的提示
        public Transform _type1;     // 显示一个lable文本的alert
        public Transform _type2;     // 带图片的alert
        public Transform _alertMiddle;

        GameObject _btnCenterT0;
        GameObject _btnLeftT0;
        GameObject _btnRightT0;
        GameObject _exit_ty0;

        GameObject _btnLeftT1;
        GameObject _btnRightT1;

        GameObject _btnCenterT2;
        GameObject _btnLeftT2;
        GameObject _btnRightT2;
        GameObject _exit_ty2;

        GameObject _btnCopyCode;
        GameObject _btnGoscore;
        GameObject _ExitScore;
        GameObject _btnSubmitVote;

        /// <summary>
        /// Exit calls this with no null check. RALREVANInputMng.Add registers whatever value it
        /// holds at the moment of each call, so the owner must assign it before Prog_InitView runs
        /// and before any exit button is pressed.
        /// </summary>
        public Action<GameObject> exitAlert;
        #endregion

        #region 底部提示按钮

        GameObject _btnSpecialItemKnow;
        Transform _alertBase;
        UILabel _labelMsg_Base;
        UILabel _btnoklable_Base;
        UILabel _labletitle_Base;

        UILabel btnleftlableBase;
        UILabel btnrightlableBase;

        GameObject _btnCenterBase;
        GameObject _btnLeftBase;
        GameObject _btnRightBase;
        GameObject _exit_Base;
        GameObject _btnLeftorder;
        GameObject _btnRightorder;
        GameObject _exit_order;
        #endregion

        #region 等级不足提示

        Transform _loginRoomFailAlert;
        Transform _SpecialItemAlert;
        GameObject _btnToCz;
        GameObject _btnCloseLoginRoomFailAlert;

        GameObject _loginRoomFailAlertDown;
        Transform _rechargeFavourable;

        public Action<GameObject> exitLoginRoomFailAlert;
        /// <summary>
        /// Time.time when the relief-money countdown started. RefreshTime counts down from it using
        /// the proxy's Waittime.
        /// </summary>
        float _lastSendTime;
        /// <summary>
        /// Whole seconds left on the relief-money countdown, rewritten every frame by RefreshTime.
        /// </summary>
        int currentime;
        int fen;
        int second;
        #endregion

        #region 上下掉出来的

        Transform _mTweenalert;
        Transform _moveAlert;

        #endregion

        #region 准备倒计时

        Transform _ReadyTip;
        UILabel _ReadyTipLabel;
        #endregion

        #region 投票系统

        /// <summary>
        /// 投票按钮事件
        /// </summary>
        public delegate void ToVote(GameObject go);
        public event ToVote toVote;

        /// <summary>
        /// 分享获得按钮事件
        /// </summary>
        public Action submitShareGetAward;

        /// <summary>
        /// 更多按钮按钮事件
        /// </summary>
        public delegate void BtnMore(GameObject go);
        public event BtnMore btnMore;

        /// <summary>
        /// 充值操作事件事件
        /// </summary>
        public delegate void BtnCzForSelt(GameObject go);
        public event BtnCzForSelt btnCzForSelt;

        /// <summary>
        /// Called without a null check by OnclickToBinding, which serves both phone-binding buttons
        /// of the login-fail panel.
        /// </summary>
        public Action<GameObject> nobeanToSetMoble;

        /// <summary>
        /// Recharge passes rechargeFavourableCallBack to this, so the purchase flow can report its
        /// own outcome to whoever called ShowRechargeFavourable.
        /// </summary>
        public Action<Action<bool>> toRecharge;
        public Action<bool> rechargeFavourableCallBack;
        public Action closeRechargeFavourable;
        /// <summary>
        /// Raised with true when an image notice fails to download, after its masks and loading
        /// indicator have been cleared.
        /// </summary>
        public Action<bool> TextureErrorCallBack;

        /// <summary>
        /// 在投票提示框里面，点击了确定按钮后的回调
        /// </summary>
        public delegate void OnSubmitBtnInVoteAlert(List<GameObject> list, GameObject go, string id);
        public event OnSubmitBtnInVoteAlert onSubmitBtnInVoteAlert;
        List<GameObject> litemVoteBtn = new List<GameObject>();


        /// <summary>
        /// 所投票的ID
        /// </summary>
        private string _sinvoteId = string.Empty;

        /// <summary>
        /// 老用户回归界面被关闭
        /// </summary>
        public Action closeOldUserBack;

        /// <summary>
        /// 老用户回归界面，提交返回的回调
        /// </summary>
        public Action<string> submitOldUserBack;

        /// <summary>
        /// 免费经济金领取按钮事件
        /// </summary>
        public delegate void GetJiujijin(GameObject go);
        /// <summary>
        /// Called without a null check by OnClickGetJiujiJin when the relief-money button of the
        /// login-fail panel is pressed.
        /// </summary>
        public event GetJiujijin getJIujijin;
        #endregion

        #region 等级不足时的界面

        /// <summary>
        /// ShowMsgMiddle copies this from the message. While it is set, RefreshAlertContent calls
        /// it every frame to relabel the middle alert's right button.
        /// </summary>
        public GetTextDelegate getRefreshText;
        #endregion

        #region 动画播放

        //特效父节点
        public GameObject _luckyBoxeffectParent;

        public Action getAwardCallBack;
        public Action closeDescriptionCallBack;
        /// <summary>
        /// PlayGetCrabEffect takes this from the award. It is invoked once when the chest animation
        /// ends and then cleared.
        /// </summary>
        public Action carbAnimationCompleteCallBack;
        #endregion

        #region 再来一局

        /// <summary>
        /// Alert proxy cached in the constructor. The tween banner and share-reward methods read
        /// and write its flags and queue through this field.
        /// </summary>
        RALREVANAlertPController aproxy;
        #endregion

        #region 初始化界面

        public RALREVANAlertVController(SSWYUIAsset asset) : base(asset)
        {
            // The as cast leaves aproxy null when the facade returns no proxy of this type, and
            // the methods that use aproxy do not check for null.
            aproxy = GameFacade.Instance.RetrieveProxy("AlertProxy") as RALREVANAlertPController;
        }

        #endregion

        #region 窗口相关

        //显示窗口.
        public void ShowUI()
        {
            // Only reactivates the root; child panels keep whatever active state they already had.
            if (_view != null)
                _view.SetActive(true);


        }
        /// <summary>
        /// Runs once when the view is built. It resolves every child by path into fields, hides the
        /// alert panels and binds the fixed button handlers. Find results are used without checks,
        /// so any renamed or missing node throws here.
        /// </summary>
        protected override void Prog_InitView()
        {
            base.Prog_InitView();

            #region 子控件索引
            #region 提示窗口
            _panel = _view.transform;

            _type0 = _panel.Find("type0");
            // All four text-alert panels start hidden, and each Show method turns on its own
            // panel.
            _type0.gameObject.SetActive(false);

            _type1 = _panel.Find("xieyi");
            _type1.gameObject.SetActive(false);

            _type2 = _panel.Find("type2");
            _type2.gameObject.SetActive(false);

            _alertBase = _panel.Find("base");
            _alertBase.gameObject.SetActive(false);

            _btnCenterT0 = _panel.Find("type0/btn_center").gameObject;
            _btnLeftT0 = _panel.Find("type0/btn_left").gameObject;
            _btnRightT0 = _panel.Find("type0/btn_right").gameObject;

            // The type0 buttons are bound once here. ShowMessageWithTexture and ShowLicenseAlert
            // reuse the same CenterConfirm, LeftConfirm and RightConfirm handlers, so the three
            // panels share cancerClick, leftClick and rightClick.
            ButtonEvent.Get(_btnCenterT0).SetPlayTweenFinishCallBackWithObj(CenterConfirm);
            ButtonEvent.Get(_btnLeftT0).SetPlayTweenFinishCallBackWithObj(LeftConfirm);
            ButtonEvent.Get(_btnRightT0).SetPlayTweenFinishCallBackWithObj(RightConfirm);

            _exit_ty0 = _panel.Find("type0/btn_exit").gameObject;
            _exit_ty0.gameObject.SetActive(false);
            EffectButtonEvent.Get(_exit_ty0).SetTarget(_exit_ty0);
            EffectButtonEvent.Get(_exit_ty0).SetPlayTweenFinishCallBackWithObj(Exit);


            _labelMsg_ty0 = _panel.Find("type0/Label_msg").GetComponent<UILabel>();
            _labletitle_ty0 = _panel.Find("type0/Label_title").GetComponent<UILabel>();


            // Each button's caption is a UILabel on the child node named Sprite.
            _btnoklable_ty0 = _btnCenterT0.transform.Find("Sprite").GetComponent<UILabel>();
            btnleftlablety0 = _btnLeftT0.transform.Find("Sprite").GetComponent<UILabel>();
            btnrightlablety0 = _btnRightT0.transform.Find("Sprite").GetComponent<UILabel>();


            //这个有点特殊
            _btnLeftT1 = _panel.Find("xieyi/btn_left").gameObject;
            _btnRightT1 = _panel.Find("xieyi/btn_right").gameObject;
            ButtonEvent.Get(_btnLeftT1).SetPlayTweenFinishCallBackWithObj(LeftConfirm);
            ButtonEvent.Get(_btnRightT1).SetPlayTweenFinishCallBackWithObj(RightConfirm);
            _labelMsg_ty1 = _panel.Find("xieyi/scrolleview/Label_msg").GetComponent<UILabel>();
            _labletitle_ty1 = _panel.Find("xieyi/Label_title").GetComponent<UILabel>();

            _btnleftlablety1 = _btnLeftT1.transform.Find("Sprite").GetComponent<UILabel>();
            _btnrightlablety1 = _btnRightT1.transform.Find("Sprite").GetComponent<UILabel>();

            _alertMiddle = _panel.Find("middlealert");

            _btnCenterT2 = _panel.Find("type2/btn_center").gameObject;
            _btnLeftT2 = _panel.Find("type2/btn_left").gameObject;
            _btnRightT2 = _panel.Find("type2/btn_right").gameObject;
            ButtonEvent buttonEventCenter_ty2 = ButtonEvent.Get(_btnCenterT2);
            ButtonEvent buttonEventLeft_ty2 = ButtonEvent.Get(_btnLeftT2);
            ButtonEvent buttonEventRight_ty2 = ButtonEvent.Get(_btnRightT2);
            buttonEventCenter_ty2.SetPlayTweenFinishCallBackWithObj(CenterConfirm);
            buttonEventLeft_ty2.SetPlayTweenFinishCallBackWithObj(LeftConfirm);
            buttonEventRight_ty2.SetPlayTweenFinishCallBackWithObj(RightConfirm);

            _exit_ty2 = _panel.Find("type2/btn_exit").gameObject;
            _exit_ty2.gameObject.SetActive(false);
            EffectButtonEvent.Get(_exit_ty2).SetTarget(_exit_ty2);
            EffectButtonEvent.Get(_exit_ty2).SetPlayTweenFinishCallBackWithObj(Exit);
            RALREVANInputMng.instance.Add(_exit_ty2, exitAlert);

            _pic_ty2 = _panel.Find("type2/Label_msg").GetComponent<UITexture>();
            _labletitle_ty2 = _panel.Find("type2/Label_title").GetComponent<UILabel>();


            _btnoklable_ty2 = _btnCenterT2.transform.Find("Sprite").GetComponent<UILabel>();
            btnleftlablety2 = _btnLeftT2.transform.Find("Sprite").GetComponent<UILabel>();
            btnrightlablety2 = _btnRightT2.transform.Find("Sprite").GetComponent<UILabel>();
            #endregion
            #region 双赢MatchResult结算界面
            mahjongSettlement = _view.transform.Find("MahjongSettlementUi");

            btn = mahjongSettlement.transform.Find("settlement/rightbottom/Button").gameObject;
            lbSettlementTime = mahjongSettlement.transform.Find("settlement/rightbottom/Label").GetComponent<UILabel>();
            settlementMask = mahjongSettlement.transform.Find("settlement/mask").gameObject;
            uiBtn = ButtonEvent.Get(btn.gameObject);
            uiBtn.SetPlayTweenFinishCallBack(BtnFinish);
            titleObj = mahjongSettlement.transform.Find("settlement/Sprite_title").gameObject;
            lbroomInfo = mahjongSettlement.transform.Find("settlement/Label_roomInfo").GetComponent<UILabel>();

            var transformPlayer = mahjongSettlement.transform.Find("settlement");

            // Builds four seat rows from nodes named 0 to 3 under settlement. Every row starts
            // hidden, and ShowSettlementResult reveals only the seats in play.
            for (int i = 0; i < 4; i++)
            {
                SettlementUi ui = new SettlementUi();
                ui.parent = transformPlayer.Find(i + "/SettlementInfo/detail").gameObject;
                ui.lbUserName = transformPlayer.Find(i + "/SettlementInfo/detail/HeadPortrait/Label_name").GetComponent<UILabel>();
                ui.lbWinMoney = transformPlayer.Find(i + "/SettlementInfo/detail/Label_win").GetComponent<UILabel>();
                ui.lbLoseMoney = transformPlayer.Find(i + "/SettlementInfo/detail/Label_lose").GetComponent<UILabel>();
                ui.lbFen = transformPlayer.Find(i + "/SettlementInfo/detail/Label_fen").GetComponent<UILabel>();
                ui.headIcon = transformPlayer.Find(i + "/SettlementInfo/detail/HeadPortrait/icon").GetComponent<UITexture>();
                ui.stateIcon = transformPlayer.Find(i + "/SettlementInfo/detail/icon").GetComponent<UISprite>();
                ui.winBg = transformPlayer.Find(i + "/SettlementInfo/detail/Sprite_win").GetComponent<UISprite>();
                ui.normalBg = transformPlayer.Find(i + "/SettlementInfo/detail/Sprite_normal").GetComponent<UISprite>();
                ui.parent.SetActive(false);
                settlementUis.Add(i, ui);
            }
            #endregion
            #region 比赛结算

            mahjongMatchSettlement = _view.transform.Find("MahjongMatchSettlementUi");
            btnBaomingCenter = mahjongMatchSettlement.transform.Find("Button_center").gameObject;
            settlementMatchMask = mahjongMatchSettlement.transform.Find("mask").gameObject;
            ButtonEvent.Get(btnBaomingCenter).SetPlayTweenFinishCallBack(CloseMatchSettlementResult);

            tipEncourage = mahjongMatchSettlement.transform.Find("content/tip_Encourage").gameObject;
            reward = mahjongMatchSettlement.transform.Find("content/Reward").gameObject;
            awardCup = mahjongMatchSettlement.transform.Find("content/Sprite_cup").gameObject;
            awardCup1 = mahjongMatchSettlement.transform.Find("content/Sprite_cup1").gameObject;
            mingci = mahjongMatchSettlement.transform.Find("content/Ranking/count").GetComponent<UISprite>();
            mingciInfo = mahjongMatchSettlement.transform.Find("content/tip_Ranking").GetComponent<UILabel>();
            mingciInfo.color = Color.white;
            awardMoney = mahjongMatchSettlement.transform.Find("content/Reward/money").GetComponent<UILabel>();
            #endregion            

            #region 系统敬告----新添底部单按钮提示
            _btnCenterBase = _panel.Find("base/btn_center").gameObject;
            _btnLeftBase = _panel.Find("base/btn_left").gameObject;
            _btnRightBase = _panel.Find("base/btn_right").gameObject;

            _exit_Base = _panel.Find("base/btn_exit").gameObject;
            _exit_Base.gameObject.SetActive(false);
            EffectButtonEvent.Get(_exit_Base).SetTarget(_exit_Base);
            EffectButtonEvent.Get(_exit_Base).SetPlayTweenFinishCallBackWithObj(Exit);
            RALREVANInputMng.instance.Add(_exit_Base, exitAlert);


            _labelMsg_Base = _panel.Find("base/Label_msg").GetComponent<UILabel>();
            _labletitle_Base = _panel.Find("base/Label_title").GetComponent<UILabel>();


            _btnoklable_Base = _btnCenterBase.transform.Find("Sprite").GetComponent<UILabel>();
            btnleftlableBase = _btnLeftBase.transform.Find("Sprite").GetComponent<UILabel>();
            btnrightlableBase = _btnRightBase.transform.Find("Sprite").GetComponent<UILabel>();
            #endregion

            #region 等级不足时的界面
            _loginRoomFailAlert = _panel.Find("LoginRoomFail");
            _loginRoomFailAlertDown = _loginRoomFailAlert.Find("down").gameObject;

            _btnToCz = _loginRoomFailAlert.Find("down/btn_right").gameObject;

            _btnCloseLoginRoomFailAlert = _loginRoomFailAlert.Find("btn_exit").gameObject;
            #endregion

            #region 上下掉出来的alert
            _mTweenalert = _view.transform.Find("TweenBox");
            _moveAlert = _mTweenalert.Find("anchor/tween");
            // The sliding banner starts hidden. The tween methods move _moveAlert between a rest
            // position at y 90 and a shown position at y -30.
            _mTweenalert.gameObject.SetActive(false);
            #endregion

            #region 喜从天降
            _luckyBoxeffectParent = _view.transform.Find("CrabEffect").gameObject;

            // The chest's particle material and its reward icon take the same texture from the
            // texture manager, replacing whatever the prefab held.
            _luckyBoxeffectParent.transform.Find("chest/chest_ui_1/Reward_partical/PX").GetComponent<ParticleSystem>().GetComponent<Renderer>().material.mainTexture = RALREVANTextureResManager.Instance.GetCurTextureByName("common_01");
            _luckyBoxeffectParent.transform.Find("chest/chest_ui_1/Reward/pangxie").GetComponent<UITexture>().mainTexture = RALREVANTextureResManager.Instance.GetCurTextureByName("common_01");
            #endregion

            #region  公告图片提示
            _SpecialItemAlert = _view.transform.Find("Special item");
            _SpecialItemAlert.gameObject.SetActive(false);

            _btnSpecialItemKnow = _SpecialItemAlert.Find("btn_center").gameObject;
            ButtonEvent buttonEventCenter_ty3 = ButtonEvent.Get(_btnSpecialItemKnow);
            buttonEventCenter_ty3.SetPlayTweenFinishCallBackWithObj(CancerpecialItemAlert);

            // Removing the handler before adding it keeps a single CancerpecialItemAlert
            // subscription if this setup ever runs again on the same object.
            UIEventListener.Get(_SpecialItemAlert.transform.Find("background").gameObject).onClick -= CancerpecialItemAlert;
            UIEventListener.Get(_SpecialItemAlert.transform.Find("background").gameObject).onClick += CancerpecialItemAlert;
            #endregion

            #region 充值优惠
            _rechargeFavourable = _view.transform.Find("RechargeFavourable");

            _btnRecharge = _rechargeFavourable.Find("btn_recharge").gameObject;
            ButtonEvent.Get(_btnRecharge).SetPlayTweenFinishCallBackWithObj(Recharge);

            _btnRefresh = _rechargeFavourable.Find("btn_refresh").gameObject;
            ButtonEvent.Get(_btnRefresh).SetPlayTweenFinishCallBackWithObj(LoadFavourablePicRetry);

            _btnRechargeFavourablePicture = _rechargeFavourable.Find("boxcollider").gameObject;
            // Plain assignment replaces any earlier onClick handlers on the offer image's
            // collider, so a click there always goes to CloseRechargeFavourable.
            UIEventListener.Get(_btnRechargeFavourablePicture).onClick = CloseRechargeFavourable;
            #endregion

            #region 新手礼包
            _view.transform.Find("NovicePacks/LuckBox/panel-top/box").GetComponent<UITexture>().mainTexture = RALREVANTextureResManager.Instance.GetCurTextureByName("common_06");
            _view.transform.Find("NovicePacks/Award/panel-top/carb").GetComponent<UITexture>().mainTexture = RALREVANTextureResManager.Instance.GetCurTextureByName("common_06");
            #endregion

            #region 老用户回归界面
            _view.transform.Find("OldUserBack/bg_carb").GetComponent<UITexture>().mainTexture = RALREVANTextureResManager.Instance.GetCurTextureByName("common_08");
            #endregion

            #region 准备倒计时
            _ReadyTip = _panel.Find("ReadyTip");

            _ReadyTipLabel = _ReadyTip.Find("tip/Label_cd").GetComponent<UILabel>();
            #endregion
            #endregion
        }

        /// <summary>
        /// Shared close step for alert buttons. go must be a direct child of the alert root,
        /// because the mask key to unlock is chosen from the parent's name. type0 pairs with
        /// ShowBaseMsg, middlealert with ShowMsgMiddle, and base with ShowMsg and ShowMsgWithTime;
        /// anything else, such as type2, xieyi or Special item, falls back to the plain
        /// AlertMediator key. Renaming those nodes leaves their mask locked.
        /// </summary>
        private void ExitUi(GameObject go)
        {
            if (go.transform.parent.name == "type0")
                SSWYUIMask.Instance.UnLock("AlertMediatorSHOW_MESSAGE");
            else if (go.transform.parent.name == "middlealert")
                SSWYUIMask.Instance.UnLock("AlertMediatorSHOW_MESSAGE_MIDDLE");
            else if (go.transform.parent.name == "base")
                SSWYUIMask.Instance.UnLock("AlertMediatorSHOW_MESSAGE_PUBLIC");
            else
                SSWYUIMask.Instance.UnLock("AlertMediator");
            go.transform.parent.gameObject.SetActive(false);
            // Undoes the Stop("AlertMediator") that the Show methods issue when an alert has no
            // exit button.
            RALREVANInputMng.instance.Start("AlertMediator");
        }

        private void ExitConfirm(GameObject go)
        {
            ExitUi(go);
            // Used only by the type0 exit button, and only when the message carries an ExitEvent.
            if (exitClick != null)
                exitClick();
        }

        private void CenterConfirm(GameObject go)
        {
            ExitUi(go);
            if (cancerClick != null)
                cancerClick();
        }

        private void LeftConfirm(GameObject go)
        {
            ExitUi(go);
            if (leftClick != null)
                leftClick();
        }

        private void RightConfirm(GameObject go)
        {
            ExitUi(go);
            if (rightClick != null)
                rightClick();
        }

        private void CenterLowMaskConfirm(GameObject go)
        {
            ExitUi(go);
            if (cancerLowClick != null)
                cancerLowClick();
        }

        private void LeftLowMaskConfirm(GameObject go)
        {
            ExitUi(go);
            if (leftLowClick != null)
                leftLowClick();
        }

        private void RightLowMaskConfirm(GameObject go)
        {
            ExitUi(go);
            if (rightLowClick != null)
                rightLowClick();
        }

        private void CenterTimeConfirm(GameObject go)
        {
            ExitUi(go);
            if (cancerTimeClick != null)
                cancerTimeClick();
        }

        private void LeftTimeConfirm(GameObject go)
        {
            ExitUi(go);
            if (leftTimeClick != null)
                leftTimeClick();
        }

        private void RightTimeConfirm(GameObject go)
        {
            ExitUi(go);
            if (rightTimeClick != null)
                rightTimeClick();
        }

        private void CenterConfirmMiddleAlert(GameObject go)
        {
            ExitUi(go);
            if (cancerClickMiddle != null)
                cancerClickMiddle();
        }

        private void LeftConfirmMiddleAlert(GameObject go)
        {
            ExitUi(go);
            if (leftClickMiddle != null)
                leftClickMiddle();
        }

        /// <summary>
        /// The refresh poll is unsubscribed first so RefreshAlertContent stops relabelling a panel
        /// that is about to hide. This also makes the handler safe to call from RefreshAlertContent
        /// itself.
        /// </summary>
        private void RightConfirmMiddleAlert(GameObject go)
        {
            Main.updateEvent -= RefreshAlertContent;
            ExitUi(go);
            if (rightClickMiddle != null)
                rightClickMiddle();
        }
        /// <summary>
        /// go is null when LoadPicFinish dismisses the notice in friend-table view. In that case
        /// ExitUi is skipped and only the centre callback runs, leaving the panel's visibility and
        /// masks untouched.
        /// </summary>
        private void CancerpecialItemAlert(GameObject go)
        {
            if (go != null)
            {
                ExitUi(go);
            }
            if (cancerspecialItemClick != null)
                cancerspecialItemClick();
        }

        /// <summary>
        /// A null object is ignored. Otherwise the panel closes through ExitUi, and the owner's
        /// exitAlert is then called with the button.
        /// </summary>
        private void Exit(GameObject go)
        {
            if (go != null)
            {
                ExitUi(go);
                exitAlert(go);
            }
        }

        /// <summary>
        /// 显示弹窗
        /// </summary>
        /// <param name="msg">Message.</param>
        public void ShowMsgMiddle(RALREVANAlertInfo msg)
        {
            // Releases the generic AlertMediator lock and takes the middle alert's own key at the
            // Mid level. ExitUi later releases that key through the middlealert parent name.
            SSWYUIMask.Instance.UnLock("AlertMediator");
            SSWYUIMask.Instance.Lock("AlertMediatorSHOW_MESSAGE_MIDDLE", (int)MaskLevel.Mid);
            _view.SetActive(true);
            _alertMiddle.gameObject.SetActive(true);
            // Child widgets are found again on every call instead of being cached, and the button
            // handlers are rebound each time.
            _alertMiddle.transform.Find("Label_msg").GetComponent<UILabel>().text = msg.Message;
            var _exit = _alertMiddle.transform.Find("btn_exit").gameObject;
            var _btnCenterMiddle = _alertMiddle.transform.Find("btn_center");
            var _btnLeftMiddle = _alertMiddle.transform.Find("btn_left");
            var _btnRightMiddle = _alertMiddle.transform.Find("btn_right");
            ButtonEvent buttonEventCenter = ButtonEvent.Get(_btnCenterMiddle.gameObject);
            buttonEventCenter.SetPlayTweenFinishCallBackWithObj(CenterConfirmMiddleAlert);
            ButtonEvent buttonEventLeft = ButtonEvent.Get(_btnLeftMiddle.gameObject);
            buttonEventLeft.SetPlayTweenFinishCallBackWithObj(LeftConfirmMiddleAlert);
            ButtonEvent buttonEventRight = ButtonEvent.Get(_btnRightMiddle.gameObject);
            buttonEventRight.SetPlayTweenFinishCallBackWithObj(RightConfirmMiddleAlert);
            RALREVANInputMng.instance.Add(_btnLeftMiddle.gameObject, LeftConfirmMiddleAlert); //加了返回键关闭功能
            // A refresh provider turns the right button into a live label, and RefreshAlertContent
            // polls it every frame until it returns empty text. Without a provider, any poll left
            // over from an earlier middle alert is removed.
            if (msg.GetRefreshMsg != null)
            {
                getRefreshText = msg.GetRefreshMsg;
                Main.updateEvent += RefreshAlertContent;
            }
            else
            {
                Main.updateEvent -= RefreshAlertContent;
                getRefreshText = null;
            }
            // Empty captions fall back to fixed defaults: text entry 260005 for the centre and
            // right buttons, and the literal 放弃 for the left button.
            if (msg.Btnokname == string.Empty)
            {
                _btnCenterMiddle.Find("Sprite").GetComponent<UILabel>().text = RALREVANTextManager.Instance.GetByID("260005");
            }
            else
            {
                _btnCenterMiddle.Find("Sprite").GetComponent<UILabel>().text = msg.Btnokname;
            }
            if (msg.Btnnameleft == string.Empty)
            {
                _btnLeftMiddle.Find("Sprite").GetComponent<UILabel>().text = "放弃";
            }
            else
            {
                _btnLeftMiddle.Find("Sprite").GetComponent<UILabel>().text = msg.Btnnameleft;
            }
            if (msg.Btnnamelright == string.Empty)
            {
                _btnRightMiddle.Find("Sprite").GetComponent<UILabel>().text = RALREVANTextManager.Instance.GetByID("260005");
            }
            else
            {
                _btnRightMiddle.Find("Sprite").GetComponent<UILabel>().text = msg.Btnnamelright;
            }
            _alertMiddle.transform.Find("Label_title").GetComponent<UILabel>().text = msg.Title;
            if (msg.IsShowExitRt == true)
            {
                _exit.SetActive(true);
                EffectButtonEvent.Get(_exit).SetTarget(_exit);
                EffectButtonEvent.Get(_exit).SetPlayTweenFinishCallBackWithObj(Exit);
                RALREVANInputMng.instance.Add(_exit, exitAlert);
            }
            else
                _exit.gameObject.SetActive(false);
            // Button rules shared by all four text layouts: a left or right callback hides the
            // centre button again, so the centre button stays visible only when it alone has a
            // callback. With no exit button, input under AlertMediator is stopped, so the alert
            // cannot be dismissed that way.
            if (msg.CenterEvent != null)
            {
                _btnCenterMiddle.gameObject.SetActive(true);
                setBtnCoror(_btnCenterMiddle.gameObject, msg.Btncolorcenter);
                // Clearing before += leaves exactly one handler, so a reused panel never fires a
                // previous caller's callback.
                cancerClickMiddle = null;
                cancerClickMiddle += msg.CenterEvent;
                if (msg.IsShowExitRt == false)
                    RALREVANInputMng.instance.Stop("AlertMediator");
            }
            else
            {
                _btnCenterMiddle.gameObject.SetActive(false);
            }
            if (msg.LeftEvent != null)
            {
                _btnCenterMiddle.gameObject.SetActive(false);
                _btnLeftMiddle.gameObject.SetActive(true);
                setBtnCoror(_btnLeftMiddle.gameObject, msg.Btncolorleft);
                leftClickMiddle = null;
                leftClickMiddle += msg.LeftEvent;
                RALREVANInputMng.instance.Add(_btnLeftMiddle.gameObject, LeftConfirmMiddleAlert);
            }
            else
            {
                _btnLeftMiddle.gameObject.SetActive(false);
            }
            if (msg.RightEvent != null)
            {
                _btnCenterMiddle.gameObject.SetActive(false);
                _btnRightMiddle.gameObject.SetActive(true);
                setBtnCoror(_btnRightMiddle.gameObject, msg.Btncolorright);
                rightClickMiddle = null;
                rightClickMiddle += msg.RightEvent;
            }
            else
            {
                _btnRightMiddle.gameObject.SetActive(false);
            }
            // With no callbacks at all, the centre button is still shown but bound to a null
            // action, so pressing it only closes the alert through CenterConfirmMiddleAlert.
            if (msg.CenterEvent == null && msg.LeftEvent == null && msg.RightEvent == null)
            {
                _btnCenterMiddle.gameObject.SetActive(true);
                cancerClickMiddle = null;
                cancerClickMiddle += msg.CenterEvent;
                if (msg.IsShowExitRt == false)
                    RALREVANInputMng.instance.Stop("AlertMediator");
            }
        }

        /// <summary>
        /// 普通提示框
        /// </summary>
        /// <param name="msg">Message.</param>
        public void ShowMsg(RALREVANAlertInfo msg)
        {
            // Locks at depth 69 under the base panel's key.
            SSWYUIMask.Instance.UnLock("AlertMediator");
            SSWYUIMask.Instance.Lock("AlertMediatorSHOW_MESSAGE_PUBLIC", 69);
            // ShowMsgWithTime uses the same base panel. Its countdown handlers are removed first;
            // otherwise they would keep rewriting these captions and eventually close this alert
            // through ExitAlertPublic.
            Main.updateEvent -= UpdateLeftBtnTime;
            Main.updateEvent -= UpdateRightBtnTime;
            _view.SetActive(true);
            _alertBase.gameObject.SetActive(true);

            ButtonEvent buttonEventCenter = ButtonEvent.Get(_btnCenterBase);
            ButtonEvent buttonEventLeft = ButtonEvent.Get(_btnLeftBase);
            ButtonEvent buttonEventRight = ButtonEvent.Get(_btnRightBase);
            // The base buttons are rebound to the LowMask handlers on every call, because
            // ShowMsgWithTime binds the same buttons to the Time handlers.
            buttonEventCenter.SetPlayTweenFinishCallBackWithObj(CenterLowMaskConfirm);
            buttonEventLeft.SetPlayTweenFinishCallBackWithObj(LeftLowMaskConfirm);
            buttonEventRight.SetPlayTweenFinishCallBackWithObj(RightLowMaskConfirm);

            string textMsg = msg.Message;
            _labelMsg_Base.text = textMsg;
            _labletitle_Base.text = msg.Title;
            if (msg.Btnokname == string.Empty)
            {
                _btnoklable_Base.text = RALREVANTextManager.Instance.GetByID("260005");
            }
            else
            {
                _btnoklable_Base.text = msg.Btnokname;
            }
            if (msg.Btnnameleft == string.Empty)
            {
                btnleftlableBase.text = "放弃";
            }
            else
            {
                btnleftlableBase.text = msg.Btnnameleft;
            }
            if (msg.Btnnamelright == string.Empty)
            {
                btnrightlableBase.text = RALREVANTextManager.Instance.GetByID("260005");
            }
            else
            {
                btnrightlableBase.text = msg.Btnnamelright;
            }

            if (msg.IsShowExitRt == true)
            {
                _exit_Base.gameObject.SetActive(true);
                EffectButtonEvent.Get(_exit_Base).SetTarget(_exit_Base);
                EffectButtonEvent.Get(_exit_Base).SetPlayTweenFinishCallBackWithObj(Exit);
                RALREVANInputMng.instance.Add(_exit_Base, exitAlert);
            }
            else
                _exit_Base.gameObject.SetActive(false);

            if (msg.CenterEvent != null)
            {
                _btnCenterBase.gameObject.SetActive(true);
                setBtnCoror(_btnCenterBase, msg.Btncolorcenter);
                cancerLowClick = null;
                cancerLowClick += msg.CenterEvent;
                if (msg.IsShowExitRt == false)
                    RALREVANInputMng.instance.Stop("AlertMediator");
            }
            else
            {
                _btnCenterBase.gameObject.SetActive(false);
            }
            if (msg.LeftEvent != null)
            {
                _btnCenterBase.gameObject.SetActive(false);
                _btnLeftBase.gameObject.SetActive(true);
                // Removes a CountLabel component from the left caption, if one is present, before
                // the caption is reused here.
                if (_btnLeftBase.transform.Find("Sprite").GetComponent<CountLabel>() != null)
                {
                    GameObject.DestroyImmediate(_btnLeftBase.transform.Find("Sprite").GetComponent<CountLabel>());
                }
                setBtnCoror(_btnLeftBase, msg.Btncolorleft);
                leftLowClick = null;
                leftLowClick += msg.LeftEvent;
                RALREVANInputMng.instance.Add(_btnLeftBase, LeftLowMaskConfirm);
            }
            else
            {
                _btnLeftBase.gameObject.SetActive(false);
            }
            if (msg.RightEvent != null)
            {
                _btnCenterBase.gameObject.SetActive(false);
                _btnRightBase.gameObject.SetActive(true);
                setBtnCoror(_btnRightBase, msg.Btncolorright);
                rightLowClick = null;
                rightLowClick += msg.RightEvent;
            }
            else
            {
                _btnRightBase.gameObject.SetActive(false);
            }
            if (msg.CenterEvent == null && msg.LeftEvent == null && msg.RightEvent == null)
            {
                _btnCenterBase.gameObject.SetActive(true);
                cancerLowClick = null;
                cancerLowClick = msg.CenterEvent;
                if (msg.IsShowExitRt == false)
                    RALREVANInputMng.instance.Stop("AlertMediator");
            }
        }

        /// <summary>
        /// The message kept by ShowMsgWithTime. The countdown handlers read button captions, time
        /// lengths and finish callbacks from it every frame.
        /// </summary>
        RALREVANAlertInfo _alertInfo;

        /// <summary>
        /// realtimeSinceStartup stamps marking when each countdown started. Because they use real
        /// time, the countdowns keep running when Time.timeScale changes.
        /// </summary>
        float _preRbtnTime;
        float _preLbtnTime;
        UILabel rightBtnLabel;
        /// <summary>
        /// Variant of the base panel with fixed left and right buttons whose captions can carry a
        /// countdown. Both buttons are always shown, even when their btnCall is null, and the
        /// centre button is always hidden. A button with alerttime set subscribes its update
        /// handler, and the countdown then closes the base alert by itself when it expires.
        /// </summary>
        public void ShowMsgWithTime(RALREVANAlertInfo msg)
        {
            SSWYUIMask.Instance.UnLock("AlertMediator");
            SSWYUIMask.Instance.Lock("AlertMediatorSHOW_MESSAGE_PUBLIC", 69);
            _view.SetActive(true);
            _alertInfo = msg;
            string textMsg = msg.Message;
            _labelMsg_Base.text = textMsg;
            _labletitle_Base.text = msg.Title;

            ButtonEvent buttonEventLeft = ButtonEvent.Get(_btnLeftBase);
            ButtonEvent buttonEventRight = ButtonEvent.Get(_btnRightBase);
            buttonEventLeft.SetPlayTweenFinishCallBackWithObj(LeftTimeConfirm);
            buttonEventRight.SetPlayTweenFinishCallBackWithObj(RightTimeConfirm);

            _btnCenterBase.gameObject.SetActive(false);
            // Captions are taken directly from Leftbtn and Rightbtn with no default, so both must
            // be non-null.
            btnleftlableBase.text = msg.Leftbtn.btnLable;
            btnrightlableBase.text = msg.Rightbtn.btnLable;


            if (msg.IsShowExitRt == true)
            {
                _exit_Base.gameObject.SetActive(true);
                EffectButtonEvent.Get(_exit_Base).SetTarget(_exit_Base);
                EffectButtonEvent.Get(_exit_Base).SetPlayTweenFinishCallBackWithObj(Exit);
                RALREVANInputMng.instance.Add(_exit_Base, exitAlert);
            }
            else
                _exit_Base.gameObject.SetActive(false);

            _btnCenterBase.gameObject.SetActive(false);

            if (msg.Leftbtn.btnCall != null)
            {
                setBtnCoror(_btnLeftBase, (int)msg.Leftbtn.color);

                leftTimeClick = null;
                leftTimeClick += msg.Leftbtn.btnCall;
                RALREVANInputMng.instance.Add(_btnLeftBase, LeftTimeConfirm);

                if (msg.Leftbtn.alerttime != null)
                {
                    _preLbtnTime = Time.realtimeSinceStartup;
                    // Unsubscribing before subscribing keeps one handler per frame, even when this
                    // alert is reshown before the previous countdown has ended.
                    Main.updateEvent -= UpdateLeftBtnTime;
                    Main.updateEvent += UpdateLeftBtnTime;
                }
            }

            if (msg.Rightbtn.btnCall != null)
            {
                setBtnCoror(_btnRightBase, (int)msg.Rightbtn.color);
                rightTimeClick = null;
                rightTimeClick += msg.Rightbtn.btnCall;
                RALREVANInputMng.instance.Add(_btnRightBase, RightTimeConfirm);

                if (msg.Rightbtn.alerttime != null)
                {
                    _preRbtnTime = Time.realtimeSinceStartup;
                    Main.updateEvent -= UpdateRightBtnTime;
                    Main.updateEvent += UpdateRightBtnTime;
                }

            }

            _btnRightBase.gameObject.SetActive(true);
            _btnLeftBase.gameObject.SetActive(true);
            _alertBase.gameObject.SetActive(true);
        }

        /// <summary>
        /// Runs every frame while the right countdown is live. Elapsed seconds are truncated: with
        /// iTimeLen 10 and 3.7 s elapsed, nowtime is 3 and the caption reads label + preString + 7
        /// + endString. displaytime drops below zero only after 11 whole seconds; then
        /// timeFinishCalll runs, the base alert closes and the handler unsubscribes itself.
        /// </summary>
        void UpdateRightBtnTime()
        {
            int nowtime = (int)(Time.realtimeSinceStartup - _preRbtnTime);
            int displaytime = _alertInfo.Rightbtn.alerttime.iTimeLen - nowtime;
            if (displaytime < 0)
            {
                if (_alertInfo.Rightbtn.alerttime.timeFinishCalll != null)
                    _alertInfo.Rightbtn.alerttime.timeFinishCalll();
                ExitAlertPublic();
                Main.updateEvent -= UpdateRightBtnTime;
                return;
            }
            btnrightlableBase.text = _alertInfo.Rightbtn.btnLable + _alertInfo.Rightbtn.alerttime.preString + displaytime + _alertInfo.Rightbtn.alerttime.endString;
        }

        /// <summary>
        /// Mirror of UpdateRightBtnTime for the left button, driven by _preLbtnTime and Leftbtn.
        /// </summary>
        void UpdateLeftBtnTime()
        {
            int nowtime = (int)(Time.realtimeSinceStartup - _preLbtnTime);
            int displaytime = _alertInfo.Leftbtn.alerttime.iTimeLen - nowtime;
            if (displaytime < 0)
            {
                if (_alertInfo.Leftbtn.alerttime.timeFinishCalll != null)
                    _alertInfo.Leftbtn.alerttime.timeFinishCalll();
                ExitAlertPublic();
                Main.updateEvent -= UpdateLeftBtnTime;
                return;
            }
            btnleftlableBase.text = _alertInfo.Leftbtn.btnLable + _alertInfo.Leftbtn.alerttime.preString + displaytime + _alertInfo.Leftbtn.alerttime.endString;

        }

        /// <summary>
        /// Lets the owner cancel a timed alert. It closes the base panel and drops both countdowns
        /// without running any finish callback, and does nothing if the view was never built.
        /// </summary>
        public void ReMoveTimeAlertScript()
        {
            if (_view != null)
            {
                ExitAlertPublic();
                Main.updateEvent -= UpdateLeftBtnTime;
                Main.updateEvent -= UpdateRightBtnTime;
            }
        }

        /// <summary>
        /// 底部提示框
        /// </summary>
        /// <param name="msg">Message.</param>
        public void ShowBaseMsg(RALREVANAlertInfo msg)
        {
            // Uses the type0 panel at mask depth 199. ExitUi releases this key when a type0 button
            // closes the panel.
            SSWYUIMask.Instance.UnLock("AlertMediator");
            SSWYUIMask.Instance.Lock("AlertMediatorSHOW_MESSAGE", 199);
            _view.SetActive(true);
            _type0.gameObject.SetActive(true);
            string textMsg = msg.Message;
            _labelMsg_ty0.text = textMsg;
            if (msg.Btnokname == string.Empty)
            {
                _btnoklable_ty0.text = RALREVANTextManager.Instance.GetByID("260005");
            }
            else
            {
                _btnoklable_ty0.text = msg.Btnokname;
            }
            if (msg.Btnnameleft == string.Empty)
            {
                btnleftlablety0.text = "放弃";
            }
            else
            {
                btnleftlablety0.text = msg.Btnnameleft;
            }
            if (msg.Btnnamelright == string.Empty)
            {
                btnrightlablety0.text = RALREVANTextManager.Instance.GetByID("260005");
            }
            else
            {
                btnrightlablety0.text = msg.Btnnamelright;
            }
            _labletitle_ty0.text = msg.Title;
            if (msg.IsShowExitRt == true)
            {
                _exit_ty0.gameObject.SetActive(true);

                // With an ExitEvent, the exit button is rebound to ExitConfirm, which also runs
                // that event. Without one, the button closes through Exit and the owner's
                // exitAlert.
                if (msg.ExitEvent != null)
                {
                    exitClick = null;
                    exitClick += msg.ExitEvent;
                    EffectButtonEvent.SetButtonCallBack(_exit_ty0, false, ExitConfirm, false);
                    RALREVANInputMng.instance.Add(_exit_ty0, ExitConfirm);
                }
                else
                {
                    EffectButtonEvent.Get(_exit_ty0).SetTarget(_exit_ty0);
                    EffectButtonEvent.Get(_exit_ty0).SetPlayTweenFinishCallBackWithObj(Exit);
                    RALREVANInputMng.instance.Add(_exit_ty0, exitAlert);
                }
            }
            else
                _exit_ty0.gameObject.SetActive(false);

            // Same button rules as ShowMsgMiddle, but against cancerClick, leftClick and
            // rightClick, which the type2 and xieyi panels also use.
            if (msg.CenterEvent != null)
            {
                _btnCenterT0.gameObject.SetActive(true);
                setBtnCoror(_btnCenterT0, msg.Btncolorcenter);
                cancerClick = null;
                cancerClick += msg.CenterEvent;
                if (msg.IsShowExitRt == false)
                    RALREVANInputMng.instance.Stop("AlertMediator");
            }
            else
            {
                _btnCenterT0.gameObject.SetActive(false);
            }
            if (msg.LeftEvent != null)
            {
                _btnCenterT0.gameObject.SetActive(false);
                _btnLeftT0.SetActive(true);
                setBtnCoror(_btnLeftT0, msg.Btncolorleft);
                leftClick = null;
                leftClick += msg.LeftEvent;
                RALREVANInputMng.instance.Add(_btnLeftT0, LeftConfirm);
            }
            else
            {
                _btnLeftT0.gameObject.SetActive(false);
            }
            if (msg.RightEvent != null)
            {
                _btnCenterT0.gameObject.SetActive(false);
                _btnRightT0.gameObject.SetActive(true);
                setBtnCoror(_btnRightT0, msg.Btncolorright);
                rightClick = null;
                rightClick += msg.RightEvent;
            }
            else
            {
                _btnRightT0.gameObject.SetActive(false);
            }
            if (msg.CenterEvent == null && msg.LeftEvent == null && msg.RightEvent == null)
            {
                _btnCenterT0.gameObject.SetActive(true);
                cancerClick = null;
                cancerClick += msg.CenterEvent;
                if (msg.IsShowExitRt == false)
                    RALREVANInputMng.instance.Stop("AlertMediator");
            }

        }

        /// <summary>
        /// Per-frame poll for the middle alert, with the right caption label cached in
        /// rightBtnLabel on first use. A null provider just unsubscribes. Empty text auto-presses
        /// the right button with rightClickMiddle cleared first, so the caller's right callback
        /// does not run and only the panel closes. Any other text becomes the caption.
        /// </summary>
        private void RefreshAlertContent()
        {
            if (rightBtnLabel == null)
            {
                var _btnRightMiddle = _alertMiddle.transform.Find("btn_right");
                rightBtnLabel = _btnRightMiddle.Find("Sprite").GetComponent<UILabel>();
            }

            if (getRefreshText != null)
            {
                var text = getRefreshText();
                if (string.IsNullOrEmpty(text))
                {
                    rightClickMiddle = null;
                    var _btnRightMiddle = _alertMiddle.transform.Find("btn_right");
                    var _btnRightMiddleLable = _btnRightMiddle.Find("Sprite");
                    RightConfirmMiddleAlert(_btnRightMiddle.gameObject);
                    Main.updateEvent -= RefreshAlertContent;
                }
                else
                {
                    rightBtnLabel.text = text;
                }
            }
            else
            {
                Main.updateEvent -= RefreshAlertContent;
            }
        }

        /// <summary>
        /// 这是个带图片的alert
        /// </summary>
        /// <param name="msg">Message.</param>
        public void ShowMessageWithTexture(RALREVANAlertInfo msg)
        {
            // Uses the type2 panel under the plain AlertMediator key at depth 209. The message
            // text goes to the lableinfo label.
            SSWYUIMask.Instance.UnLock("AlertMediator");
            SSWYUIMask.Instance.Lock("AlertMediator", 209);
            _view.SetActive(true);
            _type2.gameObject.SetActive(true);
            UITexture _pic = _type2.Find("Label_msg").GetComponent<UITexture>();

            string textMsg = msg.Message;
            _labletitle_ty2.text = msg.Title;

            UILabel lableinfo = _type2.Find("lableinfo").GetComponent<UILabel>();
            lableinfo.text = textMsg;
            if (msg.Btnokname == string.Empty)
            {
                _btnoklable_ty2.text = RALREVANTextManager.Instance.GetByID("260005");
            }
            else
            {
                _btnoklable_ty2.text = msg.Btnokname;
            }
            if (msg.Btnnameleft == string.Empty)
            {
                btnleftlablety2.text = "放弃";
            }
            else
            {
                btnleftlablety2.text = msg.Btnnameleft;
            }
            if (msg.Btnnamelright == string.Empty)
            {
                btnrightlablety2.text = RALREVANTextManager.Instance.GetByID("260005");
            }
            else
            {
                btnrightlablety2.text = msg.Btnnamelright;
            }
            if (msg.CenterEvent != null)
            {
                _btnCenterT2.gameObject.SetActive(true);
                setBtnCoror(_btnCenterT2, msg.Btncolorcenter);
                cancerClick = null;
                cancerClick += msg.CenterEvent;
            }
            else
            {
                _btnCenterT2.gameObject.SetActive(false);
            }
            if (msg.LeftEvent != null)
            {
                _btnCenterT2.gameObject.SetActive(false);
                _btnLeftT2.gameObject.SetActive(true);
                setBtnCoror(_btnLeftT2, msg.Btncolorleft);
                leftClick = null;
                leftClick += msg.LeftEvent;
                RALREVANInputMng.instance.Add(_btnLeftT2, LeftConfirm);
            }
            else
            {
                _btnLeftT2.gameObject.SetActive(false);
            }
            if (msg.RightEvent != null)
            {
                _btnCenterT2.gameObject.SetActive(false);
                _btnRightT2.gameObject.SetActive(true);
                setBtnCoror(_btnRightT2, msg.Btncolorright);
                rightClick = null;
                rightClick += msg.RightEvent;
            }
            else
            {
                _btnRightT2.gameObject.SetActive(false);
            }
            // Unlike the other layouts, this branch never stops AlertMediator input. Instead it
            // registers the centre button with the input manager so the back key presses it.
            if (msg.CenterEvent == null && msg.LeftEvent == null && msg.RightEvent == null)
            {
                _btnCenterT2.gameObject.SetActive(true);
                // 添加了返回键方法
                RALREVANInputMng.instance.Add(_btnCenterT2, CenterConfirm);
            }
        }

        /// <summary>
        /// Uses the xieyi panel. Input under AlertMediator is stopped up front, so the alert can
        /// only be left through one of its buttons. Buttons without a callback are not hidden here
        /// and keep whatever active state they had.
        /// </summary>
        public void ShowLicenseAlert(RALREVANAlertInfo msg)
        {
            SSWYUIMask.Instance.UnLock("AlertMediator");
            SSWYUIMask.Instance.Lock("AlertMediator", 69);
            RALREVANInputMng.instance.Stop("AlertMediator");
            _view.SetActive(true);
            _type1.gameObject.SetActive(true);
            string textMsg = msg.Message;
            _labelMsg_ty1.text = textMsg;
            _labletitle_ty1.text = msg.Title;

            if (msg.Btnnameleft == string.Empty)
            {
                // The default captions here come from text entries 130018 and 130019, not from the
                // entries the other layouts use.
                _btnleftlablety1.text = RALREVANTextManager.Instance.GetByID("130018");
            }
            else
            {
                _btnleftlablety1.text = msg.Btnnameleft;
            }
            if (msg.Btnnamelright == string.Empty)
            {
                _btnrightlablety1.text = RALREVANTextManager.Instance.GetByID("130019");
            }
            else
            {
                _btnrightlablety1.text = msg.Btnnamelright;
            }
            if (msg.LeftEvent != null)
            {
                _btnLeftT1.gameObject.SetActive(true);
                setBtnCoror(_btnLeftT1, msg.Btncolorleft);
                leftClick = null;
                leftClick += msg.LeftEvent;
                RALREVANInputMng.instance.Add(_btnLeftT1, LeftConfirm);
            }
            if (msg.RightEvent != null)
            {
                _btnRightT1.gameObject.SetActive(true);
                setBtnCoror(_btnRightT1, msg.Btncolorright);
                rightClick = null;
                rightClick += msg.RightEvent;
            }
        }


        #endregion

        #region /提示窗口颜色代号转换方法

        /// <summary>
        /// Maps a colour code to the sprite on the button's child bg. -1 leaves the sprite as it
        /// is, 0 to 4 pick the green, blue, red, grey or yellow normal-state sprite, and any other
        /// value falls back to green. The Special item notice passes -1 to keep its own art.
        /// </summary>
        public static void setBtnCoror(GameObject sprite, int color)
        {
            switch (color)
            {
                case -1:
                    break;
                case 0:
                    sprite.transform.Find("bg").GetComponent<UISprite>().spriteName = "公用-主要操作按钮-绿色-正常";
                    break;
                case 1:
                    sprite.transform.Find("bg").GetComponent<UISprite>().spriteName = "公用-主要操作按钮-蓝色-正常";
                    break;
                case 2:
                    sprite.transform.Find("bg").GetComponent<UISprite>().spriteName = "公用-主要操作按钮-红色-正常";
                    break;
                case 3:
                    sprite.transform.Find("bg").GetComponent<UISprite>().spriteName = "公用-主要操作按钮-灰色-正常";
                    break;
                case 4:
                    sprite.transform.Find("bg").GetComponent<UISprite>().spriteName = "公用-主要操作按钮-黄色-正常";
                    break;
                default:
                    sprite.transform.Find("bg").GetComponent<UISprite>().spriteName = "公用-主要操作按钮-绿色-正常";
                    break;
            }
        }
        #endregion

        #region newView

        #region 等级不足，登录房间失败，显示遮罩和充值框

        //显示倒计时
        private void StartTime()
        {
            // Records the start time for RefreshTime and subscribes it to the frame update.
            // RefreshTime unsubscribes itself once the wait is over.
            _lastSendTime = Time.time;
            Main.updateEvent += RefreshTime;
        }

        /// <summary>
        /// Each frame, greys the relief button, turns off its breathing effect and shows the
        /// seconds left as text 110032 followed by (N秒). Time left is _lastSendTime + Waittime -
        /// Time.time, truncated: with Waittime 60 and 15.4 s elapsed, the label shows 44. The check
        /// after the decrement fires once less than 1 s remains (truncation gives 0, then -1). It
        /// then restores the green sprite, spacing, breathing effect and collider and unsubscribes.
        /// </summary>
        private void RefreshTime()
        {
            GameObject _btnGet = _loginRoomFailAlert.transform.Find("Protection/Bindingphone/btnGet").gameObject;
            ButtonEvent.Get(_btnGet).ToggleHuXiEffect(false);
            _btnGet.transform.Find("bg").GetComponent<UISprite>().spriteName = "灰钮";

            var lable = _loginRoomFailAlert.transform.Find("Protection/Bindingphone/btnGet/Label").GetComponent<UILabel>();
            lable.gameObject.SetActive(true);
            lable.spacingX = 0;
            // The proxy is fetched every frame, so Waittime is always read fresh.
            var proxy = GameFacade.Instance.RetrieveProxy("AlertProxy") as RALREVANAlertPController;
            float curtime = (_lastSendTime + proxy.Waittime) - Time.time;
            currentime = (int)curtime;
            string textMsg = RALREVANTextManager.Instance.GetByID("110032");
            lable.text = textMsg + "(" + currentime + "秒)";
            currentime--;
            if (currentime < 0)
            {
                ButtonEvent.Get(_btnGet).ToggleHuXiEffect(true);
                lable.text = RALREVANTextManager.Instance.GetByID("110032");
                lable.spacingX = 5;
                _btnGet.transform.Find("bg").GetComponent<UISprite>().spriteName = "绿钮";
                _btnGet.GetComponent<Collider>().enabled = true;
                currentime = 0;
                Main.updateEvent -= RefreshTime;
            }
        }

        /// <summary>
        /// Builds the room-entry failure panel. All sub-panels are hidden first; then the bottom
        /// recharge strip is filled from the recommended recharge item, the buttons are bound, and
        /// one body is chosen. With isActive, an activity image is downloaded and the panel stays
        /// hidden until it loads. Otherwise a grade-0 room offers relief money or phone binding,
        /// and any other room shows the nobean body.
        /// </summary>
        public void ShowLoginRoomFailAlert(RALREVANAlertEventInfo ainfo, GameRoom groom, RALREVANPlayerPController poxy, bool isActive)
        {

            RALREVANAlertPController proxy = GameFacade.Instance.RetrieveProxy("AlertProxy") as RALREVANAlertPController;
            SSWYUIMask.Instance.UnLock("AlertMediator");
            SSWYUIMask.Instance.Lock("AlertMediator", 69);
            _view.gameObject.SetActive(true);

            _loginRoomFailAlert.gameObject.SetActive(true);
            var _active = _loginRoomFailAlert.transform.Find("active").gameObject;
            _active.SetActive(false);
            var _Protection = _loginRoomFailAlert.transform.Find("Protection").gameObject;
            _Protection.SetActive(false);
            var _noProtection = _loginRoomFailAlert.transform.Find("noProtection").gameObject;
            _noProtection.SetActive(false);
            var _noProtectionNobinding = _loginRoomFailAlert.transform.Find("noProtectionNobinding").gameObject;
            _noProtectionNobinding.SetActive(false);
            var _down = _loginRoomFailAlert.transform.Find("down").gameObject;
            _down.SetActive(false);
            var _iosdown = _loginRoomFailAlert.transform.Find("iosdown").gameObject;
            _iosdown.SetActive(false);
            var _nobean = _loginRoomFailAlert.transform.Find("nobean").gameObject;
            _nobean.SetActive(false);

            //下面按钮

            UILabel titleLable = _loginRoomFailAlert.Find("Label_title").GetComponent<UILabel>();
            GameObject _btnGetJiujijin_Bdphone = _Protection.transform.Find("Bindingphone/btnGet").gameObject;
            GameObject _btnToBindgPone_Unbindg = _Protection.transform.Find("UnBindingphone/btnTobinding").gameObject;
            GameObject _btnToBindgPone_noneJiuji = _noProtectionNobinding.transform.Find("btnToBindding").gameObject;
            GameObject _down_active = _down.transform.Find("active").gameObject;
            GameObject _down_noactive = _down.transform.Find("noactive").gameObject;
            _down_noactive.SetActive(false);
            _down_active.SetActive(false);

            UILabel lableRuchanginfo = _loginRoomFailAlert.Find("nobean/lableRuchanginfo").GetComponent<UILabel>();

            // The recommended item is looked up by index in a copy of the global recharge list. A
            // negative index, or an empty or null list, leaves only the noactive strip.
            if (RechargeItemList.rechargeItemList != null && RechargeItemList.rechargeItemList.Count > 0)
            {
                var rlist = new List<RechargeItem>();
                foreach (RechargeItem ml in RechargeItemList.rechargeItemList)
                {
                    rlist.Add(ml);
                }

                int num = -1;
                int index = RechargeItemList.GetCurRecommendIndex(num);
                if (index >= 0)
                {
                    RechargeItem recommendItem = rlist[index];
                    _down_active.SetActive(true);
                    // TarnsFormNum shortens the coin amounts. The offer text receives, in order,
                    // the pay value, the paid-plus-bonus amount, the pay value again and the base
                    // amount.
                    string textMsg01 = RALREVANTextManager.Instance.GetByID("110042", recommendItem.pay_value.ToString(), TarnsFormNum(recommendItem.get_money + recommendItem.send_money), recommendItem.pay_value.ToString(), TarnsFormNum(recommendItem.get_money));
                    _down_active.transform.Find("tips").GetComponent<UILabel>().text = textMsg01;
                    _down_active.transform.Find("cztips").GetComponent<UILabel>().text = RALREVANTextManager.Instance.GetByID("110033", recommendItem.pay_value.ToString());
                    _down_active.transform.Find("zsLabel").GetComponent<UILabel>().text = RALREVANTextManager.Instance.GetByID("110005", TarnsFormNum(recommendItem.send_money));

                    // On iOS, the separate iosdown strip replaces the regular down strip and gets
                    // its own caption. Otherwise down is shown with the active content set above.
                    if (RechargeItemList.Is_IOS_Cz)
                    {
                        _iosdown.SetActive(true);
                        _down.SetActive(false);
                        _iosdown.transform.Find("active/cztips").GetComponent<UILabel>().text = RALREVANTextManager.Instance.GetByID("110077", recommendItem.pay_value.ToString(), recommendItem.get_money.ToString());
                    }
                    else
                    {
                        _iosdown.SetActive(false);
                        _down.SetActive(true);
                    }
                }
                else
                {
                    _down.SetActive(true);
                    _down_noactive.SetActive(true);
                    _down_active.SetActive(false);
                }
            }
            else
            {
                _down.SetActive(true);
                _down_noactive.SetActive(true);
                _down_active.SetActive(false);
            }
            ButtonEvent btnCz = ButtonEvent.Get(_btnToCz);
            btnCz.SetPlayTweenFinishCallBackWithObj(OnClickToCz);

            ButtonEvent _iosbtnCz = ButtonEvent.Get(_iosdown.transform.Find("btn_right").gameObject);
            _iosbtnCz.SetPlayTweenFinishCallBackWithObj(OnClickToCz);


            ButtonEvent btnGetJiujiJin = ButtonEvent.Get(_btnGetJiujijin_Bdphone);
            btnGetJiujiJin.SetPlayTweenFinishCallBackWithObj(OnClickGetJiujiJin);


            ButtonEvent btnBindphone = ButtonEvent.Get(_btnToBindgPone_Unbindg);
            btnBindphone.ToggleHuXiEffect(true);
            btnBindphone.SetPlayTweenFinishCallBackWithObj(OnclickToBinding);

            EffectButtonEvent.Get(_btnCloseLoginRoomFailAlert).SetTarget(_btnCloseLoginRoomFailAlert);
            EffectButtonEvent.Get(_btnCloseLoginRoomFailAlert).SetPlayTweenFinishCallBackWithObj(ExitLoginFailAlert);
            EffectButtonEvent.Get(_btnCloseLoginRoomFailAlert).IsPressTruePlaySound = false;

            EffectButtonEvent _btnRzBindphoneNojiuji = EffectButtonEvent.Get(_btnToBindgPone_noneJiuji);
            _btnRzBindphoneNojiuji.SetTarget(_btnToBindgPone_noneJiuji, _btnToBindgPone_noneJiuji);
            _btnRzBindphoneNojiuji.ToggleHuXiEffect(true);
            _btnRzBindphoneNojiuji.SetPlayTweenFinishCallBackWithObj(OnclickToBinding);

            // Registers the close button with the input manager and restarts input both globally
            // and under the AlertMediator key, in case an earlier alert stopped it.
            RALREVANInputMng.instance.Add(_btnCloseLoginRoomFailAlert, exitLoginRoomFailAlert);
            RALREVANInputMng.instance.Start();
            RALREVANInputMng.instance.Start("AlertMediator");



            // Activity mode swaps the AlertMediator lock for the higher LockDepth lock plus a
            // loading indicator, and hides the whole panel. LoadCzActivePicFinish shows it again
            // only if the image loaded.
            if (isActive == true)
            {
                SSWYUIMask.Instance.UnLock("AlertMediator");
                SSWYUIMask.Instance.Lock("ShowLoginRoomFailAlert", MaskDepthEnum.LockDepth);
                SSWYUILoading.Instance.Show("ShowLoginRoomFailAlert");
                SSWYUILoading.Instance.ShowLoadWebTextureProgress();
                _active.SetActive(false);

                _loginRoomFailAlert.gameObject.SetActive(false);
                GameObject _icon = _loginRoomFailAlert.transform.Find("active/icon").gameObject;
                if (ainfo != null && !string.IsNullOrEmpty(ainfo.Sparam))
                {
                    // Sparam is read as name_version: with abc_3, the image path ends in
                    // /hall_img/cz/abc.png and 3 is passed to the loader as the version. int.Parse
                    // throws if the second part is missing or not a number.
                    string[] s_param = ainfo.Sparam.Split(new char[] { '_' });
                    RALREVANLoadWebTexture.Instance.LoadTexture2D(_icon, RALREVANEntry.getIconPath + "/hall_img/cz/" + s_param[0] + ".png", int.Parse(s_param[1]), LoadCzActivePicFinish);
                }
                else
                {
                    // Without Sparam the load counts as failed, so the masks are released and the
                    // panel stays hidden.
                    LoadCzActivePicFinish(0);
                }
                titleLable.text = RALREVANTextManager.Instance.GetByID("110038");
            }
            else
            {
                titleLable.text = RALREVANTextManager.Instance.GetByID("110036");
                if (groom != null && groom.room_grade == 0)
                {
                    // Relief money is offered only in grade-0 rooms, and only when the proxy
                    // allows it and Almsmoney is positive. A non-zero Waittime disables the
                    // button's collider and starts the countdown that re-enables it.
                    if (proxy.IsCanGetJiuJiJin(groom) && proxy.Almsmoney > 0)//登录失败，领取救济金
                    {
                        _Protection.SetActive(true);
                        _Protection.transform.Find("UnBindingphone").gameObject.SetActive(false);
                        _Protection.transform.Find("Bindingphone").gameObject.SetActive(true);

                        _Protection.transform.Find("Bindingphone/getcount").GetComponent<UILabel>().text = RALREVANTextManager.Instance.GetByID("110065", proxy.Almsmoney.ToString());
                        UISprite uiSpriteBg = _btnGetJiujijin_Bdphone.GetComponent<UISprite>();
                        var guiLable = _Protection.transform.Find("Bindingphone/btnGet/Label").GetComponent<UILabel>();
                        guiLable.text = RALREVANTextManager.Instance.GetByID("110032");
                        _Protection.transform.Find("tips").GetComponent<UILabel>().text = RALREVANTextManager.Instance.GetByID("110031");
                        if (proxy.Waittime == 0)
                            _btnGetJiujijin_Bdphone.GetComponent<Collider>().enabled = true;
                        else
                        {
                            _btnGetJiujijin_Bdphone.GetComponent<Collider>().enabled = false;
                            StartTime();
                        }
                        titleLable.text = RALREVANTextManager.Instance.GetByID("110030");
                        // Players without a bound phone see both blocks, so the relief block moves
                        // up to y 21 to make room for the binding prompt. Bound players get the
                        // relief block at y -10.
                        if (poxy.MyInfo.IsBindingPhone == false)
                        {
                            _Protection.transform.Find("Bindingphone").transform.localPosition = new Vector3(0, 21, 0);
                            _Protection.transform.Find("UnBindingphone").gameObject.SetActive(true);
                            _Protection.transform.Find("UnBindingphone/getcount").GetComponent<UILabel>().text = RALREVANTextManager.Instance.GetByID("110070") + " " + RALREVANTextManager.Instance.GetByID("110071");
                            _btnToBindgPone_Unbindg.transform.Find("Label").GetComponent<UILabel>().text = RALREVANTextManager.Instance.GetByID("110068");
                        }
                        else
                        {
                            _Protection.transform.Find("Bindingphone").transform.localPosition = new Vector3(0, -10, 0);
                        }

                    }
                    else if (poxy.MyInfo.IsBindingPhone == false)
                    {
                        titleLable.text = RALREVANTextManager.Instance.GetByID("110030");
                        _noProtection.SetActive(false);
                        _noProtectionNobinding.SetActive(true);
                        _noProtectionNobinding.transform.Find("btnToBindding/Label").GetComponent<UILabel>().text = RALREVANTextManager.Instance.GetByID("110068");
                        _noProtectionNobinding.transform.Find("count").GetComponent<UILabel>().text = RALREVANTextManager.Instance.GetByID("110070");
                        _noProtectionNobinding.transform.Find("tipslable").GetComponent<UILabel>().text = RALREVANTextManager.Instance.GetByID("110071");

                    }
                    else
                    {
                        titleLable.text = RALREVANTextManager.Instance.GetByID("110036");
                        _noProtection.SetActive(true);
                        _noProtectionNobinding.SetActive(false);
                    }
                }
                else
                {
                    _nobean.SetActive(true);

                    // Stext replaces the default nobean info text unless it is empty or the
                    // placeholder "-".
                    if (ainfo != null && !ainfo.Stext.Equals("-") && !ainfo.Stext.Equals(string.Empty))
                    {
                        lableRuchanginfo.text = ainfo.Stext;
                    }
                }
            }
        }

        void OnclickToBinding(GameObject go)
        {
            if (go != null)
                nobeanToSetMoble(go);
        }

        /// <summary>
        /// Only result 1 counts as success: the loading lock is swapped back to the AlertMediator
        /// lock at depth 69, and the panel and its active body are shown. Any other value releases
        /// both locks and leaves the panel hidden.
        /// </summary>
        void LoadCzActivePicFinish(int result)
        {
            if (result == 1)
            {
                SSWYUIMask.Instance.UnLock("ShowLoginRoomFailAlert");
                SSWYUILoading.Instance.Hide("ShowLoginRoomFailAlert");
                SSWYUIMask.Instance.Lock("AlertMediator", 69);
                _loginRoomFailAlert.gameObject.SetActive(true);
                _loginRoomFailAlert.transform.Find("active").gameObject.SetActive(true);
            }
            else
            {
                SSWYUIMask.Instance.UnLock("ShowLoginRoomFailAlert");
                SSWYUILoading.Instance.Hide("ShowLoginRoomFailAlert");
                SSWYUIMask.Instance.UnLock("AlertMediator");
            }
        }

        void OnClickGetJiujiJin(GameObject go)
        {
            if (go != null)
                getJIujijin(go);
        }

        /// <summary>
        /// 转化为万
        /// </summary>
        /// <returns>The form number.</returns>
        /// <param name="var">Argument.</param>
        string TarnsFormNum(double var)
        {
            // Length is measured on the value's default string form, so a sign or decimal point
            // counts toward it. Under five characters the value is returned unchanged. 12345 has
            // five, so it becomes 1.2345 followed by text 260003. Nine or more characters are
            // divided by 10000 the same way and followed by text 260004.
            var str = var.ToString();
            int len = str.Length;

            if (len < 5)
            {
                return var.ToString();
            }
            else if (len >= 5 && len < 9)
            {
                double a = (double)var / 10000;
                return a.ToString() + RALREVANTextManager.Instance.GetByID("260003");
            }
            else
            {
                double a = (double)var / 10000;
                return a.ToString() + RALREVANTextManager.Instance.GetByID("260004");
            }
        }

        void OnClickToCz(GameObject go)
        {
            if (go != null)
                btnCzForSelt(go);
        }

        /// <summary>
        /// Only notifies the owner; closing the panel and its mask is left to
        /// exitLoginRoomFailAlert.
        /// </summary>
        void ExitLoginFailAlert(GameObject go)
        {
            if (go != null)
            {
                exitLoginRoomFailAlert(go);
            }
        }
        #endregion

        #region 投票界面

        /// <summary>
        /// 投票页面.id
        /// </summary>
        /// <returns>The vote identifier.</returns>
        /// <param name="id">Identifier.</param>
        string getVoteNameById(int id)
        {
            //根据id 返回要选择的 是那个类型
            string text = RALREVANTextManager.Instance.GetByID("260001");
            // Ids 0 to 3 map to text entries 260001, 260009, 260010 and 260011. Any other id keeps
            // the 260001 text set before the switch.
            switch (id)
            {
                case 0:
                    text = RALREVANTextManager.Instance.GetByID("260001");
                    break;
                case 1:
                    text = RALREVANTextManager.Instance.GetByID("260009");
                    break;
                case 2:
                    text = RALREVANTextManager.Instance.GetByID("260010");
                    break;
                case 3:
                    text = RALREVANTextManager.Instance.GetByID("260011");
                    break;
                default:
                    break;
            }
            return text;
        }

        #endregion

        /// <summary>
        /// While false, ShowAutoTweenAlert returns at once. SetTweenAlertState sets this flag.
        /// </summary>
        bool isShowAutoTweenAlert = true;
        public Action AlertTimeOverCall;

        /// <summary>
        /// In both states the proxy's queued banner messages are discarded. Turning banners off
        /// also hides the current banner and resets its position.
        /// </summary>
        public void SetTweenAlertState(bool state)
        {
            isShowAutoTweenAlert = state;
            if (isShowAutoTweenAlert == false)
            {
                HideAutoTweenAlertImmediate();
            }
            else
            {
                var proxy = GameFacade.Instance.RetrieveProxy("AlertProxy") as RALREVANAlertPController;
                proxy.listTweenInfo.Clear();
            }
        }

        /// <summary>
        /// Shows the head of the proxy's banner queue, which must be non-empty. The banner snaps to
        /// y 90 and slides to y -30 over 0.5 s. WaitForSecond then handles the return and the
        /// dequeue. curDut is WaitDut plus the 0.5 s slide-in, measured from startTime.
        /// </summary>
        public void ShowAutoTweenAlert()
        {

            if (!isShowAutoTweenAlert)
                return;
            var proxy = GameFacade.Instance.RetrieveProxy("AlertProxy") as RALREVANAlertPController;
            RALREVANAlertTweenInfo tinfo = proxy.listTweenInfo[0];
            _view.gameObject.SetActive(true);
            _mTweenalert.gameObject.SetActive(true);
            _moveAlert.localPosition = new Vector3(0, 90, 0);
            _mTweenalert.transform.Find("anchor/tween/Sprite/text").GetComponent<UILabel>().text = tinfo.Msg;
            // UPDATE and BroadCast messages each get their own header sprite; other types keep the
            // current one.
            if (tinfo.Mtype == MsgType.UPDATE)
            {
                _mTweenalert.transform.Find("anchor/tween/Sprite").GetComponent<UISprite>().spriteName = "正在更新游戏，请不要退出";
            }
            else if (tinfo.Mtype == MsgType.BroadCast)
            {
                _mTweenalert.transform.Find("anchor/tween/Sprite").GetComponent<UISprite>().spriteName = "系统提示";
            }
            TweenPosition.Begin(_moveAlert.gameObject, 0.5f, new Vector3(0, -30, 0));
            curDut = tinfo.WaitDut + 0.5f;
            startTime = Time.time;
            isback = false;
            // Clears any stop request left from an earlier banner, so this banner is not dropped
            // on its first frame.
            proxy.isStopTweenAlert = false;
            Main.updateEvent -= WaitForSecond;
            Main.updateEvent += WaitForSecond;
        }

        /// <summary>
        /// Per-frame timer for the auto banner. With WaitDut 3, curDut is 3.5: the slide back
        /// starts 3.5 s after startTime, and at 4.0 s the banner is hidden, removed from the queue
        /// and the handler unsubscribes. A stop request from HideCurAlertTween jumps straight to
        /// that last step. If the banner transform is gone, the handler only unsubscribes.
        /// </summary>
        void WaitForSecond()
        {
            if (_moveAlert == null)
            {
                Main.updateEvent -= WaitForSecond;
                return;
            }
            if (curDut + startTime < Time.time && isback == false)
            {
                TweenPosition.Begin(_moveAlert.gameObject, 0.5f, new Vector3(0, 90, 0));
                isback = true;
            }
            if (aproxy.isStopTweenAlert || Time.time > curDut + startTime + 0.5f)
            {
                Main.updateEvent -= WaitForSecond;
                aproxy.isStopTweenAlert = false;
                _mTweenalert.gameObject.SetActive(false);
                aproxy.DeleltOneMsgFromQueueAlert();
            }
        }

        /// <summary>
        /// Hides the banner at once and sets the proxy's stop flag, so the running WaitForSecond
        /// dequeues the message on its next frame.
        /// </summary>
        public void HideCurAlertTween()
        {
            aproxy.isStopTweenAlert = true;
            _moveAlert.localPosition = new Vector3(0, 90, 0);
            _mTweenalert.gameObject.SetActive(false);


        }

        /// <summary>
        /// Unlike HideCurAlertTween, this empties the whole queue and leaves the stop flag alone.
        /// </summary>
        public void HideAutoTweenAlertImmediate()
        {
            var proxy = GameFacade.Instance.RetrieveProxy("AlertProxy") as RALREVANAlertPController;
            proxy.listTweenInfo.Clear();
            _mTweenalert.gameObject.SetActive(false);
            _moveAlert.localPosition = new Vector3(0, 90, 0);
        }

        /// <summary>
        /// Opens or closes the banner on request, outside the queue. Positions are compared
        /// exactly, so opening acts only when the banner rests at y 90, and closing slides it out
        /// only when it rests at y -30. A close that arrives mid-slide waits 1 s in WaitForBack and
        /// then slides out from -30.
        /// </summary>
        public void ShowManualTweenAlert(RALREVANAlertTweenInfo tinfo)
        {
            _view.gameObject.SetActive(true);
            _moveAlert.transform.Find("Sprite/text").GetComponent<UILabel>().text = tinfo.Msg;
            if (tinfo.Isopen == true)
            {
                Vector3 posv = _moveAlert.transform.localPosition;
                if (posv.y == 90)
                {
                    _mTweenalert.gameObject.SetActive(true);
                    _moveAlert.transform.localPosition = new Vector3(0, 90, 0);
                    TweenPosition.Begin(_moveAlert.gameObject, 0.5f, new Vector3(0, -30, 0));
                }
            }
            else
            {
                Vector3 posv = _moveAlert.transform.localPosition;
                if (posv.y == -30)
                {
                    _mTweenalert.gameObject.SetActive(true);
                    _moveAlert.transform.localPosition = new Vector3(0, -30, 0);
                    TweenPosition.Begin(_moveAlert.gameObject, 0.5f, new Vector3(0, 90, 0));
                    Main.instance.StartCoroutine(WaitForHide(0.5f, 90));
                }
                else
                {
                    posv = _moveAlert.transform.localPosition;
                    if (posv.y < 90)
                    {
                        Main.instance.StartCoroutine(WaitForBack(1.0f));
                    }
                }
            }
        }

        /// <summary>
        /// 等待后返回.
        /// </summary>
        IEnumerator WaitForBack(float delayTime)
        {
            // After the delay the banner is snapped to -30, wherever the earlier tween left it. It
            // then slides to 90 and WaitForHide hides it.
            yield return new WaitForSeconds(delayTime);
            _mTweenalert.gameObject.SetActive(true);
            _moveAlert.transform.localPosition = new Vector3(0, -30, 0);
            TweenPosition.Begin(_moveAlert.gameObject, 0.5f, new Vector3(0, 90, 0));
            Main.instance.StartCoroutine(WaitForHide(0.5f, 90));
        }

        /// <summary>
        /// Waits for the slide-out to finish, then pins the banner at y and deactivates it.
        /// </summary>
        IEnumerator WaitForHide(float dut, float y)
        {
            yield return new WaitForSeconds(dut);
            _moveAlert.transform.localPosition = new Vector3(0, y, 0);
            _mTweenalert.gameObject.SetActive(false);
        }

        /// <summary>
        /// 获取喜从天降里面的物品
        /// </summary>
        /// <param name="award">Award.</param>
        public void PlayGetCrabEffect(RALREVANAward award)
        {

            //特效动画禁用GUI层点击事件
            RALREVANInputMng.instance.Stop("PlayGetCrabEffect");
            //更新奖励
            UpdateRward(award);
            //播放动画
            Main.instance.StartCoroutine(WaitEffect(award));
            Main.instance.StartCoroutine(PlayLuckBoxSound());
            // The callback is stored after the coroutine starts, but still in time: WaitEffect
            // runs synchronously only up to its first yield and reads
            // carbAnimationCompleteCallBack after the animation wait.
            carbAnimationCompleteCallBack = null;
            carbAnimationCompleteCallBack = award.getAwardCallBack;
        }

        IEnumerator PlayLuckBoxSound()
        {
            // Plays two sounds 0.01 s apart. The ids are kept as strings and parsed to uint on
            // each call.
            string soundid = "049000100";
            RALREVANAudioClipManager.Instance.PlaySoundStart(uint.Parse(soundid), false);
            yield return new WaitForSeconds(0.01f);
            soundid = "049000101";
            RALREVANAudioClipManager.Instance.PlaySoundStart(uint.Parse(soundid), false);
        }

        /// <summary>
        /// 根据不同类型的奖励showicon
        /// </summary>
        /// <returns>The icon.</returns>
        /// <param name="award">Award.</param>
        IEnumerator WaitEffect(RALREVANAward award)
        {
            // Shows the chest with only the particle child that matches the award type; unknown
            // types show no particle. B tickets and dizmondBox share the lpB particle.
            _luckyBoxeffectParent.SetActive(true);
            _luckyBoxeffectParent.transform.Find("chest/chest_ui_1").gameObject.SetActive(true);

            // IsShowCorlor sets the backdrop alpha: 200 dims the screen, while 1 leaves the
            // backdrop nearly transparent.
            if (award.IsShowCorlor == true)
                _luckyBoxeffectParent.transform.Find("mask/BG").GetComponent<UISprite>().color = new Color32(255, 255, 255, 200);
            else
                _luckyBoxeffectParent.transform.Find("mask/BG").GetComponent<UISprite>().color = new Color32(255, 255, 255, 1);
            var crab = _luckyBoxeffectParent.transform.Find("chest/chest_ui_1/Reward_partical/PX");
            crab.gameObject.SetActive(false);
            var coin = _luckyBoxeffectParent.transform.Find("chest/chest_ui_1/Reward_partical/coin");
            coin.gameObject.SetActive(false);
            var ticket = _luckyBoxeffectParent.transform.Find("chest/chest_ui_1/Reward_partical/bsq");
            ticket.gameObject.SetActive(false);
            var cupA = _luckyBoxeffectParent.transform.Find("chest/chest_ui_1/Reward_partical/lpA");
            cupA.gameObject.SetActive(false);
            var cupB = _luckyBoxeffectParent.transform.Find("chest/chest_ui_1/Reward_partical/lpB");
            cupB.gameObject.SetActive(false);
            var _diamond = _luckyBoxeffectParent.transform.Find("chest/chest_ui_1/Reward_partical/diamond");
            _diamond.gameObject.SetActive(false);
            var red_diamond = _luckyBoxeffectParent.transform.Find("chest/chest_ui_1/Reward_partical/red_diamond");
            red_diamond.gameObject.SetActive(false);
            switch ((AwardKinds)award.AwardType)
            {
                case AwardKinds.crab:   //螃蟹
                    crab.gameObject.SetActive(true);
                    break;
                case AwardKinds.coin:   //荣誉币
                    coin.gameObject.SetActive(true);
                    break;
                case AwardKinds.bisaijuan: //话费券
                    ticket.gameObject.SetActive(true);
                    break;
                case AwardKinds.challengA: //A卷
                    cupA.gameObject.SetActive(true);
                    break;
                case AwardKinds.challebgB://B卷
                case AwardKinds.dizmondBox://钻头
                    cupB.gameObject.SetActive(true);
                    break;
                case AwardKinds.dizmond: //钻石
                    _diamond.gameObject.SetActive(true);
                    break;
                case AwardKinds.red_diamond: //红钻
                    red_diamond.gameObject.SetActive(true);
                    break;
                default:
                    break;
            }

            // Waiting one frame lets the Animator enter its state before its length is read. If
            // that read throws, the wait is zero and the effect closes at once.
            yield return 0;
            float animlength = 0.0f;
            try
            {
                animlength = _luckyBoxeffectParent.transform.Find("chest/chest_ui_1").GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).length;
            }
            catch (Exception)
            {
            }
            yield return new WaitForSeconds(animlength);
            // Input paused by PlayGetCrabEffect resumes before the callback runs, so the callback
            // can open further UI.
            RALREVANInputMng.instance.Start("PlayGetCrabEffect");
            try
            {
                if (carbAnimationCompleteCallBack != null)
                {
                    carbAnimationCompleteCallBack();
                    carbAnimationCompleteCallBack = null;
                }
                _luckyBoxeffectParent.SetActive(false);
                _luckyBoxeffectParent.transform.Find("chest/chest_ui").gameObject.SetActive(false);
            }
            catch
            {

            }
        }

        /// <summary>
        /// 更新螃蟹数量
        /// </summary>
        private void UpdateRward(RALREVANAward award)
        {
            // Picks the reward icon the same way WaitEffect picks the particle, then writes the
            // count. Counts of 1000 or more use the 0,000 format, so 12345 reads x12,345 with the
            // current culture's group separator, while 999 reads x999.
            string count = string.Empty;
            var crab = _luckyBoxeffectParent.transform.Find("chest/chest_ui_1/Reward/pangxie");
            crab.gameObject.SetActive(false);
            var coin = _luckyBoxeffectParent.transform.Find("chest/chest_ui_1/Reward/coin");
            coin.gameObject.SetActive(false);
            var ticket = _luckyBoxeffectParent.transform.Find("chest/chest_ui_1/Reward/bisaiquan");
            ticket.gameObject.SetActive(false);
            var count_t = _luckyBoxeffectParent.transform.Find("chest/chest_ui_1/Reward/count");
            var cupA = _luckyBoxeffectParent.transform.Find("chest/chest_ui_1/Reward/lpA");
            cupA.gameObject.SetActive(false);
            var cupB = _luckyBoxeffectParent.transform.Find("chest/chest_ui_1/Reward/lpB");
            cupB.gameObject.SetActive(false);
            var diamond = _luckyBoxeffectParent.transform.Find("chest/chest_ui_1/Reward/diamond");
            diamond.gameObject.SetActive(false);
            var red_diamond = _luckyBoxeffectParent.transform.Find("chest/chest_ui_1/Reward/red_diamond");
            red_diamond.gameObject.SetActive(false);

            switch ((AwardKinds)award.AwardType)
            {
                case AwardKinds.crab:
                    crab.gameObject.SetActive(true);
                    break;
                case AwardKinds.coin:
                    coin.gameObject.SetActive(true);
                    break;
                case AwardKinds.bisaijuan:
                    ticket.gameObject.SetActive(true);
                    break;
                case AwardKinds.challengA:
                    cupA.gameObject.SetActive(true);
                    break;
                case AwardKinds.challebgB:
                case AwardKinds.dizmondBox:
                    cupB.gameObject.SetActive(true);
                    break;
                case AwardKinds.dizmond:
                    diamond.gameObject.SetActive(true);
                    break;
                case AwardKinds.red_diamond:
                    red_diamond.gameObject.SetActive(true);
                    break;
                default:
                    break;
            }
            //设置奖品数量
            if (award.Count >= 1000)
                count = "x" + award.Count.ToString("0,000");
            else
                count = "x" + award.Count;
            // If the count node has no label, the exception is swallowed and the count is left
            // unwritten.
            try
            {
                count_t.GetComponent<UILabel>().text = count;
            }
            catch { }
        }

        /// <summary>
        /// 点击关闭，关闭动画窗口.
        /// </summary>

        public void HideGetCrabEffect()
        {
            // Closes the effect without running carbAnimationCompleteCallBack. A WaitEffect that
            // is still running will call it when its wait ends.
            _luckyBoxeffectParent.SetActive(false);
            _luckyBoxeffectParent.transform.Find("chest/chest_ui_1").gameObject.SetActive(false);
        }

        #region 退出当前alert
        /// <summary>
        /// Deactivates every direct child of the root, including the settlement and special panels.
        /// It then clears the four text-alert mask keys and restarts input under AlertMediator.
        /// </summary>
        public void ExitAllAlert()
        {
            if (_view != null)
            {
                foreach (Transform child in _view.transform)
                {
                    child.gameObject.SetActive(false);
                }
            }
            UnLockAllAlertMask();
        }

        private void UnLockAllAlertMask()
        {
            SSWYUIMask.Instance.UnLock("AlertMediator");
            SSWYUIMask.Instance.UnLock("AlertMediatorSHOW_MESSAGE");
            SSWYUIMask.Instance.UnLock("AlertMediatorSHOW_MESSAGE_MIDDLE");
            SSWYUIMask.Instance.UnLock("AlertMediatorSHOW_MESSAGE_PUBLIC");
            RALREVANInputMng.instance.Start("AlertMediator");
        }

        #region 信息提示

        /// <summary>
        /// Closes type0 without running any button callback and without restarting input.
        /// </summary>
        public void ExitAlertType0()
        {
            if (_view == null)
                return;

            _type0.gameObject.SetActive(false);
            SSWYUIMask.Instance.UnLock("AlertMediatorSHOW_MESSAGE");

        }

        #endregion

        #region 底部提示框.
        /// <summary>
        /// The mask key is released even when the view was never built, so callers can use this as
        /// unconditional cleanup.
        /// </summary>
        public void ExitAlertPublic()
        {
            if (_view != null)
            {
                _alertBase.gameObject.SetActive(false);
            }
            SSWYUIMask.Instance.UnLock("AlertMediatorSHOW_MESSAGE_PUBLIC");

        }
        #endregion
        #endregion

        #region 公告图片提示
        /// <summary>
        /// Shows the special item.
        /// </summary>
        /// <param name="msg">Message.</param>
        /// <param name="ainfo">Alert event info.</param>
        /// <param name="isFriendTable">Is friend table.</param>
        public void ShowSpecialItem(RALREVANAlertInfo msg, RALREVANAlertEventInfo ainfo, bool isFriendTable)
        {
            // Nothing is shown without Sparam, though the AlertMediator lock is still released.
            // The panel stays hidden behind a LockDepth mask and a loading indicator until
            // LoadPicFinish reports on the image.
            SSWYUIMask.Instance.UnLock("AlertMediator");
            if (!string.IsNullOrEmpty(ainfo.Sparam))
            {
                // For a friend table, the first Sparam part is passed unchanged as the image
                // source, and the version comes from server config. Otherwise it names a .jpg
                // under /hall_img/popgoods/ and the second part is parsed as the version; for
                // example, ad_5 loads ad.jpg with version 5.
                string[] s_param = ainfo.Sparam.Split(new char[] { '_' });
                GameObject _icon = _SpecialItemAlert.Find("active/icon").gameObject;
                SSWYUIMask.Instance.Lock("AlertShowSpecialItem", MaskDepthEnum.LockDepth);
                SSWYUILoading.Instance.Show("AlertShowSpecialItem");
                SSWYUILoading.Instance.ShowLoadWebTextureProgress();
                if (isFriendTable)
                {
                    RALREVANLoadWebTexture.Instance.LoadTextureSpecialItem(_icon, s_param[0], RALREVANAssetsManager.Instance.SvrConfig[100100036u].version, LoadPicFinish);
                }
                else
                {
                    RALREVANLoadWebTexture.Instance.LoadTextureSpecialItem(_icon, RALREVANEntry.getIconPath + "/hall_img/popgoods/" + s_param[0] + ".jpg", int.Parse(s_param[1]), LoadPicFinish);
                }
                if (msg.CenterEvent != null)
                {
                    _btnSpecialItemKnow.gameObject.SetActive(true);
                    setBtnCoror(_btnSpecialItemKnow, -1);
                    cancerspecialItemClick = null;
                    cancerspecialItemClick += msg.CenterEvent;
                }
                // Unless Stext is empty or "-", it is stored in the icon's url label and the icon
                // becomes clickable through OPenAdUrl.
                if (!string.IsNullOrEmpty(ainfo.Stext) && ainfo.Stext != "-")
                {
                    _icon.transform.Find("url").GetComponent<UILabel>().text = ainfo.Stext;
                    UIEventListener.Get(_icon).onClick += OPenAdUrl; //图片加了链接

                }
                RALREVANInputMng.instance.Add(_btnSpecialItemKnow, CancerpecialItemAlert);
            }
        }


        private void OPenAdUrl(GameObject go)
        {
            // Opens the address stored in the icon's url label, if there is one. Text of the form
            // address|other goes to Main.OpenWebPage with the part after the bar as its first
            // argument, while plain text goes to OpenPageUrl.
            Transform url = go.transform.Find("url");
            if (url != null)
            {
                UILabel lable = url.GetComponent<UILabel>();
                if (!string.IsNullOrEmpty(lable.text))
                {
                    var userid = ClientMessageEvent.g_client.GetMyUserId();
                    var pwd = ClientMessageEvent.g_client.GetMyMd5UserPsw();
                    string webUrl = string.Empty;
                    if (lable.text.Contains("|"))
                    {
                        string[] arr = lable.text.Split('|');
                        webUrl = arr[0] + "?userid=" + userid + "&userpsw=" + pwd;
                        Main.instance.OpenWebPage(arr[1], webUrl, "关闭");
                    }
                    else
                    {
                        webUrl = lable.text + "?userid=" + userid + "&userpsw=" + pwd;
                        Main.instance.OpenPageUrl(webUrl);
                    }
                }
            }
        }

        /// <summary>
        /// Shows the special item.
        /// </summary>
        /// <param name="msg">Message.</param>
        /// <param name="iconid">Iconid.</param>
        /// <param name="version">Version.</param>
        public void ShowSpecialItem(RALREVANAlertInfo msg, string iconid, string version, bool isFriendTable)
        {
            // Same flow as the other overload, with the image id and version passed directly and
            // no click-through link. version must parse as an int unless isFriendTable is set.
            SSWYUIMask.Instance.UnLock("AlertMediator");
            GameObject _icon = _SpecialItemAlert.Find("active/icon").gameObject;
            SSWYUIMask.Instance.Lock("AlertShowSpecialItem", MaskDepthEnum.LockDepth);
            SSWYUILoading.Instance.Show("AlertShowSpecialItem");
            SSWYUILoading.Instance.ShowLoadWebTextureProgress();
            if (isFriendTable)
            {
                RALREVANLoadWebTexture.Instance.LoadTextureSpecialItem(_icon, iconid, RALREVANAssetsManager.Instance.SvrConfig[100100036u].version, LoadPicFinish);
            }
            else
            {
                RALREVANLoadWebTexture.Instance.LoadTextureSpecialItem(_icon, RALREVANEntry.getIconPath + "/hall_img/popgoods/" + iconid + ".jpg", int.Parse(version), LoadPicFinish);
            }
            if (msg.CenterEvent != null)
            {
                _btnSpecialItemKnow.gameObject.SetActive(true);
                setBtnCoror(_btnSpecialItemKnow, -1);
                cancerspecialItemClick = null;
                cancerspecialItemClick += msg.CenterEvent;
            }
            RALREVANInputMng.instance.Add(_btnSpecialItemKnow, CancerpecialItemAlert);
        }

        /// <summary>
        /// Only 1 means success. In friend-table view the notice is dismissed at once through
        /// CancerpecialItemAlert(null), which runs the centre callback without ever showing the
        /// panel; elsewhere the panel shows under the AlertMediator lock. Failure releases every
        /// lock and raises TextureErrorCallBack.
        /// </summary>
        private void LoadPicFinish(int sucess)
        {
            if (sucess == 1)
            {
                SSWYUIMask.Instance.UnLock("AlertShowSpecialItem");
                SSWYUILoading.Instance.Hide("AlertShowSpecialItem");
                var proxy = GameFacade.Instance.RetrieveProxy("RoomProxy") as RALREVANRoomPController;
                if (proxy.isFriendTableView)
                {
                    CancerpecialItemAlert(null);
                }
                else
                {
                    _SpecialItemAlert.gameObject.SetActive(true);
                    SSWYUIMask.Instance.Lock("AlertMediator", 69);
                }

            }
            else
            {
                SSWYUIMask.Instance.UnLock("AlertShowSpecialItem");
                SSWYUILoading.Instance.Hide("AlertShowSpecialItem");
                SSWYUIMask.Instance.UnLock("AlertMediator");
                if (TextureErrorCallBack != null)
                {
                    TextureErrorCallBack(true);
                }
            }
        }

        /// <summary>
        /// 好友运营.
        /// </summary>
        public void ShowFriendSpecialItem(RALREVANAlertInfo msg, string iconid, string version, bool isFriendTable)
        {
            // Friend-channel variant with its own mask and loading key, which LoadFriendPicFinish
            // releases. The optional click-through address comes from the friend centre's popup
            // banner, not from the message.
            SSWYUIMask.Instance.UnLock("AlertMediator");
            GameObject _icon = _SpecialItemAlert.Find("active/icon").gameObject;
            SSWYUIMask.Instance.Lock("AlertShowFriendSpecialItem", MaskDepthEnum.LockDepth);
            SSWYUILoading.Instance.Show("AlertShowFriendSpecialItem");
            SSWYUILoading.Instance.ShowLoadWebTextureProgress();
            if (isFriendTable)
            {
                RALREVANLoadWebTexture.Instance.LoadTextureSpecialItem(_icon, iconid, int.Parse(version), LoadFriendPicFinish);
            }
            else
            {
                RALREVANLoadWebTexture.Instance.LoadTextureSpecialItem(_icon, RALREVANEntry.getIconPath + "/hall_img/popgoods/" + iconid + ".jpg", int.Parse(version), LoadFriendPicFinish);
            }
            var banner = FrdCenterClient.GetPupAdBanner(); //好友运营图片添加跳转链接
            if (banner != null && !string.IsNullOrEmpty(banner.link_url) && banner.link_url != "-")
            {
                _icon.transform.Find("url").GetComponent<UILabel>().text = banner.link_url;
                UIEventListener.Get(_icon).onClick += OPenAdUrl; //图片加了链接
            }

            if (msg.CenterEvent != null)
            {
                _btnSpecialItemKnow.gameObject.SetActive(true);
                setBtnCoror(_btnSpecialItemKnow, -1);
                cancerspecialItemClick = null;
                cancerspecialItemClick += msg.CenterEvent;
            }
            RALREVANInputMng.instance.Add(_btnSpecialItemKnow, CancerpecialItemAlert);
        }

        /// <summary>
        /// Unlike LoadPicFinish, this shows the panel even in friend-table view.
        /// </summary>
        private void LoadFriendPicFinish(int sucess)
        {
            if (sucess == 1)
            {
                _SpecialItemAlert.gameObject.SetActive(true);
                SSWYUIMask.Instance.UnLock("AlertShowFriendSpecialItem");
                SSWYUILoading.Instance.Hide("AlertShowFriendSpecialItem");
                SSWYUIMask.Instance.Lock("AlertMediator", 69);
            }
            else
            {
                SSWYUIMask.Instance.UnLock("AlertShowFriendSpecialItem");
                SSWYUILoading.Instance.Hide("AlertShowFriendSpecialItem");
                SSWYUIMask.Instance.UnLock("AlertMediator");
                if (TextureErrorCallBack != null)
                {
                    TextureErrorCallBack(true);
                }
            }
        }


        #endregion

        /// <summary>
        /// Raised by the settlement button. When Main has no scene loaded, input locked under
        /// stopinputmng is restarted.
        /// </summary>
        private void BtnFinish()
        {

            if (BtnSubmit != null)
            {
                BtnSubmit();
            }
            if (Main.instance.scene == null)
                RALREVANInputMng.instance.Start("stopinputmng");//页面跳转的锁

        }


        #region 显示结算界面和隐藏结算界面

        /// <summary>
        /// Hides the button, title, room line, panel and every seat row, so the next
        /// ShowSettlementResult starts with all rows hidden.
        /// </summary>
        public void HideSettlementUI()
        {
            btn.SetActive(false);
            titleObj.SetActive(false);
            lbroomInfo.gameObject.SetActive(false);
            mahjongSettlement.gameObject.SetActive(false);
            foreach (SettlementUi player in settlementUis.Values)
            {
                player.parent.SetActive(false);
            }
        }
        /// <summary>
        /// The order matters: the owner's lock callback runs first, then the client is allowed to
        /// start the next part, then the panel hides.
        /// </summary>
        public void HideSettlementWindow()
        {
            if (CancleSettlementLock != null)
            {
                CancleSettlementLock();
            }
            GameClient.SetCanStartNextPart();
            HideSettlementUI();
        }

        /// <summary>
        /// 显示结算界面
        /// </summary>
        public void ShowSettlementResult(PreGameResult preGameResult)
        {
            // A null result leaves the panel as it was.
            if (preGameResult == null)
            {
                return;
            }


            settlementMask.SetActive(true);
            mahjongSettlement.gameObject.SetActive(true);
            btn.SetActive(true);
            lbSettlementTime.gameObject.SetActive(false);
            titleObj.SetActive(true);
            lbroomInfo.gameObject.SetActive(true);
            // Room info is the game name, followed by " - " and the room name only when a room
            // name exists.
            lbroomInfo.text = preGameResult.game_name + (string.IsNullOrEmpty(preGameResult.room_name) ? string.Empty : " - " + preGameResult.room_name);

            int site_count = preGameResult.site_count;

            // 桌面玩家标号转换为界面显示标号
            int sitsIndex = 0;

            bool showNoring = false;

            // Seats map to display slots. With four seats, each seat gets its own slot 0 to 3;
            // otherwise every other slot is used, so a two-seat game fills slots 0 and 2. The
            // name, head and money arrays must each hold at least site_count entries.
            for (int i = 0; i < site_count; ++i)
            {

                SettlementUi ui = settlementUis[sitsIndex];
                ui.parent.SetActive(true);
                ui.lbUserName.text = preGameResult.user_name[i];
                Texture texture = GetHeadIcon(preGameResult.head_img[i]);
                ui.headIcon.mainTexture = texture;
                int score = preGameResult.win_money[i];
                // Positive scores show on the win label with a plus sign. Zero and losses show on
                // the lose label as they are, for example 0 or -120.
                if (score > 0)
                {
                    ui.lbLoseMoney.gameObject.SetActive(false);
                    ui.lbWinMoney.gameObject.SetActive(true);
                    ui.lbWinMoney.text = "+" + score;
                    if (sitsIndex == 0)
                        showNoring = true;
                }
                else
                {
                    ui.lbWinMoney.gameObject.SetActive(false);
                    ui.lbLoseMoney.gameObject.SetActive(true);
                    ui.lbLoseMoney.text = score + "";
                }
                if (site_count == 4)
                    sitsIndex += 1;
                else
                    sitsIndex += 2;
            }
        }

        /// <summary>
        /// 延迟5秒隐藏结算界面
        /// </summary>
        /// <returns></returns>
        IEnumerator DelayHideSettlementWindow()
        {
            // Counts from 5 down to 0, showing each number for one second, so the window closes
            // about six seconds after the start.
            int time = 5;
            while (time >= 0)
            {
                lbSettlementTime.text = time + "";
                yield return new WaitForSeconds(1.0f);
                time--;
            }


            HideSettlementWindow();

        }
        #endregion

        #region 显示头像
        /// <summary>
        /// 获取头像
        /// </summary>
        /// <param name="id">Identifier.</param>
        public Texture GetHeadIcon(int id)
        {
            // Head ids are nine-character names, so an eight-digit id gets a leading zero:
            // 12345678 becomes 012345678. An id that finds no texture falls back to the fixed
            // default id.
            string textureName = id.ToString();

            if (textureName.Length == 8)
                textureName = "0" + textureName;

            Texture texture = RALREVANHeadPortraitVController.FindHeadIconToID(textureName);
            if (texture == null)
            {
                texture = RALREVANHeadPortraitVController.FindHeadIconToID("011000111");
            }
            return texture;
        }

        #endregion

        #region MatchResult///

        /// <summary>
        /// Shows the match result. Rank 1 gets awardCup and text 2301115; any other rank gets
        /// awardCup1 and text 2301116. The rank sprite is named after the rank number itself (rank
        /// 3 uses sprite 3), and MakePixelPerfect resizes the widget to fit it.
        /// </summary>
        public void ShowMatchSettlementResult(PreMatchResult preMatchResult)
        {
            if (preMatchResult == null)
            {
                return;
            }

            mahjongMatchSettlement.gameObject.SetActive(true);

            settlementMatchMask.SetActive(true);

            if (preMatchResult.LastRanking == 1)
            {
                reward.SetActive(true);
                tipEncourage.SetActive(false);
                awardCup.SetActive(true);
                awardCup1.SetActive(false);
            }
            else
            {
                tipEncourage.SetActive(false);
                reward.SetActive(true);
                awardCup.SetActive(false);
                awardCup1.SetActive(true);
            }

            btnBaomingCenter.SetActive(true);

            mingci.spriteName = preMatchResult.LastRanking.ToString();
            mingci.MakePixelPerfect();
            awardMoney.text = string.Empty;


            // Positive winnings get a plus sign; zero shows as 0.
            if (preMatchResult.win_money > 0)
            {
                awardMoney.text = "+" + preMatchResult.win_money.ToString();
            }
            else
            {
                awardMoney.text = preMatchResult.win_money.ToString();
            }

            mingciInfo.text = preMatchResult.LastRanking == 1 ? RALREVANTextManager.Instance.GetByID("2301115") : RALREVANTextManager.Instance.GetByID("2301116");

        }

        public void HideMatchSettlementResult()
        {
            mahjongMatchSettlement.gameObject.SetActive(false);
        }

        /// <summary>
        /// Same pattern as BtnFinish: the owner closes the panel in CloseMatchResult, and input
        /// under stopinputmng resumes when no scene is loaded.
        /// </summary>
        private void CloseMatchSettlementResult()
        {
            if (CloseMatchResult != null)
            {
                CloseMatchResult();
            }

            if (Main.instance.scene == null)
                RALREVANInputMng.instance.Start("stopinputmng");//页面跳转的锁
        }

        #endregion

        #region 关闭掉界面
        /// <summary>
        /// Per-family click callbacks set by the Show methods. type0, type2 and xieyi share
        /// exitClick, cancerClick, leftClick and rightClick, so opening one of those panels
        /// replaces the callbacks of another still on screen. The base panel uses the Low set for
        /// ShowMsg and the Time set for ShowMsgWithTime, and the middle alert and the image notice
        /// each have their own.
        /// </summary>
        Action exitClick;
        Action cancerClick;
        Action leftClick;
        Action rightClick;
        Action cancerLowClick;
        Action leftLowClick;
        Action rightLowClick;
        Action cancerTimeClick;
        Action leftTimeClick;
        Action rightTimeClick;
        Action cancerClickMiddle;
        Action leftClickMiddle;
        Action rightClickMiddle;
        Action cancerspecialItemClick;
        #endregion

        #region 新手礼包
        /// <summary>
        /// 打开新手礼包
        /// </summary>
        public void OpenNovicePacks()
        {
            // First step of the novice pack: shows the pack root with only LuckBox visible. Its
            // button leads to ClickOpenLuckBox, which closes the pack and raises getAwardCallBack.
            Transform tran = _view.transform.Find("NovicePacks");
            Transform luckBox = tran.Find("LuckBox");

            //初始化
            tran.gameObject.SetActive(true);
            HideNovicePacks();
            //启用第一个界面-礼包
            luckBox.gameObject.SetActive(true);

            // 打开按钮
            GameObject btnNext = luckBox.Find("panel-top/Button").gameObject;
            EffectButtonEvent.SetButtonCallBack(btnNext, true, ClickOpenLuckBox, true);
        }

        private void ClickOpenLuckBox(GameObject g)
        {
            Transform tran = _view.transform.Find("NovicePacks");
            Transform luckBox = tran.Find("LuckBox");

            //初始化
            tran.gameObject.SetActive(false);
            luckBox.gameObject.SetActive(false);

            if (getAwardCallBack != null)
            {
                getAwardCallBack();
            }
        }

        /// <summary>
        /// 打开礼包成功，获得某个数量的螃蟹
        /// </summary>
        public void OpenLuckBox(int carbCount)
        {
            // Second step, called with the result: shows the Award sub-panel and writes the crab
            // count.
            Transform tran = _view.transform.Find("NovicePacks");
            Transform luckBox = tran.Find("LuckBox");

            //初始化
            tran.gameObject.SetActive(true);
            HideNovicePacks();

            Transform panelAward = tran.Find("Award");
            panelAward.gameObject.SetActive(true);

            UILabel labelCarbCount = panelAward.Find("panel-top/Label-carbcount").GetComponent<UILabel>();
            labelCarbCount.text = carbCount.ToString();

            GameObject btnNext = panelAward.Find("panel-top/Button").gameObject;
        }

        /// <summary>
        /// Third step: downloads the description image into bg-red from /hall_img/newaward/ with
        /// the version parsed from the string. OpenDescription receives the result.
        /// </summary>
        public void DownDescriptionPic(string iconid, string version)
        {
            //显示loading
            SSWYUILoading.Instance.Show("AlertShowSpecialItem");

            GameObject _icon = _view.transform.Find("NovicePacks/Description/panel-bg/bg-red").gameObject;
            //下载
            RALREVANLoadWebTexture.Instance.LoadTexture2D(_icon, RALREVANEntry.getIconPath + "/hall_img/newaward/" + iconid + ".png", int.Parse(version), OpenDescription);
        }

        #region 动作说明
        /// <summary>
        /// 打开动作说明
        /// </summary>
        public void OpenDescription(int sucess)
        {
            // On success, only the Description sub-panel shows, and its button leads to
            // CloseDescription. On failure the description is skipped: input under AlertMediator
            // resumes and closeDescriptionCallBack runs as if the description had been closed.
            if (sucess == 1)
            {
                SSWYUILoading.Instance.Hide("AlertShowSpecialItem");
                Transform tran = _view.transform.Find("NovicePacks");

                tran.gameObject.SetActive(true);
                HideNovicePacks();
                Transform panelAward = tran.Find("Award");
                panelAward.gameObject.SetActive(false);
                Transform panelDescription = tran.Find("Description");
                panelDescription.gameObject.SetActive(true);

                //关闭说明（第二步）
                GameObject btnCloseTwo = panelDescription.Find("panel-top/Button").gameObject;
                EffectButtonEvent.SetButtonCallBack(btnCloseTwo, false, CloseDescription, false);
            }
            else
            {
                SSWYUILoading.Instance.Hide("AlertShowSpecialItem");
                RALREVANInputMng.instance.Start("AlertMediator");
                if (closeDescriptionCallBack != null)
                {
                    closeDescriptionCallBack();
                }
            }
        }

        #region 关闭说明
        /// <summary>
        /// Ends the sequence: hides the pack, raises closeDescriptionCallBack, then restarts input
        /// under the "show novice packs carbs" key.
        /// </summary>
        private void CloseDescription(GameObject g)
        {
            Transform tran = _view.transform.Find("NovicePacks");
            Transform luckBox = tran.Find("LuckBox");

            //初始化
            tran.gameObject.SetActive(false);
            HideNovicePacks();

            if (closeDescriptionCallBack != null)
            {
                closeDescriptionCallBack();
            }

            RALREVANInputMng.instance.Start("show novice packs carbs");
        }
        #endregion

        #endregion

        /// <summary>
        /// Resets the three sub-panels so that callers can switch on exactly one of them.
        /// </summary>
        private void HideNovicePacks()
        {
            Transform tran = _view.transform.Find("NovicePacks");
            Transform luckBox = tran.Find("LuckBox");
            luckBox.gameObject.SetActive(false);
            Transform panelAward = tran.Find("Award");
            panelAward.gameObject.SetActive(false);
            Transform panelDescription = tran.Find("Description");
            panelDescription.gameObject.SetActive(false);
        }

        #endregion

        #region 老用户回归复辟界面
        /// <summary>
        /// 显示老用户回归复辟界面
        /// </summary>
        public void ShowOldUserBack(string msg)
        {
            // Expects msg as type,value, and an empty msg only resumes AlertMediator input. Type 0
            // shows the bg_carb title and type 1 shows bg_gold, so 1,500 shows bg_gold; other
            // types leave both titles as they were. Convert.ToInt32 throws on a non-numeric part,
            // and both parts must be present.
            if (msg == string.Empty)
            {
                RALREVANInputMng.instance.Start("AlertMediator");
                return;
            }

            string[] arr = msg.Split(',');
            int luckType = System.Convert.ToInt32(arr[0]); //0是话费,1是金币
            int awardValue = System.Convert.ToInt32(arr[1]);

            GameObject _OldUserBack = _view.transform.Find("OldUserBack").gameObject;
            GameObject _btnClose = _OldUserBack.transform.Find("Button_close").gameObject;
            GameObject _btnSubmit = _OldUserBack.transform.Find("Button_submit").gameObject;
            GameObject bgcarb = _OldUserBack.transform.Find("bg_carb").gameObject; //标题图片根据接口返回的数据显示
            GameObject bggold = _OldUserBack.transform.Find("bg_gold").gameObject;

            EffectButtonEvent.SetButtonCallBack(_btnClose, false, CloseOldUserBack, false);
            EffectButtonEvent.SetButtonCallBack(_btnSubmit, true, SubmitOldUserBack, true);
            UIInput input = _OldUserBack.transform.Find("Input").GetComponent<UIInput>();
            // The invite input is cleared each time the screen opens.
            input.value = string.Empty;
            RALREVANInputMng.instance.Add(_btnClose, CloseOldUserBack);

            if (luckType == 0) //显示话费标题图
            {
                bgcarb.SetActive(true);
                bggold.SetActive(false);
            }
            else if (luckType == 1)//显示金币标题图
            {
                bgcarb.SetActive(false);
                bggold.SetActive(true);
            }

            _OldUserBack.SetActive(true);
        }

        /// <summary>
        /// 关闭老用户回归复辟界面
        /// </summary>
        private void CloseOldUserBack(GameObject g)
        {
            GameObject _OldUserBack = _view.transform.Find("OldUserBack").gameObject;
            _OldUserBack.SetActive(false);
            if (closeOldUserBack != null)
            {
                closeOldUserBack();
            }
        }

        public void HideOldUserBack()
        {
            GameObject _OldUserBack = _view.transform.Find("OldUserBack").gameObject;
            _OldUserBack.SetActive(false);
        }

        private void SubmitOldUserBack(GameObject g)
        {
            GameObject _OldUserBack = _view.transform.Find("OldUserBack").gameObject;
            UIInput input = _OldUserBack.transform.Find("Input").GetComponent<UIInput>();
            // Blank input, or input equal to the placeholder text, counts as empty: the field is
            // cleared and a public message alert is requested through the facade instead of
            // submitting. Otherwise the untrimmed value goes to submitOldUserBack.
            if (input.value.Trim() == string.Empty || input.value.Trim() == "输入邀请人的账号")
            {
                CancleInput();
                GameFacade.Instance.SendNotification("AlertMediatorshow_message_public", new RALREVANAlertInfo(RALREVANTextManager.Instance.GetByID("260008"), RALREVANTextManager.Instance.GetByID("130102")));

                return;
            }
            if (submitOldUserBack != null)
            {
                submitOldUserBack(input.value);
            }
        }

        public void CancleInput()
        {
            GameObject _OldUserBack = _view.transform.Find("OldUserBack").gameObject;
            UIInput input = _OldUserBack.transform.Find("Input").GetComponent<UIInput>();
            input.value = string.Empty;
        }
        #endregion

        #region 分享有奖 

        /// <summary>
        /// 显示
        /// </summary>
        public void ShowShareGetAward()
        {
            Transform tran = _view.transform.Find("ShareGetAward");

            // The panel is visible only while the proxy's share-gift init flag is set, but the
            // rest of the method fills it either way.
            tran.gameObject.SetActive(RALREVANAlertPController._isShareGiftInit);

            GameObject Btn_close = tran.Find("BtnClose").gameObject;
            EffectButtonEvent.SetButtonCallBack(Btn_close, false, CloseShareGetAward, false);
            RALREVANInputMng.instance.Add(Btn_close, CloseShareGetAward);
            GameObject Btn_Reload = tran.Find("BtnRefresh").gameObject;
            EffectButtonEvent.SetButtonCallBack(Btn_Reload, false, RefreshShareGetAward, false);

            GameObject Btn_Share = tran.Find("BtnShare").gameObject;
            EffectButtonEvent.SetButtonCallBack(Btn_Share, true, ShareGetAward, true);

            GameObject Btn_GetAward = tran.Find("BtnGetAward").gameObject;
            EffectButtonEvent.SetButtonCallBack(Btn_GetAward, true, GetAward, true);
            // Share state 2 hides the overlay sprite on the get-award button; any other state
            // shows it.
            if (ElteNo.CBase.ShareGift.share_state == 2)
            {
                tran.Find("BtnGetAward/Sprite").gameObject.SetActive(false);
            }
            else
            {
                tran.Find("BtnGetAward/Sprite").gameObject.SetActive(true);
            }


            string wx_user_name = FriendTable.GetWxUserName();
            // The overlay on the share button shows when WeChat is not installed or cannot receive
            // shares.
            if (!Main.instance.IsInstallWechat() || !Main.instance.IsSuportSendToWechat())
            {
                tran.Find("BtnShare/Sprite").gameObject.SetActive(true);
            }
            else
            {
                tran.Find("BtnShare/Sprite").gameObject.SetActive(false);
            }

            Animation ani_box = tran.Find("Scroll Bar/Foreground").GetComponent<Animation>();

            UILabel _lab_title = tran.Find("lb_title").GetComponent<UILabel>();
            _lab_title.text = RALREVANTextManager.Instance.GetByID("160048");

            UILabel _Lab_describe = tran.Find("Lab_describe").GetComponent<UILabel>();
            _Lab_describe.text = RALREVANTextManager.Instance.GetByID("160049", string.Empty + ElteNo.CBase.ShareGift.view_max);

            UILabel _Lab_timing = tran.Find("Lab_timing").GetComponent<UILabel>();
            string str_timing = RALREVANDateConvert.DateDiff(ElteNo.CBase.ShareGift.end_leave_time * 60);
            _Lab_timing.text = RALREVANTextManager.Instance.GetByID("160052", str_timing);

            GameObject texiaodou = tran.Find("AwardIcon_dou").gameObject;
            UILabel texiaodouValue = tran.Find("Lab_price").GetComponent<UILabel>();

            GameObject texiaoPanMi = tran.Find("AwardIcon_crab").gameObject;
            GameObject texiaozuan = tran.Find("AwardIcon_zuan").gameObject;
            GameObject redzuan = tran.Find("AwardIcon_reddiamond").gameObject;
            UISlider bar = tran.Find("Scroll Bar").GetComponent<UISlider>();
            // Progress is view_count divided by view_max as a float, so 3 of 10 gives 0.3.
            float valTemp = (float)ElteNo.CBase.ShareGift.view_count / ElteNo.CBase.ShareGift.view_max;
            bar.value = valTemp;
            texiaoPanMi.SetActive(false);
            texiaodou.SetActive(false);
            texiaozuan.SetActive(false);
            redzuan.SetActive(false);
            // award_type 0 to 3 picks one icon and the matching price text. Other values leave
            // every icon hidden and the price label unchanged.
            switch (ElteNo.CBase.ShareGift.award_type)
            {
                case 0:
                    texiaodou.SetActive(true);
                    texiaodouValue.text = RALREVANTextManager.Instance.GetByID("160050", ElteNo.CBase.ShareGift.award_value.ToString());
                    break;
                case 1:
                    texiaoPanMi.SetActive(true);
                    texiaodouValue.text = RALREVANTextManager.Instance.GetByID("160051", ElteNo.CBase.ShareGift.award_value.ToString());
                    break;
                case 2:
                    texiaozuan.SetActive(true);
                    texiaodouValue.text = RALREVANTextManager.Instance.GetByID("160061", ElteNo.CBase.ShareGift.award_value.ToString());
                    break;
                case 3:
                    redzuan.SetActive(true);
                    texiaodouValue.text = RALREVANTextManager.Instance.GetByID("160062", ElteNo.CBase.ShareGift.award_value.ToString());
                    break;
            }

            UILabel _Lab_Completion = tran.Find("Lab_Completion").GetComponent<UILabel>();
            _Lab_Completion.text = RALREVANTextManager.Instance.GetByID("160053", ElteNo.CBase.ShareGift.view_count.ToString(), ElteNo.CBase.ShareGift.view_max.ToString());

            UILabel _Lab_tip = tran.Find("Lab_tip").GetComponent<UILabel>();
            _Lab_tip.text = RALREVANTextManager.Instance.GetByID("160054");

            // The bar animation plays once after a refresh, and the flag is cleared so that simply
            // reopening the panel does not replay it.
            if (aproxy.IsShareGiftRefresh)
            {
                ani_box.Play();
                aproxy.IsShareGiftRefresh = false;
            }

        }

        /// <summary>
        /// 分享游戏
        /// </summary>
        private void ShareGetAward(GameObject g)
        {
            if (submitShareGetAward != null)
            {
                submitShareGetAward();
            }
        }

        /// <summary>
        /// Hides the panel, releases its mask and asks the proxy to request the reward. Unlike
        /// CloseShareGetAward, it keeps the init flag.
        /// </summary>
        private void GetAward(GameObject g)
        {
            GameObject _ShareGetAward = _view.transform.Find("ShareGetAward").gameObject;
            _ShareGetAward.SetActive(false);
            SSWYUIMask.Instance.UnLock("AlertMediatorshow share get award");
            aproxy.RequestWXGetAward();
        }

        public void CloseShareGetAward(GameObject g)
        {
            GameObject _ShareGetAward = _view.transform.Find("ShareGetAward").gameObject;
            _ShareGetAward.SetActive(false);
            SSWYUIMask.Instance.UnLock("AlertMediatorshow share get award");
            // Clearing the flag keeps the panel hidden on later ShowShareGetAward calls until the
            // flag is set again.
            RALREVANAlertPController._isShareGiftInit = false;
        }

        /// <summary>
        /// Flags the refresh so the next show plays the bar animation, requests the panel again
        /// through "show share get award", and shows the refresh button's overlay for three
        /// seconds.
        /// </summary>
        public void RefreshShareGetAward(GameObject g)
        {
            aproxy.IsShareGiftRefresh = true;
            GameFacade.Instance.SendNotification("show share get award");
            //倒计时完成才能再次请求数据
            _view.transform.Find("ShareGetAward/BtnRefresh/Sprite").gameObject.SetActive(true);
            Main.instance.StartCoroutine(UpdateBtnState(3));
        }

        /// <summary>
        /// Waits dut one-second steps before hiding the overlay; with 3, that is three waits.
        /// </summary>
        IEnumerator UpdateBtnState(int dut)
        {
            if (_view == null)
                yield break;
            while (dut != 0)
            {
                yield return new WaitForSeconds(1);
                dut -= 1;
            }
            _view.transform.Find("ShareGetAward/BtnRefresh/Sprite").gameObject.SetActive(false);
        }

        #endregion

        #region 充值优惠

        /// <summary>
        /// Opens the recharge offer and starts its image download. The image path joins the offer
        /// id and image version, so id 7 with version 2 gives /hall_img/cz_yh/7_2.png. The buttons,
        /// message and refresh control stay hidden until LoadFavourablePicFinish runs. The mask is
        /// locked at 69 and the loading indicator at 70.
        /// </summary>
        public void ShowRechargeFavourable(Action<bool> callback)
        {
            currentTime = Time.time;
            rechargeFavourableCallBack = callback;
            GameObject _icon = _rechargeFavourable.transform.Find("active/icon").gameObject;
            string path = RALREVANEntry.getIconPath + "/hall_img/cz_yh/" + RechargeItem_Yh.cz_yhid + "_" + RechargeItem_Yh.img_vesion + ".png";            

            RALREVANInputMng.instance.Add(_btnRechargeFavourablePicture, CloseRechargeFavourable);

            _rechargeFavourable.gameObject.SetActive(true);
            _rechargeFavourable.transform.Find("Label_Msg").gameObject.SetActive(false);
            _rechargeFavourable.transform.Find("btn_refresh").gameObject.SetActive(false);
            _btnRecharge.SetActive(false);
            _btnRefresh.SetActive(false);

            SSWYUIMask.Instance.UnLock("AlertMediator");
            SSWYUIMask.Instance.Lock("ShowRechargeFavourable", 69);
            SSWYUILoading.Instance.Show("ShowRechargeFavourable", 70);
            RALREVANLoadWebTexture.Instance.LoadTexture2D(_icon, path, 0, LoadFavourablePicFinish);
        }

        /// <summary>
        /// On success, the recharge button appears and the image is set to clamp with bilinear
        /// filtering. In friend-table view the offer instead closes at once, as if dismissed. On
        /// failure, the message and refresh button appear, and the refresh button retries through
        /// LoadFavourablePicRetry.
        /// </summary>
        private void LoadFavourablePicFinish(int sucess)
        {
            SSWYUILoading.Instance.Hide("ShowRechargeFavourable");
            if (sucess == 1)
            {
                var proxy = GameFacade.Instance.RetrieveProxy("RoomProxy") as RALREVANRoomPController;
                if (proxy.isFriendTableView)
                {
                    CloseRechargeFavourable(null);
                    return;
                }
                GameObject _icon = _rechargeFavourable.transform.Find("active/icon").gameObject;
                var tx_icon = _icon.GetComponent<UITexture>();
                tx_icon.mainTexture.wrapMode = TextureWrapMode.Clamp;
                tx_icon.mainTexture.filterMode = FilterMode.Bilinear;
                _rechargeFavourable.transform.Find("Label_Msg").gameObject.SetActive(false);
                _rechargeFavourable.transform.Find("btn_refresh").gameObject.SetActive(false);
                _btnRecharge.SetActive(true);
            }
            else
            {
                _rechargeFavourable.transform.Find("Label_Msg").gameObject.SetActive(true);
                _rechargeFavourable.transform.Find("btn_refresh").gameObject.SetActive(true);
                _btnRefresh.SetActive(true);
            }
        }

        private void LoadFavourablePicRetry(GameObject g)
        {
            // Reopens with the stored callback, so the original caller is still told the outcome.
            ShowRechargeFavourable(rechargeFavourableCallBack);
        }

        /// <summary>
        /// Hides the offer without calling rechargeFavourableCallBack; that callback is handed to
        /// toRecharge instead.
        /// </summary>
        public void Recharge(GameObject g)
        {
            _rechargeFavourable.gameObject.SetActive(false);
            SSWYUIMask.Instance.UnLock("ShowRechargeFavourable");
            RALREVANInputMng.instance.Start();
            if (toRecharge != null)
            {
                toRecharge(rechargeFavourableCallBack);
            }
        }

        public void CloseRechargeFavourable(GameObject g)
        {
            // Clicks within one second of opening are ignored, so a quick tap does not dismiss the
            // offer. Calls with a null object, such as the one from LoadFavourablePicFinish,
            // bypass this check.
            if (g != null && (Time.time - currentTime) < 1.0f)
            {
                return;
            }
            RALREVANInputMng.instance.Start();
            _rechargeFavourable.gameObject.SetActive(false);
            SSWYUILoading.Instance.Hide("ShowRechargeFavourable");
            SSWYUIMask.Instance.UnLock("ShowRechargeFavourable");
            // On close, the caller's callback always receives true, and closeRechargeFavourable
            // runs after it.
            if (rechargeFavourableCallBack != null)
            {
                rechargeFavourableCallBack(true);
            }
            if (closeRechargeFavourable != null)
            {
                closeRechargeFavourable();
            }
        }
        #endregion

        #region 检查ip
        /// <summary>
        /// Counts only the type0, type2 and base panels. The middle alert, xieyi and the other
        /// overlays never make this return true.
        /// </summary>
        public bool HasAlertBox()
        {
            if (_view == null)
                return false;

            if (_type0.gameObject.activeSelf)
            {
                return true;
            }

            if (_type2.gameObject.activeSelf)
            {
                return true;
            }

            if (_alertBase.gameObject.activeSelf)
            {
                return true;
            }
            return false;
        }

        public void CheckSameIp()
        {
        }

        /// <summary>
        /// Checks whether any occupied seat other than seat 0 and the given index reports the same
        /// IP string. Empty seats are skipped.
        /// </summary>
        bool IsHasSameIp(string ip, int index)
        {
            GameTable gameTable = TableMessageEvent.m_gameTable;
            for (int i = 0; i < gameTable.site_count; i++)
            {
                if (i == index || i == 0)
                {
                    continue;
                }

                TableSite tableSite = gameTable.GetTableSiteByDSite(i);

                if (tableSite != null)
                {
                    GameMember halllobbyPlayer = tableSite.m_player;

                    //显示IP地址
                    if (halllobbyPlayer.ip_value == ip)
                    {
                        return true;
                    }
                }
            }
            return false;
        }
        #endregion

        #region 准备tips

        /// <summary>
        /// Shows the ready countdown only when the friend table reports a positive timeout, then
        /// polls it every frame through RefreshReadyTip.
        /// </summary>
        public void ShowReadyTip()
        {
            if (_view == null)
                return;

            int timeout = ElteNo.CBase.FriendTable.GetNoReadyTimeOut();
            if (timeout > 0)
            {
                _ReadyTip.gameObject.SetActive(true);
                _ReadyTipLabel.text = timeout + " 秒";
                Main.updateEvent -= RefreshReadyTip;
                Main.updateEvent += RefreshReadyTip;
            }
        }

        /// <summary>
        /// Rewrites the seconds every frame and hides the tip once the timeout reaches zero or
        /// below. The handler stays subscribed until HideReadyTip runs or the view is gone.
        /// </summary>
        void RefreshReadyTip()
        {
            if (_view == null)
            {
                Main.updateEvent -= RefreshReadyTip;
                return;
            }

            int timeout = ElteNo.CBase.FriendTable.GetNoReadyTimeOut();
            _ReadyTipLabel.text = timeout + " 秒";

            if (Time.time - preLogTime > 1)
            {
                preLogTime = Time.time;
            }

            if (timeout <= 0)
            {
                _ReadyTip.gameObject.SetActive(false);
            }
        }

        public void HideReadyTip()
        {
            _ReadyTip.gameObject.SetActive(false);
            Main.updateEvent -= RefreshReadyTip;
        }

        /// <summary>
        /// Timing state of the auto banner, shared by ShowAutoTweenAlert and WaitForSecond. isback
        /// marks that the slide back has already started.
        /// </summary>
        float startTime;
        float curDut;
        bool isback;

        float preLogTime;

        #endregion
        #endregion
    }
}
