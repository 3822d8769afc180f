/*
 * Resends saved recharge orders to the support server one at a time, waiting 40 seconds before
 * every attempt. UpdateDelayOrder loads PlayerPrefs entries into a queue, and DealDelayCzOders
 * sends the queue head. OnDealDelayCzOrder, the server callback, retries, drops or advances that
 * head, then restarts the coroutine.
 */
using System;
using System.Collections;
using UnityEngine;
using System.Collections.Generic;
using ElteNo.CBase;
using ElteNo.GameHall;
using BririBex;


/// <summary>
/// 充值自动充值补发
/// </summary>
public class DelayOrderManage : MonoBehaviour
{
    private RALREVANStorePController sproxy = null;
    private RALREVANPlayerPController playerProxy = null;

    private Queue<RALREVANCzDelayOrder> delayOrderQuene = new Queue<RALREVANCzDelayOrder>();

	private static DelayOrderManage _singleton = null;

	public static DelayOrderManage instance{
		get{ return _singleton;}
	}

    private RALREVANCzDelayOrder _curDelayOrder = null;

    /// <summary>
    /// Counts the sends made for the head order; it resets to zero on success or when the order is
    /// dropped.
    /// </summary>
    private int dealIndex = 0;

	void Awake()
	{
		_singleton = this;
        sproxy = BririBex.GameFacade.Instance.RetrieveProxy ("StoreProxy") as RALREVANStorePController;
        playerProxy = BririBex.GameFacade.Instance.RetrieveProxy("PlayerProxy") as RALREVANPlayerPController;
    }

	// Use this for initialization
	void Start ()
	{
	}
		
	// Update is called once per frame
	void Update ()
	{}

    public void StartDealDelayOrder()
    {
    }

    public void StopDealDelayOrder()
    {
        StopCoroutine("DealDelayCzOders");
    }

    private void UpdateDelayOrder()
    {
        //新充值
        int lastCztIndex = -1;
        if (UnityEngine.PlayerPrefs.HasKey("czOrderIndex"))//预存订单个数
        {
            // czOrderIndex holds the highest saved index as a string; for example, "2" makes the
            // loop read czOrder0 through czOrder2, and indexes with no key are skipped.
            lastCztIndex = int.Parse(UnityEngine.PlayerPrefs.GetString("czOrderIndex", "-"));
        }

        bool isdelayOrderQueneHandle = false;

        if (lastCztIndex >= 0)
        {
            for (int i = 0; i < lastCztIndex + 1; i++)
            {
                if (UnityEngine.PlayerPrefs.HasKey("czOrder" + i))
                {
                    // Each entry must hold at least three comma-separated fields (orderId, money,
                    // userid) for the indexing below.
                    var arrStr = UnityEngine.PlayerPrefs.GetString("czOrder" + i, "-").Split(',');
                    string orderId = arrStr[0];
                    string money = arrStr[1];
                    string userid = arrStr[2];
					// An order is skipped when any queued order's Order equals this entry's
					// userid field.
					if(delayOrderQuene.Count>0)
					{
						RALREVANCzDelayOrder[] tempODs = delayOrderQuene.ToArray ();
						for (int j = 0; j < tempODs.Length; j++) 
						{
							if(tempODs[j].Order == userid)
							{
								isdelayOrderQueneHandle = true;
							}
						}
					}

					if(isdelayOrderQueneHandle)  //充值队列中存在该订单时，不重复添加该订单
					{
						isdelayOrderQueneHandle = false;
						continue;
					}

                    var oneDyOrder = new RALREVANCzDelayOrder(i,orderId, money, userid); //额外订单
                    delayOrderQuene.Enqueue(oneDyOrder);
                }
            }
        }

        if (delayOrderQuene.Count > 0)
        {
            StartCoroutine("DealDelayCzOders");
        }
    }

    public void OnDealDelayCzOrder(char result,string msg)
    {
        // On success the attempt count resets, a role-info refresh is requested, the finished head
        // is dequeued and the next order is scheduled if one remains. Any result other than '1' or
        // '0' changes nothing and schedules no further attempt.
        if (result == '1')
        {
            dealIndex = 0;
            BririBex.GameFacade.Instance.SendNotification("update role info");

            if (_curDelayOrder != null && delayOrderQuene.Count > 0)
            {
                delayOrderQuene.Dequeue();
            }
            if (delayOrderQuene.Count > 0)
            {
                StartCoroutine("DealDelayCzOders");
            }
        }
        else if(result == '0')
        {
            // dealIndex rises after each send, so a failing order is resent until it has been sent
            // five times, and the fifth failure drops it and moves on.
            if (dealIndex < 5)
            {
                StartCoroutine("DealDelayCzOders");
            }
            else
            {
                dealIndex = 0;
                if (_curDelayOrder != null)
                {
                    if (delayOrderQuene.Count > 0)
                    {
                        delayOrderQuene.Dequeue();
                    }
                    _curDelayOrder = null;
                }
                if (delayOrderQuene.Count > 0)
                {
                    StartCoroutine("DealDelayCzOders");
                }
            }
        }
    }

    /// <summary>
    /// 多个额外订单补发（策划力求该过程对玩家透明，请不要在补单过程中弹框提示developer）
    /// </summary>
    IEnumerator DealDelayCzOders()
    {	
        // Every attempt, first or retry, waits 40 seconds before sending.
        yield return new WaitForSeconds(40);


        if (delayOrderQuene != null && delayOrderQuene.Count > 0)
        {
            var dela = delayOrderQuene.Peek();
            _curDelayOrder = dela;
            // Only orders of the logged-in player with a non-empty order id are sent. Otherwise no
            // request goes out, so no callback arrives to restart the coroutine and the head stays
            // queued.
            if (playerProxy.MyInfo.UserID == dela.Userid)
            {
                if (dela.Order != string.Empty)
                {
                    List<string> parames = new List<string>();
                    parames.Add(dela.Channel);
                    parames.Add("0");
                    parames.Add(RALREVANEntry.instance.getCzgameid);
                    parames.Add(dela.Order);

                    SupportConnect.SendToSupportServer((DataCommand)CZConstant.BuJiaoYan, parames, new SupportConnCallBack(OnDealDelayCzOrder), true);

                    dealIndex++;
                }
            }
        }
    }
    
}
