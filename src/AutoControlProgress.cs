/*
 * Counts down a number of seconds in real time, shrinking the sprite's fill toward 0 and passing
 * the remaining whole seconds to the refresh callbacks each frame. When the time runs out it calls
 * callBack and deactivates root. SetTime supplies the counts, and enabling the object restarts the
 * clock.
 */
using UnityEngine;

[RequireComponent(typeof(UISprite))]
public class AutoControlProgress : MonoBehaviour
{
    int _seat;
    public float time = 0;
    float _allTime;
    public GameObject root;
    UISprite us;
    float startTime;
    public System.Action callBack;
    public System.Action<int> refreshCallBack;
    public System.Action<int, int> refreshOtherCallBack;
    float currCount;
	// Use this for initialization
    void Start()
    {
        us = this.gameObject.GetComponent<UISprite>();
        if (us != null)
        {
            us.fillAmount = 1f;
        }
        startTime = Time.realtimeSinceStartup;
    }
	// Update is called once per frame
	void Update () {
        // Remaining seconds are time minus the real time elapsed since startTime. With time 10,
        // _allTime 20 and 5 seconds elapsed, currCount is 5 and the fill is 0.25.
        currCount = time - Time.realtimeSinceStartup + startTime;
        if (currCount >= 0)
        {
            float f = (float)(currCount) / _allTime;
            if (f < 0)
                f = 0;
            if (refreshCallBack != null)
            {
                refreshCallBack((System.Convert.ToInt32(currCount)));
            }
            if (refreshOtherCallBack != null)
            {
                refreshOtherCallBack(Seat, System.Convert.ToInt32(currCount));
            }
            if(us!=null)
                us.fillAmount = f;
        }
        else
        {
            if (callBack != null)
                callBack();
            root.gameObject.SetActive(false);
        }
	}
    public void SetTime(int currtime, int alltime)
    {
        time = currtime;
        _allTime = alltime;
    }
    /// <summary>
    /// Restarts the clock and uses the same value for both counts, so the fill runs from 1 down to
    /// 0; the two-argument overload leaves startTime alone.
    /// </summary>
    public void SetTime(int currtime)
    {
        startTime = Time.realtimeSinceStartup;
        SetTime(currtime,currtime);
    }
    public int UseTime
    {
        get
        {
            return Mathf.RoundToInt(currCount-1);
        }
    }
    public int Seat
    {
        get
        {
            return _seat;
        }
        set
        {
            _seat = value;
        }
    }
    void OnEnable()
    {
        startTime = Time.realtimeSinceStartup;
        us = this.gameObject.GetComponent<UISprite>();
        if (us != null)
        {
            us.fillAmount = 1f;
        }
    }
}
