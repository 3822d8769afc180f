/*
 * Fills the replay settlement panel for the winning seat. SetSettlement names the winner and loser
 * and lays out the winner's meld groups, then the hand cards, in one row under cardRoot. It then
 * lists fan name/count pairs in a panel chosen by their number and shows the total.
 * SetDownCardData writes a group's card names into its children "0"–"2" in the order each type
 * needs. InitUi adds zaItem after the base setup.
 */
using ElteNo.CBase;
using BririBex;
using System;
using System.Collections.Generic;
using UnityEngine;

public class SSWYPBSettlement_ndg : SSWYPBSettlement
{
	public SSWYPBSettlement_ndg(GameObject settlement, string gameid) : base(settlement, gameid)
	{
	}

	public override void InitUi()
	{
		base.InitUi();
		this.zaItem = this._settlement.transform.Find("za").gameObject;
	}

	public override void SetSettlement(int[] data, string[] exdata, string[] names, List<string>[] handcards, List<MjVideoShowHand>[] downcards, string[] koupai_cards, FrdGamePartVideoStep lastStep)
	{
		string[] array = exdata;
		// data[0] is the winning seat and data[1] the losing one, both used as indexes into names,
		// handcards and downcards. When both are -1, nothing is shown.
		int num = data[0];
		int num2 = data[1];
		if (num2 == -1 && num == -1)
		{
			return;
		}
		bool flag = false;
		// A loser of -1 means self-draw: the loss row is hidden. flag, which later shows zimo and
		// doubles the total, is false when _Modi is set.
		if (num2 == -1)
		{
			flag = true;
			if (this._Modi)
			{
				flag = false;
			}
			this.loseObject.SetActive(false);
			this.lbWinDescription.text = "自摸者：";
		}
		else
		{
			this.lbLostPlayer.text = names[num2];
		}
		this.lbWinPlayer.text = names[num];
		if (handcards != null)
		{
			List<string> list = handcards[num];
			List<MjVideoShowHand> list2 = downcards[num];
			int num3 = 0;
			int num4 = 0;
			int num5 = 20;
			GameObject original = null;
			// Every type is given width 141, so groups sit at x = i × (141 + 20), and three groups
			// land at 0, 161 and 322.
			for (int i = 0; i < list2.Count; i++)
			{
				MjVideoShowHand mjVideoShowHand = list2[i];
				if (mjVideoShowHand.hand_type == 2 || mjVideoShowHand.hand_type == 4)
				{
					num3 = 141;
					if (mjVideoShowHand.is_hidden)
					{
						original = this.angang_mcItem;
					}
					else
					{
						original = this.gangItem;
					}
				}
				else if (mjVideoShowHand.hand_type == 3 || mjVideoShowHand.hand_type == 5 || mjVideoShowHand.hand_type == 6)
				{
					num3 = 141;
					original = this.zaItem;
				}
				else
				{
					num3 = 141;
					original = this.pengItem;
				}
				GameObject gameObject = NGUITools.AddChild(this.cardRoot.gameObject, original);
				gameObject.SetActive(true);
				gameObject.name = "down_" + i;
				this.SetDownCardData(gameObject, mjVideoShowHand.cards, mjVideoShowHand);
				Transform transform = gameObject.transform;
				float x = num4;
				Vector3 localPosition = gameObject.transform.localPosition;
				float y = localPosition.y;
				Vector3 localPosition2 = gameObject.transform.localPosition;
				transform.localPosition = new Vector3(x, y, localPosition2.z);
				num4 += num3 + num5;
			}
			int num6 = 0;
			if (list2.Count > 0)
			{
				// Hand cards start after three 58-unit slots per group, so two groups give 29 + 58
				// × 6 = 377.
				num6 = list2.Count * 3;
			}
			List<string> list3 = new List<string>();
			// A hand whose count is not 2 mod 3 gets exdata[0] appended as its last card, so 13
			// cards become 14. Otherwise the list itself is used.
			if (list.Count % 3 != 2)
			{
				for (int j = 0; j < list.Count; j++)
				{
					list3.Add(list[j]);
				}
				list3.Add(array[0]);
			}
			else
			{
				list3 = list;
			}
			int num7 = 58;
			int num8 = 29 + num7 * num6;
			for (int k = 0; k < list3.Count; k++)
			{
				GameObject gameObject2 = NGUITools.AddChild(this.cardRoot.gameObject, this.cardItem);
				gameObject2.transform.localScale = Vector3.one * 0.75f;
				gameObject2.SetActive(true);
				gameObject2.name = "card_" + k;
				gameObject2.GetComponent<UISprite>().spriteName = list3[k];
				if (k == list3.Count - 1)
				{
					num8 += 20;
				}
				Transform transform2 = gameObject2.transform;
				float x2 = num8;
				Vector3 localPosition3 = gameObject2.transform.localPosition;
				float y2 = localPosition3.y;
				Vector3 localPosition4 = gameObject2.transform.localPosition;
				transform2.localPosition = new Vector3(x2, y2, localPosition4.z);
				num8 += num7;
			}
		}
		string[] array2 = null;
		// array is exdata itself, so this rewrite of exdata[1] is visible to the caller. Both '_'
		// and ',' separate fields, which are read as name,count pairs: "a_2,b_1" gives two rows,
		// and an odd trailing field is dropped by the halving.
		array[1] = array[1].Replace("_", ",");
		array2 = array[1].Split(new char[]
		{
			','
		});
		int num10 = array2.Length / 2;
		// Up to 12 pairs use fanRoot_12, 13–15 use fanRoot_15, and more use fanRoot_18. Pairs
		// beyond the chosen root's child count are not shown.
		if (num10 <= 12)
		{
			this._fanRoot = this.fanRoot_12;
		}
		else if (num10 > 12 && num10 <= 15)
		{
			this._fanRoot = this.fanRoot_15;
		}
		else if (num10 > 15)
		{
			this._fanRoot = this.fanRoot_18;
		}
		int num11 = 0;
		this._fanRoot.gameObject.SetActive(true);
		for (int l = 0; l < num10; l++)
		{
			if (l < this._fanRoot.childCount)
			{
				this._fanRoot.GetChild(l).transform.Find("lbFanName").GetComponent<UILabel>().text = array2[num11];
				num11++;
				this._fanRoot.GetChild(l).transform.Find("lbFanCount").GetComponent<UILabel>().text = array2[num11] + "番";
				num11++;
				this._fanRoot.GetChild(l).gameObject.SetActive(true);
			}
		}
		this.sum.SetActive(true);
		if (flag)
		{
			this.zimo.SetActive(true);
		}
		// The total comes from data[13] only when the array is long enough, and it is doubled for
		// self-draw, so 5 shows as 10.
		if (data.Length > 13)
		{
			if (flag)
			{
				UILabel uILabel = this.lbFanCount;
				int num12 = data[13] * 2;
				uILabel.text = num12.ToString();
			}
			else
			{
				this.lbFanCount.text = data[13].ToString();
			}
		}
	}

	public void SetDownCardData(GameObject card, string[] datas, MjVideoShowHand showhand)
	{
		// Type 5 shows its cards in order 0, 2, 1. Type 6 with biancard_site 0 moves the first
		// card to the end. Other types map datas[i] to child i, so the prefab needs a child for
		// each card.
		if (showhand.hand_type == 5)
		{
			card.transform.Find("0").GetComponent<UISprite>().spriteName = datas[0];
			card.transform.Find("1").GetComponent<UISprite>().spriteName = datas[2];
			card.transform.Find("2").GetComponent<UISprite>().spriteName = datas[1];
		}
		else if (showhand.hand_type == 6)
		{
			if (showhand.biancard_site == 0)
			{
				card.transform.Find("0").GetComponent<UISprite>().spriteName = datas[1];
				card.transform.Find("1").GetComponent<UISprite>().spriteName = datas[2];
				card.transform.Find("2").GetComponent<UISprite>().spriteName = datas[0];
			}
			else
			{
				card.transform.Find("0").GetComponent<UISprite>().spriteName = datas[0];
				card.transform.Find("1").GetComponent<UISprite>().spriteName = datas[1];
				card.transform.Find("2").GetComponent<UISprite>().spriteName = datas[2];
			}
		}
		else
		{
			for (int i = 0; i < datas.Length; i++)
			{
				card.transform.Find(i.ToString()).GetComponent<UISprite>().spriteName = datas[i];
			}
		}
	}
}
