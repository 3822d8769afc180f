/*
 * Pops the object in when enabled, scaling from 80% of its Awake size to full size while fading
 * alpha from 0 to 1. Disable plays the same tweens backwards and then deactivates the object. Both
 * paths add 0.2-second scale and alpha tweens if they are missing, and both borrow the scale curve
 * from the TweenScale on Main.instance.
 */
using UnityEngine;

public class AppearEffect : MonoBehaviour {
    Vector3 v1,v2;
	// Use this for initialization
    void Awake()
    {
        // Both sizes are captured once in Awake, so later scale changes don't move the pop-in
        // range.
        v1 = this.gameObject.transform.localScale * 0.8f;
        v2 = this.gameObject.transform.localScale;
    }
	void OnGUI () {
	
	}
    void OnEnable()
    {
        TweenScale ts = this.GetComponent<TweenScale>();
        TweenAlpha ta = this.GetComponent<TweenAlpha>();
        if (ts == null)
        {
            ts = this.gameObject.AddComponent<TweenScale>();
            ts.duration = 0.2f;            
        }
        if (ta == null)
        {
            ta = this.gameObject.AddComponent<TweenAlpha>();
            ta.duration = 0.2f;
        }
        UITweener tween = this.GetComponent<UITweener>();
        ts.animationCurve = Main.instance.GetComponent<TweenScale>().animationCurve;
        ts.from = v1;
        ts.to = v2;
        ta.from = 0;
        ta.to = 1;
        tween.tweenFactor = 0;
        ta.tweenFactor = 0;
        tween.PlayForward();
        ta.PlayForward();
    }
    public void Disable()
    {
        TweenScale ts = this.GetComponent<TweenScale>();
        TweenAlpha ta = this.GetComponent<TweenAlpha>();
        if (ts == null)
        {
            ts = this.gameObject.AddComponent<TweenScale>();
            ts.duration = 0.2f;
        }
        if (ta == null)
        {
            ta = this.gameObject.AddComponent<TweenAlpha>();
            ta.duration = 0.2f;
        }
        UITweener tween = this.GetComponent<UITweener>();
        ts.animationCurve = Main.instance.GetComponent<TweenScale>().animationCurve;
        ts.from = v1;
        ts.to = v2;
        ta.from = 0;
        ta.to = 1;
        tween.tweenFactor = 1;
        tween.PlayReverse();
        ta.tweenFactor = 1;
        ta.PlayReverse();        
        tween.SetOnFinished(OnFinish);
    }
    void OnFinish()
    {
        // The finish callback stays attached after a reverse play, so a later forward play from
        // OnEnable also triggers it; a factor of 1 marks that forward finish and keeps the object
        // active.
        if (this.GetComponent<UITweener>().tweenFactor == 1)
            return;
        this.gameObject.SetActive(false);
    }
}
