/*
 * Builds the display object for one meld group during replay. GetCardObject picks a prefab by
 * hand_type and the hidden flag, then fills its card sprites through SetCard. For types 1–4 it
 * shows the group's "mark" child turned toward the seat the cards came from; other types hide it.
 * The constructor replaces _za with a shared prefab item after the base constructor has run.
 */
using ElteNo.CBase;
using BririBex;
using UnityEngine;

public class SSWYPBDowncard_ndg : SSWYPBDowncard
{
	public SSWYPBDowncard_ndg(GameObject root, int seat) : base(root, seat)
	{
		this._za = BririBex.MahjongPlayBackView.za_mc_gItem;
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
			string[] array = new string[3];
			// With biancard_site 0 the first card moves to the end, so cards [a,b,c] display as
			// [b,c,a]. Any other value uses the incoming array as it is.
			if (showhand.biancard_site == 0)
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
		}
		Transform transform = gameObject.transform.Find("mark");
		if (showhand.hand_type >= 1 && showhand.hand_type <= 4)
		{
			// The angle is looked up by this seat and the source seat. A from_site of -1 leaves
			// the mark untouched, neither shown nor hidden.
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
