/*
 * Counts a UILabel up or down each time the object is enabled, then shows a finish text and
 * reports completion.
 */
using UnityEngine;
using System.Collections;

public class CountLabel : MonoBehaviour {

	public float length;
	public float per;
	public bool increase;

	public string start;
	public string end;
	public string finish;

	public UILabel target;
	public System.Action aFinish;
	public System.Action<GameObject>aoFinish;

	public CountLabel()
	{
		start = string.Empty;
		end = string.Empty;
		finish = string.Empty;
	}

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}

	void OnEnable() {

		if (target != null) {
			target.gameObject.SetActive (true);
			StartCoroutine(WaitForCount ());
		}
	}

	IEnumerator WaitForCount() {

		string value = string.Empty;

		if (increase) {
			float _length = 0;
			// Counts up from 0 in steps of per seconds and stops before length; for example,
			// length 3 and per 1 show 0, 1, 2.
			while (_length < length) {
				value = start + _length.ToString () + end;
				target.text = value;
				yield return new WaitForSeconds (per);
				_length += per;
			}
		} else {
			float _length = length;
			// Counts down while above 0; for example, length 3 and per 1 show 3, 2, 1.
			while (_length > 0) {
				value = start + _length.ToString () + end;
				target.text = value;
				yield return new WaitForSeconds (per);
				_length -= per;
			}
		}
		target.text = finish;

		if (aFinish != null) {
			aFinish ();
		}
		if (aoFinish != null) {
			// Passes the label's parent object, not the label itself.
			aoFinish (target.transform.parent.gameObject);
		}

	}
}
