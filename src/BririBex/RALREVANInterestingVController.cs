/*
 * The phrase panel view. Prog_InitView finds child objects by path, attaches click handlers for
 * closing and selecting, and collects the InterestingTextN slots in order. InitInterstring fills
 * those slots from "id,text" lines and writes each id into the slot's "id" child label. A click on
 * a slot raises insterstingevent with that id and plays the panel tween in reverse. PopPage plays
 * it forward and turns on the backdrop, which also closes the panel when clicked.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using ElteNo.GameHall;
using ElteNo.CBase;

namespace BririBex
{
    public class RALREVANInterestingVController : RALREVANViewBase
    {
        /// <summary>
        /// The handler receives the id of the clicked phrase slot.
        /// </summary>
        public delegate void InterestingSelectEvent(string id);
        public event InterestingSelectEvent insterstingevent;

        Transform InterestingPanel;
        Transform CollectionText;
        Transform InterestingBK;

        Transform CloseBtn;

        Transform Closebk;

        /// <summary>
        /// Slot 0 is InterestingText1, slot 1 is InterestingText2, and so on; InitInterstring
        /// writes list entry i into slot i.
        /// </summary>
        List<Transform> _interestingist;

        public RALREVANInterestingVController(SSWYUIAsset asset)
            : base(asset)
        {
            _interestingist = new List<Transform>();
        }

        protected override void Prog_InitView()
        {
            base.Prog_InitView();

            // Clearing first stops a second Prog_InitView from adding the same slots twice.
            _interestingist.Clear();
            InterestingPanel = _view.transform;
            CollectionText = InterestingPanel.Find("InterestingPanel/anchor/InterestingBK/CollectionText");
            InterestingBK = InterestingPanel.Find("InterestingPanel/anchor/InterestingBK");
            // The tween is disabled so it plays only when PopPage or BouncePage calls
            // it.
            InterestingBK.GetComponent<UIPlayTween>().enabled = false;
            CloseBtn = InterestingPanel.Find("InterestingPanel/anchor/InterestingBK/Close");

            Closebk = InterestingPanel.Find("InterestingPanel/anchor/Closebk");
            UIEventListener.Get(Closebk.gameObject).onClick += Close; 
            UIEventListener.Get(CloseBtn.gameObject).onClick += Close;
            // The backdrop starts inactive; PopPage turns it on, and BouncePage and Close turn it
            // off.
            Closebk.gameObject.SetActive(false);
            // The loop expects the children to be named InterestingText1..N; with three children
            // it looks up InterestingText1, 2 and 3, and a name that is missing returns null,
            // which makes the next line throw.
            for (int i = 0; i < CollectionText.childCount; i++)
            {
                Transform trans = CollectionText.Find("InterestingText" + (i + 1));
                // Removing the handler before adding it leaves one handler per sprite, even if
                // Prog_InitView runs again.
                UIEventListener.Get(trans.Find("Sprite").gameObject).onClick -= SelectInterstring;
                UIEventListener.Get(trans.Find("Sprite").gameObject).onClick += SelectInterstring;
                _interestingist.Add(trans);
            }

        }


        public void ShowUI()
        {
            _view.SetActive(true);
        }


        /// <summary>
        /// An entry that does not split into exactly two fields is skipped, but its index is still
        /// used up, so that slot keeps its old text. If the list has more entries than there are
        /// slots, _interestingist[i] throws; the empty catch then stops the loop, and the slots
        /// already written stay filled.
        /// </summary>
        public void InitInterstring(List<string> list)
        {
            try
            {
                for (int i = 0; i < list.Count; i++)
                {
                    string[] media_info = list[i].Split(new char[] { ',' });

                    if (media_info.Length == 2)
                    {
                        _interestingist[i].GetComponent<UILabel>().text = media_info[1];
                        _interestingist[i].Find("id").GetComponent<UILabel>().text = media_info[0];
                    }
                    else
                    {
                        continue;
                    }
                }
            }
            catch
            {
            }
        }


        void SelectInterstring(GameObject go)
        {
            // Without a subscriber, a click does nothing at all, and the panel does not close
            // either.
            if (insterstingevent != null)
            {
                // The id is read from the hidden "id" label beside the clicked sprite, set by
                // InitInterstring.
                string id = go.transform.parent.Find("id").GetComponent<UILabel>().text;
                if (insterstingevent != null)
                {
                    insterstingevent(id);
                }
                // After the selection is reported, the panel plays its close tween.
                BouncePage();
            }

        }
        public void PopPage()
        {
            // The direction is set before Play(true), so the same tween opens the panel here and
            // closes it in BouncePage and Close.
            InterestingBK.GetComponent<UIPlayTween>().playDirection = AnimationOrTween.Direction.Forward;
            InterestingBK.GetComponent<UIPlayTween>().Play(true);
            Closebk.gameObject.SetActive(true);
        }

        public void BouncePage()
        {
            InterestingBK.GetComponent<UIPlayTween>().playDirection = AnimationOrTween.Direction.Reverse;
            InterestingBK.GetComponent<UIPlayTween>().Play(true);
            Closebk.gameObject.SetActive(false);
        }


        /// <summary>
        /// Close does the same steps as BouncePage; it is attached to both the backdrop and the
        /// close button.
        /// </summary>
        void Close(GameObject go)
        {
            InterestingBK.GetComponent<UIPlayTween>().playDirection = AnimationOrTween.Direction.Reverse;
            InterestingBK.GetComponent<UIPlayTween>().Play(true);
            Closebk.gameObject.SetActive(false);
        }

        /// <summary>
        /// Makes the panel's render queue start at renderq, so with 3000 its draws begin at queue
        /// 3000. If _view has no UIPanel, GetComponent returns null, and the exception that follows
        /// is caught and ignored.
        /// </summary>
        public void SetPanelRender(int renderq)
        {
            try
            {
                UIPanel ctrlPanel = _view.GetComponent<UIPanel>();
                ctrlPanel.renderQueue = UIPanel.RenderQueue.StartAt;
                ctrlPanel.startingRenderQueue = renderq;
            }
            catch
            {
                return;
            }
        }
    }
}
