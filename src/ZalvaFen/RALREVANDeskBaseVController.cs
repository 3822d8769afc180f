/*
 * Runs the mahjong table view. Prog_InitView keeps only the "0" child of the view active, collects
 * four normal and four banker seat markers in MJPOSITON order, and applies a desk background. Init
 * maps each player site to a screen index from the local seat and the banker, rotates the
 * container and starts UpdateState. UpdateState blinks the marker of _curSite every half second
 * and greys the others while _isStart holds, and UpdateIndex moves _curSite. The middle label
 * shows the count from the game proxy: UpdateLabel sets it directly and PlayEffect animates it
 * through RollNumber.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using PureMVC.Interfaces;
using PureMVC.Patterns;
using BririBex;
using ElteNo.CBase;
using UnityEngine;

namespace ZalvaFen
{
    public class RALREVANDeskBaseVController : RALREVANViewLocalBase
    {
        /// <summary>
        /// The order of these four names fixes indices 0 to 3 of _normal and _banker, and the
        /// modulo-4 seat arithmetic in Init relies on exactly four entries.
        /// </summary>
        public string[] MJPOSITON = new string[]{"north","east","sourth","west"};
        private Transform _container;//整个牌桌 
        private UITexture[] backgroundTextures;
        private UITexture deskTexture;

        private List<Transform> _normal;//save normal
        private List<Transform> _banker;//save derection,banker
        private TweenRotation _tr;//旋转动画
        /// <summary>
        /// Filled in Init and keyed by player site. Each value is the "space" child of the normal
        /// or banker marker at that site's screen index, and UpdateState walks these entries on
        /// every tick.
        /// </summary>
        private Dictionary<RALREVANPlayerSite, Transform> _spaces;//牌的存放位置
        private UILabel _label;//中间计数
        /// <summary>
        /// _isStart is the loop condition of UpdateState, and only ShowUI sets it to true.
        /// </summary>
        private bool _isStart;
        /// <summary>
        /// Set once UpdateState starts, so that Init does not start a second coroutine.
        /// </summary>
        private bool _going;
        /// <summary>
        /// The site whose marker blinks. Init sets it to the banker and UpdateIndex changes it
        /// later.
        /// </summary>
        private RALREVANPlayerSite _curSite=RALREVANPlayerSite.Left;
        private ZalvaFenGamePController _gProxy;
        /// <summary>
        /// When true, UpdateState keeps looping but leaves every sprite as it is.
        /// </summary>
        private bool _wantStop;
        private RALREVANPlayerPController _pProxy;

        private Transform _root;//牌桌的UI根

        private Transform _fenzhang;//分张牌

        public Action<Transform> InitFinish;//view初始化完成的回调
        /// <summary>
        /// This is only the fallback; Prog_InitView replaces it with the saved preference, which
        /// also defaults to 5.
        /// </summary>
        protected int tableBgIndex = 5;
        private const string TABLEBACKGROUNDINDEX = "table background index";
        public RALREVANDeskBaseVController(SSWYUIAsset asset) : base(asset) { }


        protected override void Prog_InitView()
        {
            base.Prog_InitView();
            foreach (Transform child in _view.transform)
            {
                child.gameObject.SetActive(false);
            }
            // The path is built as "0/desk". Its parent, child "0", is the only top-level child
            // activated again, and InitFinish receives that parent.
            _root = _view.transform.Find(0 + "/desk");
            _root.parent.gameObject.SetActive(true);
           
            if (InitFinish != null)
            {
                InitFinish(_root.parent);
            }

            // Forces constrained scaling on every UIRoot nested anywhere under the view.
            UIRoot[] roots = _view.GetComponentsInChildren<UIRoot>();
            if (roots != null)
            {
                foreach (var item in roots)
                {
                    item.scalingStyle = UIRoot.Scaling.Constrained;
                }
            }
            
            _container = _root.transform.Find("Container");

            _normal = new List<Transform>();//common
            
            // Hides every marker before the list is built; Init re-enables only the markers it
            // needs.
            NGUITools.SetActiveChildren(_container.Find("normal").gameObject, false);//重置位置
            _banker = new List<Transform>();//banker

            NGUITools.SetActiveChildren(_container.Find("banker").gameObject, false);
            foreach (var item in MJPOSITON)
            {
                _normal.Add(_container.Find("normal/"+item));
                _banker.Add(_container.Find("banker/" + item));
            }
            _spaces = new Dictionary<RALREVANPlayerSite, Transform>();

            _label = _root.transform.Find("bg_mid/Label").GetComponent<UILabel>();//底牌计数
            _label.gameObject.SetActive(false);
            _fenzhang = _root.transform.Find("bg_mid/fenzhang");//分张牌

            deskTexture = _root.transform.Find("desk/desk").GetComponent<UITexture>();

            Transform backgrounds = _root.transform.Find("desk/backgrounds");
            // Backgrounds are found by the names desk1 to deskN rather than by child order, so
            // slot i holds "desk(i+1)". If one of those names is missing, GetComponent is called
            // on a null Transform and throws.
            backgroundTextures = new UITexture[backgrounds.childCount];
            for (int i = 0; i < backgrounds.childCount; i++)
            {
                backgroundTextures[i] = backgrounds.Find("desk" + (i + 1)).GetComponent<UITexture>();
            }

            // Makes sure a RollNumber exists, because PlayEffect fetches it without a null check.
            RollNumber roll = _label.transform.GetComponent<RollNumber>();
            if (roll == null)
            {
                roll = _label.gameObject.AddComponent<RollNumber>();
            }

            // The "as" cast yields null if the proxy under that name has another type.
            _gProxy = GameFacade.Instance.RetrieveProxy("MahjongGameProxy") as ZalvaFenGamePController;
            _pProxy = GameFacade.Instance.RetrieveProxy("PlayerProxy") as RALREVANPlayerPController;

            // Restores the saved index; SetTableBackground then applies it and moves it on.
            tableBgIndex = PlayerPrefs.GetInt(TABLEBACKGROUNDINDEX, 5);
            SetTableBackground();
        }
        /// <summary>
        /// 控制显示
        /// </summary>
        public void ShowUI()
        {
            // Does nothing until the view has been loaded.
            if (_view == null)
            {
                return;
            }
            _root.gameObject.SetActive(true);
            NGUITools.SetLayer(_root.gameObject, 8);
            // Lets the UpdateState loop run; if Init has already started the coroutine, it is
            // still waiting out its 0.5 second yield.
            _isStart = true;
            _wantStop = false;
            // With no current room the label keeps the hidden state set in Prog_InitView.
            GameRoom room = GameClient.GetCurGameRoom();
            if (room != null)
            {
                if (room.site_count == 2)
                {
                    _label.text = RALREVANConstant.MAX_TWO_MJ_COUNT+"";
                    _label.gameObject.SetActive(true);
                }
                else
                {
                    _label.text = "99";
                    _label.gameObject.SetActive(true);
                }
            }


          
        }

        public void SetTableBackground()
        {
            GameRoom roomInfo = GameClient.GetCurGameRoom();
            // Only a friend room cycles through backgrounds. The index in use is saved before it is
            // moved on, so the next table picks the following one and wraps to 0 after the last.
            if (roomInfo != null && roomInfo.room_Type == (int)RALREVANGameRoomType.Friend)
            {
                // Example with six backgrounds and a saved index of 5: texture 5 is applied, 5 is
                // saved, and the index becomes 6, which equals the length, so it wraps to 0. A
                // saved index at or above the length throws here.
                deskTexture.material = backgroundTextures[tableBgIndex].material;
                PlayerPrefs.SetInt(TABLEBACKGROUNDINDEX, tableBgIndex);
                PlayerPrefs.Save();
                tableBgIndex ++;
                if (tableBgIndex == backgroundTextures.Length)
                {
                    tableBgIndex = 0;
                }
            }
        }

        public void SetRoomInfo(GameRoom gameRoom)
        {
            // A friend room keeps the background chosen by SetTableBackground, and a championship always
            // uses index 5.
            if (gameRoom.room_Type == (int)RALREVANGameRoomType.Friend)
            {
                return;
            }
            if (gameRoom.room_Type == (int)RALREVANGameRoomType.Championship)
            {
                deskTexture.material = backgroundTextures[5].material;
            }
            else if (gameRoom.room_grade < backgroundTextures.Length)
            {
                deskTexture.material = backgroundTextures[gameRoom.room_grade].material;
            }
        }

        /// <summary>
        /// 初始设置
        /// </summary>
        /// <param name="mySite"></param>
        /// <param name="banker"></param>
        public void Init(RALREVANPlayerSite mySite, RALREVANPlayerSite banker)
        {
            // The tween targets a y angle of my × 90 degrees, so seat 2 turns the container 180
            // degrees.
            int my = (int)mySite;
            _tr = _container.GetComponent<TweenRotation>();
            _tr.to = new Vector3(90f, my * 90, 0f);
            // The banker's screen index is (banker + my) % 4. Example: my = 1 and banker = 2 give
            // 3.
            int bNum = ((int)banker + my) % 4;
            for (int i = 0; i < 4; i++)
            {
                //通过当前用户座位计算其他三家位置
                RALREVANPlayerSite site = (RALREVANPlayerSite)((4 - my + i) % 4);
                _normal[i].gameObject.SetActive(true);
                _banker[i].gameObject.SetActive(false);
                if (bNum == i)
                {
                    _normal[i].gameObject.SetActive(false);
                    _banker[i].gameObject.SetActive(true);
                    // Existing keys are overwritten, so a repeated Init re-points the same
                    // dictionary instead of failing on a duplicate key.
                    if (_spaces.ContainsKey(site))
                    {
                        _spaces[site] = _banker[i].Find("space");
                    }
                    else
                    {
                        _spaces.Add(site, _banker[i].Find("space"));
                    }
                    // The banker's marker is the first to blink.
                    _curSite = site;
                }
                else
                {
                    if (_spaces.ContainsKey(site))
                    {
                         _spaces[site] = _normal[i].Find("space");
                    }
                    else
                    {
                        _spaces.Add(site, _normal[i].Find("space"));
                    }
                }
            }

            // Greys every position sprite; UpdateState removes the grey only from the current
            // site.
            SetPositionGrey();

            _tr.Play();
            // Resets every space to its normal sprite with the button disabled, so UpdateState
            // alone drives the sprite swaps afterwards.
            foreach (var space in _spaces.Keys)
            {
                UIButton button= _spaces[space].GetComponent<UIButton>();
                button.enabled = false;
                UISprite sprite = _spaces[space].GetComponent<UISprite>();
                sprite.spriteName = button.normalSprite;
            }
            // The coroutine runs on Main.instance, not on this view.
            if (!_going)
            {
                Main.instance.StartCoroutine(UpdateState());
            }


            GameRoom room = GameClient.GetCurGameRoom();
            // In a two-seat room the normal markers at (my + 3) % 4 and (my + 1) % 4 are hidden;
            // with my = 0 these are indices 3 and 1. Banker markers are not touched here.
            if (room.site_count == 2)
            {
                int prevPosition = (my + 3) % 4;
                int nextPosition = (my + 1) % 4;
                _normal[prevPosition].gameObject.SetActive(false);
                _normal[nextPosition].gameObject.SetActive(false);
            }
        }

        /// <summary>
        /// 当前用的灰置
        /// </summary>
        private void SetPositionGrey()
        {
            for (int i = 0; i < _banker.Count; i++)
            {
                Transform position = _banker[i].Find("position");
                UISprite sprite = position.GetComponent<UISprite>();
                // The Contains check stops the suffix from stacking when this runs again.
                if (!sprite.spriteName.Contains("_grey"))
                {
                    sprite.spriteName = sprite.spriteName + "_grey";
                }


                Transform position2 = _normal[i].Find("position");
                UISprite sprite2 = position2.GetComponent<UISprite>();
                if (!sprite2.spriteName.Contains("_grey"))
                {
                    sprite2.spriteName = sprite2.spriteName + "_grey";
                }
            }
        }

        public void UpdateIndex(RALREVANPlayerSite pSite)
        {
            // Clearing _wantStop resumes the blinking, now on pSite.
            _wantStop = false;//解决一下每一局结束时用于控制显示的 _isStart = false; _wantStop = true;
            _curSite = pSite;
        }

        /// <summary>
        /// 中间label状态
        /// </summary>
        /// <param name="state"></param>
        public void SetLabelState(int state)
        {
            if (_label != null)
            {
                // state doubles as the alpha: 1 shows the label and hides "bg_mid/default", while
                // 0 makes the label transparent and shows the default.
                _label.alpha = state;
                var ft = _root.transform.Find("bg_mid/default");
                if (ft != null)
                {
                    ft.gameObject.SetActive(state == 1 ? false : true);
                }
            }
        }

        public void UpdateLabel()
        {
            GameRoom room = GameClient.GetCurGameRoom();
            if (room.site_count == 2)
            {
                // The starting value is the full count minus (MAXCOUNT - 1) per seat minus 1. The
                // label is left alone only while it still shows its initial text and the proxy
                // count still equals that value; any other combination writes the count.
                int maxTwoEndCardsCount = RALREVANConstant.MAX_TWO_MJ_COUNT - (RALREVANConstant.MAXCOUNT - 1) * 2 - 1;
                if (!_label.text.Equals(RALREVANConstant.MAX_TWO_MJ_COUNT + "") || _gProxy.Count != maxTwoEndCardsCount)
                {
                    _label.gameObject.SetActive(true);
                    _label.text = "" + _gProxy.Count;
                }
            }
            else
            {
                int maxFourEndCardsCount = RALREVANConstant.MAX_FOUR_MJ_COUNT - (RALREVANConstant.MAXCOUNT - 1) * 4 - 1;
                if (!_label.text.Equals("99") || _gProxy.Count != maxFourEndCardsCount)
                {
                    _label.gameObject.SetActive(true);
                    _label.text = "" + _gProxy.Count;
                }
            }
        }


        public void SetCount()
        {
            if (_label != null)
            {
                _label.text = "99";
            }
        }

        /// <summary>
        /// Each tick takes 0.5 seconds. The loop ends when _isStart is false or the view is gone,
        /// and it skips all sprite work while _wantStop is set.
        /// </summary>
        IEnumerator UpdateState()
        {
            _going = true;
            while (_isStart)
            {
                if (_view == null)
                {
                    break;
                }
                foreach (var space in _spaces.Keys)
                {
                    if (!_wantStop)
                    {
                        var btn = _spaces[space].GetComponent<UIButton>();
                        var sprite = _spaces[space].GetComponent<UISprite>();
                        if (space == _curSite)
                        {
                            var pos = _spaces[space].parent.Find("position");

                            var pSprite = pos.GetComponent<UISprite>();
                            if (pSprite.spriteName.Contains("_grey"))
                            {
                                pSprite.spriteName = pSprite.spriteName.Replace("_grey", "");
                            }

                            // Alternates between the disabled and hover sprites each tick, so the
                            // current marker blinks on a one-second cycle. It starts from the
                            // normal sprite set in Init, so the first tick shows the disabled
                            // sprite.
                            sprite.spriteName = sprite.spriteName.Equals(btn.disabledSprite) ? btn.hoverSprite : btn.disabledSprite;
                        }
                        else
                        {
                            // Every other site is held at the disabled sprite with a greyed
                            // position.
                            sprite.spriteName = btn.disabledSprite;

                            var pos = _spaces[space].parent.Find("position");
                            var pSprite = pos.GetComponent<UISprite>();
                            if (!pSprite.spriteName.Contains("_grey"))
                            {
                                pSprite.spriteName = pSprite.spriteName + "_grey";
                            }
                        }
                    }
                }
                yield return new WaitForSeconds(0.5f);
            }
        }

        /// <summary>
        /// Besides setting _wantStop, this hides all eight markers; the next Init shows them again.
        /// </summary>
        public void SetEffect(bool flag)
        {
            _wantStop = flag;

            for (int i = 0; i < 4; i++)
            {
                _normal[i].gameObject.SetActive(false);
                _banker[i].gameObject.SetActive(false);
            }
        }
        /// <summary>
        /// 执行骰子动画
        /// </summary>
        public void PlayEffect()
        {
            if (_label != null)
            {
                SetLabelState(1);
                // Relies on the component added in Prog_InitView.
                RollNumber roll = _label.transform.GetComponent<RollNumber>();
            
                roll.time = 0.6f;
                GameRoom room = GameClient.GetCurGameRoom();
                if (room.site_count == 2)
                {
                    int maxTwoEndCardsCount = RALREVANConstant.MAX_TWO_MJ_COUNT - (RALREVANConstant.MAXCOUNT - 1) * 2 - 1;
                    roll.cur = maxTwoEndCardsCount;
                    // The roll starts at the computed count and uses offset = start - full count.
                    // For example, if MAXCOUNT were 14 in a two-seat room, the offset would be
                    // -(13 × 2 + 1) = -27.
                    roll.offset = maxTwoEndCardsCount - RALREVANConstant.MAX_TWO_MJ_COUNT;
                }
                else
                {
                    // In four-seat rooms NoHasFengCount is taken off the full count before the
                    // per-seat deduction and in the offset.
                    int maxFourEndCardsCount = RALREVANConstant.MAX_FOUR_MJ_COUNT - _gProxy.NoHasFengCount - (RALREVANConstant.MAXCOUNT - 1) * 4 - 1;
                    roll.cur = maxFourEndCardsCount;
                    roll.offset = maxFourEndCardsCount - (RALREVANConstant.MAX_FOUR_MJ_COUNT - _gProxy.NoHasFengCount);
                }

                roll.Init(true);
                roll.Play();
            }
        }

        public Transform Root
        {
            // Convert.ToString(0) is "0", the same child as _root.parent.
            get { return _view.transform.Find(Convert.ToString(0)); }
        }

        public void FenZhang(bool flag)
        {
            if (flag)
            {
                // While fenzhang is shown, the count label is hidden.
                _fenzhang.gameObject.SetActive(true);
                _label.gameObject.SetActive(false);
            }
            else
            {
                _fenzhang.gameObject.SetActive(false);
                // Refreshes the count before the label is forced visible again.
                UpdateLabel();
                _label.gameObject.SetActive(true);
            }

        }
    }
}
