/*
 * Wraps the score board UI asset. When the view is initialized, it finds the history and current
 * record panels, the close button, the scroll grid, the row template and the time label by their
 * child paths. ShowUI turns the root and both panels on, and a click on the close button turns
 * them off again.
 */
namespace BririBex
{
    using UnityEngine;

    public class RALREVANScoreBoardVController : RALREVANViewBase
    {
        private Transform _history;
        private Transform _current;
        private Transform _hgrid;
        private Transform _cgrid;
        private GameObject _item;
        private UILabel _time;

        public RALREVANScoreBoardVController(SSWYUIAsset asset) : base(asset)
        {
        }

        //初始化
        protected override void Prog_InitView()
        {
            base.Prog_InitView();
            // Find returns null for a path that does not exist, so these lookups need exactly this
            // hierarchy in the asset; the close button is looked up under the history panel, not
            // under the root.
            _history = _view.transform.Find("HistoricalRecord");
            _current = _view.transform.Find("CurrentRecord");
            var click = _history.Find("CloseBtn").gameObject;
            UIEventListener.Get(click).onClick += OnClose;
            _hgrid = _view.transform.Find("ScrollView/UiGrid");
            _cgrid = _view.transform.Find("ScrollView/UiGrid");
            _item = _view.transform.Find("ScrollView/item").gameObject;
            _time = _view.transform.Find("titelbk/timeover/text").GetComponent<UILabel>();
        }

        /// <summary>
        /// Depends on Prog_InitView having run, because _history and _current are assigned there.
        /// </summary>
        public void ShowUI()
        {
            _view.SetActive(true);
            _history.gameObject.SetActive(true);
            _current.gameObject.SetActive(true);
        }

        private void OnClose(GameObject go)
        {
            // Hides the two panels and the root view; a later SHOW reactivates all of them.
            _history.gameObject.SetActive(false);
            _current.gameObject.SetActive(false);
            _view.SetActive(false);
        }

        /// <summary>
        /// Finds a row's child widgets by fixed paths; if a child is missing, Find returns null and
        /// the GetComponent call that follows throws.
        /// </summary>
        private void InitItem(Transform item)
        {
            UILabel id = item.Find("id").GetComponent<UILabel>();
            UILabel rank = item.Find("watch/rank").GetComponent<UILabel>();
            string head = string.Empty;
            // Padding the empty string to length 9 gives "000000000", and that is the id passed to
            // the head icon lookup.
            head = head.PadLeft(9, '0');
            Texture2D texture = RALREVANHeadPortraitVController.FindHeadIconToID(head);
            var tt = item.Find("headicon/icon").GetComponent<UITexture>();
            // The texture from the lookup is assigned directly to the row's icon UITexture.
            tt.mainTexture = texture;
            GameObject imgcup = item.Find("cup").gameObject;
            UILabel zscore = item.Find("score").GetComponent<UILabel>();
            GameObject jia = item.Find("score/green").gameObject;
            GameObject jian = item.Find("score/red").gameObject;
        }
    }
}
