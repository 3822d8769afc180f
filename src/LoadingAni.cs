/*
 * Spins a loading indicator in 30-degree clockwise steps, one step every deltaTime seconds. It
 * turns the target transform, or its own transform if none is set. Hotfix delegates replace each
 * method when set.
 */
using UnityEngine;
using XLua;

public class LoadingAni : MonoBehaviour
{
  public WrapMode wrapMode;

  public float deltaTime;

  public Transform target;

  public float step;

  float vDelta;

  private float curStep;

  private float time;

  private static DelegateBridge _c__Hotfix0_ctor;

  private static DelegateBridge __Hotfix0_Start;

  private static DelegateBridge __Hotfix0_OnEnable;

  private static DelegateBridge __Hotfix0_Update;

  public LoadingAni()
    : base()
  {
    wrapMode = WrapMode.Once;
    deltaTime = 0.1f;
    step = 12;
    if (_c__Hotfix0_ctor != null) {
      _c__Hotfix0_ctor.__Gen_Delegate_Imp2(this);
    }
  }

  void Start()
  {
    if (__Hotfix0_Start != null) {
      __Hotfix0_Start.__Gen_Delegate_Imp2(this);
    }
    else {
      if ((target == null)) {
        target = this.transform;
      }

      vDelta = 30f;
    }
  }

  void OnEnable()
  {
    if (__Hotfix0_OnEnable != null) {
      __Hotfix0_OnEnable.__Gen_Delegate_Imp2(this);
    }
    else {
      // Set to -1 so the first step after each enable shows rotation 0.
      curStep = -1;
    }
  }

  void Update()
  {
    if (__Hotfix0_Update != null) {
      __Hotfix0_Update.__Gen_Delegate_Imp2(this);
      return;
    }

    if (enabled && deltaTime > 0f && step > 0f && Time.time - time > deltaTime) {
      curStep++;
      // Twelve 30-degree steps make a full turn, so step 13 wraps to 1 and keeps the same angle
      // (-390 and -30 degrees).
      if (curStep > 12f) {
        curStep -= 12f;
      }

      target.localRotation = Quaternion.Euler(0f, 0f, -30f * curStep);
      time = Time.time;
    }
  }
}
