/*
 * Registers one replay player per seat. AddPlayer stores the root and runs Init_position. When
 * both position and root are then set, it builds a plain SSWYPBPlayer whose hand, meld
 * (SSWYPBDowncard_mc) and discard views hang under the position's anchors.
 */
using BririBex;
using UnityEngine;

public class RALREVANPlayerManager_mc : SSWYPBPlayerManager
{
	public RALREVANPlayerManager_mc()
	{
	}

	public override void AddPlayer(int seat, GameObject root)
	{
		SSWYPBPlayer sSWYPBPlayer = new SSWYPBPlayer(seat);
		this._root = root;
		this.Init_position();
		if (this.position != null && this._root != null)
		{
			sSWYPBPlayer.SetPositionInfo(this.position);
			sSWYPBPlayer.SetHandcard(new SSWYPBHandcard(this.position.HandcardPosition.gameObject, BririBex.MahjongPlayBackView.handCardItem, seat));
			sSWYPBPlayer.SetDowncard(new SSWYPBDowncard_mc(this.position.DowncardPosition.gameObject, seat));
			sSWYPBPlayer.SetPlaycard(new SSWYPBPlaycard(this.position.PlaycardDownPosition.gameObject, BririBex.MahjongPlayBackView.playcarddownItem, seat));
			// Adding a seat that is already present replaces its player.
			if (!this.players.ContainsKey(seat))
			{
				this.players.Add(seat, sSWYPBPlayer);
			}
			else
			{
				this.players[seat] = sSWYPBPlayer;
			}
		}
	}
}
