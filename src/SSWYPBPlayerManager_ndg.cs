/*
 * Registers one replay player per seat as an SSWYPBPlayer_ndg, with SSWYPBDowncard_ndg drawing its
 * meld groups and the shared prefab items used for hand and discard views. Init_position runs
 * after the new root is stored. The player is built only if position is then set and root is
 * non-null.
 */
using ElteNo.CBase;
using BririBex;
using UnityEngine;

public class SSWYPBPlayerManager_ndg : SSWYPBPlayerManager
{
	public SSWYPBPlayerManager_ndg()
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
			sSWYPBPlayer_ndg.SetDowncard(new SSWYPBDowncard_ndg(this.position.DowncardPosition.gameObject, seat));
			sSWYPBPlayer_ndg.SetPlaycard(new SSWYPBPlaycard(this.position.PlaycardDownPosition.gameObject, BririBex.MahjongPlayBackView.playcarddownItem, seat));
			// A repeated seat overwrites the earlier entry.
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
