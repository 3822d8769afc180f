/*
 * Plays a gift-prop effect that flies copies of a prop from one seat position to another, with a
 * sound for each copy. After Init stores the root, ShowPropEffect starts a coroutine that spawns
 * iCount clones of a template child, 0.2 seconds apart. Each clone is then destroyed after its own
 * delay. Stop halts both coroutines by name.
 */
using System.Collections;
using System.Collections.Generic;
using BririBex;
using UnityEngine;

public class PlayerCardEffectPlay : MonoBehaviour
{
     Transform tPropRoot;
     List<Transform> listPropPos;

     /// <summary>
     /// Must run before ShowPropEffect, which uses tPropRoot.
     /// </summary>
     public void Init (Transform proproot)
    {
        tPropRoot = proproot;
    }

    public void ShowPropEffect (RALREVANPropVo msg, List<Transform> listPos)
    {
        listPropPos = listPos;
        tPropRoot.gameObject.SetActive(true);
        // Started by string name so Stop can end it by the same name.
        StartCoroutine("MoreProps",msg);
    }

    IEnumerator MoreProps(RALREVANPropVo vo)
    {
        string name = vo.iType.ToString();
        string audioname = "";
        switch (name)
        {
            case"0":
                audioname = "049000208";
                break;
            case"1":
                audioname = "049000207";
                break;
            case"2":
                audioname = "049000209";
                break;
            case"3":
                audioname = "049000210";
                break;
        }

        // The template is the child named after the type number; for example, iType 2 finds child
        // "2".
        Transform tProp = tPropRoot.Find (name);
        for (int Hand = 0; Hand < vo.iCount; ++Hand)
        {
            GameObject effectplay = NGUITools.AddChild(tPropRoot.gameObject, tProp.gameObject);
            effectplay.name = "effectplaying";
            TweenPosition tp = effectplay.GetComponent<TweenPosition>();
            TweenPosition deltaother = effectplay.transform.Find("deltaOther").GetComponent<TweenPosition>();
            // Whether this tween runs is set per gift from bHudu.
            deltaother.enabled = vo.bHudu;

            // iFrom and iTo index into the list stored by ShowPropEffect.
            tp.from = listPropPos[vo.iFrom].position;
            tp.transform.position = listPropPos[vo.iFrom].position;
            tp.to = listPropPos[vo.iTo].position;

            tp.worldSpace = true;
            effectplay.SetActive(true);
            RALREVANAudioClipManager.Instance.PlaySoundStart(uint.Parse(audioname), false);
            // With iCount 3, clones spawn at 0, 0.2 and 0.4 seconds.
            yield return new WaitForSeconds(0.2f);
            StartCoroutine("WaitForDelete",effectplay);
        }
    }

    IEnumerator WaitForDelete(GameObject go)
    {
        DelayHideTip delay = go.GetComponent<DelayHideTip>();
        // The lifetime comes from the clone's own DelayHideTip component.
        yield return new WaitForSeconds(delay.delaytime);
        DestroyImmediate(go);
    }

    public void Stop()
    {
        StopCoroutine("MoreProps");
        StopCoroutine("WaitForDelete");
    }
}
