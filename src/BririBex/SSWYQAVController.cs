/*
 * Drives an NGUI feedback panel with two tabs: one where the player types feedback and submits it,
 * and one listing earlier feedback with its replies. Prog_InitView looks up the panel's children
 * by path, wires the button handlers and opens the tab chosen by SSWYQAPController.toReply. ShowUI
 * may run before the view is built and then only records that it should be shown. The panel does
 * no network work itself: submit, back, upload and cancel actions are raised as events, whose
 * subscribers read the text through GetFeedbackInput and pass records back through CreatList. Tab
 * switches use simulated OnClick messages to the tab buttons, so user clicks and jumps made in
 * code run the same handlers.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using BririBex;
using UnityEngine;

namespace BririBex
{
	public class SSWYQAVController : RALREVANViewBase
	{
		public delegate void UpLoadImage();
	
		/// <summary>
		/// Handler chain for image-upload requests; it is null until something subscribes and is
		/// raised by UpLoadImageBtnEvent.
		/// </summary>
		private UpLoadImage _uploadimage;
		public Transform uploadtexture;
	
		public event UpLoadImage eupload
		{
			add
			{
				UpLoadImage upLoadImage;
				// Subscribes without a lock. It reads the current chain, builds a combined
				// delegate and stores it only if the field still holds what was read. If another
				// thread changed the field in between, CompareExchange returns the newer value and
				// the loop retries with it.
				UpLoadImage upLoadImage2 = this._uploadimage;
				do
				{
					upLoadImage = upLoadImage2;
					upLoadImage2 = System.Threading.Interlocked.CompareExchange<UpLoadImage>(ref this._uploadimage, (UpLoadImage)System.Delegate.Combine(upLoadImage, value), upLoadImage2);
				}
				while (upLoadImage2 != upLoadImage);
			}
			remove
			{
				UpLoadImage upLoadImage;
				// Same retry loop as add, but with Delegate.Remove. Removing a handler that was
				// never added leaves the chain unchanged, and removing the last handler leaves
				// null.
				UpLoadImage upLoadImage2 = this._uploadimage;
				do
				{
					upLoadImage = upLoadImage2;
					upLoadImage2 = System.Threading.Interlocked.CompareExchange<UpLoadImage>(ref this._uploadimage, (UpLoadImage)System.Delegate.Remove(upLoadImage, value), upLoadImage2);
				}
				while (upLoadImage2 != upLoadImage);
			}
		}
	
		public delegate void Submit();
	
		private Submit _submit;
	
		/// <summary>
		/// Raised by SubmitBtnEvent only after the input passes its length check. Handlers get no
		/// arguments and read the text through GetFeedbackInput.
		/// </summary>
		public event Submit esubmit
		{
			add
			{
				Submit submit;
				Submit submit2 = this._submit;
				do
				{
					submit = submit2;
					submit2 = System.Threading.Interlocked.CompareExchange<Submit>(ref this._submit, (Submit)System.Delegate.Combine(submit, value), submit2);
				}
				while (submit2 != submit);
			}
			remove
			{
				Submit submit;
				Submit submit2 = this._submit;
				do
				{
					submit = submit2;
					submit2 = System.Threading.Interlocked.CompareExchange<Submit>(ref this._submit, (Submit)System.Delegate.Remove(submit, value), submit2);
				}
				while (submit2 != submit);
			}
		}
		/// <summary>
		/// 外部添加返回事件
		/// </summary>
		public delegate void BackOff();
	
		/// <summary>
		/// Raised by BackOffEvent, which Prog_InitView sets as the back button's EffectButtonEvent
		/// finish callback.
		/// </summary>
		private BackOff _back;
	
		/// <summary>
		/// 外部添加返回事件
		/// </summary>
		public event BackOff back
		{
			add
			{
				BackOff backOff;
				BackOff backOff2 = this._back;
				do
				{
					backOff = backOff2;
					backOff2 = System.Threading.Interlocked.CompareExchange<BackOff>(ref this._back, (BackOff)System.Delegate.Combine(backOff, value), backOff2);
				}
				while (backOff2 != backOff);
			}
			remove
			{
				BackOff backOff;
				BackOff backOff2 = this._back;
				do
				{
					backOff = backOff2;
					backOff2 = System.Threading.Interlocked.CompareExchange<BackOff>(ref this._back, (BackOff)System.Delegate.Remove(backOff, value), backOff2);
				}
				while (backOff2 != backOff);
			}
		}

		public delegate void BackCenter();
	
		/// <summary>
		/// Raised by BackOffCenter, which Prog_InitView registers with RALREVANInputMng for the
		/// same back button object, apart from the EffectButtonEvent callback.
		/// </summary>
		private BackCenter _backcenter;
	
		public event BackCenter backcenter
		{
			add
			{
				BackCenter backCenter;
				BackCenter backCenter2 = this._backcenter;
				do
				{
					backCenter = backCenter2;
					backCenter2 = System.Threading.Interlocked.CompareExchange<BackCenter>(ref this._backcenter, (BackCenter)System.Delegate.Combine(backCenter, value), backCenter2);
				}
				while (backCenter2 != backCenter);
			}
			remove
			{
				BackCenter backCenter;
				BackCenter backCenter2 = this._backcenter;
				do
				{
					backCenter = backCenter2;
					backCenter2 = System.Threading.Interlocked.CompareExchange<BackCenter>(ref this._backcenter, (BackCenter)System.Delegate.Remove(backCenter, value), backCenter2);
				}
				while (backCenter2 != backCenter);
			}
		}
	
		public delegate void CancelUpLoadEvent();
	
		/// <summary>
		/// Raised by CancelUpLoadBtnEvent when it has subscribers.
		/// </summary>
		private CancelUpLoadEvent _canceluploads;
		/// <summary>
		/// Full path last given to Texture2D; imagetype holds that path's last three characters.
		/// </summary>
		public string _url;
	
		public event CancelUpLoadEvent cancelevent
		{
			add
			{
				CancelUpLoadEvent cancelUpLoadEvent;
				CancelUpLoadEvent cancelUpLoadEvent2 = this._canceluploads;
				do
				{
					cancelUpLoadEvent = cancelUpLoadEvent2;
					cancelUpLoadEvent2 = System.Threading.Interlocked.CompareExchange<CancelUpLoadEvent>(ref this._canceluploads, (CancelUpLoadEvent)System.Delegate.Combine(cancelUpLoadEvent, value), cancelUpLoadEvent2);
				}
				while (cancelUpLoadEvent2 != cancelUpLoadEvent);
			}
			remove
			{
				CancelUpLoadEvent cancelUpLoadEvent;
				CancelUpLoadEvent cancelUpLoadEvent2 = this._canceluploads;
				do
				{
					cancelUpLoadEvent = cancelUpLoadEvent2;
					cancelUpLoadEvent2 = System.Threading.Interlocked.CompareExchange<CancelUpLoadEvent>(ref this._canceluploads, (CancelUpLoadEvent)System.Delegate.Remove(cancelUpLoadEvent, value), cancelUpLoadEvent2);
				}
				while (cancelUpLoadEvent2 != cancelUpLoadEvent);
			}
		}
	
		public string imagetype;
		private UIInput _contentOfTheFeedback;
	
		private Transform QA_Panel;
		private Transform Feedback_Btn;
		private Transform Record_Btn;
		private Transform FeedbackPage;
		private Transform RecordPage;
		private Transform Submit_Btn;
		private Transform FeedbackPage_titel;
		private Transform BackOff_Btn;
		private Transform FeedbackInput;
		private Transform Nothing_BK;
		private Transform Tell_text;
		private Transform Errorbox;
		private Transform text_unchoose_feedback;
		private Transform Tab_BK_feedback;
		private Transform text_choose_feedback;
		private Transform text_unchoose_Record;
		private Transform Tab_BK_record;
		private Transform text_choose_record;
		private Transform TelIcon;
		private GameObject ItemPrefab;
		private Transform _feedbackPage;
		private Transform _recordPage;
		private UISlider _recordBar;
		private UITable itemtable;
		/// <summary>
		/// Holds the rows made by CreatList as GameObjects; its count also supplies the next row's
		/// name.
		/// </summary>
		private ArrayList ItemList = new ArrayList();
		private bool _isShow;

		public SSWYQAVController(SSWYUIAsset asset) : base(asset)
			 

		{
		}

		/// <summary>
		/// 界面初始化
		/// </summary>
		protected override void Prog_InitView()
		{
			// Runs first, because the next line dereferences this._view.
			base.Prog_InitView();

            this.QA_Panel = this._view.transform;
				
			// Every lookup is a path under the panel root. If a child is renamed or moved, Find
			// returns null and the first use of that child throws.
			this.uploadtexture = this.QA_Panel.Find("FeedbackPage/SpecialPanel/ImageUpload");
			
			this.Feedback_Btn = this.QA_Panel.Find("tab_object/feed/Feedback_Btn");
			this.Record_Btn = this.QA_Panel.Find("tab_object/record/Record_Btn");
			// The tab buttons use plain UIEventListener clicks, which SetPageShow and InitUi also
			// trigger through SendMessage("OnClick").
			UIEventListener.Get(Record_Btn.gameObject).onClick += Record_BtnEvent;
			UIEventListener.Get(Feedback_Btn.gameObject).onClick += feed_back_BtnEvent;
			this.text_unchoose_feedback = this.QA_Panel.Find("tab_object/feed/text_unchoose_feedback");
			this.Tab_BK_feedback = this.QA_Panel.Find("tab_object/feed/Tab_BK_feedback");
			this.text_choose_feedback = this.QA_Panel.Find("tab_object/feed/text_choose_feedback");
			this.text_unchoose_Record = this.QA_Panel.Find("tab_object/record/text_unchoose_Record");
			this.Tab_BK_record = this.QA_Panel.Find("tab_object/record/Tab_BK_record");
			this.text_choose_record = this.QA_Panel.Find("tab_object/record/text_choose_record");
			this.TelIcon = this.QA_Panel.Find("TelIcon");

			this.FeedbackPage = this.QA_Panel.Find("FeedbackPage");
			this.RecordPage = this.QA_Panel.Find("RecordPage");
	
			this._recordBar = QA_Panel.Find("RecordPage/UISlider").GetComponent<UISlider>();
			

			this.Submit_Btn = this.QA_Panel.Find("FeedbackPage/Submit_Btn");
            // Submit is registered as the EffectButtonEvent finish callback, not as a
            // UIEventListener click.
            EffectButtonEvent.Get(Submit_Btn.gameObject).SetTarget(Submit_Btn.gameObject);
            EffectButtonEvent.Get(Submit_Btn.gameObject).SetPlayTweenFinishCallBackWithObj(SubmitBtnEvent);
			this.FeedbackPage_titel= this.QA_Panel.Find("FeedbackPage/tips");
		    this.FeedbackPage_titel.GetComponent<UILabel>().text = RALREVANTextManager.Instance.GetByID("190003");
			this.BackOff_Btn = this.QA_Panel.Find("QA_Back");
            EffectButtonEvent.Get(BackOff_Btn.gameObject).SetTarget(BackOff_Btn.gameObject);
            EffectButtonEvent.Get(BackOff_Btn.gameObject).SetPlayTweenFinishCallBackWithObj(BackOffEvent);
                EffectButtonEvent.Get(BackOff_Btn.gameObject).IsPressTruePlaySound = false;
			this.FeedbackInput = this.QA_Panel.Find("FeedbackPage/FeedbackInput");
			UIEventListener.Get(FeedbackInput.gameObject).onSelect += FeedbackInput_OnValueChange;
			// Template row under RecordPage; CreatList clones it and activates each copy.
			this.ItemPrefab = this.QA_Panel.Find("RecordPage/0").gameObject;
			this.itemtable = QA_Panel.Find("RecordPage/ListPanelOffset/ListPanel/GameObject/Table").GetComponent<UITable>();
			
			this.Errorbox = this.QA_Panel.Find("FeedbackPage/Errorbox");
			this.Nothing_BK = this.QA_Panel.Find("RecordPage/Nothing_BK");
			this.Tell_text = this.QA_Panel.Find("TelIcon/text");
		    this.Tell_text.GetComponent<UILabel>().text = RALREVANTextManager.Instance.GetByID("190002");
			Errorbox.gameObject.SetActive(false);
			
			RALREVANInputMng.instance.Add(this.BackOff_Btn.gameObject, this.BackOffCenter);
			
			
			// ShowUI may be called before the view exists; it then only records the wish, and
			// the view is activated here once it has been built.
			if (this._isShow)
			{
				this._view.SetActive(true);
			}
			// Must come after all the lookups above, because the simulated click runs handlers
			// that use the tab objects. true opens the record tab and false the feedback tab.
			this.SetPageShow(SSWYQAPController.toReply);
			SSWYUIMask.Instance.Lock("QAMediator", 20);
			
			// Copies the input's initial placeholder into the error box's label, so both show the
			// same prompt.
			Errorbox.Find("InputLabel").GetComponent<UILabel>().text = FeedbackInput.Find("InputLabel").GetComponent<UILabel>().text;
		}
		/// <summary>
		/// 显示界面
		/// </summary>
		public void ShowUI()
		{
			if (this._view == null)
			{
				this._isShow = true;
				return;
			}
			this._view.SetActive(true);
		}

		/// <summary>
		/// 读取上传图片的图片读取方式
		/// </summary>
        private void UpLoadImageBtnEvent(GameObject go)
        {
			// Raises the upload event only when it has a subscriber, since invoking a null
			// delegate field throws.
			if (this._uploadimage != null)
			{
				this._uploadimage();
			}
		}
		/// <summary>
		/// 对上传图片进行处理。。
		/// </summary>
		public void Texture2D(string path)
		{
			// Expects a non-null path of at least three characters, since the type is cut from the
			// last three, e.g. "a/b.png" gives "png". An empty path leaves both fields unchanged.
			if (path!=string.Empty)
			{
				this.imagetype = path.Substring(path.Length - 3, 3);
				this._url = path;
			 
			}
		}
		/// <summary>
		/// 提交反馈按钮
		/// </summary>
        private void SubmitBtnEvent(GameObject go)
		{
			// With no submit subscriber the button does nothing, not even showing the error box.
			if (this._submit != null)
			{
				// ToSBC keeps one output character per input character, so this requires at least
				// ten typed characters, and the empty check is already covered by the length test.
				// For example "hello" (5) fails and "hello world" (11) passes.
				if (GetFeedbackInput() != string.Empty && GetFeedbackInput().Length >= 10)
				{
					this._submit();
				}
				else
				{
					Errorbox.gameObject.SetActive(true);
						// On failure the error box is shown and the input's label shows text
						// 190009 in place of its placeholder.
						this.FeedbackInput.GetComponent<UIInput>().label.text = RALREVANTextManager.Instance.GetByID("190009");
				}
			}
		}
		/// <summary>
		/// 返回大厅事件
		/// </summary>
        public void BackOffEvent(GameObject go)
        {
			// Raises the back event only when it has a subscriber.
			if (this._back != null)
			{
				this._back();
			}
		}

        public void BackOffCenter(GameObject go)
        {
			if (this._backcenter != null)
			{
				this._backcenter();
			}
		}
		/// <summary>
		/// 界面初始化
		/// </summary>
        private void InitUi()
		{
			// The simulated click reaches the feedback tab's UIEventListener, so
			// feed_back_BtnEvent runs; ShowChoose(true) below then sets the same tab state
			// directly.
			Feedback_Btn.gameObject.SendMessage("OnClick", SendMessageOptions.DontRequireReceiver);
			// Resets the list layout, the slider value and the typed text.
			this.itemtable.repositionNow = true;
			this._recordBar.enabled = true;
			this._recordBar.value = 0f;
			this.FeedbackInput.GetComponent<UIInput>().value = string.Empty;
			this.ShowChoose(true);
		}
		/// <summary>
		/// 切换记录界面
		/// </summary>
        private void Record_BtnEvent(GameObject go)
        {
			this.ShowChoose(false);
		}
		/// <summary>
		/// 切换反馈界面
		/// </summary>
        private void feed_back_BtnEvent(GameObject go)
        {
			this.ShowChoose(true);
		}
		/// <summary>
		/// 现实反馈，是否现实反馈，不现实的话就是回复记录
		/// </summary>
		private void ShowChoose(bool bFeed_back)
		{
			// Changes only the tab labels, the tab backgrounds and TelIcon; FeedbackPage and
			// RecordPage are not touched here. With true, the chosen feedback text and TelIcon are
			// on, and the unchosen feedback text and its background are off.
			text_unchoose_feedback.gameObject.SetActive(!bFeed_back);
			Tab_BK_feedback.gameObject.SetActive(!bFeed_back);
			text_choose_feedback.gameObject.SetActive(bFeed_back);
			TelIcon.gameObject.SetActive(bFeed_back);
		
			// The record tab mirrors this: its unchosen text and background follow bFeed_back, and
			// its chosen text takes the opposite value.
			text_unchoose_Record.gameObject.SetActive(bFeed_back);
			Tab_BK_record.gameObject.SetActive(bFeed_back);
			text_choose_record.gameObject.SetActive(!bFeed_back);
		}
		/// <summary>
		/// 读取反馈框
		/// </summary>
		public string GetFeedbackInput()
		{
			// Returns the input after ToSBC rather than the raw text, so subscribers receive
			// full-width characters.
			return this.ToSBC(this.FeedbackInput.GetComponent<UIInput>().value);
		}
		/// <summary>
		/// 半角转全角
		/// </summary>
		/// <param name="input"> 任意字符串</param>
		/// <returns> 全角字符串</returns>
		public string ToSBC(string input)
		{
			//半角转全角：
			char[] array = input.ToCharArray();
			for (int i = 0; i < array.Length; i++)
			{
				// Space (32) maps to the ideographic space 12288. Every other character below 127
				// is shifted up by 65248, so 'A' (65) becomes 65313 and '1' (49) becomes 65297.
				// Characters at or above 127, such as Chinese text, pass through unchanged.
				if (array[i] == 32)
				{
					array[i] = (char)12288;
				}
				else if (array[i] < 127)
				{
					array[i] += (char)65248;
				}
			}
			return new string(array);
		}
		/// <summary>
		/// 全角转半角
		/// </summary>
		/// <param name="input"> 任意字符串</param>
		/// <returns> 半角字符串</returns>
		public string ToDBC(string input)
		{


			//全角转半角：
			char[] array = input.ToCharArray();
			for (int i = 0; i < array.Length; i++)
			{
				// Maps 12288 back to space and shifts characters from 65281 to 65374 down by
				// 65248, e.g. 65313 becomes 65 ('A'). All other characters are left as they are.
				if (array[i] == 12288)
				{
					array[i] = (char)32;
				}
				else if (array[i] > 65280 && array[i] < 65375)
				{
					array[i] -= (char)65248;
				}
			}
			return new string(array);
		}


		/// <summary>
		/// 初始化数据列表
		/// </summary>
		public void InitDataItem()
		{
		}
		/// <summary>
		///创建列表
		/// </summary>
		public void CreatList(IList<string> list)
		{
			// Old rows are destroyed and ItemList is emptied first, so row names restart at "00".
			DestroyObject();
			// An empty list shows the Nothing_BK placeholder and builds no rows.
			if (list.Count == 0)
			{
				Nothing_BK.gameObject.SetActive(true);
				return;
			}
			Nothing_BK.gameObject.SetActive(false);
			for (int i = 0; i < list.Count; i++)
			{
				// Each record is comma-separated: feedback text, feedback time, reply, reply time.
				// Only the first four fields are read.
				string[] dataRecord = list[i].Split(new char[]
				{
						','
				});
				// A record with fewer than four fields ends the whole build here. Rows already
				// made stay, but the repositioning and slider reset after the loop are skipped.
				if (dataRecord.Length < 4)
				{
					return;
				}
				GameObject gameObject = UnityEngine.Object.Instantiate<GameObject>(this.ItemPrefab);
				gameObject.SetActive(true);
				gameObject.transform.parent = itemtable.transform;
				gameObject.transform.localPosition = Vector3.zero;
				gameObject.transform.localScale = Vector3.one;
				// The name is the row index padded to two digits: index 3 gives "03" and index 12
				// gives "12". From 100 on the number is used as is.
				if (this.ItemList.Count.ToString().Length == 1)
				{
					gameObject.name = "0" + this.ItemList.Count.ToString();
				}
				else
				{
					gameObject.name = this.ItemList.Count.ToString();
				}
				gameObject.transform.FindChild("Myfeedback_text").GetComponent<UILabel>().text = dataRecord[0];
				gameObject.transform.FindChild("Myfeedback_time").GetComponent<UILabel>().text = dataRecord[1];
				// "-" in the reply field shows text 190008 followed by 190011 in place of a reply;
				// "-" in the reply-time field leaves that label blank.
				if (dataRecord[2] == "-")
				{
					gameObject.transform.FindChild("Reply_text").GetComponent<UILabel>().text = RALREVANTextManager.Instance.GetByID("190008")+ RALREVANTextManager.Instance.GetByID("190011");
				}
				else
				{
					gameObject.transform.FindChild("Reply_text").GetComponent<UILabel>().text = RALREVANTextManager.Instance.GetByID("190008")  + dataRecord[2];
				}
				if (dataRecord[3] == "-")
				{
					gameObject.transform.FindChild("Reply_time").GetComponent<UILabel>().text = string.Empty;
				}
				else
				{
					gameObject.transform.FindChild("Reply_time").GetComponent<UILabel>().text = dataRecord[3];
				}
				this.ItemList.Add(gameObject);
			}
			// Asks UITable to lay out the new rows and puts the slider back to 0.
			this.itemtable.repositionNow = true;
			_recordBar.value = 0f;
		}
		/// <summary>
		/// 刷新item  位置
		/// </summary>
		public void RefreshItemList()
		{
		
		}
		/// <summary>
		/// 反馈输入框的监听
		/// </summary>
		public void FeedbackInput_OnValueChange(GameObject go, bool state)
		{
			// state is false when the input loses selection; the error box then shows only if the
			// input is empty.
			if (state == false)
			{
				if (GetFeedbackInput() != string.Empty)
				{
					Errorbox.gameObject.SetActive(false);
				    
				}
				else if (GetFeedbackInput() == string.Empty)
				{
					Errorbox.gameObject.SetActive(true);
				  
				}

			}
			// Whatever the branch above did, an input that is currently selected hides the error
			// box.
			if (FeedbackInput.GetComponent<UIInput>().isSelected == true)
			{
				Errorbox.gameObject.SetActive(false);
			}
			
			
			
		}
		/// <summary>
		/// 清空列表的事项
		/// </summary>
		private void DestroyObject()
		{
			for (int i = 0; i < this.ItemList.Count; i++)
			{
                // Unity destroys the objects later in the frame, but ItemList is emptied at once
                // below.
                UnityEngine.Object.DestroyObject((GameObject)this.ItemList[i]);
			}
			this.ItemList.Clear();
		}

		public void ShowProgress(string bar)
		{
			
		}
		/// <summary>
		/// 上传图片成功
		/// </summary>
		public void UploadImageSuccessful()
		{
			// Clears the input and restores a hard-coded placeholder prompt instead of one looked
			// up by text ID. It then switches to the record tab through a simulated click.
			this.FeedbackInput.GetComponent<UIInput>().value = string.Empty;
			this.FeedbackInput.FindChild("InputLabel").GetComponent<UILabel>().text = "点击输入内容（最多100字）\n在内容结束后输入您的手机号码，将更有助于我们与您及时沟通！";
			this.Record_Btn.SendMessage("OnClick", SendMessageOptions.DontRequireReceiver);
		}
		/// <summary>
		/// 取消上传
		/// </summary>
		public void CancelUpLoad()
		{
			
		}
		/// <summary>
		/// 取消上传图片
		/// </summary>
        private void CancelUpLoadBtnEvent(GameObject go)
        {
			// Raises the cancel event only when it has a subscriber.
			if (this._canceluploads != null)
			{
				this._canceluploads();
			}
		}
		/// <summary>
		/// 跳转到界面
		/// </summary>
		private void SetPageShow(bool bshow)
		{
			// true simulates a click on the record tab and false on the feedback tab.
			// DontRequireReceiver keeps SendMessage from logging an error when nothing handles
			// OnClick.
			if (bshow)
			{
				this.Record_Btn.SendMessage("OnClick", SendMessageOptions.DontRequireReceiver);
			}
			else
			{
				this.Feedback_Btn.SendMessage("OnClick", SendMessageOptions.DontRequireReceiver);
			}
		}
	}
}
