/*
 * Plays the end-of-hand result sequences for the settlement view: a draw animation, a win
 * animation and a delayed lucky-box trigger. Each sequence runs as a coroutine on a component
 * attached to the DdzSettlement object under GameWorld. The view reference must be supplied
 * through SetPrarm first, because each coroutine exits or skips its work while that reference is
 * null. The draw sequence ends by starting the lucky-box wait. Stop cancels all three coroutines
 * by name, clears per-seat pokers and sounds, and hides the result objects.
 */
using ElteNo.CBase;
using UnityEngine;
using System.Collections;
using PririRex;
namespace BririBex
{
    /// <summary>
    /// Runs the results animations as coroutines on the DdzSettlement object; the private-table
    /// subclass replaces it in a Friend room.
    /// </summary>
    public class PririRexSettmentScript : MonoBehaviour
    {
        /// <summary>
        /// Cached after the first successful lookup, so later reads return it without checking the
        /// room type again.
        /// </summary>
        private static PririRexSettmentScript _instance;
        public PririRexSettlementBaseVController _view;

        /// <summary>
        /// Finds or attaches the component on DdzSettlement: a Friend room gets the friend-table
        /// subclass and any other room gets this base class. It returns null when DdzSettlement is
        /// not found under GameWorld.
        /// </summary>
        public static PririRexSettmentScript Instance
        {
            get
            {
                if (_instance != null)
                {
                    return _instance;
                }
                //挂载在DdzSettlement
                Transform temp = GameObject.Find("GameWorld").transform.Find("DdzSettlement");
                if (temp != null)
                {
                    var curRoom = GameClient.GetCurGameRoom();
                    if (curRoom.room_Type != (int)RALREVANGameRoomType.Friend)
                    {
                        // GetComponent of the base type also matches a derived component, so an
                        // existing friend-table instance on the object would be returned here too.
                        _instance = temp.GetComponent<PririRexSettmentScript>();
                        if (_instance == null)
                        {
                            _instance = temp.gameObject.AddComponent<PririRexSettmentScript>();
                        }
                        return _instance;
                    }
                    else
                    {
                        _instance = temp.GetComponent<PririRexFriendTableSettlementScript>();
                        if (_instance == null)
                        {
                            _instance = temp.gameObject.AddComponent<PririRexFriendTableSettlementScript>();
                        }
                        return _instance;
                    }
                    
                }
                return null;
            }
        }

        // Use this for initialization
        void Start()
        {

        }

        // Update is called once per frame
        void Update()
        {

        }

        /// <summary>
        /// Sets the view that every coroutine and Stop read; it has to be called before those run
        /// to have any visible effect.
        /// </summary>
        public void SetPrarm(PririRexSettlementBaseVController view)
        {
            _view = view;
        }

        /// <summary>
        /// Coroutines are started by name so that Stop can stop them by the same names.
        /// </summary>
        public void StartPlayPingjuAnmition()
        {
            StartCoroutine("PlayPingjuAnmition");
        }

        /// <summary>
        /// Draw sequence: play the sound, restart the animation, wait for its clip length, then
        /// hide the draw objects, refresh beans, clear the sent pokers of the three seats and start
        /// the lucky-box wait.
        /// </summary>
        public virtual IEnumerator PlayPingjuAnmition()
        {
            if (_view == null)
            {
                yield break;
            }
            PririRexSoundHelper.instance.PlayEffectSound("18");
            float time = 0;
            try
            {
                // Turning the object off and then on makes its Animator start again from the entry
                // state; any exception is swallowed so the coroutine carries on.
                _view._pingjuAnmitation.SetActive(false);
                _view._pingjuAnmitation.SetActive(true);
            }
            catch (System.Exception)
            {
            }

            // Waits one frame so the Animator has entered its state before its length is read.
            yield return 0;
            try
            {
                // If this lookup throws, time stays 0 and the WaitForSeconds below ends almost at
                // once.
                time = _view._pingjuAnmitation.GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).length;
            }
            catch (System.Exception)
            {
            }
            yield return new WaitForSeconds(time);
            try
            {
                _view._pingjuAnmitation.SetActive(false);
                _view._pingjuBg.SetActive(false);
                _view.pingjuPar.SetActive(false);
                GameFacade.Instance.SendNotification("JzdDeskMediatorupdatemybean");
                // Seat indices 0, 1 and 2.
                for (int i = 0; i < 3; i++)
                {
                    GameFacade.Instance.SendNotification("JzdPokerMediatorclearsendpokerbysite", i);
                }
                // Started rather than yielded, so the lucky-box delay runs as its own named
                // coroutine that Stop can cancel.
                StartCheckLuckyBox();
            }
            catch (System.Exception)
            {
            }
        }

        public void StartCheckIswin(bool iswin)
        {
            // The string form of StartCoroutine takes at most one argument, which here is the win
            // flag.
            StartCoroutine("CheckIsWin", iswin);
        }


        /// <summary>
        /// Resets everything the coroutines may have shown or started, and expects _view to be set.
        /// </summary>
        public virtual void Stop()
        {
            StopCoroutine("CheckIsWin");
            StopCoroutine("CheckLuckyBox");
            StopCoroutine("PlayPingjuAnmition");
            for (int i = 0; i < 3; i++)
            {
                GameFacade.Instance.SendNotification("JzdPokerMediatorclearsendpokerbysite", i);
                GameFacade.Instance.SendNotification("JzdDeskMediatorsetnomalhead", i);
            }
            PririRexSoundHelper.instance.StopEffectSound("05");
            PririRexSoundHelper.instance.StopEffectSound("04");
            PririRexSoundHelper.instance.StopEffectSound("18");
            _view._settlement.SetActive(false);
            _view._youwinPar.SetActive(false);
            _view._youWinanmition.SetActive(false);
            _view._pingjuAnmitation.SetActive(false);
            _view._pingjuBg.SetActive(false);
            _view.pingjuPar.SetActive(false);
        }

        /// <summary>
        /// Only a win plays anything; a false flag ends without showing or hiding any object.
        /// </summary>
        public virtual IEnumerator CheckIsWin(bool iswin)
        {
            if (_view == null)
            {
                yield break;
            }
            float time = 0;
            if (iswin)
            {
                try
                {
                    _view._youwinPar.SetActive(true);
                    _view._youWinanmition.SetActive(false);
                    _view._youWinanmition.SetActive(true);
                }
                catch (System.Exception)
                {
                }

                yield return 0;
                try
                {
                    // Same length lookup as the draw sequence: if it fails, the wait below is
                    // effectively zero.
                    time = _view._youWinanmition.GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).length;
                }
                catch (System.Exception)
                {
                }
                yield return new WaitForSeconds(time);
                try
                {
                    _view._youWinanmition.SetActive(false);
                }
                catch (System.Exception)
                {
                }
            }
        }

        public virtual void StartCheckLuckyBox()
        {
            StartCoroutine("CheckLuckyBox");
        }

        /// <summary>
        /// The fixed 3.25 second wait comes before the _view check, so a view cleared during the
        /// wait ends the coroutine quietly.
        /// </summary>
        public IEnumerator CheckLuckyBox()
        {
            yield return new WaitForSeconds(3.25f);
            if (_view == null)
            {
                yield break;
            }
            try
            {
                _view._settlement.SetActive(false);
                _view._youwinPar.SetActive(false);
                // Hides the results first, then asks for the lucky box with the play-effect type.
                GameFacade.Instance.SendNotification("openluckybox", LuckyType.ToPlayEffect);
            }
            catch (System.Exception)
            {
            }
        }

        /// <summary>
        /// Empty by default; subclasses may override these to play effects from the score array.
        /// </summary>
        public virtual void PlayJzdFiveSettleMentEffect(string[] score)
        {
        }

        public virtual void PlayJzdFourSettleMentEffect(string[] score)
        {
        }

        public virtual void PlayWangSanSettleMentEffect(string[] score)
        {
        }
    }
}
