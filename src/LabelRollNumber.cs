/*
 * Animates a UILabel counting from cur - offset to cur over about time seconds, with sStart before
 * the number and sEnd after it. Init computes the rate and the start value and must run before
 * Play. Start calls Init, so fields changed later need another Init. Update advances the value
 * each frame. When it reaches cur, Stop fires finish and the text snaps to the exact target.
 */
using System;
using UnityEngine;

[RequireComponent(typeof(UILabel))]
public class LabelRollNumber : MonoBehaviour
{
    public Action finish;

    private UILabel my;
    public float time;
    public int cur;
    public int offset;      //上下偏移值
    public string sStart = string.Empty;
    public string sEnd = string.Empty;

    private float speed;    //速度 自动计算
    private float now;      //当前数值
    private bool playFinish = false;    //播放完毕
    private bool canPlay = false;      //是否可以播放

    // Use this for initialization
    void Start()
    {
        Init();
    }

    // Update is called once per frame
    void Update()
    {
        if(canPlay)
        {
            now += Time.deltaTime * speed;

            if (speed > 0)
            {
                // Positive speed stops once past cur. The other branch uses <=, so offset 0 gives
                // speed 0 and stops on the first frame.
                if (now > cur && !playFinish)
                {
                    Stop();
                    now = cur;
                }    
            }
            else
            {
                if (now <= cur && !playFinish)
                {
                    Stop();
                    now = cur;
                }    
            }    

            int number = Mathf.RoundToInt(now);
            my.text = sStart + number.ToString() + sEnd;

            if (!canPlay)
            {
                // After Stop, the text shows cur itself rather than the rounded running value.
                my.text = sStart + cur.ToString() + sEnd;
            }
        }
    }
    /// <summary>
    /// 播放
    /// </summary>
    public void Play()
    {
        if(my != null)
        {
            int number = Mathf.RoundToInt(now);
            // This first text has no sStart or sEnd; Update adds them on the next frame.
            my.text = number.ToString();
            this.playFinish = false;
            this.canPlay = true;
        }
    }

    /// <summary>
    /// 停止
    /// </summary>
    void Stop()
    {
        if (finish != null) finish();
        this.canPlay = false;
        this.playFinish = true;
    }

    /// <summary>
    /// 初始化
    /// </summary>
    public void Init()
    {
        my = GetComponent<UILabel>();

        // E.g. offset = 100 and time = 2 give 50 per second starting from cur - 100; a negative
        // offset counts downward.
        speed = offset/time;
        now = cur - offset;
    }
}
