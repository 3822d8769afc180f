/*
 * Scrolls a UILabel leftward across a clipped UIPanel like a marquee, then snaps it back to its
 * start and repeats. Init sets the start position and the distance to travel, and Update moves the
 * label 40 units per second until that distance is covered. When an XLua hotfix delegate is
 * registered for a method, it runs instead of the C# body.
 */
using UnityEngine;
using XLua;

public class FontRollScript : MonoBehaviour
{
  UILabel _mLabel;

  UIPanel _mPanel;

  Vector3 _vLabel;

  private float _length;

  private float _pos;

  private float _speed;

  private static DelegateBridge _c__Hotfix0_ctor;

  private static DelegateBridge __Hotfix0_Start;

  private static DelegateBridge __Hotfix0_Init;

  private static DelegateBridge __Hotfix0_Update;

  public FontRollScript()
    : base()
  {
    _speed = 40;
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
      _mLabel = GetComponent<UILabel>();
    }
  }

  public void Init(UILabel label, UIPanel panel, Vector3 vector, int size)
  {
    if (__Hotfix0_Init != null) {
      __Hotfix0_Init.__Gen_Delegate_Imp838(this, label, panel, vector, size);
      return;
    }
    _mLabel = label;
    _mPanel = panel;
    _vLabel = Vector3.zero;
    _length = size;
    // finalClipRegion.z is the panel's clip width, so the label starts just past the right edge.
    // For example, vector (0,0,0) with a width of 300 starts the label at x 300.
    _vLabel = vector + new Vector3(panel.finalClipRegion.z, 0, 0);
    _mLabel.transform.localPosition = _vLabel;
  }

  void Update()
  {
    if (__Hotfix0_Update != null) {
      __Hotfix0_Update.__Gen_Delegate_Imp2(this);
    }
    else {
      if ((_mLabel == null)) {
        if ((GetComponent<UILabel>() == null)) {
          GameObject.DestroyImmediate(this);
          return;
        }

        _mLabel = GetComponent<UILabel>();
      }

      if ((_mPanel == null)) {
        if ((gameObject.transform.parent.GetComponent<UIPanel>() == null)) {
          GameObject.DestroyImmediate(this);
          return;
        }

        _mPanel = gameObject.transform.parent.GetComponent<UIPanel>();
      }

      // Without Init, _length stays 0 and the label never moves. At speed 40, a size of 200 takes
      // 5 seconds before the reset.
      if ((_pos < _length)) {
        float num = (Time.deltaTime * _speed);
        _pos += num;
        _mLabel.transform.localPosition += new Vector3(-num, 0, 0);
      }

      if ((_pos > _length)) {
        _mLabel.transform.localPosition = _vLabel;
        _pos = 0;
      }
    }
  }
}
