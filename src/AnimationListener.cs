/*
 * Forwards Unity animation events to C# callbacks. A clip calls AnimationEvent, AnimationFinish or
 * ActiveGameobjectEvent, and each passes the GameObject or the stored parameter string to
 * whichever delegates are set. AnimationFinish can also deactivate the object, and
 * ActiveGameobjectEvent restarts a list of other objects after an optional delay. Get attaches the
 * component on demand, so callers can wire delegates from code.
 */
using System;
using System.Collections.Generic;
using UnityEngine;



public class AnimationListener : MonoBehaviour
{
    public Action<GameObject> callBackEvent;
    public Action<string> callbackEventParameter;
    public Action<GameObject> callBackFinish;
    public Action<string> callbackFinishParameter;
    public string parameter=null;
    public float delayNextActiveTime;
    public List<GameObject> nextGameobjects;
    /// <summary>
    /// Defaults to true, so an object deactivates itself at the end of its clip unless this is
    /// cleared.
    /// </summary>
    public bool isAnimationFinishHideObject=true;

    public void AnimationEvent()
    {
        if (callBackEvent != null)
        {
            callBackEvent(gameObject);
        }

        if (callbackEventParameter != null)
        {
            callbackEventParameter(parameter);
        }
    }

    public void AnimationFinish()
    {
        if (callBackFinish != null)
        {
            callBackFinish(gameObject);
        }

        if (callbackFinishParameter != null)
        {
            callbackFinishParameter(parameter); 
        }

        if (isAnimationFinishHideObject)
        {
            gameObject.SetActive(false);
        }
        
    }

    public void ActiveGameobjectEvent()
    {
        // A zero or negative delay restarts the objects at once, within the same event.
        if (delayNextActiveTime > 0)
        {
            StartCoroutine(DelayNextActive());
        }
        else
        {
            NextActive();
        }
      
    }

    IEnumerator<WaitForSeconds> DelayNextActive()
    {
        yield return new WaitForSeconds(delayNextActiveTime);
        NextActive();

    }

    void NextActive()
    {
        if (nextGameobjects != null)
        {
            for (int i = 0; i < nextGameobjects.Count; i++)
            {
                // Deactivating before activating makes already active objects run OnEnable again
                // and replay their default animation.
                nextGameobjects[i].gameObject.SetActive(false);
                nextGameobjects[i].gameObject.SetActive(true);
            }

        }
    }

    /// <summary>
    /// Reuses an existing component or adds one; callers assign callbacks with "=", so a new
    /// assignment replaces the previous handler.
    /// </summary>
    public static AnimationListener Get(GameObject go)
    {
        AnimationListener listener = go.GetComponent<AnimationListener>();
        if (listener == null)
        {
            listener = go.AddComponent<AnimationListener>();
        }

        return listener;
    }
}
