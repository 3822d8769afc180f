/*
 * Registers one replay player per seat as in the _ndg manager, but meld groups are drawn by
 * SSWYPBDowncard_zj, which adds type 8 groups and a name-based order for type 6. The player class
 * is still SSWYPBPlayer_ndg.
 */
using ElteNo.CBase;
using BririBex;
using UnityEngine;

public class SSWYPBPlayerManager_zj : SSWYPBPlayerManager
{
	public SSWYPBPlayerManager_zj()
	{
	}

	public override void AddPlayer(int seat, GameObject root)
	{
		SSWYPBPlayer_ndg sSWYPBPlayer_ndg = new SSWYPBPlayer_ndg(seat);
		this._root = root;
		this.Init_position();
		if (this.position != null && this._root != null)
		{
			sSWYPBPlayer_ndg.SetPositionInfo(this.position);
			sSWYPBPlayer_ndg.SetHandcard(new SSWYPBHandcard(this.position.HandcardPosition.gameObject, BririBex.MahjongPlayBackView.handCardItem, seat));
			sSWYPBPlayer_ndg.SetDowncard(new SSWYPBDowncard_zj(this.position.DowncardPosition.gameObject, seat));
			sSWYPBPlayer_ndg.SetPlaycard(new SSWYPBPlaycard(this.position.PlaycardDownPosition.gameObject, BririBex.MahjongPlayBackView.playcarddownItem, seat));
			// An existing entry for the seat is overwritten. If position or root is null, nothing
			// is stored.
			if (!this.players.ContainsKey(seat))
			{
				this.players.Add(seat, sSWYPBPlayer_ndg);
			}
			else
			{
				this.players[seat] = sSWYPBPlayer_ndg;
			}
		}
	}
}
