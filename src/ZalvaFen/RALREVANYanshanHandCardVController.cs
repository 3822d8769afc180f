using System;
using System.Collections.Generic;
using BririBex;
using UnityEngine;

namespace ZalvaFen
{
    /// <summary>
    /// 燕山麻将 hand card view: the shared hand view with the kou (withholding) phase. The dealt
    /// tiles of the phase lie in "Panel/sendcard"; in the choosing step (亮扣) a click raises or
    /// drops a tile and keeps the proxy's SelectXuanKouCard in step. The kou buttons are the
    /// shared action buttons and answer through sendKouPaiAction.
    /// </summary>
    public class RALREVANYanshanHandCardVController : SSWYHandCardBaseVController
    {
        #region 变量

        /// <summary>
        /// A kou button: the action and its card ("-1" for the chosen tiles).
        /// </summary>
        public Action<RALREVANSendPlayActionType, string> sendKouPaiAction;

        /// <summary>
        /// 亮扣 was clicked: the choosing step starts.
        /// </summary>
        public Action clickXuanKou;

        /// <summary>
        /// A tile was chosen or dropped in the choosing step.
        /// </summary>
        public Action clickXuanKouCard;

        /// <summary>
        /// How far a chosen tile rises.
        /// </summary>
        private const float SELECTOFFSET = 20f;

        private RALREVANYanShanMajongPController _ysproxy;

        private Transform _sendCard;

        private bool _isXuanKou;

        #endregion

        #region 构造函数
        public RALREVANYanshanHandCardVController(Transform root)
            : base(root)
        {
        }
        #endregion

        #region 方法
        public override void Prog_InitView()
        {
            base.Prog_InitView();
            _btns[RALREVANSendPlayActionType.LiangKou] = _btn.Find("btn_liangkou");
            _btns[RALREVANSendPlayActionType.Confirm] = _btn.Find("btn_confirm");
            _btns[RALREVANSendPlayActionType.ConfirmUneable] = _btn.Find("btn_confirmuneable");
            _btns[RALREVANSendPlayActionType.CancerKou] = _btn.Find("btn_cancerkou");
            _sendCard = _view.transform.Find("Panel/sendcard");
            _sendCard.gameObject.SetActive(false);
            _ysproxy = GameFacade.Instance.RetrieveProxy("MahjongGameProxy") as RALREVANYanShanMajongPController;
        }

        /// <summary>
        /// Shows the kou buttons the server offers.
        /// </summary>
        public void UpdateKouPaiButtons(List<RALREVANSendPlayActionType> list)
        {
            if (_view == null)
            {
                return;
            }
            HideButtons();
            UpdateButtons(list);
            // ConfirmUneable is shown greyed and does nothing when clicked.
            foreach (GameObject go in _gangs)
            {
                if (go != null && go.name.StartsWith((int)RALREVANSendPlayActionType.ConfirmUneable + "_"))
                {
                    foreach (UIWidget w in go.GetComponentsInChildren<UIWidget>(true))
                    {
                        w.color = _notClick;
                    }
                }
            }
        }

        protected override void ClickAction(GameObject go)
        {
            RALREVANSendPlayActionType type = (RALREVANSendPlayActionType)Convert.ToInt32(go.name.Split('_')[0]);
            switch (type)
            {
                case RALREVANSendPlayActionType.LiangKou:
                    _isXuanKou = true;
                    _ysproxy.SelectXuanKouCard.Clear();
                    UpdateSendCard();
                    if (clickXuanKou != null)
                    {
                        clickXuanKou();
                    }
                    break;
                case RALREVANSendPlayActionType.Confirm:
                    _isXuanKou = false;
                    HideButtons();
                    if (sendKouPaiAction != null)
                    {
                        sendKouPaiAction(type, "-1");
                    }
                    break;
                case RALREVANSendPlayActionType.CancerKou:
                    // No kou: the chosen tiles are dropped and an empty choice is sent.
                    _isXuanKou = false;
                    _ysproxy.SelectXuanKouCard.Clear();
                    UpdateSendCard();
                    HideButtons();
                    if (sendKouPaiAction != null)
                    {
                        sendKouPaiAction(type, "-1");
                    }
                    break;
                case RALREVANSendPlayActionType.ConfirmUneable:
                    break;
                default:
                    base.ClickAction(go);
                    break;
            }
        }

        /// <summary>
        /// 给玩家发牌: lays out the tiles dealt for the kou phase.
        /// </summary>
        public void SendCard()
        {
            if (_view == null)
            {
                return;
            }
            Transform grid = _sendCard.Find("grid");
            GameObject item = _sendCard.Find("item").gameObject;
            item.SetActive(false);
            for (int i = grid.childCount - 1; i >= 0; i--)
            {
                UnityEngine.Object.DestroyImmediate(grid.GetChild(i).gameObject);
            }
            string[] cards = _gproxy.PlayerModels[RALREVANPlayerSite.MySite].RandomHandCards;
            if (cards != null)
            {
                for (int i = 0; i < cards.Length; i++)
                {
                    GameObject card = NGUITools.AddChild(grid.gameObject, item);
                    card.name = i + "_" + cards[i];
                    card.transform.Find("Sprite").GetComponent<UISprite>().spriteName = cards[i];
                    UIEventListener.Get(card).onClick = ClickKouCard;
                    card.SetActive(true);
                }
            }
            grid.GetComponent<UIGrid>().Reposition();
            _view.SetActive(true);
            _sendCard.parent.gameObject.SetActive(true);
            _sendCard.gameObject.SetActive(true);
            UpdateSendCard();
        }

        /// <summary>
        /// Raises the dealt tiles that are chosen and drops the others.
        /// </summary>
        public void UpdateSendCard()
        {
            if (_view == null)
            {
                return;
            }
            List<string> chosen = new List<string>(_ysproxy.SelectXuanKouCard);
            Transform grid = _sendCard.Find("grid");
            foreach (Transform card in grid)
            {
                string value = card.name.Substring(card.name.IndexOf('_') + 1);
                bool up = chosen.Remove(value);
                Vector3 p = card.localPosition;
                card.localPosition = new Vector3(p.x, up ? SELECTOFFSET : 0f, p.z);
            }
        }

        /// <summary>
        /// The hand shown ends the kou phase: its dealt tiles go.
        /// </summary>
        public override void ShowUI()
        {
            HideSendCard();
            base.ShowUI();
        }

        public void HideSendCard()
        {
            if (_view == null)
            {
                return;
            }
            _isXuanKou = false;
            _sendCard.gameObject.SetActive(false);
        }

        /// <summary>
        /// In the choosing step a click chooses the tile, or drops it when it is chosen.
        /// </summary>
        private void ClickKouCard(GameObject go)
        {
            if (!_isXuanKou)
            {
                return;
            }
            string value = go.name.Substring(go.name.IndexOf('_') + 1);
            bool up = go.transform.localPosition.y > 0f;
            if (up)
            {
                _ysproxy.SelectXuanKouCard.Remove(value);
            }
            else
            {
                _ysproxy.SelectXuanKouCard.Add(value);
            }
            Vector3 p = go.transform.localPosition;
            go.transform.localPosition = new Vector3(p.x, up ? 0f : SELECTOFFSET, p.z);
            if (clickXuanKouCard != null)
            {
                clickXuanKouCard();
            }
        }

        /// <summary>
        /// 刷新已扣的大牌组
        /// </summary>
        public void UpdateMyDownCards()
        {
            if (_view == null)
            {
                return;
            }
            UpdateDownCards();
        }

        private void SetPanelActive(string path, bool active)
        {
            if (_view == null)
            {
                return;
            }
            _view.transform.Find(path).gameObject.SetActive(active);
        }

        public void SetKouCardTips()
        {
            SetPanelActive("Panel/koutips", true);
        }

        public void HideKouCardTips()
        {
            SetPanelActive("Panel/koutips", false);
        }

        public void SetWaitOtherKouCardTips(bool active)
        {
            SetPanelActive("Panel/waitkoutips", active);
        }

        public void ShowSeltCardXuArrow()
        {
            SetPanelActive("Panel/xuarrow", true);
        }

        public void HideSeltCardXuArrow()
        {
            SetPanelActive("Panel/xuarrow", false);
        }

        public void SetMySeltXuTips(bool active)
        {
            SetPanelActive("Panel/xutips", active);
        }

        /// <summary>
        /// 扣牌特效
        /// </summary>
        public void PlayKouPaiEffect()
        {
            if (_view == null)
            {
                return;
            }
            GameObject effect = _view.transform.Find("Panel/koupai_effect").gameObject;
            effect.SetActive(false);
            effect.SetActive(true);
            Animation animation = effect.GetComponent<Animation>();
            if (animation != null)
            {
                animation.Play();
            }
        }
        #endregion
    }
}
