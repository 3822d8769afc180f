/*
 * Runs the lucky-card reveal: the unpicked cards flip over to show the remaining prizes in random
 * order, and once every flip has finished, the picked card is highlighted and its prize is
 * delivered. Prize strings are parsed into RALREVANLuckyCardAwardInfo, which also sorts the count
 * into a level. All state is shared through the view controller given to Set: the cards, the prize
 * strings, a count of finished flips and the lantern flash period. Because of that, Set must be
 * called before any other public method.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using BririBex;


public class LuckyCardScript : MonoBehaviour
{
    private RALREVANLuckyCardVController lcView;

    /// <summary>
    /// Stores the view controller that every other method reads and writes.
    /// </summary>
    public void Set(RALREVANLuckyCardVController lcView)
    {
        this.lcView = lcView;
    }

    public void TurnFrontOtherCards()
    {
        // The coroutine is started by its string name, so it can also be stopped by that name with
        // StopCoroutine.
        StartCoroutine("turnFrontOtherCardsInCoroutine", 0.7f);
    }

    IEnumerator turnFrontOtherCardsInCoroutine(float sec)
    {
        // 随机获得其他9个奖项的有序列表
        List<string> otherAwardsStr = randomOrder(lcView.itemStrArr);
        // List.Remove takes out only the first matching entry, so each remaining string goes to
        // exactly one unselected card.
        otherAwardsStr.Remove(lcView.itemStrSelected);
        yield return new WaitForSeconds(sec);
        // 翻牌
        for (int i = 0; i < 10; i++)
        {
            // The loop always visits ten cards. The shuffled list must hold at least as many
            // entries as there are unselected cards, because each unselected card takes one entry.
            if (lcView.cardEventArr[i].isSelected == false)
            {
                lcView.cardEventArr[i].SetAwardUI(getAwardInfo(otherAwardsStr[0]));
                otherAwardsStr.Remove(otherAwardsStr[0]);
                // Each flip reports back to showResult, which counts finished flips.
                lcView.cardEventArr[i].SetCallBackOnTurnFinish(showResult);
                lcView.cardEventArr[i].card.GetComponent<Animation>().Play("turncard");
            }
        }
        RALREVANAudioClipManager.Instance.PlaySoundStart(49000205, false);
    }

    private List<string> randomOrder(string[] strArr)
    {
        List<string> strList = new List<string>(strArr);
        System.Random randomIndex = new System.Random();
        List<string> uRandomList = new List<string>();
        foreach (string item in strList)
        {
            // Random.Next(n) returns a value from 0 to n-1, and Next(0) returns 0, so each item is
            // inserted before an existing element. Example with a, b, c: a goes to 0 giving [a], b
            // goes to 0 giving [b,a], then c goes to 0 or 1 giving [c,b,a] or [b,c,a].
            uRandomList.Insert(randomIndex.Next(uRandomList.Count), item);
        }
        return uRandomList;
    }

    private RALREVANLuckyCardAwardInfo getAwardInfo(string awardStr)
    {
        RALREVANAwardType awardType = RALREVANAwardType.Bean;
        int count = 0;
        // The string is expected as "type_count". For "pangxie_20" this gives Crab with count 20,
        // which is level Level2. A prefix that is not listed keeps the Bean default. A string
        // without '_' or with a non-numeric count throws.
        string[] subStrs = awardStr.Split('_');
        /****** Award Type ***/
        switch (subStrs[0])
        {
            case "kuailedou":
                awardType = RALREVANAwardType.Bean;
                break;
            case "pangxie":
                awardType = RALREVANAwardType.Crab;
                break;
            case "huafei":
                awardType = RALREVANAwardType.PhoneFees;
                break;
        }
        /*************** Award Count ***/
        count = System.Convert.ToInt32(subStrs[1]);
        RALREVANLuckyCardAwardInfo awardInfo = new RALREVANLuckyCardAwardInfo(awardType, count);
        return awardInfo;
    }

    /// <summary>
    /// show the result when the card animation complete
    /// </summary>
    private void showResult()
    {
        lcView.readyCardCount += 1;
        // The selected card never flips, so the result appears once flips equals the card count
        // minus one. With ten cards, the ninth callback triggers it.
        if (lcView.readyCardCount == lcView.cardEventArr.Length - 1)
        {
            // The coroutine runs on Main.instance, so it is not tied to this component being
            // active.
            Main.instance.StartCoroutine(showResultInCoroutine(0.5f));
            // reset
            lcView.readyCardCount = 0;
        }
    }

    IEnumerator showResultInCoroutine(float sec)
    {
        /****** Play Sound ============*/
        RALREVANAudioClipManager.Instance.PlaySoundStart(49000203, false);
        yield return new WaitForSeconds(0.05f);
        // Setting a shorter period speeds up the endless lantern loop, because that loop reads
        // this value again before each wait.
        lcView.frequency = 0.17f;
        RALREVANLuckyCardEvent[] cards = lcView.cardEventArr;
        for (int i = 0; i < cards.Length; i++)
        {
            RALREVANLuckyCardEvent card = cards[i];
            if (card.isSelected)
            {
                card.PlayHighSpeedLight();
            }
            else // not selected
            {
                card.setCardColor(new Color(0.5f, 0.5f, 0.5f));
            }
        }
        yield return new WaitForSeconds(sec);
        RALREVANLuckyCardAwardInfo awardInfo = this.getAwardInfo(lcView.itemStrSelected);
        // Bean and Crab prizes go through the award-effect notification. Phone fees instead show
        // the alert panels directly.
        if (awardInfo.type == RALREVANAwardType.Bean || awardInfo.type == RALREVANAwardType.Crab)
        {
            playLuckBox(awardInfo);
        }
        else if (awardInfo.type == RALREVANAwardType.PhoneFees)
        {
            /*** 对于话费显示 ***********/
            lcView.alertResultRoot.SetActive(true);
            /*****  播放背景音乐 ****/
            Main.instance.StartCoroutine(playShowAwardAtLast());
            yield return new WaitForSeconds(0.5f);
            lcView.alertResultOthers.SetActive(true);
        }
    }

    private void playLuckBox(RALREVANLuckyCardAwardInfo awardInfo)
    {
        AwardKinds awardKind = AwardKinds.coin;
        if (awardInfo.type == RALREVANAwardType.Bean)
        {
            awardKind = AwardKinds.coin;
        }
        else if (awardInfo.type == RALREVANAwardType.Crab)
        {
            awardKind = AwardKinds.crab;
        }
        // The award carries executeOnAnimFinish, which the receiver can call when its animation
        // ends.
        GameFacade.Instance.SendNotification(
            "AlertMediatorplaygetcrabeffect",
            (new RALREVANAward(
                awardInfo.count,
                awardKind,
                new System.Action(executeOnAnimFinish),
                true)
            ));
    }

    /// <summary>
    /// Sends three notifications in order: refresh the player's data, destroy the lucky-card view,
    /// then report that the alert handling has finished.
    /// </summary>
    private void executeOnAnimFinish()
    {
        // 发一个更新玩家信息通知
        GameFacade.Instance.SendNotification("update role info");
        // 发一个销毁幸运翻牌的界面的通知
        GameFacade.Instance.SendNotification("LuckyCardMediatordestroy");
        // 发一个静默处理完成通知
        GameFacade.Instance.SendNotification("AlertMediatordealfinishcallback");
    }

    IEnumerator playShowAwardAtLast()
    {
        /*****  播放背景音乐 ****/
        if (RALREVANAudioClipManager.Instance.BkSoundIsPlay())
        {
            RALREVANAudioClipManager.Instance.StopBKSound();
        }
        RALREVANAudioClipManager.Instance.PlaySoundStart(49000202, false);
        // Background music resumes, looping, only after this fixed wait.
        yield return new WaitForSeconds(6.373f);
        RALREVANAudioClipManager.Instance.PlayBKSoundStart(49000001, true);
    }

    public void LanternFlash()
    {
        StartCoroutine("lanternFlashInCoroutine");
    }

    IEnumerator lanternFlashInCoroutine()
    {
        int lanternCount = lcView.lanternArr.Length;
        // The loop never exits by itself. It stops only when the component is disabled or
        // destroyed, or when it is stopped by name.
        while (true)
        {
            for (int i = 0; i < lanternCount; i++)
            {
                // Even-indexed and odd-indexed lanterns are always in opposite states, and they
                // swap after each period.
                if (i % 2 == 0)
                {
                    lanternSetOn(lcView.lanternArr[i]);
                }
                else
                {
                    lanternSetOff(lcView.lanternArr[i]);
                }
            }
            yield return new WaitForSeconds(lcView.frequency);
            for (int i = 0; i < lanternCount; i++)
            {
                if (i % 2 == 0)
                {
                    lanternSetOff(lcView.lanternArr[i]);
                }
                else
                {
                    lanternSetOn(lcView.lanternArr[i]);
                }
            }
            yield return new WaitForSeconds(lcView.frequency);
        }
    }

    private void lanternSetOn(GameObject lantern)
    {
        if (lcView != null)
        {
            // Each lantern must have children named "on" and "off". Transform.Find returns null
            // when a child is missing, and the call on that null would then throw.
            lantern.transform.Find("on").gameObject.SetActive(true);
            lantern.transform.Find("off").gameObject.SetActive(false);
        }
    }

    private void lanternSetOff(GameObject lantern)
    {
        if (lcView != null)
        {
            lantern.transform.Find("off").gameObject.SetActive(true);
            lantern.transform.Find("on").gameObject.SetActive(false);
        }
    }
}
namespace BririBex
{
/// <summary>
/// Lucky card award info.
/// </summary>
    public class RALREVANLuckyCardAwardInfo
    {
        public RALREVANAwardType type;
        public int count;
        public AwardCountLevel level;

        /// <summary>
        /// The level is computed once, here. If type or count is changed later, level is not
        /// updated.
        /// </summary>
        public RALREVANLuckyCardAwardInfo(RALREVANAwardType type, int count)
        {
            this.type = type;
            this.count = count;
            this.level = getAwardCountLevel();
        }
        /// <summary>
        /// Gets the level of the reward count.
        /// </summary>
        private AwardCountLevel getAwardCountLevel()
        {
            AwardCountLevel awardCountLevel = AwardCountLevel.Null;
            switch (type)
            {
            case RALREVANAwardType.Bean:
                // Bean thresholds: 0 to 4999 is Level1, 5000 to 19999 is Level2, anything else is
                // Level3, including negative counts. For example, 20000 gives Level3.
                if (count >= 0 && count < 5000)
                {
                    awardCountLevel = AwardCountLevel.Level1;
                }
                else if (count >= 5000 && count < 20000)
                {
                    awardCountLevel = AwardCountLevel.Level2;
                }
                else
                {
                    awardCountLevel = AwardCountLevel.Level3;
                }
                break;
            case RALREVANAwardType.Crab:
                // Crab thresholds: 0 to 9 is Level1, 10 to 49 is Level2, and anything else is
                // Level3.
                if (count >= 0 && count < 10)
                {
                    awardCountLevel = AwardCountLevel.Level1;
                }
                else if (count >= 10 && count < 50)
                {
                    awardCountLevel = AwardCountLevel.Level2;
                }
                else
                {
                    awardCountLevel = AwardCountLevel.Level3;
                }
                break;
            case RALREVANAwardType.PhoneFees:
                // Phone fees have only two levels: 0 to 4 is Level1, and anything else, negatives
                // included, is Level2. A type with no case here stays AwardCountLevel.Null.
                if (count >= 0 && count < 5)
                {
                    awardCountLevel = AwardCountLevel.Level1;
                }
                else
                {
                    awardCountLevel = AwardCountLevel.Level2;
                }
                break;
            }
            return awardCountLevel;
        }

        public override string ToString()
        {
            // The fields are joined with two spaces, for example "Crab  20  Level2".
            return type.ToString() + "  " + count.ToString() + "  " + level.ToString();
        }
    }
}
