/*
 * Hotfix-marked banker view controller that only passes its root transform to its base class.
 */
using UnityEngine;
using ElteNo.CBase;
using BririBex;
using XLua;

namespace ZalvaFen
{
  [Hotfix]
   public class RALREVANSetBankerVController : RALREVANSetBankerBaseVController
   {
    public RALREVANSetBankerVController(Transform root)
      : base(root)
    {
    }
   }
}
