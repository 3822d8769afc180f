/*
 * Keeps a shadow object on its ball each frame by forcing the ball's local z to 0 and copying its
 * local position. Once the ball drops below local y -2000, both are destroyed, and if the ball is
 * already gone the shadow removes itself.
 */
using System;
using UnityEngine;

public class RollingBallShadow : MonoBehaviour
{
	public GameObject ballItem;
	private Transform trans;

	private void Start()
	{
		this.trans = base.gameObject.transform;
	}

	private void Update()
	{
		if (this.ballItem)
		{
			this.ballItem.transform.localPosition = new Vector3(this.ballItem.transform.localPosition.x, this.ballItem.transform.localPosition.y, 0f);
			this.trans.localPosition = this.ballItem.transform.localPosition;
			if (this.trans.localPosition.y < -2000f)
			{
				UnityEngine.Object.Destroy(this.ballItem);
				UnityEngine.Object.Destroy(base.gameObject);
			}
		}
		else
		{
			UnityEngine.Object.Destroy(base.gameObject);
		}
	}

	public static RollingBallShadow Get(GameObject go)
	{
		RollingBallShadow rollingBallShadow = go.GetComponent<RollingBallShadow>();
		if (rollingBallShadow == null)
		{
			rollingBallShadow = go.AddComponent<RollingBallShadow>();
		}
		return rollingBallShadow;
	}
}
