using UnityEngine;
using System.Collections;

/// <summary>
/// Hides its own object delaytime seconds after each enable.
/// </summary>
public class DelayHideTip : MonoBehaviour
{
	public float delaytime =0;
	// Use this for initialization
	void Start ()
	{
	
	}
	
	// Update is called once per frame
	void Update ()
	{
	}

	void OnEnable()
	{
		StartCoroutine (DelayHide (delaytime));
	}
	
	IEnumerator DelayHide(float time)
	{
		// A zero delay still waits one frame before hiding.
		yield return new WaitForSeconds (time);

		gameObject.SetActive (false);
	}
}
