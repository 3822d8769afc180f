using UnityEngine;

/// <summary>
/// A text the player can select and copy: value is shown on the UILabel of this object or, when
/// it has none, of its first child that has one.
/// </summary>
public class UITextSelect : MonoBehaviour
{
    private string _value = string.Empty;

    public string value
    {
        get { return _value; }
        set
        {
            _value = value ?? string.Empty;
            UILabel label = GetComponent<UILabel>();
            if (label == null)
                label = GetComponentInChildren<UILabel>();
            if (label != null)
                label.text = _value;
        }
    }
}
