/*
 * Configures mahjong replay for one game variant on top of MahjongPlayBackView: it binds the
 * settlement panel, builds a four-seat player manager with position icons and labels, and marks
 * each seat with the banker sign or a wind. InitPBPlayerManager must run before InitPlayerInfo,
 * which writes into the label array it creates. After each playback step it checks for the final
 * step and may show the settlement page.
 */
using UnityEngine;
using ElteNo.CBase;

namespace BririBex
{
    public class SSWYTDH_MahjongPlayBackVController : MahjongPlayBackView
    {
        public SSWYTDH_MahjongPlayBackVController(SSWYUIAsset asset) : base(asset)
        {

        }

        public override void InitRoomInfo(FrdGameRecObj gameRecord, FrdGameRecPartItem gameRecordPart)
        {
            base.InitRoomInfo(gameRecord, gameRecordPart);
        }

        protected override void Prog_InitView()
        {
            base.Prog_InitView();
            // Looks up the settlement_thd child of the view; this field is what InitPBSettlement
            // later passes into the settlement manager.
            settlement = _view.transform.Find("settlement_thd").gameObject;
        }


        //初始化玩家管理器
        public override void InitPBPlayerManager()
        {
            playerManager = new SSWYPBPlayerManager_tdh();
            lbPositionWhite = new UILabel[4];
            positionIcon = new GameObject[4];
            Transform cen = _view.transform.Find("desk/center/position");
            // Seat index i is also the child name under both the position node and desk/seats, so
            // children 0 to 3 must exist or the dereference fails.
            for (int i = 0; i < 4; i++)
            {
               
                positionIcon[i] = (cen.Find(i + "/icon")).gameObject;
                lbPositionWhite[i] = (cen.Find(i + "/white")).GetComponent<UILabel>();

                playerManager.AddPlayer(i, _view.transform.Find("desk/seats/" + i).gameObject);
            }
        }

        //显示玩家信息
        public override void InitPlayerInfo(FrdGameRecObj gameRecord, FrdGameRecPartItem gameRecordPart)
        {
            string[] winds = new string[] { "东", "南", "西", "北" };
            // The first initial-data entry is taken as the banker's seat index.
            int banker = gameRecordPart.part_video.game_init_data[0];
            int[] handCards = gameRecordPart.part_video.game_init_data;
            for (int site = 0; site < gameRecord.site_count; site++)
            {
                lbPositionWhite[site].text = string.Empty;
                // The banker seat shows 庄 in place of a wind; other seats index the wind array
                // with GetRSiteByViewSite, so a result of 1 shows 南.
                if (site == banker)
                {
                    lbPositionWhite[site].text = "庄";
                    lbPositionWhite[site].gameObject.SetActive(true);
                }
                else
                {
                    lbPositionWhite[site].text = winds[gameRecord.GetRSiteByViewSite(site)];
                    lbPositionWhite[site].gameObject.SetActive(true);
                }
                bool isroomowner = false;
                if (site == gameRecord.GetRoomOwnerDSite())
                {
                    isroomowner = true;
                }
                playerManager.ShowPlayer(site, gameRecord.view_player_uname[site], gameRecord.view_play_userid[site], gameRecord.view_player_image[site], gameRecordPart.part_video.init_score[site], 0, 0, isroomowner);
            }
        }


        public override void InitPBSettlement(FrdGameRecObj gameRecord)
        {
            settlementManager = new SSWYPBSettlement_tdh(settlement, gameRecord.gameid);
            settlementManager.SetImage(gameRecord.view_player_image);
        }

        /// <summary>
        /// This and the overrides below only forward to the base playback view.
        /// </summary>
        public override void StopAutoPlay()
        {
            base.StopAutoPlay();
        }

        public override void CancleUpdate()
        {
            base.CancleUpdate();
        }

        public override void ShowGuide()
        {
            base.ShowGuide();
        }

        public override void Play(GameObject go)
        {
            base.Play(go);
        }

        public override void Stop(GameObject go)
        {
            base.Stop(go);
        }

        public override void Pre(GameObject go)
        {
            base.Pre(go);
        }

        public override void Next(GameObject go)
        {
            base.Next(go);
        }

        public override void PlayGame()
        {
            base.PlayGame();
            // Runs only when currentStep is the last index, for example 19 of 20 steps, and only
            // after the base call has run.
            if (currentStep == totalStep - 1)
            {
                //播最后一步，流局结束时把结算页面显示出来
                if (_gameRecordPart.part_video.game_end_data != null && _gameRecordPart.part_video.game_end_data.Length > 0)
                {
                    int int0 = _gameRecordPart.part_video.game_end_data[0];
                    int int1 = _gameRecordPart.part_video.game_end_data[1];
                    // The settlement page opens only when the first two end values are both -1;
                    // otherwise nothing is shown here.
                    if(int0== -1 && int1== -1)
                    {
                        settlementManager.Show();
                    }
                }
                
            }
        }

    }
}
