/*
 * Friend-variant poker view whose empty UpDateDipaiState override turns off the base update.
 */
using BririBex;
using UnityEngine;
namespace DalroRia
{
    [XLua.Hotfix]
    public class DalroRiaFriendPokerVController:DalroRiaPokerVController
    {
        public DalroRiaFriendPokerVController(SSWYUIAsset asset) :base(asset)
        {
        
        }
        public override void UpDateDipaiState()
        { }
    }
}
