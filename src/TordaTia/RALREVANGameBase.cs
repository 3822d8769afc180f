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
        public abstract void Load();
        /// <summary>
        /// 游戏 初始化
        /// </summary>
        public abstract void Init();
        /// <summary>
        /// 游戏 赢
        /// </summary>
        public abstract void Win();
        /// <summary>
        /// 游戏 结束
        /// </summary>
        public abstract void End();
        /// <summary>
        /// 加载游戏 初始化资源
        /// </summary>
        public abstract void InitLoadList();
        /// <summary>
        /// 外形协议字符串解析
        /// </summary>
        public abstract void CardShape(string cmd);
        /// <summary>
        /// 结算协议字符串解析
        /// </summary>
        public abstract void Settlement(string str);
        /// <summary>
        /// 某个玩家进入游戏
        /// </summary>
        public virtual void PlayersJoinGame(int seat) { }
        /// <summary>
        /// 游戏开始初始化玩家信息
        /// </summary>
        public abstract void InitPlayerInfo();
        /// <summary>
        /// 初始化玩家信息
        /// </summary>
        public virtual void ReInitPlayerInfo() { }
        /// <summary>
        /// Optional hook. The base does nothing, so a game that does not override it ignores this
        /// step without any error.
        /// </summary>
        public virtual void CanStartPlay() { }
        /// <summary>
        /// 游戏开始在桌子上等待其他玩家加入，其他玩家匹配到桌子上了
        /// </summary>
        public abstract void WaitPeople();
        /// <summary>
        /// 发牌
        /// </summary>
        public abstract void DealCards(string cmd);
        /// <summary>
        /// 网络消息
        /// </summary>
        public virtual void NetWork(string msg) { }
        /// <summary>
        /// 牌局中升级牌重新拿到牌值
        /// </summary>
        public abstract void UpdateCards(string cmd);
        /// <summary>
        /// 牌局中升级牌重新拿到牌值
        /// </summary>
        public abstract void CardEvent(string cmd);
        /// <summary>
        /// 玩家出牌
        /// </summary>
        public abstract void PlayCard(string cmd);
        /// <summary>
        /// 玩家数据
        /// </summary>
        public abstract void GetCard(string cmd);
        /// <summary>
        /// 自动出牌状态
        /// </summary>
        public abstract void AutoPlayState(string msg);
        /// <summary>
        /// 断线重连
        /// </summary>
        public abstract void Restitution(string cmd);
        /// <summary>
        /// 游戏返回大厅  (游戏比赛提交排名结束后  比赛接口不会发退出游戏了)
        /// </summary>
        public abstract void BackLobby();
        /// <summary> 
        /// 抽奖箱回调
        /// </summary>
        [System.Obsolete("LuckBoxCallBack 暂时不用了，使用End 代替流程的最后一步", true)]
        public virtual void LuckBoxCallBack() { }
        /// <summary>
        /// 返回登录界面并卸载资源
        /// </summary>
        public abstract void BackLoginUnLoad();
        /// <summary>
        /// 退出桌子关闭游戏 和问题7类似
        /// </summary>
        public abstract void ExitGameTable();
        /// <summary>
        /// 恢复牌局
        /// </summary>
        public abstract void RecoveryGame();
        /// <summary>
        /// 清理桌面
        /// </summary>
        public abstract void CleatTable();
        /// <summary>
        /// 是否可以设置放弃提示界面
        /// </summary>
        public virtual void SetGiveUpTip(bool state) { }
        /// <summary>
        /// 坐下回调
        /// </summary>
        public abstract void TakeInCallBack(int tableid, int err_code, string err_msg);
        /// <summary>
        /// 游戏恢复中
        /// </summary>
        public virtual void DealCommandsAtY(string cmd) { }
        /// <summary>
        /// 游戏达到指定多少秒
        /// </summary>
        public virtual void DealCommandsAtH(string cmd) { }
        /// <summary>
        /// U 消息
        /// </summary>
        public virtual void DealCommandsU(string cmd) { }
        /// <summary>
        /// 网络延迟接收通知
        /// </summary>
        public abstract void NetWorkDelayNotify(string state);
        /// <summary>
        /// 重连回调
        /// </summary>
        public abstract void ReConnectCallBack(int state);
        /// <summary>
        /// Every game must implement this, even though the older LuckBoxCallBack is marked
        /// obsolete as an error and any call to it fails to compile.
        /// </summary>
        public abstract void LuckBoxCrabCallBack(int count);
        /// <summary>
        /// 领取奖励
        /// </summary>
        public abstract void LuckBoxAwardCallBack();
        /// <summary>
        /// 疲劳值翻译为字符
        /// </summary>
        public abstract void InterestingTranslate(string id);
        //比赛抽到翻牌
        public abstract void InterestingPlay(string msg);
        /// <summary>
        /// 给牌
        /// </summary>
        public virtual void GiveCards() { }
        /// <summary>
        /// 和Android沟通电量
        /// </summary>
        public virtual void UpdateAndroidBattery(string value) { }
        /// <summary>
        /// 断开连接
        /// </summary>
        public abstract void DisConnect();
        /// <summary>
        /// 第一次显示特效
        /// </summary>
        public virtual void ShowFirst(string msg) { }
        /// <summary>
        /// 比赛状态改变
        /// </summary>
        public virtual void MatchStateChange() { }
        /// <summary>
        /// 单挑战赛接受挑战成功
        /// </summary>
        public virtual void AcceptChallengTaskSucess() { }
        /// <summary>
        /// 牌桌空位
        /// </summary>
        public virtual void SetEmptyTableButtons(bool flag) { }
        /// <summary>
        /// 更新我的信息
        /// </summary>
        public virtual void UpdateMyInfo() { }
        /// <summary>
        /// 单场结算
        /// </summary>
        public abstract void GameEnd(List<string> list);

        /// <summary>
        /// These single-letter command handlers are abstract, so every game must implement them,
        /// even as empty bodies. The similarly named DealCommandsAtY and DealCommandsAtH
        /// are separate optional hooks.
        /// </summary>
        public abstract void DealCommandsH(string cmd);

        public abstract void DealCommandsI(string cmd);

        public abstract void DealCommandsY(string cmd);

        public abstract void DealCommandsP(string cmd);

        /// <summary>
        /// The list is untyped, so implementations must cast each element themselves. A wrong cast
        /// fails only at run time.
        /// </summary>
        public abstract void RecoveryGameAtEnd(ArrayList arrayList);
        /// <summary>
        /// 卸载UnLoadDll
        /// </summary>
        public virtual bool UnLoadFinish()
        {
            // The default reports unloading as finished at once. A game that unloads over several
            // frames must override this and return false until it is done.
            return true;
        }
        /// <summary>
        /// 匹配申请et_match_signup_in_room
        /// </summary>
        public virtual void ZLSMatchSignUp()
        {

        }

        /// <summary>
        /// From here on, the hooks are optional no-ops. A game that does not override one simply
        /// ignores that event.
        /// </summary>
        public virtual void IsOpenedDoor(bool flag)
        {

        }

        public virtual void SendExitGame()
        {

        }

        public virtual void MatchWaitPeople()
        {

        }

        public virtual void ExitButtonEnable()
        {

        }

        public virtual void ReconnectUnLock()
        {

        }

        public virtual void ReSetPlayerCards()
        {

        }

        /// <summary>
        /// An optional parameter's default is taken from the declared type at the call site. An
        /// override that declares a different default will behave differently depending on how it
        /// is called.
        /// </summary>
        public virtual void OnSiteStandUp(int usite, bool isKicked = false)
        {

        }

        public virtual void ShareFinish()
        {

        }

        public virtual void CanInitToBankTable()
        {

        }

        public virtual void SignUpInRoom()
        {

        }

        /// <summary>
        /// 销毁一些独占资源 完全卸载时调用 如果有独占的文件 在这里可以清没有完全清空的文件
        /// </summary>
        public virtual void DestoryExclusiveResource()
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

        public virtual void PreGameResult()
        {

        }

        public virtual void PreGameResultOk()
        {

        }

        public virtual void PreMatchResultOk()
        {

        }

        public virtual void ZhangMao()
        {

        }

        public virtual void BackGameException()
        {

        }

        public virtual void OnSiteDown(int usite)
        {

        }

        /// <summary>
        /// isReady is passed as an int rather than a bool. Implementations must decide for
        /// themselves which values count as ready.
        /// </summary>
        public virtual void OnUserReady(int usite, int isReady)
        {

        }

        public virtual void UsedProps(int siteFrom, int siteTo, int type, int count)
        {

        }

        public virtual void Focus(bool flag)
        {

        }

        public virtual void RecordValume(int cur)
        {

        }

        public virtual void PlayVoice(string id,int length)
        {

        }

        public virtual void VoiceError(int type)
        {

        }

        public virtual void UpDatePatchReouse()
        {

        }

        public virtual void ShowZhaMaEffect(string str)
        {

        }

        public virtual void Continue(bool flag)
        {

        }

        /// <summary>
        /// 房间开始匹配就显示
        /// </summary>
        public virtual void Task(string cmd) { }

        /// <summary>
        /// 大过滴局数显示 在给牌时才可以显示
        /// </summary>
        public virtual void DaGuoDi(string cmd) { }

        /// <summary>
        /// 空桌子UI显示
        /// </summary>
        public abstract void ShowEmptyDesk();

        /// <summary>
        /// This is an optional no-op, like Start and Constructor below. A game that needs
        /// work at these points must override them.
        /// </summary>
        public virtual void LoadComplete() { }

        public virtual void Start() { }
        /// <summary>
        /// 构造函数
        /// </summary>
        public virtual void Constructor() { }
        /// <summary>
        /// 处理 myInfo 消息 不同游戏处理方式不同
        /// </summary>
        public virtual void DealCommandAtK(string cmd) { }
        /// <summary>
        /// 更新游戏吹爆倒计时
        /// </summary>
        public abstract void UpdatePlayTime(float time);
    }
}
