/*
 * Builds and runs the help main screen, which has a main panel with an exit button and a scrolling
 * list of rule buttons, one per game variant label. Prog_InitView looks up the child objects by
 * path, wires the exit button to OnClick and fills the grid once from an ItemBase template. An
 * exit click is forwarded by GameObject name through the function event to the mediator. A
 * rule-button click maps its label to a GameId_Type, stores that number in
 * RALREVANRoomPController.SelectGameType, asks the help mediator to show with a true body, and
 * hides this view.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Threading;
using ElteNo.CBase;

using UnityEngine;

namespace BririBex
{
    public class RALREVANHelpMainVController : RALREVANViewBase
    {
        /// <summary>
        /// Backs the function event; OnClick invokes it with the clicked object's name.
        /// </summary>
        private Action<string> functionHandler;
        private GameObject _btnExit;
        private GameObject _main;
        private GameObject _mainList;
        private GameObject _mainExit;
        private Transform _grid;
        private Transform _Scroll;
        /// <summary>
        /// Subscriptions use a compare-and-swap retry loop so that concurrent add or remove calls
        /// do not overwrite each other.
        /// </summary>
        public event Action<string> function
        {
            add
            {
                Action<string> action = this.functionHandler;
                Action<string> action2;
                do
                {
                    action2 = action;
                    action = Interlocked.CompareExchange<Action<string>>(ref this.functionHandler, (Action<string>)Delegate.Combine(action2, value), action);
                }
                while (action != action2);
            }
            remove
            {
                Action<string> action = this.functionHandler;
                Action<string> action2;
                do
                {
                    action2 = action;
                    action = Interlocked.CompareExchange<Action<string>>(ref this.functionHandler, (Action<string>)Delegate.Remove(action2, value), action);
                }
                while (action != action2);
            }
        }
        public RALREVANHelpMainVController(SSWYUIAsset asset) : base(asset)
        {
        }
        /// <summary>
        /// The paths are fixed. If "Main", "List", "bg/btnExit" or "Scroll View/Grid" is absent,
        /// Find returns null and the following member access throws.
        /// </summary>
        protected override void Prog_InitView()
        {
            base.Prog_InitView();
            this._main = this._view.transform.Find("Main").gameObject;
            this._mainList = this._main.transform.Find("List").gameObject;
            this._mainExit = this._main.transform.Find("bg/btnExit").gameObject;
            EffectButtonEvent.Get(this._mainExit).SetTarget(this._mainExit);
            // The callback fires after the press tween finishes, not at the moment of the press.
            EffectButtonEvent.Get(this._mainExit).SetPlayTweenFinishCallBackWithObj(new ButtonEvent.VoidDelegatePressFinish(this.OnClick));
            this._grid = this._mainList.transform.Find("Scroll View/Grid");
            this._Scroll = this._mainList.transform.Find("Scroll View");
            // The buttons are built while the list exists in the hierarchy, and the list is hidden
            // afterwards.
            this.create_Rule_btn();
            this._mainList.SetActive(false);
            this._main.SetActive(true);
        }
        public void ShowUI()
        {
            // A null _view means the asset has not been instantiated, so the call is ignored.
            if (this._view == null)
            {
                return;
            }
            this._view.SetActive(true);
            this._mainList.SetActive(false);
            this._main.SetActive(true);
            // Registers the exit button with the input manager using the same OnClick handler, so
            // that path also reaches the mediator's Function.
            RALREVANInputMng.instance.Add(this._mainExit, new Action<GameObject>(this.OnClick));
            // Locks under the "HelpMediator" key, which the main mediator's DESTROY unlocks.
            SSWYUIMask.Instance.Lock("HelpMediator", 24);
        }
        public void ShowUIFriend()
        {
            if (this._view == null)
            {
                return;
            }
            this._view.SetActive(true);
            this._main.SetActive(true);
            this._mainList.SetActive(true);
        }
        private void OnOpenDetail(GameObject go)
        {
            // The label text selects the game. For buttons made by create_Rule_btn, it is one of
            // the eight strings in that method's array.
            string text = go.transform.Find("Label").GetComponent<UILabel>().text;
            // A label that matches no case leaves GameId_Unknow, and that value is still stored
            // and shown.
            GameId_Type gameId_Type = GameId_Type.GameId_Unknow;
            switch (text)
            {
                case "规则介绍":
                    // This label takes its number from an "id" child label. A missing child
                    // throws, and Convert.ToInt32 throws FormatException if the text is not an
                    // integer.
                    gameId_Type = (GameId_Type)Convert.ToInt32(go.transform.Find("id").GetComponent<UILabel>().text);
                    break;
                case "黄骅麻将":
                    gameId_Type = GameId_Type.GameId_HuangHuaMahjong;
                    break;
                case "黄骅四人麻将":
                    gameId_Type = GameId_Type.GameId_HuangHuaFour;
                    break;
                case "黄骅二人麻将":
                    gameId_Type = GameId_Type.GameId_HuangHuaTwo;
                    break;
                case "盐山麻将":
                    gameId_Type = GameId_Type.GameId_YanShanMahjong;
                    // Starts from a fixed id, which an "id" child label overrides when the item
                    // has one.
                    if (go.transform.Find("id") != null)
                    {
                        gameId_Type = (GameId_Type)Convert.ToInt32(go.transform.Find("id").GetComponent<UILabel>().text);
                    }
                    break;
                case "盐山四人麻将":
                    gameId_Type = GameId_Type.GameId_YanShanFour;
                    break;
                case "盐山二人麻将":
                    gameId_Type = GameId_Type.GameId_YanShanTwo;
                    break;
                case "孟村麻将":
                    gameId_Type = GameId_Type.GameId_MengCunMahjong;
                    if (go.transform.Find("id") != null)
                    {
                        gameId_Type = (GameId_Type)Convert.ToInt32(go.transform.Find("id").GetComponent<UILabel>().text);
                    }
                    break;
                case "孟村四人麻将":
                    gameId_Type = GameId_Type.GameId_MengCunFour;
                    break;
                case "孟村二人麻将":
                    gameId_Type = GameId_Type.GameId_MengCunTwo;
                    break;                
                case "推倒胡":
                    gameId_Type = GameId_Type.GameId_TDH;
                    break;
                case "中捷麻将":
                    gameId_Type = GameId_Type.GameId_ZJMJ;
                    break;
                case "海兴麻将":
                    gameId_Type = GameId_Type.GameId_HXMJ;
                    break;
                case "南大港麻将":
                    gameId_Type = GameId_Type.GameId_NDGMJ;
                    break;
                case "盐山王三":
                    gameId_Type = GameId_Type.GameId_YSWS;
                    break;                
            }

            // The chosen variant's number (the page the rules view knows it by) is stored as a static
            // value before the rules page is shown, so that page reads it when it opens; this list
            // then hides itself.
            RALREVANRoomPController.SelectGameType = ((int)gameId_Type).ToString();
            // The true body is unboxed to bool by HelpMediator's SHOW case. If that mediator is
            // still waiting, this notification also runs its Init.
            GameFacade.Instance.SendNotification("HelpMediatorshow", true);
            this._view.SetActive(false);
        }
        private void OnClick(GameObject go)
        {
            // Null when no mediator has subscribed, and then the click is dropped.
            if (this.functionHandler != null)
            {
                // Passes the object's name. For the exit button, found at "bg/btnExit", this is
                // "btnExit", the name the mediators' Function matches.
                this.functionHandler(go.name);
            }
        }
        public void SetPanelDepth(int depth)
        {
            if (this._view != null)
            {
                // The depth is set on the UIPanel on the view root, and a null view is ignored.
                this._view.GetComponent<UIPanel>().depth = depth;
            }
        }
        private void create_Rule_btn()
        {
            // DestroyImmediate is needed because Destroy only takes effect at the end of the
            // frame, so childCount would never drop and this loop would not end.
            while (this._grid.transform.childCount > 0)
            {
                UnityEngine.Object.DestroyImmediate(this._grid.transform.GetChild(0).gameObject);
            }
            // The template clone source stays under the list; only its copies go into the grid.
            GameObject original = this._mainList.transform.Find("ItemBase").gameObject;
            string[] array = new string[]
			{
				"黄骅麻将",
				"盐山麻将",
				"孟村麻将",
				"推倒胡",
				"中捷麻将",
                "海兴麻将",
                "南大港麻将",
                "盐山王三"
			};
            int num = array.Length;
            for (int i = 0; i < num; i++)
            {
                // AddChild clones the template under the grid. Each clone is named by its index,
                // "0" to "7" for the eight labels.
                GameObject gameObject = NGUITools.AddChild(this._grid.gameObject, original);
                gameObject.name = string.Empty + i;
                gameObject.transform.Find("Label").GetComponent<UILabel>().text = array[i];
                EffectButtonEvent.Get(gameObject).SetTarget(gameObject);
                EffectButtonEvent.Get(gameObject).SetPlayTweenFinishCallBackWithObj(new ButtonEvent.VoidDelegatePressFinish(this.OnOpenDetail));
                // Activated so that each clone is visible whatever the template's active state is.
                gameObject.SetActive(true);
            }
            // The coroutine runs on Main.instance, which hosts StartCoroutine for this view.
            Main.instance.StartCoroutine(this.Reset());
        }
        private IEnumerator Reset()
        {
            // Waits one frame so the new children are in place before the scroll view resets and
            // the grid lays them out. The _view check skips this work if the view was destroyed
            // during that frame.
            yield return 0;
            if (this._view != null)
            {
                this._Scroll.GetComponent<UIScrollView>().ResetPosition();
                UIGrid component = this._grid.GetComponent<UIGrid>();
                // repositionNow makes UIGrid lay out its children on its next update.
                component.repositionNow = true;
            }
            yield break;
        }
    }
}
