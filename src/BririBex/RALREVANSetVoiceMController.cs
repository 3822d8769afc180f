/*
 * Mediates the sound settings panel. On LOAD, or on SHOW while waiting, it builds the view from
 * the SetVoice UI asset, subscribes to its events and shows it; later SHOW, HIDE and DESTROY
 * notifications are routed to that view. The view's toggle events switch background music, effects
 * and vibration fully on or off through RALREVANAudioClipManager and save each choice to
 * PlayerPrefs under keys formed from NAME. Confirm instead applies two slider levels and closes
 * the panel. Exit, ExitCenter and DESTROY each unlock the UI mask for NAME, destroy the view and
 * set the reference to null, so ViewComponent stays null until Init runs again.
 */
using System.Collections.Generic;
using PureMVC.Core;
using PureMVC.Interfaces;
using PureMVC.Patterns;
using System;
using UnityEngine;

namespace BririBex
{
    public class RALREVANSetVoiceMController : RALREVANMediatorBase
    {
        /// <summary>
        /// Every notification name is NAME plus a suffix, so LOAD is "SetVoiceMediatorload"; the
        /// same prefix forms the PlayerPrefs keys used below.
        /// </summary>
        public new const string NAME = "SetVoiceMediator";
        public const string LOAD = NAME + "load";
        public const string SHOW = NAME + "show";
        public const string CLOSE = NAME + "close";
        public const string HIDE = NAME + "hide";
        public const string DESTROY = NAME + "destroy";

        /// <summary>
        /// Raised from LoadFinish when the view reports that it has loaded, before the base class
        /// handles the load.
        /// </summary>
        public event Action loadFinish;

        public RALREVANSetVoiceMController() : base(NAME)
        {

        }

        public override void OnRegister()
        {
            base.OnRegister();

        }

        public override void Init()
        {
            ViewComponent = new RALREVANSetVoiceVController(RALREVANAssetsManager.Instance.GetUIAsset(SSWYUILib.SetVoice));
            ViewComponent.loadFinish += LoadFinish;
            ViewComponent.exit += Exit;
            ViewComponent.exitcenter += ExitCenter;
            ViewComponent.confirm += Confirm;
            ViewComponent.effectevent += SetEffect;
            ViewComponent.vibrationevent += SetVibration;
            ViewComponent.musicevent += SetBackground;
            ViewComponent.Show();
            // The view's events are subscribed before Show, so a load that finishes
            // immediately still raises loadFinish.
            base.Init();
        }

        public override void OnRemove()
        {
            // Only three of the seven view handlers are removed here. If Exit or DESTROY has
            // already cleared the view, ViewComponent is null at this point.
            ViewComponent.loadFinish -= LoadFinish;
            ViewComponent.exit -= Exit;
            ViewComponent.confirm -= Confirm;
            base.OnRemove();
        }

        /// <summary>
        /// Passes the view's load completion to loadFinish subscribers first, then to the base
        /// implementation.
        /// </summary>
        protected override void LoadFinish()
        {
            if (loadFinish != null)
                loadFinish();
            base.LoadFinish();
        }

        public override IList<string> ListNotificationInterests()
        {
            var notifications = new List<string>
            {
                SHOW,
                LOAD,
                CLOSE,
                HIDE,
                DESTROY

            };
            return notifications;
        }

        public override void HandleNotification(INotification notification)
        {
            // While waiting is set, notifications skip the switch and are passed to Enqueue; a
            // SHOW in this state also calls Init, so the view starts being built.
            if (waiting)
            {
                if (notification.Name.Equals(SHOW))
                {
                    Init();
                }
                Enqueue(notification);
                return;
            }
            switch (notification.Name)
            {
                // LOAD builds a new view through Init, while SHOW only calls ShowUI on the current
                // view, so SHOW relies on a view already built; CLOSE is listed as an interest but
                // has no effect.
                case LOAD:
                    Init();
                    break;
                case SHOW:
                    ViewComponent.ShowUI();
                    break;
                case CLOSE:
                    break;
                case HIDE:
                    Exit();
                    break;
                case DESTROY:
                    // DESTROY releases the mask lock and tears down the view without hiding it,
                    // unlike HIDE, which goes through Exit.
                    if (ViewComponent != null)
                    {
                        SSWYUIMask.Instance.UnLock(NAME);
                        ViewComponent.Destroy();
                        ViewComponent = null;
                    }
                    break;
            }
        }

        /// <summary>
        /// Typed access to the base class's m_viewComponent: the getter casts the stored object to
        /// the panel view, and gives null when the field is null.
        /// </summary>
        public new RALREVANSetVoiceVController ViewComponent
        {
            get { return (RALREVANSetVoiceVController)m_viewComponent; }
            set { m_viewComponent = value; }
        }

        /// <summary>
        /// Reached from the view's exit event, from HIDE and from Confirm; the reference is cleared
        /// last, after the mask unlock, Hide and Destroy.
        /// </summary>
        private void Exit()
        {
            SSWYUIMask.Instance.UnLock(NAME);
            ViewComponent.Hide();
            ViewComponent.Destroy();
            ViewComponent = null;
        }

        private void ExitCenter()
        {
            SSWYUIMask.Instance.UnLock(NAME);
            ViewComponent.Hide();
            ViewComponent.Destroy();
            ViewComponent = null;

            // Same teardown as Exit, followed by a notification to CommonLobbyMediator.
            SendNotification("CommonLobbyMediatoropen set");
        }


        /// <summary>
        /// Applies the two levels from the view, bg to the background channel and effect to sound
        /// effects, stores them under "SetVoiceMediatorbg" and "SetVoiceMediatoreffect", then
        /// closes the panel through Exit.
        /// </summary>
        private void Confirm(float bg, float effect)
        {
            RALREVANAudioClipManager.Instance.SetSoundVal(effect);
            RALREVANAudioClipManager.Instance.SetBKSoundVal(bg);
            PlayerPrefs.SetFloat(NAME + "bg", bg);
            PlayerPrefs.SetFloat(NAME + "effect", effect);
            Exit();
        }

        /// <summary>
        /// The background toggle maps open to 1 and closed to 0, both for the live volume and for
        /// the saved "bg" value that Confirm also writes; PlayerPrefs.Save then writes the change
        /// to disk.
        /// </summary>
        private void SetBackground(bool open)
        {
            if (open)
            {
                RALREVANAudioClipManager.Instance.SetBKSoundVal(1f);
                PlayerPrefs.SetFloat(NAME + "bg", 1.0f);

            }
            else
            {
                RALREVANAudioClipManager.Instance.SetBKSoundVal(0);
                PlayerPrefs.SetFloat(NAME + "bg", 0f);
            }
            PlayerPrefs.Save();
        }

        /// <summary>
        /// The flag goes straight to SetVibrateVal in both branches; only the stored value differs,
        /// 1f for on and 0f for off, kept as a float under "SetVoiceMediatorvibration".
        /// </summary>
        private void SetVibration(bool open)
        {
            if (open)
            {
                RALREVANAudioClipManager.Instance.SetVibrateVal(open);
                PlayerPrefs.SetFloat(NAME + "vibration", 1f);
            }
            else
            {
                RALREVANAudioClipManager.Instance.SetVibrateVal(open);
                PlayerPrefs.SetFloat(NAME + "vibration", 0f);
            }
            PlayerPrefs.Save();
        }

        /// <summary>
        /// The effect toggle mirrors SetBackground: full level 1 or silence 0 for sound effects,
        /// saved under the same "effect" key that Confirm uses.
        /// </summary>
        private void SetEffect(bool open)
        {
            if (open)
            {
                RALREVANAudioClipManager.Instance.SetSoundVal(1f);
                PlayerPrefs.SetFloat(NAME + "effect", 1f);
            }
            else
            {
                RALREVANAudioClipManager.Instance.SetSoundVal(0f);
                PlayerPrefs.SetFloat(NAME + "effect", 0f);
            }
            PlayerPrefs.Save();
        }
    }
}
