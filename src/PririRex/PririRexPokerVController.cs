/*
 * Three-player card view that runs the standard view setup, then switches the base parent to the
 * threePeople node and activates it.
 */
using UnityEngine;
using ElteNo.CBase;
using BririBex;
using ElteNo.GameHall;
using DalroRia;

namespace PririRex { 
    public class PririRexPokerVController : PririRexPokerBaseVController
    {
		public PririRexPokerVController(SSWYUIAsset asset)
            : base(asset)
        {

        }

        /// <summary>部分内容代码
        /// 执行标准流程初始化界面，并启用三人局的父节点
        /// </summary>
        override protected void Prog_InitView()
        {
            base.Prog_InitView();
            baseParent = threePeople;

            baseParent.gameObject.SetActive(true);
        }
    }
}
