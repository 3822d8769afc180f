/*
 * A variant of the meld layout for one game. It swaps in its own za, kong, concealed kong, bian
 * and zuan templates; the kong-za templates stay as the base assigned them. Zuan and bian groups
 * take the full width of 100 instead of 64. A bian group is drawn reversed when its first tile
 * contains "6". When action 6 lands on the highlighted group, Show rebuilds that same reversed
 * order and hands it to Makecirle_bian, which restyles matching tiles and moves the circle; for
 * other actions the circle is simply shown.
 */
using UnityEngine;
using System.Collections.Generic;
using ElteNo.CBase;

/// <summary>
/// 成语麻将  key- hand_type1碰，2杠 3 轧 4杠轧 5钻 6扁
/// </summary>
public class SSWYPBDowncard_mc : SSWYPBDowncard
{
    public SSWYPBDowncard_mc(GameObject root, int seat)
        : base(root, seat)
    { 
        // The base constructor has already filled every template, so only these five are
        // overridden.
        _za = BririBex.MahjongPlayBackView.za_mc_gItem;
        _gang = BririBex.MahjongPlayBackView.gang_mc_Item;
        _angang = BririBex.MahjongPlayBackView.angan_mc_gItem;
        _bian = BririBex.MahjongPlayBackView.bian_mc_Item;
        _zuan = BririBex.MahjongPlayBackView.zuan_mc_Item;
    }

    /// <summary>
    /// //初始化下方的吃碰杠等牌
    /// </summary>
    public override void Show(ElteNo.CBase.FrdGamePartVideoStep step)
    {

        tempStep = step;
        Hide();

        if (step == null)
            return;
        if (step.showhand_cards == null)
            return;
        if (step.showhand_cards.Length == 0)
            return;

        List<ElteNo.CBase.MjVideoShowHand> fouls = step.showhand_cards[site];
        // Same placement rules as the base Show. Only the widths for types 5 and 6 differ.
        float beginPos = 0;

        for (int i = 0; i < fouls.Count; i++)
        {
            GameObject foul = GetCardObject(fouls[i]);
            foul.SetActive(true);

            //如果是扁的圈圈特殊处理 如果是杠潜伏牌的第一张
            GameObject circle = foul.transform.Find("circle").gameObject;
            circle.SetActive(false);

            //如果是卡张，圈圈特殊处理
            if (i == step.cur_showhand_index && step.cur_play_site == site && step.cur_action >= 1 && step.cur_action <= 6)
            {
                // Action 6 gets a per-tile highlight instead of the whole-group circle.
                if (step.cur_action == 6)
                {
                    // The reversal must match GetCardObject's case 6, so that newcards[i] lines up
                    // with tile child i. For example, [x, y, z] with x containing "6" becomes [z,
                    // y, x].
                    string temp = fouls[i].cards[0];
                    string[] newcards = new string[3];
                    if (temp.Contains("6"))
                    {
                        newcards[0] = fouls[i].cards[2];
                        newcards[1] = fouls[i].cards[1];
                        newcards[2] = fouls[i].cards[0];
                    }
                    else
                    {
                        newcards = fouls[i].cards;
                    }
                    // This call shows the circle itself only if some tile equals step.cur_card.
                    Makecirle_bian(foul, circle, newcards, step);
                }
                else
                {
                    circle.SetActive(true);
                }
            }
            //处理反方向
            if (direct < 0 && i != 0)
            {

                switch (fouls[i].hand_type)
                {
                    case 1:
                    case 3:
                        beginPos += (100 + distance) * direct;
                        break;
                    case 2:
                        beginPos += (76 + distance) * direct;
                        break;
                    case 4:
                        beginPos += (73 + distance) * direct;
                        break;
                    case 5:
                    case 6:
                        // 100 here against 64 in the base, which suits the wider zuan and bian
                        // templates of this variant.
                        beginPos += (100 + distance) * direct;
                        break;
                }
            }
            foul.transform.localPosition = new Vector3(beginPos, 0, 0);

            if (direct > 0)//正方向
            {
                switch (fouls[i].hand_type)
                {
                    case 1:
                    case 3:
                        beginPos += 100 + distance;
                        break;
                    case 2:
                        beginPos += 76 + distance;
                        break;
                    case 4:
                        beginPos += 73 + distance;
                        break;
                    case 5:
                    case 6:
                        beginPos += 100 + distance;
                        break;
                }
            }
        }
    }

    /// <summary>
    /// 获取吃碰杠等是一个预制体
    /// </summary>
    /// <param name="showhand"></param>
    /// <returns></returns>
    public override GameObject GetCardObject(ElteNo.CBase.MjVideoShowHand showhand)
    {
        GameObject gameObject = null;

        switch (showhand.hand_type)
        {
            case 1://碰
                gameObject = GetCard();
                SetCard(gameObject, showhand.cards);
                break;
            case 2://杠
                if (showhand.is_hidden)//暗杠
                    gameObject = GetCard(angangs, _angang);
                else
                    gameObject = GetCard(gangs, _gang);
                SetCard(gameObject, showhand.cards);
                break;
            case 3://简牌碰轧 有些是特别的，特别处理
                gameObject = GetCard(zas, _za);
                SetCard(gameObject, showhand.cards);
                break;
            case 4://杠轧
                if (showhand.is_hidden)
                    gameObject = GetCard(angangzas, _angangza);
                else
                    gameObject = GetCard(gangzas, _gangza);
                SetCard(gameObject, showhand.cards);
                break;
            case 5://钻
                gameObject = GetCard(zuans, _zuan);
                SetCard(gameObject, showhand.cards);
                break;
            case 6://扁
                // Unlike the base, which rotates the tiles, this variant reverses them. The
                // reversal needs at least three entries in cards.
                gameObject = GetCard(bians, _bian);
                string temp = showhand.cards[0];
                string[] newcards = new string[3];
                if (temp.Contains("6"))
                {
                    newcards[0] = showhand.cards[2];
                    newcards[1] = showhand.cards[1];
                    newcards[2] = showhand.cards[0];
                }
                else
                {
                    newcards = showhand.cards;
                }
                SetCard(gameObject, newcards);
                break;
        }

        Transform from = gameObject.transform.Find("mark");
        if (showhand.hand_type >= 1 && showhand.hand_type <= 4)
        {
            if (from != null && showhand.from_site != -1)
            {
                from.gameObject.SetActive(true);
                Quaternion tempqua = from.transform.localRotation;
                tempqua.eulerAngles = new Vector3(0, 0, angles[site][showhand.from_site]);
                from.transform.localRotation = tempqua;
            }
        }
        else
        {
            if (from != null)
            {
                from.gameObject.SetActive(false);
            }
        }

        return gameObject;
    }

    /// <summary>
    /// 创建指定牌的选框
    /// </summary>
    /// <param name="target">物品名 顺子.......</param>
    /// <param name="circle">圈圈</param>
    /// <param name="cards">物品牌</param>
    /// <param name="step"></param>
    public void Makecirle_bian(GameObject target, GameObject circle, string[] cards, FrdGamePartVideoStep step)
    {
        // Pairs each tile child i with cards[i]. It acts only on children whose sprite name was
        // set to that card.
        for (int i = 0; i < cards.Length; i++)
        {
            //变牌效果
            UISprite Zcard = target.transform.Find(i.ToString()).GetComponent<UISprite>();
            // Each tile whose sprite matches gets the bg sprite 底板 in place of its tinted
            // background.
            if (Zcard.spriteName == "s" + cards[i])
            {
                Transform Zcardbg = target.transform.Find(i.ToString() + "/bg").transform;
                UISprite bg = Zcardbg.GetComponent<UISprite>();
                bg.spriteName = "底板";
            }
            //杠类的，花色相同才展示圈圈
            if (cards[i] == step.cur_card && Zcard.spriteName == "s" + cards[i])
            {
                circle.transform.localPosition = new Vector3(target.transform.
                    Find(i.ToString()).localPosition.x, target.transform.Find(i.ToString()).
                    localPosition.y, target.transform.Find(i.ToString()).
                    localPosition.z);
                Quaternion temp = target.transform.Find(i.ToString()).transform.localRotation;
                circle.transform.localRotation = temp;
                circle.SetActive(true);
                Transform Qcardbg = target.transform.Find(i.ToString() + "/bg").transform;
                UISprite Qbg = Qcardbg.GetComponent<UISprite>();
                Qbg.spriteName = "背面";
            }
        }
    }
}
