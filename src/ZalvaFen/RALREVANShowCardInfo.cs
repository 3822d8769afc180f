/*
 * Builds and drives the 3D model for one exposed tile group. The static factory picks a per-game
 * subclass from the current game id. The constructor parses a comma-separated message into a group
 * type and card codes, instantiates the prefab for that type and records its spacing. It then runs
 * the virtual Init to apply tile materials, back materials and the seat's shadow. Afterwards
 * callers read Distance, Down and Cards, toggle shadows, trigger PlayEffect and collect matching
 * tiles with GetCard.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using ElteNo.CBase;
using BririBex;

namespace ZalvaFen
{
    /// <summary>
    /// Visual for one exposed tile group of a seat. Built from a message, kept inactive until the
    /// caller shows it, and removed with Destory.
    /// </summary>
    public class RALREVANShowCardInfo
    {
        /// <summary>
        /// Group type parsed from the first message field; the Type setter changes only this value
        /// and does not rebuild _go.
        /// </summary>
        protected RALREVANShowCardType _type;
        protected List<string> _cards;
        protected GameObject _go;
        /// <summary>
        /// Spacing chosen per prefab in the constructor: THREE_DISTANCE for angang, gang and peng,
        /// TWO_DISTANCE for the other prefabs.
        /// </summary>
        protected float _distance;
        protected BririBex.RALREVANPlayerSite _site;

        /// <summary>
        /// Child named "effect" and the model's Animation; the constructor switches both off and
        /// PlayEffect switches them back on.
        /// </summary>
        protected Transform _tEffect;
        protected Animation _aEffect;

        /// <summary>
        /// Chooses the subclass from GlobalVar.GetGameIdType(GlobalVar.GAME_ID); HNZM, NNZM and any
        /// unlisted id all fall back to the base class, and every branch passes msg and site
        /// through unchanged.
        /// </summary>
        public static RALREVANShowCardInfo GetShowCardInfo(string msg, BririBex.RALREVANPlayerSite site)
        {
            RALREVANShowCardInfo result = null;

            switch (GlobalVar.GetGameIdType(GlobalVar.GAME_ID))
            { 
                case GameId_Type.HNZM:
                case GameId_Type.NNZM:
                    result = new RALREVANShowCardInfo(msg, site);
                    break;

                case GameId_Type.MCZM:
                case GameId_Type.HNMC:
                case GameId_Type.MCMJ:
                    result = new RALREVANMengCunShowCardInfo(msg, site);
                    break;
                case GameId_Type.YWZM:
                case GameId_Type.HNYZ:
                case GameId_Type.YSMJ:
                    result = new RALREVANYanShanShowCardInfo(msg, site);
                    break;
                case GameId_Type.TDHZM:
                case GameId_Type.TDHMJ:
                    result = new RALREVANTuiDaoHuShowCardInfo(msg, site);
                    break;
                case GameId_Type.HXZM:
                case GameId_Type.HXMJ:
                    result = new RALREVANHxShowCardInfo(msg, site);
                    break;
                case GameId_Type.HNNDG:
                case GameId_Type.NDGMJ:
                    result = new RALREVANNanDaGangShowCardInfo(msg, site);
                    break;
                case GameId_Type.HNZHZM:
                case GameId_Type.ZJMJ:
                    result = new RALREVANZhjShowCardInfo(msg, site);
                    break;
                default:
                    result = new RALREVANShowCardInfo(msg, site);
                    break;
            }

            return result;
        }

        /// <summary>
        /// Builds an instance with no model, so members that read _go, such as Down, throw until
        /// _go is set.
        /// </summary>
        public RALREVANShowCardInfo()
        { }

        public RALREVANShowCardInfo(string msg, BririBex.RALREVANPlayerSite site)
        {
            _site = site;
            // Message layout is the type as an integer followed by one card code per field, e.g. a
            // type number then ",11,12,13" gives _cards ["11","12","13"]; an empty or non-numeric
            // first field makes Convert.ToInt32 throw FormatException.
            string[] temp = msg.Split(',');
            _type = (RALREVANShowCardType)Convert.ToInt32(temp[0]);
            _cards = new List<string>();
            for (int i = 1; i < temp.Length; i++)
            {
                _cards.Add(temp[i]);
            }

            switch (_type)
            {
                case RALREVANShowCardType.ANGANG:
                    _go = GameObject.Instantiate(RALREVANModelManager.Instance.GetMahjong("angang"));
                    _distance = RALREVANConstant.THREE_DISTANCE;
                    break;
                case RALREVANShowCardType.MINGGANG:
                    _go = GameObject.Instantiate(RALREVANModelManager.Instance.GetMahjong("gang"));
                    _distance = RALREVANConstant.THREE_DISTANCE;
                    break;
                case RALREVANShowCardType.ZAANGANG:
                    _go = GameObject.Instantiate(RALREVANModelManager.Instance.GetMahjong("anzagang"));
                    _distance = RALREVANConstant.TWO_DISTANCE;
                    break;
                case RALREVANShowCardType.ZAGANG:
                    _go = GameObject.Instantiate(RALREVANModelManager.Instance.GetMahjong("zagang"));
                    _distance = RALREVANConstant.TWO_DISTANCE;
                    break;
                case RALREVANShowCardType.PENG:
                    _go = GameObject.Instantiate(RALREVANModelManager.Instance.GetMahjong("peng"));
                    _distance = RALREVANConstant.THREE_DISTANCE;
                    break;
                case RALREVANShowCardType.BIAN:
                    // A bian group holding 08, 18 or 28 is stored reversed, e.g. ["06","07","08"]
                    // becomes ["08","07","06"], and since Init textures tiles in list order the
                    // model shows them flipped.
                    if (_cards.Contains("08") || _cards.Contains("18") || _cards.Contains("28"))
                    {
                        _cards.Reverse();
                    }
                    _go = GameObject.Instantiate(RALREVANModelManager.Instance.GetMahjong("bian"));
                    _distance = RALREVANConstant.TWO_DISTANCE;
                    break;
                case RALREVANShowCardType.ZA:
                case RALREVANShowCardType.ZUAN:
                    _go = GameObject.Instantiate(RALREVANModelManager.Instance.GetMahjong("za"));
                    _distance = RALREVANConstant.TWO_DISTANCE;
                    break;
                // Any other type leaves _go null, and the lines after the switch dereference it,
                // so only the types listed above can be built by this constructor.
                default:
                    break;
            }
            // Init needs _go and _cards set, and Init is virtual, so subclasses run
            // their own setup here.
            Init();
            // The prefab must have an Animation component and an "effect" child or these lines
            // throw; both start switched off and only PlayEffect turns them on again.
            _aEffect = _go.GetComponent<Animation>();
            _aEffect.enabled = false;

            _tEffect = _go.transform.Find("effect");
            _tEffect.gameObject.SetActive(false);
            _go.SetActive(false);
            // The model is named after the raw message, so each group can be told apart by its
            // original text in the scene hierarchy.
            _go.name = msg;
        }

        public RALREVANShowCardType Type
        {
            get
            {
                return _type;
            }
            set
            {
                _type = value;
            }
        }

        public void Destory()
        {
            // DestroyImmediate removes the model at once, but _go is not reset, so Down and the
            // other members that read _go must not be used afterwards.
            GameObject.DestroyImmediate(_go);
        }

        public float Distance { get { return _distance; } }

        public Transform Down { get { return _go.transform; } }

        /// <summary>
        /// Replacing Cards does not re-texture the model; materials are applied only in Init.
        /// </summary>
        public List<string> Cards { get { return _cards; } set { _cards = value; } }

        public BririBex.RALREVANPlayerSite Site { get { return _site; } set { _site = value; } }

        /// <summary>
        /// 初始化显示牌
        /// </summary>
        public virtual void Init()
        {
            // count walks _cards in child order, so the n-th child whose name contains "Mahjong"
            // gets the material for _cards[n], e.g. three such children with ["11","12","13"] get
            // 11, 12 and 13; more Mahjong children than cards throws ArgumentOutOfRangeException.
            int count = 0;
            foreach (Transform item in _go.transform)
            {
                if (item.name.Contains("Mahjong"))
                {
                    item.GetComponent<Renderer>().material = RALREVANGameManage.Instance.GetNormalMaterial(_cards[count]);
                    count++;
                }
                if (item.name.Contains("Bg"))
                {
                    // MySite and Right use the "bg_info_r" back; Left, Opposite and any other seat
                    // use "bg_info_l".
                    if (_site == BririBex.RALREVANPlayerSite.MySite || _site == BririBex.RALREVANPlayerSite.Right)
                    {
                        item.GetComponent<Renderer>().material = RALREVANGameManage.Instance.GetNormalMaterial("bg_info_r");
                    }
                    else
                    {
                        item.GetComponent<Renderer>().material = RALREVANGameManage.Instance.GetNormalMaterial("bg_info_l");
                    }
                }
            }
            InitShadow();
        }

        protected void InitShadow()
        {
            // Exactly one of the four shadow children is shown for each known seat and none for an
            // unknown seat; the prefab must contain all four, or FindChild returns null and the
            // call throws.
            switch (_site)
            {
                case BririBex.RALREVANPlayerSite.Left:
                    _go.transform.FindChild("Shadow_R").gameObject.SetActive(false);
                    _go.transform.FindChild("Shadow_T").gameObject.SetActive(false);
                    _go.transform.FindChild("Shadow_L").gameObject.SetActive(true);
                    _go.transform.FindChild("Shadow_D").gameObject.SetActive(false);

                    break;
                case BririBex.RALREVANPlayerSite.Opposite:
                    _go.transform.FindChild("Shadow_R").gameObject.SetActive(false);
                    _go.transform.FindChild("Shadow_T").gameObject.SetActive(true);
                    _go.transform.FindChild("Shadow_L").gameObject.SetActive(false);
                    _go.transform.FindChild("Shadow_D").gameObject.SetActive(false);

                    break;
                case BririBex.RALREVANPlayerSite.Right:
                    _go.transform.FindChild("Shadow_R").gameObject.SetActive(true);
                    _go.transform.FindChild("Shadow_T").gameObject.SetActive(false);
                    _go.transform.FindChild("Shadow_L").gameObject.SetActive(false);
                    _go.transform.FindChild("Shadow_D").gameObject.SetActive(false);

                    break;
                case BririBex.RALREVANPlayerSite.MySite:
                    _go.transform.FindChild("Shadow_R").gameObject.SetActive(false);
                    _go.transform.FindChild("Shadow_T").gameObject.SetActive(false);
                    _go.transform.FindChild("Shadow_L").gameObject.SetActive(false);
                    _go.transform.FindChild("Shadow_D").gameObject.SetActive(true);

                    break;
                default:
                    _go.transform.FindChild("Shadow_R").gameObject.SetActive(false);
                    _go.transform.FindChild("Shadow_T").gameObject.SetActive(false);
                    _go.transform.FindChild("Shadow_L").gameObject.SetActive(false);
                    _go.transform.FindChild("Shadow_D").gameObject.SetActive(false);

                    break;
            }
        }

        /// <summary>
        /// Turns all four shadows off; within this class only InitShadow turns one back on.
        /// </summary>
        public void HideShadow()
        {
            _go.transform.FindChild("Shadow_R").gameObject.SetActive(false);
            _go.transform.FindChild("Shadow_T").gameObject.SetActive(false);
            _go.transform.FindChild("Shadow_L").gameObject.SetActive(false);
            _go.transform.FindChild("Shadow_D").gameObject.SetActive(false);
        }

        public void PlayEffect()
        {
            // Plays the tile-down sound, then shows the effect child and re-enables the Animation
            // the constructor disabled; the model's own active state is left as the caller set it.
            BririBex.ZalvaFenSoundPlay.Instance.PlayGameEffectSound(BririBex.ZalvaFenSoundPlay.EffectType.PengCardDown);
            _tEffect.gameObject.SetActive(true);
            _aEffect.enabled = true;
        }

        /// <summary>
        /// 播放翻牌特效(开口用)
        /// </summary>
        public virtual void PlayFlopEffect()
        {
        }

        /// <summary>
        /// 得到指定牌和要摸到的牌
        /// </summary>
        public virtual void GetCard(string card, List<GameObject> sameDowncards)
        {
            // Matches are appended without clearing sameDowncards, so one list can gather tiles
            // from several groups across calls.
            foreach (Transform child in _go.transform)
            {
                // Matches on the shared material name containing the card code, so it depends on
                // material names carrying the code given in GetCard.
                if (child.name.Contains("Mahjong") && child.GetComponent<Renderer>().sharedMaterial.name.Contains(card))
                {
                    sameDowncards.Add(child.gameObject);
                }
            }
        }

        /// <summary>
        /// The base class returns zero for this and the next two counts; subclasses can override
        /// them with their own values.
        /// </summary>
        public virtual int GetKouPaiCount
        {
            get
            {
                return 0;
            }
        }

        public virtual int GetKouPaiCountByEventCard
        {
            get
            {
                return 0;
            }
        }

        public virtual int GetEventCount
        {
            get
            { 
                return 0;
            }
        }
    }
}
