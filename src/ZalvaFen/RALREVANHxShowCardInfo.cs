/*
 * Builds and shows one melded set of mahjong tiles for a seat. The constructor parses a message
 * into a set type and card codes, instantiates the matching prefab and sets its spacing, then runs
 * Init. Init paints each tile child face up or face down depending on the type and on whether the
 * seat is the local one. PlayFlopEffect later turns chosen tiles face up, and GetCard collects
 * tiles that match a card code. In every method a counter over children whose name contains
 * "Mahjong" indexes _cards, so those children must follow the card order and be no more numerous
 * than the codes.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using BririBex;

namespace ZalvaFen
{
    //显示的牌
    public class RALREVANHxShowCardInfo : RALREVANShowCardInfo
    {
        //构造生成麻将的碰牌
        public RALREVANHxShowCardInfo(string msg, RALREVANPlayerSite site)
        {
            _site = site;

            // The message is comma separated, with the set type first and then the card codes.
            // "T,a,b,c" gives _type from T and _cards [a, b, c], and a non-numeric first field
            // makes Convert.ToInt32 throw.
            string[] rAry = msg.Split(",".ToCharArray());
            _type = (RALREVANShowCardType)Convert.ToInt32(rAry[0]);
            _cards = new List<string>();
            //从第一位开始，第零位为碰牌类型
            for (int i = 1; i < rAry.Length; i++)
            {
                _cards.Add(rAry[i]);
            }

            // Chooses the prefab and tile spacing. ANGANG, MINGGANG, PENG, BIAN and ZUAN use
            // THREE_DISTANCE, while ZAANGANG, ZAGANG and ZA use TWO_DISTANCE. BIAN, ZUAN and ZA
            // share the "za" prefab.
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
                    _go = GameObject.Instantiate(RALREVANModelManager.Instance.GetMahjong("za"));
                    _distance = RALREVANConstant.THREE_DISTANCE;
                    break;
                case RALREVANShowCardType.ZUAN:
                    _go = GameObject.Instantiate(RALREVANModelManager.Instance.GetMahjong("za"));
                    _distance = RALREVANConstant.THREE_DISTANCE;
                    break;
                case RALREVANShowCardType.ZA:
                    _go = GameObject.Instantiate(RALREVANModelManager.Instance.GetMahjong("za"));
                    _distance = RALREVANConstant.TWO_DISTANCE;
                    break;
            }

            // Init has to run after _go and _cards are set because it reads both. Afterwards the
            // object starts hidden, with its animation and effect node switched off, and is named
            // after the raw message.
            Init();
            _aEffect = _go.GetComponent<Animation>();
            _aEffect.enabled = false;
            _tEffect = _go.transform.Find("effect");
            _tEffect.gameObject.SetActive(false);
            _go.SetActive(false);
            _go.name = msg;
        }

        /// <summary>
        /// Works on the object Init already painted and changes only rotations, effect_hua
        /// visibility and materials. Types other than BIAN, ZUAN, ANGANG and ZAANGANG match no
        /// branch, so nothing happens for them.
        /// </summary>
        public override void PlayFlopEffect()
        {
            int index = 0;

            if (_type == RALREVANShowCardType.BIAN)
            {
                // For BIAN the face shown is _cards[2] when it is "02", "12", "22" or "42", and
                // _cards[0] otherwise. Cards [a, b, "12"] show "12", while ["01","02","03"] show
                // "01", and at least three card codes are needed.
                string card1 = _cards[2];
                string card = card1;
                if (card1 == "02" || card1 == "12" || card1 == "22" || card1 == "42")
                {
                    card = _cards[2];
                }
                else
                {
                    card = _cards[0];

                }
                foreach (Transform _ts in _go.transform)
                {
                    if (_ts.name.Contains("Mahjong"))
                    {
                        Debug.Log("PlayFlopEffect---ShowCardType.BIAN--------------------" + card);
                        // Only the second tile flips, and only for other seats. The local seat
                        // already sees it face up from Init.
                        if (index == 1 && _site != RALREVANPlayerSite.MySite)
                        {
                            Quaternion q = _ts.transform.localRotation;
                            // Euler (0, -90, 180) turns over the back-facing tile that Init left
                            // at (0, -90, 0), and the chosen face material is applied below.
                            q.eulerAngles = new Vector3(0, -90, 180);
                            _ts.transform.localRotation = q;
                            if (_ts.transform.Find("effect_hua") != null)
                            {
                                _ts.transform.Find("effect_hua").gameObject.SetActive(true);
                            }
                            _ts.GetComponent<Renderer>().material = RALREVANGameManage.Instance.GetNormalMaterial(card);
                        }
                        index++;
                    }
                }
            }
            else if (_type == RALREVANShowCardType.ZUAN)
            {
                // ZUAN re-applies every tile's own face for every seat. Only the second tile is
                // also turned over and has its effect_hua node hidden.
                foreach (Transform _ts in _go.transform)
                {
                    if (_ts.name.Contains("Mahjong"))
                    {
                        string card = _cards[index];
                        Debug.Log("PlayFlopEffect---ShowCardType.ZUAN--------------------" + card);

                        if (index == 1)
                        {
                            Quaternion q = _ts.transform.localRotation;
                            q.eulerAngles = new Vector3(0, -90, 180);
                            _ts.transform.localRotation = q;
                            if (_ts.transform.Find("effect_hua") != null)
                            {
                                _ts.transform.Find("effect_hua").gameObject.SetActive(false);
                            }
                        }
                        _ts.GetComponent<Renderer>().material = RALREVANGameManage.Instance.GetNormalMaterial(card);
                        index++;
                    }
                }
            }
            else if (_type == RALREVANShowCardType.ANGANG || _type == RALREVANShowCardType.ZAANGANG)
            {

                // Both gang types turn every tile face up for all seats and apply its face, and
                // they show effect_hua only on other seats' tiles, where Init had shown a back.
                foreach (Transform _ts in _go.transform)
                {
                    if (_ts.name.Contains("Mahjong"))
                    {
                        string card = _cards[index];
                        Debug.Log("PlayFlopEffect---ShowCardType.ANGANG--------------------" + card + ",_site:" + _site);
                        if (_ts.transform.Find("effect_hua") != null)
                        {
                            _ts.transform.Find("effect_hua").gameObject.SetActive(_site != RALREVANPlayerSite.MySite);
                        }

                        if (_type == RALREVANShowCardType.ANGANG)
                        {
                            // These rotations are the ones Init gives the local seat: (0, 0, -180)
                            // for ANGANG, and (0, -90, -180) for ZAANGANG, which is the same
                            // orientation as (0, -90, 180). After the flop every seat therefore
                            // shows the set as the local seat saw it from the start.
                            _ts.transform.localRotation = Quaternion.Euler(0, 0, -180);
                        }
                        else if (_type == RALREVANShowCardType.ZAANGANG)
                        {
                            _ts.transform.localRotation = Quaternion.Euler(0, -90, -180);
                        }

                        _ts.GetComponent<Renderer>().material = RALREVANGameManage.Instance.GetNormalMaterial(card);
                        index++;
                    }
                }

            }
        }

        public override void Init()
        {
            // index counts only Mahjong children, so other children such as Bg do not advance
            // through _cards.
            int index = 0;

            if (_type == RALREVANShowCardType.BIAN)
            {
                // This is the same card choice as in PlayFlopEffect.
                string card1 = _cards[2];
                string card = card1;
                if (card1 == "02" || card1 == "12" || card1 == "22" || card1 == "42")
                {
                    card = _cards[2];
                }
                else
                {
                    card = _cards[0];

                }
                foreach (Transform _ts in _go.transform)
                {
                    if (_ts.name.Contains("Mahjong"))
                    {
                        // The local seat sees its second tile face up. Every other tile, and all
                        // tiles for other seats, get a back material turned to (0, -90, 0):
                        // bg_zaright for the local and Right seats and bg_zaleft otherwise.
                        if (_site == RALREVANPlayerSite.MySite && index == 1)
                        {
                            _ts.GetComponent<Renderer>().material = RALREVANGameManage.Instance.GetNormalMaterial(card);
                            Quaternion q = _ts.transform.localRotation;
                            q.eulerAngles = new Vector3(0, -90, 180);
                        }
                        else
                        {
                            if (_site == RALREVANPlayerSite.MySite || _site == RALREVANPlayerSite.Right)
                            {
                                _ts.GetComponent<Renderer>().material = RALREVANGameManage.Instance.GetNormalMaterial("bg_zaright");
                            }
                            else
                            {
                                _ts.GetComponent<Renderer>().material = RALREVANGameManage.Instance.GetNormalMaterial("bg_zaleft");
                            }
                            _ts.localRotation = Quaternion.Euler(0, -90, 0);
                        }
                        if (_ts.transform.Find("shadow_za") != null)
                        {
                            _ts.transform.Find("shadow_za").gameObject.SetActive(false);
                        }
                        index++;
                    }
                }
            }
            else if (_type == RALREVANShowCardType.ZUAN)
            {
                foreach (Transform _ts in _go.transform)
                {
                    if (_ts.name.Contains("Mahjong"))
                    {
                        // ZUAN tiles are all painted with their own faces for every seat, and Init
                        // does not rotate them.
                        string card = _cards[index];

                        Debug.Log("ShowCardType.ZUAN--------------------" + card);
                        _ts.GetComponent<Renderer>().material = RALREVANGameManage.Instance.GetNormalMaterial(card);

                        index++;
                    }
                }
            }

            else if (_type == RALREVANShowCardType.ANGANG || _type == RALREVANShowCardType.ZAANGANG)
            {
                foreach (Transform _ts in _go.transform)
                {
                    if (_ts.name.Contains("Mahjong"))
                    {
                        string card = _cards[index];
                        // Only the local seat sees faces here; Right gets bg_zaright and the other
                        // seats get bg_zaleft. Each rotation has a local and a non-local variant,
                        // and PlayFlopEffect later replaces both with the local one.
                        if (_site == RALREVANPlayerSite.MySite)
                        {
                            _ts.GetComponent<Renderer>().material = RALREVANGameManage.Instance.GetNormalMaterial(card);
                        }
                        else if (_site == RALREVANPlayerSite.Right)
                        {
                            _ts.GetComponent<Renderer>().material = RALREVANGameManage.Instance.GetNormalMaterial("bg_zaright");
                        }
                        else
                        {
                            _ts.GetComponent<Renderer>().material = RALREVANGameManage.Instance.GetNormalMaterial("bg_zaleft");
                        }

                        if (_type == RALREVANShowCardType.ANGANG)
                        {
                            if (_site == RALREVANPlayerSite.MySite)
                            {

                                _ts.localRotation = Quaternion.Euler(0, 0, -180);
                            }
                            else
                            {
                                _ts.localRotation = Quaternion.Euler(0, 0, 0);
                            }

                        }
                        else if (_type == RALREVANShowCardType.ZAANGANG)
                        {
                            if (_site == RALREVANPlayerSite.MySite)
                            {

                                _ts.localRotation = Quaternion.Euler(0, -90, 180);
                            }
                            else
                            {
                                _ts.localRotation = Quaternion.Euler(0, -90, 0);
                            }
                        }
                        index++;
                    }
                }
            }
            else
            {
                foreach (Transform _ts in _go.transform)
                {

                    if (_ts.name.Contains("Mahjong"))
                    {
                        // The remaining types paint each tile with its face. When
                        // GetNormalMaterial returns null for a code, the tile gets the info back
                        // material with its rotation reset: bg_info_r for the local and Right
                        // seats and bg_info_l otherwise.
                        Material _m = RALREVANGameManage.Instance.GetNormalMaterial(_cards[index]);
                        if (_m != null)
                        {
                            _ts.GetComponent<Renderer>().material = _m;

                        }
                        else {
                            if (_site == RALREVANPlayerSite.MySite || _site == RALREVANPlayerSite.Right)
                            {
                                _ts.GetComponent<Renderer>().material = RALREVANGameManage.Instance.GetNormalMaterial("bg_info_r");
                            }
                            else
                            {
                                _ts.GetComponent<Renderer>().material = RALREVANGameManage.Instance.GetNormalMaterial("bg_info_l");
                            }
                            _ts.localRotation = Quaternion.Euler(0, 0, 0);
                        }
                        if (_ts.transform.Find("shadow_za") != null)
                        {
                            _ts.transform.Find("shadow_za").gameObject.SetActive(false);
                        }
                        index++;
                    }

                    // Bg children take the same side-dependent background and do not count toward
                    // index.
                    if (_ts.name.Contains("Bg"))
                    {
                        if (_site == RALREVANPlayerSite.MySite || _site == RALREVANPlayerSite.Right)
                        {
                            _ts.GetComponent<Renderer>().material = RALREVANGameManage.Instance.GetNormalMaterial("bg_info_r");
                        }
                        else
                        {
                            _ts.GetComponent<Renderer>().material = RALREVANGameManage.Instance.GetNormalMaterial("bg_info_l");
                        }
                    }
                }
            }
            InitShadow();
        }

        /// <summary>
        /// Appends to the caller's list, without clearing it, every tile whose card code equals
        /// curCard. For PENG ["05","05","05"] and "05", three tile objects are added. BIAN sets add
        /// nothing, and the ZUAN branch matches the same way as the general one.
        /// </summary>
        public override void GetCard(string curCard, List<GameObject> sameDowncards)
        {
            int index = 0;

            if (_type == RALREVANShowCardType.ZUAN)
            {
                foreach (Transform _ts in _go.transform)
                {
                    if (_ts.name.Contains("Mahjong"))
                    {
                        string card = _cards[index];
                        if (card == curCard)
                        {

                            sameDowncards.Add(_ts.gameObject);

                        }

                        index++;
                    }
                }
            }
            else if (_type != RALREVANShowCardType.BIAN)
            {
                foreach (Transform _ts in _go.transform)
                {
                    if (_ts.name.Contains("Mahjong"))
                    {
                        if (_cards[index] == curCard)
                        {

                            sameDowncards.Add(_ts.gameObject);

                        }

                        index++;
                    }
                }
            }

        }
    }
}
