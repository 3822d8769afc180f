/*
 * Runs a settings panel with music, sound-effect and vibration toggles and an exit button, and
 * turns their clicks into events for a subscriber. Prog_InitView finds named children under the
 * view, wires click handlers, sets the toggles from saved PlayerPrefs values and locks a UI mask
 * just behind the panel. Each toggle handler plays a click sound, then raises its event with the
 * toggle's value. The exit button raises exit once its tween finishes and is also registered with
 * the input manager to raise exitcenter.
 */
using System;
using UnityEngine;

namespace BririBex
{

    public class RALREVANSetVoiceVController : RALREVANViewBase
    {
        /// <summary>
        /// Root transform of the view, set in Prog_InitView; every child lookup and InitBtn depend
        /// on it being set first.
        /// </summary>
        Transform _panel;

        // 定义事件
        public event Action exit;

        public event Action exitcenter;

        public event Action<float, float> confirm; //返回音乐音量和音效音量

        public event Action<bool> musicevent;

        public event Action<bool> effectevent;

        public event Action<bool> vibrationevent;

        public RALREVANSetVoiceVController(SSWYUIAsset asset) : base(asset)
        {
        }

        protected override void Prog_InitView()
        {
            base.Prog_InitView();

            // 初始化
            _panel = _view.transform;
            EffectButtonEvent.Get(_panel.Find("btn_exit").gameObject).SetTarget(_panel.Find("btn_exit").gameObject);
            EffectButtonEvent.Get(_panel.Find("btn_exit").gameObject).SetPlayTweenFinishCallBackWithObj(Exit);
            EffectButtonEvent.Get(_panel.Find("btn_exit").gameObject).IsPressTruePlaySound = false;
            UIEventListener.Get(_panel.Find("effect_btn").gameObject).onClick += SetEffect;
            UIEventListener.Get(_panel.Find("vibration_btn").gameObject).onClick += SetVibration;
            UIEventListener.Get(_panel.Find("music_btn").gameObject).onClick += SetBackground;

            // Binds the same exit button a second time, here to ExitCenter rather than Exit.
            RALREVANInputMng.instance.Add(_panel.Find("btn_exit").gameObject, ExitCenter);

            InitBtn();

            // Mask depth is the panel depth minus one, so a panel at depth 10 gets a mask at depth
            // 9 behind it.
            SSWYUIMask.Instance.Lock("SetVoiceMediator", _view.GetComponent<UIPanel>().depth - 1);
        }

        public void ShowUI()
        {
            _view.SetActive(true);
        }

        private void Exit(GameObject go)
        {
            if (exit != null)
            {
                exit();
            }
        }


        private void ExitCenter(GameObject go)
        {
            if (exitcenter != null)
            {
                exitcenter();
            }
        }

        private void OnOKClick(GameObject go) { }

        private void SetBackground(GameObject go)
        {
            RALREVANAudioClipManager.Instance.PlaySoundStart(49000000, false);
            // Events are raised only when something subscribed; otherwise the click just plays the
            // sound.
            if (musicevent != null)
            {
                // Assumes the clicked object carries a UIToggle.
                musicevent(go.GetComponent<UIToggle>().value);
            }

        }

        private void SetEffect(GameObject go)
        {
            RALREVANAudioClipManager.Instance.PlaySoundStart(49000000, false);
            if (effectevent != null)
            {
                effectevent(go.GetComponent<UIToggle>().value);
            }

        }

        private void SetVibration(GameObject go)
        {
            RALREVANAudioClipManager.Instance.PlaySoundStart(49000000, false);
            if (vibrationevent != null)
            {
                vibrationevent(go.GetComponent<UIToggle>().value);
            }

        }

        private void InitBtn()
        {
            // A stored value above zero means on; missing keys default to on for effects and music
            // and off for vibration, so a stored 0.5 reads as on.
            _panel.Find("effect_btn").gameObject.GetComponent<UIToggle>().value =
            PlayerPrefs.GetFloat("SetVoiceMediatoreffect", 1) > 0 ? true : false;
            _panel.Find("vibration_btn").gameObject.GetComponent<UIToggle>().value =
            PlayerPrefs.GetFloat("SetVoiceMediatorvibration", 0) > 0 ? true : false;
            _panel.Find("music_btn").gameObject.GetComponent<UIToggle>().value =
            PlayerPrefs.GetFloat("SetVoiceMediatorbg", 1) > 0 ? true : false;
        }
    }
}
