/*
 * Relays animation events to assignable callbacks for a card turn's midpoint and end.
 */
using System;
using UnityEngine;

public class RALREVANLuckyCardOnAnimCallBack : MonoBehaviour
{
	public Action onTurnFinishCallBack;

	public Action onTurnHalfCallBack;

	private void onTurnHalf()
	{
		try
		{
			this.onTurnHalfCallBack();
		}
		catch
		{
		}
	}

	private void onTurnFinish()
	{
		if (this.onTurnFinishCallBack != null)
		{
			this.onTurnFinishCallBack();
			// Clearing it after the call means the finish callback runs only once.
			this.onTurnFinishCallBack = null;
		}
	}
}
