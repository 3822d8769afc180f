/*
 * Builds and runs a per-seat player info card overlay. Prog_InitView finds the card, icon and prop
 * containers, wires the buttons on every seat card, and fills each card's grid with four prop
 * items. ShowCard fills one seat's card from member and table data. Prop, kick-out and mute
 * buttons read the seat from the card child's name and pass it to the public callbacks. A held
 * prop item is tracked in the shared pressGo field until released, dragged out, closed or fired.
 * The derived common controller hides the management buttons and shows a coin label and a
 * sex-based frame instead.
 */
using ElteNo.CBase;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace BririBex
{
    public class RALREVANPlayerCardBaseVController : RALREVANViewBase
    {
        /// <summary>
        /// Its children are the per-seat cards, named by seat index; handlers run Convert.ToInt32
        /// on these names, so each must parse as an integer.
        /// </summary>
        protected Transform _friendCard;

        /// <summary>
        /// Banned passes (seat, false) and CancleBanned passes (seat, true).
        /// </summary>
        public System.Action<int, bool> setbanned;
        public Action<int> kickUser;
        /// <summary>
        /// Receives (seat, prop index 0-3, count): a click sends 1, and a press held past one
        /// second sends 10.
        /// </summary>
        public Action<int, int, int> usedProp;
        private List<Vector3> propPos;
        private Transform tIcons;
        private Transform tPropRoot;
        /// <summary>
        /// The item currently held down; null means no long press is pending. Release, drag-out,
        /// CloseCard(GameObject) and a firing UseMoreProps all reset it.
        /// </summary>
        private GameObject pressGo = null;
        /// <summary>
        /// Target positions handed to the effect player; only InitPropPosition assigns it.
        /// </summary>
        private List<Transform> listPropPos;
        /// <summary>
        /// DisableKickOut clears it; ShowCard combines it with room ownership to decide whether the
        /// kick-out button shows.
        /// </summary>
        protected bool canShowKickOut = true;

        private PlayerCardEffectPlay playerCardEffectPlay;

        protected TordaTia.RALREVANGamePController _gameproxy;
        public System.Action unAblePropTips;

        public RALREVANPlayerCardBaseVController(SSWYUIAsset asset)
            : base(asset)
        {
        }

        protected override void Prog_InitView()
        {
            base.Prog_InitView();
            _gameproxy = GameFacade.Instance.RetrieveProxy("GameProxy") as TordaTia.RALREVANGamePController;
            _view.gameObject.SetActive(true);
            // The component is added here but only initialised after the loop, once tPropRoot is
            // known.
            playerCardEffectPlay = _view.AddComponent<PlayerCardEffectPlay>();
            _friendCard = _view.transform.Find("Panel_playerinfo_card");
            tIcons = _view.transform.Find("Container_btnicon");
            
            tPropRoot = _view.transform.Find("common/props");

            // Every prop effect template starts hidden and is shown only through the effect
            // player.
            foreach (Transform prop in tPropRoot)
            {
                prop.gameObject.SetActive(false);
            }
            // The template sits under "below", outside every "below/Panel/Grid", so clearing the
            // grids below leaves it intact; each clone is activated explicitly.
            var prefab = _friendCard.Find("0/below/item").gameObject;
            foreach (Transform playerinfo in _friendCard)
            {
                UIEventListener.Get(playerinfo.Find("bgcollider").gameObject).onClick = CloseCard;
                UIEventListener.Get(playerinfo.Find("btn_close").gameObject).onClick = CloseCard;
                UIEventListener.Get(playerinfo.Find("btn_kickout").gameObject).onClick = KickOut;
                UIEventListener.Get(playerinfo.Find("btn_banned").gameObject).onClick = Banned;
                UIEventListener.Get(playerinfo.Find("btn_canclebanned").gameObject).onClick = CancleBanned;

                playerinfo.Find("below/Label_tip").GetComponent<UILabel>().text = RALREVANTextManager.Instance.GetByID("280017");

                var grid = playerinfo.Find("below/Panel/Grid");
                // Unity's Destroy is deferred to the end of the frame, so childCount stays fixed
                // during this loop and every original child is removed.
                for (int i = 0; i < grid.childCount; i++)
                {
                    GameObject.Destroy(grid.GetChild(i).gameObject);
                }
                // If GetDaojuPrice throws, the four prices stay 0; the loop reads indices 0-3, so
                // the array must hold at least four entries.
                var itemPrice = new int[4];
                try
                {
                    itemPrice = ElteNo.CBase.FriendTable.GetDaojuPrice();
                }
                catch
                {

                }
                for (int i = 0; i < 4; i++)
                {
                    // Each item's name (0-3) is the prop index sent to usedProp, and it also picks
                    // the same-named icon texture under tIcons.
                    var item = NGUITools.AddChild(grid.gameObject, prefab);
                    item.SetActive(true);
                    item.name = i.ToString();
                    var iconTex = item.transform.Find("icon").GetComponent<UITexture>();

                    item.transform.Find("type/Label").GetComponent<UILabel>().text = itemPrice[i].ToString();
                    iconTex.mainTexture = tIcons.Find(i.ToString()).GetComponent<UITexture>().mainTexture;
                    // Removing the handlers before adding them keeps one copy of each, even if the
                    // same item is wired more than once.
                    UIEventListener.Get(item).onClick -= ClickTools;
                    UIEventListener.Get(item).onPress -= PressTools;
                    UIEventListener.Get(item).onDragOut -= DragOut;
                    UIEventListener.Get(item).onClick += ClickTools;
                    UIEventListener.Get(item).onPress += PressTools;
                    UIEventListener.Get(item).onDragOut += DragOut;
                }
            }
            playerCardEffectPlay.Init(tPropRoot);
        }
        private void PressTools(GameObject go, bool flag)
        {
            // When props can't be used, a press shows the tip and closes all cards at once, so no
            // long press starts.
            if (ElteNo.CBase.FriendTable.CanUseDaoJu())
            {
                if (flag)
                {
                    pressGo = go;
                    // Each press starts its own coroutine; a release before one second sets
                    // pressGo to null and ends it without sending anything.
                    Main.instance.StartCoroutine(UseMoreProps());
                }
                else
                {
                    pressGo = null;
                }
            }
            else
            {
                this.ShowPropUnAbleTips();
                this.CloseCard(null);
            }
        }
        /// <summary>
        /// Unlike the other callbacks, unAblePropTips is invoked without a null check, so it must
        /// be assigned before a prop is touched.
        /// </summary>
        void ShowPropUnAbleTips()
        {
            this.unAblePropTips();
        }
        /// <summary>
        /// Polls every 0.1 s of scaled time but measures elapsed real time, so the threshold
        /// ignores timeScale; a steady hold fires at the first poll after one second, about 1.0-1.1
        /// s in.
        /// </summary>
        IEnumerator UseMoreProps()
        {
            var time = Time.realtimeSinceStartup;
            while (pressGo != null)
            {
                yield return new WaitForSeconds(0.1f);
                if (Time.realtimeSinceStartup - time > 1)
                {
                    // The walk goes item → Grid → Panel → below → seat card, and the seat card's
                    // name gives the seat.
                    var site = pressGo.transform.parent.parent.parent.parent;
                    var iSite = Convert.ToInt32(site.name);
                    var uid = Convert.ToInt32(pressGo.name);
                    // It is cleared before the callback, so a later release or drag-out finds
                    // nothing pending and this loop ends.
                    pressGo = null;
                    if (this.usedProp != null)
                    {
                        this.usedProp(iSite, uid, 10);
                        this.CloseCard(null);
                    }
                    break;
                }
            }
        }
        void DragOut(GameObject go)
        {
            pressGo = null;
        }
        private void ClickTools(GameObject go)
        {
            if (ElteNo.CBase.FriendTable.CanUseDaoJu())
            {
                // This uses the same four-level walk as UseMoreProps to reach the seat card.
                var site = go.transform.parent.parent.parent.parent;
                var iSite = Convert.ToInt32(site.name);
                var uid = Convert.ToInt32(go.name);
                if (this.usedProp != null)
                {
                    this.usedProp(iSite, uid, 1);
                }
            }
            else
            {
                ShowPropUnAbleTips();
            }
            // The card closes whether or not the prop was sent.
            this.CloseCard(null);
        }
        void KickOut(GameObject go)
        {
            // Kick-out and mute buttons are direct children of the seat card, so a single parent
            // gives the seat.
            var site = go.transform.parent;
            var iSite = Convert.ToInt32(site.name);
            if (this.kickUser != null)
            {
                this.kickUser(iSite);
            }
            this.CloseCard(go);
        }
        void Banned(GameObject g)
        {
            var site = g.transform.parent;
            var iSite = Convert.ToInt32(site.name);
            if (this.setbanned != null)
            {
                this.setbanned(iSite, false);
            } 
            // Swaps the mute button for the unmute one on the same card; CancleBanned does the
            // reverse.
            g.SetActive(false);
            g.transform.parent.Find("btn_canclebanned").gameObject.SetActive(true);
        }
        void CancleBanned(GameObject g)
        {
            var site = g.transform.parent;
            var iSite = Convert.ToInt32(site.name);
            if (this.setbanned != null)
            {
                this.setbanned(iSite, true);
            }
            g.SetActive(false);
            g.transform.parent.Find("btn_banned").gameObject.SetActive(true);
        }
        /// <summary>
        /// The argument is ignored. It hides every seat card but leaves _friendCard and the view
        /// active, and it cancels any pending long press.
        /// </summary>
        private void CloseCard(GameObject go)
        {
            this.pressGo = null;
            for (int i = 0; i < _friendCard.childCount; ++i)
            {
                _friendCard.GetChild(i).gameObject.SetActive(false);
            }
        }

        public void ShowPropEffect(RALREVANPropVo msg)
        {
            // The view is activated so effects can play even when no card is open.
            _view.gameObject.SetActive(true);
            // listPropPos stays null until InitPropPosition is called.
            playerCardEffectPlay.ShowPropEffect(msg,listPropPos);
        }

        /// <summary>
        /// Needs a DelayHideTip on the object; it waits that component's delaytime, then destroys
        /// the object immediately.
        /// </summary>
        IEnumerator WaitForDelete(GameObject go)
        {
            DelayHideTip tip = go.GetComponent<DelayHideTip>();
            yield return new WaitForSeconds(tip.delaytime);
            GameObject.DestroyImmediate(go);
        }

        public virtual void ShowCard(int site, ElteNo.CBase.GameMember gm)
        {
            // This guards calls made before the view is built.
            if (_view == null)
            {
                return;
            }
            // Showing a card first hides all the others, so only one card is visible at a time.
            this.CloseCard(null);

            RALREVANChatPController chatState = null;
            chatState = GameFacade.Instance.RetrieveProxy("Chatproxy") as RALREVANChatPController;
            _view.gameObject.SetActive(true);
            // A null gm leaves every card closed after the CloseCard above.
            Transform tsite = _friendCard.Find(site.ToString());
            if (gm != null)
            {
                Vector3 position = new Vector3(0, 40, 0);
                tsite.gameObject.SetActive(true);
                UILabel Label_name = tsite.Find("Label_name").GetComponent<UILabel>();
                Label_name.text = gm.username;
                UILabel Label_id = tsite.Find("Label_id").GetComponent<UILabel>();
                UILabel Label_AgentId = tsite.Find("Label_AgentId").GetComponent<UILabel>();

                var table = ElteNo.GameHall.TableMessageEvent.m_gameTable;
                // The display site is mapped to a seat through the game proxy, then used to look
                // up the table entry; with no table or entry, the agent label is cleared.
                var seat = _gameproxy.GetSeat(site);
                var tablesite = table != null ? table.GetTableSiteByDSite(seat) : null;
                if (tablesite != null)
                {
                    var agentCode = tablesite.yh_code;
                    if (!string.IsNullOrEmpty(agentCode))
                    {
                        // The check ignores case and looks for "s" anywhere in the code, while the
                        // first character is the one dropped: "S123" is shown as "123" under text
                        // 351085, and any other code is shown whole under 351053.
                        if (agentCode.ToLower().Contains("s"))
                        {
                            Label_AgentId.text = RALREVANTextManager.Instance.GetByID("351085", agentCode.Substring(1));
                        }
                        else
                        {
                            Label_AgentId.text = RALREVANTextManager.Instance.GetByID("351053", agentCode);
                        }
                    }
                    else
                    {
                        Label_AgentId.text = string.Empty;
                    }
                }
                else
                {
                    Label_AgentId.text = string.Empty;
                }


                if (_gameproxy.IsFriendTable)
                {
                    Label_id.text = "ID:" + gm.iUserID.ToString();
                }
                else
                {
                    Label_id.text = string.Empty;
                }
               
                UITexture icon = tsite.Find("icon").GetComponent<UITexture>();
                string headimg = gm.wx_userimg;
                TordaTia.RALREVANUtilityTools.Instance.LoadHeadImg(headimg, icon.gameObject, TordaTia.IMGSIZE.Large);

                bool IsOwner = ElteNo.CBase.FriendTable.MyIsRoomOwner();
                int gameCount = _gameproxy.GetGameCount;
                // Kick-out is offered only before the first game and while no game is playing, to
                // the room owner, and only while canShowKickOut holds.
                if (gameCount < 1 && !GameClient.IsOnPlaying())
                {
                    bool canKickOut = IsOwner && canShowKickOut;
                    tsite.Find("btn_kickout").gameObject.SetActive(canKickOut);
                }
                else
                {
                    tsite.Find("btn_kickout").gameObject.SetActive(false);
                }
                // These defaults are overwritten from canSpeak a few lines below.
                tsite.Find("btn_banned").gameObject.SetActive(true);
                tsite.Find("btn_canclebanned").gameObject.SetActive(false);
                // If the table or seat entry is missing, canSpeak stays false and the unmute
                // button is shown.
                bool canSpeak = false;
                if (table != null)
                {
                    TableSite cur_tableSite = table.GetTableSiteByDSite(seat);
                    if (cur_tableSite != null)
                    {
                        canSpeak = chatState.GetCanSpeak(cur_tableSite.m_player.iUserID); ;
                    }
                }
                tsite.Find("btn_banned").gameObject.SetActive(canSpeak);
                tsite.Find("btn_canclebanned").gameObject.SetActive(!canSpeak);
                // Turning the container off then on leaves it active and reruns the
                // OnDisable/OnEnable of its components.
                _friendCard.gameObject.SetActive(false);
                _friendCard.gameObject.SetActive(true);
            }
        }
        /// <summary>
        /// This overload hides only the named seat's card and does nothing if none matches. Unlike
        /// the GameObject overload, it leaves pressGo alone.
        /// </summary>
        public void CloseCard(int site)
        {
            var card = _friendCard.Find(site.ToString());
            if (card != null)
            {
                card.gameObject.SetActive(false);
            }
        }

        /// <summary>
        /// Each card's "below/Panel" starts 50 above the card panel so the prop grid draws over the
        /// card; for example, num 3000 gives 3000 and 3050.
        /// </summary>
        public void SetRenderQuene(int num)
        {
            var panel = _friendCard.GetComponent<UIPanel>();
            panel.renderQueue = UIPanel.RenderQueue.StartAt;
            panel.startingRenderQueue = num;

            foreach (Transform item in _friendCard)
            {
                var panelbg = item.Find("below/Panel").GetComponent<UIPanel>();
                panelbg.renderQueue = UIPanel.RenderQueue.StartAt;
                panelbg.startingRenderQueue = num + 50;
            }
        }

        /// <summary>
        /// The prop panel starts 10 below num while the effect materials use num itself; for
        /// example, 3000 gives a panel at 2990 and effects at 3000.
        /// </summary>
        public void SetPropPanelQuene(int num)
        {
            var panel = tPropRoot.GetComponent<UIPanel>();
            panel.renderQueue = UIPanel.RenderQueue.StartAt;
            panel.startingRenderQueue = num - 10;
            ChangeEffectRanderQuene(tPropRoot, num);
        }

        /// <summary>
        /// Walks the whole subtree depth-first and sets every MaterialRenderQuene found, including
        /// the one on root.
        /// </summary>
        private void ChangeEffectRanderQuene(Transform root, int quene)
        {
            var mr = root.GetComponent<MaterialRenderQuene>();
            if (mr != null)
            {
                mr.RenderQuene = quene;
            }

            if (root.childCount > 0)
            {
                foreach (Transform child in root)
                {
                    ChangeEffectRanderQuene(child, quene);
                }
            }
        }


        /// <summary>
        /// Positions are matched to cards by sibling order, not by name, so pos may not hold more
        /// entries than _friendCard has children.
        /// </summary>
        public void InitPosition(List<Transform> pos)
        {
            for (int i = 0; i < pos.Count; ++i)
            {
                _friendCard.GetChild(i).position = pos[i].position;
            }
        }
        public void InitPropPosition(List<Transform> transPos)
        {
            this.listPropPos = transPos;
        }
        public override void Hide()
        {
            // The null check lets Hide run before Prog_InitView has built the cards.
            if (_friendCard != null)
            {
                this.CloseCard(null);
            }
            base.Hide();
        }

        public void HideCard()
        {
            if (_friendCard != null)
            {
                this.CloseCard(null);
            }
        }
        public void DisableKickOut()
        {
            canShowKickOut = false;
        }

        public void DestroyEffect()
        {
            if (tPropRoot == null)
                return;

            if (playerCardEffectPlay != null)
            {
                playerCardEffectPlay.Stop();
            }

            // Destroy is deferred, so index iteration still visits every child; only children
            // whose names contain "effectplaying" are removed.
            for (int i = 0; i < tPropRoot.childCount; ++i)
            {
                var child = tPropRoot.GetChild(i).gameObject;
                if (child.name.Contains("effectplaying"))
                {
                    UnityEngine.Object.Destroy(child);
                }
            }
        }
    }

    /// <summary>
    /// Reuses the base wiring but hides kick-out and both mute buttons on every card and turns
    /// "dou" on after setup.
    /// </summary>
    public class RALREVANPlayerCardCommonVController : RALREVANPlayerCardBaseVController
    {
        public RALREVANPlayerCardCommonVController(SSWYUIAsset asset)
            : base(asset)
        {
        }

        protected override void Prog_InitView()
        {
            base.Prog_InitView();
            foreach (Transform playerinfo in _friendCard)
            {
                playerinfo.Find("dou").gameObject.SetActive(true);
                playerinfo.Find("btn_kickout").gameObject.SetActive(false);
                playerinfo.Find("btn_canclebanned").gameObject.SetActive(false);
                playerinfo.Find("btn_banned").gameObject.SetActive(false);
            }
        }
        /// <summary>
        /// Unlike the base version, it neither checks _view nor closes other cards, so several seat
        /// cards can be open at once.
        /// </summary>
        public override void ShowCard(int site, ElteNo.CBase.GameMember gm)
        {
            _view.gameObject.SetActive(true);
            Transform tsite = _friendCard.Find(site.ToString());
            if (gm != null)
            {
                Vector3 position = new Vector3(0, 40, 0);
                tsite.gameObject.SetActive(true);
                UILabel Label_name = tsite.Find("Label_name").GetComponent<UILabel>();
                Label_name.text = gm.username;
                UILabel Label_id = tsite.Find("Label_id").GetComponent<UILabel>();
                UILabel Label_AgentId = tsite.Find("Label_AgentId").GetComponent<UILabel>();
                 Label_AgentId.text = string.Empty;
                if (_gameproxy.IsFriendTable)
                {
                    Label_id.text = "ID:" + gm.iUserID.ToString();
                }
                else
                {
                    Label_id.text = string.Empty;
                }
               
                UnityEngine.Debug.Log("ElteNo.CBase.GlobalVar.GAME_ID:" + ElteNo.CBase.GlobalVar.GAME_ID);
                tsite.Find("dou").gameObject.SetActive(false);
                tsite.Find("icon_bg").gameObject.SetActive(true);
                // "dou" stays visible only for GAME_ID "zjh" or "sh", though the coin label inside
                // it is filled for every game.
                switch (ElteNo.CBase.GlobalVar.GAME_ID)
                {
                    case "zjh":
                    case "sh":
                        tsite.Find("dou").gameObject.SetActive(true);
                        break;
                }
                UILabel Label_master = tsite.Find("dou/Label").GetComponent<UILabel>();
                var coin = gm.getCurMoney();
                Label_master.text = coin.ToString();


                UITexture icon = tsite.Find("icon").GetComponent<UITexture>();

                var table = ElteNo.GameHall.TableMessageEvent.m_gameTable;
                if (table != null)
                {
                    var seat = _gameproxy.GetSeat(site);
                    TableSite cur_tableSite = table.GetTableSiteByDSite(seat);
                    tsite.Find("pframe").gameObject.SetActive(false);
                    tsite.Find("icon_bg").gameObject.SetActive(true);
                    // A userSex of 1 picks the first frame sprite, and any other value picks the
                    // second.
                    if (cur_tableSite.m_player.userSex == 1)
                    {
                        tsite.Find("icon_bg").GetComponent<UISprite>().spriteName = "男框";
                    }
                    else
                    {
                        tsite.Find("icon_bg").GetComponent<UISprite>().spriteName = "女框";
                    }
                    string dizhu = cur_tableSite.m_player.head_img.ToString();
                    // An 8-character head image id gets a leading zero, so 12345678 becomes
                    // "012345678"; ids of any other length pass through unchanged.
                    if (dizhu.Length == 8)
                    {
                        dizhu = "0" + dizhu;
                    }
                    var headIcon = RALREVANHeadPortraitVController.FindHeadIconToID(dizhu);
                    icon.mainTexture = headIcon;
                }
            }
        }
    }
}
