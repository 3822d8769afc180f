/*
 * Each time the component is enabled, it asks the support server for table alert data if a user id
 * is set, with GetInitDataCallBack as the reply handler.
 */
using System.Collections.Generic;
using UnityEngine;
using ElteNo.CBase;
using ElteNo.GameHall;

public class UserInfoSetting : MonoBehaviour
{
    void Awake()
    {
       
    }

    void Start()
    {
       
    }

    void OnEnable()
    {
        StartGetInitData();
    }

    void OnDisable()
    {
       
    }

    void Update()
    {
      
    }

    public void StartGetInitData()
    {
        // No request is sent while the user id is null.
        if (ElteNo.GameHall.GameSdkConfig.my_userid != null)
        {
            SupportConnect.SendToSupportServer(DataCommand.GETTABLEATTRALERT, (List<string>)null, new SupportConnCallBack(GetInitDataCallBack));
        }
    }

    public void GetInitDataCallBack(char re_result, string msg)
    {
        
    }
}
