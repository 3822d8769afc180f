/*
 * Shows the local time as hours and minutes on a label, refreshed every two seconds.
 */
using System;
using UnityEngine;

public class UITime : MonoBehaviour 
{  
	public UILabel label;

	void Start () 
	{      
		if (label == null)
		{
			label = this.gameObject.GetComponent<UILabel> ();
		}

		InvokeRepeating ("UpdateTime", 0.5f, 2f);
	}

	public void UpdateTime()
	{
		if (label != null)
		{
			label.text = DateTime.Now.ToString("HH:mm");
			label.MarkAsChanged ();
		}
	} 
}
