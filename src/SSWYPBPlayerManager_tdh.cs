/*
 * Two rule variants of the player manager. The tdh manager builds tdh players with tdh hand and
 * meld views and hides the paofen label when showing a player. After the base step refresh it also
 * updates the seat's score from the step, and it is the only manager here that implements
 * Init_score_thd. The ys manager builds ys players with ys views. When the opening hand is dealt,
 * it passes kou_cards to the hand view and shows them in the meld area.
 */
using BririBex;
using UnityEngine;

/// <summary>
/// 玩家管理器
/// </summary>
public class SSWYPBPlayerManager_tdh : SSWYPBPlayerManager
{
    public override void AddPlayer(int seat, GameObject root)
    {
        SSWYPBPlayer_tdh player = new SSWYPBPlayer_tdh(seat);
        _root = root;
        Init_position();
        if (position != null && _root != null)
        {
            player.SetPositionInfo(position);
        }

        player.SetHandcard(new SSWYPBHandcard_thd(position.HandcardPosition.gameObject, MahjongPlayBackView.handCardItem, seat));
        player.SetDowncard(new SSWYPBDowncard_tdh(position.DowncardPosition.gameObject, seat));
        player.SetPlaycard(new SSWYPBPlaycard(position.PlaycardDownPosition.gameObject, MahjongPlayBackView.playcarddownItem, seat));

        if (players.ContainsKey(seat))
        {
            players[seat] = player;
        }
        else
        {
            players.Add(seat, player);
        }
    }

    public override void ShowPlayer(int seat, string name, string id, string headiconUrl, int score, int zuo, int pao, bool isowner)
    {
        if (players.ContainsKey(seat))
        {
            players[seat].ShowPlayerInfo(name, headiconUrl, id, score, isowner);
            // false hides the paofen label, though setPaoFen still writes its text.
            players[seat].setPaoFen(zuo, pao, false);
        }
    }

    public override void RefreshHandCard(int seat, ElteNo.CBase.FrdGamePartVideoStep step)
    {
        // The base refresh runs first, then the score update; a step with no put-out cards leaves
        // the score as it was.
        base.RefreshHandCard(seat, step);

        if (players.ContainsKey(seat))
        {
            players[seat].Updata_score(step);
        }
    }

    /// <summary>
    /// Resets the seat's score to green "0" if that seat is registered.
    /// </summary>
    public override void Init_score_thd(int seat)
    {
        if (players.ContainsKey(seat))
        {
            players[seat].Init_score_thd();
        }
    }
}

/// <summary>
/// 玩家管理器
/// </summary>
public class SSWYPBPlayerManager_ys : SSWYPBPlayerManager
{
    public override void AddPlayer(int seat, GameObject root)
    {
        SSWYPBPlayer_ys player = new SSWYPBPlayer_ys(seat);
        _root = root;
        Init_position();
        if (position != null && _root != null)
        {
            player.SetPositionInfo(position);
            player.SetHandcard(new SSWYPBHandcard_ys(position.HandcardPosition.gameObject, MahjongPlayBackView.handCardItem, seat));
            player.SetDowncard(new SSWYPBDowncard_ys(position.DowncardPosition.gameObject, seat));
            player.SetPlaycard(new SSWYPBPlaycard(position.PlaycardDownPosition.gameObject, MahjongPlayBackView.playcarddownItem, seat));

            if (players.ContainsKey(seat))
            {
                players[seat] = player;
            }
            else
            {
                players.Add(seat, player);
            }
        }
    }

    public override void InitHandCard(int seat, string cards, string kou_cards)
    {
        if (players.ContainsKey(seat))
        {
            // kou_cards feed both the hand view and the meld view's Show_koupai, whereas the base
            // rule ignores them.
            players[seat].Handcard.Show(cards, kou_cards);
            players[seat].Downcard.Show_koupai(kou_cards);
        }
    }
}
