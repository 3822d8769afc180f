/*
 * Builds and drives the 3D model for one revealed group of mahjong tiles in front of a player
 * seat: either a kou group or a peng, gang, bian, zuan or mofu group. Each constructor parses a
 * message into _cards, picks a type, instantiates the matching prefab and sets materials on its
 * child tiles. It then disables the Animation component, hides the effect node and deactivates the
 * object. Kou groups are laid out by Init; the other groups are laid out by their own builder
 * method, using the per-tile flag string kouPaiInfo. Afterwards PlayFlopEffect turns over tiles
 * according to the type, and the count properties report how many kou tiles and events the group
 * represents.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace ZalvaFen
{
    /// <summary>
    /// One revealed tile group for one seat, built by one of two constructors and shown by the
    /// caller later.
    /// </summary>
    public class RALREVANYanShanShowCardInfo : RALREVANShowCardInfo
    {
        /// <summary>
        /// Expects msg as a type code followed by card codes, all comma-separated: "11,a,b" yields
        /// code 11 (KOU_2, the kou2 prefab and its distance constant) and _cards = [a, b].
        /// Convert.ToInt32 throws if the first field is not an integer.
        /// </summary>
        public RALREVANYanShanShowCardInfo(string msg, BririBex.RALREVANPlayerSite site)
        {
            bianCards = new List<string>();
            bianPosIndex = new List<int>();
            gangCards = new List<string>();
            gangPosIndex = new List<int>();
            gangTypes = new List<bool>();
            _kouPaiInfo = string.Empty;
            _site = site;

            // The proxy is looked up by name and cast with as, so it is null if the registered
            // object has another type; its KouCardSgCoLor tints face-up kou tiles.
            _yProxy = BririBex.GameFacade.Instance.RetrieveProxy("MahjongGameProxy") as RALREVANYanShanMajongPController;

            string[] infoArray = msg.Split(',');
            int type = Convert.ToInt32(infoArray[0]);
            _cards = new List<string>();
            // Starts at 1 to skip the type code; an empty field after a trailing comma becomes an
            // empty card code.
            for (int i = 1; i < infoArray.Length; i++)
            {
                _cards.Add(infoArray[i]);
            }
            // Only codes 10 to 13 create _go; any other code leaves it unassigned, and the lines
            // after Init depend on it.
            switch (type)
            {
                case 10:
                    _type = RALREVANShowCardType.KOU_1;
                    _go = UnityEngine.Object.Instantiate(BririBex.RALREVANModelManager.Instance.GetMahjong("kou1")) as UnityEngine.GameObject;
                    _distance = BririBex.RALREVANConstant.KOUPAIONE_DISTANCE;
                    break;
                case 11:
                    _type = RALREVANShowCardType.KOU_2;
                    _go = UnityEngine.Object.Instantiate(BririBex.RALREVANModelManager.Instance.GetMahjong("kou2")) as UnityEngine.GameObject;
                    _distance = BririBex.RALREVANConstant.KOUPAITWO_DISTANCE;
                    break;
                case 12:
                    _type = RALREVANShowCardType.KOU_3;
                    _go = UnityEngine.Object.Instantiate(BririBex.RALREVANModelManager.Instance.GetMahjong("kou3")) as UnityEngine.GameObject;
                    _distance = BririBex.RALREVANConstant.KOUPAITHREE_DISTANCE;
                    break;
                case 13:
                    _type = RALREVANShowCardType.KOU_4;
                    _go = UnityEngine.Object.Instantiate(BririBex.RALREVANModelManager.Instance.GetMahjong("kou4")) as UnityEngine.GameObject;
                    _distance = BririBex.RALREVANConstant.KOUPAIFOUR_DISTANCE;
                    break;
            }
            // Init must run after _type, _go and _cards are set, because it reads all three.
            Init();
            // These steps need the prefab to have an Animation component and a child named effect;
            // Transform.Find returns null when that child is missing, and the next line would then
            // throw.
            _aEffect = _go.GetComponent<UnityEngine.Animation>();
            _aEffect.enabled = false;
            _tEffect = _go.transform.Find("effect");
            _tEffect.gameObject.SetActive(false);
            _go.SetActive(false);
            _go.name = msg;
        }

        /// <summary>
        /// Here msg is a run of two-character card codes with no separator, type is the numeric
        /// group code, cardCount the tile count and kouPaiInfo one character per tile, where '1'
        /// flags a kou tile. Example: msg "111213" gives _cards ["11", "12", "13"]; an odd trailing
        /// character is dropped by the integer division.
        /// </summary>
        public RALREVANYanShanShowCardInfo(BririBex.RALREVANPlayerSite site, string type, string msg, int cardCount, string kouPaiInfo)
        {
            bianCards = new List<string>();
            bianPosIndex = new List<int>();
            gangCards = new List<string>();
            gangPosIndex = new List<int>();
            gangTypes = new List<bool>();
            _kouPaiInfo = string.Empty;
            _yProxy = BririBex.GameFacade.Instance.RetrieveProxy("MahjongGameProxy") as RALREVANYanShanMajongPController;

            _cardCount = cardCount;
            _kouPaiInfo = kouPaiInfo;
            _site = site;
            int t = Convert.ToInt32(type);
            _cards = new List<string>();
            for (int i = 0; i < msg.Length / 2; i++)
            {
                _cards.Add(msg.Substring(i * 2, 2));
            }
            // Spacing is chosen by tile count first; counts other than 1 to 3, including 4, fall
            // back to the three-tile constant.
            switch (cardCount)
            {
                case 1:
                    _distance = BririBex.RALREVANConstant.ONE_DISTANCE;
                    break;
                case 2:
                    _distance = BririBex.RALREVANConstant.TWO_DISTANCE;
                    break;
                case 3:
                    _distance = BririBex.RALREVANConstant.THREE_DISTANCE;
                    break;
                default:
                    _distance = BririBex.RALREVANConstant.THREE_DISTANCE;
                    break;
            }
            // Gang groups override that spacing: one or two tiles use a fixed 1.2, three tiles use
            // the two-tile constant, and four or more keep the three-tile value chosen above.
            if (t == 3 || t == 2)//暗杠 明杠
            {
                if (cardCount <= 2)
                {
                    _distance = 1.2f;
                }
                else if (cardCount == 3)
                {
                    _distance = BririBex.RALREVANConstant.TWO_DISTANCE;
                }

            }
            // Codes 3, 2, 1, 5, 4 and 7 map to an gang, ming gang, peng, bian, zuan and mofu, and
            // each builder instantiates _go itself; any other code creates no object, and the
            // lines after the switch read _go.
            switch (t)
            {
                case 3:
                    _type = RALREVANShowCardType.ANGANG;
                    AnGang();
                    break;
                case 2:
                    _type = RALREVANShowCardType.MINGGANG;
                    MingGang();
                    break;
                case 1:
                    _type = RALREVANShowCardType.PENG;
                    Peng();
                    break;
                case 5:
                    _type = RALREVANShowCardType.BIAN;
                    Bian();
                    break;
                case 4:
                    _type = RALREVANShowCardType.ZUAN;
                    Zuan();
                    break;
                case 7:
                    _type = RALREVANShowCardType.MOFU;
                    MoFu();
                    break;
            }

            _aEffect = _go.GetComponent<UnityEngine.Animation>();
            _aEffect.enabled = false;
            _tEffect = _go.transform.Find("effect");
            _tEffect.gameObject.SetActive(false);
            _go.SetActive(false);
            _go.name = msg;

            // Each builder above has already placed its tiles, so only the shadow is initialised
            // here; Init would do nothing for these types anyway.
            InitShadow();
        }

        # region;

        /// <summary>
        /// BianCards and BianPosIndex are parallel lists read by PlayFlopEffect for kou groups:
        /// entry i puts BianCards[i] on the child bian/bian{BianPosIndex[i]}. This class creates
        /// them empty and never adds to them itself.
        /// </summary>
        private List<string> bianCards;
        public List<string> BianCards { get { return bianCards; } set { bianCards = value; } }
        private List<int> bianPosIndex;
        public List<int> BianPosIndex { get { return bianPosIndex; } set { bianPosIndex = value; } }
        private List<string> gangCards;
        public List<string> GangCards { get { return gangCards; } set { gangCards = value; } }
        private List<int> gangPosIndex;
        public List<int> GangPosIndex { get { return gangPosIndex; } set { gangPosIndex = value; } }
        private List<bool> gangTypes;
        public List<bool> GangTypes { get { return gangTypes; } set { gangTypes = value; } }

        // 燕山扣牌数量
        private int _cardCount;
        /// <summary>
        /// Set by the second constructor; it picks the spacing, decides whether Zuan and the
        /// non-kan branch of MoFu lay out tiles, and marks the flip slot in the kan branch of MoFu.
        /// </summary>
        public int CardCount { get { return _cardCount; } set { _cardCount = value; } }
        // 燕山扣牌信息
        private string _kouPaiInfo;
        /// <summary>
        /// One character per tile slot in child order; each builder reads one character per tile it
        /// visits, so a shorter string makes the indexing throw.
        /// </summary>
        public string KouPaiInfo { get { return _kouPaiInfo; } set { _kouPaiInfo = value; } }

        /// <summary>
        /// Supplies KouCardSgCoLor, the tint put on face-up tiles flagged as kou.
        /// </summary>
        RALREVANYanShanMajongPController _yProxy;

        /// <summary>
        /// Lays out kou groups only: a type whose enum value is below 10 returns at once. Children
        /// are visited in order and only those whose names contain Mahjong count as slots; slot m
        /// shows _cards[m], slots past the card count are hidden, and children whose names contain
        /// Bg get a background material chosen by seat.
        /// </summary>
        public override void Init()
        {
            int type = (int)_type;
            if (type < 10)
            {
                return;
            }
            int m = 0;
            foreach (var tran in _go.transform)
            {
                if ((tran as UnityEngine.Transform).name.Contains("Mahjong"))
                {
                    if (m < _cards.Count)
                    {
                        // A card equal to KOUPAIDATA is drawn as the blue back by SetKouPaiBg
                        // instead of as a face.
                        if (_cards[m] == BririBex.RALREVANConstant.KOUPAIDATA)
                        {
                            SetKouPaiBg(tran as UnityEngine.Transform);
                        }
                        else
                        {
                            // Face-up tiles get Z rotation 180 while backs get 0 in SetKouPaiBg,
                            // so the Z angle is what turns a tile over.
                            var rotation = (tran as UnityEngine.Transform).localRotation;
                            rotation.eulerAngles = new UnityEngine.Vector3(rotation.eulerAngles.x, rotation.eulerAngles.y, 180f);
                            (tran as UnityEngine.Transform).localRotation = rotation;
                            ((tran as UnityEngine.Transform).GetComponent(typeof(UnityEngine.Renderer)) as UnityEngine.Renderer).material =
                                    BririBex.RALREVANGameManage.Instance.GetNormalMaterial(_cards[m]);
                            // Values 10 to 13 get the kou tint on both shader colours; values from
                            // 14 up, which also pass the early return, get opaque white.
                            if ((int)Type > 9 && (int)Type < 14)
                            {
                                ((tran as UnityEngine.Transform).GetComponent(typeof(UnityEngine.Renderer)) as UnityEngine.Renderer).
                                    material.SetColor("_MainColor", _yProxy.KouCardSgCoLor);
                                ((tran as UnityEngine.Transform).GetComponent(typeof(UnityEngine.Renderer)) as UnityEngine.Renderer).
                                    material.SetColor("_CustomColor", _yProxy.KouCardSgCoLor);
                            }
                            else
                            {
                                ((tran as UnityEngine.Transform).GetComponent(typeof(UnityEngine.Renderer)) as UnityEngine.Renderer).
                                    material.SetColor("_MainColor", new UnityEngine.Color32(255, 255, 255, 255));
                                ((tran as UnityEngine.Transform).GetComponent(typeof(UnityEngine.Renderer)) as UnityEngine.Renderer).
                                    material.SetColor("_CustomColor", new UnityEngine.Color32(255, 255, 255, 255));
                            }
                        }
                        (tran as UnityEngine.Transform).gameObject.SetActive(true);
                    }
                    else
                    {
                        (tran as UnityEngine.Transform).gameObject.SetActive(false);
                    }
                    // m advances only for Mahjong children, so Bg or other children do not shift
                    // the card index.
                    ++m;
                }
                if ((tran as UnityEngine.Transform).name.Contains("Bg"))
                {
                    // MySite and Right use the _r material variant and every other seat the _l
                    // variant; SetKouPaiBg, SetMjBg and SetMjBlueBg make the same split.
                    if (_site == BririBex.RALREVANPlayerSite.MySite || _site == BririBex.RALREVANPlayerSite.Right)
                    {

                        ((tran as UnityEngine.Transform).GetComponent(typeof(UnityEngine.Renderer)) as UnityEngine.Renderer).material =
                                    BririBex.RALREVANGameManage.Instance.GetNormalMaterial("bg_info_r");
                    }
                    else
                    {
                        ((tran as UnityEngine.Transform).GetComponent(typeof(UnityEngine.Renderer)) as UnityEngine.Renderer).material =
                                    BririBex.RALREVANGameManage.Instance.GetNormalMaterial("bg_info_l");
                    }
                }
            }

            // InitShadow is called after all tiles have been activated and placed.
            InitShadow();
        }

        /// <summary>
        /// Turns every tile slot that has a card into a blue face-down back at Z = 0 and hides the
        /// unused slots, using the same child ordering as Init.
        /// </summary>
        public void SetKouPaiBg()
        {
            int index = 0;
            foreach (UnityEngine.Transform tran in _go.transform)
            {
                if (tran.name.Contains("Mahjong"))
                {
                    if (index < _cards.Count)
                    {
                        if (_site == BririBex.RALREVANPlayerSite.MySite || _site == BririBex.RALREVANPlayerSite.Right)
                        {
                            (tran.GetComponent(typeof(UnityEngine.Renderer)) as UnityEngine.Renderer).material = BririBex.RALREVANGameManage.Instance.GetNormalMaterial("bg_info_blue_r");
                        }
                        else
                        {
                            (tran.GetComponent(typeof(UnityEngine.Renderer)) as UnityEngine.Renderer).material = BririBex.RALREVANGameManage.Instance.GetNormalMaterial("bg_info_blue_l");
                        }
                        var rotation = tran.localRotation;
                        rotation.eulerAngles = new UnityEngine.Vector3(rotation.eulerAngles.x, rotation.eulerAngles.y, 0);
                        tran.localRotation = rotation;
                        tran.gameObject.SetActive(true);
                    }
                    else
                    {
                        tran.gameObject.SetActive(false);
                    }
                    ++index;
                }
            }
        }

        /// <summary>
        /// Gives one tile the blue back for its seat and sets its Z rotation to 0, leaving its
        /// active state as it was; Init calls it for KOUPAIDATA cards.
        /// </summary>
        public void SetKouPaiBg(UnityEngine.Transform t)
        {
            if (_site == BririBex.RALREVANPlayerSite.MySite || _site == BririBex.RALREVANPlayerSite.Right)
            {
                (t.GetComponent(typeof(UnityEngine.Renderer)) as UnityEngine.Renderer).material = BririBex.RALREVANGameManage.Instance.GetNormalMaterial("bg_info_blue_r");
            }
            else
            {
                (t.GetComponent(typeof(UnityEngine.Renderer)) as UnityEngine.Renderer).material = BririBex.RALREVANGameManage.Instance.GetNormalMaterial("bg_info_blue_l");
            }
            var rotation = t.localRotation;
            rotation.eulerAngles = new UnityEngine.Vector3(rotation.eulerAngles.x, rotation.eulerAngles.y, 0);
            t.localRotation = rotation;
        }

        /// <summary>
        /// Adds to sameDowncards every tile object of this group whose card equals curCard, pairing
        /// the n-th Mahjong child with _cards[n]; bian groups add nothing. Example: _cards [a, b,
        /// a] with curCard a adds the first and third tiles.
        /// </summary>
        public override void GetCard(string curCard, List<UnityEngine.GameObject> sameDowncards)
        {
            if (_type == RALREVANShowCardType.BIAN)
            {
                return;
            }
            int index = 0;
            foreach (var tran in _go.transform)
            {
                if ((tran as UnityEngine.Transform).name.Contains("Mahjong"))
                {
                    // Slots beyond the number of cards are hidden and skipped; index follows
                    // _cards in order.
                    if (index < _cards.Count && _cards[index++] == curCard)
                    {
                        sameDowncards.Add((tran as UnityEngine.Transform).gameObject);
                    }
                }
            }
        }

        #endregion

        #region; 扣牌   
        /// <summary>
        /// The effect_hua node of the tile that is turned over later; Bian, Zuan and the kan branch
        /// of MoFu set it, and PlayZuan and PlayMoFu return early while it is null.
        /// </summary>
        UnityEngine.GameObject flopEffect;
        /// <summary>
        /// Every Mahjong child of the bian prefab is shown face-down at Y -90, blue when its flag
        /// is '1' and plain otherwise; no faces are assigned until PlayBian. If several tiles have
        /// children, flopEffect ends on the last one visited.
        /// </summary>
        private void Bian()
        {
            _go = UnityEngine.Object.Instantiate(BririBex.RALREVANModelManager.Instance.GetMahjong("bian")) as UnityEngine.GameObject;
            int m = 0;
            foreach (UnityEngine.Transform tran in _go.transform)
            {
                if (tran.name.Contains("Mahjong"))
                {
                    tran.gameObject.SetActive(true);
                    var rotation = tran.localRotation;
                    rotation.eulerAngles = new UnityEngine.Vector3(0, -90, 0);
                    tran.localRotation = rotation;
                    // One flag is consumed per Mahjong child, so kouPaiInfo needs at least as many
                    // characters as the prefab has Mahjong children.
                    if (_kouPaiInfo[m++] == '1')
                    {
                        SetMjBlueBg(tran);
                    }
                    else
                    {
                        SetMjBg(tran);
                    }
                    if (tran.childCount > 0)
                    {
                        flopEffect = tran.Find("effect_hua").gameObject;
                    }
                }
            }
        }

        /// <summary>
        /// Picks the card to reveal from _cards[0] and _cards[2] by the last digit of their numeric
        /// value: one ending in 2 or 6 is chosen, and _cards[2] wins when both qualify. Example:
        /// cards 12, 13, 14 give t = 12. The tile holding flopEffect is then turned face-up (Z 180)
        /// with that card's material; this needs at least three cards and a flopEffect set by Bian.
        /// </summary>
        private void PlayBian()
        {
            flopEffect.SetActive(true);
            string t = string.Empty;
            if (Convert.ToInt32(_cards[0]) % 10 == 2 || Convert.ToInt32(_cards[0]) % 10 == 6)
            {
                t = _cards[0];
            }
            if (Convert.ToInt32(_cards[2]) % 10 == 2 || Convert.ToInt32(_cards[2]) % 10 == 6)
            {
                t = _cards[2];
            }
            var rotation = flopEffect.transform.parent.localRotation;
            rotation.eulerAngles = new UnityEngine.Vector3(0, -90, 180);
            flopEffect.transform.parent.localRotation = rotation;
            (flopEffect.transform.parent.GetComponent(typeof(UnityEngine.Renderer)) as UnityEngine.Renderer).material =
                    BririBex.RALREVANGameManage.Instance.GetNormalMaterial(t);
        }

        /// <summary>
        /// Lays out tiles only when _cardCount is 3. The middle Mahjong child (m == 1) is laid
        /// face-down at Y -90 as the tile to turn over later and supplies flopEffect, while the
        /// others show _cards[m]. A '1' flag turns the middle tile blue and tints the face-up tiles
        /// with KouCardSgCoLor.
        /// </summary>
        private void Zuan()
        {
            _go = UnityEngine.Object.Instantiate(BririBex.RALREVANModelManager.Instance.GetMahjong("zuan")) as UnityEngine.GameObject;
            if (_cardCount == 3)
            {
                int m = 0;
                int n = 0;
                foreach (UnityEngine.Transform tran in _go.transform)
                {
                    if (tran.name.Contains("Mahjong"))
                    {
                        tran.gameObject.SetActive(true);
                        if (m == 1)
                        {
                            var rotation = tran.localRotation;
                            rotation.eulerAngles = new UnityEngine.Vector3(0, -90, 0);
                            tran.localRotation = rotation;
                            SetMjBg(tran);
                            if (tran.childCount > 0)
                            {
                                flopEffect = tran.Find("effect_hua").gameObject;
                            }
                        }
                        else
                        {
                            (tran.GetComponent(typeof(UnityEngine.Renderer)) as UnityEngine.Renderer).material =
                                    BririBex.RALREVANGameManage.Instance.GetNormalMaterial(_cards[m]);
                        }
                        // n and m advance together, so the flag and the card index refer to the
                        // same slot.
                        if (_kouPaiInfo[n++] == '1')
                        {
                            if (m == 1)
                            {
                                SetMjBlueBg(tran);
                            }
                            else
                            {
                                (tran.GetComponent(typeof(UnityEngine.Renderer)) as UnityEngine.Renderer).material.SetColor("_MainColor", _yProxy.KouCardSgCoLor);
                                (tran.GetComponent(typeof(UnityEngine.Renderer)) as UnityEngine.Renderer).material.SetColor("_CustomColor", _yProxy.KouCardSgCoLor);
                            }
                        }
                        ++m;
                    }
                }
            }
        }


        /// <summary>
        /// Turns the middle tile face-up, shows its effect and puts _cards[1] on it.
        /// </summary>
        private void PlayZuan()
        {
            if (flopEffect == null)
            {
                return;
            }
            var rotation = flopEffect.transform.parent.localRotation;
            rotation.eulerAngles = new UnityEngine.Vector3(0, -90, 180);
            flopEffect.transform.parent.localRotation = rotation;

            flopEffect.SetActive(true);
            (flopEffect.transform.parent.GetComponent(typeof(UnityEngine.Renderer)) as UnityEngine.Renderer).material =
                    BririBex.RALREVANGameManage.Instance.GetNormalMaterial(_cards[1]);
        }

        /// <summary>
        /// When a later card repeats the first (IsKan), the slot at _cardCount - 1 becomes the
        /// face-down tile to turn over and every other slot shows _cards[0]. Otherwise, only with
        /// three tiles, slot i shows _cards[i]. In both branches a '1' flag tints face-up tiles,
        /// and in the kan branch it turns the face-down tile blue.
        /// </summary>
        private void MoFu()
        {
            _go = UnityEngine.Object.Instantiate(BririBex.RALREVANModelManager.Instance.GetMahjong("mofu")) as UnityEngine.GameObject;
            if (IsKan)
            {
                int m = 0;
                int n = 0;
                foreach (UnityEngine.Transform tran in _go.transform)
                {
                    if (tran.name.Contains("Mahjong"))
                    {
                        // Example: _cardCount 3 makes the third Mahjong child the tile to turn
                        // over.
                        if (m == _cardCount - 1)
                        {
                            tran.gameObject.SetActive(true);
                            var rotation = tran.localRotation;
                            rotation.eulerAngles = new UnityEngine.Vector3(0, -90, 0);
                            tran.localRotation = rotation;
                            SetMjBg(tran);
                            if (tran.childCount > 0)
                            {
                                flopEffect = tran.Find("effect_hua").gameObject;
                            }
                        }
                        else
                        {
                            (tran.GetComponent(typeof(UnityEngine.Renderer)) as UnityEngine.Renderer).material =
                                    BririBex.RALREVANGameManage.Instance.GetNormalMaterial(_cards[0]);
                        }
                        if (_kouPaiInfo[n++] == '1')
                        {
                            if (m == _cardCount - 1)
                            {
                                SetMjBlueBg(tran);
                            }
                            else
                            {
                                (tran.GetComponent(typeof(UnityEngine.Renderer)) as UnityEngine.Renderer).material.SetColor("_MainColor", _yProxy.KouCardSgCoLor);
                                (tran.GetComponent(typeof(UnityEngine.Renderer)) as UnityEngine.Renderer).material.SetColor("_CustomColor", _yProxy.KouCardSgCoLor);
                            }
                        }
                        ++m;
                    }
                }
            }
            else
            {
                // GetMj gathers the Mahjong children in order into an array of _cardCount slots.
                UnityEngine.Transform[] ts = GetMj(_go, _cardCount);
                int n = 0;
                if (_cardCount == 3)
                {
                    for (int i = 0; i < ts.Length; i++)
                    {
                        (ts[i].GetComponent(typeof(UnityEngine.Renderer)) as UnityEngine.Renderer).material = BririBex.RALREVANGameManage.Instance.GetNormalMaterial(_cards[i]);
                        if (_kouPaiInfo[n++] == '1')
                        {
                            (ts[i].GetComponent(typeof(UnityEngine.Renderer)) as UnityEngine.Renderer).material.SetColor("_MainColor", _yProxy.KouCardSgCoLor);
                            (ts[i].GetComponent(typeof(UnityEngine.Renderer)) as UnityEngine.Renderer).material.SetColor("_CustomColor", _yProxy.KouCardSgCoLor);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// flopEffect is set only in the kan branch of MoFu, so other mofu groups return at once;
        /// otherwise the face-down tile is turned up showing _cards[0].
        /// </summary>
        private void PlayMoFu()
        {
            if (flopEffect == null)
            {
                return;
            }
            var rotation = flopEffect.transform.parent.localRotation;
            rotation.eulerAngles = new UnityEngine.Vector3(0, -90, 180);
            flopEffect.transform.parent.localRotation = rotation;

            flopEffect.SetActive(true);
            (flopEffect.transform.parent.GetComponent(typeof(UnityEngine.Renderer)) as UnityEngine.Renderer).material =
                    BririBex.RALREVANGameManage.Instance.GetNormalMaterial(_cards[0]);
        }

        /// <summary>
        /// Shows every Mahjong child of the peng prefab with _cards[0] and tints each tile whose
        /// flag is '1'.
        /// </summary>
        private void Peng()
        {
            _go = UnityEngine.Object.Instantiate(BririBex.RALREVANModelManager.Instance.GetMahjong("peng")) as UnityEngine.GameObject;
            int m = 0;
            foreach (UnityEngine.Transform tran in _go.transform)
            {
                if (tran.name.Contains("Mahjong"))
                {
                    tran.gameObject.SetActive(true);
                    (tran.GetComponent(typeof(UnityEngine.Renderer)) as UnityEngine.Renderer).material =
                                BririBex.RALREVANGameManage.Instance.GetNormalMaterial(_cards[0]);
                    if (_kouPaiInfo[m++] == '1')
                    {
                        (tran.GetComponent(typeof(UnityEngine.Renderer)) as UnityEngine.Renderer).material.SetColor("_MainColor", _yProxy.KouCardSgCoLor);
                        (tran.GetComponent(typeof(UnityEngine.Renderer)) as UnityEngine.Renderer).material.SetColor("_CustomColor", _yProxy.KouCardSgCoLor);
                    }
                }
            }
        }

        /// <summary>
        /// Same steps as Peng, using the minggang prefab.
        /// </summary>
        private void MingGang()
        {
            _go = UnityEngine.Object.Instantiate(BririBex.RALREVANModelManager.Instance.GetMahjong("minggang")) as UnityEngine.GameObject;
            int m = 0;
            foreach (UnityEngine.Transform tran in _go.transform)
            {
                if (tran.name.Contains("Mahjong"))
                {
                    tran.gameObject.SetActive(true);
                    (tran.GetComponent(typeof(UnityEngine.Renderer)) as UnityEngine.Renderer).material =
                                BririBex.RALREVANGameManage.Instance.GetNormalMaterial(_cards[0]);
                    if (_kouPaiInfo[m++] == '1')
                    {
                        (tran.GetComponent(typeof(UnityEngine.Renderer)) as UnityEngine.Renderer).material.SetColor("_MainColor", _yProxy.KouCardSgCoLor);
                        (tran.GetComponent(typeof(UnityEngine.Renderer)) as UnityEngine.Renderer).material.SetColor("_CustomColor", _yProxy.KouCardSgCoLor);
                    }
                }
            }
        }

        /// <summary>
        /// Also uses the minggang prefab, but the first Mahjong child is set to rotation 0,0,0 with
        /// a plain back, or a blue back when its flag is '1', while the other tiles show _cards[0]
        /// with the kou tint when flagged.
        /// </summary>
        private void AnGang()
        {
            _go = UnityEngine.Object.Instantiate(BririBex.RALREVANModelManager.Instance.GetMahjong("minggang")) as UnityEngine.GameObject;
            int m = 0;
            int n = 0;
            foreach (UnityEngine.Transform tran in _go.transform)
            {
                if (tran.name.Contains("Mahjong"))
                {
                    tran.gameObject.SetActive(true);
                    if (m == 0)
                    {
                        tran.gameObject.SetActive(true);
                        var rotation = tran.localRotation;
                        rotation.eulerAngles = new UnityEngine.Vector3(0, 0, 0);
                        tran.localRotation = rotation;
                        SetMjBg(tran);
                    }
                    else
                    {
                        (tran.GetComponent(typeof(UnityEngine.Renderer)) as UnityEngine.Renderer).material =
                                    BririBex.RALREVANGameManage.Instance.GetNormalMaterial(_cards[0]);
                    }
                    if (_kouPaiInfo[n++] == '1')
                    {
                        if (m == 0)
                        {

                            SetMjBlueBg(tran);
                        }
                        else
                        {
                            (tran.GetComponent(typeof(UnityEngine.Renderer)) as UnityEngine.Renderer).material.SetColor("_MainColor", _yProxy.KouCardSgCoLor);
                            (tran.GetComponent(typeof(UnityEngine.Renderer)) as UnityEngine.Renderer).material.SetColor("_CustomColor", _yProxy.KouCardSgCoLor);
                        }
                    }
                    ++m;
                }
            }
        }

        /// <summary>
        /// Returns the first child whose name contains Mahjong, or null when there is none; in
        /// AnGang this is the tile showing its back.
        /// </summary>
        public UnityEngine.Transform GetGangFirstCard()
        {
            foreach (UnityEngine.Transform tran in _go.transform)
            {
                if (tran.name.Contains("Mahjong"))
                    return tran;
            }
            return null;
        }
        /// <summary>
        /// 是否是坎牌
        /// </summary>
        public bool IsKan
        {
            get
            {
                // True when any later card equals the first, so one match is enough. Example: [a,
                // a, b] gives true and [a, b, c] false; with fewer than two cards the loop never
                // runs and the result is false.
                for (int i = 1; i < _cards.Count; i++)
                {
                    if (Cards[0] == _cards[i])
                    {
                        return true;
                    }
                }

                return false;
            }
        }

        /// <summary>
        /// Walks the Mahjong children of _go in order; with more of them than count the array index
        /// goes out of range, and with fewer the remaining entries stay null.
        /// </summary>
        private UnityEngine.Transform[] GetMj(UnityEngine.GameObject go, int count)
        {
            UnityEngine.Transform[] ts = new UnityEngine.Transform[count];
            int m = 0;
            foreach (var tran in _go.transform)
            {
                if ((tran as UnityEngine.Transform).name.Contains("Mahjong"))
                {
                    ts[m++] = tran as UnityEngine.Transform;
                }
            }
            return ts;
        }

        /// <summary>
        /// Sets the plain back material for the seat without touching rotation or active state.
        /// </summary>
        private void SetMjBg(UnityEngine.Transform t)
        {
            if (_site == BririBex.RALREVANPlayerSite.MySite || _site == BririBex.RALREVANPlayerSite.Right)
            {
                (t.GetComponent(typeof(UnityEngine.Renderer)) as UnityEngine.Renderer).material = BririBex.RALREVANGameManage.Instance.GetNormalMaterial("bg_info_r");
            }
            else
            {
                (t.GetComponent(typeof(UnityEngine.Renderer)) as UnityEngine.Renderer).material = BririBex.RALREVANGameManage.Instance.GetNormalMaterial("bg_info_l");
            }
        }

        /// <summary>
        /// Blue variant of SetMjBg, used for slots flagged '1' in kouPaiInfo.
        /// </summary>
        private void SetMjBlueBg(UnityEngine.Transform t)
        {
            if (_site == BririBex.RALREVANPlayerSite.MySite || _site == BririBex.RALREVANPlayerSite.Right)
            {
                (t.GetComponent(typeof(UnityEngine.Renderer)) as UnityEngine.Renderer).material = BririBex.RALREVANGameManage.Instance.GetNormalMaterial("bg_info_blue_r");
            }
            else
            {
                (t.GetComponent(typeof(UnityEngine.Renderer)) as UnityEngine.Renderer).material = BririBex.RALREVANGameManage.Instance.GetNormalMaterial("bg_info_blue_l");
            }
        }

        /// <summary>
        /// 播放过牌特效
        /// </summary>
        public override void PlayFlopEffect()
        {

            // For kou groups, each BianCards entry is shown on the _Mahjong child under
            // bian/bian{BianPosIndex[i]} with its effect_hua node on. The two lists need the same
            // length and the paths must exist, since Find returns null otherwise. Bian, zuan and
            // mofu groups use their own play method, and peng and gang groups do nothing.
            if (Type == RALREVANShowCardType.KOU_1 || Type == RALREVANShowCardType.KOU_2 || Type == RALREVANShowCardType.KOU_3 || Type == RALREVANShowCardType.KOU_4)
            {
                for (int i = 0; i < bianCards.Count; i++)
                {
                    // Example: BianPosIndex [2] targets the child path bian/bian2.
                    UnityEngine.GameObject go = _go.transform.Find("bian/bian" + bianPosIndex[i]).gameObject;
                    go.SetActive(true);
                    UnityEngine.Transform tran = go.transform.Find("_Mahjong");
                    (tran.GetComponent(typeof(UnityEngine.Renderer)) as UnityEngine.Renderer).material =
                                    BririBex.RALREVANGameManage.Instance.GetNormalMaterial(bianCards[i]);
                    tran.Find("effect_hua").gameObject.SetActive(true);
                }
            }
            else if (Type == RALREVANShowCardType.BIAN)
            {
                PlayBian();
            }
            else if (Type == RALREVANShowCardType.ZUAN)
            {
                PlayZuan();
            }
            else if (Type == RALREVANShowCardType.MOFU)
            {
                PlayMoFu();
            }
        }

        /// <summary>
        /// Kou groups count every card as a kou tile; all other types report 0 here and have their
        /// flagged tiles counted by GetKouPaiCountByEventCard instead.
        /// </summary>
        public override int GetKouPaiCount 
        {
            get 
            {
                if (Type == RALREVANShowCardType.KOU_1
                    || Type == RALREVANShowCardType.KOU_2
                    || Type == RALREVANShowCardType.KOU_3
                    || Type == RALREVANShowCardType.KOU_4)
                {
                    return _cards.Count;
                }
                return 0;
            }
        }

        /// <summary>
        /// Zero for kou groups, otherwise the number of '1' characters in kouPaiInfo. Example:
        /// "101" gives 2; an empty string gives 0.
        /// </summary>
        public override int GetKouPaiCountByEventCard 
        {
            get 
            {
                if (Type == RALREVANShowCardType.KOU_1
                    || Type == RALREVANShowCardType.KOU_2
                    || Type == RALREVANShowCardType.KOU_3
                    || Type == RALREVANShowCardType.KOU_4)
                {
                    return 0;
                }
                int count = 0;
                for (int i = 0; i < _kouPaiInfo.Length; i++)
                {
                    if (_kouPaiInfo[i] == '1')
                        count++;
                }
                return count;
            }
        }

        /// <summary>
        /// Each non-kou group counts as one event and kou groups count as none.
        /// </summary>
        public override int GetEventCount 
        {
            get 
            {
                if (Type == RALREVANShowCardType.KOU_1
                    || Type == RALREVANShowCardType.KOU_2
                    || Type == RALREVANShowCardType.KOU_3
                    || Type == RALREVANShowCardType.KOU_4)
                {
                    return 0;
                }
                return 1;

            }
        }

        /// <summary>
        /// Returns the first child of _go whatever its name, or null if it has no children; unlike
        /// GetGangFirstCard it does not filter by Mahjong.
        /// </summary>
        public UnityEngine.Transform MingGangTransform()
        {
            foreach (UnityEngine.Transform tran in _go.transform)
            {
                return tran;
            }
            return null;
        }

        #endregion;
    }
}
