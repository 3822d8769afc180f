/*
 * Clones one of six tip templates found under tip_groups, parents the clone under a caller-given
 * transform, then styles and sizes it. It finishes by adding a BubbleTip component and calling
 * Play or Show on it. Prog_InitView must run before any tip call, because it fills the
 * direction-to-template map and reads the atlas used for Type3 bubbles. Ordinary tips and
 * disconnection bubbles are tracked in two dictionaries keyed by seat. Showing either kind for a
 * seat first destroys what that seat held in both.
 */
namespace BririBex
{
    using UnityEngine;
    using System.Collections.Generic;
    using System;
    using ElteNo.CBase;

    /// <summary>
    /// 大厅断线组件
    /// </summary>
    public class RALREVANBubbleVController : RALREVANViewBase
    {
        /// <summary>
        /// Maps each direction to its template. Tips are clones, and the templates themselves are
        /// not moved or edited here.
        /// </summary>
        private Dictionary<TipDirection, GameObject> tipsDictionary = new Dictionary<TipDirection, GameObject>();

        /// <summary>
        /// Index 0 is the Type1 background and index 1 the Type2 one. tipBgLights uses the same
        /// indexing for the light child of disconnection bubbles.
        /// </summary>
        private string[] tipBgs = new string[2] {"对话框2", "对话框4"};

        private string[] tipBgLights = new string[2] {"对话框1", "对话框3"};

        /// <summary>
        /// Type3 backgrounds indexed by arrow: Type1 uses 0, Type2 uses 1 and Type3 uses 2. These
        /// names are looked up in atals.
        /// </summary>
        private string[] tipBgNew = new string[3] {"气泡", "气泡1", "气泡2"};

        /// <summary>
        /// Atlas read from the Atals sprite in the prefab. Only Type3 tips switch their sprite to
        /// it.
        /// </summary>
        private UIAtlas atals;

        /// <summary>
        /// Maps each seat to its last ordinary tip. Entries are overwritten but never removed, so a
        /// value may point to an object already destroyed.
        /// </summary>
        private Dictionary<int, GameObject> cacheTip = new Dictionary<int, GameObject>();

        private Dictionary<int, GameObject> cacheBreakTip = new Dictionary<int, GameObject>();

        public RALREVANBubbleVController(SSWYUIAsset asset)
            : base(asset)
        {
        }

        protected override void Prog_InitView()
        {
            base.Prog_InitView();
            // Dictionary.Add throws on a repeated key, so this setup must run only once per
            // instance.
            atals = _view.transform.Find("tip_groups/Atals").GetComponent<UISprite>().atlas;

            GameObject leftTop = _view.transform.Find("tip_groups/tip_lefttop").gameObject;
            tipsDictionary.Add(TipDirection.LeftTop, leftTop);

            GameObject leftBottom = _view.transform.Find("tip_groups/tip_leftbottom").gameObject;
            tipsDictionary.Add(TipDirection.LeftBottom, leftBottom);

            GameObject middleTop = _view.transform.Find("tip_groups/tip_middletop").gameObject;
            tipsDictionary.Add(TipDirection.MiddleTop, middleTop);

            GameObject middleBottom = _view.transform.Find("tip_groups/tip_middlebottom").gameObject;
            tipsDictionary.Add(TipDirection.MiddleBottom, middleBottom);

            GameObject rightTop = _view.transform.Find("tip_groups/tip_righttop").gameObject;
            tipsDictionary.Add(TipDirection.RightTop, rightTop);

            GameObject rightBottom = _view.transform.Find("tip_groups/tip_rightbottom").gameObject;
            tipsDictionary.Add(TipDirection.RightBottom, rightBottom);
        }

        /// <summary>
        /// 显示UI界面
        /// </summary>
        public void ShowUI()
        {
            _view.SetActive(true);
        }

        private void AddCache(int seat, GameObject tip)
        {
            // Replaces the seat's entry without destroying the old object; the callers destroy it
            // first.
            if (cacheTip.ContainsKey(seat))
            {
                cacheTip[seat] = tip;
            }
            else
            {
                cacheTip.Add(seat, tip);
            }
        }

        private void AddBreakCache(int seat, GameObject tip)
        {
            if (cacheBreakTip.ContainsKey(seat))
            {
                cacheBreakTip[seat] = tip;
            }
            else
            {
                cacheBreakTip.Add(seat, tip);
            }
        }

        /// <summary>
        /// 显示提示
        /// </summary>
        public void ShowTip(RALREVANBubbleMessage message)
        {
            TipDirection direction = message.Direction;
            Transform parentNote = message.ParentNote;
            string msg = message.Message;
            // This check comes before the caches are touched, so an empty message leaves the
            // seat's current bubbles in place.
            if (string.IsNullOrEmpty(msg)) return;
            BubbleType bubbleType = message.BubbleType;
            int rederQueue = message.RenderQueue;
            ArrowType arrowType = message.ArrowType;

            //删除泡泡
            if (cacheBreakTip.ContainsKey(message.Seat) && cacheBreakTip[message.Seat] != null)
            {
                // Destroyed entries stay in the dictionary. Unity's overloaded == makes them
                // compare equal to null, so later calls skip them.
                UnityEngine.Object.Destroy(cacheBreakTip[message.Seat]);
            }

            //先删泡泡
            if (cacheTip.ContainsKey(message.Seat) && cacheTip[message.Seat] != null)
            {
                UnityEngine.Object.Destroy(cacheTip[message.Seat]);
            }

            //根据是在哪方获取泡泡模板
            GameObject tipObj = GameObject.Instantiate(tipsDictionary[direction]);

            //将泡泡放入缓存中
            AddCache(message.Seat, tipObj);
            // Setting parent keeps the world position, so local position and scale are reset next
            // to put the tip at the parent's origin at unit size.
            tipObj.transform.parent = parentNote;
            tipObj.transform.localPosition = Vector3.zero;
            tipObj.transform.localScale = Vector3.one;
            tipObj.SetActive(true);

            UIPanel panel = tipObj.GetComponent<UIPanel>();
            panel.startingRenderQueue = rederQueue;
            UISprite sprite = tipObj.transform.Find("Sprite").GetComponent<UISprite>();
            UILabel label = tipObj.transform.Find("Label").GetComponent<UILabel>();

            // Type3 switches to the shared atlas and picks a sprite by arrow. Any other arrow
            // value keeps the template's sprite name on the new atlas.
            if (bubbleType == BubbleType.Type3)
            {
                sprite.atlas = atals;
                if (arrowType == ArrowType.Type1)
                {
                    sprite.spriteName = tipBgNew[0];
                }
                else if (arrowType == ArrowType.Type2)
                {
                    sprite.spriteName = tipBgNew[1];
                }
                else if (arrowType == ArrowType.Type3)
                {
                    sprite.spriteName = tipBgNew[2];
                }
                label.fontSize = 22;
            }

            // Type1 and Type2 keep the template's atlas. A type that matches none of the three
            // checks keeps the template sprite.
            if (bubbleType == BubbleType.Type2)
            {
                sprite.spriteName = tipBgs[1];
            }
            if (bubbleType == BubbleType.Type1)
            {
                sprite.spriteName = tipBgs[0];
            }

            panel.alpha = 0;
            label.text = msg;
            // The background width follows the text: a label 200 units wide gives a 260-unit
            // bubble.
            int width = label.width + 60;
            sprite.width = width;

            BubbleTip bubbleTip = tipObj.AddComponent<BubbleTip>();
            // The panel alpha was set to 0 above, so the bubble starts transparent when Play is
            // called.
            bubbleTip.Play();
        }

        public void ShowBreakTip(RALREVANBubbleMessage message)
        {
            //客户端连接状态不正常则不弹出提示
            if (!ElteNo.CBase.GameClient.IsConnectionOk()) return;

            //加载界面显示时不弹出提示
            if (SSWYUILoading.Instance.isActive) return;

            // Reaching this line means the connection check passed and the loading screen is
            // hidden. Otherwise nothing is drawn and the seat's existing bubbles stay as they are.
            TipDirection direction = message.Direction;
            Transform parentNote = message.ParentNote;
            string msg = message.Message;
            BubbleType bubbleType = message.BubbleType;
            int rederQueue = message.RenderQueue;
            ArrowType arrowType = message.ArrowType;

            if (cacheTip.ContainsKey(message.Seat) && cacheTip[message.Seat] != null)
            {
                UnityEngine.Object.Destroy(cacheTip[message.Seat]);
            }

            //删除泡泡
            if (cacheBreakTip.ContainsKey(message.Seat) && cacheBreakTip[message.Seat] != null)
            {
                UnityEngine.Object.Destroy(cacheBreakTip[message.Seat]);
            }

            //根据是在哪方获取泡泡模板
            GameObject tipObj = GameObject.Instantiate(tipsDictionary[direction]);

            //将泡泡放入缓存中
            AddBreakCache(message.Seat, tipObj);
            tipObj.transform.parent = parentNote;
            tipObj.transform.localPosition = Vector3.zero;
            tipObj.transform.localScale = Vector3.one;
            tipObj.SetActive(true);

            UIPanel panel = tipObj.GetComponent<UIPanel>();
            panel.startingRenderQueue = rederQueue;
            UISprite sprite = tipObj.transform.Find("Sprite").GetComponent<UISprite>();
            UILabel label = tipObj.transform.Find("Label").GetComponent<UILabel>();
            // Disconnection bubbles also turn on the template's light child, which follows the
            // same type rules and width as the background sprite.
            UISprite light = tipObj.transform.Find("light").GetComponent<UISprite>();
            light.gameObject.SetActive(true);

            if (bubbleType == BubbleType.Type2)
            {
                sprite.spriteName = tipBgs[1];
                light.spriteName = tipBgLights[1];
            }
            if (bubbleType == BubbleType.Type1)
            {
                sprite.spriteName = tipBgs[0];
                light.spriteName = tipBgLights[0];
            }

            panel.alpha = 0;
            // The text always comes from the text manager by this ID, never from message.Message.
            label.text = RALREVANTextManager.Instance.GetByID("240107");
            // Padding here is 71 rather than 60, so a 200-unit label gives a 271-unit sprite and
            // light.
            sprite.width = label.width + 71;
            light.width = label.width + 71;

            BubbleTip bubbleTip = tipObj.AddComponent<BubbleTip>();

            // Show is used here, where ordinary tips use Play.
            bubbleTip.Show();
        }

        public void HideBreakTip()
        {
            //隐藏泡泡
            foreach (var item in cacheBreakTip.Values)
            {
                if (item != null)
                {
                    // AddComponent puts a further BubbleTip on each object and calls Hide on it.
                    // The entries stay in cacheBreakTip, and a later ShowTip or ShowBreakTip for
                    // that seat destroys the object.
                    BubbleTip Cpt_BubbleTip = item.AddComponent<BubbleTip>();
                    Cpt_BubbleTip.Hide();
                }
            }
        }

        public void HideBreakTip(int seat)
        {
            // Unlike the overload without a seat, this destroys the object at once, with no
            // BubbleTip step.
            if (cacheBreakTip.ContainsKey(seat) && cacheBreakTip[seat] != null)
            {
                UnityEngine.Object.Destroy(cacheBreakTip[seat]);
            }
        }
    }
}
