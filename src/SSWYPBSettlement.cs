/*
 * Fills the replay settlement panel for one finished hand. InitUi must run first: it finds the
 * labels, prefab templates and fan grids under the panel root and hides the optional parts.
 * SetSettlement then writes the winner and loser names, clones meld and hand tile items under
 * cardRoot, writes fan name and count pairs into one of three grids, and shows the total fan
 * count. Subclasses override InitUi to swap templates and SetSettlement to change the layout.
 * SetModi, if called before SetSettlement, changes how a self-draw is shown.
 */
using System.Collections.Generic;
using ElteNo.CBase;
using BririBex;
using UnityEngine;


/// <summary>
/// 回放结算界面类.
/// </summary>
public class SSWYPBSettlement
{
    #region 变量

    /// <summary>
    /// Panel root; every Find in InitUi searches from it, so the constructor must set it before
    /// InitUi runs.
    /// </summary>
    public GameObject _settlement;          // 结算界面.
    public GameObject loseObject;           // 输家item.
    public UILabel lbWinPlayer;             // 获胜者名称.
    public UILabel lbLostPlayer;            // 输家名称.
    public UILabel lbWinDescription;        // 文字提示（胡/自摸）.


    public Transform cardRoot;          // 牌的父物体.

    // 碰、杠、明杠、暗杠、弹、牌、番、和番数的预设体.
    public GameObject pengItem;         // 碰的预设体.
    public GameObject gangItem;     // 杠的预设体.  
    public GameObject cardItem;         // 牌的预设体.
    public GameObject angang_mcItem;        // 猛槽暗杠的预设体.
    public GameObject zaItem;           // 猛槽的弹的预设体.
    public Transform fanRoot_12;        // 番数的父物体.
    /// <summary>
    /// grid_15 and grid_18 are alternatives to grid_12, chosen in SetSettlement by how many fan
    /// entries there are.
    /// </summary>
    public Transform fanRoot_15;
    public Transform fanRoot_18;
    public GameObject fanItem;      // 番数的预设体.
    public GameObject zimo;             // 自摸标识.
    public UILabel lbFanCount;          // 番数.
    /// <summary>
    /// Grid picked by the current SetSettlement call; it is null until that call has run.
    /// </summary>
    public Transform _fanRoot;      // 父节点

    /// <summary>
    /// Compared with fixed ids in SetSettlement to decide how the fan string is split.
    /// </summary>
    public string _Gameid;
    #endregion

    /// <summary>
    /// Container for zimo and lbFanCount; InitUi hides it and SetSettlement shows it at the end.
    /// </summary>
    public GameObject sum;
    /// <summary>
    /// When true, a self-draw is shown like a normal win: no zimo marker and no doubled total.
    /// </summary>
    public bool _Modi;

    // 构造函数.
    public SSWYPBSettlement(GameObject settlement, string gameid)
    {
        _Gameid = gameid;
        _settlement = settlement;
        _Modi = false;
    }

    #region 私有方法
    // 对结算界面变量赋值.
    public virtual void InitUi()
    {
        // If a child path does not match the panel hierarchy, Find returns null and the
        // .gameObject or GetComponent call on it throws.
        this.loseObject = this._settlement.transform.Find("info/lose").gameObject;
        this.lbWinDescription = this._settlement.transform.Find("info/win/lbWinDescription").GetComponent<UILabel>();
        // Default caption; SetSettlement replaces it only for a self-draw.
        this.lbWinDescription.text = "胡牌者：";
        // 获胜者名称.
        this.lbWinPlayer = this._settlement.transform.Find("info/win/lbWin").GetComponent<UILabel>();
        // 输家名称.
        this.lbLostPlayer = this._settlement.transform.Find("info/lose/lbLose").GetComponent<UILabel>();
        // 牌的父物体.
        this.cardRoot = this._settlement.transform.Find("cards");
        // 需要克隆的预设物.
        this.cardItem = this._settlement.transform.Find("card").gameObject;
        this.pengItem = this._settlement.transform.Find("peng").gameObject;
        this.gangItem = this._settlement.transform.Find("gang").gameObject;
        this.angang_mcItem = this._settlement.transform.Find("angang").gameObject;
        // In the base panel, hand_type 3 melds use the peng template; SSWYPBSettlement_mc points
        // this at its own template.
        this.zaItem = this.pengItem;
        // 番数的父节点.
        this.fanRoot_12 = this._settlement.transform.Find("fans/grid_12");
        this.fanRoot_15 = this._settlement.transform.Find("fans/grid_15");
        this.fanRoot_18 = this._settlement.transform.Find("fans/grid_18");
        // 剩余的物体.
        this.fanRoot_12.gameObject.SetActive(false);
        this.fanRoot_15.gameObject.SetActive(false);
        this.fanRoot_18.gameObject.SetActive(false);
        this.fanItem = this._settlement.transform.Find("fans/item").gameObject;
        this.sum = _settlement.transform.Find("sum").gameObject;
        this.sum.SetActive(false);
        // zimo and lbFanCount are looked up under sum, so sum must be assigned first.
        this.zimo = sum.transform.Find("zimo").gameObject;
        this.zimo.SetActive(false);
        this.lbFanCount = sum.transform.Find("lbFanCount").gameObject.GetComponent<UILabel>();
    }


    /// <summary>
    /// Empty here; SSWYPBSettlement_tdh overrides it to keep head-image sources for each seat.
    /// </summary>
    public virtual void SetImage(string[] view_player_image)
    {

    }

    /// <summary>
    /// Affects only SetSettlement calls made after it.
    /// </summary>
    public void SetModi(bool modi)
    {
        _Modi = modi;
    }

    // 设置结算内容.
    public virtual void SetSettlement(int[] data, string[] exdata, string[] names, List<string>[] handcards,
        List<MjVideoShowHand>[] downcards, string[] koupai_cards, FrdGamePartVideoStep lastStep)
    {
        // exdata[0] is a tile sprite name that may be added to the hand; exdata[1] is the string
        // of fan name and count pairs.
        string[] fanData = exdata;
        // data[0] and data[1] are seat indexes for winner and loser, with -1 meaning none; they
        // index names, handcards and downcards.
        var winNo = data[0];
        var losPlayerNo = data[1];

        // With no winner and no loser, nothing is filled in and the panel stays as InitUi left it.
        if (losPlayerNo == -1 && winNo == -1)
        {
            return;
        }

        bool _is_win = false;
        // A winner with no loser is a self-draw: the loser row is hidden and the caption changes.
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

        // Without hand data no tiles are drawn, but the fan list and total are still filled in.
        if (handcards != null)
        {
            var hands = handcards[winNo];
            var downs = downcards[winNo];

            var cardItemWidth = 0;
            var downCardItemWidth = 0;
            var gang_itemw = 20;

            GameObject item = null;
            // Each meld is a cloned template placed left to right; every branch here uses width
            // 141 plus gap 20, so melds sit at x 0, 161, 322 and so on.
            for (int i = 0; i < downs.Count; i++)
            {
                var down = downs[i];
                // hand_type 2 or 4 uses a gang template, with is_hidden choosing the concealed
                // one; 3 uses zaItem; any other value uses the peng template.
                if (down.hand_type == 2 || down.hand_type == 4)
                {
                    cardItemWidth = 141;
                    if (down.is_hidden)
                    {
                        item = angang_mcItem;
                    }
                    else
                    {
                        item = gangItem;
                    }
                }
                else if (down.hand_type == 3)
                {
                    cardItemWidth = 141;
                    item = zaItem;
                }
                else
                {
                    cardItemWidth = 141;
                    item = pengItem;
                }

                // AddChild places a copy of the template under cardRoot; the copy is activated
                // next.
                var temp_down_go = NGUITools.AddChild(cardRoot.gameObject, item);
                temp_down_go.SetActive(true);
                temp_down_go.name = "down_" + i;
                SetDownCardData(temp_down_go, down.cards);
                temp_down_go.transform.localPosition = new Vector3(downCardItemWidth, temp_down_go.transform.localPosition.y, temp_down_go.transform.localPosition.z);
                downCardItemWidth += cardItemWidth + gang_itemw;
            }

            // Hand tiles start after the melds, with each meld counted as three 58-wide tiles: 2
            // melds gives 29 + 58 * 6 = 377.
            var cardItemWidth_angang = 0;
            if (downs.Count > 0)
            {
                cardItemWidth_angang = downs.Count * 3;
            }


            var tempHands = new List<string>();
            // A count that is 2 mod 3 already includes the winning tile; otherwise exdata[0] is
            // appended, e.g. 13 tiles (13 % 3 = 1) become 14.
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
                // Uses the caller's list itself; it is only read below.
                tempHands = hands;
            }

            var itemWidth = 58;          

            var tempCardItemWidth = 29 + itemWidth * cardItemWidth_angang;
            var itemPosX = 0;
            for (var i = 0; i < tempHands.Count; i++)
            {
                var go = NGUITools.AddChild(cardRoot.gameObject, cardItem);
                go.transform.localScale = Vector3.one * 0.75f;
                go.SetActive(true);
                go.name = "card_" + i;
                var sprite = go.GetComponent<UISprite>();
                sprite.spriteName = tempHands[i];
                // The last tile gets an extra gap of 20: with 14 tiles from x 29, tile 13 is at 29
                // + 58 * 12 = 725 and the last at 29 + 58 * 13 + 20 = 803.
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
      
        // hhmj and hxmj fan strings are split on commas; for the other listed ids, underscores are
        // first turned into commas so both separators work.
        if (_Gameid == "hhmj" || _Gameid == "hxmj")
        {
            parts = fanData[1].Split(',');
        }
        else if (_Gameid == "mcmj" || _Gameid == "ysmj" || _Gameid == "ndgmj" || _Gameid == "zjmj")
        {
            // Writes back into exdata[1], so the caller's array holds the converted string.
            fanData[1] = fanData[1].Replace("_", ",");
            parts = fanData[1].Split(',');
        }
        // Entries alternate name and count, so integer division gives the pair count: "A,2,B,3"
        // has 4 parts, so num is 2.
        var num = parts.Length / 2;

        // Up to 12 pairs use grid_12, 13 to 15 use grid_15, and more use grid_18.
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
            // Row i reads parts[2i] and parts[2i+1]; once i reaches the grid's child count, the
            // remaining pairs are not shown.
            if (i < _fanRoot.childCount)
            {
                _fanRoot.GetChild(i).transform.Find("lbFanName").GetComponent<UILabel>().text = parts[dataint];
                dataint++;
                _fanRoot.GetChild(i).transform.Find("lbFanCount").GetComponent<UILabel>().text = parts[dataint] + "番";
                dataint++;
                _fanRoot.GetChild(i).gameObject.SetActive(true);
            }
        }


        // 胡牌总番数.  
        sum.SetActive(true);

        if (_is_win)
        {
            zimo.SetActive(true);
        }

        // The total is data[13], written only when data has more than 13 elements; a self-draw not
        // cancelled by _Modi shows it doubled, e.g. 8 becomes "16".
        if (data.Length > 13)
        {
            if (_is_win)
            {
                lbFanCount.text = (data[13] * 2).ToString();
            }
            else
            {
                lbFanCount.text = data[13].ToString();
            }
        }
    }

    /// <summary>
    /// The template needs a child named "0", "1", and so on for each entry in datas, each holding a
    /// UISprite.
    /// </summary>
    public virtual void SetDownCardData(GameObject card, string[] datas)
    {
        for (int i = 0; i < datas.Length; i++)
        {
            card.transform.Find(i.ToString()).GetComponent<UISprite>().spriteName = datas[i];
        }
    }

    #endregion

    #region 外部使用方法

    //- 显示结算界面.
    public void Show()
    {
        // Show and Hide only switch the root on or off; the cloned tiles and label texts are left
        // as they are.
        _settlement.SetActive(true);
    }
    //- 隐藏结算界面.
    public void Hide()
    {
        _settlement.SetActive(false);
    }

    #endregion
}
