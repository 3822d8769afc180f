/*
 * Builds and drives the four-seat table view, with seats 0 to 3, under the fourPeople node. The
 * constructor only sizes the per-seat arrays. InitUI must run before any other member, because it
 * fills those arrays by seat path ("0/..." to "3/..."), hides most parts, adds head animation
 * components and subscribes the clock to Main.updateEvent. After that, the game calls the
 * overrides one event at a time, passing a RALREVANDeskInfo or HeroInfo whose Nsite selects the
 * array slot. A few single objects (_shine, _changeEffect, _chuaiAnmition) are shared by all seats
 * and reparented or moved to whichever seat an event names. The kick sequence runs
 * ChuaiDizhuAnmition, then the ChuaiFinish coroutine, then PlayHeroInChuai, then PlayHeroAnmi.
 */
using UnityEngine;
using System.Collections;
using BririBex;
using DalroRia;

namespace PririRex
{

    /// <summary>
    /// Four-seat variant of the desk view. Seat 0 is the local player, and the other three seats
    /// use the card-count and warning widgets.
    /// </summary>
    public class PririRexFourDeskVController : PririRexDeskBaseVController
    {
        //当前时间标签
        private GameObject curtime;



        /// <summary>
        /// Only allocates the arrays, so every slot stays null until InitUI runs. _pokernum gets
        /// three slots because InitUI fills them from seats 1 to 3 only.
        /// </summary>
        public PririRexFourDeskVController(SSWYUIAsset asset)
            : base(asset)
        {
            manArm = new GameObject[4];
            lefthandcard = new GameObject[4];
            _dizhuIcon = new GameObject[4];
            _chuaiIcon = new GameObject[4];
            _man = new GameObject[4];
            _pokernum = new UILabel[3];
            _zuodian = new GameObject[4];
            _username = new GameObject[4];
            _shinePatent = new Transform[4];
            _chair = new Transform[4];
            _head = new GameObject[4];
            _headAnimitation = new GameObject[4];
            _baojingdeng = new GameObject[3];
            _stone = new GameObject[4];
            chuaiTrans = new Transform[4];
        }

        protected override void Prog_InitView()
        {
            base.Prog_InitView();
        }

        public override void InitUI()
        {
            // Every Find path below is relative to baseParent, so it must be assigned first. A
            // path that does not resolve makes Find return null, and the following .gameObject
            // throws, which stops the rest of the setup.
            baseParent = fourPeople;
            baseParent.gameObject.SetActive(true);
            _man[0] = baseParent.Find("0/chair/man").gameObject;
            _man[1] = baseParent.Find("1/chair/man").gameObject;
            _man[2] = baseParent.Find("2/chair/man").gameObject;
            _man[3] = baseParent.Find("3/chair/man").gameObject;
            _chair[0] = baseParent.Find("0/chair");
            _chair[1] = baseParent.Find("1/chair");
            _chair[2] = baseParent.Find("2/chair");
            _chair[3] = baseParent.Find("3/chair");
            _head[0] = baseParent.Find("0/chair/man/headobj/head").gameObject;
            _head[1] = baseParent.Find("1/chair/man/headobj/head").gameObject;
            _head[2] = baseParent.Find("2/chair/man/headobj/head").gameObject;
            _head[3] = baseParent.Find("3/chair/man/headobj/head").gameObject;
            _headAnimitation[0] = baseParent.Find("0/chair/man/headobj").gameObject;
            _headAnimitation[1] = baseParent.Find("1/chair/man/headobj").gameObject;
            _headAnimitation[2] = baseParent.Find("2/chair/man/headobj").gameObject;
            _headAnimitation[3] = baseParent.Find("3/chair/man/headobj").gameObject;
            // Head animators start disabled. ChangeEffect re-enables one head's animator when
            // that head changes.
            foreach (GameObject head in _head)
            {
                head.GetComponent<Animator>().enabled = false;
            }
            // Four numbers per seat, handed unchanged to the head animation of the same seat
            // index. posilist stores them as objects, so the loop casts each one back to float[].
            float[] posi0 = { 0, -45f, 0, 45 };
            float[] posi1 = { 0, -32f, 0, 25 };
            float[] posi2 = { 0, -45, 0, 32 };
            float[] posi3 = { 0, -25f, 0, -6 };
            object[] posilist = { posi0, posi1, posi2, posi3 };


            for (int m = 0; m < 4; m++)
            {
                // Adds a new component on each call, so running InitUI again puts a second
                // SSWYHeadAnimation on every head.
                AltaNex.SSWYHeadAnimation hat = _head[m].AddComponent<AltaNex.SSWYHeadAnimation>();
                hat.Init(m, _head[m], (float[])posilist[m]);
            }
            for (int k = 0; k < _man.Length; k++)
            {
                // Only the local player's figure is visible at start. The other seats are shown
                // through SetManActive.
                _man[k].SetActive(k == 0);
            }
            // The arm rig of each seat. PlayHeroAnmi and CheckIsPlayFinsh play clips on its
            // Animation component.
            manArm[0] = baseParent.Find("0/chair/man/ddz").gameObject;
            manArm[1] = baseParent.Find("1/chair/man/ddz").gameObject;
            manArm[2] = baseParent.Find("2/chair/man/ddz").gameObject;
            manArm[3] = baseParent.Find("3/chair/man/ddz").gameObject;
            // The card plane held in the rig's left hand. PlayHeroAnmi shows or hides it depending
            // on the animation type.
            lefthandcard[0] = manArm[0].transform.Find("Dummy01/Bip01/Bip01 Pelvis/Bip01 Spine/Bip01 Neck/Bip01 L Clavicle/Bip01 L UpperArm/Bip01 L Forearm/Bip01 L Hand/Plane01/").gameObject;
            lefthandcard[1] = manArm[1].transform.Find("Dummy01/Bip01/Bip01 Pelvis/Bip01 Spine/Bip01 Neck/Bip01 L Clavicle/Bip01 L UpperArm/Bip01 L Forearm/Bip01 L Hand/Plane01/").gameObject;
            lefthandcard[2] = manArm[2].transform.Find("Dummy01/Bip01/Bip01 Pelvis/Bip01 Spine/Bip01 Neck/Bip01 L Clavicle/Bip01 L UpperArm/Bip01 L Forearm/Bip01 L Hand/Plane01/").gameObject;
            lefthandcard[3] = manArm[3].transform.Find("Dummy01/Bip01/Bip01 Pelvis/Bip01 Spine/Bip01 Neck/Bip01 L Clavicle/Bip01 L UpperArm/Bip01 L Forearm/Bip01 L Hand/Plane01/").gameObject;

            _chuaiIcon[0] = baseParent.Find("0/eventIcon").gameObject;
            _chuaiIcon[1] = baseParent.Find("1/eventIcon").gameObject;
            _chuaiIcon[2] = baseParent.Find("2/eventIcon").gameObject;
            _chuaiIcon[3] = baseParent.Find("3/eventIcon").gameObject;
            // Clears every icon slot and gives it the sprite name "1". That name matches none of
            // the names EventIconName returns, so CanSetIcon and DealSameIcon later treat the slot
            // as empty.
            SetAllEventIconHide();
            foreach (var item in _chuaiIcon)
            {
                item.SetActive(false);
            }
            // Slot 0 holds seat 1's label, slot 1 seat 2's and slot 2 seat 3's. Seat 0 has no
            // card-count label.
            _pokernum[0] = baseParent.Find("1/pokernum/Label").GetComponent<UILabel>();
            _pokernum[1] = baseParent.Find("2/pokernum/Label").GetComponent<UILabel>();
            _pokernum[2] = baseParent.Find("3/pokernum/Label").GetComponent<UILabel>();
            // Each label is emptied and its parent container is hidden until SetPokerNum supplies
            // a count.
            foreach (UILabel numL in _pokernum)
            {
                numL.text = string.Empty;
                numL.transform.parent.gameObject.SetActive(false);
            }
            // Stones are hidden here, and nothing else in this class shows them again.
            _stone[0] = baseParent.Find("0/chair/stone").gameObject;
            _stone[1] = baseParent.Find("1/chair/stone").gameObject;
            _stone[2] = baseParent.Find("2/chair/stone").gameObject;
            _stone[3] = baseParent.Find("3/chair/stone").gameObject;
            foreach (GameObject stone in _stone)
            {
                stone.SetActive(false);
            }
            _username[0] = baseParent.Find("0/userinfo").gameObject;
            _username[1] = baseParent.Find("1/userinfo").gameObject;
            _username[2] = baseParent.Find("2/userinfo").gameObject;
            _username[3] = baseParent.Find("3/userinfo").gameObject;
            // The name and uid labels of every seat are cleared and hidden. wxImg is hidden only
            // for seats 1 to 3, so seat 0 keeps its own.
            for (int n = 0; n < _username.Length; n++)
            {
                GameObject nameOb = _username[n];
                nameOb.transform.Find("name").GetComponent<UILabel>().text = string.Empty;
                nameOb.transform.Find("name").gameObject.SetActive(false);
                nameOb.transform.Find("uid").GetComponent<UILabel>().text = string.Empty;
                nameOb.transform.Find("uid").gameObject.SetActive(false);
                if (n > 0)
                {
                    nameOb.transform.Find("wxImg").gameObject.SetActive(false);
                }
            }
            // The `as` cast yields null if the proxy is missing or of another type, and the next
            // line then throws. The local nickname goes to seat 0 through SetUsername, which also
            // handles truncation.
            RALREVANPlayerPController playerP = (BririBex.GameFacade.Instance.RetrieveProxy("PlayerProxy") as RALREVANPlayerPController);
            SetUsername(new RALREVANDeskInfo(0, playerP.MyInfo.Nick));

            // One shine object serves all seats. SetShineActive moves it under the matching
            // _shinePatent entry.
            _shine = common.Find("shineAnimition").gameObject;
            _shinePatent[0] = baseParent.Find("0/chair/shine");
            _shinePatent[1] = baseParent.Find("1/chair/shine");
            _shinePatent[2] = baseParent.Find("2/chair/shine");
            _shinePatent[3] = baseParent.Find("3/chair/shine");

            // One effect object serves all seats. ChangeEffect reparents it onto the chosen head.
            _changeEffect = common.Find("change_effect").gameObject;

            // The kick object stays hidden until ChuaiDizhuAnmition shows it and positions it
            // between two seats.
            _chuaiAnmition = common.Find("chuaiAnim").gameObject;
            _chuaiAnmition.SetActive(false);
            chuaiPosi0 = baseParent.Find("0/chair/chuaiPosi");
            chuaiPosi1 = baseParent.Find("1/chair/chuaiPosi");
            chuaiPosi2 = baseParent.Find("2/chair/chuaiPosi");
            chuaiPosi3 = baseParent.Find("3/chair/chuaiPosi");
            // Kept in separate fields so InitChuaiPosition can restore this array later.
            chuaiTrans[0] = chuaiPosi0;
            chuaiTrans[1] = chuaiPosi1;
            chuaiTrans[2] = chuaiPosi2;
            chuaiTrans[3] = chuaiPosi3;
            //时间
            curtime = baseParent.Find("0/curtime").gameObject;
            // Shows the local time in 24-hour form straight away, for example 14:05, so the label
            // is correct before the first UpdateTime.
            curtime.GetComponent<UILabel>().text = System.DateTime.Now.ToString("HH:mm");
            // Each InitUI call adds another handler. StopUpdateTime removes one.
            Main.updateEvent += UpdateTime;
            // The singleton may not exist yet. ChangeEffect and SetHeroHeroNoAnmation make the
            // same null check before using it.
            if (PririRexChangeHeroScript.Instance != null)
            {
                PririRexChangeHeroScript.Instance.Set(this);
            }
            // This object serves as a template. It is deactivated before cloning, so the copies
            // made below also start inactive.
            lastCardBaojing = common.Find("shengyupaishu_effect").gameObject;
            lastCardBaojing.gameObject.SetActive(false);

            // Cloning only when no child named "last" exists keeps repeated InitUI calls from
            // adding duplicates. ShowBaoJingDeng later finds the copy by this name.
            if (_pokernum[0].transform.parent.Find("last") == null)
            {
                GameObject last = NGUITools.AddChild(_pokernum[0].transform.parent.gameObject, lastCardBaojing);
                last.name = "last";
            }
            if (_pokernum[1].transform.parent.Find("last") == null)
            {
                GameObject last = NGUITools.AddChild(_pokernum[1].transform.parent.gameObject, lastCardBaojing);
                last.name = "last";
            }
            if (_pokernum[2].transform.parent.Find("last") == null)
            {
                GameObject last = NGUITools.AddChild(_pokernum[2].transform.parent.gameObject, lastCardBaojing);
                last.name = "last";
            }
            // Must run after baseParent is set, because it looks up the GPSAlert nodes under it.
            SetGpsWarningParnent();


        }

        /// <summary>
        /// 时间更新
        /// </summary>
        private void UpdateTime()
        {
            // Runs on every Main.updateEvent raise, so curtime must already be assigned by InitUI.
            // Formatting to minutes means the text visibly changes only once a minute.
            string nowTime = System.DateTime.Now.ToString("HH:mm");
            curtime.GetComponent<UILabel>().text = nowTime;
        }

        /// <summary>
        /// 停止时间刷新
        /// </summary>
        public override void StopUpdateTime()
        {
            // Removes one handler. If InitUI ran twice, one UpdateTime subscription is still left.
            Main.updateEvent -= UpdateTime;
        }

        /// <summary>
        /// 播放看牌头像动画
        /// </summary>
        public override void PlayLookAnimation(HeroInfo hinfo)
        {
            // Nsite picks the head whose SSWYHeadAnimation was added in InitUI, and Targetsite is
            // passed through to Play. Both depend on InitUI having run.
            _head[hinfo.Nsite].GetComponent<AltaNex.SSWYHeadAnimation>().Play(hinfo.Targetsite);
        }

        /// <summary>
        /// 设置农民头像
        /// </summary>
        public override void SetNongminHead(int site)
        {
            // Gives the head the farmer sprite and puts "nomin_shine" on the child Sprite.
            _head[site].GetComponent<UISprite>().spriteName = "ddz-512";
            _head[site].GetComponent<UISprite>().MakePixelPerfect();
            _head[site].transform.Find("Sprite").GetComponent<UISprite>().spriteName = "nomin_shine";
            // Alpha 1 out of 255, about 0.4 percent, keeps the overlay present but practically
            // invisible.
            _head[site].transform.Find("Sprite").GetComponent<UISprite>().color = new Color32(255, 255, 255, 1);
            _head[site].transform.Find("Sprite").GetComponent<UISprite>().MakePixelPerfect();
        }

        /// <summary>
        /// 设置坐垫
        /// </summary>
        public override void UpdateZuodian(int index)
        {
            // index is not used. All four chairs get the same cushion sprite.
            foreach (Transform chairObj in _chair)
            {
                chairObj.GetComponent<UISprite>().spriteName = "坐垫-04";
                chairObj.GetComponent<UISprite>().MakePixelPerfect();
            }
        }



        /// <summary>
        /// 是否激活插入按钮
        /// </summary>
        public override void SetBtnInstertingActive(bool active)
        {

        }

        /// <summary>
        /// 是否激活流水灯
        /// </summary>
        public override void SetShineActive(RALREVANDeskInfo dinfo)
        {
            // A negative seat means no seat, so the shared shine keeps its current parent and
            // state.
            if (dinfo.Nsite < 0)
            {
                return;
            }
            GameObject shineOb = _shine;
            // A negative NGUI depth draws the shine beneath widgets with higher depth in the same
            // panel.
            _shine.GetComponent<UIWidget>().depth = -3;
            shineOb.SetActive(dinfo.Acticve);
            // Reparenting moves the single shine object, so only the last seat given here shows
            // it. Resetting localPosition centres it on the new parent.
            shineOb.transform.parent = _shinePatent[dinfo.Nsite];
            shineOb.transform.localPosition = Vector3.zero;

        }

        public override void UpdateMyBean() { }

        public override void UpdateMyCrab() { }

        /// <summary>
        /// 是否激活人物
        /// </summary>
        public override void SetManActive(RALREVANDeskInfo dinfo)
        {
            // No range check is made, so Nsite must be from 0 to 3 or the array access throws.
            _man[dinfo.Nsite].SetActive(dinfo.Acticve);
        }

        /// <summary>
        /// 更新剩余牌数
        /// </summary>
        public override void SetPokerNum(RALREVANDeskInfo dinfo)
        {
            // Only 0 to 2 is accepted, matching the three slots of _pokernum, and the value is
            // used directly as the slot. A count of -1 clears and hides the display, while any
            // other value, including 0, is shown as text, for example "0".
            if (dinfo.Nsite < 0 || dinfo.Nsite > 2) return;
            if (dinfo.Pokernum == -1)
            {

                _pokernum[dinfo.Nsite].text = string.Empty;
                _pokernum[dinfo.Nsite].transform.parent.gameObject.SetActive(false);
            }
            else
            {
                _pokernum[dinfo.Nsite].text = dinfo.Pokernum.ToString();
                _pokernum[dinfo.Nsite].transform.parent.gameObject.SetActive(true);
            }
        }

        /// <summary>
        /// 更新玩家名字
        /// </summary>
        public override void SetUsername(RALREVANDeskInfo dinfo)
        {
            if (dinfo.Nsite < 0)
            {
                return;
            }
            UILabel uiLabel = _username[dinfo.Nsite].transform.Find("name").GetComponent<UILabel>();
            // The label is shown only for a non-empty name. A null or empty name hides it.
            uiLabel.gameObject.SetActive(!string.IsNullOrEmpty(dinfo.Username));
            uiLabel.text = dinfo.Username;

            string tmputext = uiLabel.text;
            string fixedTex = string.Empty;
            // UILabel.Wrap fits the text into the label's height and returns false when the full
            // text does not fit. In that case the last two characters of the fitted part are
            // replaced, so a fitted "ABCDEFG" becomes "ABCDE...".
            bool wr = uiLabel.Wrap(tmputext, out fixedTex, uiLabel.height);
            if (!wr)
            {
                fixedTex = fixedTex.Substring(0, fixedTex.Length - 2);
                fixedTex += "...";
            }
            uiLabel.text = fixedTex;


            // The uid is hidden every time, whatever the seat.
            _username[dinfo.Nsite].transform.Find("uid").gameObject.SetActive(false);
        }

        /// <summary>
        /// The warning slot is the seat number minus one, so Nsite 3 uses _pokernum[2], which is
        /// under "3/pokernum". Seat 0 or below returns, and an index above 2 is skipped. The "last"
        /// child cloned in InitUI is shown or hidden according to Acticve.
        /// </summary>
        public override void ShowBaoJingDeng(RALREVANDeskInfo dinfo)
        {
            int index = 0;
            if (dinfo.Nsite <= 0) return;
            index = dinfo.Nsite - 1;
            if (index < _pokernum.Length)
            {
                _pokernum[index].transform.parent.Find("last").gameObject.SetActive(dinfo.Acticve);
            }
        }

        /// <summary>
        /// Has no effect on this table.
        /// </summary>
        public override void ShowHeiTao4(int site)
        {

        }

        /// <summary>
        /// 播放物体动画
        /// </summary>
        public override void PlayHeroAnmi(RALREVANDeskInfo dinfo)
        {
            if (dinfo.Nsite < 0)
            {
                return;
            }
            // Types above 6 are reset to 0, so sAnmi must hold at least seven clip names. Type 3
            // loops and every other type plays once.
            if (dinfo.NAnmitype > 6)
            {
                dinfo.NAnmitype = 0;
            }
            manArm[dinfo.Nsite].GetComponent<Animation>().Play(sAnmi[dinfo.NAnmitype]);
            if (dinfo.NAnmitype == 3)
            {
                manArm[dinfo.Nsite].GetComponent<Animation>().wrapMode = WrapMode.Loop;
            }
            else
            {
                manArm[dinfo.Nsite].GetComponent<Animation>().wrapMode = WrapMode.Once;
            }
            // Types 0, 4 and 5 hide the hand card, and every other type shows it.
            if (dinfo.NAnmitype == 0 || dinfo.NAnmitype == 4 || dinfo.NAnmitype == 5)
            {
                lefthandcard[dinfo.Nsite].SetActive(false);
            }
            else
            {
                lefthandcard[dinfo.Nsite].SetActive(true);
            }
            if (dinfo.NAnmitype == 2)
            {
                // Set after Play on the clip named "chupai", so a 1-second clip then runs for 2
                // seconds.
                manArm[dinfo.Nsite].GetComponent<Animation>()["chupai"].speed = 0.5f;
            }
            if (dinfo.NAnmitype == 4 || dinfo.NAnmitype == 5)
            {
                // Types 4 and 5 play once and then return to clip 0 through CheckIsPlayFinsh. The
                // coroutine runs on Main.instance.
                Main.instance.StartCoroutine(CheckIsPlayFinsh(dinfo));
            }
        }

        /// <summary>
        /// 检测动作是否完成
        /// </summary>
        /// <param name="dinfo"></param>
        /// <returns></returns>
        public override IEnumerator CheckIsPlayFinsh(RALREVANDeskInfo dinfo)
        {
            float totalTime = 0;
            WaitForSeconds waitfor;
            try
            {
                // Uses the length of the clip just played. If the lookup throws, the
                // wait is 0 and resumes on a later frame.
                totalTime = manArm[dinfo.Nsite].GetComponent<Animation>()[sAnmi[dinfo.NAnmitype]].length;
            }
            catch
            {
            }
            // Waits the clip's own length, for example 1.2 seconds for a 1.2-second clip, before
            // switching back.
            waitfor = new WaitForSeconds(totalTime);
            yield return waitfor;
            try
            {
                // Plays clip 0 on the same seat. Any exception, such as a destroyed rig, is
                // swallowed so the coroutine ends quietly.
                manArm[dinfo.Nsite].GetComponent<Animation>().Play(sAnmi[0]);
            }
            catch
            {

            }

        }

        /// <summary>
        /// 设置标识符
        /// </summary>
        /// <param name="dinfo"></param>
        public override void SetEventIconActive(RALREVANDeskInfo dinfo)
        {
            // Negative seats return. Otherwise the seat's icon row is made visible before any slot
            // is chosen.
            int index = dinfo.Nsite;
            if (index < 0) return;
            _chuaiIcon[index].gameObject.SetActive(true);

            // Empty, Call, Ming and Liu first wipe the three slots "event0" to "event2" of this
            // seat. For Empty that is all that happens, because its name is empty and CanSetIcon
            // refuses an empty name.
            if (dinfo.eventIcon == EventIcon.Empty || dinfo.eventIcon == EventIcon.Call || dinfo.eventIcon == EventIcon.Ming || dinfo.eventIcon == EventIcon.Liu)
            {
                for (int i = 0; i < 3; i++)
                {
                    UISprite uispri = _chuaiIcon[index].transform.Find("event" + i).GetComponent<UISprite>();
                    uispri.spriteName = string.Empty;
                    uispri.gameObject.SetActive(false);
                }
            }
            string iconname = EventIconName(dinfo.eventIcon);

            // Removes the same icon from every seat first, so a given icon normally shows on one
            // seat at a time.
            DealSameIcon(iconname);
            // The icon goes into the first slot CanSetIcon accepts, and the loop stops there. If
            // no slot is accepted, nothing is placed.
            for (int j = 0; j < 3; j++)
            {
                bool can = CanSetIcon(iconname, dinfo.eventIcon, _chuaiIcon[index].transform, j);
                if (can)
                {
                    UISprite spri = _chuaiIcon[index].transform.Find("event" + j).GetComponent<UISprite>();
                    spri.spriteName = iconname;
                    spri.MakePixelPerfect();
                    spri.gameObject.SetActive(true);
                    break;
                }
            }


        }

        private void DealSameIcon(string tarName)
        {

            // Seat indexes of the two king holders, read from jzdproxy each time this runs.
            int nfstPosi = jzdproxy.NfitstKingPosi;
            int nsecondPosi = jzdproxy.NsecondKingPosi;
            // An empty name changes nothing. Otherwise all 4 seats by 3 slots are scanned.
            if (!string.IsNullOrEmpty(tarName))
            {
                for (int i = 0; i < 4; i++)
                {
                    for (int j = 0; j < 3; j++)
                    {
                        UISprite spriet = _chuaiIcon[i].transform.Find("event" + j).GetComponent<UISprite>();
                        // A "红a" copy is kept when it sits on a seat whose index equals either
                        // king position. Every other slot showing the same name is emptied and
                        // hidden.
                        if (tarName == "红a")
                        {
                            if (spriet.spriteName == tarName && i != nfstPosi && i != nsecondPosi)
                            {
                                spriet.spriteName = string.Empty;
                                spriet.gameObject.SetActive(false);
                            }
                        }
                        else
                        {
                            if (spriet.spriteName == tarName)
                            {
                                spriet.spriteName = string.Empty;
                                spriet.gameObject.SetActive(false);
                            }
                        }
                    }
                }

            }
        }


        private bool CanSetIcon(string tarname, Transform par)
        {
            for (int i = 0; i < par.childCount; i++)
            {
                GameObject iconO = par.GetChild(i).gameObject;
                string tarSpriteName = iconO.GetComponent<UISprite>().spriteName;
                if ((iconO.activeSelf == true && tarname == tarSpriteName) || (iconO.activeSelf == true && tarSpriteName == "小图标-溜"))
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Returns true when slot index of the row par may take the icon. Any other icon type is
        /// first checked against the whole row: the row blocks if a slot shows the same name while
        /// active, if any slot has the Liu sprite whether active or not, if the name is empty, or
        /// if Ming or Call is active.
        /// </summary>
        public bool CanSetIcon(string tarname, EventIcon e, Transform par, int index)
        {
            if (e != EventIcon.Chuai)
            {
                for (int i = 0; i < par.childCount; i++)
                {
                    GameObject iconO = par.GetChild(i).gameObject;
                    string tarSpriteName = iconO.GetComponent<UISprite>().spriteName;
                    if ((iconO.activeSelf == true && tarname == tarSpriteName) || tarSpriteName == "小图标-溜" || tarname == string.Empty || (iconO.activeSelf == true && tarSpriteName == "小图标-明") || (iconO.activeSelf == true && tarSpriteName == "小图标-喊"))
                    {
                        return false;
                    }
                }
            }
            // The target slot is refused when it is active with a different name, or active with
            // Liu, Ming or Call, or when the name is empty. An inactive slot or one already
            // showing the name passes. Example: slot 0 shows the Dawang sprite and Liang arrives,
            // so slot 0 fails and event1 is used if it is inactive.
            GameObject tarO = par.GetChild(index).gameObject;
            string tarSprite = tarO.GetComponent<UISprite>().spriteName;

            if ((tarO.activeSelf == true && tarSprite != tarname) || (tarO.activeSelf == true && tarSprite == "小图标-溜") || tarname == string.Empty || (tarO.activeSelf == true && tarSprite == "小图标-明") || (tarO.activeSelf == true && tarSprite == "小图标-喊"))
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Maps each event to its sprite name. Values not listed, such as Empty, give an empty
        /// string, which CanSetIcon refuses and DealSameIcon ignores.
        /// </summary>
        private string EventIconName(EventIcon e)
        {
            string spriteName = string.Empty;
            switch (e)
            {
                case EventIcon.Dawang:
                    spriteName = "小图标-大王";
                    break;
                case EventIcon.Xiaowang:
                    spriteName = "小图标-小王";
                    break;
                case EventIcon.Call:
                    spriteName = "小图标-喊";
                    break;
                case EventIcon.Liang:
                    spriteName = "小图标-亮";
                    break;
                case EventIcon.Ming:
                    spriteName = "小图标-明";
                    break;
                case EventIcon.Jiu:
                    spriteName = "小图标-揪";
                    break;
                case EventIcon.Liu:
                    spriteName = "小图标-溜";
                    break;
                case EventIcon.Chuai:
                    spriteName = "踹";
                    break;
                case EventIcon.FanChuai:
                    spriteName = "反踹";
                    break;
                case EventIcon.RedA:
                    spriteName = "红a";
                    break;

            }
            return spriteName;


        }


        /// <summary>
        /// 所有标识符全部隐藏
        /// </summary>
        public override void SetAllEventIconHide()
        {
            // Hides every seat's icon row and each child slot, and resets each slot's sprite name
            // to "1".
            foreach (GameObject icon in _chuaiIcon)
            {
                icon.SetActive(false);
                for (int i = 0; i < icon.transform.childCount; i++)
                {
                    icon.transform.GetChild(i).gameObject.SetActive(false);
                    // A non-empty name that matches no event sprite, so the slot counts as free
                    // and is never matched by DealSameIcon.
                    icon.transform.GetChild(i).GetComponent<UISprite>().spriteName = "1";
                }
            }
        }

        /// <summary>
        /// 播放变身特效
        /// </summary>
        /// <param name="site"></param>
        public override void ChangeEffect(int site)
        {
            // Negative seats return. Otherwise the shared effect is moved onto this head and its
            // local transform is reset, so it sits centred at unit scale with no rotation.
            if (site < 0) return;
            GameObject effectOb = _changeEffect;
            effectOb.SetActive(true);
            effectOb.transform.parent = _head[site].transform;
            effectOb.transform.localPosition = Vector3.zero;
            effectOb.transform.localScale = Vector3.one;
            effectOb.transform.localRotation = Quaternion.Euler(Vector3.zero);
            // Heads already set to "ddz-513" by SetHeroHeroNoAnmation keep their sprite. Only
            // the effect is shown on them.
            if (_head[site].GetComponent<UISprite>().spriteName == "ddz-513")
            {
                return;
            }
            // Puts the farmer head sprite and the "nomin_shine" overlay back before the animation
            // restarts.
            _head[site].GetComponent<UISprite>().spriteName = "ddz-512";
            _head[site].transform.Find("Sprite").GetComponent<UISprite>().spriteName = "nomin_shine";
            // The head object and its Animator are each switched off and on again in the same
            // call. This enables the Animator that InitUI disabled.
            _head[site].gameObject.SetActive(false);
            _head[site].gameObject.SetActive(true);
            _head[site].gameObject.GetComponent<Animator>().enabled = false;
            _head[site].gameObject.GetComponent<Animator>().enabled = true;
            // Hands the seat to the singleton, whose StartWaitheadScale is paired with
            // StopWaitheadScale in SetHeroHeroNoAnmation.
            if (PririRexChangeHeroScript.Instance != null)
            {
                PririRexChangeHeroScript.Instance.StartWaitheadScale(site);
            }
        }

        /// <summary>
        /// Sets the head directly, with no effect, and stops any pending StartWaitheadScale on the
        /// singleton first.
        /// </summary>
        public override void SetHeroHeroNoAnmation(int site)
        {
            if (PririRexChangeHeroScript.Instance != null)
            {
                PririRexChangeHeroScript.Instance.StopWaitheadScale();
            }
            // Marks the head as "ddz-513", which makes a later ChangeEffect on this seat
            // return early.
            _head[site].GetComponent<UISprite>().spriteName = "ddz-513";
            // At alpha 0.01 the overlay is almost invisible, but it stays active.
            _head[site].transform.Find("Sprite").GetComponent<UISprite>().alpha = 0.01f;
            _head[site].GetComponent<UISprite>().MakePixelPerfect();
        }

        /// <summary>
        /// 踹地主动画
        /// </summary>
        /// <param name="hinfo"></param>
        public override void ChuaiDizhuAnmition(HeroInfo hinfo)
        {
            try
            {
                // from and end are seat indexes that build the anchor node names. For from 1 and
                // end 3, the tween starts at "start/chuaiPosi1_3" under seat 1's anchor and ends
                // at "end/chuaiPosi1_3" under seat 3's anchor.
                int from = hinfo.Nsite;
                int end = hinfo.Targetsite;
                //踹
                _chuaiAnmition.SetActive(true);
                _chuaiAnmition.transform.localScale = new Vector3(0.8f, 0.8f, 1);
                TweenPosition tp = _chuaiAnmition.GetComponent<TweenPosition>();
                // tweenFactor 0 rewinds the tween, and worldSpace makes from and to world
                // positions, matching the .position values assigned below.
                tp.tweenFactor = 0;
                tp.worldSpace = true;
                _chuaiAnmition.transform.position = chuaiTrans[from].Find("start/chuaiPosi" + from + "_" + end).position;
                tp.transform.position = chuaiTrans[from].Find("start/chuaiPosi" + from + "_" + end).position;
                tp.from = chuaiTrans[from].Find("start/chuaiPosi" + from + "_" + end).position;
                tp.to = chuaiTrans[end].Find("end/chuaiPosi" + from + "_" + end).position;
                tp.PlayForward();
                // The kick takes the rotation of the end node and keeps it for the whole flight.
                _chuaiAnmition.transform.rotation = chuaiTrans[end].Find("end/chuaiPosi" + from + "_" + end).rotation;
                // Any exception in this block, for example when a seat pair has no anchor node, is
                // swallowed, so the coroutine is then not started.
                Main.instance.StartCoroutine(ChuaiFinish(end));
            }
            catch
            {

            }
        }

        public override IEnumerator ChuaiFinish(int target)
        {

            // The sound plays 0.35 seconds after launch and the target reacts at 0.5 seconds in
            // total, after which the kick object is hidden again.
            yield return new WaitForSeconds(0.35f);
            PririRexSoundHelper.instance.PlayEffectSound("01");
            yield return new WaitForSeconds(0.15f);
            PlayHeroInChuai(target);
            _chuaiAnmition.SetActive(false);
        }
        /// <summary>
        /// 踹
        /// </summary>
        /// <param name="target"></param>
        public override void PlayHeroInChuai(int target)
        {
            // Plays "head_chuai" on the target's headobj Animation, then drives the arm rig with
            // the bianshen animation through PlayHeroAnmi. Exceptions are swallowed.
            try
            {
                (_headAnimitation[target].GetComponent<Animation>()).GetComponent<Animation>().Play("head_chuai");
                PlayHeroAnmi(new RALREVANDeskInfo(target, AnmiName.bianshen));
            }
            catch
            {
            }

        }

        /// <summary>
        /// 重新设置踹牌动画的四个节点，用做战绩回放的时候调用（直接引用原来的，会出错）
        /// </summary>
        public override void InitChuaiPosition()
        {
            // Restores the four kick anchor nodes saved during InitUI.
            chuaiTrans[0] = chuaiPosi0;
            chuaiTrans[1] = chuaiPosi1;
            chuaiTrans[2] = chuaiPosi2;
            chuaiTrans[3] = chuaiPosi3;
        }

        /// <summary>
        /// 设置GPS位置警告提示的父节点
        /// </summary>
        private void SetGpsWarningParnent()
        {
            // If no GPS proxy is registered, the whole step is skipped. Otherwise the GPSAlert
            // nodes of seats 2, 3 and 1 are handed over, each with its string key passed as
            // written, and seat 0 gets none.
            GPS_proxy pro = GameFacade.Instance.RetrieveProxy("GPS_proxy") as GPS_proxy;
            if (pro != null)
            {
                string sitestr = "2,1";
                pro.SetParent(baseParent.Find("2/GPSAlert").gameObject, sitestr);
                sitestr = "3,1";
                pro.SetParent(baseParent.Find("3/GPSAlert").gameObject, sitestr);
                sitestr = "1,0";
                pro.SetParent(baseParent.Find("1/GPSAlert").gameObject, sitestr);

                // Runs only after all three parents are registered.
                pro.Check_Gps_config();
            }


        }

        /// <summary>
        /// Has no effect on this table.
        /// </summary>
        public override void ShowDeskHuabian(int index)
        {
        }

        /// <summary>
        /// Has no effect on this table. This variant uses event icons rather than landlord icons.
        /// </summary>
        public override void SetDizhuIconActive(RALREVANDeskInfo dinfo)
        {

        }

        /// <summary>
        /// Has no effect on this table.
        /// </summary>
        public override void SetAllDizhuIconHide()
        {
        }
    }
}
