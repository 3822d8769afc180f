using BririBex;
using System;
using UnityEngine;
using ElteNo.CBase;

namespace DalroRia
{
	public class DalroRiaSettlementVController : RALREVANViewLocalBase
	{

		public event Action<string> functionVriSuf;
		#region View::某个界面下的组件
		public Transform _anchorltVriSuf;
		public Transform _anchorrtVriSuf;
		public Transform _anchorcenterVriSuf;
		public Transform _anchorrbVriSuf;
		public Transform _anchorlbVriSuf;
		public Transform _anchorbtmVriSuf;
		public GameObject[] _failInfoVriSuf;
		public GameObject[] _sucessInfoVriSuf;
		public GameObject[] _pochanlogo1VriSuf;
		public GameObject[] _pochanlogo2VriSuf;
		public GameObject _chuntianAnmitionVriSuf;
		public GameObject _chuntianVriSuf;
		public GameObject _fanchuntianVriSuf;
		public GameObject _bgVriSuf;
		public GameObject _settlementVriSuf;
		public GameObject _deskBgsVriSuf;
		public GameObject[] _deskBgVriSuf;
        public Transform threePeopleVriSuf;
        public Transform fouPeopleVriSuf;
        public Transform fourPeople_WSVriSuf;
        public Transform fivePeopleVriSuf;
        public Transform baseParentVriSuf;
        public Transform commonVriSuf;
        public GameObject roomidVriSuf;
        public GameObject settlementParentVriSuf;
        public GameObject settlementfTableVriSuf;

        public GameObject _youWinanmitionVriSuf;
		public GameObject _youwinParVriSuf;
		//结算界面按钮
		public Transform settlementBtnsVriSuf;
		public Transform btnCancerRoomVriSuf;
		public Transform btnContinueVriSuf;
        protected RALREVANCreateRoomPController createRoomProxy;

		#endregion

		#region C:Controller

		/// <summary>
		/// Slot counts are fixed here: three seats for the score, fail and bankruptcy objects, and
		/// six table backgrounds. Prog_InitView fills exactly these indices.
		/// </summary>
		public DalroRiaSettlementVController(SSWYUIAsset asset):base(asset)
        {
			//先定义数组长度
			_failInfoVriSuf = new GameObject[3];
			_sucessInfoVriSuf = new GameObject[3];
			_deskBgVriSuf = new GameObject[6];
			_pochanlogo1VriSuf = new GameObject[3];
			_pochanlogo2VriSuf = new GameObject[3];
		}

		//构建视图
		protected override void Prog_InitView ()
		{
			base.Prog_InitView();

            createRoomProxy = GameFacade.Instance.RetrieveProxy(RALREVANCreateRoomPController.NAME) as RALREVANCreateRoomPController;

            // All four layouts start hidden, and only the three-player layout is made active and
            // used as the parent for every lookup below.
            threePeopleVriSuf = _view.transform.Find("ThreePeople");
            fivePeopleVriSuf = _view.transform.Find("FivePeople");
            fouPeopleVriSuf = _view.transform.Find("FourPeople");
            fourPeople_WSVriSuf = _view.transform.Find("FourPeople_WS");
            commonVriSuf = _view.transform.Find("common");

            threePeopleVriSuf.gameObject.SetActive(false);
            fouPeopleVriSuf.gameObject.SetActive(false);
            fivePeopleVriSuf.gameObject.SetActive(false);
            fourPeople_WSVriSuf.gameObject.SetActive(false);

			baseParentVriSuf = threePeopleVriSuf;
            baseParentVriSuf.gameObject.SetActive(true);
            baseParentVriSuf.Find("fTablebuttons").gameObject.SetActive(false);


            _settlementVriSuf = baseParentVriSuf.transform.Find("settlement").gameObject;
            settlementfTableVriSuf = baseParentVriSuf.transform.Find("settlemen_fTable").gameObject;
            settlementParentVriSuf = _settlementVriSuf;
            _anchorltVriSuf = baseParentVriSuf.transform.Find("settlement/anchorlt");
			_anchorrtVriSuf = baseParentVriSuf.transform.Find("settlement/anchorrt");
			_anchorcenterVriSuf = baseParentVriSuf.transform.Find("settlement/anchorcenter");
			_anchorbtmVriSuf = baseParentVriSuf.transform.Find("settlement/anchorbtm");


			// Seat order in every per-seat array is 0 bottom, 1 right, 2 left. Index 0 is taken to
			// be the local player for sounds and the win check.
			_failInfoVriSuf[0] = _anchorbtmVriSuf.Find("scorefail").gameObject;
			_failInfoVriSuf[1] = _anchorrtVriSuf.Find("scorefail").gameObject;
			_failInfoVriSuf[2] = _anchorltVriSuf.Find("scorefail").gameObject;

			_sucessInfoVriSuf[0] = _anchorbtmVriSuf.Find("scoresucess").gameObject;
			_sucessInfoVriSuf[1] = _anchorrtVriSuf.Find("scoresucess").gameObject;
			_sucessInfoVriSuf[2] = _anchorltVriSuf.Find("scoresucess").gameObject;

			_pochanlogo1VriSuf[0] =  _anchorbtmVriSuf.FindChild("scorefail").FindChild("pochan").gameObject;
			_pochanlogo1VriSuf[1] = _anchorrtVriSuf.FindChild("scorefail").FindChild("pochan").gameObject;
			_pochanlogo1VriSuf[2] = _anchorltVriSuf.FindChild("scorefail").FindChild("pochan").gameObject;

			_pochanlogo2VriSuf[0] =  _anchorbtmVriSuf.FindChild("scoresucess").FindChild("pochan").gameObject; 
			_pochanlogo2VriSuf[1] = _anchorrtVriSuf.FindChild("scoresucess").FindChild("pochan").gameObject;
			_pochanlogo2VriSuf[2] = _anchorltVriSuf.FindChild("scoresucess").FindChild("pochan").gameObject;
			for( int i = 0; i < _pochanlogo1VriSuf.Length; i++  )
			{
				_pochanlogo1VriSuf[i].SetActive(false);
				_pochanlogo2VriSuf[i].SetActive(false);
			}

			_youwinParVriSuf = _anchorcenterVriSuf.Find("youwin").gameObject;
			_youwinParVriSuf.SetActive(false);

			_youWinanmitionVriSuf = _anchorcenterVriSuf.Find("youwin/niyingle").gameObject;
			_youWinanmitionVriSuf.SetActive(false);
			_bgVriSuf = baseParentVriSuf.transform.Find("settlement/background/deskbg").gameObject;
			_chuntianAnmitionVriSuf = baseParentVriSuf.transform.Find( "settlement/chuntiananmition/chuntian" ).gameObject;
			_chuntianVriSuf = _chuntianAnmitionVriSuf.transform.Find( "chuantian" ).gameObject;
			_fanchuntianVriSuf = _chuntianAnmitionVriSuf.transform.Find( "fanchuntian" ).gameObject;

			_settlementVriSuf.SetActive(false);

			_deskBgsVriSuf = commonVriSuf.Find( "deskbgpanel" ).gameObject;
			_deskBgsVriSuf.SetActive( true );
			_deskBgVriSuf[0] = _deskBgsVriSuf.transform.Find( "xinshoubg" ).gameObject;
			_deskBgVriSuf[1] = _deskBgsVriSuf.transform.Find( "chujibg" ).gameObject;
			_deskBgVriSuf[2] = _deskBgsVriSuf.transform.Find( "zhongjibg" ).gameObject;
			_deskBgVriSuf[3] = _deskBgsVriSuf.transform.Find( "gaojibg" ).gameObject;
            _deskBgVriSuf[4] = _deskBgsVriSuf.transform.Find( "champinshigamebg" ).gameObject;
            _deskBgVriSuf[5] = _deskBgsVriSuf.transform.Find("fivepeople").gameObject;
            // Removing the handler before adding it keeps a repeated init from registering the
            // same click twice.
            foreach ( GameObject go in _deskBgVriSuf )
			{
				go.SetActive( false );
				UIEventListener.Get( go ).onClick -= Prog_OnClick;
				UIEventListener.Get( go ).onClick += Prog_OnClick;
			}
			roomidVriSuf = commonVriSuf.transform.Find("Tips/Roomid").gameObject;
			roomidVriSuf.GetComponent<UILabel>().text = string.Empty;
            roomidVriSuf.transform.Find("specialLabel").GetComponent<UILabel>().text = string.Empty;

            // The desk background is picked before handing the view to the settlement script, and
            // the panel is hidden again afterward.
            Prog_SeltDeskBg();
			if(DalroRiaSettmentScript.Instance != null)
            {
                DalroRiaSettmentScript.Instance.Prog_SetPrarm(this);
            }

			_settlementVriSuf.SetActive(false);
			settlementfTableVriSuf.SetActive(false);
		}

		/// <summary>
		/// Forwards the clicked object's name; Prog_Function compares it against the background
		/// object names.
		/// </summary>
		private void Prog_OnClick( GameObject go )
		{
			if ( go != null )
			{
				functionVriSuf( go.name );
			}
		}
		/// <summary>
		/// 显示结算信息
		/// </summary>
		public virtual void Prog_ShowSettleMent( string[] score )
		{
			if ( _view == null ) return;

			settlementParentVriSuf.SetActive( true );
			_bgVriSuf.SetActive(false);
			if (score[4].Equals("0"))
			{
				Prog_ShowScore(score);
			}
			else
			{
				// A non-numeric value in score[4] throws here.
				int bean = int.Parse(score[4]);

				//显示春天动画
				if (DalroRiaSettmentScript.Instance != null)
				{
					DalroRiaSettmentScript.Instance.Prog_StartPlayChuntianAnmition(new PureDdzSettmentInfo(bean, score));
				}
			}
		}

		/// <summary>
		/// 显示积分
		/// </summary>
		/// /// <param name="score"></param>
		public virtual void Prog_ShowScore( string[] score )
		{
			settlementParentVriSuf.SetActive( true );
			_bgVriSuf.SetActive( true );
			// Rewinding tweenFactor to 0 replays the fade from the start every round, not from
			// where the last one stopped.
			_bgVriSuf.GetComponent<TweenAlpha>().tweenFactor = 0f;
			_bgVriSuf.GetComponent<TweenAlpha>().PlayForward();

			//这里只记输和赢即可
			int flag = Convert.ToInt32(score[0]);
            DalroRiaDeskPController proxy = GameFacade.Instance.RetrieveProxy("DdzDeskProxy") as DalroRiaDeskPController;

            //显示封顶条件
            GameRoom room = GameClient.GetCurGameRoom();
            if(room != null)
            {
                // The cap label is hidden when max_lose_win is 0.
                _bgVriSuf.transform.Find("fengdingLabel").GetComponent<UILabel>().text = "本房封顶：" + room.max_lose_win;
                _bgVriSuf.transform.Find("fengdingLabel").gameObject.SetActive(room.max_lose_win != 0);
            }
            bool isLoverWin = false;
            string[] remainBeans = {score[1], score[2], score[3]};
            string[] combatType = {score[5], score[6], score[7]};
			for ( int i = 0; i < remainBeans.Length; i++ )
			{
				_sucessInfoVriSuf[i].SetActive( false );
				_failInfoVriSuf[i].SetActive( false );
				// A positive gain always shows as success and a negative one as failure. A gain of
				// exactly 0 is judged by role: with flag 1 the seat at NDizhuSite is shown as
				// winning and the other seats as losing; otherwise it is the reverse.
				int nscore = int.Parse( remainBeans[i] );
				if ( nscore > 0 )
				{
					Prog_SucessEffect( i, nscore );
				}
				else if ( nscore == 0 )
				{
					if ( i != proxy.NDizhuSite )
					{
						if ( flag == 1 )
						{
							Prog_FailEffect( i, nscore );
						}
						else
						{
							Prog_SucessEffect( i, nscore );
						}
					}
					else
					{
						if ( flag == 1 )
						{
							Prog_SucessEffect( i, nscore );
						}
						else
						{
							Prog_FailEffect( i, nscore );
						}
					}
				}
				else
				{
					Prog_FailEffect( i, nscore );
				}

				// Only seat 0 picks the sound and the win state, so "04" plays for a positive gain
				// and "05" for zero or a loss.
				if ( i == 0 )
				{
					if ( nscore > 0 )
					{
						DalroRiaSoundHelper.instance.Prog_PlayEffectSound( "04" );
                        isLoverWin = true;
					}
					else
					{
						DalroRiaSoundHelper.instance.Prog_PlayEffectSound( "05" );
                        isLoverWin = false;
					}
				}

				// Type "1" badges the fail panel and "2" the success panel; any other value clears
				// both.
				if ( combatType[i] == "1" )
				{
					_pochanlogo1VriSuf[i].SetActive( true );
				}
				else if ( combatType[i] == "2" )
				{
					_pochanlogo2VriSuf[i].SetActive( true );
				}
				else
				{
					_pochanlogo2VriSuf[i].SetActive( false );
					_pochanlogo1VriSuf[i].SetActive( false );
				}
			}

			//通知更新积分
			GameFacade.Instance.SendNotification( "DdzDeskMediatorupdatemybean" );
			//通知播放动画
			if ( DalroRiaSettmentScript.Instance != null )
			{
				DalroRiaSettmentScript.Instance.Prog_StartCheckIsWin( isLoverWin );
				DalroRiaSettmentScript.Instance.Prog_StartCheckLuckyBox();
			}
		}

		public virtual void Prog_FailEffect( int i, int nscore )
		{
			_failInfoVriSuf[i].SetActive( true );
			// A zero score has no sign of its own, so "-" is added to show it as a loss. Nonzero
			// scores are assumed to carry their own minus sign already.
			string stringScore = "-";
			if ( nscore != 0 )
			{
				stringScore = String.Empty;
			}
			_failInfoVriSuf[i].transform.Find("Label").GetComponent<UILabel>().text = stringScore + SSWYUnitConvert.GetFloatString(nscore);
			_failInfoVriSuf[i].transform.Find("Labelbg").GetComponent<UILabel>().text = stringScore + SSWYUnitConvert.GetFloatString(nscore);
			_failInfoVriSuf[i].transform.Find("Labelbg").GetComponent<TweenAlpha>().tweenFactor = 0f;
			_failInfoVriSuf[i].transform.Find("Labelbg").GetComponent<TweenPosition>().tweenFactor = 0f;
			_failInfoVriSuf[i].transform.Find("Labelbg").GetComponent<TweenScale>().tweenFactor = 0f;
			_failInfoVriSuf[i].transform.Find("Label").GetComponent<TweenAlpha>().tweenFactor = 0f;
			_failInfoVriSuf[i].transform.Find("Label").GetComponent<TweenPosition>().tweenFactor = 0f;
			_failInfoVriSuf[i].transform.Find("Label").GetComponent<TweenScale>().tweenFactor = 0f;

			_failInfoVriSuf[i].transform.Find("Labelbg").GetComponent<TweenAlpha>().PlayForward();
			_failInfoVriSuf[i].transform.Find("Labelbg").GetComponent<TweenPosition>().PlayForward();
			_failInfoVriSuf[i].transform.Find("Labelbg").GetComponent<TweenScale>().PlayForward();
			_failInfoVriSuf[i].transform.Find("Label").GetComponent<TweenAlpha>().PlayForward();
			_failInfoVriSuf[i].transform.Find("Label").GetComponent<TweenPosition>().PlayForward();
			_failInfoVriSuf[i].transform.Find("Label").GetComponent<TweenScale>().PlayForward();
            
        }

		public virtual void Prog_SucessEffect( int i, int nscore )
		{
			_sucessInfoVriSuf[i].SetActive( true );
			_sucessInfoVriSuf[i].transform.Find("Label").GetComponent<UILabel>().text = "+" + SSWYUnitConvert.GetFloatString(nscore);
			_sucessInfoVriSuf[i].transform.Find("Labelbg").GetComponent<UILabel>().text = "+" + SSWYUnitConvert.GetFloatString(nscore);
			_sucessInfoVriSuf[i].transform.Find("Labelbg").GetComponent<TweenAlpha>().tweenFactor = 0f;
			_sucessInfoVriSuf[i].transform.Find("Labelbg").GetComponent<TweenPosition>().tweenFactor = 0f;
			_sucessInfoVriSuf[i].transform.Find("Labelbg").GetComponent<TweenScale>().tweenFactor = 0f;
			_sucessInfoVriSuf[i].transform.Find("Label").GetComponent<TweenAlpha>().tweenFactor = 0f;
			_sucessInfoVriSuf[i].transform.Find("Label").GetComponent<TweenPosition>().tweenFactor = 0f;
			_sucessInfoVriSuf[i].transform.Find("Label").GetComponent<TweenScale>().tweenFactor = 0f;

			_sucessInfoVriSuf[i].transform.Find("Labelbg").GetComponent<TweenAlpha>().PlayForward();
			_sucessInfoVriSuf[i].transform.Find("Labelbg").GetComponent<TweenPosition>().PlayForward();
			_sucessInfoVriSuf[i].transform.Find("Labelbg").GetComponent<TweenScale>().PlayForward();
			_sucessInfoVriSuf[i].transform.Find("Label").GetComponent<TweenAlpha>().PlayForward();
			_sucessInfoVriSuf[i].transform.Find("Label").GetComponent<TweenPosition>().PlayForward();
			_sucessInfoVriSuf[i].transform.Find("Label").GetComponent<TweenScale>().PlayForward();
		}
        /// <summary>
        /// Bankruptcy badges are cleared on close, so they do not carry over into the next round's
        /// results.
        /// </summary>
        public void Prog_Closesettlement()
		{
			if ( _view != null )
			{
				for ( int i = 0; i < _pochanlogo1VriSuf.Length; i++ )
				{
					_pochanlogo1VriSuf[i].SetActive( false );
					_pochanlogo2VriSuf[i].SetActive( false );
				}
				_settlementVriSuf.SetActive( false );
			}
		}

        /// <summary>
        /// 设置开房局的打牌结束后的房间和退出按钮组
        /// </summary>
        /// <param name="flag"></param>
        public virtual void Prog_SetFTableButtonsActive(bool flag)
        {
            settlementBtnsVriSuf.gameObject.SetActive(flag);
        }
        /// <summary>
        /// 更新开房局的打牌结束后的继续按钮信息
        /// </summary>
        public virtual void Prog_UpdateFTableContinueGameButton()
        {
            
        }

        /// <summary>
        /// 显示特殊房间右下角的信息
        /// </summary>
        public virtual void Prog_ShowSpecialTips()
        {
            
        }

        /// <summary>
        /// 切换底图桌布
        /// </summary>
        public virtual void Prog_SeltDeskBg()
        {
            // room_grade is capped at 4, so grades above 4 show the championship background and
            // index 5 is never reached. A negative grade matches no index and shows nothing.
            // Backgrounds are only switched on, never off here.
            int lv = 0;
            GameRoom room = GameClient.GetCurGameRoom();
            if(room != null)
            {
                lv = room.room_grade;
                if (lv > 4)
                {
                    lv = 4;
                }
                for (int i = 0; i < _deskBgVriSuf.Length; i++)
                {
                    if (i == lv)
                    {
                        _deskBgVriSuf[i].SetActive(true);
                    }
                }

                // The desk mediator receives the same capped grade for its border and seat
                // visuals.
                GameFacade.Instance.SendNotification("DdzDeskMediatorshowbghuabian", lv);
                GameFacade.Instance.SendNotification("DdzDeskMediatorupdatezuodian", lv);
            }
        }

#region 开房局的结算表格

/// <summary>
/// 设置f桌子的时候结算界面叉掉是返回主界面
/// </summary>
public virtual void Prog_CloseFTableSettlement()
{

}
#endregion
public virtual void Prog_SetSettmentBtnTipsActive(bool flag)
{
   
}
#endregion
}
}
