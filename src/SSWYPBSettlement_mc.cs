/*
 * Uses the base settlement layout but, after base.InitUi, replaces the gang, concealed gang and
 * hand_type 3 templates with the gang_mc, angang_mc and za nodes.
 */
using UnityEngine;
using BririBex;
/// <summary>
/// 回放结算界面类.
/// </summary>
public class SSWYPBSettlement_mc : SSWYPBSettlement
{
    public SSWYPBSettlement_mc(GameObject settlement, string gameid) : base(settlement, gameid)
    {

    }

    // 对结算界面变量赋值.
    public override void InitUi()
    {
        base.InitUi();
        this.gangItem = this._settlement.transform.Find("gang_mc").gameObject;
        this.angang_mcItem = this._settlement.transform.Find("angang_mc").gameObject;
        this.zaItem = this._settlement.transform.Find("za").gameObject;
    }
}
