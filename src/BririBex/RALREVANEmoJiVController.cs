/*
 * The NGUI view for the emoji panel. Prog_InitView finds the list panel, wires each emoji button
 * and the close backdrop, and hides the animation items of the pao_0 bubble template. Clicking an
 * emoji reads its id label, passes it to the function callback and tweens the panel away.
 * SetTransForm copies the bubble template under each given seat transform, and PlayEffect then
 * shows one emoji item in a seat's copy. PopPage and BouncePage play the BK tween forward and in
 * reverse and toggle the close backdrop.
 */
using System;
using UnityEngine;

namespace BririBex
{
    public class RALREVANEmoJiVController : RALREVANViewBase
    {
        private Transform bk;
        private Transform bkclose;
        private Transform CollectionText;
        private Transform paopao;
        private Transform pao0;
        /// <summary>
        /// Set by the mediator; ClickEmoji invokes it without a null check.
        /// </summary>
        public Action<string> function;
        /// <summary>
        /// Seat parents stored by SetTransForm; PlayEffect indexes this array by seat.
        /// </summary>
        private Transform[] emjoPar;
        public RALREVANEmoJiVController(SSWYUIAsset asset)
            : base(asset)
        { }
        protected override void Prog_InitView()
        {
            base.Prog_InitView();
            bk = _view.transform.Find("ListPanel/anchor/BK");
            bkclose = _view.transform.Find("ListPanel/anchor/Closebk");
            // The backdrop starts hidden; PopPage shows it and BouncePage hides it.
            bkclose.gameObject.SetActive(false);
            _view.transform.Find("ListPanel").gameObject.SetActive(true);
            UIEventListener.Get(bkclose.gameObject).onClick = Close;

            CollectionText = _view.transform.Find("ListPanel/anchor/BK/CollectionText");
            // Each child of CollectionText needs a "btn" child and an "id" label beside it, which
            // ClickEmoji reads.
            for (int i = 0; i < CollectionText.childCount; i++)
            {
                Transform btn = CollectionText.GetChild(i).Find("btn");

                EffectButtonEvent.SetButtonCallBack(btn.gameObject,false, ClickEmoji, true);
            }
            paopao = _view.transform.Find("paopao");
            pao0 = paopao.Find("pao_0");
            pao0.gameObject.SetActive(true);
            InitEmojiEffect();
        }

        /// <summary>
        /// Hides every item under pao_0/ani/ani and the ani node itself on the template, so copies
        /// made later by SetTransForm start hidden.
        /// </summary>
        private void InitEmojiEffect() {
          
            Transform emjo = pao0.Find("ani");
            Transform ani = emjo.Find("ani");
            for (int i = 0; i < ani.childCount; i++)
            {
                ani.GetChild(i).gameObject.SetActive(false);
            }
            emjo.gameObject.SetActive(false);
           
        }

        private void ClickEmoji(GameObject go)
        {
            if (_view == null)
                return;
            // The id is the text of the "id" label next to the clicked button, not the button's
            // name.
            string id = go.transform.parent.Find("id").GetComponent<UILabel>().text;
          
            function(id);
            BouncePage();
        }

        public void PopPage()
        {
            if (_view == null)
                return;
            bk.GetComponent<UIPlayTween>().playDirection = AnimationOrTween.Direction.Forward;
            bk.GetComponent<UIPlayTween>().Play(true);
            bkclose.gameObject.SetActive(true);
            // PopPage also activates the whole view root; BouncePage leaves it active and only
            // reverses the tween.
            _view.SetActive(true);

        }

        public void BouncePage()
        {
            if (_view == null)
                return;
            bk.GetComponent<UIPlayTween>().playDirection = AnimationOrTween.Direction.Reverse;
            // 设置播放的方向
            bk.GetComponent<UIPlayTween>().Play(true);
            bkclose.gameObject.SetActive(false);

        }

        private void Close(GameObject go)
        {
            BouncePage();
        }

        public void SetTransForm(Transform[] t)
        {
            emjoPar = t;
            for (int i = 0; i < t.Length; i++)
            {
                // Existing children are cleared first, so repeated calls leave one copy per
                // parent.
                NGUITools.DestroyChildren(t[i]);
            }
            for (int i = 0; i < t.Length; i++)
            {
                Debug.Log(t[i].name);
                GameObject go=NGUITools.AddChild(t[i].gameObject, pao0.gameObject);
                // Each copy is named by its index; for example, the copy under t[2] is named "2".
                go.name = i.ToString();
            }
        }

        public void PlayEffect(int site,string id) {
            if(emjoPar!=null&&emjoPar.Length>0){
                // The lookup path depends on the copy names from SetTransForm: site 2 searches
                // emjoPar[2] for "2/ani".
                Transform emjo = emjoPar[site].Find(site + "/ani");
                Transform ani = emjo.Find("ani");
                for (int i = 0; i < ani.childCount; i++)
                {
                    // Items are looked up by the names item1 to itemN, not by index, so they must
                    // be named in that sequence.
                    Transform child = emjo.Find("ani/item" + (i + 1));
                    Debug.Log("item:" + child.name);
                    child.gameObject.SetActive(false);
                }
                // Deactivates the seat and ani node, enables only the chosen item, then
                // reactivates them; for example, id "4" leaves only item4 visible.
                emjo.gameObject.SetActive(false);
                emjoPar[site].gameObject.SetActive(false);
                Transform go = emjo.Find("ani/item" + id);
                go.gameObject.SetActive(true);
                emjo.gameObject.SetActive(true);
                emjoPar[site].gameObject.SetActive(true);
            }
        }
    }
}
