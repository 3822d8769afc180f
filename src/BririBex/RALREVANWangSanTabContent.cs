/*
 * Adds option rules to a play-options tab: toggles 3 and 4 are linked so that 4 can only be on
 * while 3 is on, and toggle 5 shows or hides rows 6 to 8 together with a table tip. InitView looks
 * up every object and registers the click handlers, so it must run before any click or refresh.
 * RefreshData applies the toggle 5 rule again after the base refresh.
 */
using UnityEngine;

namespace BririBex
{
    public class RALREVANWangSanTabContent : RALREVANTabContent
    {
        private GameObject go3;
        private GameObject go4;
        private GameObject go5;
        /// <summary>
        /// go6 to go8 are whole option rows that are visible only while toggle 5 is on.
        /// </summary>
        private GameObject go6;
        private GameObject go7;
        private GameObject go8;
        private UIToggle ut3;
        private UIToggle ut4;
        private UIToggle ut5;
        private GameObject tableTip;

        public RALREVANWangSanTabContent(Transform createTable, Transform root, UIElement element, UINodeGameItem uiNodeGameItem, string gameid) : base(createTable, root, element, uiNodeGameItem, gameid)
        {

        }

        public override void InitView()
        {
            base.InitView();
            //独立互斥
            go3 = _root.Find("playway/3/MultipleSelection").gameObject;
            go4 = _root.Find("playway/4/MultipleSelection").gameObject;
            ut3 = go3.GetComponent<UIToggle>();
            ut4 = go4.GetComponent<UIToggle>();
            UIEventListener.Get(go3).onClick = Go3OnClick;
            UIEventListener.Get(go4).onClick = Go4OnClick;

            //五人斗地主
            go5 = _root.Find("playway/5/MultipleSelection").gameObject;
            ut5 = go5.GetComponent<UIToggle>();
            UIEventListener.Get(go5).onClick = Go5OnClick;
            go6 = _root.Find("playway/6").gameObject;
            go7 = _root.Find("playway/7").gameObject;
            go8 = _root.Find("playway/8").gameObject;

            tableTip = _root.Find("title/tabletips_top").gameObject;
        }

        /// <summary>
        /// 取消独立则同时取消必须独立
        /// </summary> 
        private void Go3OnClick(GameObject go)
        {
            // Turning 3 off also turns 4 off, so 4 is never left on without 3.
            if (!ut3.value)
            {
                ut4.value = false;
            }
        }

        /// <summary>
        /// 必须独立
        /// </summary> 
        private void Go4OnClick(GameObject go)
        {
            // This is the reverse of Go3OnClick: turning 4 on forces 3 on, so the two handlers
            // together keep the rule that 4 on implies 3 on.
            if (ut4.value)
            {
                ut3.value = true;
            }
        }

        /// <summary>
        /// 8人桌子
        /// </summary> 
        private void Go5OnClick(GameObject go)
        {
            // The go argument is never read, which lets RefreshData call this handler with null.
            if (ut5.value)
            {
                tableTip.SetActive(true);
                go6.SetActive(true);
                go7.SetActive(true);
                go8.SetActive(true);
            }
            else
            {
                go6.SetActive(false);
                go7.SetActive(false);
                go8.SetActive(false);
                tableTip.SetActive(false);
            }
        }

        //使用 5号位规则刷新
        protected override void RefreshData()
        {
            base.RefreshData();
            // After the base refresh, this makes rows 6 to 8 and the tip match the current ut5
            // value.
            Go5OnClick(null);
        }
    }

}
