/*
 * Pairs picture bytes with a callback that reports a save result as a bool. The second constructor
 * assigns both fields before any hotfix delegate runs, so the delegate sees them already set.
 */
using BririBex;
using UnityEngine;
using XLua;

public class PictureInfo
{
  public byte[] bts;

  public PictureInfo.SavePictureDelegate callBack;

  private static DelegateBridge _c__Hotfix0_ctor;

  private static DelegateBridge _c__Hotfix1_ctor;

  public PictureInfo()
    : base()
  {
    if (_c__Hotfix0_ctor != null) {
      _c__Hotfix0_ctor.__Gen_Delegate_Imp2(this);
    }
  }

  public PictureInfo(PictureInfo.SavePictureDelegate callbackFunc, byte[] bytes = null)
    : base()
  {
    callBack = callbackFunc;
    bts = bytes;
    if (_c__Hotfix1_ctor != null) {
      _c__Hotfix1_ctor.__Gen_Delegate_Imp27(this, callbackFunc, bytes);
      return;
    }
  }

  public delegate void SavePictureDelegate(bool state);
}
