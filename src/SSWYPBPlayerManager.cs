/*
 * Keeps the seat-to-player map for a playback table and drives each player from playback steps.
 * AddPlayer builds the layout from a per-seat root and wires a player to new hand, meld and
 * discard views. ShowPlayer fills in the player panel. RefreshHandCard then redraws cards, sound,
 * last discard and action label for each step. The methods are virtual so rule variants can swap
 * player and card types or add score handling.
 */
using BririBex;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 玩家管理器
/// </summary>
public class SSWYPBPlayerManager
{
    /// <summary>
    /// 玩家字典(key:座位号,value:玩家对象)
    /// </summary>
    public Dictionary<int, SSWYPBPlayer> players;

    /// <summary>
    /// 麻将布局的信息(该数据存放每个玩家对象的麻将布局信息 控制手牌位置方位)
    /// </summary>
    public SSWYPBPositionInfo position;

    /// <summary>
    /// 麻将界面根对象
    /// </summary>
    public GameObject _root;

    public SSWYPBPlayerManager()
    {
        players = new Dictionary<int, SSWYPBPlayer>();
    }

    /// <summary>
    /// 添加玩家
    /// </summary>
    /// <param name="seat"></param>方位
    /// <param name="root"></param>麻将界面根对象
    public virtual void AddPlayer(int seat, GameObject root)
    {
        // The player is registered only when the layout and root exist. Adding a seat again
        // replaces the previous player. position is overwritten on each call, so it holds the
        // layout of the last root added.
        SSWYPBPlayer player = new SSWYPBPlayer(seat);
        _root = root;
        // _root must be assigned before this call, because Init_position reads it.
        Init_position();
        if (position != null && _root != null)
        {
            player.SetPositionInfo(position);
            player.SetHandcard(new SSWYPBHandcard(position.HandcardPosition.gameObject, MahjongPlayBackView.handCardItem, seat));
            player.SetDowncard(new SSWYPBDowncard(position.DowncardPosition.gameObject, seat));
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

    /// <summary>
    /// 初始化布局
    /// </summary>
    public void Init_position()
    {
        position = new SSWYPBPositionInfo();
        // Transforms are looked up by fixed child names under the root; Transform.Find returns
        // null for a name that isn't present.
        position.PlayerPosition = _root.transform.Find("playerposition");
        position.DowncardPosition = _root.transform.Find("downcardposition");
        position.HandcardPosition = _root.transform.Find("handcardposition");
        position.PlaycardDownPosition = _root.transform.Find("playcarddownposition");
        position.EventPosition = _root.transform.Find("eventposition");
        position.PlaycardPosition = _root.transform.Find("playcardositon");
    }

    /// <summary>
    /// 添加玩家信息
    /// </summary>
    /// <param name="seat"></param>
    /// <param name="name"></param>
    /// <param name="id"></param>
    /// <param name="headiconUrl"></param>
    /// <param name="score"></param>
    /// <param name="zuo"></param>
    /// <param name="pao"></param>
    /// <param name="isowner"></param>
    public virtual void ShowPlayer(int seat, string name, string id, string headiconUrl, int score, int zuo,int pao,bool isowner)
    {
        if (players.ContainsKey(seat))
        {
            players[seat].ShowPlayerInfo(name, headiconUrl, id, score, isowner);
            players[seat].setPaoFen(zuo, pao, true);
        }
    }

    /// <summary>
    /// 初始化手牌
    /// </summary>
    /// <param name="seat"></param>
    /// <param name="cards"></param>
    public virtual void InitHandCard(int seat,string cards,string kou_cards)
    {
        if (players.ContainsKey(seat))
        {
            // This rule passes cards for both arguments and ignores kou_cards; the ys manager
            // overrides this.
            players[seat].Handcard.Show(cards, cards);
        }
    }

    /// <summary>
    /// No-op here; the tdh manager overrides it to reset the seat's score.
    /// </summary>
    public virtual void Init_score_thd(int seat)
    {
    }

    public virtual void RefreshHandCard(int seat, ElteNo.CBase.FrdGamePartVideoStep step)
    {
        if (players.ContainsKey(seat))
        {
            players[seat].Handcard.Show(step);
            players[seat].Downcard.Show(step);
            players[seat].Playcard.Show(step);

            // The card sound plays for every action except 0, 7 and 10; for example, a step with
            // action 9 plays it and a step with action 0 doesn't.
            if (step.cur_action != 0 && step.cur_action != 7 && step.cur_action != 10)
            {
                RALREVANAudioClipManager.Instance.PlaySoundStart(uint.Parse ("49000211"), false);//牌音效
            }

            // The last-discard marker shows only for the acting seat on action 9; other seats, and
            // the acting seat on any other action, have it hidden.
            if (step.cur_play_site == seat && step.cur_action == 9)
            {
                players[seat].ShowPlaycard(step.cur_card,step.is_system_play);
            }
            else
            {
                players[seat].HidePlaycard();
            }

            // Only the acting seat gets its action label updated; labels on other seats keep their
            // previous text.
            if (step.cur_play_site == seat)
            {
                players[seat].ShowEvent(step.cur_action);
            }
        }
    }

    /// <summary>
    /// 显示玩家最近一次出牌信息
    /// </summary>
    /// <param name="step"></param>
    public void ShowLastPlayCard(ElteNo.CBase.FrdGamePartVideoStep step)
    {
        // Indexes players directly by cur_play_site, so that seat must already be added. Nothing
        // happens unless the action is 9.
        if (step.cur_action == 9)
        {
            players[step.cur_play_site].ShowPlaycard(step.cur_card,step.is_system_play);
        }
    }

    /// <summary>
    /// 展示流局
    /// </summary>
    public virtual void ShowLiuJu()
    {
        if (players.ContainsKey(0))
        {
            // The draw-game label is shown on seat 0 only.
            players[0].ShowEvent(-1);
        }
    }

    public void ShowHu(int seat, int cardType)
    {
        if (players.ContainsKey(seat))
        {
            players[seat].ShowEvent(cardType);
        }
    }

    /// <summary>
    /// 清除当前桌面上所有牌
    /// </summary>
    public void ClearCard()
    {
        foreach (var item in players.Values)
        {
            item.ClearCard();
        }
    }
}
