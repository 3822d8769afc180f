/*
 * Lays out one seat's discards from a step as a grid of pooled sprites, two characters per card,
 * decoded the same way as the kou cards. Cards are 26 units apart and wrap to a new row 35 units
 * down after every cell cards. Seat 2 mirrors both axes.
 */
using System;
using UnityEngine;
using ElteNo.CBase;

public class SSWYPBPlaycard : SSWYPBRefreshCard
{
    private int width = 26;
    private int directX = 1;
    private int directY = 1;
    private int cell = 9;

    /// <summary>
    /// Seats 0 and 2 wrap after 14 cards; the others wrap after 9.
    /// </summary>
    public SSWYPBPlaycard(GameObject root,GameObject target ,int seat)
    {
        site = seat;
        itemRoot = root;
        item = target;
        if(site == 2)
        {
            directX = -1;
            directY = -1;
        }
        if(site==0 || site == 2)
        {
            cell = 14;
        }
    }

    public override void Show(FrdGamePartVideoStep step)
    {
        Hide();
        if (step == null)
        {
            return;
        }
        if (step.putout_cards == null)
        {
            return;
        }
        if (step.putout_cards.Length == 0)
        {
            return;
        }
        var card = step.putout_cards[site];
        int count = card.Length / 2;
        float x = 0;
        float y = 0;
        for (int i = 0; i < count; i++)
        {
            var ncard = GetCard();
            ncard.SetActive(true);
            ncard.name = i.ToString();           
            string _card = card.Substring(i * 2, 2);
            char Tempcard = _card[0];
            var color = Convert.ToInt32(Tempcard.ToString());
            UISprite card_name = ncard.GetComponent<UISprite>();
            UISprite card_name_bg = ncard.transform.Find("bg").GetComponent<UISprite>();
            // A leading digit of 5 or more is reduced by 5 and dimmed. Unlike the kou cards, the
            // face and the background get the same color here.
            if (color >= 5)
            {
                _card = (color - 5) + _card[1].ToString();
               Color cw;
                ColorUtility.TryParseHtmlString("#B1A192", out cw);
                cw.a = 0.7843f;
                card_name.color = cw;
                card_name_bg.color = cw;
            }
            else
            {
                Color cw;
                ColorUtility.TryParseHtmlString("#B1A192", out cw);

                card_name.color = cw;
                card_name_bg.color = cw;  
            }
            card_name.spriteName = "s" + _card;
            // The row wraps before the card is placed. With cell 9, card 9 starts row two at y -35
            // and card 18 starts row three at y -70; seat 2 uses +35 and +70.
            if (i != 0 && i % cell == 0)
            {
                y -= directY * 35;
                x = 0;
            }
            ncard.transform.localPosition = new Vector3(x, y, ncard.transform.localPosition.z);
            x += directX * width ;
        }
    }
}
