/*
 * Lays out one seat's revealed melds and its row of kou cards for a playback step, using the
 * templates this variant sets in its constructor. Show places each object from GetCardObject along
 * x in the seat's direction and advances x by the meld's width. It then appends the kou cards
 * after the melds, 25 units apart. GetCardObject picks a pool and template by hand_type and fills
 * the card faces through SetCard_with_koupai, which also tints the backgrounds of cards flagged in
 * koucard_state. Show_koupai draws only the kou row, from its own start position.
 */
using System;
using UnityEngine;
using ElteNo.CBase;

public class SSWYPBDowncard_ys : SSWYPBDowncard
{
    /// <summary>
    /// Each kou card moves x by direct times this value.
    /// </summary>
    private int width_init_kou=25;
    /// <summary>
    /// Used only when direct is negative: it adjusts where the kou row starts after the melds, and
    /// Show_koupai starts its row here.
    /// </summary>
    private int width_refresh_koupai_site2 = 36;

    /// <summary>
    /// Replaces the inherited templates for the kou card and for the angang, bian, zuan,
    /// mofu_shunzi and mofu_ankan melds with this variant's items.
    /// </summary>
    public SSWYPBDowncard_ys(GameObject root, int seat) : base(root, seat)
    {
        item_koupai = BririBex.MahjongPlayBackView.playcarddownItem;
        _angang = BririBex.MahjongPlayBackView.angang_ys_gItem;
        _bian = BririBex.MahjongPlayBackView.bian_ys_gItem;
        _zuan = BririBex.MahjongPlayBackView.zuan_ys_gItem;
        _mofu_shunzi = BririBex.MahjongPlayBackView.mofu_shunzi_ys_gItem;
        _mofu_ankan = BririBex.MahjongPlayBackView.mofu_ankan_ys_gItem;
    }

    public override void Show(FrdGamePartVideoStep step)
    {
        tempStep = step;
        // Hide runs before the null and empty checks, so it also runs for steps that return early.
        Hide();
        if (step == null)
        {
            return;
        }

        if (step.showhand_cards == null)
        {
            return;
        }
        if(step.showhand_cards.Length == 0)
        {
            return;
        }

        var cardlist = step.showhand_cards[site];
        float x = 0;
        float offset = 0;
        for (int i = 0; i < cardlist.Count; i++)
        {
            var node = GetCardObject(cardlist[i]);
            node.SetActive(true);
            var circle = node.transform.Find("circle").gameObject;
            circle.SetActive(false);
            // Only the meld at cur_showhand_index of the seat that is acting is highlighted, and
            // only for cur_action 1 to 6. Actions 5 and 6 call Makecirle with false, 2 shows the
            // circle directly, 1 and 4 pass IsGame_Card_down for the meld's cards, and 3 leaves
            // the circle hidden.
            if (i==step.cur_showhand_index && step.cur_play_site == site&& step.cur_action>=1 && step.cur_action<=6)
            {
                if(step.cur_action==5||step.cur_action==6)
                {
                    Makecirle(node,circle, cardlist[i].cards,step, false);
                }
                else if(step.cur_action==2)
                { 
                    circle.SetActive(true);
                }
                else if (step.cur_action == 1 || step.cur_action == 4)
                {
                    Makecirle(node, circle, cardlist[i].cards,step, IsGame_Card_down(cardlist[i].cards));
                }
            }
            var islast = false;
            // In the negative direction the first meld stays at x = 0, and each later meld moves x
            // by its own width before it is placed. So with direct -1, a type 1 meld followed by a
            // type 2 meld sits at 0, then at -(80 + distance).
            if (direct < 0)
            {
                if (i != 0)
                {
                    islast = true;
                }
                switch (cardlist[i].hand_type)
                {
                    case 1:
                    case 3:
                    case 4:
                    case 5:
                        if (islast)
                        {
                            // Types 1, 3, 4 and 5 take 100 units plus distance and types 2 and 6
                            // take 80. Unknown types add no advance, so the next meld overlaps
                            // them.
                            x += (100 + distance) * direct;
                        }
                        offset= (100 + distance) * direct;
                        break;
                    case 2:
                    case 6:
                        if (islast)
                        {
                            x += (80 + distance) * direct;
                        }
                        offset = (80 + distance) * direct;
                        break;
                    default: break;
                }
            }

            node.transform.localPosition = new Vector3(x, 0, 0);
            // In the positive direction a meld is placed first and x moves afterwards. Types 1
            // then 2 therefore sit at 0 and at 100 + distance, and x ends at 180 + 2 * distance.
            if (direct>0)
            {
                switch (cardlist[i].hand_type)
                {
                    case 1:
                    case 3:
                    case 4:
                    case 5:
                        x += (100 + distance) * direct;
                        break;
                    case 2:
                    case 6:
                        x += (80 + distance) * direct;
                        break;
                    default: break;
                }
            }           
        }
        // In the negative direction the kou row's start moves 36 units further along the row when
        // there are melds, and to +36 when the list is empty.
        if (direct>0)
        {
            x += offset;
        }
        else
        {
            if (cardlist.Count <= 0)
            {
                x += width_refresh_koupai_site2;
            }
            else
            {
                x -= width_refresh_koupai_site2;
            }

        }

        if (step.koupai_cards != null)
        {
            string koupai = step.koupai_cards[site];
            // Each card is a two-character code; the integer division drops an odd trailing
            // character.
            int count = koupai.Length / 2;
            for (int i = 0; i < count; i++)
            {                             
                var ncard = GetCard_kou();
                ncard.SetActive(true);
                ncard.name = i.ToString();
                string _card= koupai.Substring(i * 2, 2);
                char Tempcard = _card[0];
                // The first character must be a digit, otherwise Convert.ToInt32 throws
                // FormatException.
                var color = Convert.ToInt32(Tempcard.ToString());
                UISprite card_name = ncard.GetComponent<UISprite>();
                UISprite card_name_bg = ncard.transform.Find("bg").GetComponent<UISprite>();             
                // A leading digit of 5 or more is reduced by 5 for the sprite name, and the face
                // gets alpha 0.7843. For example, code 72 becomes 22 and shows sprite s22. Both
                // branches set the background to KouCardSgCoLor.
                if (color >= 5)
                {
                    _card =  (color - 5) + _card[1].ToString();
                    Color cw;
                    ColorUtility.TryParseHtmlString("#B1A192", out cw);
                    cw.a = 0.7843f;
                    card_name.color = cw;
                    card_name_bg.color = BririBex.MahjongPlayBackView.KouCardSgCoLor;
                }
                else
                {
                    Color cw;
                    ColorUtility.TryParseHtmlString("#B1A192", out cw);
                    card_name.color = cw;
                    card_name_bg.color = BririBex.MahjongPlayBackView.KouCardSgCoLor;
                }                          
                    card_name.spriteName = "s" + _card;
                // y is forced to 0 and z is kept from the pooled object.
                ncard.transform.localPosition = new Vector3(x, 0, ncard.transform.localPosition.z);
                x += direct * width_init_kou;
            }
        }       
    }

    public override void Show_koupai(string kou_cards)
    {
        // The start is 36 for a negative direction and 0 otherwise. The codes are then decoded and
        // stepped exactly as in Show, but with no melds before them.
        float x;
        if(direct<0)
        {
            x = width_refresh_koupai_site2;
        }
        else
        {
            x = 0;
        }
        if(kou_cards!=string.Empty)
        {
            int count = kou_cards.Length / 2;
            for (int i = 0; i < count; i++)
            {
                var ncard = GetCard_kou();
                ncard.SetActive(true);
                ncard.name = i.ToString();
                string _card = kou_cards.Substring(i * 2, 2);
                char Tempcard = _card[0];
                var color = Convert.ToInt32(Tempcard.ToString());
                UISprite card_name = ncard.GetComponent<UISprite>();
                UISprite card_name_bg = ncard.transform.Find("bg").GetComponent<UISprite>();                   
                if (color >= 5)
                {
                    _card = (color - 5) + _card[1].ToString();
                    Color cw;
                    ColorUtility.TryParseHtmlString("#B1A192", out cw);
                    cw.a = 0.7843f;
                    card_name.color = cw;
                    card_name_bg.color = BririBex.MahjongPlayBackView.KouCardSgCoLor;
                }
                else
                {
                    Color cw;
                    ColorUtility.TryParseHtmlString("#B1A192", out cw);                    
                    card_name.color = cw;
                    card_name_bg.color = BririBex.MahjongPlayBackView.KouCardSgCoLor;
                }
                card_name.spriteName = "s" + _card;
                ncard.transform.localPosition = new Vector3(x, 0, ncard.transform.localPosition.z);
                x += direct * width_init_kou;
            }
        }        
    }
    /// <summary>
    /// Takes an object from the pool that matches hand_type. Type 2 chooses its pool by is_hidden
    /// and type 4 by IsGame_Card_down. The faces are then filled in by SetCard_with_koupai.
    /// </summary>
    public override GameObject GetCardObject(MjVideoShowHand showhand)
    {
        GameObject newobj = null;
        switch (showhand.hand_type)
        {
            case 1: newobj = GetCard(); break;
            case 2:
                if (showhand.is_hidden)
                {
                    newobj = GetCard(angangs, _angang);
                }
                else
                {
                    newobj = GetCard(gangs, _gang);
                }
                break;
            case 3: newobj = GetCard(zas, _za); break;
            case 4:
                if (IsGame_Card_down(showhand.cards))
                {
                    newobj = GetCard(mofu_ankans, _mofu_ankan);
                }
                else
                {
                    newobj = GetCard(mofu_shunzis, _mofu_shunzi);
                }        
                break;
            case 5: newobj = GetCard(zuans, _zuan);
                break;
            case 6:
                newobj = GetCard(bians, _bian);
                string first = showhand.cards[0];
                string[] attachCards = new string[3];
                int[] koustate = new int[3];
                if (first.Contains("6"))
                {
                    attachCards[0] = showhand.cards[1];
                    attachCards[1] = showhand.cards[2];
                    attachCards[2] = showhand.cards[0];

                    koustate[0] = showhand.koucard_state[1];
                    koustate[1] = showhand.koucard_state[2];
                    koustate[2] = showhand.koucard_state[0];
                }
                else
                {
                    attachCards = showhand.cards;
                }
                break;
        }
        if (newobj != null)
        {
            SetCard_with_koupai(newobj, showhand.cards, showhand.koucard_state, showhand.hand_type);
        }
        // Types 1 to 4 show the mark only when from_site is not -1, rotated about z by
        // angles[site][from_site] degrees; with -1 the mark is left as the pooled object had it.
        // All other types hide it.
        var mark = newobj.transform.Find("mark");
        if((showhand.hand_type>=1 && showhand.hand_type <= 4)&&mark!=null)
        {
            if (mark!=null)
            {
                if(showhand.from_site != -1)
                {
                    mark.gameObject.SetActive(true);
                    var oRotation = mark.transform.localRotation;
                    oRotation.eulerAngles = new Vector3(0, 0, angles[site][showhand.from_site]);
                    mark.transform.localRotation = oRotation;
                }
            }          
        }
        else
        {
            if(mark!=null)
            {
                mark.gameObject.SetActive(false);
            }         
        }
        return newobj;
    }

    /// <summary>
    /// The target needs children named 0, 1, 2 and so on, each with a UISprite and a bg child, for
    /// every entry in cards. koucard_state, when given, must be at least as long as cards.
    /// </summary>
    public  void SetCard_with_koupai(GameObject target, string[] cards, int[] koucard_state,int hand_type)
    {
        for (int i = 0; i < cards.Length; i++)
        {
            var sprite = target.transform.Find(i + "").GetComponent<UISprite>();
            // A slot whose sprite is disabled keeps its face sprite and colors unchanged here.
            if (sprite.enabled)
            {
                sprite.spriteName = "s" + cards[i];
                var bg = target.transform.Find(i + "/bg").GetComponent<UISprite>();
                Color cw;
                ColorUtility.TryParseHtmlString("#B1A192", out cw);
                sprite.color = cw;
                // A state of 1 gives the background KouCardSgCoLor; any other state, or a null
                // array, gives it the face color.
                if (koucard_state != null && koucard_state[i] == 1)
                {
                    bg.color = BririBex.MahjongPlayBackView.KouCardSgCoLor;
                }
                else
                {
                    bg.color = cw;
                }
            }
            // For type 6 the kou background is set even on slots whose sprite is disabled.
            if (hand_type==6)
            {
                var bg = target.transform.Find(i + "/bg").GetComponent<UISprite>();
                if (koucard_state != null && koucard_state[i] == 1)
                {
                    bg.color = BririBex.MahjongPlayBackView.KouCardSgCoLor;
                }
            }          
        }
    }
}
