/*
 * Builds one exposed meld (concealed kong, open kong, pung or chow) from a comma-separated
 * message. The first field, mapped through ShowCardTypeConvert, picks the type; the next fields
 * are tile names; for most types the last field is the arrow direction. The constructor parses the
 * message, instantiates the matching model and then calls Init, which paints each Mahjong child
 * with its tile material and rotates its arrow. getAngle turns the arrow direction into a rotation
 * that depends on the seat showing the meld. GetCard finds tiles of a given name using the same
 * index mapping as Init.
 */
using ElteNo.CBase;
using System;
using System.Collections.Generic;
using BririBex;
using UnityEngine;

namespace ZalvaFen
{
    public class RALREVANTuiDaoHuShowCardInfo : RALREVANShowCardInfo
    {
        /// <summary>
        /// -1 means no arrow. Init and GetCard skip arrows while it is -1, and concealed kongs and
        /// short open-kong messages keep it there.
        /// </summary>
        public int arrowDirection = -1;

        /// <summary>
        /// Rotation tables indexed by arrowDirection, one for each seat that can show the meld:
        /// angle0 for MySite, angle1 for Right, angle2 for Opposite and angle3 for Left.
        /// </summary>
        private int[] angle0 = new int[] { 0, 180, 90, 0 };

        private int[] angle1 = new int[] { 0, 0, 180, 90 };

        private int[] angle2 = new int[] { 90, 0, 0, 180 };

        private int[] angle3 = new int[] { 180, 90, 0, 0 };

        public RALREVANTuiDaoHuShowCardInfo(string msg,RALREVANPlayerSite site)
        {
            _site = site;
            string[] list = msg.Split(',');
            _type = (RALREVANShowCardType) ShowCardTypeConvert.TuiDaoHuToType(Convert.ToInt32(list[0]));
            _cards = new List<string>();
            int lenth = list.Length;
            // Concealed kongs, and open kongs with fewer than six fields, take exactly fields 1 to
            // 4 as tiles and set no arrow. For example, a five-field open kong message gives four
            // tiles. Fewer than five fields throws.
            if (_type == RALREVANShowCardType.ANGANG || (_type == RALREVANShowCardType.MINGGANG && list.Length < 6))
            {
                for (int i = 1; i < 5; i++)
                {
                    _cards.Add(list[i]);
                }
                arrowDirection = -1;
            }
            else
            {
                // Every other message treats the fields between the first and the last as tiles
                // and the last field as the arrow direction. For example, a six-field open kong
                // gives four tiles with field 5 as the arrow, and a five-field pung gives three
                // tiles with field 4 as the arrow.
                for (int i = 1; i < list.Length - 1; i++)
                {
                    _cards.Add(list[i]);
                }
                arrowDirection = Convert.ToInt32(list[list.Length - 1]);
            }
            switch (_type)
            {
                case RALREVANShowCardType.ANGANG:
                    _go = UnityEngine.Object.Instantiate(RALREVANModelManager.Instance.GetMahjong("angang"));
                    _distance = RALREVANConstant.THREE_DISTANCE;
                    break;
                case RALREVANShowCardType.MINGGANG:
                    _go = UnityEngine.Object.Instantiate(RALREVANModelManager.Instance.GetMahjong("gang"));
                    _distance = RALREVANConstant.THREE_DISTANCE;
                    break;
                case RALREVANShowCardType.PENG:
                    _go = UnityEngine.Object.Instantiate(RALREVANModelManager.Instance.GetMahjong("peng"));
                    _distance = RALREVANConstant.THREE_DISTANCE;
                    break;
                case RALREVANShowCardType.Chi:
                case RALREVANShowCardType.ChiLeft:
                case RALREVANShowCardType.ChiRight:
                    _go = UnityEngine.Object.Instantiate(RALREVANModelManager.Instance.GetMahjong("chi"));
                    _distance = RALREVANConstant.THREE_DISTANCE;
                    break;
            }
            // This must run after parsing, because Init reads _cards, _type and
            // arrowDirection.
            Init();
            // The animation and the effect child start disabled, and the whole object starts
            // hidden; the raw message becomes the object's name.
            _aEffect = _go.GetComponent<Animation>();
            _aEffect.enabled = false;
            _tEffect = _go.transform.Find("effect");
            _tEffect.gameObject.SetActive(false);
            _go.SetActive(false);
            _go.name = msg;
        }

        /// <summary>
        /// Seat-independent lookup: direction 0 to 3 maps to 0, 180, -90 or 0, and directions above
        /// 3 give -1. Only values above 3 are caught; a negative direction indexes out of range.
        /// </summary>
        public int GetMyAngle
        {
            get
            {
                int[] angle = new int[] { 0, 180, -90, 0 };
                if (arrowDirection > angle.Length - 1)
                {
                    return -1;
                }

                return angle[arrowDirection];
            }
        }
        /// <summary>
        /// Picks the table for _site, indexes it by arrowDirection, and returns -1 when the
        /// direction is above 3. Example: direction 2 on a meld at the Right seat gives angle1[2] =
        /// 180.
        /// </summary>
        public int getAngle
        {
            get
            {
                int[] angle = null;

                if (_site == RALREVANPlayerSite.MySite)
                {
                    angle = angle0;
                }

                if (_site == RALREVANPlayerSite.Right)
                {
                    angle = angle1;
                }

                if (_site == RALREVANPlayerSite.Opposite)
                {
                    angle = angle2;
                }

                if (_site == RALREVANPlayerSite.Left)
                {
                    angle = angle3;
                }

                if (arrowDirection > angle.Length-1)
                {
                    return -1;
                }
                return angle[arrowDirection];
            }
        }

        public override void Init()
        {
            List<Transform> dowmCardMJs = new List<Transform>();
            //麻将
            foreach (Transform cardMJ in _go.transform)
            {
                if (cardMJ.name.Contains("Mahjong"))
                {
                    dowmCardMJs.Add(cardMJ);
                    // An arrow is shown only when three things hold: the direction is set, the
                    // tile has an arrow/Texture child, and the angle is not -1. The texture is
                    // turned about its z axis by getAngle while x stays at -90.
                    if (arrowDirection != -1)
                    {
                        Transform arrowTexture = cardMJ.Find("arrow/Texture");
                        if (arrowTexture != null)
                        {
                            if (getAngle != -1)
                            {
                                var go = arrowTexture.parent.gameObject;
                                go.SetActive(true);
                                Quaternion rotation = arrowTexture.localRotation;
                                rotation.eulerAngles = new Vector3(-90, 0, getAngle);
                                arrowTexture.localRotation = rotation;
                            }
                        }
                    }
                }
                // Background children take the right-hand material for MySite and Right, and the
                // left-hand one for Opposite and Left.
                if (cardMJ.name.Contains("Bg"))
                {
                    if (_site == RALREVANPlayerSite.MySite || _site == RALREVANPlayerSite.Right)
                    {
                        cardMJ.GetComponent<Renderer>().material = RALREVANGameManage.Instance.GetNormalMaterial("bg_info_r");
                    }
                    else
                    {
                        cardMJ.GetComponent<Renderer>().material = RALREVANGameManage.Instance.GetNormalMaterial("bg_info_l");
                    }
                }
            }

            // The chow variants reorder tiles. ChiLeft puts card 1 in the first slot and card 0 in
            // the second; ChiRight puts card 2 in the second slot and card 1 in the third. For
            // example, cards a,b,c show as b,a,c and as a,c,b respectively.
            if (_type == RALREVANShowCardType.ChiLeft)
            {
                dowmCardMJs[0].GetComponent<Renderer>().material = RALREVANGameManage.Instance.GetNormalMaterial(_cards[1]);
                dowmCardMJs[1].GetComponent<Renderer>().material = RALREVANGameManage.Instance.GetNormalMaterial(_cards[0]);
                dowmCardMJs[2].GetComponent<Renderer>().material = RALREVANGameManage.Instance.GetNormalMaterial(_cards[2]);

            }
            else if (_type == RALREVANShowCardType.ChiRight)
            {
                dowmCardMJs[0].GetComponent<Renderer>().material = RALREVANGameManage.Instance.GetNormalMaterial(_cards[0]);
                dowmCardMJs[1].GetComponent<Renderer>().material = RALREVANGameManage.Instance.GetNormalMaterial(_cards[2]);
                dowmCardMJs[2].GetComponent<Renderer>().material = RALREVANGameManage.Instance.GetNormalMaterial(_cards[1]);
            }
            else
            {
                // Other types pair child i with card i, so the model must not have more Mahjong
                // children than there are cards.
                for (int i = 0; i < dowmCardMJs.Count; i++)
                {
                    dowmCardMJs[i].GetComponent<Renderer>().material = RALREVANGameManage.Instance.GetNormalMaterial(_cards[i]);
                }
            }

            InitShadow();
        }

        /// <summary>
        /// Adds to sameDowncards, without clearing it, every displayed tile equal to curCard. It
        /// uses the same chow reordering as Init so that indices point at the right tile
        /// objects. It also applies the arrow again.
        /// </summary>
        public override void GetCard(string curCard,List<GameObject> sameDowncards)
        {
            List<Transform> dowmCardMJs = new List<Transform>();
            //麻将
            foreach (Transform cardMJ in _go.transform)
            {
                if (cardMJ.name.Contains("Mahjong"))
                {
                    dowmCardMJs.Add(cardMJ);
                    if (arrowDirection != -1)
                    {
                        Transform arrowTexture = cardMJ.Find("arrow/Texture");
                        if (arrowTexture != null)
                        {
                            if (getAngle != -1)
                            {
                                var go = arrowTexture.parent.gameObject;
                                go.SetActive(true);
                                Quaternion rotation = arrowTexture.localRotation;
                                rotation.eulerAngles = new Vector3(-90, 0, getAngle);
                                arrowTexture.localRotation = rotation;
                            }
                        }
                    }
                }
            }

            if (_type == RALREVANShowCardType.ChiLeft)
            {
                if (_cards[1] == curCard)
                {
                    sameDowncards.Add(dowmCardMJs[0].gameObject);
                }

                if (_cards[0] == curCard)
                {
                    sameDowncards.Add(dowmCardMJs[1].gameObject);
                }

                if (_cards[2] == curCard)
                {
                    sameDowncards.Add(dowmCardMJs[2].gameObject);
                }

            }
            else if (_type == RALREVANShowCardType.ChiRight)
            {
                if (_cards[0] == curCard)
                {
                    sameDowncards.Add(dowmCardMJs[0].gameObject);
                }

                if (_cards[2] == curCard)
                {
                    sameDowncards.Add(dowmCardMJs[1].gameObject);
                }

                if (_cards[1] == curCard)
                {
                    sameDowncards.Add(dowmCardMJs[2].gameObject);
                }
            }
            else
            {
                // Every matching tile is added, so a pung of the requested tile contributes three
                // objects.
                for (int i = 0; i < dowmCardMJs.Count; i++)
                {
                    if (_cards[i] == curCard)
                    {
                        sameDowncards.Add(dowmCardMJs[i].gameObject);
                    }
                }
            }
        }

    }
}
