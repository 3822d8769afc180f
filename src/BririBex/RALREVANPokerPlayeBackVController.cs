/*
 * Replays a recorded card game one step at a time on an NGUI view. Prog_InitView caches the panel
 * nodes and wires the menu buttons, the step slider and the guide mask. Every way of moving (next,
 * previous, releasing the slider, the auto-play timer) first changes playBackProxy.curStepIndex.
 * It then calls the same group of refresh methods with the zero-based index of the step just
 * reached, or uses -1 to go back to the dealt hands. Each refresh method fetches the recorded part
 * again by playBackProxy.video_code and reads one FrdGamePartVideoStep. CreateCard keeps each
 * seat's card container in line with the step's card list, while the seat-indexed arrays and the
 * seat markers (king, call, landlord and friend-card fields) decide which labels and icons appear.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using UnityEngine;
using ElteNo.CBase;
using PureMVC.Interfaces;
using PureMVC.Patterns;
using DalroRia;
using XLua;
namespace BririBex {
	/// <summary>
	/// Base view for a poker replay. It holds the layout nodes, the per-seat Transform arrays, and
	/// the seat markers that ShowDizhuPokerIcon reads while cards are drawn. The per-seat arrays
	/// are public and are never assigned in this class, so they must be filled before any step is
	/// drawn. The virtual hooks (InitTableInfo, UpdateTableInfo, UpdatePlayerEvent, InitSpeInfo and
	/// others) are empty here and give a derived view a place for game-specific behaviour.
	/// </summary>
	public class RALREVANPokerPlayeBackVController : RALREVANViewBase {
		/// <summary>
		/// 扎鸡过特殊的编码类型
		/// </summary>
		public bool Check_ysWangsan = false;
		/// <summary>
		/// 播放Proxy
		/// </summary>
		public RALREVANPlayBackPController playBackProxy;
		#region 节点定义
		/// <summary>
		/// 玩家定义
		/// </summary>
		protected Transform people;
		/// <summary>
		/// 手牌定义
		/// </summary>
		protected Transform handpoker;
		/// <summary>
		/// 菜单定义
		/// </summary>
		protected Transform menu;
		/// <summary>
		/// 出牌定义
		/// </summary>
		protected Transform sendPoker;

		/// <summary>
		/// 玩家中的5人列表
		/// </summary>
		protected Transform peopleCenter;
		/// <summary>
		/// 玩家中的3人右下
		/// </summary>
		protected Transform peoplerightBottom;
		/// <summary>
		///玩家中的3人右上
		/// </summary>
		protected Transform peoplerightTop;
		/// <summary>
		///玩家中的3人左上
		/// </summary>
		protected Transform peopleleftTop;
		/// <summary>
		///玩家中的3人左下
		/// </summary>
		protected Transform peopleleftBottom;
		/// <summary>
		/// 玩家中的3人中上
		/// </summary>
		protected Transform peopleTop_mid;
		/// <summary>
		/// 玩家中的4人右下
		/// </summary>
		protected Transform peoplerightBottom_four;
		/// <summary>
		///玩家中的4人左下
		/// </summary>
		protected Transform peopleleftBottom_four;
		/// <summary>
		/// 玩家中的4人中间
		/// </summary>
		protected Transform peopleCenter_four;

		/// <summary>
		///手牌中通用的逻辑节点 
		/// </summary>
		protected Transform handpokercommon;
		/// <summary>
		/// 手牌中的5人节点
		/// </summary>
		protected Transform handpokerFivePeople;
		/// <summary>
		/// 手牌中的三人节点
		/// </summary>
		protected Transform handpokerThreePeople;
		/// <summary>
		/// 手牌中的四人节点
		/// </summary>
		protected Transform handpokerFourPeople;
		/// <summary>
		/// 菜单中的5人节点
		/// </summary>
		protected Transform menuFivePeople;
		/// <summary>
		/// 菜单中的3人节点
		/// </summary>
		protected Transform menuThreePeople;
		/// <summary>
		/// 菜单中的4人节点
		/// </summary>
		protected Transform menuFourPeople;
		/// <summary>
		/// 菜单中的公共上节点
		/// </summary>
		protected Transform menuTop;
		/// <summary>
		/// 菜单中的公共中间节点
		/// </summary>
		protected Transform menucenter;
		/// <summary>
		/// 菜单中的公共下节点
		/// </summary>
		protected Transform menuleftBottom;
		/// <summary>
		/// 菜单中的公共右下
		/// </summary>
		protected Transform menurightBottom;
		/// <summary>
		/// 出牌中的5人节点
		/// </summary>
		protected Transform sendPokerFivePeople;
		/// <summary>
		/// 出牌中的公共节点
		/// </summary>
		protected Transform sendPokercommon;
		/// <summary>
		/// 出牌中的3人节点
		/// </summary>
		protected Transform sendPokerThreePeople;
		/// <summary>
		/// 出牌中的4人节点
		/// </summary>
		protected Transform sendPokerFourPeople;

		/// <summary>
		/// 分享按钮
		/// </summary>
		protected GameObject btnShare;
		/// <summary>
		/// 退出按钮
		/// </summary>
		protected GameObject btnExit;
		/// <summary>
		/// 播放按钮
		/// </summary>
		protected GameObject btnPlay;
		/// <summary>
		///停止按钮
		/// </summary>
		protected GameObject btnStop;
		/// <summary>
		///上一步 
		/// </summary>
		protected GameObject btnLast;
		/// <summary>
		/// 下一步
		/// </summary>
		protected GameObject brnNext;
		/// <summary>
		/// 按钮滑块
		/// </summary>
		protected GameObject btnThumb;
		/// <summary>
		/// 进度条小标签
		/// </summary>
		protected GameObject stepSlider;
		/// <summary>
		/// 进度条信息文件
		/// </summary>
		protected GameObject stepTips;
		/// <summary>
		/// 进度条小标签文件
		/// </summary>
		protected UILabel curStep;
		/// <summary>
		/// 进度条信息文件中的文件
		/// </summary>
		protected UILabel stepTipsLabel;
		#endregion
		/// <summary>
		/// Every menu button press is forwarded here through OnPressButtons, with no null check. It
		/// must therefore be assigned before the first button press.
		/// </summary>
		public Action<GameObject> function;
		/// <summary>
		/// 玩家信息节点
		/// </summary>
		public Transform[] userInfo;
		/// <summary>
		/// 玩家手中的牌
		/// </summary>
		public Transform[] handCardParent;
		/// <summary>
		/// 玩家出的牌
		/// </summary>
		public Transform[] sendCardParent;
		/// <summary>
		/// 各玩家发牌即oper
		/// </summary>
		public Transform[] usertalkLabel;
		/// <summary>
		/// 玩家说话即opar
		/// </summary>
		public Transform[] minciLable;
		/// <summary>
		/// 玩家动作图标
		/// </summary>
		public Transform[] eventicon;
		/// <summary>
		/// 玩家当庄时的图标
		/// </summary>
		public Transform[] dizhuIcon;
		/// <summary>
		/// 玩家隔牌出现的文字
		/// </summary>
		public Transform[] delaySend;
		/// <summary>
		/// 复制的A牌节点
		/// </summary>
		public Transform[] show_A;
		/// <summary>
		/// 克隆的预设体
		/// </summary>
		public Transform pokerPrefeb;
		/// <summary>
		/// 引导节点
		/// </summary>
		public Transform guide;
		/// <summary>
		/// A 暗地址
		/// </summary>
		public Transform pokerPrefeb_A_an;
		/// <summary>
		/// A 红地址
		/// </summary>
		public Transform pokerPrefeb_A_hong;
		/// <summary>
		/// A 方地址
		/// </summary>
		public Transform pokerPrefeb_A_fang;
		/// <summary>
		/// 第一次王出来的时候站位数据
		/// </summary>
		public int ifitstKingPosi = -1;
		/// <summary>
		/// 第二次王出来的时候的站位数据
		/// </summary>
		public int isecondKingPosi = -1;
		/// <summary>
		/// 明牌时的站位数据
		/// </summary>
		public int imingpaiSite = -1;
		/// <summary>
		/// 亮王的时候的站位数据
		/// </summary>
		public int iLiangWangSite = -1;
		/// <summary>
		/// 揪王的时候的站位数据
		/// </summary>
		public int iJiuWangSite = -1;
		/// <summary>
		/// 踹的时候的站位数据
		/// </summary>
		public int iChuaiSite = -1;
		/// <summary>
		/// 反踹时的站位数据
		/// </summary>
		public int iFanChuaiSite = -1;
		/// <summary>
		/// 叫牌的时候的站位数据
		/// </summary>
		public int iCallSite = -1;
		/// <summary>
		/// 叫朋友的时候的站位数据
		/// </summary>
		public int iCallFriendSite = -1;
		/// <summary>
		/// 溜的时候的站位数据
		/// </summary>
		public int inianLiuSite = -1;
		/// <summary>
		/// 当前的游戏id
		/// </summary>
		public string curGameId = string.Empty;
		/// <summary>
		/// 需要手牌加隔片的数据
		/// </summary>
		public int[] clearTextArray;
		/// <summary>
		/// 当前的朋友牌
		/// </summary>
		public int iFriendCard = -1;
		/// <summary>
		/// 红A的数据
		/// </summary>
		public int iRed_A = -1;
		/// <summary>
		/// 当前地主的位置
		/// </summary>
		public int isdizhu=-1;
		/// <summary>
		/// 当前天要的位置
		/// </summary>
		public int istianyao=-1;
		/// <summary>
		/// 当前天踹的位置
		/// </summary>
		public int[] istianchuai=null;
		/// <summary>
		/// 游戏基础分 1
		/// </summary>
		public int ibase_score = 0;
		/// <summary>
		/// 叫牌基础分，默认为1
		/// </summary>
		public int icallBase_score=0;
		/// <summary>
		/// 倍数
		/// </summary>
		public int ibase_beishu=1;
		/// <summary>
		/// 创建房间Proxy
		/// </summary>
		protected RALREVANCreateRoomPController createRoomProxy;
		/// <summary>
		/// 快速滑动时的状态位置
		/// </summary>
		private int tempStep;

		/// <summary>
		/// Set in StartAutoPlay and lowered every frame in UpdateAutoPlay. The timing between steps
		/// is decided by currentPlayTime and frequency, not by this value.
		/// </summary>
		private float currentTime;
		/// <summary>
		/// Value of realtimeSinceStartup when the last auto step ran. StartAutoPlay does not reset
		/// it, so the first step after starting fires on the first frame if more than frequency
		/// seconds have passed since the previous auto step.
		/// </summary>
		private float currentPlayTime;
		/// <summary>
		/// Seconds between auto-play steps. Prog_InitView overwrites the 0.5 default with a value
		/// read from the text table.
		/// </summary>
		private float frequency = 0.5f;
		/// <summary>
		/// Both proxies are looked up once, here. The facade must already hold them when the view
		/// is built, and the as-casts leave a field null when the registered object has a different
		/// type.
		/// </summary>
		public RALREVANPokerPlayeBackVController(SSWYUIAsset asset) : base(asset) {
			playBackProxy = GameFacade.Instance.RetrieveProxy("PlayBackProxy") as RALREVANPlayBackPController;

			// The lookup uses the PureMVC Proxy.NAME constant as the key, and the result is cast
			// to the create-room proxy type.
			createRoomProxy = GameFacade.Instance.RetrieveProxy(Proxy.NAME) as RALREVANCreateRoomPController;
		}

		/// <summary>
		/// Every node is found by a fixed child path. Transform.Find returns null for a missing
		/// path, and the .gameObject or .Find call that follows would then throw, so the view
		/// prefab must contain every path named here.
		/// </summary>
		protected override void Prog_InitView() {
			base.Prog_InitView();
			#region 主要面板激活情况
			people = _view.transform.Find("People");
			handpoker = _view.transform.Find("Handpoker");
			menu = _view.transform.Find("Menu");
			sendPoker = _view.transform.Find("SendPoker");
			#endregion

			#region 玩家信息激活情况
			peopleCenter = people.Find("Center");
			peopleCenter_four = people.Find("Center_four");
			// The four-player centre seat starts hidden. Nothing in this class turns it back on.
			peopleCenter_four.gameObject.SetActive(false);

			peoplerightBottom = people.Find("rightBottom");
			peoplerightTop = people.Find("rightTop");
			peopleleftTop = people.Find("leftTop");
			peopleleftBottom = people.Find("leftBottom");
			peoplerightBottom_four = people.Find("rightBottom_four");
			peopleleftBottom_four = people.Find("leftBottom_four");

			// The four-player side seats and the three-player top_mid seat begin inactive, so the
			// default layout shows only the five- and three-player seat nodes.
			peoplerightBottom_four.gameObject.SetActive(false);
			peopleleftBottom_four.gameObject.SetActive(false);

			peopleTop_mid = people.Find("top_mid");
			peopleTop_mid.gameObject.SetActive(false);
			#endregion

			#region 手牌激活情况
			handpokercommon = handpoker.Find("common");

			handpokerFivePeople = handpoker.Find("FivePeople");
			handpokerThreePeople = handpoker.Find("ThreePeople");
			handpokerFourPeople = handpoker.Find("FourPeople");
			// For hand cards, menu and played cards alike, only the FourPeople group is switched
			// off. The five- and three-player groups stay in their prefab state.
			handpokerFourPeople.gameObject.SetActive(false);
			#endregion

			#region 菜单激活情况
			menuFivePeople = menu.Find("FivePeople");
			menuThreePeople = menu.Find("ThreePeople");
			menuFourPeople = menu.Find("FourPeople");
			menuTop = menu.Find("Top");
			menucenter = menu.Find("center");
			menuleftBottom = menu.Find("leftBottom");
			menurightBottom = menu.Find("rightBottom");
			menuFourPeople.gameObject.SetActive(false);
			#endregion

			#region 出牌激活情况
			sendPokerFivePeople = sendPoker.Find("FivePeople");
			sendPokercommon = sendPoker.Find("common");
			sendPokerThreePeople = sendPoker.Find("ThreePeople");
			sendPokerFourPeople = sendPoker.Find("FourPeople");
			sendPokerFourPeople.gameObject.SetActive(false);
			#endregion

			#region 菜单按钮事件
			btnShare = menuleftBottom.Find("buttons/btnshare").gameObject;
			btnExit = menurightBottom.Find("buttons/btnback").gameObject;
			btnPlay = menuleftBottom.Find("buttons/btnplay").gameObject;
			btnStop = menuleftBottom.Find("buttons/btnStop").gameObject;
			btnLast = menucenter.Find("stepProgress/btnlast").gameObject;
			brnNext = menucenter.Find("stepProgress/btnNext").gameObject;
			stepSlider = menucenter.Find("stepProgress/Slider").gameObject;
			btnThumb = stepSlider.transform.Find("Thumb").gameObject;
			// The handler is removed before it is added, so running Prog_InitView again on the
			// same objects does not attach OnpressThumb twice.
			UIEventListener.Get(btnThumb).onPress -= OnpressThumb;
			UIEventListener.Get(btnThumb).onPress += OnpressThumb;
			// Stop starts hidden because playback begins paused. ShowPlayButton and ShowStopButton
			// swap play and stop later, and the share button is never shown again in this class.
			btnStop.SetActive(false);
			btnShare.SetActive(false);
			
			// All six buttons route to the same OnPressButtons handler, which passes the pressed
			// GameObject on to function so the owner can tell them apart.
			EffectButtonEvent.SetButtonCallBack(btnShare,false,OnPressButtons,true);
			EffectButtonEvent.SetButtonCallBack(btnExit, false, OnPressButtons, true);
			EffectButtonEvent.SetButtonCallBack(btnPlay, false, OnPressButtons, true);
			EffectButtonEvent.SetButtonCallBack(btnStop, false, OnPressButtons, true);
			EffectButtonEvent.SetButtonCallBack(btnLast, false, OnPressButtons, false);
			EffectButtonEvent.SetButtonCallBack(brnNext, false, OnPressButtons, false);

			// The slider value is the fraction curStepIndex / totalStep. While the thumb is
			// dragged, onStepChanged turns that fraction back into a step number.
			stepSlider.GetComponent<UISlider>().value = 0f;
			EventDelegate.Add(stepSlider.GetComponent<UISlider>().onChange, onStepChanged);
			#endregion

			#region 步骤数节点
			// Two labels show the slider's step number: curStep sits on the thumb, and
			// stepTipsLabel sits in the tip bubble that fades out after a drag.
			curStep = menucenter.Find("stepProgress/Slider/Thumb/Label").GetComponent<UILabel>();
			stepTips = menucenter.Find("stepProgress/StepTip/Sprite").gameObject;
			stepTipsLabel = stepTips.transform.Find("Label").GetComponent<UILabel>();
			#endregion

			#region 获取预设体
			// These templates are cloned by CreatePoker. The card template must have the children
			// icon, icon/Sprite, icondown, icon_guan, press and box, because CreatePoker and
			// SetPokerDepth look them up on every card.
			pokerPrefeb = handpokercommon.Find("poker/cardnomal");
			pokerPrefeb_A_an = handpokercommon.Find("poker/show_A_an");
			pokerPrefeb_A_hong = handpokercommon.Find("poker/show_A_hong");
			pokerPrefeb_A_fang = handpokercommon.Find("poker/show_A_fang");
			#endregion


			#region 引导界面事件
			// Any press on the guide mask hides the whole guide overlay (see OnpressGuide).
			guide = _view.transform.Find("guide");
			UIEventListener.Get(guide.Find("Panel/mask").gameObject).onPress -= OnpressGuide;
			UIEventListener.Get(guide.Find("Panel/mask").gameObject).onPress += OnpressGuide;

			#endregion
			#region 获取播放速度
			// The text-table entry is parsed as a float. A value such as "0.8" gives one step
			// every 0.8 seconds. TryParse sets the out value to 0 on failure, and the fallback
			// then replaces it with 1 second.
			string _speed = RALREVANTextManager.Instance.GetByID("260044");
			if (!float.TryParse(_speed, out frequency))
			{
				frequency = 1f;
			}
			#endregion

		}
		/// <summary>
		/// 快速点击打开或者关闭回放小提示
		/// </summary>
		/// <param name="go"></param>
		/// <param name="pressed"></param>
		void OnpressGuide(GameObject go,bool pressed) {
			// Only the press-down event hides the guide; the release event is ignored.
			if (pressed) {
				guide.gameObject.SetActive(false);
			}
		}
		/// <summary>
		/// 初始化view
		/// </summary>
		public void ShowUI() {
			// Reactivates the root object if the view has been created, and does nothing when
			// _view is null.
			if (_view != null) {
				_view.SetActive(true);
			}
		}
		/// <summary>
		/// 快捷键指导面板
		/// </summary>
		public void InitGuide(){
			if (_view != null) {
				// The guide appears only when the proxy's IsPlayBackGuide flag is set. The
				// animation is first sampled at time 0, so it restarts from its first frame even
				// if it ran before.
				if (playBackProxy.IsPlayBackGuide) {
					Animation ani = guide.Find("Panel/guide").GetComponent<Animation>();
					Main.instance.AnimationSample(ani, "guide", 0f);
					ani.Play("guide");
					guide.Find("Panel/guide").gameObject.SetActive(true);
					guide.gameObject.SetActive(true);
				}
				
			}
				
		}
		/// <summary>
		/// 初始化房间信息
		/// </summary>
		public virtual void InitTableInfo() {
			
		}
		/// <summary>
		///刷新桌子信息 
		/// </summary>
		public virtual void UpdateTableInfo(int Step) {
			
		}
		/// <summary>
		/// 进度条改变事件
		/// </summary>
		private void onStepChanged() {
			// Runs while the slider moves. It only computes the candidate step and updates the
			// labels; the board is redrawn when the thumb is released (OnpressThumb).
			float val = stepSlider.GetComponent<UISlider>().value;
			// The cast truncates the value. For example, a value of 0.47 with 30 total steps gives
			// 14.1, and tempStep becomes 14.
			tempStep = (int)(val * playBackProxy.totalStep);

			curStep.text = tempStep.ToString();
			stepTipsLabel.text = "第" + tempStep.ToString() + "步";
		}
		/// <summary>
		/// 下一步
		/// </summary>
		public virtual void NextStep() {
			// curStepIndex counts the steps already shown, and the zero-based step_list entry to
			// draw is one less. For example, an index of 0 becomes 1, and step_list[0] is drawn.
			if (playBackProxy.curStepIndex <= playBackProxy.totalStep) {
				playBackProxy.curStepIndex++;
                // Each refresh method checks its index against step_list, so an index past the end
                // of the list leaves the board unchanged.
                int last = playBackProxy.curStepIndex - 1;
                int tmpStepNum = playBackProxy.curStepIndex;
                // The hand is refreshed before the played cards, because UpdateSendCard calls
                // ClearText, which reads the child counts of handCardParent.
                UpdateHandCard(last);
                UpdateSendCard(last);
                ShowDelay(last);
                ShowEndMingCi(last);
                UpdatePlayerEvent(last);
                UpdateTableInfo(last);
                // The slider follows the step. If setting the value raises onChange, onStepChanged
                // rewrites curStep, so the clamped count is written after it.
                stepSlider.GetComponent<UISlider>().value =
                    (float)playBackProxy.curStepIndex / (float)playBackProxy.totalStep;

                // The displayed number never exceeds the total. For example, with 30 steps an
                // index of 31 still shows 30.
                if (tmpStepNum >= playBackProxy.totalStep) {
                    tmpStepNum = playBackProxy.totalStep;
                }

                curStep.text = tmpStepNum.ToString();
			}
		}
		/// <summary>
		/// 上一步
		/// </summary>
		public virtual void LastStep() {
			// Going back shows the state one step earlier. For example, an index of 5 becomes 4
			// and step_list[3] is drawn, while an index of 1 becomes 0 and InitStart redraws the
			// dealt hands.
			if (playBackProxy.curStepIndex >= 0) {
				playBackProxy.curStepIndex--;
				int last = -1;
				if (playBackProxy.curStepIndex > 0) {
                    last = playBackProxy.curStepIndex - 1;
                }
					
				// When the index is -1, InitStart resets the table. Otherwise the step is redrawn,
				// with played cards refreshed before the hand in this direction.
				if (last < 0) {
					InitStart();
				} else {
                    UpdateSendCard(last);
                    ShowDelay(last);
                    ShowEndMingCi(last);
                    UpdateHandCard(last);
                    UpdatePlayerEvent(last);
                    UpdateTableInfo(last);
                }
					
				// Stepping back from 0 would leave -1, so the index is pulled back to 0 before the
				// slider and label are updated.
				if (playBackProxy.curStepIndex <= 0) {
					playBackProxy.curStepIndex = 0;
				}
				// When totalStep is 0, this is 0f/0f, which gives NaN under float rules rather
				// than throwing an exception.
				stepSlider.GetComponent<UISlider>().value = (float)playBackProxy.curStepIndex / (float)playBackProxy.totalStep;
				curStep.text = playBackProxy.curStepIndex.ToString();
			}
		}
		/// <summary>
		/// 菜单点击事件
		/// </summary>
		void OnPressButtons(GameObject go) {
			// The pressed button object is passed straight to the owner's callback.
			function(go);
		}
		/// <summary>
		/// 按钮滑动会调用此方法
		/// </summary>
		/// <param name="go"></param>
		/// <param name="pressed"></param>
		void OnpressThumb(GameObject go,bool pressed) {
			// Pressing the thumb pauses playback and shows the tip bubble at full opacity with its
			// fade turned off. Releasing it commits tempStep, restarts the fade from 0 and redraws
			// the board at that step.
			if (pressed) {
				ShowPlayButton();
				StopAutoPlay();

				stepTips.GetComponent<UISprite>().alpha =1f;
				stepTips.GetComponent<TweenAlpha>().enabled=false;
				stepTips.SetActive(true);
			} else {
				// The drag result becomes the current step only on release. Before that,
				// onStepChanged has only changed the labels.
				playBackProxy.curStepIndex = tempStep;

				stepTips.GetComponent<TweenAlpha>().tweenFactor = 0f;
				stepTips.GetComponent<TweenAlpha>().enabled = true;
				stepTips.GetComponent<TweenAlpha>().PlayForward();
                // A release at the start of the slider resets the table. For example, tempStep 0
                // calls InitStart, and tempStep 12 draws step_list[11].
                if (playBackProxy.curStepIndex <= 0) {
                    InitStart();
                } else {
                    int last = playBackProxy.curStepIndex - 1;
                    // Keeps the drawn index inside the list. For example, a tempStep of 31 with 30
                    // steps would give 30, so 29 is drawn instead.
                    if (last >= playBackProxy.totalStep) {
                        last = playBackProxy.totalStep - 1;
                    }
							
                    UpdateHandCard(last);
                    UpdateSendCard(last);
                    ShowDelay(last);
                    ShowEndMingCi(last);
                    UpdatePlayerEvent(last);
                    UpdateTableInfo(last);
                }		
			}
		}
		/// <summary>
		/// 初始化界面
		/// </summary>
		private void InitStart() {
			// With an index of -1, each refresh method clears its own parts: played cards, talk
			// and rank labels, and the delay markers. These clears happen only when step_list is
			// non-empty. UpdateHandCard ignores -1, so InitHandCard then redraws the dealt hands
			// from site_cards.
			UpdateSendCard(-1);
			ShowDelay(-1);
			ShowEndMingCi(-1);
			UpdateHandCard(-1);
			UpdatePlayerEvent(-1);

			InitHandCard();
			UpdateTableInfo(-1);
		}
		/// <summary>
		/// 自动播放的Update
		/// </summary>
		protected void UpdateAutoPlay() {
			// Called once a frame through Main.updateEvent. It uses realtimeSinceStartup, so the
			// pace does not depend on Time.timeScale. At most one step runs per frame, so at frame
			// rates slower than the interval the steps come once per frame.
			currentTime -= Time.deltaTime;
			if (Time.realtimeSinceStartup - currentPlayTime > frequency) {
				currentPlayTime = Time.realtimeSinceStartup;

				NextStep();
				// Auto-play stops by itself on reaching the last step and shows the play button
				// again, so the player can restart.
				if (playBackProxy.curStepIndex >= playBackProxy.totalStep) {
					ShowPlayButton();
					StopAutoPlay();
				}
			}
		}
		/// <summary>
		/// 开始自动播放
		/// </summary>
		public void StartAutoPlay() {
			// Starting from the end rewinds first. Setting the index to -1 means the first
			// NextStep moves it to 0 and calls the refresh methods with -1, which shows the dealt
			// state again. The following tick then draws step_list[0].
			if (playBackProxy.curStepIndex >= playBackProxy.totalStep) {
				playBackProxy.curStepIndex = -1;
				InitStart();
			}
			currentTime = Time.deltaTime;
			// The handler is removed before it is added, so calling StartAutoPlay twice does not
			// leave two subscriptions.
			Main.updateEvent -= UpdateAutoPlay;
			Main.updateEvent += UpdateAutoPlay;
		}
		/// <summary>
		/// 关闭自动播放
		/// </summary>
		public void StopAutoPlay() {
			// Removing a delegate that is not subscribed changes nothing, so this can be called
			// while playback is already paused.
			Main.updateEvent -= UpdateAutoPlay;
		}
		/// <summary>
		/// 显示播放按钮
		/// </summary>
		public void ShowPlayButton() {
			// Makes play and stop mutually exclusive: exactly one of the two buttons is visible
			// after either call.
			btnPlay.SetActive(true);
			btnStop.SetActive(false);			
		}
		/// <summary>
		/// 显示停止按钮
		/// </summary>
		public void ShowStopButton() {
			btnPlay.SetActive(false);
			btnStop.SetActive(true);
		}
		/// <summary>
		/// 初始化玩家事件
		/// </summary>
		public virtual void InitPlayerEvent() {

		}
		/// <summary>
		/// 初始化玩家手中的牌
		/// </summary>
		public virtual void InitHandCard() {
			// Draws the dealt hands from site_cards, one comma-separated string per seat. Seat i
			// uses handCardParent[i].
			FrdGameRecPartItem newitem = FrdGameRecList.GetFrdGamePartItem(playBackProxy.video_code);
			if (newitem != null) {
				FrdGamePartVideo part_video = newitem.part_video;
				if (part_video != null) {
					string[] site_cards = part_video.site_cards;
					if (site_cards != null) {
						for (int i = 0; i < site_cards.Length; i++) {
							// Each seat string is reversed before drawing. For example, "3,7,12"
							// becomes "12,7,3", so grid child 0 holds the last card of the
							// recorded string. handCardParent needs at least as many entries as
							// site_cards.
							CreateCard(handCardParent[i], pokerPrefeb, i, ReveseString(site_cards[i]), isHandCard: true, showbox: false);
						}
					}
				}
			}
		}
		/// <summary>
		/// 更新玩家手中的牌
		/// </summary>
		/// <param name="step"></param>
		public virtual void UpdateHandCard(int step) {
			// Redraws every seat's hand from the step's hand_cards lists, reversed the same way as
			// the dealt hands. A negative or out-of-range step does nothing here, unlike
			// UpdateSendCard, which clears for negative steps.
			FrdGameRecPartItem _part_item = FrdGameRecList.GetFrdGamePartItem(playBackProxy.video_code);
			if (_part_item != null) {
				FrdGamePartVideo part_video = _part_item.part_video;
				if(part_video != null) {
					List<FrdGamePartVideoStep> step_list = part_video.step_list;
					if (step_list != null && step_list.Count > 0) {
						if (step >= 0 && step < step_list.Count) {
							FrdGamePartVideoStep _step = step_list[step];
							if(_step!=null) {
								System.Collections.Generic.List<string>[] _hand_cards = _step.hand_cards;
								if (_hand_cards != null && _hand_cards.Length > 0) {
									for (int i = 0; i < _hand_cards.Length; i++) {
										// A null list for a seat would fail at ToArray, so every
										// entry of hand_cards is expected to be present. An empty
										// list destroys all of that seat's cards through
										// CreateCard.
										CreateCard(handCardParent[i], pokerPrefeb, i,
											ReveseArray(_hand_cards[i].ToArray())
											, isHandCard: true, showbox: false);
									}
								}
							}
						}
					}
				}
			}
		}
		/// <summary>
		/// 更新玩家出的牌
		/// </summary>
		/// <param name="step"></param>
		public virtual void UpdateSendCard(int step) {
			// Each seat's putout string has one of three forms. A non-empty string other than "-1"
			// means cards were played: they are drawn and the talk label is hidden. "-1" means a
			// pass: the played area is cleared and the pass sprite is shown. An empty string
			// clears both.
			FrdGameRecPartItem _part_item = FrdGameRecList.GetFrdGamePartItem(playBackProxy.video_code);
			if (_part_item != null) {
				FrdGamePartVideo part_video = _part_item.part_video;
				if (part_video != null) {
					List<FrdGamePartVideoStep> step_list = part_video.step_list;
					if (step_list != null && step_list.Count > 0) {
						if (step >= 0 && step < step_list.Count) {
							FrdGamePartVideoStep _step = step_list[step];
							if (_step != null) {
								string[] putout_cards = _step.putout_cards;
								if (putout_cards != null && putout_cards.Length > 0) {													
									for (int i = 0; i < putout_cards.Length; i++) {
										if (!String.IsNullOrEmpty(putout_cards[i])) {
											if (putout_cards[i] != "-1") {
												// A TextInfo with an empty sprite name makes
												// ShowUserTurnlabel hide the seat's talk label, so a
												// seat that played shows cards and no text.
												ShowUserTurnlabel(new TextInfo((short)i, String.Empty), usertalkLabel,_step.cur_play_site==i);
												// For the seat matching hong4_bomb_site, the played
												// cards are not drawn and its played area is
												// emptied. Only the talk label and the sound still
												// follow the normal path.
												if (_step.hong4_bomb_site != i) {
													CreateCard(sendCardParent[i], pokerPrefeb, i, ReveseString(putout_cards[i])
													, false, showbox: _step.cur_play_site == i);

												} else {
													if(_step.hong4_bomb_site>=0)
													{
														ClearPoker(sendCardParent[_step.hong4_bomb_site]);
													}
												}
												// The card sound plays once, and only for the seat
												// that acted in this step.
												if (_step.cur_play_site == i) {
													RALREVANAudioClipManager.Instance.PlaySoundStart(49000212, false);
												}
											} else {
												ClearPoker(sendCardParent[i]);
												ShowUserTurnlabel(new TextInfo((short)i, TextInfo.buchu), usertalkLabel, _step.cur_play_site == i);
											}
										} else {
											ClearPoker(sendCardParent[i]);
											ShowUserTurnlabel(new TextInfo((short)i, String.Empty), usertalkLabel, _step.cur_play_site == i);
										}
									}
									// This second pass runs after every seat has been drawn,
									// because ClearText decides where to stop from the current
									// child counts of sendCardParent.
									for (int i = 0; i < putout_cards.Length; i++) {
										if(_step.cur_play_site==i) {
											ClearText(i, clearTextArray, sendCardParent, handCardParent);
										}
									}
								}
							}
						} else {
							// Going back to before the first step removes every seat's played
							// cards, talk labels and rank labels.
							if (step < 0) {
								for (int i = 0; i < usertalkLabel.Length; i++) {
									ClearPoker(sendCardParent[i]);
									ShowUserTurnlabel(new TextInfo((short)i, String.Empty),minciLable,false);
									ShowUserTurnlabel(new TextInfo((short)i, String.Empty), usertalkLabel,false);
								}
							}
								
						}
					}
				}
			}
		}
		/// <summary>
		/// 初始化玩家信息
		/// </summary>
		public virtual void InitUserInfo() {
			// 获取当前视频的相关信息
			int iCode = playBackProxy.iRecordID;
			// Seat details come from the record list keyed by iRecordID. The score comes from the
			// part keyed by video_code, so either half can be missing on its own.
			FrdGameRecObj recObj = FrdGameRecList.GetFrdGameRecObj(playBackProxy.iRecordID);
			if (recObj != null) {
				string[] view_player_uname = recObj.view_player_uname;
				string[] view_play_userid = recObj.view_play_userid;
				string[] view_player_image = recObj.view_player_image;
				if (view_player_uname != null) {
					for (int i = 0; i < view_player_uname.Length; i++) {
						if (!string.IsNullOrEmpty(view_player_uname[i])) {
							// Names are written through Main.instance.DealUILabelClamp with an
							// argument of 2. The uid label uses NGUI colour tags, where [-] closes
							// the preceding colour.
							Main.instance.DealUILabelClamp(userInfo[i].Find("name").GetComponent<UILabel>(), view_player_uname[i], 2);
						}
					}
				}
				if (view_play_userid != null) {
					for (int i = 0; i < view_play_userid.Length; i++) {
						if (!string.IsNullOrEmpty(view_play_userid[i])) {
							userInfo[i].Find("uid").GetComponent<UILabel>().text = "[717171]ID:[-][9f9f9f]" + view_play_userid[i];
						}
					}
				}
				if (view_player_image != null) {
					for (int i = 0; i < view_player_image.Length; i++) {
						// An empty entry or "-" means no image for that seat, so no texture load
						// is started.
						if (!string.IsNullOrEmpty(view_player_image[i])&&!view_player_image[i].Equals("-")) {
							RALREVANLoadWebTexture.Instance.LoadTexture2D(userInfo[i].Find("wxImg").gameObject, view_player_image[i], -1);
						}
					}
				}
				for (int i = 0; i < userInfo.Length; i++) {
					// Every seat's owner marker is set, and only the seat returned by
					// GetRoomOwnerDSite shows it. With no matching seat, all markers are hidden.
					userInfo[i].Find("wxImg/Sprite").gameObject.SetActive(recObj.GetRoomOwnerDSite() == i);
				}

			}
			FrdGameRecPartItem _part_item = FrdGameRecList.GetFrdGamePartItem(playBackProxy.video_code);
			if(_part_item!=null) {
				int[] _parts = _part_item.view_part_score;
				if(_parts!=null) {
					for (int i = 0; i < _parts.Length; i++) {
						string _scoreStr = "[fddab6]本局:[-][ff3a3a]";
						// Picks the colour and sign from the score. A negative score keeps the
						// ff3a3a colour. Zero uses the 5d9633 colour with no sign, and a positive
						// score adds a "+" (for example, 5 is shown as "+" followed by the
						// converted value).
						if (_parts[i] >= 0) {
							if (_parts[i] > 0) {
								_scoreStr = "[fddab6]本局:[-][5d9633]+";
							} else {
								_scoreStr = "[fddab6]本局:[-][5d9633]";
							}
						}
						userInfo[i].Find("curscore").GetComponent<UILabel>().text = _scoreStr + SSWYUnitConvert.GetPlayBackFloatString(_parts[i]);
					}
				}
			}
		}
		/// <summary>
		/// 初始化游戏特定信息即回放播放时一些特殊的玩法。例如要不起等
		/// </summary>
		public virtual void InitSpeInfo() {

		}
		/// <summary>
		/// 手牌
		/// </summary>
		/// <param name="par"></param>
		/// <param name="_pokernomal"></param>
		/// <param name="site"></param>
		/// <param name="cardid"></param>
		/// <param name="isHandCard"></param>
		/// <param name="showbox"></param>
		public void CreateCard(Transform par, Transform _pokernomal, int site, string[] cardid, bool isHandCard = false, bool showbox = false) {
			// 深度的关系-----现在是参照iner在ngui界面上的相对位置,
			int depth = site * 10 + 50;
			// The depth base is site * 10 + 50, so seat 2 starts at 70. Existing children are
			// reused. For example, 2 children and 5 ids update children 0–1 and add 2–4, while 5
			// children and 3 ids update 0–2 and destroy children 4 and 3.
			if (cardid != null && cardid.Length > 0) {
				if (par.childCount == 0) {
					for (int i = 0; i < cardid.Length; i++) {
						CreatePoker(par, _pokernomal.gameObject, cardid[i], cardid, site, false, isHandCard, depth, i, showbox);
					}
				} else if (par.childCount > 0 && par.childCount <= cardid.Length) {
					int a = 0;
					// Because childCount is at least 1 here, this loop ends with a = childCount -
					// 1, so the next loop adds only the ids beyond the existing children.
					for (int i = 0; i < par.childCount; i++) {
						CreatePoker(par, _pokernomal.gameObject, cardid[i], cardid, site, true, isHandCard, depth, i, showbox);
						a = i;
					}
					for (int i = a + 1; i < cardid.Length; i++) {
						CreatePoker(par, _pokernomal.gameObject, cardid[i], cardid, site, false, isHandCard, depth, i, showbox);
					}
				} else if (par.childCount > cardid.Length) {
					int a = 0, b = par.childCount;
					for (int i = 0; i < cardid.Length; i++) {
						CreatePoker(par, _pokernomal.gameObject, cardid[i], cardid, site, true, isHandCard, depth, i, showbox);
						a = i;
					}
					// Children are destroyed from the last one down, so the indexes of the lower
					// children stay valid while the loop runs.
					for (int i = b - 1; i >= a + 1; i--) {
						NGUITools.Destroy(par.GetChild(i).gameObject);
					}
				}
			} else {
				// A null or empty id array empties the container.
				NGUITools.DestroyChildren(par);
			}
			// The container must have a UIGrid. Setting repositionNow makes the grid re-lay its
			// children, including any just added or destroyed.
			par.GetComponent<UIGrid>().repositionNow = true;
		}
		/// <summary>
		/// 出牌 
		/// </summary>
		/// <param name="par"></param>
		/// <param name="_pokernomal"></param>
		/// <param name="site"></param>
		/// <param name="data"></param>
		/// <param name="isHandCard"></param>
		/// <param name="showbox"></param>
		public void CreateCard(Transform par, Transform _pokernomal, int site, string data, bool isHandCard = false, bool showbox = false) {
			// 深度的关系-----现在是参照iner在ngui界面上的相对位置,
			int depth = site * 10 + 50;
			// The string form splits on commas and then follows the same reuse rules as the array
			// overload. For example, "5,18" gives two cards, and a null or empty string empties
			// the container.
			if (!string.IsNullOrEmpty(data)) {
				string[] cardid = data.Split(new char[] { ',' });

				if (par.childCount == 0) {
					for (int i = 0; i < cardid.Length; i++) {
						CreatePoker(par, _pokernomal.gameObject, cardid[i], cardid, site, false, isHandCard, depth, i, showbox);
					}
				} else if (par.childCount > 0 && par.childCount <= cardid.Length) {
					int a = 0;
					for (int i = 0; i < par.childCount; i++) {
						CreatePoker(par, _pokernomal.gameObject, cardid[i], cardid, site, true, isHandCard, depth, i, showbox);
						a = i;
					}
					for (int i = a + 1; i < cardid.Length; i++) {
						CreatePoker(par, _pokernomal.gameObject, cardid[i], cardid, site, false, isHandCard, depth, i, showbox);
					}
				} else if (par.childCount > cardid.Length) {
					int a = 0, b = par.childCount;
					for (int i = 0; i < cardid.Length; i++) {
						CreatePoker(par, _pokernomal.gameObject, cardid[i], cardid, site, true, isHandCard, depth, i, showbox);
						a = i;
					}
					for (int i = b - 1; i >= a + 1; i--) {
						NGUITools.Destroy(par.GetChild(i).gameObject);
					}
				}
			} else {
				NGUITools.DestroyChildren(par);
			}
			par.GetComponent<UIGrid>().repositionNow = true;
		}		
		/// <summary>
		/// 创建回放的手牌
		/// </summary>
		/// <param name="par"></param>
		/// <param name="prefeb"></param>
		/// <param name="curid"></param>
		/// <param name="card"></param>
		/// <param name="site"></param>
		/// <param name="isUpdate"></param>
		/// <param name="isHandCard"></param>
		/// <param name="depth"></param>
		/// <param name="index"></param>
		/// <param name="showBox"></param>
		public void CreatePoker(Transform par, GameObject prefeb, string curid, string[] card, int site, bool isUpdate, bool isHandCard, int depth, int index, bool showBox = false) {
			GameObject pokergo;
			// Convert.ToInt32 throws FormatException for text that is not a number, so every id
			// must be numeric. The object is reused when isUpdate is set, so the grid keeps its
			// existing children.
			int pokerid = Convert.ToInt32(curid);
			if (isUpdate)
				pokergo = par.GetChild(index).gameObject;
			else
				pokergo = NGUITools.AddChild(par.gameObject, prefeb);
			// Ids 1–54 use the sprite with the same number. Ids of 55 and above use the "A" sprite
			// with every icon hidden. Ids of 0 or below leave the object untouched, so a newly
			// added child keeps the template's state.
			if (pokerid > 0 && pokerid < 55) {
				pokergo.GetComponent<UISprite>().spriteName = pokerid.ToString(); ;
				// The name is set before ShowDizhuPokerIcon runs, because the friend-card check
				// there compares go.name with iFriendCard.
				pokergo.name = pokerid.ToString();
				pokergo.GetComponent<Collider>().enabled = false;
				// Example: seat 1 and index 3 give 60 + 6 + 5 = 71. SetPokerDepth turns this into
				// a sprite depth of 218, so later cards in a seat draw over earlier ones and seats
				// do not overlap.
				SetPokerDepth(pokergo, depth + (index*2) +5);
				ShowDizhuPokerIcon(curGameId, site, card, index, pokergo);
				pokergo.transform.Find("press").gameObject.SetActive(isHandCard);
				if (!isHandCard) {
					// Only played cards get border depths. The border sits 10 above the card
					// sprite, so it draws over the icons (+2/+3) and the press overlay (+4).
					SetPokerBox(index, card.Length, site, pokergo.transform.Find("box"), pokergo.GetComponent<UISprite>().depth + 10);
				}
				pokergo.transform.Find("box").gameObject.SetActive(showBox);
				pokergo.SetActive(true);
			} else if (pokerid >= 55) {
				pokergo.GetComponent<UISprite>().spriteName = "A"; ;// A牌反面都一样
                pokergo.name = pokerid.ToString();
				pokergo.GetComponent<Collider>().enabled = false;
				SetPokerDepth(pokergo, depth + (index) * 2 + 5);
				pokergo.transform.Find("press").gameObject.SetActive(isHandCard);
				pokergo.transform.Find("icondown").gameObject.SetActive(false);
				pokergo.transform.Find("icon").gameObject.SetActive(false);
				pokergo.transform.Find("icon_guan").gameObject.SetActive(false);
				if (!isHandCard) {
					SetPokerBox(index, card.Length, site, pokergo.transform.Find("box"), pokergo.GetComponent<UISprite>().depth + 10);
				}
				pokergo.transform.Find("box").gameObject.SetActive(showBox);
				pokergo.SetActive(true);
			}
		}

		/// <summary>
		/// 设置扑克层次
		/// </summary>
		/// <param name="go"></param>
		/// <param name="index"></param>
		public void SetPokerDepth(GameObject go, int index) {
			// Example: an input of 71 gives a card depth of 218, icons at 220, their inner sprites
			// at 221 and press at 222. The three units per input step leave room for these layers.
			go.GetComponent<UISprite>().depth = index * 3 + 5;
			int ndepth = go.GetComponent<UISprite>().depth;

			go.transform.Find("icon").GetComponent<UISprite>().depth = ndepth + 2;
			go.transform.Find("icon/Sprite").GetComponent<UISprite>().depth = ndepth + 3;
			go.transform.Find("icondown").GetComponent<UISprite>().depth = ndepth + 2;
			go.transform.Find("icondown/Sprite").GetComponent<UISprite>().depth = ndepth + 3;
			go.transform.Find("icon_guan").GetComponent<UISprite>().depth = ndepth + 2;
			go.transform.Find("icon_guan/Sprite").GetComponent<UISprite>().depth = ndepth + 3;
			go.transform.Find("press").GetComponent<UISprite>().depth = ndepth + 4;
		}
		/// <summary>
		/// .设置下方的牌是否显示箱子激活状态
		/// </summary>
		/// <param name="index">牌组下表</param>
		/// <param name="count">牌组长度</param>
		/// <param name="depth">方框深度</param> 
		/// <param name="go">方框节点</param>
		private void SetPokerBox(int index, int count, int site, Transform go, int depth) {
			// Builds a frame around a played group from six edge pieces on each card. A single
			// card gets all six pieces. For up to 11 cards, every card gets top and bottom, the
			// first card gets the left pieces and the last card gets the right pieces; for
			// example, with 4 cards, cards 1 and 2 show only top and bottom.
			if (go == null)
				return;
			go.Find("top").GetComponent<UISprite>().depth = depth;
			go.Find("btm").GetComponent<UISprite>().depth = depth;
			go.Find("ltop").GetComponent<UISprite>().depth = depth;
			go.Find("lbtm").GetComponent<UISprite>().depth = depth;
			go.Find("rtop").GetComponent<UISprite>().depth = depth;
			go.Find("rbtm").GetComponent<UISprite>().depth = depth;
			if (count == 1) {
				go.Find("top").gameObject.SetActive(true);
				go.Find("btm").gameObject.SetActive(true);
				go.Find("ltop").gameObject.SetActive(true);
				go.Find("lbtm").gameObject.SetActive(true);
				go.Find("rtop").gameObject.SetActive(true);
				go.Find("rbtm").gameObject.SetActive(true);
			} else if (count <= 11) {
				go.Find("btm").gameObject.SetActive(true);
				go.Find("top").gameObject.SetActive(true);
				if (index == 0) {
					go.Find("ltop").gameObject.SetActive(true);
					go.Find("lbtm").gameObject.SetActive(true);
					go.Find("rtop").gameObject.SetActive(false);
					go.Find("rbtm").gameObject.SetActive(false);
				} else {
					go.Find("ltop").gameObject.SetActive(false);
					go.Find("lbtm").gameObject.SetActive(false);
				}
				if (index > 0 && index < count - 1) {
					go.Find("rtop").gameObject.SetActive(false);
					go.Find("rbtm").gameObject.SetActive(false);
				}

				if (index == count - 1) {
					go.Find("rtop").gameObject.SetActive(true);
					go.Find("rbtm").gameObject.SetActive(true);
				}
			}
			// 针对扎鸡过,每2为一个组合
			else {
				// For more than 11 cards with Check_ysWangsan set, or at seat 0, the whole group
				// is framed as a single row, the same way as the up-to-11 case.
				if (Check_ysWangsan) {
					go.Find("top").gameObject.SetActive(true);
					go.Find("btm").gameObject.SetActive(true);
					if (index == 0) {
						go.Find("ltop").gameObject.SetActive(true);
						go.Find("lbtm").gameObject.SetActive(true);
						go.Find("rtop").gameObject.SetActive(false);
						go.Find("rbtm").gameObject.SetActive(false);
					} else if (index == count - 1) {
						go.Find("rtop").gameObject.SetActive(true);
						go.Find("rbtm").gameObject.SetActive(true);
						go.Find("ltop").gameObject.SetActive(false);
						go.Find("lbtm").gameObject.SetActive(false);
					} else {
						go.Find("ltop").gameObject.SetActive(false);
						go.Find("lbtm").gameObject.SetActive(false);
						go.Find("rtop").gameObject.SetActive(false);
						go.Find("rbtm").gameObject.SetActive(false);
					}
				} else {
					if (site == 0) {
						go.Find("top").gameObject.SetActive(true);
						go.Find("btm").gameObject.SetActive(true);
						if (index == 0) {
							go.Find("ltop").gameObject.SetActive(true);
							go.Find("lbtm").gameObject.SetActive(true);
							go.Find("rtop").gameObject.SetActive(false);
							go.Find("rbtm").gameObject.SetActive(false);
						} else if (index == count - 1) {
							go.Find("rtop").gameObject.SetActive(true);
							go.Find("rbtm").gameObject.SetActive(true);
							go.Find("ltop").gameObject.SetActive(false);
							go.Find("lbtm").gameObject.SetActive(false);
						} else {
							go.Find("ltop").gameObject.SetActive(false);
							go.Find("lbtm").gameObject.SetActive(false);
							go.Find("rtop").gameObject.SetActive(false);
							go.Find("rbtm").gameObject.SetActive(false);
						}
					} else {
						// Other seats with more than 11 cards get two rows. Indexes 0–10 form the
						// upper row: ltop at 0 and the right pieces at 10. From index 11 on, only
						// the bottom edge is shown, with lbtm at 11 and rbtm on the last card. For
						// example, with 14 cards, card 13 shows btm and rbtm.
						if (index >= 0 && index < 11) {
							go.Find("top").gameObject.SetActive(true);
							go.Find("btm").gameObject.SetActive(true);
							if (index == 0) {
								go.Find("ltop").gameObject.SetActive(true);
								go.Find("lbtm").gameObject.SetActive(false);
								go.Find("rtop").gameObject.SetActive(false);
								go.Find("rbtm").gameObject.SetActive(false);
							} else if (index == 10) {
								go.Find("ltop").gameObject.SetActive(false);
								go.Find("lbtm").gameObject.SetActive(false);
								go.Find("rtop").gameObject.SetActive(true);
								go.Find("rbtm").gameObject.SetActive(true);
							} else {
								go.Find("ltop").gameObject.SetActive(false);
								go.Find("lbtm").gameObject.SetActive(false);
								go.Find("rtop").gameObject.SetActive(false);
								go.Find("rbtm").gameObject.SetActive(false);
							}
						} else {
							int xwconut = count - 1;
							if (index >= 11 && index < count) {
								go.Find("top").gameObject.SetActive(false);
								go.Find("btm").gameObject.SetActive(true);
								if (index == 11) {
									go.Find("ltop").gameObject.SetActive(false);
									go.Find("rtop").gameObject.SetActive(false);
									// When index 11 is also the last card (12 cards in all), it
									// closes the lower row on both sides.
									if (index != xwconut) {
										go.Find("lbtm").gameObject.SetActive(true);
										go.Find("rbtm").gameObject.SetActive(false);
									} else {
										go.Find("lbtm").gameObject.SetActive(true);
										go.Find("rbtm").gameObject.SetActive(true);
									}
								} else if (index == count - 1) {
									go.Find("ltop").gameObject.SetActive(false);
									go.Find("lbtm").gameObject.SetActive(false);
									go.Find("rtop").gameObject.SetActive(false);
									go.Find("rbtm").gameObject.SetActive(true);
								} else {
									go.Find("ltop").gameObject.SetActive(false);
									go.Find("lbtm").gameObject.SetActive(false);
									go.Find("rtop").gameObject.SetActive(false);
									go.Find("rbtm").gameObject.SetActive(false);
								}
							}
						}
					}
				}
			}
		}
		/// <summary>
		/// 清空扑克
		/// </summary>
		/// <param name="par"></param>
		public void ClearPoker(Transform par) {
			// Destroys every child of the container, and does nothing when it is already empty.
			if (par.childCount > 0) {
				NGUITools.DestroyChildren(par);
			}
		}
		/// <summary>
		/// 总的步骤数
		/// </summary>
		/// <returns></returns>
		public int GetTotalSteps() {
			// Returns the number of recorded steps, or 0 when the part, its video or the step list
			// is missing.
			FrdGameRecPartItem _part_item = FrdGameRecList.GetFrdGamePartItem(playBackProxy.video_code);
			if (_part_item != null) {
				FrdGamePartVideo part_video = _part_item.part_video;
				if (part_video != null) {
					List<FrdGamePartVideoStep> step_list = part_video.step_list;
					if (step_list != null) {
						return step_list.Count;
					}
				}
			}
			return 0;
		}
		/// <summary>
		/// 显示玩家标签信息
		/// </summary>
		/// <param name="info"></param>
		/// <param name="par"></param>
		/// <param name="isCurSite"></param>
		public virtual void ShowUserTurnlabel(TextInfo info, Transform[] par,bool isCurSite) {		
			if (_view == null)
				return;
			// An empty sprite name hides the seat's node. Any other name sets and resizes the
			// sprite, then activates both the node and its parent. info.Nsite must index into par.
			if (info.TextSpitename == String.Empty) {
				par[info.Nsite].gameObject.SetActive(false);
			}
			else {
				par[info.Nsite].GetComponent<UISprite>().spriteName = info.TextSpitename;
				par[info.Nsite].GetComponent<UISprite>().MakePixelPerfect();
				// The inner Sprite of the pass and surrender labels is shown only for the seat
				// that acted in this step.
				if (par[info.Nsite].GetComponent<UISprite>().spriteName == TextInfo.buchu ||
					par[info.Nsite].GetComponent<UISprite>().spriteName == TextInfo.touxiang) {
					par[info.Nsite].Find("Sprite").gameObject.SetActive(isCurSite);
				}
				par[info.Nsite].transform.parent.gameObject.SetActive(true);
				par[info.Nsite].gameObject.SetActive(true);
			}
		}
		/// <summary>
		/// 清除出牌玩家之后各玩家的提示文字
		/// </summary>
		/// <param name="site"></param>
		/// <param name="array"></param>
		/// <param name="sendpar"></param>
		/// <param name="handpar"></param>
		public void ClearText(int site, int[] array, Transform[] sendpar, Transform[] handpar) {
			// Walks the seats after site in circular order, stopping at the first seat whose
			// played area (looked up through array) still has cards. For example, with site 0 and
			// three entries, seats 1, 2 and 0 are checked; if seat 2 holds cards, only seat 1 is
			// cleared. The array must be non-null and have one entry per seat.
			int temp = site + 1;
			if (temp > array.Length - 1) {
				temp = 0;
			}
			RALREVANPokerManager m = DalroRia.RALREVANPokerManager.instance;
			for (int i = 0; i < array.Length; i++) {
				if (sendpar[array[temp]].childCount > 0) {
					return;
				} else {
					// Seats before the stopping point that still hold cards in hand lose their
					// talk label and delay marker.
					if (handpar[temp].childCount > 0) {
						ShowUserTurnlabel(new TextInfo((short)temp, String.Empty), usertalkLabel,false);
						ClearDelay(temp);
					}
				}
				temp++;
				if (temp > array.Length - 1) {
					temp = 0;
				}
			}
		}

		/// <summary>
		/// 清楚隔牌
		/// </summary>
		/// <param name="site"></param>
		public void ClearDelay(int site) {
			// Only the upper bound is checked, so site must not be negative.
			if (_view != null && site < delaySend.Length) {
				delaySend[site].Find("delay").gameObject.SetActive(false);
			}
		}
		/// <summary>
		///显示明家的次数 
		/// </summary>
		/// <param name="step"></param>
		public virtual void ShowEndMingCi(int step) {
			// end_mingci_site holds one value per seat, counted from 1, that picks an entry of
			// TextInfo.number. For example, 2 shows number[1], while 0 or a value beyond the table
			// hides that seat's rank label.
			FrdGameRecPartItem _part_item = FrdGameRecList.GetFrdGamePartItem(playBackProxy.video_code);
			if (_part_item != null) {
				FrdGamePartVideo part_video = _part_item.part_video;
				if (part_video != null) {
					List<FrdGamePartVideoStep> step_list = part_video.step_list;
					if (step_list != null && step_list.Count > 0) {
						if (step >= 0 && step < step_list.Count) {
							FrdGamePartVideoStep _step = step_list[step];
							if(_step!=null) {
								int[] end_mingci_site = _step.end_mingci_site;
								if (end_mingci_site != null && end_mingci_site.Length>0) {
									for(int i=0;i< end_mingci_site.Length;i++) {
										int temp = end_mingci_site[i];
										if (temp>0&& temp-1 < TextInfo.number.Length) {
											ShowUserTurnlabel(new TextInfo((short)i,TextInfo.number[temp-1]), minciLable,false);
										}else {
											ShowUserTurnlabel(new TextInfo((short)i, String.Empty), minciLable, false);
										}
									}
								}
							}
						} else {
							// Before the first step, the rank and talk labels of every seat are
							// cleared together.
							if (step < 0) {
								for (int i = 0; i < usertalkLabel.Length; i++) {
									ShowUserTurnlabel(new TextInfo((short)i, String.Empty), minciLable, false);
									ShowUserTurnlabel(new TextInfo((short)i, String.Empty), usertalkLabel, false);
								}
							}
						}
					}
				}
			}
		}
		/// <summary>
		/// 扑克牌显示地主图标
		/// </summary>
		/// <param name="gameid"></param>
		/// <param name="site"></param>
		/// <param name="cardid"></param>
		/// <param name="i"></param>
		/// <param name="go"></param>
		public void ShowDizhuPokerIcon(string gameid, int site, string[] cardid, int i, GameObject go) {
			// Game-specific marks are drawn, based on curGameId. Most marks go only on the last
			// card of a seat's list (i == cardid.Length - 1); the exception is the icondown friend
			// mark, which follows the card's name. Any other game id leaves the icon children as
			// they were, which matters when CreateCard reuses a card.
			switch (gameid) {
				case "ddz":
				case "jzd":
					go.transform.Find("icondown").gameObject.SetActive(false);
					if (i == cardid.Length - 1 && ifitstKingPosi != -1 && ifitstKingPosi == site) {
						go.transform.Find("icon/Sprite").GetComponent<UISprite>().spriteName = "地主字";
						go.transform.Find("icon/Sprite").GetComponent<UISprite>().MakePixelPerfect();
						go.transform.Find("icon").gameObject.SetActive(true);
						go.transform.Find("icon_guan").gameObject.SetActive(false);
					} else {
						go.transform.Find("icon").gameObject.SetActive(false);
						go.transform.Find("icon_guan").gameObject.SetActive(false);
					}
					break;
				case "jzdfive":
					// The icondown mark follows the card itself: every card named after
					// iFriendCard shows it, whichever seat holds it.
					if (iFriendCard > 0 && go.name == iFriendCard.ToString()) {
                        go.transform.Find("icondown").gameObject.SetActive(true);
                    } else {
                        go.transform.Find("icondown").gameObject.SetActive(false);
                    }
					// The last card of the first king seat shows "王" when that seat is also the
					// call, mingpai or liu seat, and "大王文字" otherwise. The second king seat's last
					// card ends up with the "小王文字" sprite.
					if (i == cardid.Length - 1 && ifitstKingPosi != -1 && ifitstKingPosi == site) {
						if (site == iCallSite || site == imingpaiSite || site == inianLiuSite) {
							go.transform.Find("icon/Sprite").GetComponent<UISprite>().spriteName = "王";
						} else {
							go.transform.Find("icon/Sprite").GetComponent<UISprite>().spriteName = "大王文字";
						}
						go.transform.Find("icon/Sprite").GetComponent<UISprite>().MakePixelPerfect();
						go.transform.Find("icon").gameObject.SetActive(true);
						go.transform.Find("icon_guan").gameObject.SetActive(false);
					}else if(i==cardid.Length-1 && isecondKingPosi != -1 && isecondKingPosi == site) {
						if (site == inianLiuSite) {
							go.transform.Find("icon/Sprite").GetComponent<UISprite>().spriteName = "王";
						} else {
							go.transform.Find("icon/Sprite").GetComponent<UISprite>().spriteName = "小王文字";
						}
						go.transform.Find("icon/Sprite").GetComponent<UISprite>().spriteName = "小王文字";
						go.transform.Find("icon/Sprite").GetComponent<UISprite>().MakePixelPerfect();
						go.transform.Find("icon").gameObject.SetActive(true);
						go.transform.Find("icon_guan").gameObject.SetActive(false);
					}else {
						go.transform.Find("icon").gameObject.SetActive(false);
						go.transform.Find("icon_guan").gameObject.SetActive(false);
					}
					break;
				case "jzdfour":
					go.transform.Find("icon").gameObject.SetActive(false);
					go.transform.Find("icon_guan").gameObject.SetActive(false);
					if (iFriendCard > 0 && go.name == iFriendCard.ToString()) {
                        go.transform.Find("icondown").gameObject.SetActive(true);
                    } else {
                        go.transform.Find("icondown").gameObject.SetActive(false);
                    }
					// In this game, the call or mingpai seat shows the crown on its king seat's
					// last card, and so does the liu seat when both king positions point to the
					// same seat. Other king seats show the "红a字" icon.
					if (i == cardid.Length - 1 && ifitstKingPosi != -1 && ifitstKingPosi == site) {
						if (site == iCallSite || site == imingpaiSite) {
							go.transform.Find("icon_guan/Sprite").GetComponent<UISprite>().spriteName = "皇冠";
							go.transform.Find("icon_guan").gameObject.SetActive(true);
						} else if (site == inianLiuSite && isecondKingPosi == ifitstKingPosi) {
							go.transform.Find("icon_guan/Sprite").GetComponent<UISprite>().spriteName = "皇冠";
							go.transform.Find("icon_guan").gameObject.SetActive(true);
						} else {
							go.transform.Find("icon/Sprite").GetComponent<UISprite>().spriteName = "红a字";
							go.transform.Find("icon").gameObject.SetActive(true);
						}
					} else if (i == cardid.Length - 1 && isecondKingPosi != -1 && isecondKingPosi == site) {
						if (site == iCallSite || site == imingpaiSite) {
							go.transform.Find("icon_guan/Sprite").GetComponent<UISprite>().spriteName = "皇冠";
							go.transform.Find("icon_guan").gameObject.SetActive(true);
						} else if (site == inianLiuSite && isecondKingPosi == ifitstKingPosi) {
							go.transform.Find("icon_guan/Sprite").GetComponent<UISprite>().spriteName = "皇冠";
							go.transform.Find("icon_guan").gameObject.SetActive(true);
						} else {
							go.transform.Find("icon/Sprite").GetComponent<UISprite>().spriteName = "红a字";
							go.transform.Find("icon").gameObject.SetActive(true);
						}
					} else {
						go.transform.Find("icon").gameObject.SetActive(false);
						go.transform.Find("icon_guan").gameObject.SetActive(false);
					}
					break;
				case "wangsan":		
						go.transform.Find("icon").gameObject.SetActive(false);
						go.transform.Find("icon_guan").gameObject.SetActive(false);
						go.transform.Find("icondown").gameObject.SetActive(false);
						// The tianyao seat takes priority. The landlord mark is shown only when
						// isdizhu is a different seat from istianyao.
						if (istianyao != -1 && i == cardid.Length - 1 && istianyao == site) {
							go.transform.Find("icon/Sprite").GetComponent<UISprite>().spriteName = "天要";
							go.transform.Find("icon").gameObject.SetActive(true);
						} else if (isdizhu != -1 && isdizhu != istianyao && i == cardid.Length - 1 && isdizhu == site) {
							go.transform.Find("icon/Sprite").GetComponent<UISprite>().spriteName = "地主字";
							go.transform.Find("icon/Sprite").GetComponent<UISprite>().MakePixelPerfect();
							go.transform.Find("icon").gameObject.SetActive(true);
						}
					break;
			}
		}

		/// <summary>
		/// 设置显示方式
		/// </summary>
		/// <param name="dinfo"></param>
		public virtual void SetEventIconActive(RALREVANDeskInfo dinfo) {
			// The seat's icon holder has slots event0 to event2. Empty, Call, Ming and Liu first
			// blank all three slots. The icon then goes into the first slot that CanSetIcon
			// accepts. For example, with 小图标-亮 active in event0, a Jiu icon lands in event1.
			if (dinfo.Nsite < 0)
				return;
			eventicon[dinfo.Nsite].gameObject.SetActive(true);
			if (dinfo.eventIcon == EventIcon.Empty || dinfo.eventIcon == EventIcon.Call || dinfo.eventIcon == EventIcon.Ming || dinfo.eventIcon == EventIcon.Liu) {
				for (int i = 0; i < 3; i++) {
					eventicon[dinfo.Nsite].transform.Find("event"+i).GetComponent<UISprite>().spriteName = string.Empty;
					eventicon[dinfo.Nsite].transform.Find("event" + i).gameObject.SetActive(false);
				}
			}
			for (int i = 0; i < 3; i++) {
				string s = EventIconName(dinfo.eventIcon);
				bool bSetIcon = CanSetIcon(s, dinfo.eventIcon, eventicon[dinfo.Nsite].transform, i);
				if (bSetIcon) {
					eventicon[dinfo.Nsite].transform.Find("event" + i).GetComponent<UISprite>().spriteName = EventIconName(dinfo.eventIcon);
					eventicon[dinfo.Nsite].transform.Find("event" + i).GetComponent<UISprite>().MakePixelPerfect();
					eventicon[dinfo.Nsite].transform.Find("event" + i).gameObject.SetActive(true);
					break;
				}
			}
		}
		/// <summary>
		/// 清除指定类型的事件图标
		/// </summary>
		/// <param name="site"></param>
		/// <param name="e"></param>
		public void ClearEventIconByType(int site, EventIcon e) {
			// Only the given seat is touched. Active children whose sprite name matches the type
			// are blanked and hidden.
			string tName = EventIconName(e);

			for (int i = 0; i < eventicon.Length; i++) {
				if (site == i) {
					Transform parent = eventicon[i];
					if (parent.gameObject.activeSelf) {
						for (int j = 0; j < parent.childCount; j++) {
							Transform child = parent.GetChild(j);
							if (child.gameObject.activeSelf) {
								if (child.GetComponent<UISprite>().spriteName == tName) {
									child.GetComponent<UISprite>().spriteName = string.Empty;
									child.gameObject.SetActive(false);
								}
							}
						}
					}
				}
			}
		}
		/// <summary>
		/// 清楚制定的所有事件图标
		/// </summary>
		/// <param name="e"></param>
		public void ClearEventIconByType(EventIcon e) {
			// Same as the seat version, applied to every seat whose icon holder is active.
			string tName = EventIconName(e);

			for (int i = 0; i < eventicon.Length; i++) {
				Transform parent = eventicon[i];
				if (parent.gameObject.activeSelf) {
					for (int j = 0; j < parent.childCount; j++) {
						Transform child = parent.GetChild(j);
						if (child.gameObject.activeSelf) {
							if (child.GetComponent<UISprite>().spriteName == tName) {
								child.GetComponent<UISprite>().spriteName = string.Empty;
								child.gameObject.SetActive(false);
							}
						}
					}
				}
			}
		}
		/// <summary>
		/// 获取资源名
		/// </summary>
		/// <param name="e"></param>
		/// <returns></returns>
		public string EventIconName(DalroRia.EventIcon e) {
			// Enum values not listed here map to the empty string, the same as Empty, and
			// CanSetIcon never places an empty name.
			string eventName = string.Empty;
			switch (e) {
				case EventIcon.Dawang:
					eventName = "小图标-大王";
					break;
				case EventIcon.Xiaowang:
					eventName = "小图标-小王";
					break;
				case EventIcon.Call:
					eventName = "小图标-喊";
					break;
				case EventIcon.Liang:
					eventName = "小图标-亮";
					break;
				case EventIcon.Ming:
					eventName = "小图标-明";
					break;
				case EventIcon.Jiu:
					eventName = "小图标-揪";
					break;
				case EventIcon.Liu:
					eventName = "小图标-溜";
					break;
				case EventIcon.Chuai:
					eventName = "踹";
					break;
				case EventIcon.FanChuai:
					eventName = "反踹";
					break;
				case EventIcon.RedA:
					eventName = "红a";
					break;
				case EventIcon.RedA_x:
					eventName = "红a_x";
					break;
				case EventIcon.Empty:
					eventName = String.Empty;
					break;
			}
			return eventName;
		}
		/// <summary>
		/// 验证是否可以设置指定类型的图标
		/// </summary>
		/// <param name="tarname">目标名字</param>
		/// <param name="e"></param>
		/// <param name="par"></param>
		/// <param name="index"></param>
		/// <returns></returns>
		public bool CanSetIcon(string tarname, EventIcon e, Transform par, int index) {
			// Except for Chuai, the icon is refused if any active slot already shows the same
			// icon, or shows 溜, 明 or 喊. Chuai skips this scan, so it can sit next to those icons.
			if (e != EventIcon.Chuai) {
				for (int i = 0; i < par.childCount; i++) {
					GameObject child = par.GetChild(i).gameObject;
					string cname = child.GetComponent<UISprite>().spriteName;
					if (child.activeSelf && tarname == cname || (child.activeSelf && cname == "小图标-溜") || (tarname == string.Empty) || ((child.activeSelf && cname == "小图标-明") || (child.activeSelf && cname == "小图标-喊"))) {
						return false;
					}
				}
			}
			// The target slot must be inactive, or already show the same name without being 溜, 明
			// or 喊. For Chuai, this lets an existing 踹 slot be set again.
			GameObject indexChild = par.GetChild(index).gameObject;
			string indexName = indexChild.GetComponent<UISprite>().spriteName;
			if ((indexChild.activeSelf && indexName != tarname) || (indexChild.activeSelf && indexName == "小图标-溜") || (tarname == string.Empty) || ((indexChild.activeSelf && indexName == "小图标-明") || (indexChild.activeSelf && indexName == "小图标-喊"))) {
				return false;
			}
			return true;
		}
		/// <summary>
		/// 子类方法可能会重写,玩家特殊事件
		/// </summary>
		/// <param name="step"></param>
		public virtual void UpdatePlayerEvent(int step) {
			
		}
		/// <summary>
		/// 数组反转
		/// </summary>
		/// <param name="card"></param>
		/// <returns></returns>
		public string[] ReveseArray(string[] card) {
			// Returns a new reversed array and leaves the input unchanged. For example, {"3","7"}
			// gives {"7","3"}, and an empty array gives an empty array.
			int ncount = card.Length - 1;
			string[] nwcard = new string[card.Length];
			for (int i = 0; i < nwcard.Length; i++) {
				nwcard[i] = card[ncount];
				ncount--;
			}
			return nwcard;
		}
		/// <summary>
		/// 反转牌数组
		/// </summary>
		/// <param name="card"></param>
		/// <returns></returns>
		public string ReveseString(string card) {
			// "3,7,12" becomes "12,7,3". An empty string splits into one empty entry and comes
			// back as "".
			string[] cardarry = card.Split(new char[] { ',' });
			cardarry = ReveseArray(cardarry);
			StringBuilder nwstring = new StringBuilder();
			for (int i = 0; i < cardarry.Length; i++) {
				nwstring.Append(cardarry[i]);
				if (i < cardarry.Length - 1) {
					nwstring.Append(",");
				}
			}
			return nwstring.ToString();
		}
		/// <summary>
		/// 炸弹隔牌的界面
		/// </summary>
		/// <param name="step"></param>
		public virtual void ShowDelay(int step) {
			// A cur_system_play value of 1 shows the seat's delay holder. Inside it, delaysendcard
			// is shown when the seat played cards and delay is shown when its putout entry is
			// "-1". Any other value hides all three nodes, and putout_cards must be at least as
			// long as cur_system_play.
			FrdGameRecPartItem _part_item = FrdGameRecList.GetFrdGamePartItem(playBackProxy.video_code);
			if (_part_item != null) {
				FrdGamePartVideo part_video = _part_item.part_video;
				if (part_video != null) {
					List<FrdGamePartVideoStep> step_list = part_video.step_list;
					if (step_list != null && step_list.Count > 0) {
						if (step >= 0 && step < step_list.Count) {
							FrdGamePartVideoStep _step = step_list[step];
							if (_step != null) {
								int[] cur_system_play = _step.cur_system_play;
								string[] putout_cards = _step.putout_cards;
								if (cur_system_play != null && cur_system_play.Length > 0) {					
									for (int i = 0; i < cur_system_play.Length; i++) {
										if (_step.cur_system_play[i] == 1) {
											delaySend[i].gameObject.SetActive(true);
											delaySend[i].Find("delaysendcard").gameObject.SetActive(!String.IsNullOrEmpty(putout_cards[i]) && putout_cards[i] != "-1");
											delaySend[i].Find("delay").gameObject.SetActive(putout_cards[i] == "-1"); 
										}else {
											delaySend[i].Find("delaysendcard").gameObject.SetActive(false);
											delaySend[i].Find("delay").gameObject.SetActive(false);
											delaySend[i].gameObject.SetActive(false);
										}
									}
								}
							}
						} else {
							// Before the first step, every seat's delay holder and its two
							// children are hidden.
							if (step < 0) {
								for (int i = 0; i < delaySend.Length; i++) {
									delaySend[i].Find("delaysendcard").gameObject.SetActive(false);
									delaySend[i].Find("delay").gameObject.SetActive(false);
									delaySend[i].gameObject.SetActive(false);
								}
							}
								
						}
					}
				}
			}
		}


		/// <summary>
		/// 获取每一方的出牌数量
		/// </summary>
		/// <param name="par"></param>
		/// <returns></returns>
		private int GetSendCardCount(Transform par) {
			// Returns the number of played cards currently shown for a container, or 0 when the
			// container is null.
			if (par != null) {
				return par.childCount;
			}
			return 0;
		}
		/// <summary>
		/// 换亮
		/// </summary>
		/// <param name="bChange"></param>
		public void InitHandCard_change_color(bool bChange = false) {
			// With bChange false, every hand card of every seat returns to white. With bChange
			// true, only the tianyao seat (keeping its first 3 cards) and seats flagged 1 in
			// istianchuai (keeping their first 4) are darkened. For example, a tianyao hand of 10
			// cards darkens children 3–9.
			FrdGameRecPartItem _part_item = FrdGameRecList.GetFrdGamePartItem(playBackProxy.video_code);
			if (_part_item != null) {
				FrdGamePartVideo part_video = _part_item.part_video;
				if (part_video != null) {
					string[] site_cards = part_video.site_cards;
					if (site_cards != null) {
						for (int i = 0; i < site_cards.Length; i++) {
							int allchangecount = 0;
							if (bChange) {
								if (i == istianyao) {
									allchangecount = 3;
								} else if (istianchuai[i] == 1) {
									allchangecount = 4;
								} else {
									continue;
								}
							}

							if (handCardParent[i].childCount > 0) {
								for (int j = 0; j < handCardParent[i].childCount; j++) {
									// Child order is the reversed record order, so the skipped
									// leading children are the last cards of the recorded string.
									if (bChange && j < allchangecount) {
										continue;
									}
									GameObject sendpoker = handCardParent[i].GetChild(j).gameObject;
									UISprite us = sendpoker.transform.GetComponent<UISprite>();
									if (bChange) {
										us.color = CardSgCoLor;
									} else {
										us.color = CardNormalSgCoLor;
									}
								}
							}
						}
					}
				}
			}
			
		}
		/// <summary>
		/// Dark grey tint, fully opaque, applied to hand cards changed by
		/// InitHandCard_change_color. A new value is built on every read.
		/// </summary>
		public Color32 CardSgCoLor {
			get {

				return new Color32(32, 32, 32, 255);
			}
		}

		public Color32 CardNormalSgCoLor {
			get {
				return new Color32(255, 255, 255, 255);
			}
		}
		/// <summary>
		/// 刷新要不起或者投降
		/// </summary>
		/// <param name="step"></param>
		public virtual void CheckGiveUp(int step) {
			// When the step's cur_card is "100" and a landlord seat is known, that seat's played
			// cards are cleared and the surrender label is shown. The label's inner sprite is
			// shown if the landlord is the seat acting in this step.
			FrdGameRecPartItem _part_item = FrdGameRecList.GetFrdGamePartItem(playBackProxy.video_code);
			if (_part_item != null) {
				FrdGamePartVideo part_video = _part_item.part_video;
				if (part_video != null) {
					List<FrdGamePartVideoStep> step_list = part_video.step_list;
					if (step_list != null && step_list.Count > 0) {
						if (step >= 0 && step < step_list.Count) {
							FrdGamePartVideoStep _step = step_list[step];
							if (_step != null) {
								if (_step.cur_card == "100" && isdizhu!=-1) {
									ClearPoker(sendCardParent[isdizhu]);
									ShowUserTurnlabel(new TextInfo(isdizhu,TextInfo.touxiang),usertalkLabel, _step.cur_play_site == isdizhu);
								}
							}
						}
					}
				}
			}
		
		}
	
	}
}
