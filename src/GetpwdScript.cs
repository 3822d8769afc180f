/*
 * Runs a per-second countdown on the confirm button of a password-retrieval view. SetParam
 * supplies the view, StartWaitForMinute (re)starts the coroutine and StopWaitForMinute cancels it.
 * While the countdown runs, the button's collider and effect are off and its label shows the
 * remaining seconds; at the end they are restored. When an XLua hotfix delegate is registered for
 * a method, it runs instead.
 */
using UnityEngine;
using System.Collections;
using BririBex;
using XLua;

public class GetpwdScript : MonoBehaviour
{
  BririBex.RALREVANGetPasswordVController gview;

  UILabel getSmslabel;

  private static DelegateBridge _c__Hotfix0_ctor;

  private static DelegateBridge __Hotfix0_Start;

  private static DelegateBridge __Hotfix0_Update;

  private static DelegateBridge __Hotfix0_SetParam;

  private static DelegateBridge __Hotfix0_StartWaitForMinute;

  private static DelegateBridge __Hotfix0_StopWaitForMinute;

  private static DelegateBridge __Hotfix0_WaitForMinute;

  public GetpwdScript()
    : base()
  {
    if (_c__Hotfix0_ctor != null) {
      _c__Hotfix0_ctor.__Gen_Delegate_Imp2(this);
    }
  }

  void Start()
  {
    if (__Hotfix0_Start != null) {
      __Hotfix0_Start.__Gen_Delegate_Imp2(this);
    }
  }

  void Update()
  {
    if (__Hotfix0_Update != null) {
      __Hotfix0_Update.__Gen_Delegate_Imp2(this);
    }
  }

  public void SetParam(BririBex.RALREVANGetPasswordVController view)
  {
    if (__Hotfix0_SetParam != null) {
      __Hotfix0_SetParam.__Gen_Delegate_Imp25(this, view);
      return;
    }
    gview = view;
  }

  public void StartWaitForMinute(int minute)
  {
    if (__Hotfix0_StartWaitForMinute != null) {
      __Hotfix0_StartWaitForMinute.__Gen_Delegate_Imp81(this, minute);
      return;
    }
    // Starting the coroutine by name is what lets StopCoroutine with the same name cancel it.
    // Stopping first keeps only one countdown running.
    this.StopCoroutine("WaitForMinute");
    this.StartCoroutine("WaitForMinute", minute);
  }

  public void StopWaitForMinute()
  {
    if (__Hotfix0_StopWaitForMinute != null) {
      __Hotfix0_StopWaitForMinute.__Gen_Delegate_Imp2(this);
      return;
    }
    this.StopCoroutine("WaitForMinute");
  }

  IEnumerator WaitForMinute(int minute)
  {
    if (__Hotfix0_WaitForMinute != null) {
      return __Hotfix0_WaitForMinute.__Gen_Delegate_Imp429(this, minute);
    }

    return CountDown(minute);
  }

  IEnumerator CountDown(int minute)
  {
    // With no view set, the enumerator ends at once and nothing changes.
    if (gview != null) {
      // Each UI step sits in a try with an empty catch, so a missing child object skips that step
      // but the countdown still runs.
      try {
        this.gview._wait = true;
        this.gview._pConfirm.Find("btn_confirm").GetComponent<BoxCollider>().enabled = false;
        this.gview._pConfirm.Find("btn_confirm").GetComponent<EffectButtonEvent>().ToggleHuXiEffect(false);
        this.gview._pConfirm.Find("btn_confirm/Sprite").GetComponent<UISprite>().spriteName = "复制验证码3";
        this.getSmslabel = this.gview._pConfirm.Find("btn_confirm/Label_msg").GetComponent<UILabel>();
        getSmslabel.text = RALREVANTextManager.Instance.GetByID("200038", "60");
      }
      catch {
      }

      int i = 0;
      // Runs one pass per second for minute*60 passes, for example 60 passes for minute 1. After
      // each wait the label shows 59 - i.
      while (i < minute * 60) {
        yield return new WaitForSeconds(1);
        try {
          getSmslabel.text = RALREVANTextManager.Instance.GetByID("200038", (59 - i).ToString());
        }
        catch {
        }

        // Clearing _wait elsewhere ends the countdown here and skips the restore block
        // below. Whoever clears it must re-enable the button.
        if (!this.gview._wait) { yield break; }

        i++;
      }

      // Reached only when the loop completes; it re-enables the button and resets its sprite and
      // text.
      try {
        getSmslabel.text = RALREVANTextManager.Instance.GetByID("200037");
        this.gview._pConfirm.Find("btn_confirm").GetComponent<BoxCollider>().enabled = true;
        this.gview._pConfirm.Find("btn_confirm").GetComponent<EffectButtonEvent>().ToggleHuXiEffect(true);
        ButtonEvent.ResetEffect();
        this.gview._pConfirm.Find("btn_confirm/Sprite").GetComponent<UISprite>().spriteName = "复制验证码1";
      }
      catch {
      }
    }
  }
}
