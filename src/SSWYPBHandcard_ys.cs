/*
 * Lays out the hand while also making room for the seat's kou cards. Both Show overloads start the
 * concealed cards after the kou cards, and the step overload also starts after the shown melds.
 * The 10-unit gap and the circle depend on the total tile count, not on the concealed cards alone.
 */
using System.Collections.Generic;
using UnityEngine;
using ElteNo.CBase;

public class SSWYPBHandcard_ys : SSWYPBHandcard
{
    private int width_refresh_koupai_site2;
    public SSWYPBHandcard_ys(GameObject root,GameObject target ,int seat) :base(root, target, seat)
    {
        width_refresh_koupai_site2 = 36;
    }

    public override void Show(FrdGamePartVideoStep step)
    {
        Hide();
        if (step == null)
        {
            return;
        }
        if (step.hand_cards == null)
        {
            return;
        }
        if (step.hand_cards.Length == 0)
        {
            return;
        }
        // Without koupai_cards the kou count stays 0.
        int count_koupai = 0;
        string koupai = string.Empty;
        if (step.koupai_cards != null)
        {            
            koupai = step.koupai_cards[site];
            count_koupai = koupai.Length / 2;
        }      
        
        var handcards = step.hand_cards[site];
        List<MjVideoShowHand> showhand = null;
        if (step.showhand_cards != null && step.showhand_cards.Length > 0)
        {
            showhand = step.showhand_cards[site];
        }
        if (handcards == null)
        {
            return;
        }
        int showhandnum = 0;
        int counthandnum = 0;
        counthandnum += count_koupai;
        // A meld counts at most three tiles, so a four-card meld counts as three. For example, 1
        // kou card, one four-card meld and 10 hand cards total 14, and 14 % 3 == 2 marks the last
        // hand card.
        if (showhand != null && showhand.Count > 0)
        {
            showhandnum = showhand.Count;
            for(int i=0;i<showhand.Count;i++)
            {
                if(showhand[i].cards.Length > 3)
                {
                    counthandnum += 3;
                }
                else
                {
                    counthandnum += showhand[i].cards.Length;
                }
            }
        }
        counthandnum += handcards.Count;

        var islast = counthandnum % 3 == 2 ? true : false;

        // Each kou card takes one width and each meld three. With 2 melds, 1 kou card and width
        // 39, the hand starts at 273.
        float x = direct * (showhandnum * 3 + count_koupai) *width ;
        int count = handcards.Count;
        
        for (int i = 0; i < count; i++)
        {
            var ncard = GetCard();
            ncard.SetActive(true);
            ncard.name = i.ToString();
            ncard.GetComponent<UISprite>().spriteName = "m" + handcards[i];
            if (islast && i == count - 1)
            {
                x += direct * 10;
                if (step.cur_play_site == site)
                {
                    if (step.cur_action == 10 || step.cur_action == 7)
                    {
                        ncard.transform.Find("circle").gameObject.SetActive(true);
                    }
                    else
                    {
                        ncard.transform.Find("circle").gameObject.SetActive(false);
                    }
                }
                else
                {
                    ncard.transform.Find("circle").gameObject.SetActive(false);
                }
            }
            else
            {
                ncard.transform.Find("circle").gameObject.SetActive(false);
            }
            ncard.transform.localPosition = new Vector3(x, ncard.transform.localPosition.y, ncard.transform.localPosition.z);
            x += direct * width ;
        }
    }
    /// <summary>
    /// The tile total includes kou_cards. For example, a four-character kou string (2 cards) and 12
    /// hand cards give count_all 14, so the last of the 12 gets the gap and the circle.
    /// </summary>
    public override void Show(string handcards, string kou_cards)
    {
        Hide();
        if (string.IsNullOrEmpty(handcards))
        {
            return;
        }
        
        float x = 0;
        int count_koupai = 0;
        if (kou_cards != string.Empty)
        {
            count_koupai = kou_cards.Length / 2;        
        }
        x = direct * count_koupai * width;
        int count = handcards.Length / 2;
        int count_all = count_koupai + count;
        Debug.LogWarning("count:" + count);
        for (int i = 0; i < count; i++)
        {
            var ncard = GetCard();
            ncard.SetActive(true);
            ncard.name = i.ToString();
            ncard.GetComponent<UISprite>().spriteName = "m" + handcards.Substring(i * 2, 2);
            if (count_all == 14 && i == count - 1)
            {
                x += direct * 10;
                ncard.transform.Find("circle").gameObject.SetActive(true);
            }
            else
            {
                ncard.transform.Find("circle").gameObject.SetActive(false);
            }
            ncard.transform.localPosition = new Vector3(x, ncard.transform.localPosition.y, ncard.transform.localPosition.z);
            x += direct * width ;
        }
    }
}
