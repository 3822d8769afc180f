/*
 * A variant of the meld layout whose switches cover only hand types 1 (pong), 2 (kong) and 3, with
 * layout widths only for those types. Show sends each group through a two-argument GetCardObject
 * that also sees the step. For the highlighted group it calls Makecirle with blast set for actions
 * 1 and 2, which puts the circle on the last tile. Other actions put the circle on the tile equal
 * to cur_card. Type 3 uses the pong template and first moves cur_card into the middle position. An
 * added kong (is_jiagang) hides the source mark.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// 推倒胡 key- hand_type1碰，2杠 3 轧 
/// </summary>
public class SSWYPBDowncard_tdh : SSWYPBDowncard
{
    public SSWYPBDowncard_tdh(GameObject root, int seat)
        : base(root, seat)
    { }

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
        float beginPos = 0;
        for (int i = 0; i < fouls.Count; i++)
        {
            // This calls the two-argument overload, which needs the step for type 3. It does not
            // call the virtual single-argument override.
            GameObject foul = GetCardObject(fouls[i],step);
            foul.SetActive(true);

            GameObject circle = foul.transform.Find("circle").gameObject;
            circle.SetActive(false);

            //如果是特别的，圈圈也特别处理
            if (i == step.cur_showhand_index && step.cur_play_site == site && step.cur_action >= 1 && step.cur_action <= 6)
            {
                // Actions 1 and 2 mark the last tile. Other actions search the group for cur_card.
                if (step.cur_action == 2 || step.cur_action == 1)
                {
                    Makecirle(foul, circle, fouls[i].cards, step, true);
                }
                else
                {
                    Makecirle(foul, circle, fouls[i].cards, step, false);
                }
            }
            //处理反方向
            if (direct < 0 && i != 0)
            {

                // Only types 1, 2 and 3 move the cursor here.
                switch (fouls[i].hand_type)
                {
                    case 1:
                    case 3:
                        beginPos += (100 + distance) * direct;
                        break;
                    case 2:
                        beginPos += (76 + distance) * direct;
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
                }
            }
        }
    }

    /// <summary>
    /// 获取吃碰杠等是一个预制体
    /// </summary>
    /// <param name="showhand"></param>
    /// <returns></returns>
    public GameObject GetCardObject(ElteNo.CBase.MjVideoShowHand showhand, ElteNo.CBase.FrdGamePartVideoStep step)
    {
        GameObject gameObject = null;

        switch (showhand.hand_type)
        {
            case 1://碰
                gameObject = GetCard();
                SetCard(gameObject, showhand.cards);
                break;
            case 3://简牌碰轧 有些是特别的，特别处理
                // Type 3 reuses the pong template rather than the za pool.
                gameObject = GetCard();
                string temp = showhand.cards[0];
                string[] newcards = new string[3];
                // newcards refers to the same array as showhand.cards, so the swaps below reorder
                // the step's recorded data in place, and SetCard then draws that order.
                newcards = showhand.cards;
                for (int i = 0; i < newcards.Length; i++)
                {
                    // Moves cur_card into index 1. For example, [a, b, c] with cur_card c swaps
                    // indexes 2 and 1, giving [a, c, b].
                    if (newcards[i] == step.cur_card && i != 1)
                    {
                        temp = newcards[1];
                        newcards[1] = newcards[i];
                        newcards[i] = temp;
                    }
                }
                SetCard(gameObject, showhand.cards);
                break;
            case 2://杠
                if (showhand.is_hidden)//暗杠
                    gameObject = GetCard(angangs, _angang);
                else
                    gameObject = GetCard(gangs, _gang);
                SetCard(gameObject, showhand.cards);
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
            //加杠
            if (showhand.hand_type == 2 && showhand.is_jiagang)
            {
                from.gameObject.SetActive(false);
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
}
