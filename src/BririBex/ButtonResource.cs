using UnityEngine;

namespace BririBex
{
    /// <summary>
    /// A button cell: callBack runs on its click with the button, whose ButtonEvent carries
    /// Parameter. A default button is a plain NGUI click; the others play ButtonEvent's press
    /// tween first, and breathe when isHuXi. The child sprite btnSpriteUiName and label
    /// btnTextUiName take btnSpriteValue and btnTextValue; a label on the button itself shows val.
    /// </summary>
    public class ButtonResource : DefaultResource
    {
        public delegate void VoidDelegate(GameObject go);

        public bool defaultButton;
        public bool isHuXi;
        public object Parameter;
        public VoidDelegate callBack;
        public string val;
        public string btnSpriteUiName;
        public string btnSpriteValue;
        public string btnTextUiName;
        public string btnTextValue;

        protected override void Fill(GameObject go)
        {
            if (val != null)
            {
                UILabel label = go.GetComponent<UILabel>();
                if (label != null)
                    label.text = val;
            }
            if (!string.IsNullOrEmpty(btnSpriteUiName))
            {
                Transform sprite = btnSpriteUiName == uiName ? go.transform : go.transform.Find(btnSpriteUiName);
                if (sprite != null && sprite.GetComponent<UISprite>() != null)
                    sprite.GetComponent<UISprite>().spriteName = btnSpriteValue;
            }
            if (!string.IsNullOrEmpty(btnTextUiName))
            {
                Transform text = go.transform.Find(btnTextUiName);
                if (text != null && text.GetComponent<UILabel>() != null)
                    text.GetComponent<UILabel>().text = btnTextValue;
            }
            ButtonEvent buttonEvent = ButtonEvent.Get(go);
            buttonEvent.parameter = Parameter;
            if (callBack == null)
                return;
            if (defaultButton)
            {
                UIEventListener.Get(go).onClick = new UIEventListener.VoidDelegate(callBack);
            }
            else
            {
                buttonEvent.SetPlayTweenFinishCallBackWithObj(new ButtonEvent.VoidDelegatePressFinish(callBack));
                buttonEvent.ToggleHuXiEffect(isHuXi);
            }
        }
    }
}
