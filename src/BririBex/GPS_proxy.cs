/*
 * PureMVC proxy, registered under NAME, that holds the GPS settings parsed by InitData from one
 * text entry and forwards GPS UI requests as notifications. Until InitData finishes, the getters
 * return 0, 100 and false, and GetLoad stays false.
 */
using UnityEngine;
using System;
using PureMVC.Patterns;

namespace BririBex
{
    public class GPS_proxy : Proxy
    {
        /// <summary>
        /// GPSManager looks this proxy up with this key through RetrieveProxy; the new modifier
        /// hides the base class's NAME.
        /// </summary>
        public new const string NAME = "GPS_proxy";
        //精度
        float _fshorizontalAccuracy = 0;
        bool _bGPS_check = false;
        float _fsafe_distance = 100f;
        //是否准备加载完毕
        bool _bLoad = false;

        public GPS_proxy() : base(GPS_proxy.NAME)
        {
        }

        public void InitData()
        {
            _bLoad = false;
            string sData = RALREVANTextManager.Instance.GetByID("260041");//5,100
            // The entry needs at least three comma-separated fields: accuracy, safe distance, and
            // a flag for which only "1" means true. With fewer fields, temp[2] throws and _bLoad
            // stays false.
            string[] temp = sData.Split(',');
            _fshorizontalAccuracy = Convert.ToSingle(temp[0]);
            _fsafe_distance = Convert.ToSingle(temp[1]);
            _bGPS_check = temp[2] == "1" ? true : false;
            _bLoad = true; 
        }

        public float Accuracy
        {
            get { return _fshorizontalAccuracy; }
        }

        public bool GetLoad
        {
            get { return _bLoad; }
        }

        public bool Check
        {
            get { return _bGPS_check; }
        }

        public float safe_distance
        {
            get { return _fsafe_distance; }
        }

        //调用出现提示框
        public void ShowWarning()
        {
            SendNotification("GPSMediatorshow");
        }

        public void SetParent(GameObject Obj,string sInfo)
        {
            // Obj goes as the notification body and sInfo as its type.
            SendNotification("GPSMediatorset_parnet", Obj,sInfo);
        }

        public void Check_Gps_config()
        {
            SendNotification("GPSMediatorcheck_config");
        }
    }
}
