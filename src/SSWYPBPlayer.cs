/*
 * Holds one seat's playback view: the layout transforms, the hand, meld and discard card views,
 * and the UI for name, id, score, owner mark, avatar, last discard and action labels. A manager
 * creates the player and injects the layout and card views through the setters. It then calls
 * ShowPlayerInfo, which instantiates the player and discard prefabs and caches the labels and
 * score objects. Every later method (setPaoFen, the score methods, ShowPlaycard, ShowEvent,
 * HideEvent, ClearCard) reads those cached fields, so ShowPlayerInfo has to run first. ShowEvent
 * is virtual so rule variants can remap action codes to label texts.
 */
using ElteNo.CBase;
using BririBex;
using UnityEngine;

/// <summary>
/// 玩家类
/// </summary>
public class SSWYPBPlayer
{
    /// <summary>
    /// 玩家座位号
    /// </summary>
    private int _seat;

    private Texture originalHead;

    private GameObject playerObject;

    /// <summary>
    /// Last-discard marker, created under PlaycardPosition in ShowPlayerInfo; it is null until
    /// then, so ShowPlaycard, HidePlaycard and ClearCard depend on that call.
    /// </summary>
    private GameObject playcardObject;

    private SSWYPBPositionInfo _positionInfo;

    private SSWYPBHandcard _handcard;

    private SSWYPBDowncard _downcard;

    private SSWYPBPlaycard _playcard;

    /// <summary>
    /// Label named "Label" under PlayerPosition, found in ShowPlayerInfo and written only by
    /// setPaoFen.
    /// </summary>
    private UILabel paofenInfo;

    public UILabel cardEvent;

    public UILabel huEvent;

    /// <summary>
    /// green shows zero and positive scores and red shows negative ones; each score write first
    /// deactivates both and then activates exactly one of them.
    /// </summary>
    private GameObject green;

    private GameObject red;

    public SSWYPBPlayer(int seat)
    {
        // The seat is fixed for the object's lifetime; it picks the player prefab in
        // ShowPlayerInfo and is the index into the per-seat score array in Updata_score.
        _seat = seat;
    }

    /// <summary>
    /// 麻将布局信息
    /// </summary>
    public SSWYPBPositionInfo PositionInfo
    {
        get { return _positionInfo; }
    }

    /// <summary>
    /// 手牌
    /// </summary>
    public SSWYPBHandcard Handcard
    {
        get { return _handcard; }
    }

    /// <summary>
    /// 落牌
    /// </summary>
    public SSWYPBDowncard Downcard
    {
        get { return _downcard; }
    }

    /// <summary>
    /// 出牌
    /// </summary>
    public SSWYPBPlaycard Playcard
    {
        get { return _playcard; }
    }

    /// <summary>
    /// 设置玩家麻将布局信息
    /// </summary>
    /// <param name="positionInfo"></param>
    public void SetPositionInfo(SSWYPBPositionInfo positionInfo)
    {
        _positionInfo = positionInfo;
    }

    /// <summary>
    /// 设置手牌信息
    /// </summary>
    /// <param name="handcard"></param>
    public void SetHandcard(SSWYPBHandcard handcard)
    {
        _handcard = handcard;
    }

    /// <summary>
    /// 设置出牌信息
    /// </summary>
    /// <param name="playcard"></param>
    public void SetPlaycard(SSWYPBPlaycard playcard)
    {
        _playcard = playcard;
    }

    /// <summary>
    /// 设置落牌信息
    /// </summary>
    /// <param name="downcard"></param>
    public void SetDowncard(SSWYPBDowncard downcard)
    {
        _downcard = downcard;
    }

    public void ShowPlayerInfo(string name, string headIconUrl, string id, int score, bool isowner)
    {
        paofenInfo = _positionInfo.PlayerPosition.transform.Find("Label").GetComponent<UILabel>();
        cardEvent = (_positionInfo.EventPosition.Find("cardEvent/Label")).GetComponent<UILabel>();
        // Each event label's parent is activated here and its text cleared, so ShowEvent later
        // only has to set text and HideEvent only has to clear it.
        cardEvent.transform.parent.gameObject.SetActive(true);
        cardEvent.text = string.Empty;

        huEvent = (_positionInfo.EventPosition.Find("huEvent/Label")).GetComponent<UILabel>();
        huEvent.transform.parent.gameObject.SetActive(true);
        huEvent.text = string.Empty;

        // The discard marker is scaled to 0.8 and kept hidden until ShowPlaycard activates it.
        playcardObject = NGUITools.AddChild(_positionInfo.PlaycardPosition.gameObject, MahjongPlayBackView.playcardItem);
        playcardObject.transform.localScale = Vector3.one * 0.8f;
        playcardObject.SetActive(false);

        // Seat 2 uses its own player prefab, Player2Item; every other seat uses playerItem.
        playerObject = NGUITools.AddChild(_positionInfo.PlayerPosition.gameObject, _seat == 2 ? MahjongPlayBackView.Player2Item : MahjongPlayBackView.playerItem);
        playerObject.SetActive(true);
        UILabel lbName = playerObject.transform.Find("lbName").GetComponent<UILabel>();

        Main.instance.DealUILabelClamp(lbName, name, 2);
        UILabel lbId = playerObject.transform.Find("lbId").GetComponent<UILabel>();
        lbId.text = id;

        UILabel Score = null;
        green = playerObject.transform.Find("score/green").gameObject;
        red = playerObject.transform.Find("score/red").gameObject;
        GameObject owner = playerObject.transform.Find("owner").gameObject;
        if (isowner)
            owner.SetActive(true);
        else
            owner.SetActive(false);
        green.SetActive(false);
        red.SetActive(false);
        // Both score objects were just hidden, so exactly one is activated below. For example,
        // score 0 shows green "0", score 5 shows green "+" followed by the converted value, and
        // score -5 shows red with the converted value and no added prefix. Zero uses int.ToString
        // here rather than the converter.
        if (score == 0)
        {

            green.SetActive(true);
            Score = green.GetComponent<UILabel>();
            Score.text = score.ToString();
        }
        else if (score > 0)
        {
            green.SetActive(true);
            Score = green.GetComponent<UILabel>();
            Score.text = "+" + SSWYUnitConvert.GetPlayBackFloatString(score);
        }
        else
        {
            red.SetActive(true);
            Score = red.GetComponent<UILabel>();
            Score.text = SSWYUnitConvert.GetPlayBackFloatString(score);
        }
        GameObject icon = playerObject.transform.Find("icon").gameObject;
        RALREVANLoadWebTexture.Instance.LoadTexture2D(icon, headIconUrl, -1);
    }

    /// <summary>
    /// Later checks overwrite earlier ones: with zuo 2 and pao 3 the text is 跑3, and with both at 0
    /// it stays 没事. bshow only toggles visibility; the text is written either way.
    /// </summary>
    public void setPaoFen(int zuo, int pao, bool bshow = true)
    {
        paofenInfo.gameObject.SetActive(bshow);
        paofenInfo.text = "没事";
        if (zuo > 0)
        {
            paofenInfo.text = "座" + zuo;
        }
        if (pao > 0)
        {
            paofenInfo.text = "跑" + pao;
        }
    }

    /// <summary>
    /// Resets the score display to green "0" without going through the converter; it needs green
    /// and red cached by ShowPlayerInfo.
    /// </summary>
    public void Init_score_thd()
    {
        red.SetActive(false);
        green.SetActive(true);
        green.GetComponent<UILabel>().text = "0";
    }

    /// <summary>
    /// Refreshes the score from a playback step's per-seat totals. A step that is null, or whose
    /// putout_cards is null or empty, leaves the shown score untouched.
    /// </summary>
    public void Updata_score(FrdGamePartVideoStep step)
    {
        if (step == null)
        {
            return;
        }
        if (step.putout_cards == null)
        {
            return;
        }
        if (step.putout_cards.Length == 0)
        {
            return;
        }

        // _seat is used directly as the index into site_cur_score, so seat numbers must be valid
        // indexes of that array. The sign rule matches ShowPlayerInfo, except that zero also goes
        // through the converter.
        int score = step.site_cur_score[_seat];
        green.SetActive(false);
        red.SetActive(false);
        UILabel Score = null;
        if (score == 0)
        {
            green.SetActive(true);
            Score = green.GetComponent<UILabel>();
            Score.text = SSWYUnitConvert.GetPlayBackFloatString(score);
        }
        else if (score > 0)
        {
            green.SetActive(true);
            Score = green.GetComponent<UILabel>();
            Score.text = "+" + SSWYUnitConvert.GetPlayBackFloatString(score);
        }
        else
        {
            red.SetActive(true);
            Score = red.GetComponent<UILabel>();
            Score.text = SSWYUnitConvert.GetPlayBackFloatString(score);
        }

    }

    /// <summary>
    /// card is used directly as the sprite name. The child icon is shown only when isSysPlay is
    /// exactly 1; any other value hides it.
    /// </summary>
    public void ShowPlaycard(string card, int isSysPlay)
    {
        playcardObject.SetActive(true);
        playcardObject.GetComponent<UISprite>().spriteName = card;
        if (isSysPlay == 1)
        {
            playcardObject.transform.Find("icon").gameObject.SetActive(true);
        }
        else
        {
            playcardObject.transform.Find("icon").gameObject.SetActive(false);
        }
    }

    public void HidePlaycard()
    {
        playcardObject.SetActive(false);
    }

    #region 展示事件相关

    /// <summary>
    /// Wraps text in NGUI's [RRGGBB]...[-] inline colour markup for UILabel.
    /// </summary>
    public string GetRedString(string txt)
    {
        return "[E90651]" + txt + "[-]";
    }

    public string GetOrangeString(string txt)
    {
        return "[FFC600]" + txt + "[-]";
    }

    public string GetBlueString(string txt)
    {
        return "[2E4EE7]" + txt + "[-]";
    }

    /// <summary>
    /// 展示最近牌操作
    /// </summary>
    /// <param name="cardType"></param>
    public virtual void ShowEvent(int cardType)
    {
        // Hu-type results go to huEvent: 0 and 7 in red, -1 in orange. Meld actions 1 to 6 go to
        // cardEvent in orange, with 2 and 4 showing the same text. Any other code, such as the
        // discard action 9 that RefreshHandCard passes, leaves both labels unchanged.
        switch (cardType)
        {
            case 0:
                huEvent.text = GetRedString("胡");
                break;
            case 7:
                huEvent.text = GetRedString("自摸");
                break;
            case 1:
                cardEvent.text = GetOrangeString("碰");
                break;
            case 2:
                cardEvent.text = GetOrangeString("杠");
                break;
            case 4:
                cardEvent.text = GetOrangeString("杠");
                break;
            case 3:
                cardEvent.text = GetOrangeString("砸");
                break;
            case 5:
                cardEvent.text = GetOrangeString("钻");
                break;
            case 6:
                cardEvent.text = GetOrangeString("边");
                break;
            default:
                // -1 has no case label of its own, so it is handled in default; it is the only
                // default value that writes a label.
                if (cardType == -1)
                {
                    huEvent.text = GetOrangeString("流局");
                }
                break;
        }
    }

    /// <summary>
    /// 隐藏操作标识显示
    /// </summary>
    public void HideEvent()
    {
        // Clears text only; the label parents stay active from ShowPlayerInfo.
        cardEvent.text = string.Empty;
        huEvent.text = string.Empty;
    }
    #endregion

    /// <summary>
    /// 清除当前桌面所有牌
    /// </summary>
    public void ClearCard()
    {
        // Hides the three card views first, then the discard marker and the action labels; the
        // last two need ShowPlayerInfo to have run.
        _handcard.Hide();
        _downcard.Hide();
        _playcard.Hide();
        HidePlaycard();
        HideEvent();
    }
}
