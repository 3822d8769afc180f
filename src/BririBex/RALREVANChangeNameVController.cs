/*
 * Runs the rename panel. It finds the panel's child objects and binds the exit, random and OK
 * buttons and the name input. User actions are reported through the exit, finish and
 * clickBtnRandom events rather than handled here. The entered name is trimmed to at most 14 width
 * units while it is typed, and it must be non-empty before OK reports it. SetHeadIcon fills the
 * frame and portrait from the player's head ID, and ChangeRanName lets the owner put a generated
 * name into the input.
 */
using System.Collections.Generic;
using UnityEngine;
using System;
using System.Text.RegularExpressions;
using System.Text;

namespace BririBex
{
	public class RALREVANChangeNameVController : RALREVANViewBase
	{
		public delegate void ClickBtnRandom(GameObject go);

		private Transform _panel;

		private Transform _error;

		private UIInput _input;

		/// <summary>
		/// Subscriber lists behind the three events. Their add and remove accessors use the same
		/// lock-free CompareExchange loop.
		/// </summary>
		private Action<bool> exitCallback;

		private Action<string> finishCallback;

		private RALREVANChangeNameVController.ClickBtnRandom clickBtnRandomCallback;

		public event Action<bool> exit
		{
			add
			{
				Action<bool> action = this.exitCallback;
				Action<bool> action2;
				do
				{
					action2 = action;
					action = System.Threading.Interlocked.CompareExchange<Action<bool>>(ref this.exitCallback, (Action<bool>)System.Delegate.Combine(action2, value), action);
				}
				while (action != action2);
			}
			remove
			{
				Action<bool> action = this.exitCallback;
				Action<bool> action2;
				do
				{
					action2 = action;
					action = System.Threading.Interlocked.CompareExchange<Action<bool>>(ref this.exitCallback, (Action<bool>)System.Delegate.Remove(action2, value), action);
				}
				while (action != action2);
			}
		}

		public event Action<string> finish
		{
			add
			{
				Action<string> action = this.finishCallback;
				Action<string> action2;
				do
				{
					action2 = action;
					action = System.Threading.Interlocked.CompareExchange<Action<string>>(ref this.finishCallback, (Action<string>)System.Delegate.Combine(action2, value), action);
				}
				while (action != action2);
			}
			remove
			{
				Action<string> action = this.finishCallback;
				Action<string> action2;
				do
				{
					action2 = action;
					action = System.Threading.Interlocked.CompareExchange<Action<string>>(ref this.finishCallback, (Action<string>)System.Delegate.Remove(action2, value), action);
				}
				while (action != action2);
			}
		}

		public event RALREVANChangeNameVController.ClickBtnRandom clickBtnRandom
		{
			add
			{
				RALREVANChangeNameVController.ClickBtnRandom clickBtnRandom = this.clickBtnRandomCallback;
				RALREVANChangeNameVController.ClickBtnRandom clickBtnRandom2;
				do
				{
					clickBtnRandom2 = clickBtnRandom;
					clickBtnRandom = System.Threading.Interlocked.CompareExchange<RALREVANChangeNameVController.ClickBtnRandom>(ref this.clickBtnRandomCallback, (RALREVANChangeNameVController.ClickBtnRandom)System.Delegate.Combine(clickBtnRandom2, value), clickBtnRandom);
				}
				while (clickBtnRandom != clickBtnRandom2);
			}
			remove
			{
				RALREVANChangeNameVController.ClickBtnRandom clickBtnRandom = this.clickBtnRandomCallback;
				RALREVANChangeNameVController.ClickBtnRandom clickBtnRandom2;
				do
				{
					clickBtnRandom2 = clickBtnRandom;
					clickBtnRandom = System.Threading.Interlocked.CompareExchange<RALREVANChangeNameVController.ClickBtnRandom>(ref this.clickBtnRandomCallback, (RALREVANChangeNameVController.ClickBtnRandom)System.Delegate.Remove(clickBtnRandom2, value), clickBtnRandom);
				}
				while (clickBtnRandom != clickBtnRandom2);
			}
		}

		public RALREVANChangeNameVController(SSWYUIAsset asset)
			: base(asset)
		{
		}

		/// <summary>
		/// The child lookups assume the prefab contains error, btn_exit, btnRndom, Label_tips,
		/// btn_ok, input_name, Label_msg, head/box and head/icon. Transform.Find returns null for a
		/// missing child, and the following member access then throws.
		/// </summary>
		protected override void Prog_InitView()
		{
			base.Prog_InitView();
			this._panel = this._view.transform;
			this._panel.GetComponent<UIPanel>().depth = 15;
			this._error = this._panel.transform.Find("error");
			EffectButtonEvent.Get(this._panel.Find("btn_exit").gameObject).SetTarget(this._panel.Find("btn_exit").gameObject);
			EffectButtonEvent.Get(this._panel.Find("btn_exit").gameObject).SetPlayTweenFinishCallBackWithObj(new ButtonEvent.VoidDelegatePressFinish(this.Exit));
			EffectButtonEvent.Get(this._panel.Find("btn_exit").gameObject).IsPressTruePlaySound = false;
			EffectButtonEvent.Get(this._panel.Find("btnRndom").gameObject).SetTarget(this._panel.Find("btnRndom").gameObject);
			EffectButtonEvent.Get(this._panel.Find("btnRndom").gameObject).SetPlayTweenFinishCallBackWithObj(new ButtonEvent.VoidDelegatePressFinish(this.ClickBtnRan));
			// btn_exit is also registered with the input manager, which gives a second route to
			// Exit besides the tween-finish callback bound above.
			RALREVANInputMng.instance.Add(this._panel.Find("btn_exit").gameObject, delegate(GameObject go)
			{
				this.Exit(go);
			});
			this._panel.Find("Label_tips").GetComponent<UILabel>().text = RALREVANTextManager.Instance.GetByID("200106");
			EffectButtonEvent.Get(this._panel.Find("btn_ok").gameObject).SetTarget(this._panel.Find("btn_ok").gameObject, this._panel.Find("btn_ok").gameObject);
			EffectButtonEvent.Get(this._panel.Find("btn_ok").gameObject).SetPlayTweenFinishCallBackWithObj(new ButtonEvent.VoidDelegatePressFinish(this.OKClick));
			this._input = this._panel.Find("input_name").GetComponent<UIInput>();
			UIEventListener.Get(this._input.gameObject).onSelect += new UIEventListener.BoolDelegate(this.SelectName);
			EventDelegate.Add(this._input.onChange, new EventDelegate.Callback(this.OnValueChange));
			UILabel component = this._panel.Find("Label_msg").GetComponent<UILabel>();
			component.text = RALREVANTextManager.Instance.GetByID("200024");
			// Each build starts with the error hidden and an empty input, the same reset that
			// ShowUI performs.
			this._error.gameObject.SetActive(false);
			this._input.value = string.Empty;
			this._view.SetActive(true);
			this.SetHeadIcon();
			// The mask key is the mediator NAME, so DestoryUI in the mediator can unlock it.
			SSWYUIMask.Instance.Lock("ChangeNameMediator", MaskDepthEnum.PanelDepth2);
		}

		private void SetHeadIcon()
		{
			UISprite component = this._panel.Find("head/box").GetComponent<UISprite>();
			UITexture component2 = this._panel.Find("head/icon").GetComponent<UITexture>();
			RALREVANPlayerPController ralreVanPlayerPController = GameFacade.Instance.RetrieveProxy("PlayerProxy") as RALREVANPlayerPController;
			string headID = ralreVanPlayerPController.MyInfo.HeadID;
			// The eighth character of HeadID is read as a digit: 0 picks the first frame sprite
			// and any other value picks the second. HeadID must therefore have at least eight
			// characters. The portrait lookup uses HeadID with "0" in front.
			int num = headID[7] - '0';
			if (num == 0)
			{
				component.spriteName = "男框";
			}
			else
			{
				component.spriteName = "女框";
			}
			component2.mainTexture = RALREVANHeadPortraitVController.FindHeadIconToID("0" + headID);
		}

		private void ClickBtnRan(GameObject go)
		{
			if (go != null)
			{
				// Assumes a subscriber exists; the mediator subscribes in Init.
				this.clickBtnRandomCallback(go);
				this._error.gameObject.SetActive(false);
			}
		}

		/// <summary>
		/// Does nothing until Prog_InitView has set _panel.
		/// </summary>
		public void UpDateIsShowbtnBack(bool isShow)
		{
			if (this._panel != null)
			{
				this._panel.Find("btn_back").gameObject.SetActive(isShow);
			}
		}

		/// <summary>
		/// Resets and shows the existing panel without rebinding any handlers.
		/// </summary>
		public void ShowUI()
		{
			this._error.gameObject.SetActive(false);
			this._input.value = string.Empty;
			this._view.SetActive(true);
		}

		/// <summary>
		/// Always reports true, and go is ignored.
		/// </summary>
		private void Exit(GameObject go)
		{
			if (this.exitCallback != null)
			{
				this.exitCallback(true);
			}
		}

		/// <summary>
		/// Reports the raw input text only when someone listens and CheckName passes. With no
		/// subscriber, the check and its error label are skipped.
		/// </summary>
		private void OKClick(GameObject go)
		{
			if (this.finishCallback != null && this.CheckName())
			{
				this.finishCallback(this._input.value);
			}
		}

		/// <summary>
		/// The only rule is that the name is non-empty. A failure shows the error label with text
		/// 200025. The label stays up until the random button hides it or a rebuild resets it,
		/// because a passing check does not hide it.
		/// </summary>
		private bool CheckName()
		{
			bool result = true;
			UILabel component = this._error.Find("Label").GetComponent<UILabel>();
			if (string.IsNullOrEmpty(this._input.value))
			{
				this._error.gameObject.SetActive(true);
				component.text = RALREVANTextManager.Instance.GetByID("200025");
				result = false;
			}
			return result;
		}

		/// <summary>
		/// Validates when the input loses focus, so an empty field shows the error before OK is
		/// pressed.
		/// </summary>
		private void SelectName(GameObject go, bool state)
		{
			if (!state)
			{
				this.CheckName();
			}
		}

		private void OnValueChange()
		{
			string value = this._input.value;
			string input = string.Empty;
			// Characters outside the pattern's class become "aa", so they count twice toward the
			// limit. The byte loop below runs only when this widened length passes 14 and the
			// input has more than 7 characters.
			input = Regex.Replace(value, "[^-x00-xff ~!@#$%&*()_+|\\={};:'\"/?.,<>]", "aa");
			if (input.Length > 14 && value.Length > 7)
			{
				int num = 0;
				// Counts each character as 1 if it is one UTF-8 byte and 2 otherwise, then cuts
				// before the character that pushes the total past 14. Ten two-byte characters
				// reach 16 at i = 7, which leaves the first seven characters (14 units).
				for (int i = 0; i < value.Length; i++)
				{
					byte[] bytes = Encoding.UTF8.GetBytes(value.Substring(i, 1));
					if (bytes.Length == 1)
					{
						num++;
					}
					else
					{
						num += 2;
					}
					if (num > 14)
					{
						this._input.value = value.Substring(0, i);
						return;
					}
				}
			}
		}

		/// <summary>
		/// Drops focus from the input, including the shared UIInput.selection, and then refreshes
		/// the label to show the new value.
		/// </summary>
		public void ChangeRanName(string name)
		{
			this._input.value = name;
			this._input.RemoveFocus();
			this._input.isSelected = false;
			UIInput.selection = null;
			this._input.UpdateLabel();
		}
	}
}
