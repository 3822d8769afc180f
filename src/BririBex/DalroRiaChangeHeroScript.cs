/*
 * Runs a short timed head-change sequence on one seat of the desk view. Instance finds or attaches
 * this component on the DdzDesk child of GameWorld, and Set stores the desk view controller that
 * every other method goes through, so Set must come before StartWaitheadScale or
 * StopWaitheadScale. StartWaitheadScale launches the WaitheadScale coroutine for one seat.
 * StopWaitheadScale cancels it and resets all three heads.
 */
using System.Collections;
using System.Collections.Generic;
using DalroRia;
using UnityEngine;

namespace BririBex
{

    public class DalroRiaChangeHeroScript : MonoBehaviour
    {

        private static DalroRiaChangeHeroScript _instance;


        public static DalroRiaChangeHeroScript Instance
        {
            get
            {
                if (_instance != null)
                {
                    return _instance;
                }
                // The component is found lazily on first access and then cached. If DdzDesk is
                // absent, null is returned and nothing is cached, so the next access searches
                // again.
                Transform tf = GameObject.Find("GameWorld").transform.Find("DdzDesk");
                if (tf != null)
                {
                    _instance = tf.GetComponent<DalroRiaChangeHeroScript>();
                    if (_instance == null)
                    {
                        _instance = tf.gameObject.AddComponent<DalroRiaChangeHeroScript>();
                    }
                    return _instance;
                }
                return null;
            }
        }

        private void Start()
        {
        }

        private void Update()
        {
        }

        DalroRiaDeskVController dview;

        public void Set(DalroRiaDeskVController desk)
        {
            dview = desk;
        }

        /// <summary>
        /// 开启小头像变大动画
        /// </summary>
        /// <param name="site"></param>
        public void StartWaitheadScale(int site)
        {
            // The coroutine is started by string name so that StopWaitheadScale can stop it with
            // StopCoroutine(string). Unity only matches by name for coroutines started this way.
            StartCoroutine("WaitheadScale", site);
        }

        public void StopWaitheadScale()
        {
            StopCoroutine("WaitheadScale");
            dview._changeEffect.SetActive(false);
            // This resets seats 0 to 2 whichever seat was started, so the view must hold at least
            // three heads.
            for (int i = 0; i < 3; i++)
            {
                dview._head[i].transform.localScale = Vector3.one;
                dview._head[i].GetComponent<Animator>().enabled = false;
            }
        }

        IEnumerator WaitheadScale(int site)
        {

            // The coroutine runs three 0.25 s steps, about 0.75 s in all. First it swaps sprites
            // and plays the transformation animation, then it hides the effect and resets the
            // scale, then it disables the head's Animator. Each step has its own empty catch, so a
            // failure in one step is swallowed and later steps still run.
            yield return new WaitForSeconds(0.25f);

            try
            {
                dview._head[site].GetComponent<UISprite>().spriteName = "ddz-513";
                dview._head[site].transform.Find("Sprite").GetComponent<UISprite>().spriteName = "dizhu_shiine";
                dview._head[site].GetComponent<UISprite>().MakePixelPerfect();
                dview.PlayHeroAnmi(new DalroRia.RALREVANDeskInfo(site, AnmiName.bianshen));
            }
            catch { }

            yield return new WaitForSeconds(0.25f);

            try
            {
                dview._changeEffect.SetActive(false);
                dview._head[site].transform.localScale = Vector3.one;

            }
            catch { }

            yield return new WaitForSeconds(0.25f);

            try
            {
                dview._head[site].GetComponent<Animator>().enabled = false;
            }
            catch { }

        }

    }
}
