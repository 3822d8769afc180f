/*
 * Animates a UILabel counting from cur - offset up or down to cur over time seconds, wrapping the
 * number in sStart and sEnd. Init computes the rate and start value, Play starts the count, and
 * Update advances it each frame. Stop calls finish and ends the count, and Update then clamps the
 * value to cur. In send-card mode the shown number is capped at 99. Each method runs its hotfix
 * delegate instead when one is set.
 */
using System;
using BririBex;
using UnityEngine;
using XLua;

[RequireComponent(typeof(UILabel))]
public class RollNumber : MonoBehaviour
{
  private UILabel my;

  public UILabel offsetLabel;

  public float time;

  public int cur;

  public int offset;

  public string sStart;

  public string sEnd;

  public System.Action finish;

  private float speed;

  private float now;

  private bool playFinish;

  private bool canPlay;

  private bool isPlaySendCard;

  private static DelegateBridge _c__Hotfix0_ctor;

  private static DelegateBridge __Hotfix0_Start;

  private static DelegateBridge __Hotfix0_Update;

  private static DelegateBridge __Hotfix0_Play;

  private static DelegateBridge __Hotfix0_Stop;

  private static DelegateBridge __Hotfix0_Init;

  private static DelegateBridge __Hotfix0_ExecuteStop;

  private static DelegateBridge __Hotfix1_Init;

  public RollNumber()
    : base()
  {
    sStart = string.Empty;
    sEnd = string.Empty;
    if (_c__Hotfix0_ctor != null) {
      _c__Hotfix0_ctor.__Gen_Delegate_Imp2(this);
    }
  }

  /// <summary>
  /// Start calls Init again, so now is reset to cur - offset at that point.
  /// </summary>
  private void Start()
  {
    if (__Hotfix0_Start != null) {
      __Hotfix0_Start.__Gen_Delegate_Imp2(this);
    }
    else {
      Init();
    }
  }

  private void Update()
  {
    if (__Hotfix0_Update != null) {
      __Hotfix0_Update.__Gen_Delegate_Imp2(this);
    }
    else {
      if (this.canPlay) {
        this.now += Time.deltaTime * this.speed;
        // A positive rate stops once the value passes cur. A zero or negative rate counts down and
        // stops at or below cur, so offset 0 stops on the first frame.
        if (this.speed > 0f) {
          if (this.now > (float)this.cur && !this.playFinish) {
            this.Stop();
            // The clamp happens before the text is written, so the final frame shows exactly cur.
            this.now = (float)this.cur;
          }
        }
        else if (this.now <= (float)this.cur && !this.playFinish) {
          this.Stop();
          this.now = (float)this.cur;
        }

        int num = Mathf.RoundToInt(this.now);
        if (isPlaySendCard) {
          if (num > 99) {
            this.my.text = sStart + 99 + sEnd;
          }
          else {
            this.my.text = sStart + num.ToString() + sEnd;
          }
        }
        else {
          this.my.text = sStart + num.ToString() + sEnd;
        }
      }
    }
  }

  public void Play()
  {
    if (__Hotfix0_Play != null) {
      __Hotfix0_Play.__Gen_Delegate_Imp2(this);
    }
    else {
      // Does nothing until Init has found the label.
      if (this.my != null) {
        // This first text has no sStart or sEnd; Update adds them from the next frame.
        int num = Mathf.RoundToInt(this.now);
        if (isPlaySendCard) {
          if (num > 99) {
            this.my.text = "99";
          }
          else {
            this.my.text = num.ToString();
          }
        }
        else {
          this.my.text = num.ToString();
        }

        this.playFinish = false;
        this.canPlay = true;
        if (this.offsetLabel != null) {
          this.offsetLabel.text = this.offset.ToString();
          this.offsetLabel.gameObject.SetActive(true);
        }
      }
    }
  }

  private void Stop()
  {
    if (__Hotfix0_Stop != null) {
      __Hotfix0_Stop.__Gen_Delegate_Imp2(this);
      return;
    }

    // finish runs before the flags change, so it still sees the count as playing.
    if (this.finish != null) {
      this.finish();
    }

    this.canPlay = false;
    this.playFinish = true;
    if (this.offsetLabel != null) {
      this.offsetLabel.gameObject.SetActive(false);
    }
  }

  public void Init()
  {
    if (__Hotfix0_Init != null) {
      __Hotfix0_Init.__Gen_Delegate_Imp2(this);
    }
    else {
      this.my = base.GetComponent<UILabel>();
      // For example, cur 100, offset 20 and time 2 give a speed of 10 per second starting from 80,
      // reaching 100 after 2 seconds.
      this.speed = (float)this.offset / this.time;
      this.now = (float)(this.cur - this.offset);
    }
  }

  public void ExecuteStop()
  {
    if (__Hotfix0_ExecuteStop != null) {
      __Hotfix0_ExecuteStop.__Gen_Delegate_Imp2(this);
    }
    else {
      // Unlike Stop, this ends the count without calling finish or hiding offsetLabel.
      this.canPlay = false;
      this.playFinish = true;
    }
  }

  public void Init(bool sendcard)
  {
    if (__Hotfix1_Init != null) {
      __Hotfix1_Init.__Gen_Delegate_Imp20(this, sendcard);
      return;
    }
    isPlaySendCard = sendcard;
    Init();
  }
}
