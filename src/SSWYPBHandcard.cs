/*
 * Lays out one seat's concealed hand as a row of pooled sprites, each named m plus its card code
 * and spaced width apart in the seat's direction. Both Show overloads hide the row first. The
 * string overload reads two-character codes from position 0. The step overload reads this seat's
 * list and starts after the space taken by the shown melds.
 */
using System.Collections.Generic;
using UnityEngine;
using ElteNo.CBase;

public class SSWYPBHandcard:SSWYPBRefreshCard
{
    public int width;
    public int direct;
    /// <summary>
    /// Seat 2 lays out in the negative direction (direct -1); the other seats go positive. Spacing
    /// is 39 units.
    /// </summary>
    public SSWYPBHandcard(GameObject root, GameObject target, int seat)
    {
        direct = 1;
        itemRoot = root;
        item = target;
        site = seat;
        width = 39;
        if(site == 2)
        {
            direct = -1;
        }
    }

    /// <summary>
    /// kou_cards is not read here. When the hand holds exactly 14 cards, the last one is set 10
    /// units further out and circled.
    /// </summary>
    public virtual void Show(string handcards, string kou_cards)
    {
        Hide();
        if (string.IsNullOrEmpty(handcards))
        {
            return;
        }
        float x = 0;
        int count = handcards.Length / 2;
        Debug.LogWarning("count:" + count);
        for (int i = 0; i < count; i++)
        {
            var ncard = GetCard();
            ncard.SetActive(true);
            ncard.name = i.ToString();
            ncard.GetComponent<UISprite>().spriteName = "m" + handcards.Substring(i * 2, 2);
            if (count == 14 && i == count - 1)
            {
                x += direct * 10;
                ncard.transform.Find("circle").gameObject.SetActive(true);
            }
            else
            {
                ncard.transform.Find("circle").gameObject.SetActive(false);
            }
            ncard.transform.localPosition = new Vector3(x, ncard.transform.localPosition.y, ncard.transform.localPosition.z);
            x += direct * width;
        }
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
        if (showhand != null && showhand.Count > 0)
        {
            showhandnum = showhand.Count;
        }

        // A count of 2 modulo 3 (2, 5, 8, 11, 14) gives the last card an extra 10-unit gap.
        var islast = handcards.Count % 3 == 2 ? true : false;

        // Each shown meld reserves three card widths. For example, two melds at width 39 start the
        // hand at 234, or -234 for seat 2.
        float x = direct * showhandnum * 3 * width;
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
                // The card after the gap is circled only when this seat is acting and cur_action
                // is 10 or 7.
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
            x += direct * width;
        }
    }
}
