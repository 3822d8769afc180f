/*
 * Shows a bubble by fading it in and growing it from half to full size over 0.3 seconds. Play also
 * hides it after 3 seconds. Hide fades and shrinks it, then destroys the object.
 */
using UnityEngine;

public class BubbleTip : MonoBehaviour
{
    TweenScale tweenScale;
    EventDelegate eventDelegate;
	// Use this for initialization
	void Start ()
	{
        
	}
    public void Show()
    {
        TweenAlpha.Begin(this.gameObject, 0.3f, 1);
        tweenScale=TweenScale.Begin(this.gameObject, 0.3f, Vector3.one);
        // Begin hands back the tween already on the object, so any HideComplete left by an earlier
        // Hide is removed here to keep the reshown bubble from being destroyed.
        tweenScale.onFinished.RemoveAll(d => d.target == this && d.methodName == "HideComplete");
        tweenScale.from = new Vector3(0.5f, 0.5f, 0.5f);
    }
    public void Play()
    {

        TweenAlpha.Begin(this.gameObject, 0.3f, 1);
        tweenScale = TweenScale.Begin(this.gameObject, 0.3f, Vector3.one);
        tweenScale.onFinished.RemoveAll(d => d.target == this && d.methodName == "HideComplete");
        tweenScale.from = new Vector3(0.5f, 0.5f, 0.5f);
        Invoke("Hide", 3);
    }
    public void Hide()
    {
        TweenAlpha.Begin(this.gameObject, 0.3f, 0);
        tweenScale = TweenScale.Begin(this.gameObject, 0.3f, new Vector3(0.5f, 0.5f, 0.5f));
        eventDelegate = new EventDelegate();
        eventDelegate.methodName = "HideComplete";
        eventDelegate.target = this;
        tweenScale.onFinished.Add(eventDelegate);
    }
    void HideComplete()
    {
        Destroy(this.gameObject);
    }
}
