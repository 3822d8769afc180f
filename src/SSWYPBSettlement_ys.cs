/*
 * Settlement panel with its own total container and extra meld and koupai templates. InitUi must
 * run first: it calls the base InitUi, then points sum, zimo and lbFanCount at the sum_ys node.
 * SetSettlement follows the base flow with these differences: it builds the winner's hand with
 * FrdGameRecTools.GetMjHandCards and lastStep's koupai cards, and it chooses templates and widths
 * per hand_type. It also converts fan separators for every game id, draws a row of koupai tiles
 * from two-character codes, and reads the total from data[14].
 */
using System.Collections.Generic;
using UnityEngine;
using BririBex;
using ElteNo.CBase;
/// <summary>
/// 回放结算界面类.
/// </summary>
public class SSWYPBSettlement_ys : SSWYPBSettlement
{
    private GameObject mofu_ankanItem;    //摸伏暗杠的预设体.
    private GameObject mofu_shunziItem;          //摸伏顺子的预设体.
    private GameObject bian_ysItem;   //鞭的预设体.
    private GameObject zuan_ysItem;   //钻的预设体.
    private GameObject angang_ysItem;   //烟台麻将暗杠的预设体.
    /// <summary>
    /// Template copied once for each koupai tile; the copies go under koupai_Point, inside the
    /// koupai_root section.
    /// </summary>
    private GameObject koupai_card;
    private GameObject koupai_root;
    private Transform koupai_Point;
    public SSWYPBSettlement_ys(GameObject settlement, string gameid) : base(settlement, gameid)
    {

    }
    // 对结算界面变量赋值.
    public override void InitUi()
    {
        base.InitUi();
        // Replaces the base sum, zimo and lbFanCount; the base sum node stays hidden because the
        // base InitUi turned it off.
        sum = _settlement.transform.Find("sum_ys").gameObject;
        sum.SetActive(false);
        zimo = sum.transform.Find("zimo").gameObject;
        zimo.SetActive(false);
        lbFanCount = sum.transform.Find("lbFanCount").gameObject.GetComponent<UILabel>();
        mofu_ankanItem = _settlement.transform.Find("mofu_ankuan_ys").gameObject;
        mofu_shunziItem = _settlement.transform.Find("mofu_shunzi_ys").gameObject;
        bian_ysItem = _settlement.transform.Find("bian_ys").gameObject;
        zuan_ysItem = _settlement.transform.Find("zuan_ys").gameObject;
        angang_ysItem = _settlement.transform.Find("angang_ys").gameObject;
        koupai_card = _settlement.transform.Find("koupai_card").gameObject;
        koupai_root = _settlement.transform.Find("koupai_ys").gameObject;
        koupai_Point = _settlement.transform.Find("koupai_ys/koupai_point");
    }


    // 设置结算内容.

    public override void SetSettlement(int[] data, string[] exdata, string[] names, List<string>[] handcards, List<MjVideoShowHand>[] downcards, string[] koupai_cards,FrdGamePartVideoStep lastStep)
    {

        string[] fanData = exdata;
        var winNo = data[0];
        var losPlayerNo = data[1];

        // With no winner and no loser, nothing is filled in, including the koupai row.
        if (losPlayerNo == -1 && winNo == -1)
        {
            return;
        }

        bool _is_win = false;
        // A winner with no loser is a self-draw, unless _Modi is set, as in the base class.
        if (losPlayerNo == -1)
        {
            _is_win = true;
            if (_Modi)
                _is_win = false;
            loseObject.SetActive(false);
            lbWinDescription.text = "自摸者：";
        }
        else
        {
            lbLostPlayer.text = names[losPlayerNo];
        }

        lbWinPlayer.text = names[winNo];

        // When hand data is given, lastStep must be non-null, because its koupai_cards entry for
        // the winner goes to GetMjHandCards with the hand.
        if (handcards != null)
        {
            // 根据打出的牌往上加牌
            var hands = FrdGameRecTools.GetMjHandCards(handcards[winNo], lastStep.koupai_cards[winNo]);
            var downs = downcards[winNo];

            var cardItemWidth = 0;
            var downCardItemWidth = 0;
            var gang_itemw = 20;

            GameObject item = null;
            for (int i = 0; i < downs.Count; i++)
            {
                var down = downs[i];
                // hand_type 2 is narrower (105) and uses angang_ys when hidden; 4 uses the mofu
                // templates at 141; 5 uses zuan_ys; any other value uses peng. Example: a type 2
                // meld followed by a peng puts the peng at x 105 + 20 = 125.
                if (down.hand_type == 2)
                {
                    cardItemWidth = 105;
                    if (down.is_hidden)
                    {
                        item = angang_ysItem;
                    }
                    else
                    {
                        item = gangItem;
                    }
                }
                else if (down.hand_type == 4)
                {
                    cardItemWidth = 141;
                    item = gangItem;
					if (down.is_hidden)
                    {
                        item = mofu_ankanItem;
                    }
                    else
                    {
                        item = mofu_shunziItem;
                    }
                }
                else if (down.hand_type == 5)
                {
                    cardItemWidth = 141;
                    item = zuan_ysItem;
                }
                else
                {
                    cardItemWidth = 141;
                    item = pengItem;
                }

                var temp_down_go = NGUITools.AddChild(cardRoot.gameObject, item);
                temp_down_go.SetActive(true);
                temp_down_go.name = "down_" + i;
                // Fills the tile sprites by child index, like SetDownCardData.
                SetDownCardData_ys(temp_down_go, down.cards, down.koucard_state);

                temp_down_go.transform.localPosition = new Vector3(downCardItemWidth, temp_down_go.transform.localPosition.y, temp_down_go.transform.localPosition.z);
                downCardItemWidth += cardItemWidth + gang_itemw;
            }

            var cardItemWidth_angang = 0;
            var cardItemWidth_mofu = 0;
            if (downs.Count > 0)
            {
                // Each meld counts as three hand tiles for the start offset.
                cardItemWidth_angang = downs.Count * 3;
            }

            var tempHands = new List<string>();
            // Same rule as the base: a hand count that is not 2 mod 3 gets exdata[0] appended as
            // its last tile.
            if (hands.Count % 3 != 2)
            {
                for (int i = 0; i < hands.Count; i++)
                {
                    tempHands.Add(hands[i]);
                }

                tempHands.Add(fanData[0]);
            }
            else
            {
                tempHands = hands;
            }

            var itemWidth = 58;
            var neganghuawidth = 76;

            // Hand tiles start at 29 + 58 per counted tile: one meld gives 29 + 58 * 3 = 203.
            var tempCardItemWidth = 29 + itemWidth * cardItemWidth_angang + cardItemWidth_mofu * neganghuawidth;
            var itemPosX = 0;
            for (var i = 0; i < tempHands.Count; i++)
            {
                var go = NGUITools.AddChild(cardRoot.gameObject, cardItem);
                go.transform.localScale = Vector3.one * 0.75f;
                go.SetActive(true);
                go.name = "card_" + i;
                var sprite = go.GetComponent<UISprite>();
                sprite.spriteName = tempHands[i];
                // The last tile gets an extra gap of 20, as in the base layout.
                if (i == tempHands.Count - 1)
                {
                    tempCardItemWidth += 20;
                }

                go.transform.localPosition = new Vector3(tempCardItemWidth, go.transform.localPosition.y,
                    go.transform.localPosition.z);
                tempCardItemWidth += itemWidth;
                itemPosX++;
            }
        }

        string[] parts = null;
        // Underscores are turned into commas for every game id, and exdata[1] is changed in place.
        fanData[1] = fanData[1].Replace("_", ",");
        parts = fanData[1].Split(',');

        // Pairs of name and count; an odd trailing part is dropped by the integer division.
        var num = parts.Length / 2;

        // Grid choice by pair count is the same as the base: 12 or fewer, 13 to 15, or more than
        // 15.
        if (num <= 12)
            _fanRoot = fanRoot_12;
        else if (num > 12 && num <= 15)
            _fanRoot = fanRoot_15;
        else if (num > 15)
            _fanRoot = fanRoot_18;

        int dataint = 0;
        _fanRoot.gameObject.SetActive(true);
        for (int i = 0; i < num; i++)
        {
            // Pairs beyond the chosen grid's child count are not shown.
            if (i < _fanRoot.childCount)
            {
                _fanRoot.GetChild(i).transform.Find("lbFanName").GetComponent<UILabel>().text = parts[dataint];
                dataint++;
                _fanRoot.GetChild(i).transform.Find("lbFanCount").GetComponent<UILabel>().text = parts[dataint] + "番";
                dataint++;
                _fanRoot.GetChild(i).gameObject.SetActive(true);
            }
        }

        // The koupai caption is hidden first and turned on again only if at least one koupai tile
        // is drawn.
        _settlement.transform.Find("koupai_ys/koupai_text").gameObject.SetActive(false);
        // 设置扣牌
        if (koupai_cards != null)
        {
            koupai_root.gameObject.SetActive(true);
            var koupai_cardw = 0;
            var koupai_cardh = 38;
            var koupai_cardstr = string.Empty;
            // The winner's entry is a string of two-character tile codes; each pair becomes one
            // sprite name.
            koupai_cardstr = koupai_cards[winNo];
            if (koupai_cardstr != string.Empty)
            {
                // Example: 6 characters give 3 tiles at x 0, 38 and 76; an odd last character is
                // dropped.
                var koupai_cardnum = koupai_cardstr.Length / 2;
                if (koupai_cardnum > 0)
                {
                    _settlement.transform.Find("koupai_ys/koupai_text").gameObject.SetActive(true);
                }
				for (var i = 0; i < koupai_cardnum; i++){
					var koupai_go = NGUITools.AddChild(koupai_Point.gameObject, koupai_card);
					koupai_go.SetActive(true);
					koupai_go.name = i.ToString();
					var koupai_speed = koupai_cardstr.Substring(i * 2, 2);
					koupai_go.GetComponent<UISprite>().spriteName = koupai_speed;
					var koupai_bg = koupai_go.transform.Find("bg").GetComponent<UISprite>();
					// Each tile's background is tinted with MahjongPlayBackView.KouCardSgCoLor.
					koupai_bg.color = MahjongPlayBackView.KouCardSgCoLor;
					// Koupai tiles are drawn at 0.45 scale, with a step of 38 between them.
					koupai_go.transform.localScale = new Vector3(0.45f,0.45f,1);
					koupai_go.transform.localPosition = new Vector3(koupai_cardw,koupai_go.transform.localPosition.y,koupai_go.transform.localPosition.z);
					koupai_cardw = koupai_cardw + koupai_cardh;
				}
            }
        }

        // 胡牌总番数.   	    
        sum.SetActive(true);

        if (_is_win)
        {
            zimo.SetActive(true);
        }

        // The total is data[14], written only when data has more than 14 elements; a self-draw not
        // cancelled by _Modi doubles it, e.g. 5 becomes "10".
        if (data.Length > 14)
        {
            if (_is_win)
            {
                lbFanCount.text = (data[14] * 2).ToString();
            }
            else
            {
                lbFanCount.text = data[14].ToString();
            }
        }
    }

    /// <summary>
    /// Sets the sprite of child "0", "1", and so on from datas; the template needs a child for each
    /// entry.
    /// </summary>
    public void SetDownCardData_ys(GameObject card, string[] datas,int[] koucard_state)
    {
        for (int i = 0; i < datas.Length; i++)
        {
            card.transform.Find(i.ToString()).GetComponent<UISprite>().spriteName = datas[i];
        }       
    }
}
