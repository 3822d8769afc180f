/*
 * On each enable, hides target and shows this object's UISprite if it has one, then after
 * delaytime seconds hides that sprite and sets target active or inactive according to isActive.
 */
using UnityEngine;
using System.Collections;

public class DelayActive : MonoBehaviour {
	public float delaytime =0;
	public bool isActive;
	public GameObject target;
	// Use this for initialization
	void OnEnable () 
	{
		target.SetActive (false);
		if (gameObject.GetComponent<UISprite> () != null)
		{
			gameObject.GetComponent<UISprite> ().enabled = true;
		}
		StartCoroutine (WaitForActive ());
	}


	IEnumerator WaitForActive()
	{	
		yield return new WaitForSeconds (delaytime);

		if (gameObject.GetComponent<UISprite> () != null)
		{
			gameObject.GetComponent<UISprite> ().enabled = false;
		}
		target.SetActive (isActive);
	}
}
