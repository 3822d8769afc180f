/*
 * Builds and drives the settlement screen of a three-seat card table from a UI asset.
 * Prog_InitView finds the child objects under the "ThreePeople" layout and the "common" panel,
 * caches them in fields and seat-indexed arrays, hides them, and hooks clicks on the desk
 * backgrounds to the function event. ShowSettleMent takes a string array from the mediator and
 * either shows scores at once or hands the data to DalroRiaSettmentScript for an animation.
 * ShowScore turns each seat's value into a gain or loss display, plays a sound for seat 0 and
 * tells the desk mediator to refresh beans. The display methods read fields that Prog_InitView
 * assigns.
 */
using BririBex;
using System;
using UnityEngine;
using ElteNo.CBase;

namespace DalroRia
{
	public class DalroRiaSettlementVController : RALREVANViewLocalBase
	{

		/// <summary>
		/// Raised by OnClick with the clicked background object's name; it is invoked directly, so
		/// a handler must be attached before any background can be clicked.
		/// </summary>
		public event Action<string> function;
		#region View::某个界面下的组件
		public Transform _anchorlt;
		public Transform _anchorrt;
		public Transform _anchorcenter;
		public Transform _anchorrb;
		public Transform _anchorlb;
		public Transform _anchorbtm;
		/// <summary>
		/// Seat-indexed like _sucessInfo and both pochan arrays: slot 0 is under the bottom anchor,
		/// 1 under the right, 2 under the left, as filled in Prog_InitView.
		/// </summary>
		public GameObject[] _failInfo;
		public GameObject[] _sucessInfo;
		/// <summary>
		/// The "pochan" child of each seat's scorefail object; ShowScore turns it on when that
		/// seat's combat type is "1", while _pochanlogo2 holds the scoresucess child used for "2".
		/// </summary>
		public GameObject[] _pochanlogo1;
		public GameObject[] _pochanlogo2;
		public GameObject _chuntianAnmition;
		public GameObject _chuntian;
		public GameObject _fanchuntian;
		public GameObject _bg;
		public GameObject _settlement;
		public GameObject _deskBgs;
		/// <summary>
		/// Six backgrounds; SeltDeskBg picks one by room grade capped at 4, and the first five
		/// names match the cases the mediator's Function reacts to.
		/// </summary>
		public GameObject[] _deskBg;
        public Transform threePeople;
        public Transform fouPeople;
        public Transform fourPeople_WS;
        public Transform fivePeople;
        public Transform baseParent;
        public Transform common;
        public GameObject roomid;
        public GameObject settlementParent;
        public GameObject settlementfTable;

        public GameObject _youWinanmition;
		public GameObject _youwinPar;
		//结算界面按钮
		public Transform settlementBtns;
		public Transform btnCancerRoom;
		public Transform btnContinue;
        protected RALREVANCreateRoomPController createRoomProxy;

		#endregion

		#region C:Controller

		/// <summary>
		/// Only sizes the arrays, to three seats and six backgrounds; their elements stay null
		/// until Prog_InitView fills them.
		/// </summary>
		public DalroRiaSettlementVController(SSWYUIAsset asset):base(asset)
        {
			//先定义数组长度
			_failInfo = new GameObject[3];
			_sucessInfo = new GameObject[3];
			_deskBg = new GameObject[6];
			_pochanlogo1 = new GameObject[3];
			_pochanlogo2 = new GameObject[3];
		}

		//构建视图
		protected override void Prog_InitView ()
		{
			base.Prog_InitView();

            createRoomProxy = GameFacade.Instance.RetrieveProxy(RALREVANCreateRoomPController.NAME) as RALREVANCreateRoomPController;

            threePeople = _view.transform.Find("ThreePeople");
            fivePeople = _view.transform.Find("FivePeople");
            fouPeople = _view.transform.Find("FourPeople");
            fourPeople_WS = _view.transform.Find("FourPeople_WS");
            common = _view.transform.Find("common");

            // All four layouts are hidden first, then the three-seat one is made the base parent
            // and shown again, so only that layout is visible.
            threePeople.gameObject.SetActive(false);
            fouPeople.gameObject.SetActive(false);
            fivePeople.gameObject.SetActive(false);
            fourPeople_WS.gameObject.SetActive(false);

			baseParent = threePeople;
            baseParent.gameObject.SetActive(true);
            baseParent.Find("fTablebuttons").gameObject.SetActive(false);


            _settlement = baseParent.transform.Find("settlement").gameObject;
            settlementfTable = baseParent.transform.Find("settlemen_fTable").gameObject;
            // settlementParent is the same object as _settlement, so ShowSettleMent shows exactly
            // what Closesettlement later hides.
            settlementParent = _settlement;
            _anchorlt = baseParent.transform.Find("settlement/anchorlt");
			_anchorrt = baseParent.transform.Find("settlement/anchorrt");
			_anchorcenter = baseParent.transform.Find("settlement/anchorcenter");
			_anchorbtm = baseParent.transform.Find("settlement/anchorbtm");


			// Order bottom, right, left matches the seat index i that ShowScore uses for score[1]
			// to score[3].
			_failInfo[0] = _anchorbtm.Find("scorefail").gameObject;
			_failInfo[1] = _anchorrt.Find("scorefail").gameObject;
			_failInfo[2] = _anchorlt.Find("scorefail").gameObject;

			_sucessInfo[0] = _anchorbtm.Find("scoresucess").gameObject;
			_sucessInfo[1] = _anchorrt.Find("scoresucess").gameObject;
			_sucessInfo[2] = _anchorlt.Find("scoresucess").gameObject;

			_pochanlogo1[0] =  _anchorbtm.FindChild("scorefail").FindChild("pochan").gameObject;
			_pochanlogo1[1] = _anchorrt.FindChild("scorefail").FindChild("pochan").gameObject;
			_pochanlogo1[2] = _anchorlt.FindChild("scorefail").FindChild("pochan").gameObject;

			_pochanlogo2[0] =  _anchorbtm.FindChild("scoresucess").FindChild("pochan").gameObject; 
			_pochanlogo2[1] = _anchorrt.FindChild("scoresucess").FindChild("pochan").gameObject;
			_pochanlogo2[2] = _anchorlt.FindChild("scoresucess").FindChild("pochan").gameObject;
			// One loop covers both logo arrays because both were sized to 3.
			for( int i = 0; i < _pochanlogo1.Length; i++  )
			{
				_pochanlogo1[i].SetActive(false);
				_pochanlogo2[i].SetActive(false);
			}

			_youwinPar = _anchorcenter.Find("youwin").gameObject;
			_youwinPar.SetActive(false);

			_youWinanmition = _anchorcenter.Find("youwin/niyingle").gameObject;
			_youWinanmition.SetActive(false);
			_bg = baseParent.transform.Find("settlement/background/deskbg").gameObject;
			_chuntianAnmition = baseParent.transform.Find( "settlement/chuntiananmition/chuntian" ).gameObject;
			_chuntian = _chuntianAnmition.transform.Find( "chuantian" ).gameObject;
			_fanchuntian = _chuntianAnmition.transform.Find( "fanchuntian" ).gameObject;

			_settlement.SetActive(false);

			_deskBgs = common.Find( "deskbgpanel" ).gameObject;
			_deskBgs.SetActive( true );
			_deskBg[0] = _deskBgs.transform.Find( "xinshoubg" ).gameObject;
			_deskBg[1] = _deskBgs.transform.Find( "chujibg" ).gameObject;
			_deskBg[2] = _deskBgs.transform.Find( "zhongjibg" ).gameObject;
			_deskBg[3] = _deskBgs.transform.Find( "gaojibg" ).gameObject;
            _deskBg[4] = _deskBgs.transform.Find( "champinshigamebg" ).gameObject;
            _deskBg[5] = _deskBgs.transform.Find("fivepeople").gameObject;
            // Removing the handler before adding it keeps OnClick subscribed once even if this
            // setup runs again on the same objects.
            foreach ( GameObject go in _deskBg )
			{
				go.SetActive( false );
				UIEventListener.Get( go ).onClick -= OnClick;
				UIEventListener.Get( go ).onClick += OnClick;
			}
			roomid = common.transform.Find("Tips/Roomid").gameObject;
			roomid.GetComponent<UILabel>().text = string.Empty;
            roomid.transform.Find("specialLabel").GetComponent<UILabel>().text = string.Empty;

            // Picks the background for the current room as part of building the view, before any
            // settlement is shown.
            SeltDeskBg();
			// When the script singleton is absent, this view is not passed to it and the animation
			// calls later are skipped.
			if(DalroRiaSettmentScript.Instance != null)
            {
                DalroRiaSettmentScript.Instance.SetPrarm(this);
            }

			_settlement.SetActive(false);
			settlementfTable.SetActive(false);
		}

		/// <summary>
		/// Forwards the clicked object's name; Function compares it against the background
		/// object names.
		/// </summary>
		private void OnClick( GameObject go )
		{
			if ( go != null )
			{
				function( go.name );
			}
		}
		/// <summary>
		/// 显示结算信息
		/// </summary>
		public virtual void ShowSettleMent( string[] score )
		{
			// Does nothing until the view has been built.
			if ( _view == null ) return;

			settlementParent.SetActive( true );
			_bg.SetActive(false);
			// score[4] "0" shows the scores at once; any other value is parsed as an int, e.g. "2"
			// gives bean 2, and passed with the whole array to the script's animation instead. A
			// non-numeric value makes int.Parse throw.
			if (score[4].Equals("0"))
			{
				ShowScore(score);
			}
			else
			{
				int bean = int.Parse(score[4]);

				//显示春天动画
				if (DalroRiaSettmentScript.Instance != null)
				{
					DalroRiaSettmentScript.Instance.StartPlayChuntianAnmition(new PureDdzSettmentInfo(bean, score));
				}
			}
		}

		/// <summary>
		/// 显示积分
		/// </summary>
		/// /// <param name="score"></param>
		public virtual void ShowScore( string[] score )
		{
			settlementParent.SetActive( true );
			_bg.SetActive( true );
			// Resetting tweenFactor to 0 before PlayForward restarts the fade from its start each
			// time instead of leaving it at the end of the last run.
			_bg.GetComponent<TweenAlpha>().tweenFactor = 0f;
			_bg.GetComponent<TweenAlpha>().PlayForward();

			//这里只记输和赢即可
			int flag = Convert.ToInt32(score[0]);
            // Used only for NDizhuSite in the zero-score branch.
            DalroRiaDeskPController proxy = GameFacade.Instance.RetrieveProxy("DdzDeskProxy") as DalroRiaDeskPController;

            //显示封顶条件
            GameRoom room = GameClient.GetCurGameRoom();
            if(room != null)
            {
                _bg.transform.Find("fengdingLabel").GetComponent<UILabel>().text = "本房封顶：" + room.max_lose_win;
                // The cap label is shown only when max_lose_win is nonzero.
                _bg.transform.Find("fengdingLabel").gameObject.SetActive(room.max_lose_win != 0);
            }
            bool isLoverWin = false;
            // The array must hold at least 8 entries: flag at 0, seat values at 1 to 3, the
            // animation value at 4, combat types at 5 to 7.
            string[] remainBeans = {score[1], score[2], score[3]};
            string[] combatType = {score[5], score[6], score[7]};
			for ( int i = 0; i < remainBeans.Length; i++ )
			{
				_sucessInfo[i].SetActive( false );
				_failInfo[i].SetActive( false );
				// Positive values show as gains and negative as losses; zero depends on the seat.
				// If seat 1 is NDizhuSite with value 0, flag 1 shows a gain and any other flag a
				// loss; a non-dizhu seat with value 0 gets the opposite.
				int nscore = int.Parse( remainBeans[i] );
				if ( nscore > 0 )
				{
					SucessEffect( i, nscore );
				}
				else if ( nscore == 0 )
				{
					if ( i != proxy.NDizhuSite )
					{
						if ( flag == 1 )
						{
							FailEffect( i, nscore );
						}
						else
						{
							SucessEffect( i, nscore );
						}
					}
					else
					{
						if ( flag == 1 )
						{
							SucessEffect( i, nscore );
						}
						else
						{
							FailEffect( i, nscore );
						}
					}
				}
				else
				{
					FailEffect( i, nscore );
				}

				// Only seat 0 picks the sound and isLoverWin, and a value of 0 counts as a loss
				// here even when the zero rule above displayed a gain.
				if ( i == 0 )
				{
					if ( nscore > 0 )
					{
						DalroRiaSoundHelper.instance.PlayEffectSound( "04" );
                        isLoverWin = true;
					}
					else
					{
						DalroRiaSoundHelper.instance.PlayEffectSound( "05" );
                        isLoverWin = false;
					}
				}

				// Types "1" and "2" each turn on one logo; any other type turns both off, while
				// "1" or "2" leave the other logo as it was.
				if ( combatType[i] == "1" )
				{
					_pochanlogo1[i].SetActive( true );
				}
				else if ( combatType[i] == "2" )
				{
					_pochanlogo2[i].SetActive( true );
				}
				else
				{
					_pochanlogo2[i].SetActive( false );
					_pochanlogo1[i].SetActive( false );
				}
			}

			//通知更新积分
			GameFacade.Instance.SendNotification( "DdzDeskMediatorupdatemybean" );
			//通知播放动画
			if ( DalroRiaSettmentScript.Instance != null )
			{
				// The script receives seat 0's win state from the loop.
				DalroRiaSettmentScript.Instance.StartCheckIsWin( isLoverWin );
				DalroRiaSettmentScript.Instance.StartCheckLuckyBox();
			}
		}

		public virtual void FailEffect( int i, int nscore )
		{
			_failInfo[i].SetActive( true );
			// The "-" prefix is added only for a value of 0, giving "-" plus GetFloatString(0);
			// nonzero values are shown with no prefix, just as GetFloatString returns them.
			string stringScore = "-";
			if ( nscore != 0 )
			{
				stringScore = String.Empty;
			}
			_failInfo[i].transform.Find("Label").GetComponent<UILabel>().text = stringScore + SSWYUnitConvert.GetFloatString(nscore);
			_failInfo[i].transform.Find("Labelbg").GetComponent<UILabel>().text = stringScore + SSWYUnitConvert.GetFloatString(nscore);
			// All six tweens on Label and Labelbg are rewound to 0 before playing forward so they
			// restart together each time.
			_failInfo[i].transform.Find("Labelbg").GetComponent<TweenAlpha>().tweenFactor = 0f;
			_failInfo[i].transform.Find("Labelbg").GetComponent<TweenPosition>().tweenFactor = 0f;
			_failInfo[i].transform.Find("Labelbg").GetComponent<TweenScale>().tweenFactor = 0f;
			_failInfo[i].transform.Find("Label").GetComponent<TweenAlpha>().tweenFactor = 0f;
			_failInfo[i].transform.Find("Label").GetComponent<TweenPosition>().tweenFactor = 0f;
			_failInfo[i].transform.Find("Label").GetComponent<TweenScale>().tweenFactor = 0f;

			_failInfo[i].transform.Find("Labelbg").GetComponent<TweenAlpha>().PlayForward();
			_failInfo[i].transform.Find("Labelbg").GetComponent<TweenPosition>().PlayForward();
			_failInfo[i].transform.Find("Labelbg").GetComponent<TweenScale>().PlayForward();
			_failInfo[i].transform.Find("Label").GetComponent<TweenAlpha>().PlayForward();
			_failInfo[i].transform.Find("Label").GetComponent<TweenPosition>().PlayForward();
			_failInfo[i].transform.Find("Label").GetComponent<TweenScale>().PlayForward();
            
        }

		public virtual void SucessEffect( int i, int nscore )
		{
			_sucessInfo[i].SetActive( true );
			// Always prefixed with "+", including a zero value that the seat rules treated as a
			// gain.
			_sucessInfo[i].transform.Find("Label").GetComponent<UILabel>().text = "+" + SSWYUnitConvert.GetFloatString(nscore);
			_sucessInfo[i].transform.Find("Labelbg").GetComponent<UILabel>().text = "+" + SSWYUnitConvert.GetFloatString(nscore);
			_sucessInfo[i].transform.Find("Labelbg").GetComponent<TweenAlpha>().tweenFactor = 0f;
			_sucessInfo[i].transform.Find("Labelbg").GetComponent<TweenPosition>().tweenFactor = 0f;
			_sucessInfo[i].transform.Find("Labelbg").GetComponent<TweenScale>().tweenFactor = 0f;
			_sucessInfo[i].transform.Find("Label").GetComponent<TweenAlpha>().tweenFactor = 0f;
			_sucessInfo[i].transform.Find("Label").GetComponent<TweenPosition>().tweenFactor = 0f;
			_sucessInfo[i].transform.Find("Label").GetComponent<TweenScale>().tweenFactor = 0f;

			_sucessInfo[i].transform.Find("Labelbg").GetComponent<TweenAlpha>().PlayForward();
			_sucessInfo[i].transform.Find("Labelbg").GetComponent<TweenPosition>().PlayForward();
			_sucessInfo[i].transform.Find("Labelbg").GetComponent<TweenScale>().PlayForward();
			_sucessInfo[i].transform.Find("Label").GetComponent<TweenAlpha>().PlayForward();
			_sucessInfo[i].transform.Find("Label").GetComponent<TweenPosition>().PlayForward();
			_sucessInfo[i].transform.Find("Label").GetComponent<TweenScale>().PlayForward();
		}
        public void Closesettlement()
		{
			// Skipped until the view exists; otherwise hides both pochan logos of every seat and
			// the settlement panel.
			if ( _view != null )
			{
				for ( int i = 0; i < _pochanlogo1.Length; i++ )
				{
					_pochanlogo1[i].SetActive( false );
					_pochanlogo2[i].SetActive( false );
				}
				_settlement.SetActive( false );
			}
		}

        /// <summary>
        /// 设置开房局的打牌结束后的房间和退出按钮组
        /// </summary>
        /// <param name="flag"></param>
        public virtual void SetFTableButtonsActive(bool flag)
        {
            settlementBtns.gameObject.SetActive(flag);
        }
        /// <summary>
        /// 更新开房局的打牌结束后的继续按钮信息
        /// </summary>
        public virtual void UpdateFTableContinueGameButton()
        {
            
        }

        /// <summary>
        /// 显示特殊房间右下角的信息
        /// </summary>
        public virtual void ShowSpecialTips()
        {
            
        }

        /// <summary>
        /// 切换底图桌布
        /// </summary>
        public virtual void SeltDeskBg()
        {
            int lv = 0;
            GameRoom room = GameClient.GetCurGameRoom();
            if(room != null)
            {
                lv = room.room_grade;
                // Grades above 4 are capped, e.g. grade 7 uses index 4, "champinshigamebg", so
                // index 5 is never chosen here.
                if (lv > 4)
                {
                    lv = 4;
                }
                // Only the matching background is turned on; others are not turned off, and a
                // negative grade matches none.
                for (int i = 0; i < _deskBg.Length; i++)
                {
                    if (i == lv)
                    {
                        _deskBg[i].SetActive(true);
                    }
                }

                // Both desk mediator notifications carry the capped grade as their body.
                GameFacade.Instance.SendNotification("DdzDeskMediatorshowbghuabian", lv);
                GameFacade.Instance.SendNotification("DdzDeskMediatorupdatezuodian", lv);
            }
        }

#region 开房局的结算表格

/// <summary>
/// 设置f桌子的时候结算界面叉掉是返回主界面
/// </summary>
public virtual void CloseFTableSettlement()
{

}
#endregion
public virtual void SetSettmentBtnTipsActive(bool flag)
{
   
}
#endregion
}
}
