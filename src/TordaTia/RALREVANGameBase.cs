using System.Collections;
using System.Collections.Generic;

namespace TordaTia
{
    /// <summary>
    /// 所有游戏都在此类实现命令流程
    /// </summary>
    public abstract class RALREVANGameBase : PureMVC.Patterns.Notifier
    {
        /// <summary>
        /// 加载游戏资源
        /// </summary>
        public abstract void Prog_Load();
        /// <summary>
        /// 游戏 初始化
        /// </summary>
        public abstract void Prog_Init();
        /// <summary>
        /// 游戏 赢
        /// </summary>
        public abstract void Prog_Win();
        /// <summary>
        /// 游戏 结束
        /// </summary>
        public abstract void Prog_End();
        /// <summary>
        /// 加载游戏 初始化资源
        /// </summary>
        public abstract void Prog_InitLoadList();
        /// <summary>
        /// 外形协议字符串解析
        /// </summary>
        public abstract void Prog_CardShape(string cmd);
        /// <summary>
        /// 结算协议字符串解析
        /// </summary>
        public abstract void Prog_Settlement(string str);
        /// <summary>
        /// 某个玩家进入游戏
        /// </summary>
        public virtual void Prog_PlayersJoinGame(int seat) { }
        /// <summary>
        /// 游戏开始初始化玩家信息
        /// </summary>
        public abstract void Prog_InitPlayerInfo();
        /// <summary>
        /// 初始化玩家信息
        /// </summary>
        public virtual void Prog_ReInitPlayerInfo() { }
        /// <summary>
        /// Optional hook. The base does nothing, so a game that does not override it ignores this
        /// step without any error.
        /// </summary>
        public virtual void Prog_CanStartPlay() { }
        /// <summary>
        /// 游戏开始在桌子上等待其他玩家加入，其他玩家匹配到桌子上了
        /// </summary>
        public abstract void Prog_WaitPeople();
        /// <summary>
        /// 发牌
        /// </summary>
        public abstract void Prog_DealCards(string cmd);
        /// <summary>
        /// 网络消息
        /// </summary>
        public virtual void Prog_NetWork(string msg) { }
        /// <summary>
        /// 牌局中升级牌重新拿到牌值
        /// </summary>
        public abstract void Prog_UpdateCards(string cmd);
        /// <summary>
        /// 牌局中升级牌重新拿到牌值
        /// </summary>
        public abstract void Prog_CardEvent(string cmd);
        /// <summary>
        /// 玩家出牌
        /// </summary>
        public abstract void Prog_PlayCard(string cmd);
        /// <summary>
        /// 玩家数据
        /// </summary>
        public abstract void Prog_GetCard(string cmd);
        /// <summary>
        /// 自动出牌状态
        /// </summary>
        public abstract void Prog_AutoPlayState(string msg);
        /// <summary>
        /// 断线重连
        /// </summary>
        public abstract void Prog_Restitution(string cmd);
        /// <summary>
        /// 游戏返回大厅  (游戏比赛提交排名结束后  比赛接口不会发退出游戏了)
        /// </summary>
        public abstract void Prog_BackLobby();
        /// <summary> 
        /// 抽奖箱回调
        /// </summary>
        [System.Obsolete("LuckBoxCallBack 暂时不用了，使用End 代替流程的最后一步", true)]
        public virtual void Prog_LuckBoxCallBack() { }
        /// <summary>
        /// 返回登录界面并卸载资源
        /// </summary>
        public abstract void Prog_BackLoginUnLoad();
        /// <summary>
        /// 退出桌子关闭游戏 和问题7类似
        /// </summary>
        public abstract void Prog_ExitGameTable();
        /// <summary>
        /// 恢复牌局
        /// </summary>
        public abstract void Prog_RecoveryGame();
        /// <summary>
        /// 清理桌面
        /// </summary>
        public abstract void Prog_CleatTable();
        /// <summary>
        /// 是否可以设置放弃提示界面
        /// </summary>
        public virtual void Prog_SetGiveUpTip(bool state) { }
        /// <summary>
        /// 坐下回调
        /// </summary>
        public abstract void Prog_TakeInCallBack(int tableid, int err_code, string err_msg);
        /// <summary>
        /// 游戏恢复中
        /// </summary>
        public virtual void Prog_DealCommandsAtY(string cmd) { }
        /// <summary>
        /// 游戏达到指定多少秒
        /// </summary>
        public virtual void Prog_DealCommandsAtH(string cmd) { }
        /// <summary>
        /// U 消息
        /// </summary>
        public virtual void Prog_DealCommandsU(string cmd) { }
        /// <summary>
        /// 网络延迟接收通知
        /// </summary>
        public abstract void Prog_NetWorkDelayNotify(string state);
        /// <summary>
        /// 重连回调
        /// </summary>
        public abstract void Prog_ReConnectCallBack(int state);
        /// <summary>
        /// Every game must implement this, even though the older Prog_LuckBoxCallBack is marked
        /// obsolete as an error and any call to it fails to compile.
        /// </summary>
        public abstract void Prog_LuckBoxCrabCallBack(int count);
        /// <summary>
        /// 领取奖励
        /// </summary>
        public abstract void Prog_LuckBoxAwardCallBack();
        /// <summary>
        /// 疲劳值翻译为字符
        /// </summary>
        public abstract void Prog_InterestingTranslate(string id);
        //比赛抽到翻牌
        public abstract void Prog_InterestingPlay(string msg);
        /// <summary>
        /// 给牌
        /// </summary>
        public virtual void Prog_GiveCards() { }
        /// <summary>
        /// 和Android沟通电量
        /// </summary>
        public virtual void Prog_UpdateAndroidBattery(string value) { }
        /// <summary>
        /// 断开连接
        /// </summary>
        public abstract void Prog_DisConnect();
        /// <summary>
        /// 第一次显示特效
        /// </summary>
        public virtual void Prog_ShowFirst(string msg) { }
        /// <summary>
        /// 比赛状态改变
        /// </summary>
        public virtual void Prog_MatchStateChange() { }
        /// <summary>
        /// 单挑战赛接受挑战成功
        /// </summary>
        public virtual void Prog_AcceptChallengTaskSucess() { }
        /// <summary>
        /// 牌桌空位
        /// </summary>
        public virtual void Prog_SetEmptyTableButtons(bool flag) { }
        /// <summary>
        /// 更新我的信息
        /// </summary>
        public virtual void Prog_UpdateMyInfo() { }
        /// <summary>
        /// 单场结算
        /// </summary>
        public abstract void Prog_GameEnd(List<string> list);

        /// <summary>
        /// These single-letter command handlers are abstract, so every game must implement them,
        /// even as empty bodies. The similarly named Prog_DealCommandsAtY and Prog_DealCommandsAtH
        /// are separate optional hooks.
        /// </summary>
        public abstract void Prog_DealCommandsH(string cmd);

        public abstract void Prog_DealCommandsI(string cmd);

        public abstract void Prog_DealCommandsY(string cmd);

        public abstract void Prog_DealCommandsP(string cmd);

        /// <summary>
        /// The list is untyped, so implementations must cast each element themselves. A wrong cast
        /// fails only at run time.
        /// </summary>
        public abstract void Prog_RecoveryGameAtEnd(ArrayList arrayList);
        /// <summary>
        /// 卸载UnLoadDll
        /// </summary>
        public virtual bool Prog_UnLoadFinish()
        {
            // The default reports unloading as finished at once. A game that unloads over several
            // frames must override this and return false until it is done.
            return true;
        }
        /// <summary>
        /// 匹配申请et_match_signup_in_room
        /// </summary>
        public virtual void Prog_ZLSMatchSignUp()
        {

        }

        /// <summary>
        /// From here on, the hooks are optional no-ops. A game that does not override one simply
        /// ignores that event.
        /// </summary>
        public virtual void Prog_IsOpenedDoor(bool flag)
        {

        }

        public virtual void Prog_SendExitGame()
        {

        }

        public virtual void Prog_MatchWaitPeople()
        {

        }

        public virtual void Prog_ExitButtonEnable()
        {

        }

        public virtual void ReconnectUnLock()
        {

        }

        public virtual void Prog_ReSetPlayerCards()
        {

        }

        /// <summary>
        /// An optional parameter's default is taken from the declared type at the call site. An
        /// override that declares a different default will behave differently depending on how it
        /// is called.
        /// </summary>
        public virtual void Prog_OnSiteStandUp(int usite, bool isKicked = false)
        {

        }

        public virtual void Prog_ShareFinish()
        {

        }

        public virtual void Prog_CanInitToBankTable()
        {

        }

        public virtual void Prog_SignUpInRoom()
        {

        }

        /// <summary>
        /// 销毁一些独占资源 完全卸载时调用 如果有独占的文件 在这里可以清没有完全清空的文件
        /// </summary>
        public virtual void Prog_DestoryExclusiveResource()
        {

        }
        
        /// <summary>
        /// Both accessors must be overridden together. Overriding only the setter still leaves the
        /// getter returning false.
        /// </summary>
        public virtual bool SettlementPlaying
        {
            // The base always reports that no settlement is playing, so callers that check this
            // never wait on a game that does not override it.
            get { return false; }
            // The assigned value is discarded, so reading the property right after setting it
            // still returns false.
            set { }
        }

        public virtual void Prog_PreGameResult()
        {

        }

        public virtual void Prog_PreGameResultOk()
        {

        }

        public virtual void Prog_PreMatchResultOk()
        {

        }

        public virtual void Prog_ZhangMao()
        {

        }

        public virtual void Prog_BackGameException()
        {

        }

        public virtual void Prog_OnSiteDown(int usite)
        {

        }

        /// <summary>
        /// isReady is passed as an int rather than a bool. Implementations must decide for
        /// themselves which values count as ready.
        /// </summary>
        public virtual void Prog_OnUserReady(int usite, int isReady)
        {

        }

        public virtual void Prog_UsedProps(int siteFrom, int siteTo, int type, int count)
        {

        }

        public virtual void Prog_Focus(bool flag)
        {

        }

        public virtual void Prog_RecordValume(int cur)
        {

        }

        public virtual void Prog_PlayVoice(string id,int length)
        {

        }

        public virtual void Prog_VoiceError(int type)
        {

        }

        public virtual void Prog_UpDatePatchReouse()
        {

        }

        public virtual void Prog_ShowZhaMaEffect(string str)
        {

        }

        public virtual void Prog_Continue(bool flag)
        {

        }

        /// <summary>
        /// 房间开始匹配就显示
        /// </summary>
        public virtual void Prog_Task(string cmd) { }

        /// <summary>
        /// 大过滴局数显示 在给牌时才可以显示
        /// </summary>
        public virtual void Prog_DaGuoDi(string cmd) { }

        /// <summary>
        /// 空桌子UI显示
        /// </summary>
        public abstract void Prog_ShowEmptyDesk();

        /// <summary>
        /// This is an optional no-op, like Prog_Start and Prog_Constructor below. A game that needs
        /// work at these points must override them.
        /// </summary>
        public virtual void Prog_LoadComplete() { }

        public virtual void Prog_Start() { }
        /// <summary>
        /// 构造函数
        /// </summary>
        public virtual void Prog_Constructor() { }
        /// <summary>
        /// 处理 myInfo 消息 不同游戏处理方式不同
        /// </summary>
        public virtual void Prog_DealCommandAtK(string cmd) { }
        /// <summary>
        /// 更新游戏吹爆倒计时
        /// </summary>
        public abstract void Prog_UpdatePlayTime(float time);
    }
}
