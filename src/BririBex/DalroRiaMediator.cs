/*
 * Plays the end-of-round settlement effects for a three-seat table through a single MonoBehaviour
 * found on the "DdzSettlement" child of "GameWorld". One effect plays the chuntian or fanchuntian
 * animation and then shows the scores, one plays the win animation, and one waits a fixed time,
 * clears the seats and sends "openluckybox". Each effect is a coroutine started by name from a
 * Start method, so Stop can cancel them by name and reset the view. All visual work goes through
 * the view passed to SetPrarm, and while that view is null the coroutines change nothing.
 * PureDdzSettmentInfo carries the effect type and the score strings into the animation.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using PureMVC.Interfaces;
using PureMVC.Patterns;
using ElteNo.CBase;
using System;
using BririBex;
using LitJson;

namespace BririBex
{
    public class DalroRiaSettmentScript : MonoBehaviour
    {
        /// <summary>
        /// Cached component that Instance returns once it has been resolved; the room type is not
        /// checked again after that.
        /// </summary>
        private static DalroRiaSettmentScript _instance = null;

        public DalroRia.DalroRiaSettlementVController _view;

        public static DalroRiaSettmentScript Instance
        {
            get
            {
                if (_instance != null) return _instance;
                // If "GameWorld" is missing, reading .transform throws; only a missing
                // "DdzSettlement" child makes Instance return null.
                Transform settlementTransform = GameObject.Find("GameWorld").transform.Find("DdzSettlement");
                if (settlementTransform != null)
                {
                    GameRoom gameRoom = GameClient.GetCurGameRoom();

                    _instance = settlementTransform.GetComponent<DalroRiaSettmentScript>();

                    // Friend rooms get the friend-table component, which this field can hold, so
                    // it derives from this class. Other rooms get this class. In both cases the
                    // component is added when absent.
                    if (gameRoom.room_Type == (byte)RoomType.FriendRoom)
                    {
                        _instance = settlementTransform.GetComponent<DalroRiaFriendTableSettmentScript>();
                        if (_instance == null)
                        {
                            _instance = settlementTransform.gameObject.AddComponent<DalroRiaFriendTableSettmentScript>();
                        }
                    }
                    else
                    {
                        // GetComponent of the base type also matches a friend-table component that
                        // is already attached, so that component would be reused here.
                        _instance = settlementTransform.GetComponent<DalroRiaSettmentScript>();
                        if (_instance == null)
                        {
                            _instance = settlementTransform.gameObject.AddComponent<DalroRiaSettmentScript>();
                        }
                    }
                    // Unity's overloaded null check treats a destroyed component as null, so after
                    // the object is destroyed the next call runs this lookup again.
                    return _instance;
                }
                return null;
            }
        }

        void Start()
        {
        }

        void Update()
        {
        }

        #region Mediator接口

        /// <summary>
        /// 初始化参数
        /// </summary>
        /// <param name="view"></param>
        public void SetPrarm(DalroRia.DalroRiaSettlementVController view)
        {
            // Must be called before the effects can do anything, because every coroutine checks
            // _view first.
            _view = view;
        }

        public void StartPlayChuntianAnmition(PureDdzSettmentInfo info)
        {
            // Started by name so Stop can stop it by name; a virtual override keeps the same
            // name and is still found.
            StartCoroutine("PlayChuntianAnmition", info);
        }

        /// <summary>
        /// Steps are: show the panel and the matching overlay, restart the animation, wait for its
        /// length plus 0.3 s, then hide it and show the scores.
        /// </summary>
        public virtual IEnumerator PlayChuntianAnmition(PureDdzSettmentInfo info)
        {
            if (_view != null)
            {
                float _delayTimeou = 0;
                try
                {
                    _view.settlementParent.SetActive(true);
                    // Type 1 shows chuntian and type 2 shows fanchuntian; any other value leaves
                    // both objects as they were.
                    if (info.type == 1)
                    {
                        _view._chuntian.SetActive(true);
                        _view._fanchuntian.SetActive(false);
                    }
                    else if (info.type == 2)
                    {
                        _view._chuntian.SetActive(false);
                        _view._fanchuntian.SetActive(true);
                    }
                    // Turning the object off and on again restarts its Animator from the first
                    // frame.
                    _view._chuntianAnmition.SetActive(false);
                    _view._chuntianAnmition.SetActive(true);
                }
                catch
                {

                }
                // Waits one frame so the Animator has entered its state before its length is read.
                yield return 0;
                try
                {
                    // Length of the current state on layer 0. If this fails, the delay stays 0 and
                    // the wait below becomes 0.3 s; for example, a 1.2 s clip gives a 1.5 s wait.
                    _delayTimeou = _view._chuntianAnmition.GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).length;

                    DalroRia.DalroRiaSoundHelper.instance.PlayEffectSound("02");
                }
                catch
                {
                }
                yield return new WaitForSeconds(_delayTimeou + 0.3f);
                try
                {
                    _view._chuntianAnmition.SetActive(false);
                    // Scores are shown only after the animation is hidden, using the strings
                    // carried in info.
                    _view.ShowScore(info.score);
                }
                catch
                {
                }
            }
        }

        public void StartCheckIsWin(bool iswin)
        {
            // Started by name so Stop can stop it.
            StartCoroutine("CheckIsWin", iswin);
        }

        /// <summary>
        /// Only a win plays anything; with iswin false the coroutine ends at once.
        /// </summary>
        public virtual IEnumerator CheckIsWin(bool iswin)
        {
            if (_view != null)
            {
                float _delayTimeou = 0;
                if (iswin)
                {
                    try
                    {
                        _view._youwinPar.SetActive(true);
                        _view._youWinanmition.SetActive(false);
                        _view._youWinanmition.SetActive(true);
                    }
                    catch
                    {

                    }
                    yield return 0;
                    try
                    {
                        _delayTimeou = _view._youWinanmition.GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).length;
                    }
                    catch
                    {
                    }
                    // Waits exactly the clip length, with no padding as in the chuntian effect.
                    yield return new WaitForSeconds(_delayTimeou);
                    try
                    {
                        _view._youWinanmition.SetActive(false);
                    }
                    catch
                    {
                    }
                }
            }
        }

        public void StartCheckLuckyBox()
        {
            StartCoroutine("CheckLuckyBox");
        }


        /// <summary>
        /// The 3.25 s delay runs before the view check, so a view cleared during the wait stops the
        /// rest.
        /// </summary>
        public virtual IEnumerator CheckLuckyBox()
        {
            yield return new WaitForSeconds(3.25f);
            if (_view != null)
            {
                GameFacade facade = GameFacade.Instance;
                try
                {
                    // Seats 0 to 2, one pair of notifications for each seat.
                    for (int i = 0; i < 3; i++)
                    {
                        facade.SendNotification("DdzPokerMediatorclearsendpokerbysite", i);
                        facade.SendNotification("DdzDeskMediatorsetnomalhead", i);
                    }
                    _view._settlement.SetActive(false);
                    _view._youwinPar.SetActive(false);

                    // Sent only after the settlement and win panels are hidden.
                    facade.SendNotification("openluckybox", LuckyType.ToPlayEffect);
                }
                catch (Exception)
                {
                }
            }
        }

        /// <summary>
        /// Cancels the named coroutines first so none of them can reactivate objects after the
        /// reset below.
        /// </summary>
        public virtual void Stop()
        {
            StopCoroutine("CheckIsWin");
            StopCoroutine("CheckLuckyBox");
            StopCoroutine("PlayPingjuAnmition");
            StopCoroutine("PlayChuntianAnmition");

            // The seat clearing and sound stops run even when _view is null; only the object
            // hiding needs the view.
            int i;
            for (i = 0; i < 3; i++)
            {
                GameFacade.Instance.SendNotification("DdzPokerMediatorclearsendpokerbysite", i);
                GameFacade.Instance.SendNotification("DdzDeskMediatorsetnomalhead", i);
            }

            DalroRia.DalroRiaSoundHelper.instance.StopEffectSound("02");
            DalroRia.DalroRiaSoundHelper.instance.StopEffectSound("05");
            DalroRia.DalroRiaSoundHelper.instance.StopEffectSound("04");

            if (_view != null)
            {
                _view._settlement.SetActive(false);
                _view._youwinPar.SetActive(false);
                _view._youWinanmition.SetActive(false);
                _view._chuntianAnmition.SetActive(false);
            }

        }
        #endregion
    }

    /// <summary>
    /// type selects the overlay in PlayChuntianAnmition (1 or 2), and score is handed to ShowScore.
    /// </summary>
    public class PureDdzSettmentInfo
    {
        public int type;
        public string[] score;

        public PureDdzSettmentInfo(int types, string[] scores)
        {
            type = types;
            score = scores;
        }
    }
}
