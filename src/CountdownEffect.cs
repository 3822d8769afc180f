/*
 * Shows a per-second countdown on three NGUI sprites, then hides the parent object and invokes
 * finish when it reaches zero. Each enable restarts the count from start, and each disable stops
 * it.
 */
using UnityEngine;
using System.Collections;

public class CountdownEffect : MonoBehaviour 
{
	public UISprite effectsprite;
	public UISprite baiSprite;	
	public int start =10;
	public string str = "b";
	public System.Action finish;
	// Use this for initialization
	void Start () 
	{

	}
	private void OnEnable()
	{
		effectsprite.gameObject.SetActive(true);
		baiSprite.gameObject.SetActive(true);
		// Started by name so that StopCoroutine("Waitfor") in OnDisable can stop it, since the
		// string form only stops coroutines started this way.
		StartCoroutine("Waitfor",start);
	}

	private void OnDisable()
	{
		StopCoroutine("Waitfor");
	}

	// Update is called once per frame
	void Update () 
	{
	}

    //动画渐消
    IEnumerator Waitfor(int time)
    {
        while (time > 0)
        {	
			// The tip sound plays only on the last five ticks; for example, start 10 plays it at
			// 5, 4, 3, 2 and 1.
			if (time <= 5)
			{
				BririBex.ZalvaFenSoundPlay.Instance.PlayGameEffectSound (BririBex.ZalvaFenSoundPlay.EffectType.TimerTip);
			} 
            GetComponent<UISprite>().spriteName = time.ToString();
            effectsprite.spriteName = time.ToString();
            baiSprite.spriteName = time.ToString() + str;
            TweenAlpha talph = effectsprite.gameObject.GetComponent<TweenAlpha>();
            TweenAlpha bai = baiSprite.gameObject.GetComponent<TweenAlpha>();
            if (bai != null)
            {
                bai.ResetToBeginning();
                bai.enabled = true;
            }
            if (talph != null)
            {
                talph.ResetToBeginning();
                talph.enabled = true;
            }
            TweenScale ts = effectsprite.gameObject.GetComponent<TweenScale>();
            if (ts != null)
            {
                ts.ResetToBeginning();
                ts.enabled = true;
            }
            yield return new WaitForSeconds(1f);
            time--;
        }
        // When start is zero or below, the loop is skipped and the parent hides at once; finish is
        // called after the hide.
        transform.parent.gameObject.SetActive(false);
        if (finish!= null)
        {
            finish();
        }
    }
}
