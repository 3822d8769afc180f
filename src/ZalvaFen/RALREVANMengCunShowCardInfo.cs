/*
 * Builds and styles the 3D model of one melded set from a message that holds a set type and its
 * tile codes, then serves effects and lookups on it. The constructor picks a prefab and spacing by
 * type, runs Init to put materials on the tiles, and hides the effect parts and the whole object.
 * Init, PlayFlopEffect and GetCard all walk the prefab's children the same way. Each pairs the
 * n-th child whose name contains Mahjong with the n-th card code, so card order must match child
 * order. BIAN and ZUAN sets show a background on some tiles in Init, and PlayFlopEffect turns
 * those tiles over.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BririBex;
using UnityEngine;

namespace ZalvaFen
{
    public class RALREVANMengCunShowCardInfo : RALREVANShowCardInfo
    {
        /// <summary>
        /// msg is comma-separated: field 0 is the integer set type, and every later field is one
        /// tile code, kept in order in _cards. For example, a message with four fields yields three
        /// codes.
        /// </summary>
        public RALREVANMengCunShowCardInfo(string msg, RALREVANPlayerSite site)
        {
            _site = site;
            string[] array = msg.Split(',');

            // Convert.ToInt32 throws a FormatException if field 0 is not numeric.
            _type = (RALREVANShowCardType)Convert.ToInt32(array[0]);
            _cards = new List<string>();
            for (int i = 1; i < array.Length; i++)
            {
                _cards.Add(array[i]);
            }
            // THREE_DISTANCE goes with the ANGANG, MINGGANG, PENG, BIAN and ZUAN sets, and
            // TWO_DISTANCE with the ZAANGANG, ZAGANG and ZA sets.
            switch (_type)
            {
                case RALREVANShowCardType.ANGANG:
                    _go = (UnityEngine.GameObject)GameObject.Instantiate(RALREVANModelManager.Instance.GetMahjong("angang-1"));
                    _distance = RALREVANConstant.THREE_DISTANCE;
                    break;
                case RALREVANShowCardType.MINGGANG:
                    _go = (UnityEngine.GameObject)GameObject.Instantiate(RALREVANModelManager.Instance.GetMahjong("gang-1"));
                    _distance = RALREVANConstant.THREE_DISTANCE;
                    break;
                case RALREVANShowCardType.ZAANGANG:
                    _go = (UnityEngine.GameObject)GameObject.Instantiate(RALREVANModelManager.Instance.GetMahjong("anzagang"));
                    _distance = RALREVANConstant.TWO_DISTANCE;
                    break;
                case RALREVANShowCardType.ZAGANG:
                    _go = (UnityEngine.GameObject)GameObject.Instantiate(RALREVANModelManager.Instance.GetMahjong("zagang"));
                    _distance = RALREVANConstant.TWO_DISTANCE;
                    break;
                case RALREVANShowCardType.PENG:
                    _go = (UnityEngine.GameObject)GameObject.Instantiate(RALREVANModelManager.Instance.GetMahjong("peng"));
                    _distance = RALREVANConstant.THREE_DISTANCE;
                    break;
                // BIAN and ZUAN reuse the peng prefab; their flower tile is set apart by rotation
                // and material in Init.
                case RALREVANShowCardType.BIAN:
                    _go = (UnityEngine.GameObject)GameObject.Instantiate(RALREVANModelManager.Instance.GetMahjong("peng"));
                    _distance = RALREVANConstant.THREE_DISTANCE;
                    break;
                case RALREVANShowCardType.ZUAN:
                    _go = (UnityEngine.GameObject)GameObject.Instantiate(RALREVANModelManager.Instance.GetMahjong("peng"));
                    _distance = RALREVANConstant.THREE_DISTANCE;
                    break;
                case RALREVANShowCardType.ZA:
                    _go = (UnityEngine.GameObject)GameObject.Instantiate(RALREVANModelManager.Instance.GetMahjong("za"));
                    _distance = RALREVANConstant.TWO_DISTANCE;
                    break;

            }
            // Init needs both _go and _cards set, since it indexes _cards while walking the
            // prefab's children.
            Init();
            // The prefab must carry an Animation component and a child named effect; both start
            // disabled here.
            _aEffect = _go.GetComponent<UnityEngine.Animation>();
            _aEffect.enabled = false;
            _tEffect = _go.transform.Find("effect");
            _tEffect.gameObject.SetActive(false);

            // The object starts hidden and is named with the raw message.
            _go.SetActive(false);
            _go.name = msg;
        }

        #region 翻牌时的效果
        /// <summary>
        /// 翻牌时的效果
        /// </summary>
        public override void PlayFlopEffect()
        {
            // index_ha_ advances only on Mahjong children, so other children such as Bg do not
            // shift the pairing with _cards.
            int index_ha_ = 0;
            // In a BIAN set, the tiles whose codes are in this fixed list are the flower tiles.
            // They were laid on their sides with a back material in Init; here they turn face
            // up (z 180) and show their effect.
            if (_type == RALREVANShowCardType.BIAN)
            {
                foreach (Transform t in _go.transform)
                {
                    if (!t.name.Contains("Mahjong"))
                    {
                        continue;
                    }
                    string s = _cards[index_ha_];
                    Debug.Log("PlayFlopEffect---ShowCardType.BIAN--------------------" + s);
                    if (s == "02" || s == "06" || s == "12" || s == "16" || s == "22" || s == "26")
                    {
                        Quaternion q = t.transform.localRotation;
                        q.eulerAngles = new Vector3(0.0f, -90.0f, 180.0f);
                        t.transform.localRotation = q;
                        t.transform.Find("effect_hua").gameObject.SetActive(true);
                    }
                    // Every Mahjong child then gets its face material, so the listed tiles both
                    // turn over and show their face.
                    t.GetComponent<Renderer>().material = RALREVANGameManage.Instance.GetNormalMaterial(s);
                    index_ha_++;
                }
            }
            else if (_type == RALREVANShowCardType.ZUAN)
            {
                // In a ZUAN set only the second tile, at index 1, is turned. Init left it at z 0
                // with a background material; here z becomes 180 and it gets its face material.
                foreach (Transform t in _go.transform)
                {
                    if (!t.name.Contains("Mahjong"))
                    {
                        continue;
                    }
                    string s = _cards[index_ha_];
                    Debug.Log("PlayFlopEffect---ShowCardType.ZUAN--------------------" + s);
                    if (index_ha_ == 1)
                    {
                        Quaternion q = t.transform.localRotation;
                        q.eulerAngles = new Vector3(0.0f, -90.0f, 180.0f);
                        t.transform.localRotation = q;
                        // effect_hua is shown only when the tile has one.
                        if (t.transform.Find("effect_hua") != null)
                        {
                            t.transform.Find("effect_hua").gameObject.SetActive(true);
                        }
                    }
                    t.GetComponent<Renderer>().material = RALREVANGameManage.Instance.GetNormalMaterial(s);
                    index_ha_++;
                }
            }
            else if (_type == RALREVANShowCardType.ANGANG)
            {
                // An ANGANG set shows effect_hua on every tile that has one and repaints every
                // tile with its face material. Other set types get no flop effect.
                foreach (Transform t in _go.transform)
                {
                    if (!t.name.Contains("Mahjong"))
                    {
                        continue;
                    }
                    string s = _cards[index_ha_];
                    Debug.Log("PlayFlopEffect---ShowCardType.ANGANG--------------------" + s);
                    if (t.transform.Find("effect_hua") != null)
                    {
                        t.transform.Find("effect_hua").gameObject.SetActive(true);
                    }
                    t.GetComponent<Renderer>().material = RALREVANGameManage.Instance.GetNormalMaterial(s);
                    index_ha_++;
                }
            }
        }
        #endregion

        /// <summary>
        /// 初始化
        /// </summary>
        public override void Init()
        {
            int index_ha_ = 0;
            if (_type == RALREVANShowCardType.BIAN)
            {
                foreach (Transform t in _go.transform)
                {
                    if (!t.name.Contains("Mahjong"))
                    {
                        continue;
                    }
                    string s = _cards[index_ha_];
                    Debug.Log("ShowCardType.BIAN--------------------" + s);
                    // A listed code is laid at (0, -90, 0) with a background material instead of
                    // its face, while other codes show their face. For example, cards 02, 03, 04
                    // leave the first tile showing a background.
                    if (s == "02" || s == "06" || s == "12" || s == "16" || s == "22" || s == "26")
                    {
                        Quaternion q = t.transform.localRotation;
                        q.eulerAngles = new Vector3(0.0f, -90.0f, 0.0f);
                        t.transform.localRotation = q;

                        // The background side depends on the seat: MySite and Right use
                        // bg_zaright, and any other seat uses bg_zaleft.
                        if (_site == RALREVANPlayerSite.MySite || _site == RALREVANPlayerSite.Right)
                        {
                            t.GetComponent<Renderer>().material = RALREVANGameManage.Instance.GetNormalMaterial("bg_zaright");
                        }
                        else
                        {
                            t.GetComponent<Renderer>().material = RALREVANGameManage.Instance.GetNormalMaterial("bg_zaleft");
                        }
                    }
                    else
                    {
                        t.GetComponent<Renderer>().material = RALREVANGameManage.Instance.GetNormalMaterial(s);
                    }
                    index_ha_++;
                }
            }
            else if (_type == RALREVANShowCardType.ZUAN)
            {
                foreach (Transform t in _go.transform)
                {
                    if (!t.name.Contains("Mahjong"))
                    {
                        continue;
                    }
                    string s = _cards[index_ha_];
                    Debug.Log("ShowCardType.ZUAN--------------------" + s);
                    // ZUAN goes by position rather than code: the second Mahjong child always gets
                    // the background treatment, whatever its code.
                    if (index_ha_ == 1)
                    {
                        Quaternion q = t.transform.localRotation;
                        q.eulerAngles = new Vector3(0.0f, -90.0f, 0.0f);
                        t.transform.localRotation = q;
                        if (_site == RALREVANPlayerSite.MySite || _site == RALREVANPlayerSite.Right)
                        {
                            t.GetComponent<Renderer>().material = RALREVANGameManage.Instance.GetNormalMaterial("bg_zaright");
                        }
                        else
                        {
                            t.GetComponent<Renderer>().material = RALREVANGameManage.Instance.GetNormalMaterial("bg_zaleft");
                        }
                    }
                    else
                    {
                        t.GetComponent<Renderer>().material = RALREVANGameManage.Instance.GetNormalMaterial(s);
                    }

                    index_ha_++;
                }
            }
            else
            {
                // Every other type shows faces on all Mahjong children in card order, and Bg
                // children get an info background chosen by seat the same way.
                foreach (Transform t in _go.transform)
                {
                    if (t.name.Contains("Mahjong"))
                    {
                        // A child whose name holds both Mahjong and Bg gets its face first and
                        // then the background, which is the material it keeps.
                        t.GetComponent<Renderer>().material = RALREVANGameManage.Instance.GetNormalMaterial(_cards[index_ha_]);
                        index_ha_++;
                    }
                    if (t.name.Contains("Bg"))
                    {
                        if (_site == RALREVANPlayerSite.MySite || _site == RALREVANPlayerSite.Right)
                        {
                            t.GetComponent<Renderer>().material = RALREVANGameManage.Instance.GetNormalMaterial("bg_info_r");
                        }
                        else
                        {
                            t.GetComponent<Renderer>().material = RALREVANGameManage.Instance.GetNormalMaterial("bg_info_l");
                        }
                        continue;
                    }
                }
            }
            // InitShadow runs last, after all tile materials are set.
            InitShadow();
        }

        /// <summary>
        /// 获取该对牌中的其余牌
        /// </summary>
        /// <param name="curCard"></param>
        /// <param name="sameDowncards"></param>
        public override void GetCard(string curCard, List<GameObject> sameDowncards)
        {
            // Appends to the caller's list without clearing it: every Mahjong child whose code
            // equals curCard is added. For example, a set of three 05 tiles with curCard 05 adds
            // three objects, and a non-matching code adds none.
            int index_ha_ = 0;
            if (_type == RALREVANShowCardType.BIAN)
            {
                foreach (Transform t in _go.transform)
                {
                    if (!t.name.Contains("Mahjong"))
                    {
                        continue;
                    }
                    string s = _cards[index_ha_];
                    if (s == "02" || s == "06" || s == "12" || s == "16" || s == "22" || s == "26")
                    {
                        if (s == curCard)
                        {
                            sameDowncards.Add(t.gameObject);
                        }
                    }
                    else
                    {
                        if (s == curCard)
                        {
                            sameDowncards.Add(t.gameObject);
                        }
                    }
                    index_ha_++;
                }
            }
            else if (_type == RALREVANShowCardType.ZUAN)
            {
                foreach (Transform t in _go.transform)
                {
                    if (!t.name.Contains("Mahjong"))
                    {
                        continue;
                    }
                    string s = _cards[index_ha_];
                    // The index-1 tile is matched by its code like the rest, even though Init
                    // showed it with a background.
                    if (index_ha_ == 1)
                    {
                        if (s == curCard)
                        {
                            sameDowncards.Add(t.gameObject);
                        }
                    }
                    else
                    {
                        if (s == curCard)
                        {
                            sameDowncards.Add(t.gameObject);
                        }
                    }

                    index_ha_++;
                }
            }
            else
            {
                foreach (Transform t in _go.transform)
                {
                    // Bg children are never compared here, since only Mahjong children are checked
                    // against curCard.
                    if (t.name.Contains("Mahjong"))
                    {
                        if (_cards[index_ha_] == curCard)
                        {
                            sameDowncards.Add(t.gameObject);
                        }
                        index_ha_++;
                    }
                }
            }
        }

    }
}
