/*
 * Builds one displayed meld from a comma-separated message: the first field is the meld type, the
 * rest are card codes, and the type picks which mahjong prefab is cloned from the model manager
 * and which spacing constant goes into _distance. Init then runs on that state, and the clone is
 * left inactive with its Animation disabled and its effect child hidden, named after the raw
 * message.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using BririBex;

namespace ZalvaFen
{
    //显示的牌
    public class RALREVANZhjShowCardInfo : RALREVANShowCardInfo
    {
        /// <summary>
        /// 中捷麻将 melds: the shared ones, and kou za and kou gang za, which lie as za and as an
        /// gang za.
        /// </summary>
        public RALREVANZhjShowCardInfo(string msg, RALREVANPlayerSite site)
        {
            _site = site;

            // rAry[0] must parse as an integer or Convert.ToInt32 throws; for example "T,a,b,c"
            // sets the type from T and _cards to a, b, c, kept in message order.
            string[] rAry = msg.Split(",".ToCharArray());
            _type = (RALREVANShowCardType)Convert.ToInt32(rAry[0]);
            _cards = new List<string>();
            //从第一位开始，第零位为碰牌类型
            for (int i = 1; i < rAry.Length; i++)
            {
                _cards.Add(rAry[i]);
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
                case RALREVANShowCardType.KOUGANGZA:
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
                    // Contains matches only the exact strings 08, 18 and 28; if any one is present
                    // the whole list is reversed, so 06,07,08 is laid out as 08,07,06.
                    if (_cards.Contains("08") || _cards.Contains("18") || _cards.Contains("28"))
                    {
                        _cards.Reverse();
                    }
                    _go = GameObject.Instantiate(RALREVANModelManager.Instance.GetMahjong("bian"));
                    _distance = RALREVANConstant.TWO_DISTANCE;
                    break;
                case RALREVANShowCardType.ZA:
                case RALREVANShowCardType.ZUAN:
                case RALREVANShowCardType.KOUZA:
                    _go = GameObject.Instantiate(RALREVANModelManager.Instance.GetMahjong("za"));
                    _distance = RALREVANConstant.TWO_DISTANCE;
                    break;
                default:
                    break;
            }
            // Init is called only after the switch has set _go, _cards and _distance.
            Init();
            _aEffect = _go.GetComponent<Animation>();
            _aEffect.enabled = false;

            // Every prefab used above must have a child named effect, because Find returns null
            // otherwise and SetActive would then throw.
            _tEffect = _go.transform.Find("effect");
            _tEffect.gameObject.SetActive(false);
            _go.SetActive(false);
            _go.name = msg;
        }
    }
}
