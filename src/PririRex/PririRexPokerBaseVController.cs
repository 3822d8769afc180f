/*
 * Drives the three-seat table view: the three hidden bottom cards, the cards each seat last
 * played, and the effects that follow a play. Layout transforms are looked up once in
 * Prog_InitView and InitUI. Seats 0, 1 and 2 map to the bottom, top-right and top-left anchors
 * throughout. Card objects come from RALREVANPokerManager and are kept in its shared per-seat
 * lists, which the Clear methods destroy and empty. Timed steps run as coroutines on
 * Main.instance: ShowSendCard leads to TweenPoker, PlaySendPokerEndEffect and WaitZhadanfinish,
 * and UpdateDipai leads to PlayeChangeCard, which raises showDipaiFinish.
 */
using DalroRia;
using BririBex;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace PririRex
{
    public class PririRexPokerBaseVController : RALREVANViewLocalBase
    {
        #region 需要烘培资源
        //上左
        protected Transform _anchorlt;
        //上右
        protected Transform _anchorrt;
        //下方
        protected Transform _anchorbtm;
        //上
        protected Transform _anchorTop;
        //右下
        protected Transform _anchorrb;
        //左下
        protected Transform _anchorlb;
        //中心
        protected Transform _anchorCenter;
        //游戏控制
        public PririRexDeskPController ddzproxy;
        //一般是指显示扑克牌的任意扑克牌牌的偏移距离
        protected float offsetOfPoker;
        public System.Action<int> refreshPokerNum;
        //炸弹特效
        protected GameObject[] _zhadanpar = new GameObject[3];
        protected GameObject _zhadan;
        //火箭特效
        protected GameObject[] _roketPar = new GameObject[3];
        protected GameObject _roket;
        protected GameObject _feiji;

        /// <summary>
        /// Raised by PlayeChangeCard once the face-up bottom cards replace the flipping ones; it is
        /// not raised if that step throws.
        /// </summary>
        public event System.Action showDipaiFinish;
        //底牌
        protected GameObject _dipaiLarge;
        /// <summary>
        /// The three cards inside _dipaiLarge that flip one at a time; each has a back sprite and a
        /// hidden "cardnomal" face child.
        /// </summary>
        protected GameObject[] _dipaicard = new GameObject[3];
        /// <summary>
        /// Compact row in the top anchor that shows the final bottom-card sprites after the flip.
        /// </summary>
        protected GameObject _dipaireal;
        protected GameObject[] _dipaicardreal = new GameObject[3];
        //扑克牌
        protected GameObject _pokernomal;
        protected GameObject _pokernomalFive;
        /// <summary>
        /// Per-seat played-card grids, indexed by seat, and the same transforms GetPokerSendParent
        /// finds; PlayGetBombPokerAnmition clones from here.
        /// </summary>
        protected Transform[] pokergird = new Transform[3];
        #endregion
        public PririRexPokerBaseVController(SSWYUIAsset asset) : base(asset)
        {
            // The `as` cast yields null if the proxy registered under this key is not a
            // PririRexDeskPController.
            ddzproxy = GameFacade.Instance.RetrieveProxy("JzdDeskProxy") as PririRexDeskPController;
        }
        protected override void Prog_InitView()
        {
            base.Prog_InitView();
            // All four layouts are hidden; InitUI picks the parent, which is the three-seat
            // layout in this class.
            threePeople = _view.transform.Find("ThreePeople");
            fivePeople = _view.transform.Find("FivePeople");
            fourPeople = _view.transform.Find("FourPeople");
            fourPeople_WS = _view.transform.Find("FourPeople_WS");
            common = _view.transform.Find("common");
            threePeople.gameObject.SetActive(false);
            fivePeople.gameObject.SetActive(false);
            fourPeople.gameObject.SetActive(false);
            fourPeople_WS.gameObject.SetActive(false);
            // InitUI runs last because it reads threePeople and common, which are found just
            // above.
            InitUI();
        }
        protected virtual void InitUI()
        {
            // Subclasses can override InitUI to pick another layout root; every Find below is
            // relative to this root or to common.
            baseParent = threePeople;
            _anchorlt = baseParent.transform.Find("anchorlt");
            _anchorrt = baseParent.transform.Find("anchorrt");
            _anchorbtm = baseParent.transform.Find("anchorbtm");
            _anchorTop = baseParent.transform.Find("anchortop");
            _dipaiLarge = _anchorTop.Find("dipailarge").gameObject;
            _dipaiLarge.SetActive(false);
            _dipaireal = _anchorTop.Find("dipai").gameObject;
            _dipaireal.SetActive(false);
            _dipaicardreal[0] = _dipaireal.transform.Find("0").gameObject;
            _dipaicardreal[1] = _dipaireal.transform.Find("1").gameObject;
            _dipaicardreal[2] = _dipaireal.transform.Find("2").gameObject;
            _dipaicard[0] = _dipaiLarge.transform.Find("0").gameObject;
            _dipaicard[1] = _dipaiLarge.transform.Find("1").gameObject;
            _dipaicard[2] = _dipaiLarge.transform.Find("2").gameObject;

            // Index order matches the seat numbers: 0 bottom, 1 top-right, 2 top-left;
            // WaitZhadanfinish indexes these arrays by seat.
            _zhadanpar[0] = _anchorbtm.Find("zhadanAnmition").gameObject;
            _zhadanpar[1] = _anchorrt.Find("zhadanAnmition").gameObject;
            _zhadanpar[2] = _anchorlt.Find("zhadanAnmition").gameObject;
            _zhadan = common.Find("zhadan").gameObject;
            _zhadan.SetActive(false);

            _roketPar[0] = _anchorbtm.Find("huojianAnmition").gameObject;
            _roketPar[1] = _anchorrt.Find("huojianAnmition").gameObject;
            _roketPar[2] = _anchorlt.Find("huojianAnmition").gameObject;
            _roket = common.Find("huojian").gameObject;

            _feiji = common.Find("feiji").gameObject;

            _pokernomal = common.Find("poker/cardnomal").gameObject;
            _pokernomal.SetActive(false);

            pokergird[0] = _anchorbtm.Find("mysend");

            pokergird[1] = _anchorrt.Find("card/gird");

            pokergird[2] = _anchorlt.Find("card/gird");

        }

        //显示反面的底牌
        public virtual void ShowDipai()
        {
            // The empty catch drops any exception, so a missing component skips the remaining
            // steps, including resetting IsShowDipai.
            try
            {
                _dipaiLarge.SetActive(true);
                _dipaiLarge.transform.localPosition = Vector3.zero;
                _dipaiLarge.transform.localScale = Vector3.one;
                _dipaireal.SetActive(false);
                _dipaiLarge.GetComponent<UIPanel>().alpha = 1.0f;
                // Returns each card to the face-down state that ChangePokerimage later flips: back
                // sprite on, face hidden, scale 0.75.
                for (int i = 0; i < 3; i++)
                {
                    _dipaicard[i].GetComponent<UISprite>().enabled = true;
                    _dipaicard[i].transform.Find("cardnomal").gameObject.SetActive(false);
                    _dipaicard[i].transform.localScale = new Vector3(0.75f, 0.75f, 0.75f);
                }
                // Sampling the "dipai" clip at time 0 applies its first frame without playing it.
                Main.instance.AnimationSample(_dipaiLarge.GetComponent<Animation>(), "dipai", 0f);
                ddzproxy.IsShowDipai = false;
            }
            catch
            {

            }
        }
        /// <summary>
        /// Expects at least three card-id strings; any other entries are ignored.
        /// </summary>
        public void UpdateDipai(string[] str)
        {
            var info = RALREVANPokerManager.instance;
            info.sDipai.Clear();
            for (int i = 0; i < 3; ++i)
            {
                // An empty entry ends the method early, so sDipai keeps only the entries before it
                // and no animation plays.
                if (string.IsNullOrEmpty(str[i]))
                    return;
                info.sDipai.Add(str[i]);
            }

            _dipaiLarge.SetActive(true);
            _dipaiLarge.GetComponent<Animation>().GetComponent<Animation>().Play("dipai");
            if (_view != null)
            {
                // The flip sequence runs on Main.instance, and only while the view exists.
                Main.instance.StartCoroutine(PlayeChangeCard(str));
            }
        }
        IEnumerator PlayeChangeCard(string[] str)
        {
            // Flips land at about 0.167 s, 0.25 s and 0.333 s, timed against the "dipai" clip
            // started in UpdateDipai.
            yield return new WaitForSeconds(0.1666667f);
            ChangePokerimage(str, 0);
            yield return new WaitForSeconds(0.08333333f);
            ChangePokerimage(str, 1);
            yield return new WaitForSeconds(0.08333333f);
            ChangePokerimage(str, 2);
            // After a further 0.783 s, about 1.117 s from the start, the large cards give way to
            // the compact row.
            yield return new WaitForSeconds(0.7833333f);
            try
            {
                for (int i = 0; i < 3; ++i)
                {
                    // Sprite names are "s" plus the id string, e.g. "12" gives "s12".
                    _dipaicardreal[i].GetComponent<UISprite>().spriteName = "s" + str[i];
                    _dipaicardreal[i].GetComponent<UISprite>().MakePixelPerfect();
                }
                _dipaireal.SetActive(true);
                _dipaiLarge.SetActive(false);
                ddzproxy.IsShowDipai = true;
                // IsShowDipai is set before the event fires, so handlers already see the cards as
                // shown.
                if (showDipaiFinish != null)
                    showDipaiFinish();
            }
            catch (System.Exception e)
            {

            }
        }
        /// <summary>
        /// The entry must parse as an integer; int.Parse throws otherwise, and PlayeChangeCard
        /// calls this outside its try.
        /// </summary>
        void ChangePokerimage(string[] str, int index)
        {
            if (_view != null)
            {
                var info = RALREVANPokerManager.instance;
                var num = int.Parse(str[index]);
                // Hiding the back sprite and activating the face child is the flip itself; the
                // face textures are set around it.
                _dipaicard[index].GetComponent<UISprite>().enabled = false;
                // Face background texture is named from the manager's current prefix plus a fixed
                // suffix, so it follows the active card skin.
                _dipaicard[index].transform.Find("cardnomal").GetComponent<UITexture>().mainTexture =
                    RALREVANPokerResManager.Instance.GetCurTextureByName(info.GetPrefixTextureName() + "牌白底");
                _dipaicard[index].transform.Find("cardnomal").gameObject.SetActive(true);
                _dipaicard[index].transform.Find("cardnomal/num").GetComponent<UITexture>().mainTexture =
                    RALREVANPokerResManager.Instance.GetCurTextureByName(info.GetPokerPoint(num));

                 var pointNode = _dipaicard[index].transform.Find("cardnomal/num");

                 // Ids above 52 put the number node at y 30; all other ids put it at y 56. The x
                 // position is kept.
                 if (num > 52)
                 {
                     pointNode.localPosition = new Vector3(pointNode.localPosition.x, 30, 0);
                 }
                 else
                 {
                     pointNode.localPosition = new Vector3(pointNode.localPosition.x, 56, 0);
                 }
              
                _dipaicard[index].transform.Find("cardnomal/type").GetComponent<UITexture>().mainTexture =
                    RALREVANPokerResManager.Instance.GetCurTextureByName(info.GetPokerType(num));


                info.SetPokerPointColor(_dipaicard[index].transform.Find("cardnomal").gameObject, num);
                // MakePixelPerfect runs after the textures are assigned so each widget takes the
                // size of its new texture.
                _dipaicard[index].transform.Find("cardnomal/num").GetComponent<UITexture>().MakePixelPerfect();
                _dipaicard[index].transform.Find("cardnomal/type").GetComponent<UITexture>().MakePixelPerfect();

            }
        }
        //刷新并显示地牌面板
        public void UpdateDipaiWithOutAnmition(string[] str)
        {
            _dipaireal.SetActive(true);
            _dipaiLarge.GetComponent<Animation>().GetComponent<Animation>().Stop("dipai");
            _dipaiLarge.SetActive(false);
            // This loop reads str[0] to str[2] directly, so the array needs three entries; the
            // sDipai refill below checks length and skips empty ones.
            for (int i = 0; i < 3; ++i)
            {
                _dipaicardreal[i].GetComponent<UISprite>().spriteName = "s" + str[i];
                _dipaicardreal[i].GetComponent<UISprite>().MakePixelPerfect();
            }
            ddzproxy.IsShowDipai = true;
            RALREVANPokerManager.instance.sDipai.Clear();
            for (int i = 0; i < 3; ++i)
            {
                if (i < str.Length && !string.IsNullOrEmpty(str[i]))
                {
                    RALREVANPokerManager.instance.sDipai.Add(str[i]);
                }
            }

        }

        /// <summary>
        /// Moves the seat's grid to its start point and builds the cards, and ShowSendCard's tween
        /// carries it to GetEndPoint.
        /// </summary>
        public virtual void ShowCard(PokerInfo pinfo)
        {
            // Only seats 0 to 2 are handled; for any other seat this is null and the next line
            // throws.
            var parent = GetPokerSendParent(pinfo.Nsite);
            parent.GetComponent<UIWidget>().alpha = 1.0f;
            var point = Vector3.zero;
            if (pinfo.Nsite == 0)
            {
                // These start points are the same positions the Clear methods restore for each
                // seat.
                point = new Vector3(0, -180f, 0f);
            }
            else if (pinfo.Nsite == 1)
            {
                point = new Vector3(-106f, -152f, 0f);
            }
            else if (pinfo.Nsite == 2)
            {
                point = new Vector3(113f, -152f, 0f);
            }
            parent.transform.localPosition = point;
            ShowSendCard(parent, pinfo.Nsite, pinfo.Data, pinfo.Hvalue);
        }

        public virtual Transform GetPokerSendParent(int nsite)
        {
            if (nsite == 0)
            {
                return _anchorbtm.Find("mysend").transform;
            }
            else if (nsite == 1)
            {
                return _anchorrt.Find("card/gird").transform;
            }
            else if (nsite == 2)
            {
                return _anchorlt.Find("card/gird").transform;
            }
            return null;
        }

        /// <summary>
        /// Length of the "send" clip from the latest PlaySendPokerEndEffect; WaitZhadanfinish waits
        /// this long before the effect. It starts at 0.
        /// </summary>
        protected float sendLendlength = 0;
        /// <summary>
        /// Targets of the 0.15 s tween in TweenPoker; any seat other than 0, 1 or 2 gets
        /// Vector3.zero.
        /// </summary>
        public virtual Vector3 GetEndPoint(int nsite)
        {
            Vector3 point = Vector3.zero;
            if (nsite == 0)
            {
                point = new Vector3(0, 5, 0);
            }
            else if (nsite == 1)
            {
                point = new Vector3(-223f, -174f, 0);
            }
            else if (nsite == 2)
            {
                point = new Vector3(228, -174f, 0);
            }
            return point;
        }

        /// <summary>
        /// The lists live on the shared RALREVANPokerManager, so every view and clear method
        /// changes the same per-seat collections.
        /// </summary>
        public virtual List<GameObject> GetCurParentPokerList(int site)
        {
            var info = RALREVANPokerManager.instance;
            if (site == 0)
            {
                return info.lpokerMySend;
            }
            else if (site == 1)
            {
                return info.lpokerp1send;
            }
            else if (site == 2)
            {
                return info.lpokerp2send;
            }
            return null;
        }

        /// <summary>
        /// Raises depths to 1000 plus the index, e.g. three cards get 1000, 1001 and 1002, above
        /// the 0 to 100 based depths set at creation.
        /// </summary>
        protected void ChangePlayerCardDepthBySite(int site)
        {
            var parentList = GetCurParentPokerList(site);
            var manager = RALREVANPokerManager.instance;
            if (parentList != null && parentList.Count > 0)
            {
                for (int i = 0; i < parentList.Count; i++)
                {
                    var poker = parentList[i];
                    manager.SetPokerDepth(poker, 1000+i);
                }
            }
        }


        /// <summary>
        /// data holds comma-separated card ids before the first ';'; anything after it is ignored,
        /// e.g. "3,16,29;x" builds cards 3, 16 and 29.
        /// </summary>
        public virtual void ShowSendCard(Transform par, int nsite, string data, int hval)
        {

            try
            {
                var manager = RALREVANPokerManager.instance;
                // The list is fetched before clearing, but ClearPokerBySite empties this same list
                // object in place, so the reference stays valid.
                var parentList = GetCurParentPokerList(nsite);
                ClearPokerBySite(nsite);

                // Base depth per seat: 0 gives 50, 1 gives 100, any other gives 0. Seat 0 cards in
                // the example above get 50, 51 and 52.
                var depth = 50;
                if (nsite == 0)
                {
                    depth = 50;
                }
                else if (nsite == 1)
                {
                    depth = 100;
                }
                else
                {
                    depth = 0;
                }
                if (!string.IsNullOrEmpty(data))
                {
                    var splits = data.Split(';');
                    var cardIds = splits[0].Split(',');
                    for (int i = 0; i < cardIds.Length; i++)
                    {
                        // Convert.ToInt32 throws on a non-numeric id; the catch then drops it and
                        // the cards after it, and no tween starts.
                        var cardId = System.Convert.ToInt32(cardIds[i]);
                        // Only ids 1 to 54 become cards; others are skipped without stopping the
                        // loop.
                        if (cardId > 0 && cardId < 55)
                        {
                            var poker = manager.CreatePokerById(cardId, par, _pokernomal);
                            // With the collider off, played cards cannot take clicks.
                            poker.GetComponent<Collider>().enabled = false;
                            manager.SetPokerDepth(poker, depth+i);
                            manager.ShowDizhuPokerIcon(nsite, cardIds, i, poker);

                            parentList.Add(poker);
                        }
                    }
                    // Lets UIGrid lay out the new children on its next update.
                    par.GetComponent<UIGrid>().repositionNow = true;
                    Main.instance.StartCoroutine(TweenPoker(par.gameObject, nsite, hval));
                }
            }
            catch
            {

            }
        }

        /// <summary>
        /// Each step has its own try, so a failure in one does not stop the later ones.
        /// </summary>
        public virtual IEnumerator TweenPoker(GameObject go, int nsite, int hval)
        {
            try
            {
                // The grid starts at zero scale so the tween grows it from nothing.
                go.transform.localScale = Vector3.zero;
            }
            catch (System.Exception e)
            {

            }
            yield return new WaitForSeconds(0.01f);
            try
            {
                var point = GetEndPoint(nsite);
                TweenPosition.Begin(go, 0.15f, point);
                TweenScale.Begin(go, 0.15f, new Vector3(0.75f, 0.75f, 0.75f));
            }
            catch (System.Exception e)
            {

            }
            // 0.16 s is just past the 0.15 s tween, so the end effect starts once the grid has
            // settled.
            yield return new WaitForSeconds(0.16f);
            try
            {
                PlaySendPokerEndEffect(go, nsite, hval);
            }
            catch (System.Exception e)
            {

            }
        }

        public virtual void PlaySendPokerEndEffect(GameObject go, int nsite, int hval)
        {
            try
            {
                // Sampling at 0 before Play restarts the clip from its first frame even if it was
                // mid-play.
                Main.instance.AnimationSample(go.GetComponent<Animation>(), "send", 0f);
                go.GetComponent<Animation>().Play("send");
                //当A是牌a的长度不一样，这步很重要
                sendLendlength = go.GetComponent<Animation>()["send"].clip.length;
                // hval is passed as the effect type that WaitZhadanfinish switches on.
                PlayZhaDanAnimition(new AnmitionInfo(nsite, hval));
            }
            catch
            {

            }
        }
        /// <summary>
        /// Seats other than 0, 1 and 2 do nothing here.
        /// </summary>
        public virtual void ClearPokerBySite(int site)
        {
            switch (site)
            {
                case 0:
                    ClearMySendPoker();
                    break;
                case 1:
                    Clearp1SendPoker();
                    break;
                case 2:
                    Clearp2SendPoker();
                    break;
            }
        }

        /// <summary>
        /// Destroys every card object before clearing the shared list, so no destroyed object stays
        /// referenced.
        /// </summary>
        public virtual void ClearMySendPoker()
        {
            if (_view == null)
            {
                return;
            }
            var manager = RALREVANPokerManager.instance;
            if (manager.lpokerMySend != null && manager.lpokerMySend.Count > 0)
            {
                foreach (var go in manager.lpokerMySend)
                {
                    // NGUITools.Destroy also detaches the object from its parent, so the grid does
                    // not lay it out again.
                    NGUITools.Destroy(go);
                }
                manager.lpokerMySend.Clear();

            }
            // Restores seat 0's grid to the start point used by ShowCard.
            _anchorbtm.Find("mysend").localPosition = new Vector3(0, -180f, 0f);
        }
        public virtual void Clearp1SendPoker()
        {
            if (_view == null)
            {
                return;
            }
            var manager = RALREVANPokerManager.instance;
            if (manager.lpokerp1send != null && manager.lpokerp1send.Count > 0)
            {
                foreach (var go in manager.lpokerp1send)
                {
                    NGUITools.Destroy(go);
                }
                manager.lpokerp1send.Clear();
            }
            _anchorrt.Find("card/gird").localPosition = new Vector3(-106f, -152f, 0f);
        }
        public virtual void Clearp2SendPoker()
        {
            if (_view == null)
            {
                return;
            }
            var manager = RALREVANPokerManager.instance;
            if (manager.lpokerp2send != null && manager.lpokerp2send.Count > 0)
            {
                foreach (var go in manager.lpokerp2send)
                {
                    NGUITools.Destroy(go);
                }
                manager.lpokerp2send.Clear();
            }

            _anchorlt.Find("card/gird").localPosition = new Vector3(113f, -152f, 0f);
        }
        public virtual void Clearp3SendPoker()
        {

        }
        public virtual void Clearp4SendPoker()
        {

        }

        //清除地牌
        public virtual void ClearDipai()
        {
            if (_view != null)
            {

                _dipaiLarge.SetActive(false);
                _dipaireal.SetActive(false);
            }
        }
        /// <summary>
        /// Segments split by ';' map to seats by position, e.g. "1,2;;40" gives seat 0 "1,2", seat
        /// 1 nothing and seat 2 "40".
        /// </summary>
        public void ShowLastCards(string cmd)
        {
            if (!string.IsNullOrEmpty(cmd))
            {
                var splits = cmd.Split(';');
                for (int i = 0; i < splits.Length; i++)
                {
                    ShowLastCardByData(i, splits[i]);

                }
            }
        }
        public virtual void ShowLastCardByData(int site, string data)
        {
            // A segment index above 2 keeps these defaults, seat 0's grid and list, at its current
            // position.
            Transform par = _anchorbtm.Find("mysend").transform;
            var list = RALREVANPokerManager.instance.lpokerMySend;
            switch (site)
            {
                case 0:
                    par = _anchorbtm.Find("mysend").transform;
                    // These positions equal the end points of GetEndPoint, because restored
                    // cards are placed directly without the tween.
                    par.transform.localPosition = new Vector3(0f, -180f, 0f);
                    list = RALREVANPokerManager.instance.lpokerMySend;
                    break;
                case 1:
                    par = _anchorrt.Find("card/gird").transform;
                    par.transform.localPosition = new Vector3(-223f, -174f, 0f);
                    list = RALREVANPokerManager.instance.lpokerp1send;
                    break;
                case 2:
                    par = _anchorlt.Find("card/gird").transform;
                    par.transform.localPosition = new Vector3(228f, -174f, 0f);
                    list = RALREVANPokerManager.instance.lpokerp2send;
                    break;

            }
            // Sets the 0.75 scale that TweenPoker would reach, so restored cards match cards
            // played live.
            par.localScale = new Vector3(0.75f, 0.75f, 0.75f);
            CreateLastCard(par, site, list, data);
        }
        /// <summary>
        /// Adds to list without clearing it, so any cards already there stay.
        /// </summary>
        public virtual void CreateLastCard(Transform par, int site, List<GameObject> list, string data)
        {
            // Same per-seat base depths as ShowSendCard.
            var depth = 50;
            if (site == 0)
            {
                depth = 50;
            }
            else if (site == 1)
            {
                depth = 100;
            }
            else
            {
                depth = 0;
            }

            par.GetComponent<UIWidget>().alpha = 1.0f;

            if (!string.IsNullOrEmpty(data))
            {
                var splits = data.Split(';');
                // The caller splits on ';' already, so normally no ';' is left and the whole
                // string is the id list.
                var cardIds = splits[0].Split(',');
                for (int i = 0; i < cardIds.Length; i++)
                {
                    var cardId = System.Convert.ToInt32(cardIds[i]);
                    if (cardId > 0 && cardId < 55)
                    {
                        var poker = RALREVANPokerManager.instance.CreatePokerById(cardId, par, _pokernomal);
                        // The icon child is hidden first so ShowDizhuPokerIcon decides on its own
                        // whether to show it.
                        poker.transform.Find("icon").gameObject.SetActive(false);
                        poker.GetComponent<Collider>().enabled = false;
                        // Depth steps by two from base plus 5, e.g. seat 1 cards get 105, 107,
                        // 109.
                        RALREVANPokerManager.instance.SetPokerDepth(poker, depth + i*2+5);
                        RALREVANPokerManager.instance.ShowDizhuPokerIcon(site, cardIds, i, poker);
                        list.Add(poker);
                    }
                }
            }
            // Runs even for empty data, so the grid lays out whatever children it still has.
            par.GetComponent<UIGrid>().repositionNow = true;
        }
        public virtual void SetTopDiPaiActive(bool active)
        {
            _dipaireal.SetActive(active);
        }
        public void PlayZhaDanAnimition(AnmitionInfo aninfo)
        {
            Main.instance.StartCoroutine(WaitZhadanfinish(aninfo.Nsite, aninfo.Ntype));
        }
        /// <summary>
        /// Both effect objects are hidden first so a repeat play restarts its animation.
        /// </summary>
        IEnumerator WaitZhadanfinish(int site, int type)
        {
            //播放炸弹火箭特效
            try
            {
                _zhadan.SetActive(false);
                _roket.SetActive(false);
            }
            catch(System.Exception e) 
            { 
            
            }

            // Waits out the "send" clip so the effect starts after the cards land.
            yield return new WaitForSeconds(sendLendlength);
            float length = 0f;
            var obj = _zhadan;

            try
            {
                // Types 4, 5 and 7 play _zhadan at the seat's anchor and type 6 plays _roket. Any
                // other type shows nothing, but obj stays _zhadan and the waits below still run.
                if (type > 3 && type < 8 && type != 6)
                {
                    //创建爆炸特效
                    _zhadan.transform.parent = _zhadanpar[site].transform;
                    _zhadan.transform.localPosition = Vector3.zero;
                    _zhadan.transform.localScale = Vector3.one;
                    _zhadan.SetActive(true);
                    obj = _zhadan;
                    RALREVANGameCamera.Instance.PlayUiCameraShake();
                }
                else if (type == 6)
                {
                    _roket.transform.parent = _roketPar[site].transform;
                    _roket.transform.localPosition = Vector3.zero;
                    _roket.SetActive(true);
                    obj = _roket;
                    RALREVANGameCamera.Instance.PlayUiCameraShake();
                }
            }
            catch (System.Exception e)
            {

            }
            // Waiting one frame lets the Animator enter its state before the length is read.
            yield return 0;
            try
            {

                // If this read fails, length stays 0 and the effect is hidden at once.
                length = obj.GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).length;
            }
            catch (System.Exception e)
            {

            }
            yield return new WaitForSeconds(length);
            try
            {
                if (type == 6)
                {
                    _roket.SetActive(false);
                }
                else
                {
                    _zhadan.SetActive(false);
                }

            }
            catch (System.Exception e)
            {

            }
        }
        /// <summary>
        /// Each call restarts the _feiji animation and hides it once the state's length has passed.
        /// </summary>
        public void PlayFeijiAnmition()
        {
            Main.instance.StartCoroutine(FeijiFinish());
        }
        IEnumerator FeijiFinish()
        {
            float  length = 0;
            // Switching off and on restarts the Animator from its default state.
            _feiji.SetActive(false);
            _feiji.SetActive(true);
            yield return 0;
            try
            {
                length= _feiji.GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).length;
            }
            catch (System.Exception e)
            {

            }
            yield return new WaitForSeconds(length);
            _feiji.SetActive(false);
        }

        /// <summary>
        /// Only one clone exists at a time; each new bomb animation destroys the last one first.
        /// </summary>
        public GameObject bombCloneObj;
        /// <summary>
        /// msg is "index,site", e.g. "2,1" plays clip "1_2" on a copy of seat 1's grid.
        /// </summary>
        public virtual void PlayGetBombPokerAnmition(string msg)
        {
            if (!string.IsNullOrEmpty(msg))
            {
                var split = msg.Split(',');
                var index = int.Parse(split[0]);
                var site = int.Parse(split[1]);
                // Depths are raised before cloning, so the copy keeps the raised depths.
                ChangePlayerCardDepthBySite(site);
                var parentlist = pokergird[site];
                if (bombCloneObj != null)
                {
                    NGUITools.Destroy(bombCloneObj);
                }
                // NGUITools.AddChild creates a copy of the seat's grid, cards included, under the
                // same parent; position and scale are copied so it overlays the original.
                bombCloneObj = NGUITools.AddChild(parentlist.parent.gameObject, parentlist.gameObject);
                bombCloneObj.transform.localPosition = parentlist.transform.localPosition;
                bombCloneObj.transform.localScale = parentlist.transform.localScale;
                var animationEventName = site + "_" + index;
                Main.instance.AnimationSample(bombCloneObj.GetComponent<Animation>(), animationEventName, 0f);
                bombCloneObj.GetComponent<Animation>().Play(animationEventName);
                // The real cards are removed after cloning, so only the animated copy stays on
                // screen.
                ClearPokerBySite(site);
            }
        }

        /// <summary>
        /// Empty in this class; this and the hooks below do nothing unless a subclass overrides
        /// them.
        /// </summary>
        public virtual void ShowMingPai(PokerInfo pinfo)
        {

        }
        /// <summary>
        /// Layout roots found in Prog_InitView; InitUI chooses one as baseParent.
        /// </summary>
        public Transform threePeople;
        public Transform fivePeople;
        public Transform fourPeople;
        public Transform fourPeople_WS;
        public Transform baseParent;
        public Transform common;


        public virtual void ShowSeltFriendCardUI(string[] data)
        {
        }
        public virtual void PlaySeltCard(string id)
        {
        }
        public virtual void CloseSletCardUI()
        {
        }

        public System.Action<string> seltTimeOver;
        public virtual void ShowHeiTao4Animition(int site)
        {
        }

        public virtual void ShowFriendCardAnimition(RALREVANDeskInfo dinfo)
        {
        }
        public virtual void ShowSeltFriendCard(RALREVANDeskInfo dinfo)
        {
        }
        public virtual void ShowSeltFriendCardInTop(RALREVANDeskInfo dinfo)
        {
            
        }
        public System.Action<string> onSeltCardId;
        public virtual void CancerSeltFriendCard(int cardid)
        {
        }

        /// <summary>
        /// Destroys the clone left by PlayGetBombPokerAnmition, and only while the view exists.
        /// </summary>
        public virtual void ClearBombCloneObj()
        {
            if (_view != null)
            {
                if (bombCloneObj != null)
                {
                    NGUITools.Destroy(bombCloneObj);
                }
            }
        }
        public virtual void ShowSmallBackAanimation(string[] body,string site)
        {
        }
        public virtual void ShowSmallBackANoanimation(string[] body, string site)
        {

        }
        public virtual void ClearBackA(int site)
        {
        }

        public virtual void ShowRedAAnimation(string site, string type)
        {
        }
        public virtual void ClearRedA(string site)
        {
        }
        public virtual void ShowRedANoAnimation(string site,string type)
        {

        }
    }
}
