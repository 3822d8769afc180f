/*
 * Adds a multiple-selection toggle under playway/2 that shows or hides the playway rows 3 to 5 and
 * a top tips title. InitView finds these nodes and hooks the click. RefreshData reapplies the
 * toggle's current value after the base refresh, so the rows match the restored selection.
 */
using ElteNo.CBase;
using XLua;
using PureMVC.Patterns;
using UnityEngine;

namespace  BririBex
{
	public class PririRexTabContent:RALREVANTabContent
	{
        private UIToggle ut2;
        private GameObject Go2;
        private GameObject title2;

        public PririRexTabContent(Transform createTable, Transform root, UIElement element, UINodeGameItem uiNodeGameItem, string gameid) : base(createTable, root, element, uiNodeGameItem, gameid)
        {
        }

        public override void InitView()
        {
            base.InitView();
            title2 = _root.Find("title/tabletips_top").gameObject;
            Go2 = _root.Find("playway/2/MultipleSelection").gameObject;
            ut2 = Go2.GetComponent<UIToggle>();
            UIEventListener.Get(Go2).onClick = ToggleClick;
        }

        /// <summary>
        /// Reads the value of the clicked object's own toggle. On shows the dependent rows and off
        /// hides them.
        /// </summary>
        void ToggleClick(GameObject go)
        {
            UIToggle ct = go.GetComponent<UIToggle>();
            if (ct.value)
            {
                SetToggleActive(true);
            }
            else
            {
                SetToggleActive(false);
            }
        }

        void SetToggleActive(bool active)
        {
            // Covers children named 3, 4 and 5. A missing child makes Find return null, and the
            // .gameObject access then throws.
            for (int i = 3; i < 6; i++)
            {
                GameObject Goi = _root.Find("playway/" + i).gameObject;
                Goi.SetActive(active);
            }
            title2.SetActive(active);
        }

        protected override void RefreshData()
        {
            base.RefreshData();
            // Runs after base.RefreshData, so visibility follows the toggle's value as it stands
            // after the base refresh.
            SetToggleActive(ut2.value);
        }

    }
}
