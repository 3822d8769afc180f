/*
 * Runs the client side of one mahjong variant's round. It registers its mediators and proxies and
 * prepares the scene's materials and tile models once both the scene and the update mediator have
 * loaded. It then parses delimited server strings (deal stages, kou-card choices, card events,
 * plays, reconnect recovery, shape and settlement) into proxy state and named notifications for
 * the UI mediators. Fields are read by fixed index after splitting on ';', ',', '_' or '-', so
 * positions must match the sender. State is shared through _gproxy, _ysproxy, the actions list,
 * the static _last, _lastID and _lastSite fields, and the deal and settlement flags.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.Text;
using PureMVC.Patterns;
using ElteNo.CBase;
using BririBex;
using ElteNo.CBase.Mahjong;
using ElteNo.GameHall;
using GameClient = ElteNo.GameHall.GameClient;

namespace ZalvaFen
{
    /// <summary>
    /// Overrides the base game's hooks. Most methods take one server string and end by sending
    /// notifications whose names start with the target mediator's name, such as "HandCardMediator"
    /// or "DeskPlayerInfoMediator".
    /// </summary>
    public class RALREVANYanShanMajongGameBase : ZalvaFenGameBase
    {
        /// <summary>
        /// Assigned in Constructor by looking up "MahjongGameProxy" with an 'as' cast. It stays
        /// null if nothing of this type is registered under that name at that moment, and every
        /// later method dereferences it without a check.
        /// </summary>
        public RALREVANYanShanMajongPController _ysproxy;    // 牌局业务功能代理类

        /// <summary>
        /// This is set by code 13 in PlayCard and read at settlement to choose the robbed-kong
        /// effect.
        /// </summary>
        protected bool isQiangGangHu = false;

        private int preCount;

        #region 燕山麻将重构

        /// <summary>
        /// Both flags start true so the first DealCards skips hiding the settlement panel and skips
        /// the UI reset branch. From then on DealCards sets _dealCardsFinish true and _autoContinue
        /// false, and SendCard sets _dealCardsFinish false, which arms the reset for the next
        /// round's deal.
        /// </summary>
        public RALREVANYanShanMajongGameBase()
        {
            _autoContinue = true;
            _dealCardsFinish = true;
        }

        /// <summary>
        /// The base constructor runs first. The proxy lookup follows, so it only finds the game
        /// proxy if it was already registered by then.
        /// </summary>
        public override void Constructor()
        {
            base.Constructor();
            _ysproxy = Facade.RetrieveProxy("MahjongGameProxy") as RALREVANYanShanMajongPController;
        }

        /// <summary>
        /// These two keys form a join: LoadSceneFinish and LoadUpdateFinish each remove one key,
        /// and whichever of them runs second calls UpDatePatchReouse.
        /// </summary>
        public override void InitLoadList()
        {
            base.InitLoadList();
            _loadList.Add("LoadSceneFinish");
            _loadList.Add("UpdateMediator");
        }

        /// <summary>
        /// Registers the UI mediators and two proxies for this variant. The game proxy registered
        /// on the last line is the one Constructor later fetches through _ysproxy, if it answers to
        /// that name.
        /// </summary>
        public override void RegisterMediator()
        {
            Facade.RegisterMediator(new RALREVANUpdateMController());
            Facade.RegisterProxy(new ZalvaFenGamePController());
            Facade.RegisterMediator(new RALREVANGameLoadingMController());
            Facade.RegisterMediator(new RALREVANYanShanGameMenuMController());
            Facade.RegisterMediator(new RALREVANYanShanDeskPlayerInfoMController());
            Facade.RegisterMediator(new SSWYSetBankerMController());
            Facade.RegisterMediator(new RALREVANYanshanHandCardMController());
            Facade.RegisterMediator(new RALREVANYanShanSettlementMController());
            Facade.RegisterProxy(new RALREVANYanShanMajongPController());
        }

        /// <summary>
        /// The callback for "UpdateMediator" is attached before "UpdateMediatorload" is sent, so
        /// the finish notice has a handler when the load completes.
        /// </summary>
        public override void InitLoadCallBack()
        {
            base.InitLoadCallBack();
            RALREVANMediatorBase.SetMediatorCallBack("UpdateMediator", LoadUpdateFinish);
            SendNotification("UpdateMediatorload");
        }

        /// <summary>
        /// Removes its own key first. It calls UpDatePatchReouse only if the update mediator has
        /// already removed its key; otherwise LoadUpdateFinish makes that call later.
        /// </summary>
        protected override void LoadSceneFinish()
        {
            _loadList.Remove("LoadSceneFinish");
            if (!_loadList.Contains("UpdateMediator"))
                UpDatePatchReouse();      //  调用场景加载完成方法
            // The model request with ID 1 is made on every scene load, whether or not the patch
            // step ran just above.
            RALREVANModelManager.Instance.GetModelByID(1, LoadModelFinish);
        }

        /// <summary>
        /// Invoked by the update mediator when it finishes loading. It is the other half of the
        /// join with LoadSceneFinish.
        /// </summary>
        protected void LoadUpdateFinish(RALREVANMediatorBase mediator)
        {
            // Detaches itself so a second load-finished event from the same mediator cannot remove
            // the key again or trigger a second UpDatePatchReouse.
            mediator.loadFinishWithMediator -= LoadUpdateFinish;
            _loadList.Remove(mediator.MediatorName);
            if (!_loadList.Contains("LoadSceneFinish"))
                UpDatePatchReouse();
        }

        /// <summary>
        /// Builds two name-to-material tables from the scene's "material" and "material_alpha"
        /// renderers and gives them their shaders. It then caches hand, tile and discard skins in
        /// the game proxy and, only once per process, the meld model dictionary.
        /// </summary>
        protected override void InitModelAndAnimation()
        {
            //创建进入动作容器
            Dictionary<string, Material> mt = new Dictionary<string, Material>();
            Dictionary<string, Material> at = new Dictionary<string, Material>();
            Material[] mtl = _gproxy.GameScene.Find("material").GetComponent<MeshRenderer>().materials;
            Material[] atl = _gproxy.GameScene.Find("material_alpha").GetComponent<MeshRenderer>().materials;

            Shader MJShader = Shader.Find("Custom/Colored Alpha Blended");
            Shader alphaShader = Shader.Find("Custom/Alpha Blended");

            // Unity's Renderer.materials returns instanced materials whose names end in
            // "(Instance)". That suffix is stripped so the keys are the plain names, for example
            // "abc (Instance)" becomes "abc". Dictionary.Add throws if two materials clean to the
            // same name.
            foreach (Material mat in mtl)
            {
                string mjName = mat.name.Replace("(Instance)", string.Empty).Trim();   //去掉名字后多余的字符
                mat.shader = MJShader;
                mt.Add(mjName, mat);
            }

            foreach (Material mat in atl)
            {
                string mjName = mat.name.Replace("(Instance)", string.Empty).Trim();   //去掉名字后多余的字符
                mat.shader = alphaShader;
                at.Add(mjName, mat);
            }

            // GetAlphaMaterial, used later in PlayCard to fade a claimed discard, reads from these
            // tables.
            RALREVANGameManage.Instance.MaterialMJs = mt;
            RALREVANGameManage.Instance.AlphaMJs = at;

            // Later code calls CoroutineManager.Instance.Play for timed steps. A manager component
            // is added to the scene root only when no instance exists yet.
            if (CoroutineManager.Instance == null)
            {
                _gproxy.GameScene.gameObject.AddComponent<CoroutineManager>();
            }
            _gproxy.GameScene.gameObject.SetActive(true);

            _leftHand = _gproxy.GameScene.Find("L_skin").gameObject;
            _rightHand = _gproxy.GameScene.Find("R_skin").gameObject;
            _mahjong = _gproxy.GameScene.Find("MJ_skin").gameObject;
            _discard = _gproxy.GameScene.Find("hand_skin").gameObject;

            // The four skinned objects found just above are passed to the game proxy. The
            // "hand_skin" object kept in _discard also supplies the Animation given to the action
            // proxy below.
            _gproxy.InitModels(_leftHand, _rightHand, _mahjong, _discard);
            _gproxy.DianPao = _gproxy.GameScene.Find("dianpao_effect");

            // The meld model dictionary and the action proxy's InitData run only while the model
            // manager holds no models. On later entries the cached dictionary is reused and both
            // steps are skipped.
            if (RALREVANModelManager.Instance.Mahjongs == null || RALREVANModelManager.Instance.Mahjongs.Count == 0)
            {
                _models = new Dictionary<string, GameObject>();
                _models.Add("za", _gproxy.GameScene.Find("za").gameObject);
                _models.Add("gang", _gproxy.GameScene.Find("gang").gameObject);
                _models.Add("anzagang", _gproxy.GameScene.Find("anzagang").gameObject);
                _models.Add("angang", _gproxy.GameScene.Find("angang").gameObject);
                _models.Add("kou1", _gproxy.GameScene.Find("kou1").gameObject);
                _models.Add("kou2", _gproxy.GameScene.Find("kou2").gameObject);
                _models.Add("kou3", _gproxy.GameScene.Find("kou3").gameObject);
                _models.Add("kou4", _gproxy.GameScene.Find("kou4").gameObject);
                _models.Add("peng1", _gproxy.GameScene.Find("peng1").gameObject);
                _models.Add("peng2", _gproxy.GameScene.Find("peng2").gameObject);
                _models.Add("peng", _gproxy.GameScene.Find("peng").gameObject);
                _models.Add("zuan", _gproxy.GameScene.Find("zuan").gameObject);
                _models.Add("zuan2", _gproxy.GameScene.Find("zuan2").gameObject);
                _models.Add("zuan1", _gproxy.GameScene.Find("zuan1").gameObject);
                _models.Add("bian", _gproxy.GameScene.Find("bian").gameObject);
                _models.Add("bian2", _gproxy.GameScene.Find("bian2").gameObject);
                _models.Add("bian1", _gproxy.GameScene.Find("bian1").gameObject);
                _models.Add("mofu", _gproxy.GameScene.Find("mofu").gameObject);
                _models.Add("mofu2", _gproxy.GameScene.Find("mofu2").gameObject);
                _models.Add("mofu1", _gproxy.GameScene.Find("mofu1").gameObject);
                _models.Add("minggang", _gproxy.GameScene.Find("minggang").gameObject);
                _models.Add("minggang3", _gproxy.GameScene.Find("minggang3").gameObject);
                _models.Add("minggang2", _gproxy.GameScene.Find("minggang2").gameObject);
                _models.Add("minggang1", _gproxy.GameScene.Find("minggang1").gameObject);
                RALREVANModelManager.Instance.Mahjongs = _models;
                RALREVANActionScriptPController action = Facade.RetrieveProxy("ActionScriptProxy") as RALREVANActionScriptPController;
                action.InitData(_discard.GetComponent<Animation>(), GlobalVar.GAME_ID);
            }
            RALREVANLastCardEffectManager.Instance.Init();
        }

        /// <summary>
        /// Runs once both loads have finished. It covers the update mediator, then attaches
        /// LoadFinish to a new desk mediator before asking it to load.
        /// </summary>
        public override void UpDatePatchReouse()
        {
            base.UpDatePatchReouse();
            SendNotification("UpdateMediatorcover");
            RALREVANMediatorBase.SetMediatorCallBack("DeskMediator", new RALREVANDeskMController(), LoadFinish);
            SendNotification("DeskMediatorload");
        }

        //初始化数据
        public override void Init()
        {
            // After base initialisation the desk label is set to the Null tile state, the same
            // state used at deal and on an empty desk.
            base.Init();
            SendNotification("DeskMediatorset label state", RALREVANTile.TileState.Null);
        }

        //发牌，处理发牌消息
        public override void DealCards(string msg)
        {
            // Entry point for deal messages. The first character selects the stage: '0' enters the
            // table, '1' deals hands, '2' applies kou-card defaults. Before the switch it clears
            // the previous round's UI and resets the stand-up, settlement and kou-section flags.
            SendNotification("HandCardMediatorhide button");
            _gproxy.settlementFontCarb = GameClient.hall_userinfo[0];
            SendNotification("closepregameresult");
            SendNotification("SettlementMediatortoggle fen bg", true);
            if (!_dealCardsFinish)
            {
                SendNotification("SettlementMediatorhide");
            }

            string cmd = msg;

            // Only the '0' and '1' stages clear the hand mediator's data. The full UI reset runs
            // only when a previous SendCard cleared _dealCardsFinish and _autoContinue is false,
            // which is the second and later rounds.
            if (cmd[0] == '0' || cmd[0] == '1')
            {
                SendNotification("HandCardMediatorclear data");
                
                if (!_autoContinue && !_dealCardsFinish)
                {
                    SendNotification("HandCardMediatorhide");
                    SendNotification("HandCardMediatorhide button");
                    SendNotification("GameLoadingMediatorhide");
                    SendNotification("DeskMediatorshow");
                    _gproxy.ResetCardData();
                }
            }

            // From here on, a second deal message in the same round neither hides the settlement
            // panel nor repeats the reset, until SendCard clears _dealCardsFinish again.
            _dealCardsFinish = true;
            _autoContinue = false;

            _gproxy.IsStandUp = false;
            // Clearing SettlementPlaying here lets UpdateCards process refreshes again after the
            // previous round's Settlement blocked them.
            _gproxy.SettlementPlaying = false;

            _ysproxy.IsKouPaiSection = false;   // 标记是否处于扣牌阶段

            // A first character other than '0', '1' or '2' runs no stage handler but still hides
            // the kou prompts below.
            switch (cmd[0])
            {
                case '0':
                    SendNotification("DeskPlayerInfoMediatorhide liang info");  // 隐藏亮牌显示信息
                    DealCardF0(msg);
                    break;
                case '1':
                    InitSendIndex();    //  重置上下游
                    DealCardF1(msg);
                    break;
                case '2':
                    SendNotification("HandCardMediatorshow di effect", false);  // 隐藏取消按钮底部光圈
                    SendNotification("HandCardMediatorhidekoucardtips");    //  隐藏自己扣牌提示信息
                    SendNotification("DeskPlayerInfoMediatorcan click");
                    // The banker-selection panel is hidden here only when the proxy's IsNoKou flag
                    // is false.
                    if (!_ysproxy.IsNoKou) {
                        SendNotification("SetBankerMediatorhide");  // 隐藏确定定缺界面
                    }
                    _ysproxy.IsKouPaiSection = false;   // 不处于扣牌阶段
                    DealCardF2(msg);
                    break;
            }

            // These four prompts are hidden after every stage, including unknown ones, so no
            // kou-selection hint survives into the next step.
            SendNotification("HandCardMediatorhidekoucardtips");    //  隐藏自己扣牌提示信息
            SendNotification("HandCardMediatorshowwaitotherkoucardtips", false);    //  隐藏等待其他玩家扣牌信息    
            SendNotification("HandCardMediatorhideseltcardxuarrow");    //  隐藏自己手牌处选中扣牌的箭头指示
            SendNotification("HandCardMediatorsetmyseltxutips", false);   //  隐藏自己选牌的花费金币数额提示
        }

        // 发牌，进入牌局
        protected virtual void DealCardF0(string msg)
        {
            // Handles stage '0'. It resets the desk label, sets the proxy's Count to 99, hides
            // menu and settlement panels and passes the whole message, command digit included, to
            // InitPosition.
            SendNotification("DeskMediatorset label state", RALREVANTile.TileState.Null);
            _gproxy.Count = 99;

            char commandID = msg[0];
            if (commandID.Equals('1'))
            {
                SendNotification("GameMenuMediatorshow funny");
            }

            SendNotification("GameMenuMediatorshow next exit");
            SendNotification("LuckBoxMediatorsetbtnboxenable", false);
            SendNotification("LuckBoxMediatorsetbtnduihuanhuafeialpha", false);
            SendNotification("ChallengTaskMediatorsettaskbarenable", false);
            SendNotification("SettlementMediatorhide");
            SendNotification("SetBankerMediatorhide");

            InitPosition(msg);
        }

        // 发牌，发放手牌
        protected virtual void DealCardF1(string msg)
        {
            // Drops the stage character and splits on ';'. Fields 0 to 3 rebuild the banker
            // string. For example "1a;b;c;d;..." gives the fields a, b, c, d and the banker string
            // "1a,b,c,d", with no trailing comma.
            string[] jcmd = msg.Substring(1).Split(';');

            string A0 = string.Empty;
            string DealCardMsgA1 = string.Empty;

            for (int i = 0; i < 4; ++i)
            {
                A0 += jcmd[i];
                if (i < 3)
                    A0 += ",";
            }

            A0 = "1" + A0;


            IsReady();

            SendNotification("SettlementMediatorhide");

            //发牌，初始化庄位置
            InitBanker(A0);

            for (int i = 4; i < jcmd.Length; ++i)
            {
                if (jcmd[i].Length > 1 && !jcmd[i].Contains(","))
                {
                    DealCardMsgA1 += _ysproxy.GetSendCardString(jcmd[i]);
                }
                else
                {
                    DealCardMsgA1 += jcmd[i];
                }

                if (i < jcmd.Length - 1)
                {
                    DealCardMsgA1 += ";";
                }
            }

            DealCardMsgA1 = "2" + DealCardMsgA1;

            // Fields 7 to 10 are read only when more than seven fields exist: field 7 is the
            // player's own shuffled hand, and fields 8, 9 and 10 are the tile counts for Right,
            // Opposite and Left.
            if (jcmd.Length > 7)
            {
                _gproxy.PlayerModels[RALREVANPlayerSite.MySite].RandomHandCards = _ysproxy.Get_cards_array(jcmd[7]);
                int RightCount = Convert.ToInt32(jcmd[8]);
                int OppoCount = Convert.ToInt32(jcmd[9]);
                int LeftCount = Convert.ToInt32(jcmd[10]);
                // The three counts drive the face-down dealing animation for the other seats, in
                // the order chosen by the banker's seat.
                GetF1CardEffect(RightCount, OppoCount, LeftCount);
            }
        }

        // 发牌，发放花牌
        protected virtual void SendCard(string msg)
        {
            // InitCardDate is called with flag false, so the other seats' hands are built by the
            // WaitForPlay coroutine rather than at once. Clearing _dealCardsFinish arms the next
            // round's reset, and clearing _canUpdateCards stops UpdateCards from sending "update
            // card" until CardEvent sets it again.
            InitCardDate(msg, false);
            SendNotification("GameMenuMediatorshow");
            SendNotification("DeskPlayerInfoMediatorhide info");
            _ysproxy.IsWaiting = false;
            _dealCardsFinish = false;
            _canUpdateCards = false;
            _isRestitutionTing = false;
        }

        // 发牌，设置扣牌状态
        protected virtual void DealCardF2(string msg)
        {
            // Handles stage '2'. It skips the stage character, splits on ';', and treats fields
            // from index 2 as "hand,kou" pairs, one per seat, in the order MySite, Right,
            // Opposite, Left.
            string[] jcmd = msg.Substring(1).Split(';');

            string[] data = new string[_gameproxy.SeatCount];
            string[] kouCards = new string[_gameproxy.SeatCount];
            string temp = string.Empty;

            // 1.把自己和其他几位玩家的默认扣牌信息添加到定义的数组中
            for (int i = 2; i < jcmd.Length; ++i)
            {
                // Fields without a comma are skipped, so the matching slots in data and kouCards
                // stay null and are passed on unchanged.
                if (jcmd[i].Contains(","))
                {
                    string[] c = jcmd[i].Split(',');
                    data[i - 2] = c[0]; // 0到数组中存储手牌信息
                    kouCards[i - 2] = c[1]; // 1到数组中存储扣牌信息
                }
            }

            _gproxy.PlayerModels[RALREVANPlayerSite.MySite].HandKouCards = _ysproxy.Get_cards_array(data[0]);
            _gproxy.PlayerModels[RALREVANPlayerSite.Right].HandKouCards = _ysproxy.Get_cards_array(data[1]);
            _gproxy.PlayerModels[RALREVANPlayerSite.Opposite].HandKouCards = _ysproxy.Get_cards_array(data[2]);
            _gproxy.PlayerModels[RALREVANPlayerSite.Left].HandKouCards = _ysproxy.Get_cards_array(data[3]);

            // 2.把自己和其他几位玩家的扣牌信息组合成发牌数据
            string temp3 = _ysproxy.GetSendCardString(kouCards[0]);        // 获取自己的扣牌牌局对应的牌局含义的数据

            // Rebuilds a message in InitCardDate's layout. For fields x;y;h0,k0;h1,k1;h2,k2;h3,k3
            // the result is "x;y;" plus the converted k0, then ";k1;k2;k3". Six fields take
            // InitCardDate's three-count branch, which parses k1 to k3 with Convert.ToInt32, so
            // those must be numeric.
            temp = jcmd[0] + ";" + jcmd[1] + ";" + temp3 + ";" + kouCards[1] + ";" + kouCards[2] + ";" + kouCards[3];

            // A 1.5 second message delay is set just before the cards are sent out.
            TableMessageEvent.SetMessageDelayTime(1.5f);
            //发花牌
            SendCard(temp);
            //显示亮牌信息
            SendNotification("DeskPlayerInfoMediatorshow liang info");
        }

        //得到发牌的Effect效果
        protected virtual void GetF1CardEffect(int rightCount, int oppoCount, int leftCount)
        {
            // Plays the face-down deal animation for the three other seats, going around the table
            // in the cycle MySite, Right, Opposite, Left starting at the banker and skipping the
            // player's own seat. A banker value outside the four seats animates nothing.
            ZalvaFenSoundPlay.Instance.PlayBackgroundSound();
            switch (_gproxy.BankerPositiion)
            {
                case RALREVANPlayerSite.MySite:
                    _gproxy.PlayerModels[RALREVANPlayerSite.Right].SinglePlayerEffectCard(rightCount);
                    _gproxy.PlayerModels[RALREVANPlayerSite.Opposite].SinglePlayerEffectCard(oppoCount);
                    _gproxy.PlayerModels[RALREVANPlayerSite.Left].SinglePlayerEffectCard(leftCount);
                    break;
                case RALREVANPlayerSite.Right:
                    _gproxy.PlayerModels[RALREVANPlayerSite.Right].SinglePlayerEffectCard(rightCount);
                    _gproxy.PlayerModels[RALREVANPlayerSite.Opposite].SinglePlayerEffectCard(oppoCount);
                    _gproxy.PlayerModels[RALREVANPlayerSite.Left].SinglePlayerEffectCard(leftCount);
                    break;
                case RALREVANPlayerSite.Opposite:
                    _gproxy.PlayerModels[RALREVANPlayerSite.Opposite].SinglePlayerEffectCard(oppoCount);
                    _gproxy.PlayerModels[RALREVANPlayerSite.Left].SinglePlayerEffectCard(leftCount);
                    _gproxy.PlayerModels[RALREVANPlayerSite.Right].SinglePlayerEffectCard(rightCount);
                    break;
                case RALREVANPlayerSite.Left:
                    _gproxy.PlayerModels[RALREVANPlayerSite.Left].SinglePlayerEffectCard(leftCount);
                    _gproxy.PlayerModels[RALREVANPlayerSite.Right].SinglePlayerEffectCard(rightCount);
                    _gproxy.PlayerModels[RALREVANPlayerSite.Opposite].SinglePlayerEffectCard(oppoCount);
                    break;
            }
        }

        protected virtual void InitSendIndex()
        {
            // Resets each seat model's index information. It is called before a new hand is dealt,
            // during deal-stage recovery and from End.
            _ysproxy.PlayerModels[RALREVANPlayerSite.MySite].ReSetIndexInfo();
            _ysproxy.PlayerModels[RALREVANPlayerSite.Right].ReSetIndexInfo();
            _ysproxy.PlayerModels[RALREVANPlayerSite.Opposite].ReSetIndexInfo();
            _ysproxy.PlayerModels[RALREVANPlayerSite.Left].ReSetIndexInfo();
        }

        // 发牌，发放花牌时
        public override void InitCardDate(string msg, bool flag)
        {
            // Expects a ';' message: field 2 is the player's own comma-separated hand, empty
            // meaning no tiles. The last of those tiles is passed to GetCard as the drawn tile.
            // flag true builds the other hands at once with "bg" placeholders; false defers them
            // to WaitForPlay.
            _gproxy.IsRestitution = flag;
            // A message with exactly four fields carries one count, in field 3, applied to the
            // Opposite seat only. Any other length reads counts for Right, Opposite and Left from
            // fields 3 to 5.
            string[] jcmd = msg.Split(';');
            // 初始化我方牌
            string[] temp = jcmd[2] == string.Empty ? new string[0] : jcmd[2].Split(',');
            _gproxy.PlayerModels[RALREVANPlayerSite.MySite].HandCards = temp;

            // 发放花牌时，写入最后一张牌
            if (temp.Length > 0)
                _gproxy.PlayerModels[RALREVANPlayerSite.MySite].GetCard(temp[temp.Length - 1]);

            // 3个数组
            if (jcmd.Length != 4)
            {
                // Each count becomes an array of that many "bg" entries. For example a count of 13
                // gives thirteen placeholders, and a count of 0 gives an empty array and an
                // InitCard(0) call.
                int RightCount = Convert.ToInt32(jcmd[3]);
                int OppoCount = Convert.ToInt32(jcmd[4]);
                int LeftCount = Convert.ToInt32(jcmd[5]);

                if (flag)
                {
                    //通知手牌界面刷新
                    SendNotification("HandCardMediatorupdate card");

                    string[] temp2 = new string[RightCount];

                    for (int i = 0; i < RightCount; i++)
                    {
                        temp2[i] = "bg";
                    }

                    _gproxy.PlayerModels[RALREVANPlayerSite.Right].HandCards = temp2;
                    _gproxy.PlayerModels[RALREVANPlayerSite.Right].InitCard(RightCount);

                    temp2 = new string[OppoCount];

                    for (int i = 0; i < OppoCount; i++)
                    {
                        temp2[i] = "bg";
                    }

                    _gproxy.PlayerModels[RALREVANPlayerSite.Opposite].HandCards = temp2;
                    _gproxy.PlayerModels[RALREVANPlayerSite.Opposite].InitCard(OppoCount);

                    temp2 = new string[LeftCount];

                    for (int i = 0; i < LeftCount; i++)
                    {
                        temp2[i] = "bg";
                    }

                    _gproxy.PlayerModels[RALREVANPlayerSite.Left].HandCards = temp2;
                    _gproxy.PlayerModels[RALREVANPlayerSite.Left].InitCard(LeftCount);
                }
                else
                {
                    // On the deferred path all three counts go to WaitForPlay on Main.instance, so
                    // the other hands appear over time instead of in this call.
                    Main.instance.StartCoroutine(WaitForPlay(RightCount, OppoCount, LeftCount));
                }
            }
            // 1个数组
            else
            {
                int OppoCount = Convert.ToInt32(jcmd[3]);

                if (flag)
                {
                    string[] temp2 = new string[OppoCount];

                    for (int i = 0; i < OppoCount; ++i)
                    {
                        temp2[i] = "bg";
                    }

                    _gproxy.PlayerModels[RALREVANPlayerSite.Opposite].HandCards = temp2;

                    // 通知手牌界面刷新
                    SendNotification("HandCardMediatorupdate card");

                    _gproxy.PlayerModels[RALREVANPlayerSite.Opposite].InitCard(OppoCount);
                }
                else
                {
                    // Seats absent from the four-field layout get a count of 0 in the coroutine.
                    Main.instance.StartCoroutine(WaitForPlay(0, OppoCount, 0));
                }
            }
        }

        // 设置自己的手牌信息
        private void InitUpDateCard(string msg)
        {
            string[] jcmd = msg.Split(';');
            //初始化牌桌我的牌数据
            string[] temp = jcmd[2].Split(',');
            _gproxy.PlayerModels[RALREVANPlayerSite.MySite].HandCards = temp;
            //把最后一张手牌作为摸到的牌
            switch (temp.Length)
            {
                case 14:
                    _gproxy.PlayerModels[RALREVANPlayerSite.MySite].GetCard(temp[13]);
                    break;
                case 11:
                    _gproxy.PlayerModels[RALREVANPlayerSite.MySite].GetCard(temp[10]);
                    break;
                case 8:
                    _gproxy.PlayerModels[RALREVANPlayerSite.MySite].GetCard(temp[7]);
                    break;
                case 5:
                    _gproxy.PlayerModels[RALREVANPlayerSite.MySite].GetCard(temp[4]);
                    break;
                case 2:
                    _gproxy.PlayerModels[RALREVANPlayerSite.MySite].GetCard(temp[1]);
                    break;
            }
        }

        // 接受到P服务器发送的牌局信息，牌局开启，执行牌局逻辑
        public override void DealCommandsP(string cmd)
        {
            // Handles kou-selection prompts from the P channel. It splits on ',' and resets
            // ActionIndex to "0" on every command. The kou section is marked active only for
            // command "0" with field 2 equal to "1".
            base.DealCommandsP(cmd);

            string[] jcmd = cmd.Split(',');

            // jcmd[0]:指令类型
            // jcmd[1]:倒计时
            // jcmd[2]:是否内部扣牌
            // jcmd[3]:自己的手牌信息
            _ysproxy.ActionIndex = "0";

            // 0,8,1 -- 判断：内部扣牌！
            if (jcmd[0] == "0" && jcmd[2] == "1")
                _ysproxy.IsKouPaiSection = true;
            else
                _ysproxy.IsKouPaiSection = false;

            // Only commands "-1" and "0" do anything here; other values only reset ActionIndex and
            // the kou-section flag.
            switch (jcmd[0])
            {
                //隐藏倒计时
                case "-1":
                    SendNotification("HandCardMediatorstop timer");
                    SendNotification("HandCardMediatorshowwaitotherkoucardtips", true); // 显示提示信息：请等待其他扣牌完毕
                    break;
                case "0":
                    SendNotification("HelpMediatorHide");
                    SendNotification("HandCardMediatorhide button");
                    _gproxy.OtherCurCard.Clear();
                    _gproxy.OtherCurCard.Add(jcmd[3]);
                    _ysproxy.SelectXuanKouCard.Clear();
                    // The action list is created on first use and otherwise emptied, before being
                    // replaced by the kou actions parsed from the full field array.
                    if (actions == null)
                        actions = new List<RALREVANSendPlayActionType>();
                    else
                        actions.Clear();
                    // The countdown starts one below the server value, so field 1 set to "8"
                    // starts the timer at 7.
                    SendNotification("HandCardMediatorstart timer", Convert.ToInt32(jcmd[1]) - 1);
                    actions = _ysproxy.GetKouPaiList(jcmd);   // 解析服务端发送过来的扣牌操作
                    SendNotification("HandCardMediatorupdatekoupaiaction", actions);  // 将解析出来的扣牌操作显示在UI上
                    // Field 3 holds the player's own tiles. They go to the shuffled-hand slot that
                    // the following "sendcard" notification loads.
                    _gproxy.PlayerModels[RALREVANPlayerSite.MySite].RandomHandCards = _ysproxy.Get_cards_array(jcmd[3]);   // 得到自己的手牌信息
                    TableMessageEvent.SetMessageDelayTime(1f);
                    SendNotification("HandCardMediatorshow di effect", true);
                    SendNotification("HandCardMediatorsendcard"); // 给玩家发牌，即让玩家的客户端加载出手牌信息
                    SendNotification("HandCardMediatorshowwaitotherkoucardtips", false);    // 隐藏 “等待其他玩家扣牌提示信息”的界面
                    // 0,8,1 -- 判断：内部扣牌！
                    if (jcmd[2] == "1")
                    {
                        SendNotification("HandCardMediatorshowseltcardxuarrow");  // 显示小箭头，在自己牌最右边或者2排牌的最右边
                        // With the inner kou flag set, the first-choice tip shows when the own kou
                        // count is 4 and hides when it is 8. Any other count leaves the tip as it
                        // was.
                        if (_ysproxy.GetHandCardKouCount(RALREVANPlayerSite.MySite) == 4)
                        {
                            SendNotification("HandCardMediatorsetmyseltxutips", true);    // 显示第一个，选牌提示信息
                        }
                        else if (_ysproxy.GetHandCardKouCount(RALREVANPlayerSite.MySite) == 8)
                        {
                            SendNotification("HandCardMediatorsetmyseltxutips", false);   // 隐藏第一个，选牌提示信息
                        }                        
                    }
                    // 0,8,0 -- 判断：外部扣牌！
                    else if (jcmd[2] == "0")
                    {
                        SendNotification("HandCardMediatorsetmyseltxutips", false);   // 隐藏第一个，选牌提示信息
                    }

                    // The kou prompt follows the own down-card count: 4 or more shows it, fewer
                    // hides it.
                    if (_ysproxy.GetDownCardsCount(RALREVANPlayerSite.MySite) >= 4)
                    {
                        SendNotification("HandCardMediatorshowkoucardtips");    //  显示自己扣牌提示信息
                    }
                    else
                    {
                        SendNotification("HandCardMediatorhidekoucardtips");    //  隐藏自己扣牌提示信息
                    }
                    break;
            }
        }

        // 接受到U服务器发送的牌局信息，执行牌局逻辑
        public override void DealCommandsU(string cmd)
        {
            //          0;1,2,0,600,4,15,;0;0;0,-3,36,0;0,-5,18,0;0,-8,45,0;0,-1,37,0;0,2,0,0;0,-1,38,0;    ----    没有左边扣牌的数据
            //          0;2,-1,0,0,5,16,;0;0;0,-3,36,0;0,-5,18,0;0,-8,45,0;0,-1,37,0;0,3,2,0;0,-1,38,0;    ----    3表示左边扣了2张牌，得到了数据，玩家左边的牌都被置灰
            RALREVANPlayerSite site = (RALREVANPlayerSite)(cmd[0] - 48);  // cmd[0]：扣牌玩家的座位
            // Handles a kou result from the U channel. The seat comes from the first character:
            // subtracting 48 turns the ASCII digit into its value, so '2' becomes seat 2. The rest
            // is split on ','.
            string[] jcmd = cmd.Split(',');

            // For another seat the hand is rebuilt as face-down placeholders, the kou pile is
            // parsed, the kou counter is refreshed and a dealing effect is played.
            if (site != RALREVANPlayerSite.MySite)
            {
                // The hand size defaults to 4. Field 4 supplies the size instead when field 2 is
                // shorter than 8 characters or field 3 is exactly 24 characters long.
                int count = 4;
                //其他3位玩家有4张
                if (jcmd[2].Length < 8 || jcmd[3].Length == 24)
                {
                    //jcmd[2].Length < 8:自己外部杠
                    //jcmd[3].Length == 24:别的玩家加杠
                    count = Convert.ToInt32(jcmd[4]);
                }

                string[] data = new string[count];

                for (int i = 0; i < count; i++)
                {
                    data[i] = "bg";
                }

                _gproxy.PlayerModels[site].HandCards = data;

                // 该玩家扣了牌
                if (jcmd[3].Length >= 2 && jcmd[2] != "0")
                {
                    // 解析有几张扣牌，构建牌张的数据，生成扣牌的堆的显示数据
                    _ysproxy.GetKouCards(site, jcmd[3]);
                    // The kou pile is parsed and its drop effect flagged only when field 3 has at
                    // least two characters and field 2 is not "0".
                    _ysproxy.PlayerModels[site].PlayDownCardEffect = true;
                }

                //计数
                _ysproxy.PlayerModels[site].UpdateOtherPlayerKouCard();

                // The same length test on field 2 picks the effect: under 8 characters plays
                // EffectCard for the seat, otherwise SinglePlayerEffectCard with the placeholder
                // count.
                if (jcmd[2].Length < 8)
                    //内扣效果
                    _ysproxy.PlayerModels[site].EffectCard(site, data.Length);
                else
                    //外扣效果
                    _ysproxy.PlayerModels[site].SinglePlayerEffectCard(data.Length);
            }
            else
            {
                // For the player's own seat, field 2 becomes the current kou card, field 3 the kou
                // pile, field 4 the shuffled hand and field 5, when present, the real hand.
                SendNotification("SetBankerMediatorhide");    // 隐藏定缺界面
                SendNotification("HandCardMediatorhideseltcardxuarrow");    //  隐藏自己手牌处选中扣牌的箭头指示
                _ysproxy.CurKouCard = jcmd[2];
                // 解析自己的扣牌
                if (jcmd[3].Length >= 2)
                {
                    _ysproxy.GetKouCards(site, jcmd[3]);
                }

                if (jcmd[4].Length >= 2)
                {
                    _gproxy.PlayerModels[RALREVANPlayerSite.MySite].RandomHandCards = _ysproxy.Get_cards_array(jcmd[4]);
                }
                // Fields with fewer than two characters are ignored, so an absent or one-character
                // field leaves the previous value in place.
                if (jcmd.Length > 5 && jcmd[5].Length >= 2)
                {
                    _gproxy.PlayerModels[RALREVANPlayerSite.MySite].HandCards = _ysproxy.Get_cards_array(jcmd[5]);
                }

                SendNotification("HandCardMediatorshow di effect", false);  // 隐藏取消按钮底部光圈
                SendNotification("HandCardMediatorupdatedowncards");    // 刷新扣牌显示
                ZalvaFenSoundPlay.Instance.PlayGameEffectSound(ZalvaFenSoundPlay.EffectType.PengCardDown);

                // The presence of field 5 ends the kou section and shows the full hand. Without it
                // the section stays open and the deal panel is hidden, waiting for another U
                // message.
                if (jcmd.Length > 5)
                {
                    _ysproxy.IsKouPaiSection = false;

                    SendNotification("HandCardMediatorhide button");
                    TableMessageEvent.SetMessageDelayTime(1f);
                    SendNotification("HandCardMediatorshow");
                    SendNotification("HandCardMediatorhidekoucardtips");    //  隐藏自己扣牌提示信息
                    SendNotification("HandCardMediatorsetmyseltxutips", false);   //  隐藏自己选牌的花费金币数额提示
                }
                else
                {
                    SendNotification("HandCardMediatorhidesendcard");
                    _ysproxy.IsKouPaiSection = true;
                }    
            }
        }

        // 刷新牌
        public override void UpdateCards(string msg)
        {
            // Refreshes one seat's hand, kou pile and melds from a ';' message. It does nothing
            // while a settlement is playing, until the next DealCards clears that flag.
            if (_gproxy.SettlementPlaying)
                return;

            string[] jcmd = msg.Split(';');
            // Field 0 equal to "0" takes the own-hand path; any other value is converted and cast
            // to a seat.
            if (jcmd[0].Equals("0"))
            {
                string[] temp = jcmd[1].Split(',');
                _gproxy.PlayerModels[RALREVANPlayerSite.MySite].HandCards = jcmd[1] == string.Empty ? new string[0] : temp;
                // The last tile is marked as drawn only during tinged restitution and when the
                // hand size is 2 modulo 3. For example 14 tiles gives 14 % 3 = 2 and marks it,
                // while 13 gives 1 and does not.
                if (_isRestitutionTing && temp.Length % 3 == 2)
                {
                    _gproxy.PlayerModels[RALREVANPlayerSite.MySite].GetCard(temp[temp.Length - 1]);
                }

                // Down cards and kou cards are cleared before rebuilding, so the message must
                // carry the complete current set, not a delta.
                _ysproxy.PlayerModels[RALREVANPlayerSite.MySite].ClearDownCards();
                _ysproxy.PlayerModels[RALREVANPlayerSite.MySite].ClearKouCards();

                // 自己扣了牌
                if (jcmd[2] != "0")
                {
                    _ysproxy.GetKouCards(RALREVANPlayerSite.MySite, jcmd[2]);
                }

                // From index 3, each field is one meld as "type,a,b", converted with
                // ConvertType.
                for (int i = 3; i < jcmd.Length; ++i)
                {
                    if (jcmd[i] != null)
                    {
                        // Every field from index 3 must split into at least three comma parts,
                        // since x[1] and x[2] are read without a length check.
                        string[] x = jcmd[i].Split(',');
                        _gproxy.ShowDownCardInfo(RALREVANPlayerSite.MySite, _gproxy.ConvertType(x[0]), x[1], x[2]);
                    }
                }

                // The hand view is refreshed only after CardEvent has set _canUpdateCards; between
                // SendCard and the first card event the data is stored silently.
                if (_canUpdateCards)
                {
                    SendNotification("HandCardMediatorupdate card");
                }
            }
            else
            {
                // For another seat, field 1 is a tile count turned into "bg" placeholders; zero or
                // a negative value gives an empty hand.
                RALREVANPlayerSite site = (RALREVANPlayerSite)Convert.ToInt32(jcmd[0]);
                int count = Convert.ToInt32(jcmd[1]);
                if (count > 0)
                {
                    string[] temp = new string[count];
                    for (int i = 0; i < count; ++i)
                    {
                        temp[i] = "bg";
                    }

                    _gproxy.PlayerModels[site].HandCards = temp;
                }
                else
                {
                    _gproxy.PlayerModels[site].HandCards = new string[0];
                }

                _gproxy.PlayerModels[site].ClearDownCards();
                _gproxy.PlayerModels[site].ClearKouCards();

                if (jcmd[2] != "0")
                {
                    _ysproxy.GetKouCards(site, jcmd[2]);
                }

                for (int i = 3; i < jcmd.Length; ++i)
                {
                    if (jcmd[i] != null)
                    {
                        string[] x = jcmd[i].Split(',');
                        _gproxy.ShowDownCardInfo(site, _gproxy.ConvertType(x[0]), x[1], x[2]);
                    }
                }

                // The seat's model is redrawn and the same-card tips are recomputed after the
                // rebuild.
                _gproxy.PlayerModels[site].UpdateCards();
                _gproxy.RefreshSameCardTip();
            }
        }

        /// <summary>
        /// Maps flag fields to buttons: each of fields 4 to 11 equal to "1" adds MoFu, Peng, Gang,
        /// Zuan, Bian, Hu, Cancel and Baoting, in that order, and field 12 adds Ting. For example
        /// flags in fields 5 and 10 give [Peng, Cancel]. At least 12 fields are required.
        /// </summary>
        protected override List<RALREVANSendPlayActionType> ActionList(string[] jcmd)
        {
            List<RALREVANSendPlayActionType> list = new List<RALREVANSendPlayActionType>();
            //摸
            if (jcmd[4].Equals("1"))
            {
                // The button sound for MoFu and Peng is muted during local autoplay unless the
                // player is in real ting. Gang and Baoting always play it.
                if (!_gproxy.LocalAutoPlay || _gproxy.IsRealTing)
                {
                    ZalvaFenSoundPlay.Instance.PlayGameEffectSound(ZalvaFenSoundPlay.EffectType.EventButtonShow);
                }

                list.Add(RALREVANSendPlayActionType.MoFu);
            }
            //碰
            if (jcmd[5].Equals("1"))
            {
                if (!_gproxy.LocalAutoPlay || _gproxy.IsRealTing)
                {
                    ZalvaFenSoundPlay.Instance.PlayGameEffectSound(ZalvaFenSoundPlay.EffectType.EventButtonShow);
                }

                list.Add(RALREVANSendPlayActionType.Peng);
            }
            //杠
            if (jcmd[6].Equals("1"))
            {
                ZalvaFenSoundPlay.Instance.PlayGameEffectSound(ZalvaFenSoundPlay.EffectType.EventButtonShow);

                list.Add(RALREVANSendPlayActionType.Gang);
            }
            //钻
            if (jcmd[7].Equals("1"))
            {
                list.Add(RALREVANSendPlayActionType.Zuan);
            }
            //变
            if (jcmd[8].Equals("1"))
            {
                list.Add(RALREVANSendPlayActionType.Bian);
            }

            if (jcmd[9].Equals("1"))
            {
                list.Add(RALREVANSendPlayActionType.Hu);

                // With a Hu flag, the last field of the message is stored as the hu fan value.
                _gproxy.HuFan = Convert.ToInt32(jcmd[jcmd.Length - 1]);
            }

            if (jcmd[10].Equals("1"))
            {
                list.Add(RALREVANSendPlayActionType.Cancel);
            }

            if (jcmd[11].Equals("1"))
            {
                ZalvaFenSoundPlay.Instance.PlayGameEffectSound(ZalvaFenSoundPlay.EffectType.EventButtonShow);
                list.Add(RALREVANSendPlayActionType.Baoting);
            }

            // 有听牌按钮
            if (jcmd.Length > 12 && jcmd[12].Equals("1") && !_gproxy.IsSiTing)
            {
                // Ting is offered only when field 12 is "1" and the proxy is not in si-ting.
                // Cancel is added alongside it unless field 10 already added it, so it never
                // appears twice.
                if (!list.Contains(RALREVANSendPlayActionType.Cancel))
                {
                    list.Add(RALREVANSendPlayActionType.Cancel);
                }

                list.Add(RALREVANSendPlayActionType.Ting);
            }
            return list;
        }

        // 处理牌局消息CA_CardEvent
        public override void CardEvent(string msg)
        {
            // Handles a turn or claim event split on ','. Field 0 is the seat, field 2 the action
            // index and field 3 whether the player may discard. It sets per-seat turn flags,
            // rebuilds the action list and button effects, and ends in DealAutoPlay. Setting
            // _canUpdateCards lets UpdateCards refresh the hand view from now on.
            _canUpdateCards = true;
            SendNotification("SetBankerMediatorhide");
            _gproxy.Timer(msg);

            string[] jcmd = msg.Split(',');  // 服务器返回的数据解析
            RALREVANPlayerSite site = (RALREVANPlayerSite)Convert.ToInt32(jcmd[0]);
            SendNotification("DeskPlayerInfoMediatorshow ting");

            // For the player's own seat, field 3 set to "1" allows a discard and brightens the
            // bottom glow; any other value or a missing field forbids it.
            if (site == RALREVANPlayerSite.MySite)
            {
                if (jcmd.Length > 3 && jcmd[3] == "1")
                {
                    _gproxy.IsCanPlayCard = true;
                    SendNotification("HandCardMediatorshow di effect", true); // 底部的光圈放大、变亮点
                }
                else
                {
                    _gproxy.IsCanPlayCard = false;
                }
                _gproxy.HideSameCardTip();
                _gproxy.IsMyTurn = true;
                SendNotification("ChallengTaskMediatorsettaskbarenable", false);
                SendNotification("LuckBoxMediatorsetbtnboxenable", false);
                SendNotification("LuckBoxMediatorsetbtnduihuanhuafeialpha", false);
                SendNotification("HelpMediatorHide");

                // 如果自动抓取状态打开，且操作可以调用杠、碰、吃或者胡的话，则暂时不要将ActionIndex清，保留在服务器调用的牌局状态，让玩家自己选择
                if (_gproxy.AutoPlayState && jcmd.Length > 8)
                {
                    // Under autoplay with more than 8 fields, if any of fields 4, 5, 7 or 8 is
                    // set, all four are zeroed before ActionList runs. MoFu, Peng, Zuan and Bian
                    // therefore never show, while Gang in field 6 and Hu in field 9 still do.
                    if (jcmd[4].Equals("1") || jcmd[5].Equals("1") || jcmd[7].Equals("1") || jcmd[8] == "1")
                    {
                        jcmd[4] = "0";
                        jcmd[5] = "0";
                        jcmd[7] = "0";
                        jcmd[8] = "0";
                    }
                }
            }
            else
            {
                // For another seat's event, a non-null hu prompt list means the player has a ting
                // hand. Combined with real ting it sets the autoplay button to its working state
                // 2.
                bool flag = TingPromptList.GetHuPromptList() != null;
                if (flag && _gproxy.IsRealTing)
                {
                    SetAutoPlayButtonState(2);
                }
                _gproxy.IsCanPlayCard = false;
                _gproxy.IsMyTurn = false;

                // When field 2 is "0" during real ting, autoplay is switched on through
                // TingAutoPlay if it is not yet active. If local autoplay is already on, only the
                // ting alert effect plays.
                if (jcmd[2].Equals("0") && flag && _gproxy.IsRealTing)
                {
                    if (_gproxy.TingAutoPlay)
                    {
                        SendNotification("GameMenuMediatorautomatic play", flag);
                        SendNotification("HandCardMediatorset ting star effect", _gproxy.LocalAutoPlay);
                    }
                    else
                    {
                        if (!_gproxy.LocalAutoPlay)
                        {
                            _gproxy.TingAutoPlay = true;
                            SendNotification("GameMenuMediatorautomatic play", flag);
                            SendNotification("HandCardMediatorset ting star effect", _gproxy.LocalAutoPlay);
                        }
                        else
                        {
                            SendNotification("HandCardMediatorstart play ting alert effect");
                        }
                    }
                }
            }

            // ActionIndex takes field 2 for every seat, unlike DealCommandsP, which resets it to
            // "0".
            _gproxy.ActionIndex = jcmd[2];

            if (actions == null)
                actions = new List<RALREVANSendPlayActionType>();
            else
                actions.Clear();

            // The desk and avatar turn markers move when the message has exactly three fields or
            // field 3 is "1". The length test comes first, so field 3 is never read from a
            // three-field message.
            if (jcmd.Length == 3 || jcmd[3] == "1")
            {
                int temp = Convert.ToInt32(jcmd[0]);
                RALREVANPlayerSite cur = (RALREVANPlayerSite)temp;
                SendNotification("DeskMediatorupdate index", cur);
                SendNotification("DeskPlayerInfoMediatorupdate index", cur);
            }

            // 轮到自己出牌时
            if (jcmd.Length == 13)
            {
                // Exactly 13 fields is the own-discard form: it clears the mo-fu data and builds
                // actions without touching OtherCurCard.
                _gproxy.MoFuDatas.Clear();
                string lastCard = _gproxy.PlayerModels[RALREVANPlayerSite.MySite].CurCardID;
                actions = ActionList(jcmd);
                SendNotification("HandCardMediatorupdate my action", actions);
                SendPlayGetCardEffect(jcmd[3], jcmd);
            }
            else if (jcmd.Length > 3)
            {
                // Longer messages also carry claim data. Field 13 is the claimable tile, and field
                // 14 is a run of two-character tile ids that is split in pairs, so "abcd" adds
                // "ab" and "cd" and an odd last character is dropped.
                _gproxy.OtherCurCard.Clear();
                if (jcmd.Length > 13)
                {
                    _gproxy.OtherCurCard.Add(jcmd[13]);
                }

                if (jcmd.Length > 14 && jcmd[14] != "0")
                {
                    for (int i = 0; i < jcmd[14].Length / 2; i++)
                    {
                        string cardid = jcmd[14].Substring(i * 2, 2);
                        _gproxy.OtherCurCard.Add(cardid);
                    }
                }

                _gproxy.MoFuDatas.Clear();
                if (jcmd.Length > 15 && jcmd[15] != "0")
                {
                    // Field 15 lists mo-fu entries separated by '_'. A value of "0" leaves
                    // MoFuDatas empty.
                    string[] mofu = jcmd[15].Split('_');

                    for (int i = 0; i < mofu.Length; ++i)
                    {
                        _gproxy.MoFuDatas.Add(mofu[i]);
                    }
                }

                actions = ActionList(jcmd);

                SendNotification("HandCardMediatorupdate my action", actions);
                SendPlayGetCardEffect(jcmd[3], jcmd);
            }

            // When Hu is offered the raw message is kept in JCMD. The hu effect shows only when
            // the player may not discard and the first claimable tile equals the last discard id.
            if (actions.Contains(RALREVANSendPlayActionType.Hu))
            {
                _gproxy.JCMD = msg;

                if (!jcmd[3].Equals("1") && _gproxy.OtherCurCard[0].Equals(ZalvaFenGameBase._lastID))
                {
                    _gproxy.ShowHuEffect();
                }

                SendNotification("GameMenuMediatorshow sihu alert", false);
            }
            DealAutoPlay(jcmd);
        }

        protected override void DealAutoPlay(string[] jcmd)
        {
            // Autoplay acts only when autoplay is on, it is the player's turn, the ting button is
            // active and more than 10 fields exist. Otherwise only a Hu offer switches autoplay
            // off.
            if (_gproxy.AutoPlayState && _gproxy.IsMyTurn && _gproxy.TingButtonActive && jcmd.Length > 10)
            {
                // Any of Bian, Zuan, Gang, GangZa or Hu stops autoplay so the player chooses by
                // hand. The ting button stays active for the next turn.
                if (ActionContainBianZuan() || actions.Contains(RALREVANSendPlayActionType.Gang) || actions.Contains(RALREVANSendPlayActionType.GangZa) || actions.Contains(RALREVANSendPlayActionType.Hu))
                {
                    SendNotification("GameMenuMediatorautomatic play", false);
                    if (actions.Contains(RALREVANSendPlayActionType.Hu))
                    {
                        SendNotification("GameMenuMediatorshow sihu alert", false);
                    }
                    _gproxy.TingButtonActive = true;
                }
                else
                {
                    SendNotification("HandCardMediatorhide button");
                    // AutoPlay expects [field 2, field 3, field 10]: action index, may-discard
                    // flag and cancel flag.
                    List<string> list = new List<string>();
                    list.Add(jcmd[2]);
                    list.Add(jcmd[3]);
                    list.Add(jcmd[10]);

                    // A hand of size 2 modulo 3 holds a drawn tile, so the discard waits 0.4
                    // seconds through the coroutine manager; any other size runs AutoPlay at once.
                    if (_gproxy.PlayerModels[RALREVANPlayerSite.MySite].HandCardsCount % 3 == 2)
                    {
                        CoroutineManager.Instance.Play(0.4f, AutoPlay, list);
                    }
                    else
                    {
                        AutoPlay(list);
                    }
                }
            }
            else if (actions.Contains(RALREVANSendPlayActionType.Hu))
            {
                SendNotification("GameMenuMediatorautomatic play", false);
            }
        }

        protected override void SendPlayGetCardEffect(string cmd, string[] jcmd)
        {
            // Any exception thrown here is caught and discarded, so a short message or an empty
            // OtherCurCard just skips the effect.
            try
            {
                // The action list is rebuilt from the fields here, which runs ActionList's sounds
                // and hu fan assignment again.
                List<RALREVANSendPlayActionType> list = ActionList(jcmd);
                // When the player may discard (cmd is field 3 equal to "1"), the draw effect shows
                // if CanShowGetCard approves and local autoplay is off or the player is in real
                // ting.
                if (list.Count > 0 && cmd.Equals("1"))
                {
                    if (CanShowGetCard(jcmd))
                    {
                        if (!_gproxy.LocalAutoPlay || _gproxy.IsRealTing)
                        {
                            SendNotification("HandCardMediatorshow get card effect");
                        }
                    }
                }
                else if (list.Count > 0 && !cmd.Equals("1") && !_gproxy.isAutoState && !_gproxy.AutoPlayState)
                {
                    // For a claim prompt outside any autoplay state, a 17-field message shows the
                    // red effect only for a Hu whose claimable tile is the last discard; any other
                    // length always shows it.
                    if (jcmd.Length == 17)
                    {
                        if (list.Contains(RALREVANSendPlayActionType.Hu))
                        {
                            if (_gproxy.OtherCurCard[0].Equals(ZalvaFenGameBase._lastID))
                                _gproxy.ShowRedEffect();
                        }
                    }
                    else
                    {
                        _gproxy.ShowRedEffect();
                    }
                }
            }
            catch { }
        }

        protected override bool CanShowGetCard(string[] jcmd)
        {
            // Decides whether the draw effect suits the offered actions. It returns false for
            // other seats and otherwise checks the flags in field order, stopping at the first
            // decisive one.
            RALREVANPlayerSite site = (RALREVANPlayerSite)Convert.ToInt32(jcmd[0]);
            //不是自己
            if (site != RALREVANPlayerSite.MySite)
            {
                return false;
            }
            // The default is true, so a message with no flags set shows the effect.
            bool flag = true;
            List<RALREVANSendPlayActionType> list = new List<RALREVANSendPlayActionType>();
            //摸
            if (jcmd[4].Equals("1"))
            {
                return true;
            }
            //碰
            if (jcmd[5].Equals("1"))
            {
                return false;
            }
            //杠
            if (jcmd[6].Equals("1"))
            {
                // Gang does not decide alone: the result becomes IsGang() or IsGuoGang(), and
                // checking continues, so a later Zuan or Bian still returns true and a Hu or
                // Baoting returns false.
                flag = IsGang() || IsGuoGang();
                list.Add(RALREVANSendPlayActionType.Gang);
            }
            //钻
            if (jcmd[7].Equals("1"))
            {
                return true;
            }
            //变
            if (jcmd[8].Equals("1"))
            {
                return true;
            }
            if (jcmd[9].Equals("1"))
            {
                return false;
            }
            if (jcmd[11].Equals("1"))
            {
                return false;
            }

            if (jcmd.Length > 12 && jcmd[12].Equals("1"))
            {
                list.Add(RALREVANSendPlayActionType.Ting);
                // The list holds one entry only when Gang was not offered, so a lone Ting returns
                // false. With both Gang and Ting the list has two entries and the gang result is
                // returned.
                if (list.Count == 1)
                {
                    return false;  // 有听牌的操作，只显示听牌
                }
            }

            return flag;
        }

        //特效处理
        protected override void GetCardEffect(int rightCount, int oppoCount, int leftCount)
        {
            // Plays the kou dealing effect seat by seat in the cycle MySite, Right, Opposite, Left
            // starting at the banker. The player's own hand appears at its place in that cycle.
            // For example with the Opposite seat as banker the order is Opposite, Left, own hand,
            // Right.
            ZalvaFenSoundPlay.Instance.PlayBackgroundSound();
            switch (_gproxy.BankerPositiion)
            {
                case RALREVANPlayerSite.MySite:
                    SendNotification("HandCardMediatorshow");
                    SendNotification("HandCardMediatorplay kou pai effect");
                    _gproxy.PlayerModels[RALREVANPlayerSite.Right].EffectCard(RALREVANPlayerSite.Right, rightCount);
                    _gproxy.PlayerModels[RALREVANPlayerSite.Opposite].EffectCard(RALREVANPlayerSite.Opposite, oppoCount);
                    _gproxy.PlayerModels[RALREVANPlayerSite.Left].EffectCard(RALREVANPlayerSite.Left, leftCount);
                    break;
                case RALREVANPlayerSite.Right:
                    _gproxy.PlayerModels[RALREVANPlayerSite.Right].EffectCard(RALREVANPlayerSite.Right, rightCount);
                    _gproxy.PlayerModels[RALREVANPlayerSite.Opposite].EffectCard(RALREVANPlayerSite.Opposite, oppoCount);
                    _gproxy.PlayerModels[RALREVANPlayerSite.Left].EffectCard(RALREVANPlayerSite.Left, leftCount);
                    SendNotification("HandCardMediatorshow");
                    SendNotification("HandCardMediatorplay kou pai effect");
                    break;
                case RALREVANPlayerSite.Opposite:
                    _gproxy.PlayerModels[RALREVANPlayerSite.Opposite].EffectCard(RALREVANPlayerSite.Opposite, oppoCount);
                    _gproxy.PlayerModels[RALREVANPlayerSite.Left].EffectCard(RALREVANPlayerSite.Left, leftCount);
                    SendNotification("HandCardMediatorshow");
                    SendNotification("HandCardMediatorplay kou pai effect");
                    _gproxy.PlayerModels[RALREVANPlayerSite.Right].EffectCard(RALREVANPlayerSite.Right, rightCount);
                    break;
                case RALREVANPlayerSite.Left:
                    _gproxy.PlayerModels[RALREVANPlayerSite.Left].EffectCard(RALREVANPlayerSite.Left, leftCount);
                    SendNotification("HandCardMediatorshow");
                    SendNotification("HandCardMediatorplay kou pai effect");
                    _gproxy.PlayerModels[RALREVANPlayerSite.Right].EffectCard(RALREVANPlayerSite.Right, rightCount);
                    _gproxy.PlayerModels[RALREVANPlayerSite.Opposite].EffectCard(RALREVANPlayerSite.Opposite, oppoCount);
                    break;
            }
        }

        protected override void PlayEventSound(RALREVANPlayerSite site, string act)
        {
            // Plays the claim or win voice for a seat and action code. Codes 9, 12, 13 and 10 stop
            // the background music first. Codes outside the listed cases, including "0" for a
            // plain discard and "11", play nothing.
            int sex = _gproxy.Players[site].userSex;
            // A userSex of 1 maps to the PersonSex value 0, and every other value maps to 1.
            PersonSex person = (PersonSex)(sex == 1 ? 0 : 1);
            string index = _gproxy.GetSoundNumber(site);
            switch (act)
            {
                case "1":
                    {
                        ZalvaFenSoundPlay.Instance.PlayEventSound("00", person, index);
                        ZalvaFenSoundPlay.Instance.PlayGameEffectSound(ZalvaFenSoundPlay.EffectType.EventAnimation);
                    }
                    break;
                case "6":
                    {
                        ZalvaFenSoundPlay.Instance.PlayGameEffectSound(ZalvaFenSoundPlay.EffectType.EventAnimation);
                        ZalvaFenSoundPlay.Instance.PlayEventSound("01", person, index);
                    }
                    break;
                case "2":
                case "3":
                    {
                        ZalvaFenSoundPlay.Instance.PlayGameEffectSound(ZalvaFenSoundPlay.EffectType.EventAnimation);
                        ZalvaFenSoundPlay.Instance.PlayEventSound("02", person, index);
                    }
                    break;
                case "4":
                    {
                        ZalvaFenSoundPlay.Instance.PlayGameEffectSound(ZalvaFenSoundPlay.EffectType.EventAnimation);
                        ZalvaFenSoundPlay.Instance.PlayEventSound("04", person, index);
                    }
                    break;
                case "5":
                    {
                        ZalvaFenSoundPlay.Instance.PlayGameEffectSound(ZalvaFenSoundPlay.EffectType.EventAnimation);
                        ZalvaFenSoundPlay.Instance.PlayEventSound("05", person, index);
                    }
                    break;
                case "7":
                    {
                        ZalvaFenSoundPlay.Instance.PlayGameEffectSound(ZalvaFenSoundPlay.EffectType.EventAnimation);
                        ZalvaFenSoundPlay.Instance.PlayEventSound("12", person, index);
                    }
                    break;
                case "9":
                case "12":
                case "13":
                    {
                        ZalvaFenSoundPlay.Instance.StopBackgroundSound();
                        ZalvaFenSoundPlay.Instance.PlayEventSound("06", person, index);
                    }
                    break;
                case "10":
                    {
                        ZalvaFenSoundPlay.Instance.StopBackgroundSound();
                        ZalvaFenSoundPlay.Instance.PlayEventSound("08", person, index);
                    }
                    break;
                case "8":
                    {
                        ZalvaFenSoundPlay.Instance.PlayGameEffectSound(ZalvaFenSoundPlay.EffectType.EventAnimation);
                        ZalvaFenSoundPlay.Instance.PlayEventSound("09", person, index);
                    }
                    break;
            }
        }

        protected override void AutoPlay(List<string> list)
        {
            int index;
            // list[1] is the may-discard flag and list[2] the cancel flag, as built by
            // DealAutoPlay. Discarding takes priority over cancelling.
            if (list[1].Equals("1"))
            {
                // 打牌时
                int count = _gproxy.GetHandCardCount;
                // Only a hand of size 2 modulo 3 has a tile to discard. For example 14 tiles
                // qualifies, while 13 does nothing on this path.
                if (count % 3 == 2)
                {
                    index = _gproxy.PlayerModels[RALREVANPlayerSite.MySite].HandCards.Length;  // 因为我们最右侧的牌是摸到的牌，索引和数组的大小能对应起来
                    string id = _gproxy.PlayerModels[RALREVANPlayerSite.MySite].HandCards[index - 1];
                    _gproxy.SendPlayCard(id);
                    if (actions.Contains(RALREVANSendPlayActionType.Za) || actions.Contains(RALREVANSendPlayActionType.Peng))
                    {  // 打牌
                        ZalvaFenSoundPlay.Instance.StopEffectSound(ZalvaFenSoundPlay.EffectType.EventButtonShow);
                        ZalvaFenSoundPlay.Instance.StopEffectSound(ZalvaFenSoundPlay.EffectType.EventButtonShow);
                    }
                }
            }
            else if (list[2].Equals("1"))
            {
                // 取消杠胡碰对应的操作时
                if (_gproxy.OtherCurCard != null && _gproxy.OtherCurCard.Count > 0)
                {
                    // Cancelling needs at least one claimable tile; its first entry is sent with
                    // the Cancel action.
                    _gproxy.SendPlayAction(RALREVANSendPlayActionType.Cancel, _gproxy.OtherCurCard[0]);
                    if (actions.Contains(RALREVANSendPlayActionType.Za) || actions.Contains(RALREVANSendPlayActionType.Peng))
                    {    // 取消操作
                        ZalvaFenSoundPlay.Instance.StopEffectSound(ZalvaFenSoundPlay.EffectType.EventButtonShow);
                        ZalvaFenSoundPlay.Instance.StopEffectSound(ZalvaFenSoundPlay.EffectType.EventButtonShow);
                    }
                }
            }

            // The action list is emptied after every auto step, whether or not anything was sent.
            actions.Clear();
        }

        public override void PlayCard(string msg)
        {
            // Applies a play broadcast split on ','. Field 0 is the seat, field 1 the type code,
            // field 2 the tile id, and fields 3 and 4 are meld data for the down-card display.
            // Code "0" is a discard; other codes are claims or wins.
            string[] jcmd = msg.Split(',');

            // jcmd[0] 打牌位置   jcmd[1] 打牌类型  jcmd[2]  id
            RALREVANPlayerSite site = (RALREVANPlayerSite)Convert.ToInt32(jcmd[0]);
            if (site == RALREVANPlayerSite.MySite)
            {
                _gproxy.HideSameCardTip();
                SendNotification("ChallengTaskMediatorsettaskbarenable", true);
                SendNotification("LuckBoxMediatorsetbtnboxenable", true);
                SendNotification("LuckBoxMediatorsetbtnduihuanhuafeialpha", true);
                // Codes 1, 2, 4, 5, 6 and 7 by the player's own seat play the tile-drop sound.
                if (jcmd[1].Equals("1") || jcmd[1].Equals("2") || jcmd[1].Equals("4") || jcmd[1].Equals("5") || jcmd[1].Equals("6") || jcmd[1].Equals("7"))
                {
                    // 播放杠碰等操作的牌落者的音效
                    ZalvaFenSoundPlay.Instance.PlayGameEffectSound(ZalvaFenSoundPlay.EffectType.PengCardDown);
                }
            }

            // Codes 9, 10, 12 and 13 hide the cancel-ting button, and for other seats also the hu
            // effect.
            if (jcmd[1].Equals("9") || jcmd[1].Equals("10") || jcmd[1].Equals("12") || jcmd[1].Equals("13"))
            {
                SendNotification("HandCardMediatorhidecancleting");
                if (site != RALREVANPlayerSite.MySite)
                {
                    _gproxy.HideHuEffect();
                }
            }

            // Code 13 is a robbed-kong hu. The flag set here is read in Settlement to choose
            // the lightning effect.
            if (jcmd[1].Equals("13"))
            {
                // The last card is redirected to the tile taken from the kong before the flag is
                // set, so the settlement effects use that tile.
                _gproxy.lastCard = _gproxy.GetLastHuCardByGang(jcmd[2]);
                isQiangGangHu = true;
            }
            else
            {
                isQiangGangHu = false;
            }

            // Same sex mapping as PlayEventSound; it picks the voice for the discard sound below.
            int sex = _gproxy.Players[site].userSex;
            PersonSex person = (PersonSex)(sex == 1 ? 0 : 1);

            //播放事件音效
            PlayEventSound(site, jcmd[1]);

            List<int> list = new List<int>();
            SendNotification("HandCardMediatorhide button");
            _gproxy.HideRedEffect();
            // For codes 1 and 2, if the claimed tile is the last discard still on the table, that
            // tile switches to its alpha material and its seat's current-play animation is
            // stopped.
            if (jcmd[1].Equals("1") || jcmd[1].Equals("2"))
            {
                if (ZalvaFenGameBase._last != null && ZalvaFenGameBase._lastID.Equals(jcmd[2]))
                {
                    ZalvaFenGameBase._last.GetComponent<Renderer>().material = RALREVANGameManage.Instance.GetAlphaMaterial(ZalvaFenGameBase._lastID);
                    Main.instance.StartCoroutine(_gproxy.PlayerModels[ZalvaFenGameBase._lastSite].StopCurPlayCard());
                }
            }

            bool flag = TingPromptList.GetHuPromptList() != null;
            bool isPengBian = jcmd[1].Equals("5");

            // 打牌
            if (jcmd[1].Equals("0"))
            {
                // A discard updates the static _last, _lastID and _lastSite. CardEvent,
                // SendPlayGetCardEffect and Settlement compare later tiles against these.
                ZalvaFenGameBase._last = _gproxy.PlayerModels[site].PlayACard(jcmd[2]);
                _gproxy.RefreshSameCardTip();
                ZalvaFenSoundPlay.Instance.PlayCardSound(jcmd[2], person, _gproxy.GetSoundNumber(site));
                _gproxy.lastCard = ZalvaFenGameBase._last;
                ZalvaFenGameBase._lastID = jcmd[2];
                ZalvaFenGameBase._lastSite = site;

                //判断是否有提示
                RALREVANLastCardEffectManager.Instance.LastTipEffect(site, ZalvaFenGameBase._last);

                // 自己打牌，响应
                if (site == RALREVANPlayerSite.MySite)
                {
                    SendNotification("HandCardMediatorshow look ting");
                    SendNotification("DeskPlayerInfoMediatorshow ting");
                    SendNotification("HandCardMediatorcancel ting");
                    SendNotification("HandCardMediatorcan not play card", true);
                    // The autoplay button follows the hu prompt list: no list sets state 1, a list
                    // without real ting sets 3, and real ting sets 2.
                    if (flag)
                    {
                        if (_gproxy.IsRealTing)
                        {
                            if (_gproxy.TingAutoPlay)  // 听牌后的抓取状态为true
                            {
                                SetAutoPlayButtonState(2);  // 图标为工作状态
                            }
                            else
                            {
                                // After the player's own discard in real ting, autoplay is turned
                                // on if neither ting autoplay nor local autoplay is active. If
                                // local autoplay is on, the hand is updated and the ting alert
                                // plays instead.
                                if (!_gproxy.LocalAutoPlay)
                                {
                                    _gproxy.TingAutoPlay = true;
                                    SetAutoPlayButtonState(2);   // 抓取为工作状态
                                }
                                else  // 听牌抓取状态为true
                                {
                                    PlayUpdateCard(jcmd[2]);
                                    SendNotification("GameMenuMediatorshow sihu alert", false);
                                    SendNotification("HandCardMediatorstart play ting alert effect");
                                    TableWin.SetUiAutoPlay(true);
                                }
                            }
                        }
                        else
                        {
                            SetAutoPlayButtonState(3);   // 抓取为闲置状态
                        }
                    }
                    else
                    {
                        SetAutoPlayButtonState(1);   // 抓取为可用状态
                    }
                }
                else
                {
                    if (flag)
                    {
                        if (_gproxy.IsRealTing)
                        {
                            SetAutoPlayButtonState(2);
                        }
                        else
                        {
                            SetAutoPlayButtonState(3);  // 抓取为闲置状态
                        }
                    }
                    else
                    {
                        SetAutoPlayButtonState(1);   // 抓取为可用状态
                    }
                }
            }
            else
            {
                // Claims send [seat, code] to the hand mediator. Code 7 is sent as 14, matching
                // the Zuan comment.
                list.Add((int)site);
                int id = Convert.ToInt32(jcmd[1]);
                if (id == 7)  // 钻
                    id = 14;
                list.Add(id);
                // 刷新牌和其他玩家的牌
                SendNotification("HandCardMediatorcard event", list);
                // 隐藏最后出牌的提示特效
                RALREVANLastCardEffectManager.Instance.HideEffect();

                // Codes 8 to 13 stop after the card-event notification and last-card effect hide;
                // meld and hand updates below run only for lower codes.
                if (!jcmd[1].Equals("9") && !jcmd[1].Equals("10") && !jcmd[1].Equals("11") && !jcmd[1].Equals("8") && !jcmd[1].Equals("12") && !jcmd[1].Equals("13"))
                {
                    if (flag)
                    {
                        if (_gproxy.IsRealTing)
                        {
                            SetAutoPlayButtonState(2);
                        }
                        else
                        {
                            SetAutoPlayButtonState(3);
                        }
                    }
                    else
                    {
                        SetAutoPlayButtonState(1);
                    }

                    // Codes 2, 3 and 6 first look for an existing PENG or ZA meld whose first tile
                    // matches field 2.
                    if (jcmd[1].Equals("2") || jcmd[1].Equals("3") || jcmd[1].Equals("6"))
                    {
                        //下牌
                        for (int i = 0; i < _gproxy.PlayerModels[site].DownCards.Count; i++)
                        {
                            RALREVANShowCardInfo info = _gproxy.PlayerModels[site].DownCards[i];
                            if (info.Type == RALREVANShowCardType.PENG || info.Type == RALREVANShowCardType.ZA)
                            {
                                if (info.Cards[0].Equals(jcmd[2]))
                                {
                                    info.Destory();
                                    // The matched meld is destroyed and rebuilt at the same index
                                    // i, keeping its position in the row. The method then returns,
                                    // so the hand is not shortened by three.
                                    _gproxy.UpdateDownCardInfo(site, jcmd[1], jcmd[3], jcmd[4], i);

                                    if (site != RALREVANPlayerSite.MySite)
                                    {
                                        _gproxy.PlayerModels[site].UpdateCards();
                                    }
                                    return;
                                }
                            }
                        }
                    }

                    // Reaching here means no existing meld was upgraded. A seat with no model or
                    // no hand array stops without showing the meld.
                    if (!_gproxy.PlayerModels.ContainsKey(site))
                        return;
                    if (_gproxy.PlayerModels[site].HandCards == null)
                        return;

                    // The seat's hand is shortened by three and refilled with "bg" placeholders,
                    // for example 10 becomes 7. Three or fewer leave an empty array. This also
                    // replaces the own seat's array.
                    int handCardCounts = _gproxy.PlayerModels[site].HandCards.Length - 3;
                    if (handCardCounts > 0)
                    {
                        // 刷新出牌玩家牌数据结构
                        string[] handCards = new string[handCardCounts];
                        for (int i = 0; i < handCardCounts; ++i)
                        {
                            handCards[i] = "bg";
                        }

                        _gproxy.PlayerModels[site].HandCards = handCards;
                    }
                    else
                    {
                        _gproxy.PlayerModels[site].HandCards = new string[0];
                    }

                    string str = string.Empty;
                    if (site != RALREVANPlayerSite.MySite)
                    {
                        _gproxy.ShowDownCardInfo(site, jcmd[1], jcmd[3], jcmd[4]);
                        _gproxy.PlayerModels[site].PlayDownCardEffect = true;

                        // For code 2 by another seat, the first exposed-kong transform becomes the
                        // last card when it exists; Unity objects convert to false when missing or
                        // destroyed.
                        if (jcmd[1].Equals("2"))
                        {
                            if (_ysproxy.GetDownMingGangTransform(site, 0))
                            {
                                _gproxy.lastCard = _ysproxy.GetDownMingGangTransform(site, 0);
                            }
                        }
                    }
                    else
                    {
                        _gproxy.ShowDownCardInfo(site, jcmd[1], jcmd[3], jcmd[4]);
                    }

                    // Codes 4, 5 and 7 by the own seat re-enable discarding, which was disabled
                    // after the previous own discard.
                    if (jcmd[1].Equals("4") || jcmd[1].Equals("5") || jcmd[1].Equals("7"))
                    {
                        if (site == RALREVANPlayerSite.MySite)
                        {
                            SendNotification("HandCardMediatorcan not play card", false);
                        }
                    }
                }
            }
        }

        // 随机出操作的牌数据
        protected string[] RandomCard(string[] carddatas)
        {
            // Returns a shuffled copy and leaves the input array unchanged. Empty and one-element
            // inputs come back as plain copies.
            string[] data = new string[carddatas.Length];
            for (int i = 0; i < carddatas.Length; ++i)
            {
                data[i] = carddatas[i];
            }

            System.Random random = new System.Random();

            int n = data.Length;
            // Fisher-Yates: each index from the end swaps with a random index at or below it. For
            // three tiles, i = 2 picks j from 0 to 2 and then i = 1 picks j from 0 to 1.
            for (int i = n - 1; i > 0; --i)
            {
                int j = random.Next(i + 1);

                string temp = data[j];
                data[j] = data[i];
                data[i] = temp;
            }
            return data;
        }

        // 初始化比赛
        public override void InitGame(string cmdMsg)
        {
            // Restores a table after reconnect. The leading character is dropped and the rest is
            // split on ';'. Field 1 is the pao info, 2 to 10 the position data, 6 the banker
            // choices, 11 to 14 each seat's kou string, 17 the tiles left, 18 the last discard
            // seat and 19 to 22 each seat's "hand_melds_discards".
            string newMsg = cmdMsg.Substring(1);
            SendNotification("HandCardMediatorshow di effect", false);  // 隐藏取消按钮底部光圈
            SendNotification("HandCardMediatorhidekoucardtips");    //  隐藏自己扣牌提示信息
            SendNotification("HandCardMediatorshowwaitotherkoucardtips", false);    //  隐藏等待其他玩家扣牌信息
            SendNotification("HandCardMediatorhideseltcardxuarrow");    //  隐藏自己手牌处选中扣牌的箭头指示
            SendNotification("HandCardMediatorsetmyseltxutips", false);   //  隐藏自己选牌的花费金币数额提示
            _ysproxy.IsKouPaiSection = false;

            // A state digit below 3 unlocks the recovered game at once. Digit '3' is the deal
            // stage handled below.
            if (newMsg[0] - 48 < 3)
            {
                Main.instance.StartCoroutine(UnLockRecoverGame());  // 解除游戏锁定
            }

            bool isDealStage = newMsg[0] == '3';
            string[] jcmd = newMsg.Split(';');  // 好友房系统传过来的 ';' 之间的信息： 131;3;131;3;131;120;0;1;0;0;231; 初始信息
            // The counter tracks how many seats start a discard replay. At the end, zero means the
            // unlock runs immediately.
            _initCardCount = 0;

            _gproxy.friendTablePaoInfo = Convert.ToInt32(jcmd[1]);

            StringBuilder position = new StringBuilder();
            position.Append("0");
            // Fields 2 to 10 are joined with trailing commas behind a "0" prefix, the leading
            // command digit InitPosition expects.
            for (int i = 2; i < 11; i++)
            {
                position.Append(jcmd[i]);
                position.Append(",");
            }
            
            _gproxy.InitPosition(position.ToString());

            //init banker
            StringBuilder bankerData = new StringBuilder();
            // The banker string is "1" followed by fields 7 to 10, each ending in a comma. Fields
            // 7 to 10 also appear in the position string.
            bankerData.Append("1");
            bankerData.Append(jcmd[7] + ",");
            bankerData.Append(jcmd[8] + ",");
            bankerData.Append(jcmd[9] + ",");
            bankerData.Append(jcmd[10] + ",");

            RALREVANBankerPController banker = Facade.RetrieveProxy("BankerProxy") as RALREVANBankerPController;
            banker.InitBanker(bankerData.ToString());

            banker.SelectState.Clear();
            // Field 6 must hold four comma-separated choices, applied in seat order MySite, Right,
            // Opposite, Left.
            string[] selectBanker = jcmd[6].Split(',');
            banker.AddSelectState(RALREVANPlayerSite.MySite, selectBanker[0]);
            banker.AddSelectState(RALREVANPlayerSite.Right, selectBanker[1]);
            banker.AddSelectState(RALREVANPlayerSite.Opposite, selectBanker[2]);
            banker.AddSelectState(RALREVANPlayerSite.Left, selectBanker[3]);

            // 组合恢复手牌用的发牌数据
            StringBuilder cardData = new StringBuilder();
            // Fields 15 and 16 open the card message handed to InitCardDate in the play-stage
            // branch. When both are "0", neither the deal nor the play branch runs.
            cardData.Append(jcmd[15] + ";");
            cardData.Append(jcmd[16] + ";");

            int lastCardLeftCount = Convert.ToInt32(jcmd[17]);
            int lastCardPosition = Convert.ToInt32(jcmd[18]);
            _lastCardPosition = lastCardPosition;
            // Only seats 0 to 3 update the static last-discard seat; other values are kept in
            // _lastCardPosition only.
            if (lastCardPosition >= 0 && lastCardPosition <= 3)
            {
                ZalvaFenGameBase._lastSite = (RALREVANPlayerSite)lastCardPosition;
            }
            // The banker is the default seat for the turn markers; the play-stage branch may
            // replace it.
            RALREVANPlayerSite site = _gproxy.BankerPositiion;

            // 只扣牌了，还没有发牌
            if (jcmd[15].Equals("0") && jcmd[16].Equals("0"))
            {
                // 扣牌未开始
            }
            // 开始发牌阶段
            else if (isDealStage)
            {
                InitSendIndex();
                SendNotification("HandCardMediatorhidesendcard");
                SendNotification("DeskMediatorset label state", RALREVANTile.TileState.Null);

                SendNotification("DeskMediatorupdate num");
                string[] myData = jcmd[19].Split('_');
                // An empty or "0" hand field means no tiles.
                string[] myHandCards = myData[0] == string.Empty || myData[0] == "0" ? new string[0] : myData[0].Split(',');
                string kouStr = jcmd[11]; // 自己准备扣的牌

                this._gproxy.PlayerModels[RALREVANPlayerSite.MySite].KouCards.Clear();
                this._gproxy.GetKouCards(RALREVANPlayerSite.MySite, jcmd[11]);

                // Each kou tile is two characters, so the count adds half the kou string's length.
                // For example 9 hand tiles and an 8-character kou string give 9 + 4 = 13.
                int mycount = myHandCards.Length + (kouStr.Length / 2);  // 自己的牌   实际的手牌 + 准备扣的牌
                SendNotification("HandCardMediatorupdatedowncards");
                
                // Under 13 tiles the player is still choosing kou tiles, so the kou section
                // reopens. Four or more kou tiles show the kou prompt.
                if (mycount < 13)
                {
                    // 显示自己扣牌的界面
                    _ysproxy.IsKouPaiSection = true;

                    if (kouStr.Length / 2 >= 4)
                    {
                        // 2排了，不用再选右边的牌
                        SendNotification("HandCardMediatorshowkoucardtips");
                    }
                }
                else
                {
                    // 没有扣牌
                    _ysproxy.IsKouPaiSection = false;
                    // At 13 or more the kou step is over: the shuffled copy drives the dealing
                    // display while HandCards keeps the server order.
                    _gproxy.PlayerModels[RALREVANPlayerSite.MySite].RandomHandCards = RandomCard(myHandCards);
                    _gproxy.PlayerModels[RALREVANPlayerSite.MySite].HandCards = myHandCards;
                    TableMessageEvent.SetMessageDelayTime(1f);
                    SendNotification("HandCardMediatorshow");
                    SendNotification("HandCardMediatorshowwaitotherkoucardtips", true);
                    SendNotification("HandCardMediatorhide button");
                    SendNotification("HandCardMediatorhidekoucardtips");
                }

                // 右边玩家的手牌信息，转换为客户端的数据结构
                string[] rightData = jcmd[20].Split('_');
                // Each other seat is shown the same way: its hand count plus kou tiles under 13
                // plays the kou-in-progress effect with 4 and the kou count, otherwise the full
                // hand effect.
                int rightCount = Convert.ToInt32(rightData[0]);
                int rKoucount = jcmd[12].Length / 2;
                this._gproxy.PlayerModels[RALREVANPlayerSite.Right].KouCards.Clear();
                this._gproxy.GetKouCards(RALREVANPlayerSite.Right, jcmd[12]);
                int rRightCount = rightCount + rKoucount;
                this._ysproxy.PlayerModels[RALREVANPlayerSite.Right].UpdateOtherPlayerKouCard();
                // 如果不满13张，根据扣牌的牌数，对手牌进行组合
                if (rRightCount < 13)
                {
                    this._ysproxy.PlayerModels[RALREVANPlayerSite.Right].SinglePlayerEffectCard(4, rKoucount);
                }
                else
                {
                    this._ysproxy.PlayerModels[RALREVANPlayerSite.Right].EffectCard(RALREVANPlayerSite.Right, rightCount);
                }

                string[] oppoData = jcmd[21].Split('_');
                int oppoCount = Convert.ToInt32(oppoData[0]);
                this._gproxy.PlayerModels[RALREVANPlayerSite.Opposite].KouCards.Clear();
                this._gproxy.GetKouCards(RALREVANPlayerSite.Opposite, jcmd[13]);
                int oppokouCount = jcmd[13].Length / 2;
                int oppoRightCount = oppoCount + oppokouCount;
                this._ysproxy.PlayerModels[RALREVANPlayerSite.Opposite].UpdateOtherPlayerKouCard();

                if (oppoRightCount < 13)
                {
                    this._ysproxy.PlayerModels[RALREVANPlayerSite.Opposite].SinglePlayerEffectCard(4, oppokouCount);
                }
                else
                {
                    this._ysproxy.PlayerModels[RALREVANPlayerSite.Opposite].EffectCard(RALREVANPlayerSite.Opposite, oppoCount);
                }
  
                string[] leftData = jcmd[22].Split('_');
                int leftCount = Convert.ToInt32(leftData[0]);
                this._gproxy.PlayerModels[RALREVANPlayerSite.Left].KouCards.Clear();
                this._gproxy.GetKouCards(RALREVANPlayerSite.Left, jcmd[14]);
                int leftkouCount = jcmd[14].Length / 2;
                int leftRightCount = leftCount + leftkouCount;
                this._ysproxy.PlayerModels[RALREVANPlayerSite.Left].UpdateOtherPlayerKouCard();
                if (leftRightCount < 13)
                {
                    this._ysproxy.PlayerModels[RALREVANPlayerSite.Left].SinglePlayerEffectCard(4, leftkouCount);
                }
                else
                {
                    this._ysproxy.PlayerModels[RALREVANPlayerSite.Left].EffectCard(RALREVANPlayerSite.Left, leftCount);
                }
            }
            // 开始游戏阶段，比如中途断线后，需要实现牌局回放
            else
            {
                // Play-stage recovery: each seat's kou pile and melds are cleared and rebuilt, and
                // its hand count or tiles join the card message for InitCardDate.
                SendNotification("DeskMediatorset label state", RALREVANTile.TileState.Paly);
                _gproxy.Count = lastCardLeftCount;
                SendNotification("DeskMediatorupdate num");

                // 玩家1 明杠、扣牌等的牌局数据
                string[] myData = jcmd[19].Split('_');  // myData[0]手牌 myData[1]明杠、扣牌等的牌局数据
                cardData.Append(myData[0] + ";");
                this._gproxy.PlayerModels[RALREVANPlayerSite.MySite].KouCards.Clear();
                this._gproxy.PlayerModels[RALREVANPlayerSite.MySite].DownCards.Clear();
                this._gproxy.GetKouCards(RALREVANPlayerSite.MySite, jcmd[11]);

                if (!myData[1].Equals("0"))
                {
                    // Melds are separated by '-', each "type,a,b" converted with ConvertType, as
                    // in UpdateCards.
                    string[] downCardData = myData[1].Split('-');
                    for (int i = 0; i < downCardData.Length; ++i)
                    {
                        string[] downData = downCardData[i].Split(',');
                        _gproxy.ShowDownCardInfo(RALREVANPlayerSite.MySite, _gproxy.ConvertType(downData[0]), downData[1], downData[2]);
                    }
                }

                int myCardCount = myData[0] == string.Empty || myData[0] == "0" ? 0 : myData[0].Split(',').Length;
                // Kou count plus hand count of 2 modulo 3 marks the seat about to discard. For
                // example 4 + 10 = 14 gives 2. Later seats overwrite earlier ones.
                int total = _gproxy.GetHandCardKouCount(RALREVANPlayerSite.MySite) + myCardCount;
                if (total % 3 == 2)
                {
                    site = RALREVANPlayerSite.MySite;
                }

                // A discard list other than "0" is replayed through Restitution with
                // InitCardComplete, and the counter rises. For the last-discard seat, the final id
                // in the list becomes _lastID.
                if (!myData[2].Equals("0"))
                {
                    ++_initCardCount;
                    if (ZalvaFenGameBase._lastSite == RALREVANPlayerSite.MySite)
                    {
                        List<string> list = new List<string>(myData[2].Split(','));
                        ZalvaFenGameBase._lastID = list[list.Count - 1];
                    }

                    _gproxy.PlayerModels[RALREVANPlayerSite.MySite].Restitution(myData[2], InitCardComplete);
                }

                // 玩家2 的明杠、扣牌等的牌局数据
                string[] rightData = jcmd[20].Split('_');
                cardData.Append(rightData[0] + ";");
                this._gproxy.PlayerModels[RALREVANPlayerSite.Right].KouCards.Clear();
                this._gproxy.PlayerModels[RALREVANPlayerSite.Right].DownCards.Clear();
                this._gproxy.GetKouCards(RALREVANPlayerSite.Right, jcmd[12]);

                if (!rightData[1].Equals("0"))
                {
                    string[] downCardData = rightData[1].Split('-');
                    for (int i = 0; i < downCardData.Length; ++i)
                    {
                        string[] downData = downCardData[i].Split(',');
                        _gproxy.ShowDownCardInfo(RALREVANPlayerSite.Right, _gproxy.ConvertType(downData[0]), downData[1], downData[2]);
                    }
                }
                _gproxy.PlayerModels[RALREVANPlayerSite.Right].UpdateCards();

                // 服务器发过来的右边的信息：右边扣牌的数量 + 右边的手牌数量
                total = _gproxy.GetHandCardKouCount(RALREVANPlayerSite.Right) + Convert.ToInt32(rightData[0]);
                if (total % 3 == 2)
                {
                    site = RALREVANPlayerSite.Right;
                }

                if (!rightData[2].Equals("0"))
                {
                    ++_initCardCount;
                    if (ZalvaFenGameBase._lastSite == RALREVANPlayerSite.Right)
                    {
                        List<string> list = new List<string>(rightData[2].Split(','));
                        ZalvaFenGameBase._lastID = list[list.Count - 1];
                    }

                    _gproxy.PlayerModels[RALREVANPlayerSite.Right].Restitution(rightData[2], InitCardComplete);
                }

                string[] oppoData = jcmd[21].Split('_');
                cardData.Append(oppoData[0] + ";");
                this._gproxy.PlayerModels[RALREVANPlayerSite.Opposite].KouCards.Clear();
                this._gproxy.PlayerModels[RALREVANPlayerSite.Opposite].DownCards.Clear();
                this._gproxy.GetKouCards(RALREVANPlayerSite.Opposite, jcmd[13]);
                if (!oppoData[1].Equals("0"))
                {
                    string[] downCardData = oppoData[1].Split('-');
                    for (int i = 0; i < downCardData.Length; ++i)
                    {
                        string[] downData = downCardData[i].Split(',');
                        _gproxy.ShowDownCardInfo(RALREVANPlayerSite.Opposite, _gproxy.ConvertType(downData[0]), downData[1], downData[2]);
                    }
                }
                _gproxy.PlayerModels[RALREVANPlayerSite.Opposite].UpdateCards();

                total = _gproxy.GetHandCardKouCount(RALREVANPlayerSite.Opposite) + Convert.ToInt32(oppoData[0]);
                if (total % 3 == 2)
                {
                    site = RALREVANPlayerSite.Opposite;
                }

                if (!oppoData[2].Equals("0"))
                {
                    ++_initCardCount;
                    if (ZalvaFenGameBase._lastSite == RALREVANPlayerSite.Opposite)
                    {
                        List<string> list = new List<string>(oppoData[2].Split(','));
                        ZalvaFenGameBase._lastID = list[list.Count - 1];
                    }

                    _gproxy.PlayerModels[RALREVANPlayerSite.Opposite].Restitution(oppoData[2], InitCardComplete);
                }

                string[] leftData = jcmd[22].Split('_');
                // The left seat's field is appended without a trailing ';', giving
                // "f15;f16;own;right;opposite;left". Six fields send InitCardDate into its
                // three-count branch, building the hands at once.
                cardData.Append(leftData[0]);
                this._gproxy.PlayerModels[RALREVANPlayerSite.Left].KouCards.Clear();
                this._gproxy.PlayerModels[RALREVANPlayerSite.Left].DownCards.Clear();
                this._gproxy.GetKouCards(RALREVANPlayerSite.Left, jcmd[14]);
                if (!leftData[1].Equals("0"))
                {
                    string[] downCardData = leftData[1].Split('-');
                    for (int i = 0; i < downCardData.Length; ++i)
                    {
                        string[] downData = downCardData[i].Split(',');
                        _gproxy.ShowDownCardInfo(RALREVANPlayerSite.Left, _gproxy.ConvertType(downData[0]), downData[1], downData[2]);
                    }
                }
                _gproxy.PlayerModels[RALREVANPlayerSite.Left].UpdateCards();
                total = _gproxy.GetHandCardKouCount(RALREVANPlayerSite.Left) + Convert.ToInt32(leftData[0]);
                if (total % 3 == 2)
                {
                    site = RALREVANPlayerSite.Left;
                }

                if (!leftData[2].Equals("0"))
                {
                    ++_initCardCount;
                    if (ZalvaFenGameBase._lastSite == RALREVANPlayerSite.Left)
                    {
                        List<string> list = new List<string>(leftData[2].Split(','));
                        ZalvaFenGameBase._lastID = list[list.Count - 1];
                    }

                    _gproxy.PlayerModels[RALREVANPlayerSite.Left].Restitution(leftData[2], InitCardComplete);
                }

                InitCardDate(cardData.ToString(), true);
                SendNotification("DeskPlayerInfoMediatorshow liang info");
            }

            // The turn markers use the banker by default or the seat found by the modulo test
            // during play-stage recovery.
            SendNotification("DeskMediatorupdate index", site);

            SendNotification("DeskPlayerInfoMediatorupdate index", site);
            SendNotification("GameMenuMediatorshow");

            // When no seat had discards to replay, the unlock coroutine starts here.
            if (_initCardCount == 0)
            {
                Main.instance.StartCoroutine(UnLockRecoverGame());
            }
        }

        //游戏继续后，changeData空
        public override void Continue(bool flag)
        {
            base.Continue(flag);
            SendNotification("DeskMediatorset label state", RALREVANTile.TileState.Null);
        }

        // 展示牌形，处理CS_Shape消息
        public override void CardShape(string msg)
        {
            string[] jcmd = msg.Split(';');
            // Records the final hand shapes. Field 3 is the player's own hand ("0" means empty),
            // fields 7 to 10 each seat's kou data, field 0 the winner and field 1 the loser.
            // HuAction later reads the stored field array.
            string[] data = jcmd[3] == "0" ? new string[0] : jcmd[3].Split(',');

            _gproxy.PlayerModels[RALREVANPlayerSite.MySite].HandCards = data;
            // A hand of size 2 modulo 3 holds a drawn tile, so GetCard marks it.
            if (_gproxy.PlayerModels[RALREVANPlayerSite.MySite].HandCardsCount % 3 == 2)
            {
                _gproxy.PlayerModels[RALREVANPlayerSite.MySite].GetCard();
            }

            int kindex = 7;
            for (int i = 0; i < 4; ++i)
            {
                RALREVANPlayerSite SS = (RALREVANPlayerSite)i;
                // Seats 0 to 3 are cast to RALREVANYanShanGamePlayer; a model of any other type
                // throws here.
                RALREVANYanShanGamePlayer other = (RALREVANYanShanGamePlayer)_gproxy.PlayerModels[SS];
                other.kouCardData = _ysproxy.Get_cards_array(jcmd[kindex]);

                ++kindex;
            }

            SendNotification("HandCardMediatorupdate card");

            int winSite = Convert.ToInt32(jcmd[0]);
            // The winner's kou tiles are in field winner + 11, for example winner 2 reads field
            // 13. Out-of-range winners, including -1, leave HuKouCards unchanged.
            if (winSite >= 0 && winSite + 11 < jcmd.Length)
            {
                _ysproxy.HuKouCards = jcmd[winSite + 11];
            }

            // Sets the losesite field that Settlement, HuAction and DoMyself read later.
            losesite = Convert.ToInt32(jcmd[1]);

            // 记录最后胡牌的牌数据的结构
            RALREVANGameInfo _cur = new RALREVANGameInfo(winSite, losesite, jcmd[2]);
            _gproxy.CurInfo = _cur;

            // HuAction reads fields 3 to 6 from this array, so CardShape must run before it.
            _huHandcards = jcmd;
            SendNotification("DeskPlayerInfoMediatorhide info");
            SendNotification("HandCardMediatorhidecancleting");
            RALREVANLastCardEffectManager.Instance.HideEffect();
        }

        //游戏结束
        public override void InitGameEnd(List<string> list)
        {
            // Restores a finished round: list[0] uses CardShape's layout and list[1] uses
            // Settlement's layout from index 2 onward. It sets scores, fans, penalty data and
            // bankruptcy info, then hides every in-round panel.
            string[] jcmd = list[0].Split(';');

            string[] myTiles = jcmd[3].Split(',');
            string[] rightTiles = jcmd[4].Split(',');
            string[] oppoTiles = jcmd[5].Split(',');
            string[] leftTiles = jcmd[6].Split(',');

            int winsite = Convert.ToInt32(jcmd[0]);  // 哪个位置
            // This local hides the inherited losesite field, so that field keeps whatever
            // CardShape last stored.
            int losesite = Convert.ToInt32(jcmd[1]);  // 死位
            RALREVANGameInfo game = new RALREVANGameInfo(winsite, losesite, jcmd[2]);
            _gproxy.CurInfo = game;

            // 小结算处理
            string[] ixList = list[1].Split(';');
            // Scores are stored in seat order MySite, Right, Opposite, Left from fields 2 to 5.
            _gproxy.Scores.Clear();
            _gproxy.Scores.Add(ixList[2]);    // 自己本局成绩
            _gproxy.Scores.Add(ixList[3]);    // 右边玩家本局成绩
            _gproxy.Scores.Add(ixList[4]);    // 对家玩家本局成绩
            _gproxy.Scores.Add(ixList[5]);    // 左边玩家本局成绩
            _gproxy.CurInfo.Cards = ixList[6];

            // Field 10 lists fans separated by ',', each "name_value" split on '_'.
            string[] fans = ixList[10].Split(',');
            _gproxy.Fans.Clear();
            for (int i = 0; i < fans.Length; ++i)  // 番种处理
            {
                string[] fan = fans[i].Split('_');
                _gproxy.Fans.Add(fan[0], fan[1]);
            }
            _gproxy.MingGang.Clear();
            _gproxy.AnGang.Clear();

            _ysproxy.sifuLaoData.Clear();

            if (ixList.Length > 15)
            {
                RALREVANPlayerSite loseSite = (RALREVANPlayerSite)Convert.ToInt32(ixList[1]); // 放泡的人
                // Every seat gets "0" except the discarder in field 1, who gets field 15 when it
                // is positive. For example discarder 2 with field 15 set to "3" stores "3" for
                // seat 2 and "0" for the others.
                int beilei = Convert.ToInt32(ixList[15]);
                RALREVANPlayerSite[] lsList = (RALREVANPlayerSite[])Enum.GetValues(typeof(RALREVANPlayerSite));
                foreach (RALREVANPlayerSite item in lsList)
                {
                    if (item == loseSite && beilei > 0)
                    {
                        //放泡者扣这么多分
                        _ysproxy.sifuLaoData.Add(item, beilei.ToString());
                    }
                    else
                    {
                        _ysproxy.sifuLaoData.Add(item, "0");
                    }
                }
            }

            // 点炮、自摸时处理每个玩家的破产信息
            if (_gproxy.CurInfo.WinSite != -1)
            {
                // Bankruptcy values come from fields 11 to 14 when present, otherwise all "0", and
                // only when someone won.
                if (ixList.Length > 14)
                {
                    _gproxy.CurInfo.InitBankruptcyInfo(ixList[11], ixList[12], ixList[13], ixList[14]);
                }
                else
                {
                    _gproxy.CurInfo.InitBankruptcyInfo("0", "0", "0", "0");
                }
            }

            // The settlement panel is shown with false, then all in-round panels, timers and
            // effects are hidden and the hand data cleared.
            SendNotification("SettlementMediatorshow", false);
            SendNotification("HandCardMediatorhide");  // 隐藏手牌界面
            SendNotification("InterestingMediatorBouncePage");  // 隐藏弹窗提示
            SendNotification("HelpMediatorHide");   // 隐藏提示操作
            SendNotification("GameMenuMediatorautomatic play", false);  // 游戏菜单，自动操作
            SendNotification("GameMenuMediatorshow sihu alert", false); // 马上胡的信息提示
            SendNotification("DeskPlayerInfoMediatorhide info");    // 桌子玩家头像界面，隐藏全部设置
            SendNotification("DeskPlayerInfoMediatorcan click", false); // 桌子玩家头像界面，不可点击
            SendNotification("HandCardMediatorhide button");    // 手牌界面，隐藏按钮
            SendNotification("HandCardMediatorshow auto cancel", false);    //  自动取消
            SendNotification("HandCardMediatorstop timer"); //  停止计时器
            SendNotification("HandCardMediatorset ting star effect", false);    //  听牌特效
            SendNotification("HandCardMediatorclear data"); //  清理数据
        }

        //结算
        public override void Settlement(string msg)
        {
            // Live settlement, in the same layout as InitGameEnd's second string. Field 0 "-1" is
            // a draw; otherwise it rebuilds fans, penalty and bankruptcy data and schedules the
            // win effects.
            string[] jcmd = msg.Split(';');
            _gproxy.Scores.Clear();
            _gproxy.Scores.Add(jcmd[2]);
            _gproxy.Scores.Add(jcmd[3]);
            _gproxy.Scores.Add(jcmd[4]);
            _gproxy.Scores.Add(jcmd[5]);
            // The game info being updated was created by CardShape or InitGameEnd; CurInfo is used
            // without a null check.
            _gproxy.CurInfo.Cards = jcmd[6];

            // 隐藏提示界面
            SendNotification("InterestingMediatorBouncePage");
            SendNotification("HelpMediatorHide");
            SendNotification("HandCardMediatorhide button");
            SendNotification("HandCardMediatorshow auto cancel", false);
            SendNotification("HandCardMediatorstop timer");
            SendNotification("HandCardMediatorstop store timer");
            SendNotification("GameMenuMediatorhide left button");
            SendNotification("DeskPlayerInfoMediatorhide info");
            SendNotification("DeskPlayerInfoMediatorcan click", false);
            SendNotification("GameMenuMediatorautomatic play", false);
            SendNotification("GameMenuMediatorshow sihu alert", false);
            SendNotification("HandCardMediatorset ting star effect", false);
            SendNotification("PlayerCareMediatorhide card");

            if (jcmd[0].Equals("-1"))  // 流局处理
            {
                SendNotification("SettlementMediatorshow liu ju");
                _gproxy.HideRedEffect();
                _gproxy.HideHuEffect();
                // On a draw, LiuJu runs two seconds after the draw panel appears.
                CoroutineManager.Instance.Play(2f, LiuJu);
            }
            else
            {
                string[] fans = jcmd[10].Split(',');
                _gproxy.Fans.Clear();
                for (int i = 0; i < fans.Length; ++i)
                {
                    string[] fan = fans[i].Split('_');
                    _gproxy.Fans.Add(fan[0], fan[1]);
                }
                _gproxy.MingGang.Clear();
                _gproxy.AnGang.Clear();

                _ysproxy.sifuLaoData.Clear();
                if (jcmd.Length > 15)
                {
                    RALREVANPlayerSite loseSite = (RALREVANPlayerSite)Convert.ToInt32(jcmd[1]);
                    int beilei = Convert.ToInt32(jcmd[15]);
                    RALREVANPlayerSite[] lsList = (RALREVANPlayerSite[])Enum.GetValues(typeof(RALREVANPlayerSite));
                    foreach (RALREVANPlayerSite item in lsList)
                    {
                        if (item == loseSite && beilei > 0)
                        {
                            //放泡者扣这么多分
                            _ysproxy.sifuLaoData.Add(item, beilei.ToString());
                        }
                        else
                        {
                            _ysproxy.sifuLaoData.Add(item, "0");
                        }
                    }
                }

                if (_gproxy.CurInfo.WinSite != -1)
                {
                    //破产
                    if (jcmd.Length > 14)
                    {
                        _gproxy.CurInfo.InitBankruptcyInfo(jcmd[11], jcmd[12], jcmd[13], jcmd[14]);
                    }
                    else
                    {
                        _gproxy.CurInfo.InitBankruptcyInfo("0", "0", "0", "0");
                    }
                }

                // Sets the winsite field that DoMyself and OtherHuAction use after HuAction.
                winsite = (RALREVANPlayerSite)Convert.ToInt32(jcmd[0]);
                // A robbed kong is detected either by the winning tile matching the last discard,
                // or by the code-13 flag set in PlayCard.
                bool isQiangGang = ZalvaFenGameBase._lastID.Equals(jcmd[7]);
                // A robbed kong is recognised when field 7 equals the last discard id and someone
                // discarded, or when PlayCard saw code 13. It shows the lightning effect, stops
                // the discarder's play animation and starts at once.
                if ((losesite != -1 && isQiangGang) || isQiangGangHu)
                {
                    _gproxy.ShowLightningEffect(winsite == RALREVANPlayerSite.MySite);
                    Main.instance.StartCoroutine(_gproxy.PlayerModels[(RALREVANPlayerSite)losesite].StopCurPlayCard());
                    CoroutineManager.Instance.Play(0f, StartLightning);
                }
                else if (losesite == -1)
                {
                    // A self-draw (losesite -1) waits one second before StartLightning; any other
                    // win starts at once.
                    CoroutineManager.Instance.Play(1f, StartLightning);
                }
                else
                {
                    CoroutineManager.Instance.Play(0f, StartLightning);
                }
            }
            // SettlementPlaying makes UpdateCards ignore refreshes until the next deal resets
            // it.
            _gproxy.IsCanPlayCard = false;
            // Blocks UpdateCards until DealCards clears the flag, so late refreshes cannot redraw
            // hands during the settlement animation.
            _gproxy.SettlementPlaying = true;
            _gproxy.TingAutoPlay = false;
            _gproxy.IsMyTurn = false;
        }

        //(胡了)展示手牌并播放赢的动画
        public override void HuAction(int winsite)
        {
            // Reveals all hands from the array CardShape stored, then plays the win sequence.
            // Fields equal to "" or "0" are treated as empty hands. A winner of -1 only reveals
            // hands.
            SendNotification("HandCardMediatorhide");
            string[] myTiles = _huHandcards[3] == string.Empty || _huHandcards[3] == "0" ? new string[0] : _huHandcards[3].Split(',');
            string[] rightTiles = _huHandcards[4] == string.Empty || _huHandcards[4] == "0" ? new string[0] : _huHandcards[4].Split(',');
            string[] oppoTiles = _huHandcards[5] == string.Empty || _huHandcards[5] == "0" ? new string[0] : _huHandcards[5].Split(',');
            string[] leftTiles = _huHandcards[6] == string.Empty || _huHandcards[6] == "0" ? new string[0] : _huHandcards[6].Split(',');

            // The player's own model is refreshed before every seat's tiles are revealed, the own
            // seat last.
            _gproxy.PlayerModels[RALREVANPlayerSite.MySite].UpdateCards();  // 刷新自己的手牌
            _gproxy.PlayerModels[RALREVANPlayerSite.Right].ShowCards(rightTiles);  // 把开始得到的手牌的全部信息展示出来
            _gproxy.PlayerModels[RALREVANPlayerSite.Opposite].ShowCards(oppoTiles);
            _gproxy.PlayerModels[RALREVANPlayerSite.Left].ShowCards(leftTiles);
            _gproxy.PlayerModels[RALREVANPlayerSite.MySite].ShowCards(myTiles);

            // Winner code 4 makes every seat with tiles play HuPai(4) and flips the empty ones.
            // WaitForTime follows after five seconds.
            if (winsite == 4)
            {
                RALREVANPlayerSite[] eles = (RALREVANPlayerSite[])Enum.GetValues(typeof(RALREVANPlayerSite));
                for (int i = 0; i < eles.Length; ++i)
                {
                    RALREVANPlayerSite es = eles[i];

                    RALREVANYanShanGamePlayer other = (RALREVANYanShanGamePlayer)_gproxy.PlayerModels[es];
                    if (other.HandCards != null && other.HandCards.Length != 0)
                    {
                        // Clearing actionFinish stops HuPai from chaining into OtherHuAction for
                        // these seats.
                        _gproxy.PlayerModels[eles[i]].actionFinish = null;
                        _gproxy.PlayerModels[eles[i]].HuPai(4);
                    }
                    else
                    {
                        _gproxy.PlayerModels[es].PlayFlopEffect();
                    }
                }
                CoroutineManager.Instance.Play(5f, WaitForTime);
            }
            else if (winsite != -1)
            {
                // A self-draw plays the zimo effect and delays DoMyself by one second; a discard
                // win calls it at once. DoMyself uses the winsite field from Settlement, not this
                // parameter.
                if (losesite == -1)
                {
                    SendNotification("HandCardMediatorshow zimo effect");
                    CoroutineManager.Instance.Play(1f, DoMyself);  // 一秒后执行DoMyself方法
                }
                else
                {
                    DoMyself();
                }
            }
        }

        //自己胡
        protected override void DoMyself()
        {
            // If the winner has an empty hand it flips the tiles and runs OtherHuAction directly.
            // Otherwise OtherHuAction is set as the callback that runs when the winner's HuPai
            // finishes.
            RALREVANYanShanGamePlayer other = (RALREVANYanShanGamePlayer)_gproxy.PlayerModels[winsite];
            if (other.HandCards != null && other.HandCards.Length == 0)
            {
                OtherHuAction();
                _gproxy.PlayerModels[winsite].PlayFlopEffect();
            }
            else
            {
                _gproxy.PlayerModels[winsite].actionFinish = OtherHuAction;
                _gproxy.PlayerModels[winsite].HuPai(losesite);
            }
        }

        //他人胡自己放炮
        protected override void OtherHuAction()
        {
            // Plays the reveal for every seat in Players except the winner: seats with tiles run
            // HuPai with their own seat number, and empty hands flip. WaitForTime follows after
            // six seconds.
            foreach (RALREVANPlayerSite si in _gproxy.Players.Keys)
            {
                if (si != winsite)
                {
                    RALREVANYanShanGamePlayer other = (RALREVANYanShanGamePlayer)_gproxy.PlayerModels[si];
                    if (other.HandCards != null && other.HandCards.Length != 0)
                    {
                        // The callback is cleared so these seats' HuPai cannot run OtherHuAction
                        // again.
                        _gproxy.PlayerModels[si].actionFinish = null;
                        _gproxy.PlayerModels[si].HuPai((int)si);
                    }
                    else
                    {
                        _gproxy.PlayerModels[si].PlayFlopEffect();
                    }
                }
            }
            CoroutineManager.Instance.Play(6f, WaitForTime);
        }

        //结束
        public override void End()
        {
            // After the base cleanup, each seat's index information is reset and the kou section
            // flag cleared, ready for the next deal.
            base.End();

            InitSendIndex();
            _ysproxy.IsKouPaiSection = false;
        }

        // 退出游戏，卸载资源
        public override void BackLoginUnLoad()
        {
            // The base unload runs first, then the update mediator is told to destroy itself.
            base.BackLoginUnLoad();
            SendNotification("UpdateMediatordestroy");
        }

        public override void ShowEmptyDesk()
        {
            // Besides the base behaviour, clears the shown-tile info and resets the desk label to
            // the Null state.
            base.ShowEmptyDesk();

            SendNotification("DeskPlayerInfoMediatorhide liang info");
            SendNotification("DeskMediatorset label state", RALREVANTile.TileState.Null);
        }

        #endregion
    }
}
