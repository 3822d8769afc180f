/*
 * Sends a hide notification with false to the luck box mediator whenever this object is disabled.
 */
using UnityEngine;

public class LuckBoxButtonEvent : MonoBehaviour
{
    void Start () 
    {
        
    }
	
	void Update () 
    {
	
	}

    void OnDisable()
    {
        BririBex.GameFacade.Instance.SendNotification("LuckBoxMediatorhideftableluckbox", false);
    }
}
