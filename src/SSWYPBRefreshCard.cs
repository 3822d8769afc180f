/*
 * Base for the card views. It keeps two pools of card objects, one for regular cards and one for
 * kou cards, and hands them out through GetCard, reusing inactive ones. Hide deactivates both
 * pools so the next Show can reuse them; Show(step) is empty here.
 */
using ElteNo.CBase;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 刷新牌的接口
/// </summary>
public class SSWYPBRefreshCard
{
    protected int site;

    protected GameObject itemRoot;

    protected GameObject item;

    protected GameObject item_koupai;

    protected List<GameObject> cards;

    protected List<GameObject> cards_koupai;

    public SSWYPBRefreshCard()
    {
        cards = new List<GameObject>();
        cards_koupai = new List<GameObject>();
    }

    public GameObject GetCard()
    {
        return GetCard(cards, item);
    }

    public GameObject GetCard_kou()
    {
        return GetCard(cards_koupai, item_koupai);
    }

    /// <summary>
    /// Returns the first inactive object in list, or instantiates temp under itemRoot and adds it
    /// when none is free; for example, with three cards of which only the second is inactive, the
    /// second is returned. A reused object is returned still inactive. itemRoot and the template
    /// must be set before the call.
    /// </summary>
    public GameObject GetCard(List<GameObject> list, GameObject temp)
    {
        GameObject card = null;
        if (list.Count == 0)
        {
            card = NGUITools.AddChild(itemRoot, temp);
            list.Add(card);
            return card;
        }
        else
        {
            for (int i = 0; i < list.Count; i++)
            {
                if (!list[i].activeSelf)
                {
                    return list[i];
                }
            }
            card = NGUITools.AddChild(itemRoot, temp);
            list.Add(card);
            return card;
        }
    }

    public virtual void Show(FrdGamePartVideoStep step)
    {
    }

    public virtual void Hide()
    {
        Hide(cards);
        Hide(cards_koupai);
    }

    protected void Hide(List<GameObject> list)
    {
        for (int i = 0; i < list.Count; i++)
        {
            list[i].SetActive(false);
        }
    }
}
