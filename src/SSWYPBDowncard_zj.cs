/*
 * Shows one seat's meld groups during replay. Show clears the previous display, takes this seat's
 * list from the step, and builds each group through GetCardObject. It places each group along the
 * x axis and rings the group just acted on. The row grows rightward or leftward with the sign of
 * direct, using a fixed width per hand_type plus distance.
 */
using ElteNo.CBase;
using BririBex;
using System;
using System.Collections.Generic;
using UnityEngine;

public class SSWYPBDowncard_zj : SSWYPBDowncard
{
	public SSWYPBDowncard_zj(GameObject root, int seat) : base(root, seat)
	{
		this._za = BririBex.MahjongPlayBackView.za_mc_gItem;
	}

	public override void Show(FrdGamePartVideoStep step)
	{
		// The step is stored even when null, and Hide runs before the early returns, so a null or
		// empty step leaves nothing shown.
		this.tempStep = step;
		this.Hide();
		if (null == step)
		{
			return;
		}
		if (step.showhand_cards == null)
		{
			return;
		}
		if (step.showhand_cards.Length == 0)
		{
			return;
		}
		List<MjVideoShowHand> list = step.showhand_cards[this.site];
		float num = 0f;
		for (int i = 0; i < list.Count; i++)
		{
			GameObject cardObject = this.GetCardObject(list[i]);
			cardObject.SetActive(true);
			GameObject gameObject = cardObject.transform.Find("circle").gameObject;
			gameObject.SetActive(false);
			// The circle appears only on the group at cur_showhand_index, and only when this seat
			// made the current action and that action is 1 to 6.
			if (i == step.cur_showhand_index && step.cur_play_site == this.site && step.cur_action >= 1 && step.cur_action <= 6)
			{
				gameObject.SetActive(true);
			}
			// Leftward layout adds the current group's width before placing it, so the first group
			// sits at 0 and later ones go negative. For example, direct -1, distance 10 and types
			// [1,2,5] give x = 0, -86, -160.
			if (this.direct < 0 && i != 0)
			{
				switch (list[i].hand_type)
				{
				case 1:
				case 3:
				case 8:
					num += (float)((100 + this.distance) * this.direct);
					break;
				case 2:
					num += (float)((76 + this.distance) * this.direct);
					break;
				case 4:
					num += (float)((73 + this.distance) * this.direct);
					break;
				case 5:
				case 6:
					num += (float)((64 + this.distance) * this.direct);
					break;
				}
			}
			cardObject.transform.localPosition = new Vector3(num, 0f, 0f);
			// Rightward layout places a group first and then advances, so the same types with
			// direct 1 give 0, 110, 196. A hand_type without a case adds no width.
			if (this.direct > 0)
			{
				switch (list[i].hand_type)
				{
				case 1:
				case 3:
				case 8:
					num += (float)(100 + this.distance);
					break;
				case 2:
					num += (float)(76 + this.distance);
					break;
				case 4:
					num += (float)(73 + this.distance);
					break;
				case 5:
				case 6:
					num += (float)(64 + this.distance);
					break;
				}
			}
		}
	}

	public override GameObject GetCardObject(MjVideoShowHand showhand)
	{
		GameObject gameObject = null;
		switch (showhand.hand_type)
		{
		case 1:
			gameObject = this.GetCard();
			this.SetCard(gameObject, showhand.cards);
			break;
		case 2:
			if (showhand.is_hidden)
			{
				gameObject = this.GetCard(this.angangs, this._angang);
			}
			else
			{
				gameObject = this.GetCard(this.gangs, this._gang);
			}
			this.SetCard(gameObject, showhand.cards);
			break;
		case 3:
			gameObject = this.GetCard(this.zas, this._za);
			this.SetCard(gameObject, showhand.cards);
			break;
		case 4:
			if (showhand.is_hidden)
			{
				gameObject = this.GetCard(this.angangzas, this._angangza);
			}
			else
			{
				gameObject = this.GetCard(this.gangzas, this._gangza);
			}
			this.SetCard(gameObject, showhand.cards);
			break;
		case 5:
			gameObject = this.GetCard(this.zuans, this._zuan);
			this.SetCard(gameObject, showhand.cards);
			break;
		case 6:
		{
			gameObject = this.GetCard(this.bians, this._bian);
			string text = showhand.cards[0];
			string[] array = new string[3];
			// The order depends on whether the first card name contains '6'. If it does, that card
			// moves to the end, [a,b,c] → [b,c,a].
			if (text.Contains("6"))
			{
				array[0] = showhand.cards[1];
				array[1] = showhand.cards[2];
				array[2] = showhand.cards[0];
			}
			else
			{
				array = showhand.cards;
			}
			this.SetCard(gameObject, array);
			break;
		}
		// Type 8 reuses the same prefab and pool as type 3.
		case 8:
			gameObject = this.GetCard(this.zas, this._za);
			this.SetCard(gameObject, showhand.cards);
			break;
		}
		Transform transform = gameObject.transform.Find("mark");
		if (showhand.hand_type >= 1 && showhand.hand_type <= 4)
		{
			if (transform != null && showhand.from_site != -1)
			{
				transform.gameObject.SetActive(true);
				Quaternion localRotation = transform.transform.localRotation;
				localRotation.eulerAngles = new Vector3(0f, 0f, (float)this.angles[this.site][showhand.from_site]);
				transform.transform.localRotation = localRotation;
			}
		}
		else if (transform != null)
		{
			transform.gameObject.SetActive(false);
		}
		return gameObject;
	}
}
