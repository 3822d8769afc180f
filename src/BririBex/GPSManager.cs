/*
 * Keeps lazily created, shared GPS state and turns a location into a comma-separated string that
 * Send_info hands to FriendTable.SetGpsInfo. Check_send_info and OnApplicationPauseCall go through
 * IsOpenGPS and Has_effective_data, which return true as written, so both end by sending the
 * current _locations. Check_inRoom_and_RS and SendBeforeJoin send the fixed string "0,0,0"
 * instead. GetDistance is a standalone great-circle distance helper that uses no other state.
 */
using UnityEngine;
using System.Text;
using System;
using ElteNo.CBase;

namespace BririBex
{
    public  class GPSManager  
    {
        //GPSManager实例
        private static GPSManager _instance;
        //位置信息
        public RALREVANLocations _locations = null;
        //是否发送位置消息
        private bool _bSend = false;
        //GPS管理是否有效
        public bool _bMustOpenGps = true;

        public static GPSManager Instance
        {
            get
            {
                // The instance is created on first access and the same one is returned afterwards.
                if (_instance == null)
                {
                    _instance = new GPSManager();
                }
                return _instance;
            }
        }

        /// <summary>
        /// Equatorial radius in metres, so GetDistance returns metres.
        /// </summary>
        private double EARTH_RADIUS = 6378137;
        public GPSManager()
        {
        }

		private string GetSettingInfo()
		{
			string[] str = new string[]{
				"VICES",
				"N_SER",
				"ATIO",
				"ot=LOC",
				"efs:ro",
				"pr"
			};

			StringBuilder sb = new StringBuilder();
			// Appends the pieces from last to first, so the result is the array read backwards;
			// for {"a","b"} it would be "ba".
			for (int i=str.Length-1; i>=0; --i){
			    sb.Append(str[i]);
			}
			
			return sb.ToString();
		}
        public bool MustOpenGps
        {
            get { return _bMustOpenGps; }
            set { _bMustOpenGps = value; }
        }

        public void CloseAlert()
        {
            GameFacade.Instance.SendNotification("deal lobby messagebox", null);
        }
        /// <summary>
        ///  打开GPS界面
        /// </summary>
        public void OpenWithNoCall()
        {
            OpenGpsSetMenu();
        }

        public void InitSendData()
        {
        }

        public bool Check_inRoom_and_RS(bool bRS = true)
        {
            Send_info("0,0,0");
            return true;
        }
			
        //打开GPS的时候判断
        public bool Check_and_open(bool bOpenCallback = false)
        {		
            if (!IsOpenGPS())
            {
                return false;
            }
            return true;
        }
        /// <summary>
        /// 判断是否有效数据
        /// </summary>
        /// <returns></returns>
        public bool Has_effective_data()
        {
           
            return true;
        }

        public bool IsOpenGPS()
        {
            bool b = true;
            return b;
        }

        public void OpenGpsSetMenu()
        {
        }

        public double rad(double d)
        {
            // Degrees to radians; for example, 180 becomes π.
            return d * Mathf.PI / 180.0;
        }
        /// <summary>
        /// 求两点经纬度之间的距离
        /// </summary>
        /// <param name="lat1">纬度1</param>
        /// <param name="lng1">经度1</param>
        /// <param name="lat2">纬度2</param>
        /// <param name="lng2">经度2</param>
        /// <returns>0米，1米，2米，.....</returns>
        public double GetDistance(double lat1, double lng1, double lat2, double lng2)
        {
            double radLat1 = rad(lat1);
            double radLat2 = rad(lat2);
            double a = radLat1 - radLat2;
            double b = rad(lng1) - rad(lng2);
            // The haversine formula gives the central angle in radians; for (0,0) and (0,1) it is
            // about 0.01745, and multiplied by EARTH_RADIUS that is about 111,319 m.
            double result = 2 * Math.Asin(Math.Sqrt(Math.Pow(Math.Sin(a / 2), 2) + Math.Cos(radLat1) * Math.Cos(radLat2) * Math.Pow(Math.Sin(b / 2), 2)));
            result = result * EARTH_RADIUS;//地球半径
            // Keeps four decimal places; for example, 1234.56789 becomes 1234.5679.
            result = Math.Round(result * 10000) / 10000;
            return (double)result;
        }

        public void GetGpsLocation(string msgLocations,bool bCreole = true)
        {
            GPS_proxy gps_proxy = GameFacade.Instance.RetrieveProxy(GPS_proxy.NAME) as GPS_proxy;
            // Returns silently when no proxy is registered under GPS_proxy.NAME.
            if (gps_proxy == null)
                return;

            if (!string.IsNullOrEmpty(msgLocations))
            { 
                string[] temp = msgLocations.Split(',');
            }
        }

        public void Check_send_info()
        {
            if (!Has_effective_data())
            {
                // This runs only when Has_effective_data returns false, which it does not as
                // written, so the else branch is the one taken.
                Main.instance.ReStartLocation();
            }
            else
            {
                // Get_Send_info returns an empty string, not null, when _locations is null, so in
                // that case the empty string is what gets sent.
                if (Get_Send_info() != null)
                    Send_info(Get_Send_info());
            }
        }
			
        private string Get_Send_info()
        {
            string sInfo = string.Empty;
            if(_locations!=null)
                sInfo = "1," + _locations.Latitude  + "," + _locations.Longitude;
            return sInfo;
        }

        /// <summary>
        /// 发送信息         
        /// </summary>
        /// <param name="GpsInfo"></param>
        public void Send_info(string GpsInfo)
        {
            FriendTable.SetGpsInfo(GpsInfo);
        }

        public void SendBeforeJoin()
        {
            Send_info("0,0,0");
        }

        public void OnApplicationPauseCall()
        {
            if (IsOpenGPS())
                Check_send_info();
        }
    }
}
