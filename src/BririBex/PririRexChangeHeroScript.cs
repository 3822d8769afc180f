/*
 * Runs a short head-change animation for one desk seat. The desk view comes in through Set, and
 * StartWaitheadScale runs a timed coroutine that swaps that seat's head sprites, asks the view to
 * play its animation, then restores scale and disables the Animator. StopWaitheadScale cancels the
 * coroutine and resets every seat. Instance finds or attaches the one shared component.
 */
using System.Collections;
using DalroRia;
using PririRex;
using UnityEngine;


namespace BririBex
{
    public class PririRexChangeHeroScript : MonoBehaviour
    {
        /// <summary>
        /// Unity's overloaded null check makes a destroyed component compare equal to null, so
        /// Instance searches again after the desk object is destroyed.
        /// </summary>
        private static PririRexChangeHeroScript _instance;
        private PririRexDeskBaseVController jview;

        // Use this for initialization
        private void Start()
        {
        }

        // Update is called once per frame
        private void Update()
        {
        }

        public static PririRexChangeHeroScript Instance
        {
            get
            {
                if (_instance != null)
                {
                    return _instance;
                }

                // Find returns null when no GameWorld object exists, so the .transform access then
                // throws; only a missing DdzDesk child reaches the null return below.
                Transform uiRoot = GameObject.Find("GameWorld").transform.Find("DdzDesk");
                if (uiRoot != null)
                {
                    _instance = uiRoot.GetComponent<PririRexChangeHeroScript>();
                    if (_instance == null)
                    {
                        _instance = uiRoot.gameObject.AddComponent<PririRexChangeHeroScript>();
                    }
                    return _instance;
                }

                return null;
            }
        }

        public void Set(PririRexDeskBaseVController desk)
        {
            jview = desk;
        }

        /// <summary>
        /// The coroutine is started by name so that StopWaitheadScale can stop it by name.
        /// Renaming WaitheadScale breaks both calls.
        /// </summary>
        public void StartWaitheadScale(int site)
        {
            StartCoroutine("WaitheadScale", site);
        }

        /// <summary>
        /// Stops the animation part way and resets every seat's head, not just the one that was
        /// animating. Set must have been called first.
        /// </summary>
        public void StopWaitheadScale()
        {
            StopCoroutine("WaitheadScale");
            jview._changeEffect.SetActive(false);
            PririRexDeskPController proxy =
                GameFacade.Instance.RetrieveProxy("JzdDeskProxy") as PririRexDeskPController;
            for (int i = 0; i < proxy.SiteCount; i++)
            {
                jview._head[i].transform.localScale = Vector3.one;
                jview._head[i].GetComponent<Animator>().enabled = false;
            }
        }

        private IEnumerator WaitheadScale(int site)
        {
            // Three 0.25 s waits split the work into three steps, 0.75 s in all: swap the sprites
            // and play the animation, then hide the effect and restore scale, then disable the
            // Animator. Each step's empty catch swallows errors, such as a bad site index or a
            // missing view, so the later steps still run.
            yield return new WaitForSeconds(0.25f);
            try
            {
                jview._head[site].GetComponent<UISprite>().spriteName = "ddz-513";

                jview._head[site].transform.Find("Sprite").GetComponent<UISprite>().spriteName = "dizhu_shiine";
                jview._head[site].GetComponent<UISprite>().MakePixelPerfect();
                jview.PlayHeroAnmi(new RALREVANDeskInfo(site, AnmiName.bianshen));
            }
            catch
            {
            }
            yield return new WaitForSeconds(0.25f);
            try
            {
                jview._changeEffect.SetActive(false);
                jview._head[site].transform.localScale = Vector3.one;
            }
            catch
            {
            }
            yield return new WaitForSeconds(0.25f);
            try
            {
                jview._head[site].GetComponent<Animator>().enabled = false;
            }
            catch
            {
            }
        }
    }
}
