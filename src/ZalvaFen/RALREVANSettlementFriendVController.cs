/*
 * Drives the end-of-hand results screen for private-room games on top of the base settlement
 * controller. ShowUI hides every panel and then branches. An uninitialised round goes to ShowEnd.
 * A hand with neither winner nor loser goes straight to the scores through WaitForEffect.
 * Otherwise the fan panel is filled with the winner labels, fan list, cards and scores, and
 * FinishFan starts the countDown timer. The timer, the progress ring's finish callback or a tap on
 * the break button then leads to PlayFanFirst, which picks a share or save container for
 * non-friend rooms before calling WaitForSecond. PlayFen and ShowFriendLiuJu show the score panel
 * and end in AllFinishFriend, turning the give-up controls on when FriendTable has no end score.
 */
using System;
using UnityEngine;
using ElteNo.CBase;
using BririBex;
using XLua;

namespace ZalvaFen
{
  /// <summary>
  /// Results screen for private-room hands. Flow: fan panel with countdown, then score panel via
  /// PlayFanFirst; a draw skips straight to scores.
  /// </summary>
  [Hotfix]
  public class RALREVANSettlementFriendVController : RALREVANSettlementVController
  {
    private GameObject panelFanBg;
    /// <summary>
    /// Break button on the fan panel; tapping it runs FanBgClick.
    /// </summary>
    private GameObject btnBreak;
    /// <summary>
    /// Child of btnBreak whose CountdownEffect calls FanClick when its count runs out.
    /// </summary>
    private GameObject progress;
    /// <summary>
    /// Seconds before the fan panel auto-advances; overwritten from text entry 260043 in
    /// InitUI, with 5 kept when that entry does not parse as an integer.
    /// </summary>
    private int countDown = 5;

    public RALREVANSettlementFriendVController(Transform root)
      : base(root)
    {
    }

    public override void Prog_InitView()
    {
      base.Prog_InitView();
    }

        protected override void InitUI()
        {
            // Paths are relative to _view; btnBreak and progress are then found under the fan
            // panel, so _panelfan has to be resolved before them.
            _panelfan = _view.transform.Find("simpleSettlement/Panel_fan");
            _panelfen = _view.transform.Find("simpleSettlement/Panel_fen");
            _panelCard = _view.transform.Find("simpleSettlement/Panel_card");
            btnBreak = _panelfan.Find("btn_Break").gameObject;
            progress = btnBreak.transform.Find("progress").gameObject;
            // The break button starts hidden; ShowUI turns it and its progress ring on only
            // for a hand with a winner.
            EffectButtonEvent.SetButtonCallBack(btnBreak, true, FanBgClick, false);
            btnBreak.SetActive(false);
            progress.SetActive(false);

            panelFanBg = _panelfan.Find("background").gameObject;

            string value = RALREVANTextManager.Instance.GetByID("260043");
            // TryParse sets countDown to 0 when it fails, so the fallback below is needed to
            // restore 5.
            if (!int.TryParse(value, out countDown))
            {
                countDown = 5;
            }
        }

    /// <summary>
    /// Only re-resolves the score panel reference; base.InitFen is not called.
    /// </summary>
    protected override void InitFen()
    {
        _panelfen = _view.transform.Find("simpleSettlement/Panel_fen");
    }

    /// <summary>
    /// Overridden with an empty body, so no animation events are hooked for this screen.
    /// </summary>
    protected override void InitAnimationEvent()
    {
    }

    /// <summary>
    /// Stops the pending auto-advance before advancing by hand, so PlayFanFirst is not run a
    /// second time when the timer fires.
    /// </summary>
    private void FanBgClick(GameObject g)
    {
      CoroutineManager.Instance.Stop();
      PlayFanFirst();
    }

    /// <summary>
    /// Parameterless adapter for the CountdownEffect finish callback, so the ring's end goes
    /// through FanBgClick and stops the coroutine timer before advancing.
    /// </summary>
    private void FanClick()
    {
      FanBgClick(null);
    }

    public override void ShowUI()
    {
      // Every panel is hidden first, so each branch below turns on only what it needs.
      SetGiveUpButtonState(false);
      _panelfan.gameObject.SetActive(false);
      _panelfen.gameObject.SetActive(false);
      _panelNormal.gameObject.SetActive(false);
      _panelShare.gameObject.SetActive(false);
      _panelLiu.gameObject.SetActive(false);
      _panelCard.gameObject.SetActive(false);
      _view.SetActive(true);
      // A round that is not initialised skips the hand results entirely.
      if (!gProxy.CurInfo.IsInit)
      {
        ShowEnd();
      }
      else
      {
        // WinSite and LoseSite both -1 means nobody won; the fan panel and cards stay hidden and
        // WaitForEffect takes over, without the countdown or timer being started.
        if (gProxy.CurInfo.WinSite == -1 && gProxy.CurInfo.LoseSite == -1)
        {
          btnBreak.SetActive(false);
          progress.SetActive(false);
          ToggleFenBg(false);
          InitScore();
          _panelfan.gameObject.SetActive(false);
          _panelCard.gameObject.SetActive(false);
          WaitForEffect();
          return;
        }
        UILabel component1 = _panelfan.Find("Label_win").GetComponent<UILabel>();
        // With a winner and a loser, the win label names the winner and the lose label names the
        // discarder.
        if (gProxy.CurInfo.WinSite != -1)
        {
          RALREVANPlayerSite winSite = (RALREVANPlayerSite)gProxy.CurInfo.WinSite;
          string str = gProxy.Players[winSite].username;
          component1.text = "胡牌者：" + str;
        }
        UILabel component2 = _panelfan.Find("Label_lose").GetComponent<UILabel>();
        if (gProxy.CurInfo.LoseSite != -1)
        {
          RALREVANPlayerSite loseSite = (RALREVANPlayerSite)gProxy.CurInfo.LoseSite;
          string username = gProxy.Players[loseSite].username;
          component2.text = "放炮者：" + username;
        }
        else
        {
          component2.text = string.Empty;
          // WinSite is not -1 here, because both sites being -1 returned earlier. For a self-draw
          // the lose label is cleared and the win label is rewritten with the self-draw prefix,
          // replacing the text set above.
          RALREVANPlayerSite winSite = (RALREVANPlayerSite)gProxy.CurInfo.WinSite;
          string username = gProxy.Players[winSite].username;
          component1.text = "自摸者：" + username;
        }
        InitFans();
        InitCards();

        btnBreak.SetActive(true);
        progress.SetActive(true);
        CountdownEffect component3 = progress.transform.Find("force").GetComponent<CountdownEffect>();
        // The progress ring runs for the same countDown seconds as the coroutine in
        // FinishFan; either one finishing advances the screen.
        component3.start = countDown;
        component3.finish = FanClick;

        // Scores, their +/- labels and the win, lose and zimo badges are prepared now while the
        // score panel stays hidden, so it is already filled in when it is shown later.
        InitScore();
        FinishScore();
        MoveFinish();
        _panelfan.gameObject.SetActive(true);
        _panelfen.gameObject.SetActive(false);
        _panelfen.Find("Container_friend").gameObject.SetActive(false);
        _panelfan.Find("Label_win").gameObject.SetActive(true);
        _panelfan.Find("Label_lose").gameObject.SetActive(true);
        // The player's own gold label shows the current money of MySite.
        UILabel component4 = _myInfo.Find("Label_gold").GetComponent<UILabel>();
        UILabel uiLabel = component4;
        int num = gProxy.Players[RALREVANPlayerSite.MySite].getCurMoney();
        string str1 = num.ToString();
        uiLabel.text = str1;

        // The timer starts only after the fan panel has been made visible.
        FinishFan();
      }
    }

    protected override void InitCards()
    {
      base.InitCards();
      // After the base fills the card panel, slot "14" is set to CurCard and its parent is shown
      // along with the panel.
      _cards["14"].spriteName = gProxy.CurInfo.CurCard;
      _panelCard.gameObject.SetActive(true);
      _cards["14"].transform.parent.gameObject.SetActive(true);
    }

    protected override void InitFans()
    {
      // Clears earlier items before adding one child of _item per entry in Fans, while the total
      // is added up in num1.
      ResetFan();
      Vector3 localPosition = this._panelfan.Find("space").localPosition;
      GameObject gameObject1 = null;
      int num1 = 0;
      _allFan = 0;
      int num2 = 0;
      _panelfan.Find("arrow").gameObject.SetActive(true);
      _panelfan.Find("bg_cebter").gameObject.SetActive(true);
      _center.gameObject.SetActive(true);
      _panelfan.Find("bg_top").gameObject.SetActive(true);
      _panelfan.Find("bg_down").gameObject.SetActive(true);
      _panelfan.Find("Label_totle").gameObject.SetActive(true);
      foreach (string index in gProxy.Fans.Keys)
      {
        // Items fill columns of four from top to bottom. For example, the sixth item (num2 = 5)
        // gets row 1 and column 1, so it is placed at space.x across and -space.y down.
        int num3 = num2 % 4;
        // Truncating num2 / 4.0 matches integer division, since num2 is never negative.
        int num4 = (int)Math.Truncate(num2 / 4.0);
        ++num2;
        GameObject gameObject2 = NGUITools.AddChild(_center.gameObject, _item);
        gameObject2.name = index;
        UILabel component1 = gameObject2.transform.Find("item/Label_name").GetComponent<UILabel>();
        component1.text = index;
        UILabel component2 = gameObject2.transform.Find("item/Label_fan").GetComponent<UILabel>();
        component2.text = gProxy.Fans[index] + "番";
        // The label shows the raw Fans value, while the total uses Convert.ToInt32 of it.
        int num5 = Convert.ToInt32(gProxy.Fans[index]);
        num1 += num5;
        gameObject1 = gameObject2;
        gameObject2.SetActive(true);
        gameObject2.transform.localPosition = new Vector3(localPosition.x * num4, num3 * localPosition.y * -1f, 0.0f);
      }
      UILabel component3 = _panelfan.Find("Label_totle").GetComponent<UILabel>();
      TweenScale component4 = component3.GetComponent<TweenScale>();
      component4.ResetToBeginning();
      component4.enabled = true;
      // A self-draw doubles the total unless IsZiMoNotBei is set. For example, fans of 3 and 2
      // give 5, which becomes 10.
      if (gProxy.CurInfo.LoseSite == -1 && !gProxy.IsZiMoNotBei)
        num1 *= 2;
      // _allFan must hold the final total before FinishDown, which prints it, and before the
      // share checks below read it.
      this._allFan = num1;
      this.FinishDown(component3.gameObject);
            // Share setup is skipped when there is no current room or it is a friend room.
            gRoom = GameClient.GetCurGameRoom();
            if (gRoom == null)
            {
                return;
            }

            if (gRoom.room_Type == (int)ElteNo.CBase.room_type.Friend)
            {
                return;
            }

            if (!gRoom.IsMatchRoom())
            {
                // A non-match room offers the normal share only when the total reaches
                // MahjongShareLimit and WinSite is 0.
                if (_allFan >= gProxy.MahjongShareLimit && gProxy.CurInfo.WinSite == 0)
                    InitShareNormal();
            }
            else if (gRoom.room_Type != (int)ElteNo.CBase.room_type.Match)
            {
                // A match-type room other than room_type.Match offers the match share only after
                // the match has ended and the first entry of last_paiming is 1.
                MatchInfo matchInfo = GameClient.GetCurMatchInfo();
                if (matchInfo.IsEnd)
                {
                    if (matchInfo.last_paiming[0] == 1)
                        InitShareMatch();
                }
            }

    }

    /// <summary>
    /// Writes the total into go's label. For a self-draw (a winner with no loser), it then shows
    /// zimo_2 when the total was doubled, and otherwise hides the zimo marker on the normal panel.
    /// </summary>
    protected override void FinishDown(GameObject go)
    {
      TweenScale component = _panelfan.Find("Label_totle").GetComponent<TweenScale>();
      go.GetComponent<UILabel>().text = "合计 ：  " + _allFan.ToString() + "  番";
      if (gProxy.CurInfo.WinSite == -1 || gProxy.CurInfo.LoseSite != -1)
        return;
      if (!gProxy.IsZiMoNotBei)
        _panelfan.Find("zimo_2").gameObject.SetActive(true);
      else
        _panelNormal.Find("zimo").gameObject.SetActive(false);
    }

    protected override void FinishFan()
    {
      // Auto-advances to PlayFanFirst after countDown seconds unless FanBgClick stops it
      // first.
      CoroutineManager.Instance.Play((float)countDown, PlayFanFirst);
    }

    public override void PlayFen()
    {
      // Clears the share flag and the fan panel, and re-enables the score panel's Animator when it
      // has one, before showing that panel.
      _isShare = false;
      _panelfan.gameObject.SetActive(false);
      _panelfan.Find("Container_share").gameObject.SetActive(false);
      ResetFan();
      _panelShare.gameObject.SetActive(false);
      _panelNormal.gameObject.SetActive(false);
      Animator component = _panelfen.GetComponent<Animator>();
      if (component != null)
        component.enabled = true;
      _panelfen.gameObject.SetActive(true);
      AllFinishFriend();

            gRoom = GameClient.GetCurGameRoom();
            if (gRoom == null)
            {
                return;
            }

            // In a friend room with no end score yet, the friend container and the give-up
            // controls are turned on.
            if (gRoom.room_Type == (int)ElteNo.CBase.room_type.Friend)
            {
                FriendEndScore friendEndScore = FriendTable.GetFriendEndScore();
                if (friendEndScore == null)
                {
                    _panelfen.Find("Container_friend").gameObject.SetActive(true);
                    SetGiveUpButtonState(true);
                    SetGiveUpState(true);
                }
            }
    }

    protected override void PlayFanFirst()
    {
      // Returns early when the view is gone or the round is not initialised, so a late timer or
      // click does nothing.
      if (_view == null || !gProxy.CurInfo.IsInit)
        return;
            gRoom = GameClient.GetCurGameRoom();
            // Only non-friend rooms choose a share or save container; with no room, or in a friend
            // room, control goes straight to WaitForSecond.
            if (gRoom != null && gRoom.room_Type != (int)ElteNo.CBase.room_type.Friend)
            {
                // When WeChat is installed and can send, a qualifying total shows the share
                // container and its progress. If GetLpRenWu returns something, only the title is
                // shown instead.
                if (!gRoom.IsMatchRoom() && Main.instance.IsInstallWechat() && Main.instance.IsSuportSendToWechat())
                {
                    if (_allFan >= gProxy.MahjongShareLimit && gProxy.CurInfo.WinSite == 0)
                    {
                        if (GameClient.GetLpRenWu() == null)
                        {
                            _panelfan.Find("title").gameObject.SetActive(false);
                            _panelfan.Find("Container_share").gameObject.SetActive(true);
                            _panelfan.Find("Container_share/progress").gameObject.SetActive(true);
                        }
                        else
                            _panelfan.Find("title").gameObject.SetActive(true);
                    }
                    else
                    {
                        _panelfan.Find("Container_share").gameObject.SetActive(false);
                        _panelfan.Find("Container_share/progress").gameObject.SetActive(false);
                    }
                }
                else if (!gRoom.IsMatchRoom() && _allFan >= gProxy.MahjongShareLimit && gProxy.CurInfo.WinSite == 0)
                {
                    if (GameClient.GetLpRenWu() == null)
                    {
                        _panelfan.Find("title").gameObject.SetActive(false);
                        _panelfan.Find("Container_save").gameObject.SetActive(true);
                        _panelfan.Find("Container_save/btn_savepc").gameObject.SetActive(true);
                        _panelfan.Find("Container_save/btn_save").gameObject.SetActive(false);
                        _panelfan.Find("Container_save/progress").gameObject.SetActive(true);
                    }
                    else
                        _panelfan.Find("title").gameObject.SetActive(true);
                }
                else 
                {
                    _panelfan.Find("Container_share").gameObject.SetActive(false);
                    _panelfan.Find("Container_share/progress").gameObject.SetActive(false);
                }
            }
      WaitForSecond();
    }

    /// <summary>
    /// Scores is indexed by the int value of each site in Players.
    /// </summary>
    protected override void FinishScore()
    {
      foreach (RALREVANPlayerSite index in gProxy.Players.Keys)
      {
        UILabel component = _tScore[index].Find("Label_+-").GetComponent<UILabel>();
        int num = Convert.ToInt32(gProxy.Scores[(int)index]);
        // Positive scores get an explicit "+" before the converted string; zero and negative
        // scores are shown as converted.
        if (num > 0)
          component.text = "+" + SSWYUnitConvert.GetFloatString(num);
        else
          component.text = SSWYUnitConvert.GetFloatString(num);
      }
    }

    protected override void MoveFinish()
    {
      if (!gProxy.CurInfo.IsInit)
      {
        return;
      }
      // Loops over every value of RALREVANPlayerSite, not only the keys of Players, so _tScore
      // needs an entry for every site.
      foreach (RALREVANPlayerSite index in Enum.GetValues(typeof(RALREVANPlayerSite)))
      {
        Transform transform1 = _tScore[index].Find("win");
        Transform transform2 = _tScore[index].Find("lose");
        Transform transform3 = _tScore[index].Find("zimo");
        transform1.gameObject.SetActive(false);
        // Animators are switched back on here because ShowFriendLiuJu turns them off.
        transform1.GetComponent<Animator>().enabled = true;
        transform2.gameObject.SetActive(false);
        transform2.GetComponent<Animator>().enabled = true;
        transform3.gameObject.SetActive(false);
        transform3.GetComponent<Animator>().enabled = true;
        // The winner gets the zimo badge for a self-draw and the win badge otherwise; the loser
        // gets the lose badge.
        if ((int)index == gProxy.CurInfo.WinSite)
        {
          if (gProxy.CurInfo.LoseSite == -1)
            transform3.gameObject.SetActive(true);
          else
            transform1.gameObject.SetActive(true);
        }
        if ((int)index == gProxy.CurInfo.LoseSite)
          transform2.gameObject.SetActive(true);
      }
    }

    /// <summary>
    /// Shows a drawn friend-room hand by resetting each seat's score row to a neutral state with 0
    /// points and no badges.
    /// </summary>
    public override void ShowFriendLiuJu()
    {
      if (_view == null)
        return;
      _panelfan.gameObject.SetActive(false);
      ToggleFenBg(true);
      foreach (RALREVANPlayerSite index in gProxy.Players.Keys)
      {
        Transform transform1 = _tScore[index].Find("win");
        Transform transform2 = _tScore[index].Find("lose");
        Transform transform3 = _tScore[index].Find("zimo");
        transform1.gameObject.SetActive(false);
        transform1.GetComponent<Animator>().enabled = false;
        transform2.gameObject.SetActive(false);
        transform2.GetComponent<Animator>().enabled = false;
        transform3.gameObject.SetActive(false);
        transform3.GetComponent<Animator>().enabled = false;
        // The normal background replaces the winner background for every seat.
        _tScore[index].Find("bgWin").gameObject.SetActive(false);
        _tScore[index].Find("bgNor").gameObject.SetActive(true);
        UILabel component1 = _tScore[index].Find("Label_name").GetComponent<UILabel>();
        component1.text = gProxy.Players[index].username;
        UILabel component2 = _tScore[index].Find("Label_lv").GetComponent<UILabel>();
        component2.text = string.Empty;
        UILabel component3 = _tScore[index].Find("Label_gold").GetComponent<UILabel>();
        component3.gameObject.SetActive(false);
        UILabel component4 = _tScore[index].Find("Label_+-").GetComponent<UILabel>();
        // The score label takes the bitmap font of the panel's Label_lose and is moved to a fixed
        // position.
        component4.bitmapFont = _panelfen.Find("Label_lose").GetComponent<UILabel>().bitmapFont;
        component4.gameObject.SetActive(true);
        component4.text = "0";
        component4.transform.localPosition = new Vector3(54f, 45f, 0.0f);
        UILabel component5 = _tScore[index].Find("Label_friend_green").GetComponent<UILabel>();
        component5.gameObject.SetActive(false);
        UILabel component6 = _tScore[index].Find("Label_friend_red").GetComponent<UILabel>();
        component6.gameObject.SetActive(false);
        UILabel component7 = _tScore[index].Find("Label_down").GetComponent<UILabel>();
        string str1 = string.Empty;
        // The bottom label shows the banker proxy's string for the seat, passing whether the seat
        // is BankerPositiion.
        RALREVANBankerPController controller = GameFacade.Instance.RetrieveProxy("BankerProxy") as RALREVANBankerPController;
        str1 = controller.GetString(index, index == gProxy.BankerPositiion);
        component7.text = "[888890]" + str1 + "[-]";
        _tScore[index].Find("icon").gameObject.SetActive(false);
        UITexture component8 = _tScore[index].Find("iconfriend").GetComponent<UITexture>();
        // The default icon stays unless wx_userimg is non-empty and not "-".
        component8.mainTexture = _defaulticon;
        string wxUserimg = gProxy.Players[index].wx_userimg;
        if (!string.IsNullOrEmpty(wxUserimg) && !wxUserimg.Equals("-"))
          RALREVANLoadWebTexture.Instance.LoadTexture2D(component8.gameObject, wxUserimg, -1);
        // Each row is moved back to its stored position from _tPosition.
        _tScore[index].localPosition = this._tPosition[index];
        _tScore[index].gameObject.SetActive(true);
      }
      _panelfen.gameObject.SetActive(true);
      _panelCard.gameObject.SetActive(false);
      _panelLiu.gameObject.SetActive(false);
      _panelNormal.gameObject.SetActive(false);
      _panelShare.gameObject.SetActive(false);
      _panelfen.Find("Container_friend").gameObject.SetActive(true);
      // Give-up controls are turned on only while FriendTable has no end score, and off otherwise.
      FriendEndScore friendEndScore = FriendTable.GetFriendEndScore();
      if (friendEndScore == null)
      {
        SetGiveUpButtonState(true);
        SetGiveUpState(true);
      }
      else
      {
        SetGiveUpButtonState(false);
        SetGiveUpState(false);
      }
      AllFinishFriend();
    }
  }
}
