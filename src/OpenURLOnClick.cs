/*
 * On an NGUI click, opens the URL embedded in the label text at the last clicked world position,
 * if the object has a UILabel and a non-empty URL is there. A set hotfix delegate runs instead.
 */
using UnityEngine;
using XLua;

public class OpenURLOnClick : MonoBehaviour
{
  private static DelegateBridge _c__Hotfix0_ctor;

  private static DelegateBridge __Hotfix0_OnClick;

  public OpenURLOnClick()
    : base()
  {
    if (_c__Hotfix0_ctor != null) {
      _c__Hotfix0_ctor.__Gen_Delegate_Imp2(this);
    }
  }

  void OnClick()
  {
    if (__Hotfix0_OnClick != null) {
      __Hotfix0_OnClick.__Gen_Delegate_Imp2(this);
    }
    else {
      UILabel lbl = GetComponent<UILabel>();
      if ((lbl != null)) {
        string url = lbl.GetUrlAtPosition(UICamera.lastWorldPosition);
        if (!string.IsNullOrEmpty(url)) {
          Application.OpenURL(url);
        }
      }
    }
  }
}
