/*
 * Lays out one seat's exposed melds (pong, kong, za and the other grouped sets) in a mahjong
 * replay. Show takes a recorded step and hides every pooled object. For each group of the seat, it
 * then fetches an instance through GetCardObject, fills its tile sprites with SetCard, turns its
 * source mark using the angles table and places it along x by a width that depends on the group's
 * type. Seat 2 lays its groups toward negative x. The templates are copied from
 * MahjongPlayBackView statics in the constructor, so those must be set before any instance is
 * built; subclasses override Show and GetCardObject for each game variant.
 */
using UnityEngine;
using System.Collections.Generic;
using ElteNo.CBase;

/// <summary>
/// 创建，初始化下面方按牌
/// </summary>
public class SSWYPBDowncard : SSWYPBRefreshCard
{
    /// <summary>
    /// 成语麻将，岳阳麻将，广安推倒胡
    /// 杠
    /// </summary>
    public GameObject _gang = null;
    /// <summary>
    /// 成语麻将，岳阳麻将，广安推倒胡
    /// 暗杠 
    /// </summary>
    public GameObject _angang = null;
    /// <summary>
    /// 成语麻将，岳阳麻将，广安推倒胡
    /// 轧
    /// </summary>
    public GameObject _za = null;
    /// <summary>
    /// 成语麻将，岳阳麻将
    /// 杠轧
    /// </summary>
    public GameObject _gangza = null;
    /// <summary>
    /// 成语麻将，岳阳麻将
    /// 暗杠轧
    /// </summary>
    public GameObject _angangza = null;
    /// <summary>
    /// 成语麻将
    /// 扁
    /// </summary>
    public GameObject _bian = null;
    /// <summary>
    /// 成语麻将，广安推倒胡
    /// 钻牌
    /// </summary>
    public GameObject _zuan = null;
    /// <summary>
    /// 仙桃麻将
    /// 摸副顺子
    /// </summary>
    public GameObject _mofu_shunzi = null;

    /// <summary>
    /// 仙桃麻将
    /// 摸副暗砍
    /// </summary>
    public GameObject _mofu_ankan = null;

    //1 杠
    public List<GameObject> gangs = new List<GameObject>();
    //2 暗杠
    public List<GameObject> angangs = new List<GameObject>();
    //3 轧
    public List<GameObject> gangzas = new List<GameObject>();
    //4 暗杠轧
    public List<GameObject> angangzas = new List<GameObject>();
    //5 扁
    public List<GameObject> bians = new List<GameObject>();
    //6 钻
    public List<GameObject> zuans = new List<GameObject>();
    //7 简牌副牌里的轧
    public List<GameObject> zas = new List<GameObject>();
    //8 摸副的连子 
    public List<GameObject> mofu_shunzis = new List<GameObject>();
    //9 摸副的暗坎
    public List<GameObject> mofu_ankans = new List<GameObject>();
    /// <summary>
    /// Each row gives z rotations for the source mark, indexed by the seat the tiles came from; the
    /// row itself is chosen by this seat. For example, site 0 with from_site 2 gives angle0[2] =
    /// -90.
    /// </summary>
    int[] angle0 = new int[] { 0, 180, -90, 0 };
    int[] angle1 = new int[] { 0, 0, 180, -90 };
    int[] angle2 = new int[] { 90, 180, 0, 0 };
    int[] angle3 = new int[] { 180, -90, 0, 0 };
    /// <summary>
    /// Filled in the constructor in seat order, so angles[site][from_site] needs both values in 0
    /// to 3.
    /// </summary>
    public List<int[]> angles = new List<int[]>();
    /// <summary>
    /// The last step passed to Show, stored even when Show returns early.
    /// </summary>
    public FrdGamePartVideoStep tempStep;
    /// <summary>
    /// Gap in local x units added after each group's own width.
    /// </summary>
    public int distance = 10;
    /// <summary>
    /// +1 lays groups toward positive x; the constructor sets -1 for seat 2.
    /// </summary>
    public int direct = 1;
    public SSWYPBDowncard(GameObject root,int seat)
    {
        itemRoot = root;
        //碰暗牌
        item = BririBex.MahjongPlayBackView.pengItem;
        _za = BririBex.MahjongPlayBackView.zaItem;
        _gang = BririBex.MahjongPlayBackView.gangItem;
        _angang = BririBex.MahjongPlayBackView.angangItem;
        _gangza = BririBex.MahjongPlayBackView.gangzaItem;
        _angangza = BririBex.MahjongPlayBackView.angangzaItem;
        _bian = BririBex.MahjongPlayBackView.bianItem;
        _zuan = BririBex.MahjongPlayBackView.zuanItem;
        // Cleared first, so the list always holds exactly the four rows in seat order.
        angles.Clear();
        angles.Add(angle0);
        angles.Add(angle1);
        angles.Add(angle2);
        angles.Add(angle3);
        site = seat;
        if (site == 2)
        {
            direct = -1;
        }
    }
    

    /// <summary>
    /// //初始化下方的吃碰杠等牌
    /// </summary>
    public virtual void Show(ElteNo.CBase.FrdGamePartVideoStep step)
    {
        tempStep = step;
        // Hide runs before the checks below, so a null or empty step leaves every group hidden.
        Hide();

        if (step == null)
            return;
        if (step.showhand_cards == null)
            return;
        if (step.showhand_cards.Length == 0)
            return;

        // showhand_cards is indexed by seat, one list of groups per seat.
        List<MjVideoShowHand> fouls = step.showhand_cards[site];
        float nextItemPos = 0;
        for (int i = 0; i < fouls.Count; i++)
        {
            GameObject foul = GetCardObject(fouls[i]);
            foul.SetActive(true);

            // Every group prefab must have a child named circle, the highlight for the group that
            // the current action touched.
            GameObject circle = foul.transform.Find("circle").gameObject;
            circle.SetActive(false);

            // The highlight appears only on the group at cur_showhand_index, only when the acting
            // seat is this one, and only for actions 1 to 6.
            if (i == step.cur_showhand_index && step.cur_play_site == site && step.cur_action >= 1 && step.cur_action <= 6)
            {
                circle.SetActive(true);
            }

            //处理反方向
            if (direct < 0 && i != 0)
            {

                switch (fouls[i].hand_type)
                {
                    case 1:
                    case 3:
                        // Types 1 and 3 are 100 wide, 2 is 76, 4 is 73, and 5 and 6 are 64. A type
                        // outside these cases adds no width.
                        nextItemPos += (100 + distance) * direct;
                        break;
                    case 2:
                        nextItemPos += (76 + distance) * direct;
                        break;
                    case 4:
                        nextItemPos += (73 + distance) * direct;
                        break;
                    case 5:
                    case 6:
                        nextItemPos += (64 + distance) * direct;
                        break;
                }
            }
            foul.transform.localPosition = new Vector3(nextItemPos, 0, 0);

            // In the positive direction a group is placed first and the cursor advances
            // afterwards. With types [1,2] the groups sit at 0 and 110.
            if (direct > 0)//正方向
            {
                switch (fouls[i].hand_type)
                {
                    case 1:
                    case 3:
                        nextItemPos += 100 + distance;
                        break;
                    case 2:
                        nextItemPos += 76 + distance;
                        break;
                    case 4:
                        nextItemPos += 73 + distance;
                        break;
                    case 5:
                    case 6:
                        nextItemPos += 64 + distance;
                        break;
                }
            }
        }
    }

    /// <summary>
    /// 获取吃碰杠等是一个预制体
    /// </summary>
    /// <param name="showhand"></param>
    /// <returns></returns>
    public virtual GameObject GetCardObject(MjVideoShowHand showhand)
    {
        GameObject gameObject = null;

        // The type picks a pool list and a template. Types 2 and 4 also split on is_hidden into
        // concealed and open variants.
        switch (showhand.hand_type)
        {
            case 1://碰
                gameObject = GetCard();
                SetCard(gameObject, showhand.cards);
                break;
            case 2://杠
                if (showhand.is_hidden)//暗杠
                    gameObject = GetCard(angangs, _angang);
                else
                    gameObject = GetCard(gangs, _gang);
                SetCard(gameObject, showhand.cards);
                break;
            case 3://简牌碰轧 有些是特别的，特别处理
                gameObject = GetCard(zas, _za);
                SetCard(gameObject, showhand.cards);
                break;
            case 4://杠轧
                if (showhand.is_hidden)
                    gameObject = GetCard(angangzas, _angangza);
                else
                    gameObject = GetCard(gangzas, _gangza);
                SetCard(gameObject, showhand.cards);
                break;
            case 5://钻
                gameObject = GetCard(zuans, _zuan);
                SetCard(gameObject, showhand.cards);
                break;
            case 6://扁
                gameObject = GetCard(bians, _bian);
                // A bian group whose first tile string contains "6" is drawn rotated: [x, y, z]
                // becomes [y, z, x]. This needs at least three entries in cards.
                string temp = showhand.cards[0];
                string[] newcards = new string[3];
                if (temp.Contains("6"))
                {
                    newcards[0] = showhand.cards[1];
                    newcards[1] = showhand.cards[2];
                    newcards[2] = showhand.cards[0];
                }
                else
                {
                    // Here newcards refers to the recorded array itself rather than a copy.
                    newcards = showhand.cards;
                }
                SetCard(gameObject, newcards);
                break;
        }

        Transform from = gameObject.transform.Find("mark");
        // For types 1 to 4 with a known source seat, the mark is shown and rotated toward that
        // seat. A from_site of -1 leaves the mark in its current state. Types 5 and 6 always hide
        // it.
        if (showhand.hand_type >= 1 && showhand.hand_type <= 4)
        {
            if (from != null && showhand.from_site != -1)
            {
                from.gameObject.SetActive(true);
                Quaternion tempqua = from.transform.localRotation;
                // Only the z euler angle is replaced. The other components are read back from the
                // current rotation.
                tempqua.eulerAngles = new Vector3(0, 0, angles[site][showhand.from_site]);
                from.transform.localRotation = tempqua;
            }
        }
        else
        {
            if (from != null)
            {
                from.gameObject.SetActive(false);
            }
        }

        return gameObject;
    }

    /// <summary>
    /// 设置麻将牌
    /// </summary>
    /// <param name="target"></param>
    /// <param name="cards"></param>
    public void SetCard(GameObject target, string[] cards)
    {
            // Tile i goes to the child named i ("0", "1", …), so cards must not have more entries
            // than the prefab has tile children.
            for (int i = 0; i < cards.Length; i++)
            {

                UISprite Icard = target.transform.Find(i.ToString()).GetComponent<UISprite>();
                // Disabled tile sprites keep their previous name and colour. Makecirle and
                // Makecirle_bian later compare against the "s"+card name set here.
                if (Icard.enabled)
                {
                    Icard.spriteName = "s" + cards[i];
                    UISprite Bcard = target.transform.Find(i.ToString() + "/bg").GetComponent<UISprite>();
                    Color colorbg;
                    // The face sprite and its bg child get the same tint parsed from this HTML
                    // colour string.
                    ColorUtility.TryParseHtmlString("#B1A192", out colorbg);
                    Icard.color = colorbg;
                    Bcard.color = colorbg;
                }
            }
        
    }

    #region hide show aboutcard
    /// <summary>
    /// 隐藏所有牌
    /// </summary>
    public override void Hide()
    {
        // The base clears its own items first, then each typed pool list.
        base.Hide();
        Hide(gangs);
        Hide(angangs);
        Hide(gangzas);
        Hide(angangzas);
        Hide(bians);
        Hide(zuans);
        Hide(zas);
        Hide(mofu_shunzis);
        Hide(mofu_ankans);
    }

    /// <summary>
    /// 展示新浦
    /// </summary>
    /// <param name="kou_cards"></param>
    public virtual void Show_koupai(string kou_cards)
    {
    }

    /// <summary>
    /// 创建指定牌的选框
    /// </summary>
    /// <param name="target">物品名 顺子.......</param>
    /// <param name="circle">圈圈</param>
    /// <param name="cards">物品牌</param>
    /// <param name="step"></param>
    public virtual void Makecirle(GameObject target, GameObject circle, string[] cards, FrdGamePartVideoStep step,bool blast = false)
    {
        // With blast set, the circle goes on the last tile and the tile values are ignored. An
        // empty cards array leaves the circle as it was.
        if (blast)//直接移到右边  因为进出都是一样
        {
            if (cards.Length == 0)
                return;
            int i = cards.Length - 1;
            // The circle copies the tile's local position and rotation. This lines up only when
            // the circle and the tile children use the same local space.
            circle.transform.localPosition = new Vector3(target.transform.
            Find(i.ToString()).localPosition.x, target.transform.Find(i.ToString()).
            localPosition.y, target.transform.Find(i.ToString()).
            localPosition.z);
            Quaternion temp = target.transform.Find(i.ToString()).transform.localRotation;
            circle.transform.localRotation = temp;
            circle.SetActive(true);
            return;
        }
        // Without blast, the circle goes on the first tile that equals step.cur_card and whose
        // sprite was actually set to it. If no tile matches, the circle stays hidden.
        for (int i = 0; i < cards.Length; i++)
        {
            UISprite Icard = target.transform.Find(i.ToString()).GetComponent<UISprite>();
            //杠类的，花色相同才展示圈圈
            if (cards[i] == step.cur_card && Icard.spriteName == "s" + cards[i])
            {
                circle.transform.localPosition = new Vector3(target.transform.
                    Find(i.ToString()).localPosition.x, target.transform.Find(i.ToString()).
                    localPosition.y, target.transform.Find(i.ToString()).
                    localPosition.z);
                Quaternion temp = target.transform.Find(i.ToString()).transform.localRotation;
                circle.transform.localRotation = temp;
                circle.SetActive(true);
                break;
            }
        }
    }

    /// <summary>
    /// 是否碰出来的是杠
    /// </summary>
    /// <param name="cards"></param>
    /// <returns></returns>
    public bool IsGame_Card_down(string[] cards)
    {
        // Returns true when all entries are equal, so ["x","x","x","x"] gives true and
        // ["x","x","y"] gives false. An empty array gives false.
        if (cards.Length <= 0)
            return false;
        string compare = cards[0];
        for (int i = 0; i < cards.Length; i++)
        {
            if (compare != cards[i])
                return false;
        }
        return true;
    }
    #endregion
}
