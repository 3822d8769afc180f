/*
 * Drives the visuals of a card table view using only its three-seat layout. Prog_InitView finds
 * the anchor transforms and effect objects once. Later calls show and reveal three bottom cards,
 * lay out and tween each seat's played cards, replay last plays and run combo effects. Played-card
 * objects are created through RALREVANPokerManager.instance and kept in its per-seat lists; the
 * Clear methods destroy them and reset the parents to the start offsets ShowCard uses. Bottom
 * cards follow ShowDipai, then UpdateDipai, whose coroutine flips each card, swaps the large view
 * for the small one and raises showDipaiFinish. UpdateDipaiWithOutAnmition jumps straight to that
 * end state, and timed steps run as coroutines on Main.instance.
 */
namespace DalroRia
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using BririBex;
    using UnityEngine;

    /// <summary>
    /// Almost every method reads fields filled in Prog_InitView, so that must run before any Show,
    /// Update or Clear call. The constructor only fetches the desk proxy and sizes the three-slot
    /// arrays. Effect-parent arrays are indexed by seat and bottom-card arrays by card position.
    /// </summary>
    public class DalroRiaPokerVController : RALREVANViewLocalBase
    {
        /// <summary>
        /// Seat mapping used throughout: _anchorbtm is seat 0, _anchorrt is seat 1 and _anchorlt is
        /// seat 2.
        /// </summary>
        private Transform _anchorlt;
        private Transform _anchorrt;
        private Transform _anchorbtm;
        private Transform _anchorTop;
        /// <summary>
        /// Fetched with an as cast, so it is null if the registered proxy has another type; the
        /// IsShowDipai writes then throw.
        /// </summary>
        private DalroRiaDeskPController ddzproxy;
        private float offsetOfPoker;
        public Action<int> refreshPokerNum;
        /// <summary>
        /// Per-seat parents for the effect shown when type is 11, in seat order 0, 1, 2; the single
        /// _zhadan object is moved between them.
        /// </summary>
        private GameObject[] _zhadanpar;
        private GameObject _zhadan;
        private GameObject[] _roketPar;
        private GameObject _roket;
        private GameObject _feiji;
        /// <summary>
        /// Animated group used during the reveal; _dipaireal is the small group that holds the
        /// settled result.
        /// </summary>
        private GameObject _dipaiLarge;
        private GameObject[] _dipaicard;
        private GameObject _dipaireal;
        private GameObject[] _dipaicardreal;
        /// <summary>
        /// Template passed to CreatePokerById for every played card; the template itself stays
        /// hidden.
        /// </summary>
        private GameObject _pokernomal;
        public Transform threePeople;
        public Transform fouPeople;
        public Transform fivePeople;
        public Transform fourPeople_WS;
        public Transform baseParent;
        public Transform common;
        /// <summary>
        /// Length of the most recent send clip, set in PlaySendPokerEndEffect; it stays 0 until the
        /// first card play finishes tweening.
        /// </summary>
        private float sendLendlength;

        /// <summary>
        /// Raised only at the end of PlayeChangeCard, after the small bottom cards are shown; the
        /// no-animation path does not raise it.
        /// </summary>
        public event Action showDipaiFinish;

        public DalroRiaPokerVController(SSWYUIAsset asset) : base(asset)
        {
            this.ddzproxy = GameFacade.Instance.RetrieveProxy("DdzDeskProxy") as DalroRiaDeskPController;
            this._zhadanpar = new GameObject[3];
            this._roketPar = new GameObject[3];
            this._dipaicard = new GameObject[3];
            this._dipaicardreal = new GameObject[3];
        }

        protected override void Prog_InitView()
        {
            base.Prog_InitView();
            // Each Find below must succeed, because the following .gameObject or SetActive calls
            // throw on a missing child and stop initialization part way.
            this.threePeople = this._view.transform.Find("ThreePeople");
            this.fivePeople = this._view.transform.Find("FivePeople");
            this.fouPeople = this._view.transform.Find("FourPeople");
            this.fourPeople_WS = this._view.transform.Find("FourPeople_WS");
            this.common = this._view.transform.Find("common");
            this.threePeople.gameObject.SetActive(false);
            this.fivePeople.gameObject.SetActive(false);
            this.fouPeople.gameObject.SetActive(false);
            this.fourPeople_WS.gameObject.SetActive(false);

            // All four layouts were hidden above, and only ThreePeople is re-enabled and searched.
            // The other layouts stay hidden and are never read by this class.
            baseParent = threePeople;
            this.baseParent.gameObject.SetActive(true);
            this._anchorlt = this.baseParent.transform.Find("anchorlt");
            this._anchorrt = this.baseParent.transform.Find("anchorrt");
            this._anchorbtm = this.baseParent.transform.Find("anchorbtm");
            this._anchorTop = this.baseParent.transform.Find("anchortop");
            this._dipaiLarge = this._anchorTop.Find("dipailarge").gameObject;
            this._dipaiLarge.SetActive(false);
            this._dipaireal = this._anchorTop.Find("dipai").gameObject;
            this._dipaireal.SetActive(false);
            this._dipaicardreal[0] = this._dipaireal.transform.Find("0").gameObject;
            this._dipaicardreal[1] = this._dipaireal.transform.Find("1").gameObject;
            this._dipaicardreal[2] = this._dipaireal.transform.Find("2").gameObject;
            this._dipaicard[0] = this._dipaiLarge.transform.Find("0").gameObject;
            this._dipaicard[1] = this._dipaiLarge.transform.Find("1").gameObject;
            this._dipaicard[2] = this._dipaiLarge.transform.Find("2").gameObject;
            // Seat order bottom, right, left matches GetPokerSendParent, so _zhadanpar[site] and
            // _roketPar[site] sit at the same seat as that seat's played cards.
            this._zhadanpar[0] = this._anchorbtm.Find("zhadanAnmition").gameObject;
            this._zhadanpar[1] = this._anchorrt.Find("zhadanAnmition").gameObject;
            this._zhadanpar[2] = this._anchorlt.Find("zhadanAnmition").gameObject;
            // These effect objects start under common and are re-parented to a seat anchor only
            // when played.
            this._zhadan = this.common.Find("zhadan").gameObject;
            this._zhadan.SetActive(false);
            this._roketPar[0] = this._anchorbtm.Find("huojianAnmition").gameObject;
            this._roketPar[1] = this._anchorrt.Find("huojianAnmition").gameObject;
            this._roketPar[2] = this._anchorlt.Find("huojianAnmition").gameObject;
            this._roket = this.common.Find("huojian").gameObject;
            this._feiji = this.common.Find("feiji").gameObject;
            this._pokernomal = this.common.Find("poker/cardnomal").gameObject;
            this._pokernomal.SetActive(false);
        }

        /// <summary>
        /// Runs only the base initialization and fills none of the fields above, so anchors and
        /// effects stay null if this is used in place of Prog_InitView.
        /// </summary>
        private void InitBaseView()
        {
            base.Prog_InitView();
        }

        public void ShowDipai()
        {
            // The whole reset is wrapped, so a missing component or a null proxy leaves the view
            // part way reset without the caller seeing an error.
            try
            {
                this._dipaiLarge.SetActive(true);
                // The group is returned to origin, unit scale and full alpha before every reveal.
                this._dipaiLarge.transform.localPosition = Vector3.zero;
                this._dipaiLarge.transform.localScale = Vector3.one;
                this._dipaireal.SetActive(false);
                this._dipaiLarge.GetComponent<UIPanel>().alpha = 1f;
                for (int i = 0; i < 3; i++)
                {
                    // The back sprite is shown and the face is hidden. ChangePokerimage
                    // reverses this for each card during the reveal.
                    this._dipaicard[i].GetComponent<UISprite>().enabled = true;
                    this._dipaicard[i].transform.Find("cardnomal").gameObject.SetActive(false);
                    this._dipaicard[i].transform.localScale = new Vector3(0.75f, 0.75f, 0.75f);
                }
                // The clip is sampled at time 0, so the large bottom cards show the first frame's
                // pose until UpdateDipai plays it.
                Main.instance.AnimationSample(this._dipaiLarge.GetComponent<Animation>(), "dipai", 0f);
                this.ddzproxy.IsShowDipai = false;
            }
            catch
            {
            }
        }

        public void UpdateDipai(string[] str)
        {
            // The shared list is emptied before any validation, so a call with a bad first entry
            // leaves it empty.
            RALREVANPokerManager.instance.sDipai.Clear();
            for (int i = 0; i < 3; i++)
            {
                // An empty or null entry stops the update before the large bottom-card view is
                // shown or animated. Entries that came before it stay in sDipai, so a
                // partial list can remain. There must be at least three entries, or the indexer
                // throws.
                if (string.IsNullOrEmpty(str[i]))
                {
                    return;
                }
                RALREVANPokerManager.instance.sDipai.Add(str[i]);
            }
            this._dipaiLarge.SetActive(true);
            // The clip plays from its beginning, which ShowDipai sampled at time 0.
            this._dipaiLarge.GetComponent<Animation>().GetComponent<Animation>().Play("dipai");
            if (this._view != null)
            {
                // The coroutine runs on Main.instance, so it keeps going after this view is gone.
                // ChangePokerimage checks _view for that reason.
                Main.instance.StartCoroutine(this.PlayeChangeCard(str));
            }
        }

        /// <summary>
        /// Flip times after start: card 0 at 0.1667 s, card 1 at 0.25 s, card 2 at 0.3333 s, and
        /// the small cards replace the large ones at about 1.1167 s (0.1667 + 0.0833 + 0.0833 +
        /// 0.7833).
        /// </summary>
        private IEnumerator PlayeChangeCard(string[] str)
        {
            yield return new WaitForSeconds(0.1666667f);
            this.ChangePokerimage(str, 0);
            yield return new WaitForSeconds(0.08333334f);
            this.ChangePokerimage(str, 1);
            yield return new WaitForSeconds(0.08333334f);
            this.ChangePokerimage(str, 2);
            yield return new WaitForSeconds(0.7833333f);
            // Only this final swap is guarded. If it throws, IsShowDipai stays false and
            // showDipaiFinish is not raised.
            try
            {
                for (int i = 0; i < 3; i++)
                {
                    // The raw string is appended without parsing, so entry "12" selects sprite
                    // "s12".
                    this._dipaicardreal[i].GetComponent<UISprite>().spriteName = "s" + str[i];
                    this._dipaicardreal[i].GetComponent<UISprite>().MakePixelPerfect();
                }
                this._dipaireal.SetActive(true);
                this._dipaiLarge.SetActive(false);
                // IsShowDipai turns true only here and in UpdateDipaiWithOutAnmition.
                // ShowDipai resets it to false, so it marks when the bottom cards have
                // settled.
                this.ddzproxy.IsShowDipai = true;
                if (this.showDipaiFinish != null)
                {
                    this.showDipaiFinish();
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Flips one large card. It hides the back sprite, loads the base, number and type textures
        /// into cardnomal from the parsed value, then colors and sizes them. int.Parse throws on a
        /// non-numeric entry, and since the calls in PlayeChangeCard are outside its try, the
        /// coroutine ends there.
        /// </summary>
        private void ChangePokerimage(string[] str, int index)
        {
            if (this._view != null)
            {
                RALREVANPokerManager instance = RALREVANPokerManager.instance;
                int value = int.Parse(str[index]);
                this._dipaicard[index].GetComponent<UISprite>().enabled = false;
                this._dipaicard[index].transform.Find("cardnomal").GetComponent<UITexture>().mainTexture = RALREVANPokerResManager.Instance.GetCurTextureByName(instance.GetPrefixTextureName() + "牌白底");
                this._dipaicard[index].transform.Find("cardnomal").gameObject.SetActive(true);
                this._dipaicard[index].transform.Find("cardnomal/num").GetComponent<UITexture>().mainTexture = RALREVANPokerResManager.Instance.GetCurTextureByName(instance.GetPokerPoint(value));
                Transform transform = this._dipaicard[index].transform.Find("cardnomal/num");
                // The number texture's height depends only on the value: 53 places it at y 30,
                // while 52 or lower places it at y 56. x is kept.
                if (value > 0x34)
                {
                    transform.localPosition = new Vector3(transform.localPosition.x, 30f, 0f);
                }
                else
                {
                    transform.localPosition = new Vector3(transform.localPosition.x, 56f, 0f);
                }
                this._dipaicard[index].transform.Find("cardnomal/type").GetComponent<UITexture>().mainTexture = RALREVANPokerResManager.Instance.GetCurTextureByName(instance.GetPokerType(value));
                instance.SetPokerPointColor(this._dipaicard[index].transform.Find("cardnomal").gameObject, value);
                this._dipaicard[index].transform.Find("cardnomal/num").GetComponent<UITexture>().MakePixelPerfect();
                this._dipaicard[index].transform.Find("cardnomal/type").GetComponent<UITexture>().MakePixelPerfect();
            }
        }

        public void UpdateDipaiWithOutAnmition(string[] str)
        {
            // The reveal clip is stopped before the large group is hidden, so the small group
            // alone is left showing.
            this._dipaireal.SetActive(true);
            this._dipaiLarge.GetComponent<Animation>().GetComponent<Animation>().Stop("dipai");
            this._dipaiLarge.SetActive(false);
            for (int i = 0; i < 3; i++)
            {
                this._dipaicardreal[i].GetComponent<UISprite>().spriteName = "s" + str[i];
                this._dipaicardreal[i].GetComponent<UISprite>().MakePixelPerfect();
            }
            // The flag is set here without raising showDipaiFinish.
            this.ddzproxy.IsShowDipai = true;
            RALREVANPokerManager.instance.sDipai.Clear();
            // Unlike UpdateDipai, this version skips short or empty input here. The sprite
            // loop above still reads str[0..2] unchecked.
            for (int j = 0; j < 3; j++)
            {
                if ((j < str.Length) && !string.IsNullOrEmpty(str[j]))
                {
                    RALREVANPokerManager.instance.sDipai.Add(str[j]);
                }
            }
        }

        /// <summary>
        /// Puts the seat's parent at that seat's start offset with full alpha, then hands off to
        /// ShowSendCard, which builds the cards and starts the tween toward GetEndPoint.
        /// </summary>
        public void ShowCard(PokerInfo pinfo)
        {
            Vector3 zero = Vector3.zero;
            if (pinfo.Nsite == 0)
            {
                // These start offsets match the ones Clear*SendPoker resets the parents to,
                // so each play grows out of the same spot.
                zero = new Vector3(0f, -180f, 0f);
            }
            else if (pinfo.Nsite == 1)
            {
                zero = new Vector3(-106f, -152f, 0f);
            }
            else if (pinfo.Nsite == 2)
            {
                zero = new Vector3(113f, -152f, 0f);
            }
            Transform par = this.GetPokerSendParent(pinfo.Nsite);
            par.GetComponent<UIWidget>().alpha = 1f;
            par.transform.localPosition = zero;
            this.ShowSendCard(par, pinfo.Nsite, pinfo.Data, pinfo.Hvalue);
        }

        private Transform GetPokerSendParent(int nsite)
        {
            if (nsite == 0)
            {
                return this._anchorbtm.Find("mysend").transform;
            }
            if (nsite == 1)
            {
                return this._anchorrt.Find("card/gird").transform;
            }
            if (nsite == 2)
            {
                return this._anchorlt.Find("card/gird").transform;
            }
            // An unknown seat returns null, so ShowCard throws on it.
            return null;
        }

        /// <summary>
        /// Target positions for the played-card tween. An unknown seat yields the origin.
        /// </summary>
        private Vector3 GetEndPoint(int nsite)
        {
            Vector3 zero = Vector3.zero;
            if (nsite == 0)
            {
                zero = new Vector3(0f, 5f, 0f);
            }
            else if (nsite == 1)
            {
                zero = new Vector3(-223f, -174f, 0f);
            }
            else if (nsite == 2)
            {
                zero = new Vector3(228f, -174f, 0f);
            }
            return zero;
        }

        /// <summary>
        /// Returns the manager's list for the seat, where created cards are recorded for the Clear
        /// methods; an unknown seat gives null.
        /// </summary>
        private List<GameObject> GetCurParentPokerList(int site)
        {
            RALREVANPokerManager instance = RALREVANPokerManager.instance;
            if (site == 0)
            {
                return instance.lpokerMySend;
            }
            if (site == 1)
            {
                return instance.lpokerp1send;
            }
            if (site == 2)
            {
                return instance.lpokerp2send;
            }
            return null;
        }

        private void ShowSendCard(Transform par, int nsite, string data, int hval)
        {
            RALREVANPokerManager instance = RALREVANPokerManager.instance;
            List<GameObject> list = this.GetCurParentPokerList(nsite);
            // Base depth by seat: 0 gives 50, 1 gives 100, any other 0. CreatePokersForPlayer adds
            // the card index, so three cards at seat 1 get depths 100, 101 and 102.
            int depth = 50;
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
            // Empty data creates nothing and starts no tween, so the parent stays at its start
            // offset with whatever scale it already had.
            if (!string.IsNullOrEmpty(data))
            {
                this.CreatePokersForPlayer(par, nsite, data, instance, list, depth);
                // Asks the NGUI grid to lay out the new children on its next update, before the
                // tween starts moving the parent.
                par.GetComponent<UIGrid>().repositionNow = true;
                Main.instance.StartCoroutine(this.TweenPoker(par.gameObject, nsite, hval));
            }
        }

        private void CreatePokersForPlayer(Transform par, int nsite, string data, RALREVANPokerManager pm, List<GameObject> list, int depth)
        {
            // Only the text before the first ';' is used, split on ','. For example "3,16,29;x"
            // yields ids 3, 16 and 29. Each piece must be numeric, or Convert.ToInt32 throws.
            string[] strArray = data.Split(new char[] { ';' });
            string[] strArray2 = strArray[0].Split(new char[] { ',' });
            for (int i = 0; i < strArray2.Length; i++)
            {
                int num2 = Convert.ToInt32(strArray2[i]);
                // Only ids 1 to 54 are built. Skipped ids still advance i, so "0,5" creates one
                // card at depth base + 1.
                if ((num2 > 0) && (num2 < 0x37))
                {
                    GameObject obj2 = pm.CreatePokerById(num2, par, this._pokernomal);
                    obj2.SetActive(true);
                    // Played cards are display only, so their collider is turned off and they take
                    // no touch input.
                    obj2.GetComponent<Collider>().enabled = false;
                    pm.SetPokerDepth(obj2, depth + i);
                    pm.ShowDizhuPokerIcon(nsite, strArray2, i, obj2);
                    list.Add(obj2);
                }
            }
        }

        /// <summary>
        /// Shrinks the parent to zero and waits 0.01 s. It then tweens the parent to the seat's end
        /// point and to 0.75 scale over 0.2 s, waits 0.2 s and plays the end effect. Each step has
        /// its own try, so a failing step does not stop the later ones.
        /// </summary>
        private IEnumerator TweenPoker(GameObject go, int nsite, int hval)
        {
            Vector3 endPoint = this.GetEndPoint(nsite);
            try
            {
                go.transform.localScale = Vector3.zero;
            }
            catch (Exception)
            {
            }
            yield return new WaitForSeconds(0.01f);
            try
            {
                TweenPosition.Begin(go, 0.2f, endPoint);
                TweenScale.Begin(go, 0.2f, new Vector3(0.75f, 0.75f, 0.75f));
            }
            catch (Exception)
            {
            }
            yield return new WaitForSeconds(0.2f);
            try
            {
                this.PlaySendPokerEndEffect(go, nsite, hval);
            }
            catch (Exception)
            {
            }
        }

        private void PlaySendPokerEndEffect(GameObject go, int nsite, int hval)
        {
            try
            {
                // Sampling at time 0 first makes the send clip start from its first frame even if
                // it played before on this parent.
                Main.instance.AnimationSample(go.GetComponent<Animation>(), "send", 0f);
                go.GetComponent<Animation>().Play("send");
                // WaitZhadanfinish waits this long before showing its effect, so the effect
                // starts after the send clip ends. The field is shared, so the value from the
                // latest play is the one used.
                sendLendlength = go.GetComponent<Animation>().clip.length;
                // An hval of 11 or 12 starts the bomb or rocket effect, which
                // WaitZhadanfinish picks between. An hval of 7 or 8 starts the airplane
                // effect.
                if ((hval > 10) && (hval < 13))
                {
                    Main.instance.StartCoroutine(this.WaitZhadanfinish(nsite, hval));
                }
                if ((hval > 6) && (hval < 9))
                {
                    this.PlayFeijiAnmition();
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Seats other than 0, 1 and 2 are ignored.
        /// </summary>
        public void ClearPokerBySite(int site)
        {
            switch (site)
            {
                case 0:
                    this.ClearMySendPoker();
                    break;
                case 1:
                    this.Clearp1SendPoker();
                    break;
                case 2:
                    this.Clearp2SendPoker();
                    break;
            }
        }

        public void ClearMySendPoker()
        {
            // The list is emptied, not replaced, so the manager keeps the same list object for
            // later plays.
            if ((RALREVANPokerManager.instance.lpokerMySend != null) && (RALREVANPokerManager.instance.lpokerMySend.Count > 0))
            {
                foreach (GameObject obj2 in RALREVANPokerManager.instance.lpokerMySend)
                {
                    NGUITools.Destroy(obj2);
                }
                RALREVANPokerManager.instance.lpokerMySend.Clear();
            }
            // Resets the parent to the same start offset ShowCard uses for seat 0, even when there
            // were no cards to remove.
            this._anchorbtm.Find("mysend").localPosition = new Vector3(0f, -180f, 0f);
        }

        public void Clearp1SendPoker()
        {
            if ((RALREVANPokerManager.instance.lpokerp1send != null) && (RALREVANPokerManager.instance.lpokerp1send.Count > 0))
            {
                foreach (GameObject obj2 in RALREVANPokerManager.instance.lpokerp1send)
                {
                    NGUITools.Destroy(obj2);
                }
                RALREVANPokerManager.instance.lpokerp1send.Clear();
            }
            this._anchorrt.Find("card/gird").localPosition = new Vector3(-106f, -152f, 0f);
        }

        public void Clearp2SendPoker()
        {
            if ((RALREVANPokerManager.instance.lpokerp2send != null) && (RALREVANPokerManager.instance.lpokerp2send.Count > 0))
            {
                foreach (GameObject obj2 in RALREVANPokerManager.instance.lpokerp2send)
                {
                    NGUITools.Destroy(obj2);
                }
                RALREVANPokerManager.instance.lpokerp2send.Clear();
            }
            this._anchorlt.Find("card/gird").localPosition = new Vector3(113f, -152f, 0f);
        }

        /// <summary>
        /// Skipped when the view is gone; no flag is changed.
        /// </summary>
        public void ClearDipai()
        {
            if (this._view != null)
            {
                this._dipaiLarge.SetActive(false);
                this._dipaireal.SetActive(false);
            }
        }

        /// <summary>
        /// Each ';'-separated part goes to the seat equal to its position. "3,4;;17" gives seat 0
        /// "3,4", seat 1 nothing and seat 2 "17". Parts after the third use ShowLastCardByData's
        /// defaults.
        /// </summary>
        public void ShowLastCards(string cmd)
        {
            if (!string.IsNullOrEmpty(cmd))
            {
                string[] strArray = cmd.Split(new char[] { ';' });
                for (int i = 0; i < strArray.Length; i++)
                {
                    this.ShowLastCardByData(i, strArray[i]);
                }
            }
        }

        private void ShowLastCardByData(int site, string data)
        {
            // These defaults apply to a site outside 0..2: cards go to the seat 0 parent and list,
            // and the parent is not moved.
            Transform par = this._anchorbtm.Find("mysend").transform;
            List<GameObject> list = RALREVANPokerManager.instance.lpokerMySend;
            switch (site)
            {
                case 0:
                    par = this._anchorbtm.Find("mysend").transform;
                    par.transform.localPosition = new Vector3(0f, -180f, 0f);
                    list = RALREVANPokerManager.instance.lpokerMySend;
                    break;

                case 1:
                    par = this._anchorrt.Find("card/gird").transform;
                    // Replayed cards are placed straight at the end point that GetEndPoint
                    // gives for the same seat, with the same 0.75 scale, so they match a finished
                    // tween without animating.
                    par.transform.localPosition = new Vector3(-223f, -174f, 0f);
                    list = RALREVANPokerManager.instance.lpokerp1send;
                    break;

                case 2:
                    par = this._anchorlt.Find("card/gird").transform;
                    par.transform.localPosition = new Vector3(228f, -174f, 0f);
                    list = RALREVANPokerManager.instance.lpokerp2send;
                    break;
            }
            // Scale is set for every seat, including the default case.
            par.localScale = new Vector3(0.75f, 0.75f, 0.75f);
            this.CreateLastCard(par, site, list, data);
        }

        private void CreateLastCard(Transform par, int site, List<GameObject> list, string data)
        {
            // Same base depth as ShowSendCard, but each card gets base + 2i + 5, so seat 1 cards
            // land at 105, 107 and 109.
            int num = 50;
            if (site == 0)
            {
                num = 50;
            }
            else if (site == 1)
            {
                num = 100;
            }
            else
            {
                num = 0;
            }
            if (!string.IsNullOrEmpty(data))
            {
                string[] strArray = data.Split(new char[] { ';' });
                string[] strArray2 = strArray[0].Split(new char[] { ',' });
                for (int i = 0; i < strArray2.Length; i++)
                {
                    // Same parsing and 1 to 54 range as CreatePokersForPlayer. Here the card is
                    // not SetActive(true) and its icon child is hidden before ShowDizhuPokerIcon
                    // runs.
                    int num3 = Convert.ToInt32(strArray2[i]);
                    if ((num3 > 0) && (num3 < 0x37))
                    {
                        GameObject go = RALREVANPokerManager.instance.CreatePokerById(num3, par, this._pokernomal);
                        go.transform.Find("icon").gameObject.SetActive(false);
                        go.GetComponent<Collider>().enabled = false;
                        RALREVANPokerManager.instance.SetPokerDepth(go, (num + (i * 2)) + 5);
                        RALREVANPokerManager.instance.ShowDizhuPokerIcon(site, strArray2, i, go);
                        list.Add(go);
                    }
                }
            }
            // The grid is repositioned even when data is empty.
            par.GetComponent<UIGrid>().repositionNow = true;
        }

        /// <summary>
        /// Changes only the small group's visibility and leaves IsShowDipai untouched.
        /// </summary>
        public void SetTopDiPaiActive(bool active)
        {
            this._dipaireal.SetActive(active);
        }

        /// <summary>
        /// Only Ntype 11 or 12 shows an effect. The effect still waits sendLendlength first, as it
        /// does after a send.
        /// </summary>
        public void PlayZhaDanAnimition(AnmitionInfo aninfo)
        {
            Main.instance.StartCoroutine(this.WaitZhadanfinish(aninfo.Nsite, aninfo.Ntype));
        }

        /// <summary>
        /// Type 11 moves _zhadan under the seat's bomb parent at unit scale, and type 12 moves
        /// _roket under the seat's rocket parent. Each shakes the UI camera. The effect then stays
        /// up for its Animator state's length before both objects are hidden again.
        /// </summary>
        private IEnumerator WaitZhadanfinish(int site, int type)
        {
            try
            {
                // Both effects are hidden first, so a repeated call restarts the effect rather
                // than continuing the previous one.
                this._zhadan.SetActive(false);
                this._roket.SetActive(false);
            }
            catch (Exception)
            {
            }
            // When PlayZhaDanAnimition calls this directly, sendLendlength holds the clip
            // length from the last send, or 0 if nothing has been sent yet.
            yield return new WaitForSeconds(this.sendLendlength);
            float length = 0f;
            GameObject effect = this._zhadan;
            try
            {
                if (type == 11)
                {
                    this._zhadan.transform.parent = this._zhadanpar[site].transform;
                    this._zhadan.transform.localPosition = Vector3.zero;
                    this._zhadan.transform.localScale = Vector3.one;
                    this._zhadan.SetActive(true);
                    effect = this._zhadan;
                    RALREVANGameCamera.Instance.PlayUiCameraShake();
                }
                else if (type == 12)
                {
                    this._roket.transform.parent = this._roketPar[site].transform;
                    this._roket.transform.localPosition = Vector3.zero;
                    this._roket.SetActive(true);
                    effect = this._roket;
                    RALREVANGameCamera.Instance.PlayUiCameraShake();
                }
            }
            catch
            {
            }
            // Waits one frame after activation, so the Animator has entered its state before its
            // length is read.
            yield return 0;
            try
            {
                length = effect.GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).length;
            }
            catch
            {
            }
            // If reading the length failed, length stays 0 and the effects are hidden on the next
            // frame.
            yield return new WaitForSeconds(length);
            try
            {
                this._zhadan.SetActive(false);
                this._roket.SetActive(false);
            }
            catch
            {
            }
        }

        public void PlayFeijiAnmition()
        {
            Main.instance.StartCoroutine(this.FeijiFinish());
        }

        /// <summary>
        /// Turning the object off and on restarts its Animator. The object then stays visible for
        /// one state length and is hidden again.
        /// </summary>
        private IEnumerator FeijiFinish()
        {
            float length = 0f;
            try
            {
                this._feiji.SetActive(false);
                this._feiji.SetActive(true);
            }
            catch
            {
            }
            yield return 0;
            try
            {
                length = this._feiji.GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).length;
            }
            catch
            {
            }
            yield return new WaitForSeconds(length);
            try
            {
                this._feiji.SetActive(false);
            }
            catch
            {
            }
        }

        /// <summary>
        /// Runs only when the card recorder is enabled and the returned array has exactly 9
        /// entries. Entries 6, 7 and 8 map to the three small bottom cards. Failures are swallowed.
        /// </summary>
        public virtual void UpDateDipaiState()
        {
            if (RALREVANPokerManager.instance.CanUseCardRecoder)
            {
                try
                {
                    int[] numArray = ElteNo.Ddz.TableWin.Get_Remember_Cards();
                    int[] numArray2 = new int[3];
                    if ((numArray != null) && (numArray.Length == 9))
                    {
                        numArray2[0] = numArray[6];
                        numArray2[1] = numArray[7];
                        numArray2[2] = numArray[8];
                        for (int i = 0; i < 3; i++)
                        {
                            // Alpha is reset to 1 on every call, so a card dimmed earlier
                            // brightens again. Only an entry equal to 1 dims, so {..., 1, 0, 2}
                            // dims just the first card to 0.3.
                            UISprite sprite = this._dipaicardreal[i].GetComponent<UISprite>();
                            sprite.alpha = 1f;
                            if (numArray2[i] == 1)
                            {
                                sprite.alpha = 0.3f;
                            }
                        }
                    }
                }
                catch
                {
                }
            }
        }
    }
}
