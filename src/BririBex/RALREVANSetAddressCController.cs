/*
 * Sends the address picked in the address proxy to the support server and, on success, stores a
 * display form of it as the player's home location. Execute builds a list of four values and a
 * display name from the province, city and area selections. The display text is kept in msg for
 * CallBack, which runs when the server answers.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using PureMVC.Interfaces;
using PureMVC.Patterns;
using PureMVC;
using ElteNo.CBase;
using ElteNo.GameHall;
using Ionic.Zlib;

namespace BririBex
{
    public class RALREVANSetAddressCController : SimpleCommand
    {
        /// <summary>
        /// Display text from DealString, computed in Execute and read by CallBack once the server
        /// succeeds.
        /// </summary>
        private string msg = string.Empty;
        private string name = string.Empty;

        public override void Execute(INotification notification)
        {
            RALREVANAddressPController addressProxy = (RALREVANAddressPController)GameFacade.Instance.RetrieveProxy("AddressProxy");
            List<string> list = new List<string>();
            RALREVANAddressInfo curCity = null;
            // Area and city are both chosen and differ: the request carries province key, city
            // key, the trimmed ID of the city and a name made of province, city and area.
            if (!string.IsNullOrEmpty(addressProxy.CurArea) && !string.IsNullOrEmpty(addressProxy.CurCity) && !addressProxy.CurArea.Equals(addressProxy.CurCity))
            {
                curCity = addressProxy.Citys[addressProxy.CurCity];
                RALREVANAddressInfo curProv2 = addressProxy.Provinces[addressProxy.CurProvince];
                RALREVANAddressInfo curCity2 = addressProxy.Citys[addressProxy.CurCity];
                RALREVANAddressInfo curArea = addressProxy.Area[addressProxy.CurArea];
                list.Add(addressProxy.CurProvince);
                list.Add(addressProxy.CurCity);
                list.Add(curCity.ID.Trim());
                // The city part is left out when the province's short name is non-empty and equals
                // the city's. Example: province and city short names both X with area name Y give
                // XY; if the city short name were Z, with city name C, the name would be XCY.
                if (curProv2.SmallName != string.Empty && curProv2.SmallName.Equals(curCity2.SmallName))
                {
                    name = curProv2.SmallName + curArea.Name;
                }
                else
                {
                    name = curProv2.SmallName + curCity2.Name + curArea.Name;
                }
                list.Add(name);
            }
            else if (!string.IsNullOrEmpty(addressProxy.CurArea) && !string.IsNullOrEmpty(addressProxy.CurCity) && addressProxy.CurArea.Equals(addressProxy.CurCity))
            {
                curCity = addressProxy.Citys[addressProxy.CurCity];
                RALREVANAddressInfo curProv3 = addressProxy.Provinces[addressProxy.CurProvince];
                RALREVANAddressInfo curCity3 = addressProxy.Citys[addressProxy.CurCity];
                list.Add(addressProxy.CurProvince);
                list.Add(addressProxy.CurCity);
                list.Add(curCity.ID.Trim());
                name = curProv3.SmallName + curCity3.Name;
                list.Add(name);
            }
            else
            {
                // Without both a city and an area, the province record takes the city's place and
                // the name is the province's full name.
                curCity = addressProxy.Provinces[addressProxy.CurProvince];
                list.Add(addressProxy.CurProvince);
                if (!string.IsNullOrEmpty(addressProxy.CurCity))
                {
                    list.Add(addressProxy.CurCity);
                }
                else
                {
                    // Missing selections are sent as "0", so the list always holds four entries.
                    list.Add("0");
                }
                if (!string.IsNullOrEmpty(addressProxy.CurArea))
                {
                    list.Add(addressProxy.CurProvince);
                }
                else
                {
                    list.Add("0");
                }
                name = addressProxy.Provinces[addressProxy.CurProvince].Name;
                list.Add(name);
            }
            msg = RALREVANAddressPController.DealString(name);
            SSWYUIMask.Instance.Lock("set address", MaskDepthEnum.LockDepth);
            SSWYUILoading.Instance.Show("set address");
            // The mask and loading indicator opened under this key stay up until CallBack releases
            // them.
            SupportConnect.SendToSupportServer(DataCommand.SETADDR, list, CallBack);
        }

        private void CallBack(char ch, string str)
        {
            SSWYUIMask.Instance.UnLock("set address");
            SSWYUILoading.Instance.Hide("set address");
            // Only '1' counts as success; the player's home location is changed only here, and the
            // role info view is refreshed to show it.
            if (ch.Equals('1'))
            {
                var proxyP = (RALREVANPlayerPController)Facade.RetrieveProxy("PlayerProxy");
                RALREVANPlayer info = proxyP.MyInfo;
                info.HailFrom = msg;
                this.SendNotification("UserInfoMediatorupdate role info");
                this.SendNotification("AlertMediatorshow_message_public", new RALREVANAlertInfo(RALREVANTextManager.Instance.GetByID("260008"), "修改所在地成功"));
                this.SendNotification("SetAddressMediatorhide");
            }
            else
            {
                this.SendNotification("SetAddressMediatorhide");
                // On failure the server's text is shown as the alert message.
                this.SendNotification("AlertMediatorshow_message_public", new RALREVANAlertInfo(RALREVANTextManager.Instance.GetByID("260008"), str));
            }
        }
    }
}
