/*
 * Drives a match result view with three panels: an award reel panel, a rank panel and a settlement
 * panel, all found under _view and wired up in Prog_InitView, which must run before any other
 * method. Callers assign the public Action fields, then call ShowRank, Settlement or
 * ShowAwardValue, each of which first re-reads the shared _info from GameClient. The award display
 * is a chain of callbacks: ShowAwardValue fills five reels and shows the countdown, then the
 * countdown clip, two timed waits, the "Panel_jl" clip and a fireball tween hand off in turn until
 * FireBallFinish raises effectFinish. Button clicks reach the owner only through the exit, share
 * and next actions.
 */
using System;
using System.Collections.Generic;
using ElteNo.CBase;
using UnityEngine;
using BririBex;
using TordaTia;

namespace ZalvaFen
{
/// <summary>
/// 周老虎协议界面 
/// </summary>
[NGUIRepath("ComAsset/composite/prefabs/MahjongAsset/UI/ZLSBaseV")]
public class SSWYZLSBaseVController : RALREVANViewLocalBase
{

    /// <summary>
    /// Each action is checked for null before it is invoked, so leaving one unassigned makes its
    /// button do nothing. exit is raised by both btn_exit and btn_back.
    /// </summary>
    public Action exit;   //点击关闭的Action
    public Action share;  //点击分享的Action
    public Action next;   //点击下一局的Action
    public Action updateInfo; //更新界面的Action
    /// <summary>
    /// Raised by FireBallFinish, the last link of the award animation chain that ShowAwardValue
    /// starts.
    /// </summary>
    public Action effectFinish;//中了大奖回调

    /// <summary>
    /// These panel transforms stay null until Prog_InitView looks them up. Most methods below use
    /// them without a null check.
    /// </summary>
    private Transform _jiangli;     //周老虎大奖界面
    private Transform _rank;        //本场排名界面
    private Transform _settlement;  //本局结算

    private Transform _time;//滴答滴答的
    private Transform _fireBall;//火花球
    private Transform _fireExplosion;//火花球爆炸
    /// <summary>
    /// Overwritten at the start of ShowAwardValue, ShowRank(true) and Settlement, so each display
    /// uses the current match state.
    /// </summary>
    private MatchInfo _info;        //比赛状态类
    private Color _myColor;         //我的名字颜色
    private Color _myEffectColor;   //我的名字边上的颜色

    /// <summary>
    /// Looked up once in Prog_InitView with an "as" cast, so it is null if the registered proxy has
    /// another type. ShowRank reads each player's data from its Players map by seat.
    /// </summary>
    private ZalvaFenGamePController mproxy;//local   

    public SSWYZLSBaseVController(SSWYUIAsset asset)
        : base(asset)
    {
        // Yellow (1, 1, 0.2) for the seat 0 score text and orange (1, 0.5, 0) for its gradient
        // bottom. Other seats use white and gray.
        _myColor = new Color(1f, 1f, 0.2f);
        _myEffectColor = new Color(1f, 0.5f, 0f);
    }




    /// <summary>
    /// Runs the base setup first so _view exists, then finds the panels. The events hook up the
    /// award chain: countdown finish goes to CanPlayRollEffect, the award panel's animation finish
    /// goes to SmallEffectFinish, and the fireball tween finish goes to FireBallFinish.
    /// </summary>
    protected override void Prog_InitView()
    {
        base.Prog_InitView();

        mproxy = GameFacade.Instance.RetrieveProxy("MahjongGameProxy") as ZalvaFenGamePController;

        _jiangli = _view.transform.Find("Panel_jl");
        _time = _view.transform.Find("Panel_time");
        _fireBall = _view.transform.Find("fireBall");
        _fireExplosion = _view.transform.Find("fireExplosion");

        // _time and _jiangli must be found before these listeners are attached, so this has to
        // come after the Find calls.
        AnimationEventListener.Get(_time.Find("effect_countDown").gameObject).finish += CanPlayRollEffect;
        AnimationEventListener.Get(_jiangli.gameObject).finish += SmallEffectFinish;

        TweenPosition tween = _fireBall.GetComponent<TweenPosition>();
        tween.AddOnFinished(FireBallFinish);

        _rank = _view.transform.Find("Panel_rank");
        // Gets the AppearEffect already on the rank panel, or adds one if there is none.
        AppearEffect appear = _rank.GetComponent<AppearEffect>();
        if (appear == null)
            appear = _rank.gameObject.AddComponent<AppearEffect>();

        // Turned off so the rank panel stays up until ShowRank(false) or HideMatchInfo
        // hides it.
        _rank.GetComponent<DelayHideTip>().enabled = false;

        // Both panels start hidden. CanPlayRollEffect and ShowRank turn them on.
        _jiangli.gameObject.SetActive(false);
        _rank.gameObject.SetActive(false);
        _settlement = _view.transform.Find("Panel_settlement");

        //设置点击结算界面按钮的响应事件
        GameObject go = _settlement.Find("btn_exit").gameObject;
        ButtonEvent eve = ButtonEvent.Get(go);
        // The exit button calls ExitView directly. The other buttons go through ClickAction,
        // which routes by GameObject name.
        eve.SetPlayTweenFinishCallBackWithObj(ExitView);
        eve.IsPressTruePlaySound = false;

        // Both btn_next objects share one name, so ClickAction calls next for either of them.
        // Renaming a button in the prefab would break its routing.
        GameObject go1 = _settlement.Find("Container_normal/btn_share").gameObject;
        EffectButtonEvent eveEffect = EffectButtonEvent.Get(go1);
        eveEffect.SetTarget(go1, go1);
        eveEffect.SetPlayTweenFinishCallBackWithObj(ClickAction);

        GameObject go2 = _settlement.Find("Container_normal/btn_next").gameObject;
        eveEffect = EffectButtonEvent.Get(go2);
        eveEffect.SetTarget(go2, go2);
        eveEffect.SetPlayTweenFinishCallBackWithObj(ClickAction);

        GameObject go3 = _settlement.Find("Container_center/btn_next").gameObject;
        eveEffect = EffectButtonEvent.Get(go3);
        eveEffect.SetTarget(go3, go3);
        eveEffect.SetPlayTweenFinishCallBackWithObj(ClickAction);

        // btn_back goes to the same exit action as btn_exit.
        GameObject go4 = _settlement.Find("Container_normal/btn_back").gameObject;
        eveEffect = EffectButtonEvent.Get(go4);
        eveEffect.SetTarget(go4, go4);
        eveEffect.SetPlayTweenFinishCallBackWithObj(ClickAction);
    }



    /// <summary>
    /// Routes a click by the clicked GameObject's name. btn_exit and btn_back both call exit, and a
    /// name that matches no case is ignored.
    /// </summary>
    private void ClickAction(GameObject go)
    {
        switch (go.name)
        {
            case "btn_exit":
                if (exit != null)
                    exit();
                break;
            case "btn_share":
                if (share != null)
                    share();
                break;
            case "btn_next":
                if (next != null)
                    next();
                break;
            case "btn_back":
                if (exit != null)
                    exit();
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// Raises exit only when flag is true and exit is assigned.
    /// </summary>
    private void ButtonExit(GameObject go, bool flag)
    {
        if (flag && exit != null)
        {
            exit();
        }
    }

    /// <summary>
    /// Invoked by btn_exit's tween-finish callback and passes the click on to the owner's exit
    /// action.
    /// </summary>
    private void ExitView(GameObject go)
    {
        if (exit != null)
        {
            exit();
        }
    }


    /// <summary>
    /// 显示比赛结束时界面 周老虎排名奖励占比数
    /// </summary>
    public void ShowAwardValue()
    {
        // Also needs a current room, since room_grade picks the background variant below.
        _info = GameClient.GetCurMatchInfo();
        GameRoom room = GameClient.GetCurGameRoom();

        Transform bg = _jiangli.Find("bg");
        Transform bg2 = _jiangli.Find("bg2");

        // Chooses one of three background variants and keeps bg and bg2 in step. A grade above 2
        // shows "3", exactly 2 shows "2", and anything else, including 0 or negative values, shows
        // "1".
        if (room.room_grade > 2)
        {
            bg.Find("3").gameObject.SetActive(true);
            bg2.Find("3").gameObject.SetActive(true);

            bg.Find("2").gameObject.SetActive(false);
            bg2.Find("2").gameObject.SetActive(false);

            bg.Find("1").gameObject.SetActive(false);
            bg2.Find("1").gameObject.SetActive(false);
        }
        else if (room.room_grade == 2)
        {
            bg.Find("2").gameObject.SetActive(true);
            bg2.Find("2").gameObject.SetActive(true);

            bg.Find("1").gameObject.SetActive(false);
            bg2.Find("1").gameObject.SetActive(false);

            bg.Find("3").gameObject.SetActive(false);
            bg2.Find("3").gameObject.SetActive(false);
        }
        else
        {
            bg.Find("1").gameObject.SetActive(true);
            bg2.Find("1").gameObject.SetActive(true);

            bg.Find("3").gameObject.SetActive(false);
            bg2.Find("3").gameObject.SetActive(false);

            bg.Find("2").gameObject.SetActive(false);
            bg2.Find("2").gameObject.SetActive(false);
        }

        // award_mult must be non-zero, because it divides award_value below.
        int award_mult = _info.award_mult;
        int award_value = _info.award_value;

        // Maps each reel key "1" to "5" to the sprite that reel should stop on. That is the i-th
        // character of strVal, or "sz" if strVal is shorter. Example: award_value 120000 gives
        // "12w", so reels 1 to 3 stop on "1", "2", "w" and reels 4 and 5 on "sz". Characters past
        // the fifth get no reel.
        Dictionary<string, string> awardVals = new Dictionary<string, string>();
        string strVal = GetString(award_value);
        for (int i = 1; i < 6; i++)
        {
            if (strVal.Length >= i)
            {
                awardVals.Add(i.ToString(), strVal[i - 1].ToString());
            }
            else
            {
                awardVals.Add(i.ToString(), "sz");
            }
        }


        // Integer division. Example: 120000 / 4 = 30000.
        int awardMultBase = award_value / award_mult;
        // One strip of sprite names per reel, filled in a fixed order: all candidates suffixed "2"
        // twice, then two candidates suffixed "1", then one unsuffixed candidate, and finally the
        // real award character.
        Dictionary<string, List<string>> awardMultSlice = new Dictionary<string, List<string>>();
        for (int i = 1; i < 6; i++)
        {
            awardMultSlice.Add(i.ToString(), new List<string>());
        }
        List<string> mult = new List<string>();

        // Builds the candidate amounts. Each award_mult_base factor is multiplied by the base and
        // formatted. With base 30000, factors 1, 2 and 4 give "30000", "60000" and "12w".
        foreach (int mul in _info.award_mult_base)
        {
            int mulBase = mul * awardMultBase;
            string strId = GetString(mulBase);
            mult.Add(strId);
        }

        // This pass and the identical one after it each append every candidate with suffix "2", so
        // each candidate appears twice on each strip.
        foreach (string str in mult)
        {
            for (int i = 1; i < 6; i++)
            {
                if (str.Length >= i)
                {
                    awardMultSlice[i.ToString()].Add(str[i - 1].ToString() + "2");
                }
                else
                {
                    awardMultSlice[i.ToString()].Add("sz2");
                }
            }
        }
        foreach (string str in mult)
        {
            for (int i = 1; i < 6; i++)
            {
                if (str.Length >= i)
                {
                    awardMultSlice[i.ToString()].Add(str[i - 1].ToString() + "2");
                }
                else
                {
                    awardMultSlice[i.ToString()].Add("sz2");
                }
            }
        }
        // Random.Range with int arguments excludes the upper bound, so any index can be drawn. Two
        // random removals plus the replacement step below leave count minus 2 entries, and mult[2]
        // is read afterwards, so award_mult_base needs at least five entries.
        mult.RemoveAt(UnityEngine.Random.Range(0, mult.Count));

        // Adds only the first two remaining candidates, with suffix "1". count1 stops the loop
        // after two.
        int count1 = 0;
        foreach (string str in mult)
        {
            count1++;
            for (int i = 1; i < 6; i++)
            {
                if (str.Length >= i)
                {
                    awardMultSlice[i.ToString()].Add(str[i - 1].ToString() + "1");
                }
                else
                {
                    awardMultSlice[i.ToString()].Add("sz1");
                }
            }
            if (count1 >= 2)
            {
                break;
            }
        }
        mult.RemoveAt(UnityEngine.Random.Range(0, mult.Count));

        //放中间的奖值
        if (mult.Contains(strVal))
        {
            mult.Remove(strVal);
            mult.Add(strVal);
        }
        else
        {
            mult.RemoveAt(UnityEngine.Random.Range(0, mult.Count));
            mult.Add(strVal);
        }
        for (int i = 1; i < 6; i++)
        {
            if (mult[2].Length >= i)
            {
                awardMultSlice[i.ToString()].Add(mult[2][i - 1].ToString());
            }
            else
            {
                awardMultSlice[i.ToString()].Add("sz");
            }
        }

        // The last entry of every strip is the real award character, the same one passed as the
        // stop value in awardVals.
        for (int i = 1; i < 6; i++)
        {
            if (strVal.Length >= i)
            {
                awardMultSlice[i.ToString()].Add(strVal[i - 1].ToString());
            }
            else
            {
                awardMultSlice[i.ToString()].Add("sz");
            }
        }

        // The children of "roll" must be named "1" to "5", because item.name is the key into both
        // dictionaries.
        Transform roll = _jiangli.Find("roll");

        for (int i = 1; i < 6; i++)
        {
            Transform item = roll.Find(i.ToString());

            // Adds the roll component when it is missing and sets its timing on every call, so
            // repeated awards reuse the same component.
            SpriteRollEffect effectRoll = item.GetComponent<SpriteRollEffect>();
            if (effectRoll == null)
                effectRoll = item.gameObject.AddComponent<SpriteRollEffect>();

            // rollTime 2.5 matches the 2.5 s wait in CanPlayRollEffect, so the light effect
            // turns on as the reels stop.
            effectRoll.rollTime = 2.5F;
            effectRoll.cycleTime = 1.0F;
            effectRoll.offset = 50;

            effectRoll.InitRoll(awardMultSlice[item.name].ToArray(), true, awardVals[item.name]);
        }
        // Showing the countdown panel plays its clip. Its finish event then calls
        // CanPlayRollEffect.
        _time.gameObject.SetActive(true);
        // The timer sound starts together with the countdown panel, before the reels begin.
        ZalvaFenSoundPlay.Instance.PlayGameEffectSound(ZalvaFenSoundPlay.EffectType.zlsTimer);
    }
    /// <summary>
    /// Called by the countdown clip's finish event. It returns early once _view is gone, so a late
    /// event does not touch destroyed objects.
    /// </summary>
    private void CanPlayRollEffect()
    {
        if (_view == null)
            return;

        _time.gameObject.SetActive(false);

        // Stops any running clip and resets the scale to 1 before showing the panel, because the
        // "Panel_jl" clip started in WaitForLightEffect changes the panel's scale.
        _jiangli.GetComponent<Animation>().Stop();
        _jiangli.localScale = Vector3.one;
        _jiangli.gameObject.SetActive(true);
        ZalvaFenSoundPlay.Instance.PlayGameEffectSound(ZalvaFenSoundPlay.EffectType.Runner);

        // Schedules RollEffectFinish after 2.5 s. If CoroutineManager.Instance is null, the chain
        // stops here and effectFinish is never raised.
        if (CoroutineManager.Instance != null)
            CoroutineManager.Instance.Play(2.5f, RollEffectFinish);
    }

    //中奖界面，灯效出来
    private void RollEffectFinish()
    {
        // Same early return as CanPlayRollEffect. After that it shows the light effect for 2 s,
        // then calls WaitForLightEffect.
        if (_view == null)
            return;
        _jiangli.Find("effect").gameObject.SetActive(true);
        CoroutineManager.Instance.Play(2f, WaitForLightEffect);
    }
    //等待灯效2s后，滚轮缩小到4个图标大小，淡出隐藏
    private void WaitForLightEffect()
    {
        if (_view == null)
            return;
        _jiangli.Find("effect").gameObject.SetActive(false);
        // This clip's finish event, registered in Prog_InitView, calls SmallEffectFinish.
        _jiangli.GetComponent<Animation>().Play("Panel_jl");
    }

    //滚轮动画缩小动画完成
    private void SmallEffectFinish()
    {
        // Sends the fireball from its tween start to x = -(Screen.width / 2) and y = Screen.height
        // / 2, which is (-960, 540) on a 1920x1080 screen. The width is halved with integer
        // division. Particles are cleared and both tweens are reset first, so a repeat flight
        // starts fresh.
        TweenPosition tweenPos = _fireBall.GetComponent<TweenPosition>();
        _fireBall.Find("root/littleStars").GetComponent<ParticleSystem>().Clear();
        tweenPos.to = new Vector3(Screen.width / 2 * -1, Screen.height / 2f, 0);
        tweenPos.ResetToBeginning();
        _fireBall.gameObject.SetActive(true);
        tweenPos.Play();

        TweenPosition tween = _fireBall.Find("root").GetComponent<TweenPosition>();
        tween.ResetToBeginning();
        tween.Play();

        // The explosion is shown together with the fireball. FireBallFinish hides both.
        _fireExplosion.gameObject.SetActive(true);
        ZalvaFenSoundPlay.Instance.PlayGameEffectSound(ZalvaFenSoundPlay.EffectType.Fire);
    }

    //火球飞向角落结束
    private void FireBallFinish()
    {
        // Called when the outer fireball tween finishes. It hides the effects and the award panel,
        // then tells the owner the award sequence is over.
        _fireBall.gameObject.SetActive(false);
        _fireExplosion.gameObject.SetActive(false);

        _jiangli.gameObject.SetActive(false);

        if (effectFinish != null)
            effectFinish();
    }


    /// <summary>
    /// 根据int值获取大于等于万的转换字符串
    /// </summary>
    /// <param name="val">整数值</param>
    /// <returns></returns>
    private string GetString(int val)
    {
        // Values below 100000 come back as plain digits. Otherwise the result is the whole
        // ten-thousands followed by "w", plus the thousands digit and "q" when that digit is
        // non-zero. Example: 125000 gives 12 and 5, so "12w5q". Values of 100000000 or more take
        // the "e" branch.
        string result = string.Empty;
        if (val >= 100000)
        {
            int remainder1 = val / 10000;
            int remainder2 = (val % 10000) / 1000;

            if (remainder1 >= 10000)
            {
                int remainderA = remainder1 / 10000;
                int remainderB = (remainder1 % 10000) / 1000;

                result = remainderA.ToString() + "e";
                if (remainderB != 0)
                    result = result + remainder2.ToString() + "qw";
            }
            else
            {
                result = remainder1.ToString() + "w";
                if (remainder2 != 0)
                    result = result + remainder2.ToString() + "q";
            }
        }
        else
        {
            result = val.ToString();
        }
        return result;
    }

    /// <summary>
    /// 打开界面
    /// </summary>
    /// <param name="flag">默认参数为true</param>
    public void ShowUI(bool flag)
    {
        // flag is not read; the view is always activated.
        _view.SetActive(true);
    }


    /// <summary>
    /// 显示本场比赛当前排名
    /// </summary>
    /// <param name="flag">默认参数为true</param>
    public void ShowRank(bool flag)
    {
        // Hiding only toggles the panel and does not refresh _info.
        if (!flag)
        {
            _rank.gameObject.SetActive(flag);
            return;
        }

        _info = GameClient.GetCurMatchInfo();

        //处理分享按钮的显示和隐藏
        GameObject go = _settlement.Find("Container_normal/btn_share").gameObject;
        go.SetActive(true);
        if (_info.champion_windata == null)
        {
            go.SetActive(false);
        }
        else if (_info.champion_windata.Length < 3)
        {
            go.SetActive(false);
        }
        else if (_info.champion_windata[2] == null)
        {
            go.SetActive(false);
        }
        else
        {
            go.SetActive(true);
        }


        RALREVANPlayerPController proxy = GameFacade.Instance.RetrieveProxy("PlayerProxy") as RALREVANPlayerPController;
        // For each seat 0 to 3, last_paiming[seat] picks the row "itemN". A 0 falls back to the
        // seat's own row, i + 1. Example: last_paiming {2, 1, 4, 3} puts seat 0 in item2 and seat
        // 1 in item1.
        for (int i = 0; i < 4; i++)
        {
            Transform currentItem = null;
            if (_info.last_paiming[i] != 0)
            {
                currentItem = _rank.Find("item" + _info.last_paiming[i].ToString());
            }
            else
            {
                currentItem = _rank.Find("item" + (i + 1).ToString());
            }
            Transform my = currentItem.Find("bg_my");
            Transform rank = currentItem.Find("rank");
            Transform rankmy = currentItem.Find("rank_my");
            RALREVANPlayerSite site = (RALREVANPlayerSite)i;
            // Only the row for MySite shows the highlight background and the "rank_my" marker. All
            // other rows show the plain "rank".
            my.gameObject.SetActive(site == RALREVANPlayerSite.MySite);
            rankmy.gameObject.SetActive(site == RALREVANPlayerSite.MySite);
            rank.gameObject.SetActive(site != RALREVANPlayerSite.MySite);

            if (currentItem != null)
            {
                UILabel lv = currentItem.Find("Label_lv").GetComponent<UILabel>();
                lv.text = mproxy.Players[site].game_info[0].ToString();
                lv.text = string.Empty;
                UILabel name = currentItem.Find("Label_name").GetComponent<UILabel>();
                name.text = mproxy.Players[site].username;

                UILabel score = currentItem.Find("Label_score").GetComponent<UILabel>();
                score.color = ((int)site == 0 ? _myColor : Color.white);
                score.gradientBottom = ((int)site == 0 ? _myEffectColor : Color.gray);
                //奖池得分默认0  读取玩家信息明文数值 
                score.text = "得分 : " + mproxy.Players[site].getCurMoney().ToString("N0");

                //头像
                string headId = mproxy.Players[site].head_img.ToString();
                // A head_img of 0 means no custom head, so a default icon is chosen by sex. IDs
                // are left-padded with zeros to nine characters, for example "123" becomes
                // "000000123".
                if (headId.Equals("0"))
                {
                    //默认头像，男女生处理
                    string tempId = SetHeadIcon(mproxy.Players[site].userSex == 1 ? 1 : 0);
                    tempId = tempId.PadLeft(9, '0');
                    Texture2D tex = RALREVANHeadPortraitVController.FindHeadIconToID(tempId);
                    currentItem.Find("bg_role/head").GetComponent<UITexture>().mainTexture = tex;
                }
                else
                {
                    headId = headId.PadLeft(9, '0');
                    currentItem.Find("bg_role/head").GetComponent<UITexture>().mainTexture = RALREVANHeadPortraitVController.FindHeadIconToID(headId);
                }
            }
        }

        _rank.gameObject.SetActive(true);
    }
    /// <summary>
    /// 结算界面信息面板处理
    /// </summary>
    /// <param name="flag">默认参数为true</param>
    public void Settlement(bool flag)
    {
        // The view is activated even if the method returns early below. flag only controls the
        // settlement panel at the end.
        if (_view != null)
            _view.gameObject.SetActive(true);

        _info = GameClient.GetCurMatchInfo();

        // Logs which field is missing and returns without filling the panel.
        if (_info == null || _info.last_paiming == null)
        {
            if (_info == null)
                TordaTia.Console.LogError("_info == null");
            else if (_info.last_paiming == null)
                TordaTia.Console.LogError("last_paiming == null");
            return;
        }

        // Entry 0, seat 0, gives the placement used for everything below.
        int rank = _info.last_paiming[0];
        UILabel winCoin = _settlement.Find("bg_kld/Label").GetComponent<UILabel>();
        UILabel Coupon = _settlement.Find("bg_px/Label").GetComponent<UILabel>();
        UILabel mallCoupon = _settlement.Find("bg_hf/Label").GetComponent<UILabel>();
        UILabel phonePiece = _settlement.Find("bg_zs/Label").GetComponent<UILabel>();

        GameObject labGL = _settlement.Find("Label_gl").gameObject;
        labGL.SetActive(false);

        string rankStr = rank == 1 ? "一" : rank == 2 ? "二" : rank == 3 ? "三" : "四";


        // Shows only the rank_number child whose name equals the rank, such as "2".
        foreach (Transform item in _settlement.Find("rank_number"))
        {
            item.gameObject.SetActive(rank.ToString().Equals(item.name));
        }

        _settlement.Find("icon_win").gameObject.SetActive(1 == rank);
        _settlement.Find("icon_lose").gameObject.SetActive(!(1 == rank));

        GameObject normal = _settlement.Find("Container_normal").gameObject;
        GameObject center = _settlement.Find("Container_center").gameObject;

        // A win (rank 1) shows Container_normal with share, next and back. Any other rank shows
        // Container_center, which has only next.
        normal.gameObject.SetActive(1 == rank);
        center.gameObject.SetActive(!(1 == rank));

        TordaTia.RALREVANGamePController GamePController = GameFacade.Instance.RetrieveProxy("GameProxy") as TordaTia.RALREVANGamePController;
        // For GameType 3, only bg_hf can show, filled with match_award_desc when rank is 1. Any
        // other rank hides it and shows Label_gl instead.
        if(GamePController.GameType == 3)//现金赛处理
        {
            _settlement.Find("bg_zs").gameObject.SetActive(false);
            _settlement.Find("bg_kld").gameObject.SetActive(false);
            _settlement.Find("bg_px").gameObject.SetActive(false);
            _settlement.Find("bg_hf").gameObject.SetActive(true);
            //本局可得
            string value = _info.last_win_money[0].ToString("N0");
            winCoin.text = value.Length > 0 ? "+" + value : value;
            if(rank == 1)
            {
                string message = _info.cur_game_room.match_award_desc;
                mallCoupon.text = message;
                TordaTia.Console.LogNotice(message);
            }
            else
            {
                _settlement.Find("bg_hf").gameObject.SetActive(false);
                labGL.SetActive(true);
            }
        }
        else
        {
            _settlement.Find("bg_zs").gameObject.SetActive(false);
            _settlement.Find("bg_kld").gameObject.SetActive(false);
            _settlement.Find("bg_px").gameObject.SetActive(false);
            // All four reward panels are hidden first, so only the one chosen below is visible.
            _settlement.Find("bg_hf").gameObject.SetActive(false);
            // Award types kld, xsj and zuanshi each show one reward panel. Any other type shows none.
            if (_info.cur_game_room.match_award_type == (int)RALREVANMatchAwardType.kld)
            {
                string money = _info.last_win_money[0].ToString("N0");
                winCoin.text = "+" + money;
                Coupon.text = string.Empty;
                _settlement.Find("bg_kld").gameObject.SetActive(true);
            }
            else if (_info.cur_game_room.match_award_type == (int)RALREVANMatchAwardType.xsj)
            {
                string px = _info.last_win_pxie[0].ToString("N0");
                Coupon.text = "+" + px;
                _settlement.Find("bg_px/icon").GetComponent<UITexture>().mainTexture = RALREVANTextureResManager.Instance.GetCurTextureByName("common_09");
                _settlement.Find("bg_px").gameObject.SetActive(true);
            }
            else if (_info.cur_game_room.match_award_type == (int)RALREVANMatchAwardType.zuanshi)
            {
                string money = _info.last_win_money[0].ToString("N0");
                phonePiece.text = "+" + money;
                _settlement.Find("bg_zs").gameObject.SetActive(true);
            }
        }

        UILabel lab_alert = _settlement.Find("Label_alert").GetComponent<UILabel>();
        lab_alert.color = Color.white;
        // The alert text is looked up by one of two text IDs, chosen by whether rank is 1.
        lab_alert.text = (rank == 1 ? RALREVANTextManager.Instance.GetByID("2301115") : RALREVANTextManager.Instance.GetByID("2301116"));

        _settlement.gameObject.SetActive(flag);
    }
    //隐藏排名界面
    public void HideMatchInfo()
    {
        // Does nothing when _view is null. When _rank was never found, it looks up "Panel_rank"
        // again before hiding it.
        if (_view != null)
        {
            if (_rank != null)
            {
                _rank.gameObject.SetActive(false);
            }
            else
            {
                _rank = _view.transform.Find("Panel_rank");
                _rank.gameObject.SetActive(false);
            }
        }
    }
    //隐藏单局大奖奖励界面
    public void HideAward()
    {
        // Hides the countdown and the award panel but cancels no pending callbacks from the award
        // chain.
        if (_view != null)
        {
            _time.gameObject.SetActive(false);
            _jiangli.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Scans the head portrait config lines with "\r" removed. For sex 1 it keeps lines whose last
    /// character is '0', otherwise lines ending in '1', and returns the first match. If nothing
    /// matches it returns an empty string, which ShowRank pads to "000000000".
    /// </summary>
    private string SetHeadIcon(int sex)
    {
        string tempID = string.Empty;
        RALREVANHeadPortraitPController proxy = GameFacade.Instance.RetrieveProxy("HeadPortraitProxy") as RALREVANHeadPortraitPController;//基础，不需要独立的
        List<string> config = proxy.GetConfig();
        List<string> _defaultIcon = new List<string>();
        for (int i = 0; i < config.Count; i++)
        {
            string temp = config[i].Replace("\r", string.Empty);
            int lastIndex = 0;
            if (sex == 1)
            {
                lastIndex = temp.LastIndexOf("0");
            }
            else
            {
                lastIndex = temp.LastIndexOf("1");
            }

            if (lastIndex == (temp.Length - 1))
            {
                _defaultIcon.Add(temp);
            }
        }
        if (_defaultIcon.Count > 0)
        {
            tempID = _defaultIcon[0];
        }

        return tempID;
    }

}
}
