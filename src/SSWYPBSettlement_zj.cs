/*
 * Fills the replay settlement panel for the winning seat, as the _ndg settlement does, with two
 * differences. Type 8 groups also use the za prefab. A type 6 group's card order depends on its
 * first card name rather than on biancard_site. The winner's groups and hand share one row under
 * cardRoot, and the fan pairs pick a panel sized to their count.
 */
using ElteNo.CBase;
using BririBex;
using System;
using System.Collections.Generic;
using UnityEngine;

public class SSWYPBSettlement_zj : SSWYPBSettlement
{
	public SSWYPBSettlement_zj(GameObject settlement, string gameid) : base(settlement, gameid)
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
		// The winner and loser seats index names, handcards and downcards. If both are -1, the
		// panel is left as it is.
		int num = data[0];
		int num2 = data[1];
		if (num2 == -1 && num == -1)
		{
			return;
		}
		bool flag = false;
		// Self-draw hides the loss row. The flag that shows zimo and doubles the total is cleared
		// when _Modi is set.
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
			// Each group takes 141 plus a 20 gap, so the fourth group sits at x = 483.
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
				else if (mjVideoShowHand.hand_type == 3 || mjVideoShowHand.hand_type == 5 || mjVideoShowHand.hand_type == 6 || mjVideoShowHand.hand_type == 8)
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
				// The hand row skips three 58-unit slots per group: one group puts the first card
				// at 29 + 58 × 3 = 203.
				num6 = list2.Count * 3;
			}
			List<string> list3 = new List<string>();
			// Counts like 7 or 13 (not 2 mod 3) get exdata[0] added at the end. A count of 14 is
			// used directly.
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
					// The final card gets an extra 20 gap.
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
		// This rewrite changes the caller's exdata, since array refers to it. A text such as
		// "x_1,y_3,z_2" splits into six fields and three name/count rows.
		array[1] = array[1].Replace("_", ",");
		array2 = array[1].Split(new char[]
		{
			','
		});
		int num10 = array2.Length / 2;
		// Panels hold 12, 15 or 18 rows. Any pair past the chosen panel's child count is skipped.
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
		// data[13] is used only when present, and self-draw doubles it, so 4 shows as 8.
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
		// Type 5 fills children with cards 0, 2, 1. Type 6 moves the first card last when its name
		// contains '6'. Other types copy datas[i] to the child named i.
		if (showhand.hand_type == 5)
		{
			card.transform.Find("0").GetComponent<UISprite>().spriteName = datas[0];
			card.transform.Find("1").GetComponent<UISprite>().spriteName = datas[2];
			card.transform.Find("2").GetComponent<UISprite>().spriteName = datas[1];
		}
		else if (showhand.hand_type == 6)
		{
			if (datas[0].Contains("6"))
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
