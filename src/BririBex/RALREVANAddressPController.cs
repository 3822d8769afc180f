/*
 * Loads a three-level province, city and area hierarchy from XML and builds a display address from
 * the current selection. It also stores a comma-separated GPS report and truncates strings by
 * display width. InitData must run before GetCitys, and GetCitys before GetAreas, because each
 * level is read from an XML element kept by the level above. GetCitys and GetAreas reuse one
 * shared dictionary each, which they clear and refill on every call. The Address property reads
 * whichever entries those dictionaries hold at that moment.
 */
using System;
using System.Collections.Generic;
using System.Xml.Linq;
using ElteNo.CBase;
using LitJson;
using PureMVC.Interfaces;
using PureMVC.Patterns;
using TordaTia;
using UnityEngine;
using Object = UnityEngine.Object;
using System.Text.RegularExpressions;
using System.Text;
using System.Linq;
using System.Reflection;
namespace BririBex
{
    /// <summary>
    /// One node of the address hierarchy: its code, full name, short name and the XML element that
    /// holds its child nodes.
    /// </summary>
    public class RALREVANAddressInfo
    {
        private string _id;
        private string _name;
        private string _smallName;
        private XElement _element;

        public RALREVANAddressInfo()
        {
            _id = string.Empty;
            _name = string.Empty;
            _smallName = string.Empty;
        }

        /// <summary>
        /// The fields are set to empty strings and then overwritten by the arguments. A null
        /// argument therefore stays null.
        /// </summary>
        public RALREVANAddressInfo(string id, string name, string smallName, XElement element)
        {
            _id = string.Empty;
            _name = string.Empty;
            _smallName = string.Empty;
            _id = id;
            _name = name;
            _smallName = smallName;
            _element = element;
        }

        public string ID
        {
            get
            {
                return _id;
            }
            set
            {
                _id = value;
            }
        }

        public string Name
        {
            get
            {
                return _name;
            }
            set
            {
                _name = value;
            }
        }

        public string SmallName
        {
            get
            {
                return _smallName;
            }
            set
            {
                _smallName = value;
            }
        }

        public XElement XML
        {
            get
            {
                return _element;
            }
            set
            {
                _element = value;
            }
        }
    }

    /// <summary>
    /// PureMVC proxy registered under the name "AddressProxy", the same value as NAME. CurProvince,
    /// CurCity and CurArea hold dictionary keys (area codes), not names.
    /// </summary>
    public class RALREVANAddressPController : Proxy
    {
        public const string NAME = "AddressProxy";
        private Dictionary<string, RALREVANAddressInfo> _provinces;
        private Dictionary<string, RALREVANAddressInfo> _citys;
        private Dictionary<string, RALREVANAddressInfo> _areas;
        public string CurProvince;
        public string CurCity;
        public string CurArea;
        public RALREVANLocations locations;

        public RALREVANAddressPController()
            : base("AddressProxy")
        {
            CurProvince = string.Empty;
            CurCity = string.Empty;
            CurArea = string.Empty;
            _provinces = new Dictionary<string, RALREVANAddressInfo>();
            _citys = new Dictionary<string, RALREVANAddressInfo>();
            _areas = new Dictionary<string, RALREVANAddressInfo>();
        }

        public Dictionary<string, RALREVANAddressInfo> Provinces
        {
            get
            {
                return _provinces;
            }
        }

        public Dictionary<string, RALREVANAddressInfo> Citys
        {
            get
            {
                return _citys;
            }
        }

        public Dictionary<string, RALREVANAddressInfo> Area
        {
            get
            {
                return _areas;
            }
        }

        /// <summary>
        /// Only the provinces dictionary is cleared here, so any cities and areas loaded earlier
        /// remain. The first child node of listCountry is turned back into text and parsed again,
        /// and listProvince is read from that result. A missing element causes a
        /// NullReferenceException. A repeated pAreaCode makes Dictionary.Add throw.
        /// </summary>
        public void InitData(string str)
        {
            _provinces.Clear();
            var myProvData = XElement.Parse(str);
            var myProvList = XElement.Parse(myProvData.Element("listCountry").FirstNode.ToString()).Element("listProvince");
            foreach (var target in myProvList.Descendants("Province").Select<XElement, XElement>(target => target))
            {
                var strID = target.Element("pAreaCode").Value;
                var strName = target.Element("pName").Value;
                // Unlike cities and areas, an empty province short name is kept as it is. Address
                // uses this short name.
                var smallName = target.Element("pSmallName").Value;
                var addressInfo = new RALREVANAddressInfo(strID, strName, smallName, target);
                _provinces.Add(strID, addressInfo);
            }
        }

        /// <summary>
        /// The id must be a province key loaded by InitData, or the indexer throws
        /// KeyNotFoundException. The areas dictionary is not cleared, so it can still hold areas of
        /// a city from another province.
        /// </summary>
        public Dictionary<string, RALREVANAddressInfo> GetCitys(string id)
        {
            _citys.Clear();
            var element = _provinces[id].XML;
            // Descendants searches at any depth under the province element, so nested City
            // elements are collected too.
            foreach (var target in element.Descendants("City").Select<XElement, XElement>(target => target))
            {
                var strID = target.Element("cAreaCode").Value;
                var strName = target.Element("cName").Value;
                var smallName = target.Element("cSmallName").Value;
                if (string.IsNullOrEmpty(smallName))
                {
                    smallName = strName;
                }
                var addressInfo = new RALREVANAddressInfo(strID, strName, smallName, target);
                _citys.Add(strID, addressInfo);
            }
            return _citys;
        }

        /// <summary>
        /// The id must be a key in the currently loaded cities, so GetCitys must have run for the
        /// matching province first.
        /// </summary>
        public Dictionary<string, RALREVANAddressInfo> GetAreas(string id)
        {
            _areas.Clear();
            var element = _citys[id].XML;
            foreach (var target in element.Descendants("Area").Select<XElement, XElement>(target => target))
            {
                var strID = target.Element("aAreaCode").Value;
                var strName = target.Element("aName").Value;
                var smallName = target.Element("aSmallName").Value;
                if (string.IsNullOrEmpty(smallName))
                {
                    smallName = strName;
                }
                var addressInfo = new RALREVANAddressInfo(strID, strName, smallName, target);
                _areas.Add(strID, addressInfo);
            }
            return _areas;
        }

        /// <summary>
        /// Each part is added only when its key is non-empty and present in the loaded dictionary.
        /// The province contributes its short name, and the city and area contribute their full
        /// names, each after a space. When the province is absent but a city is found, the result
        /// starts with a space, for example " CityName".
        /// </summary>
        public string Address
        {
            get
            {
                var adress = string.Empty;
                RALREVANAddressInfo province = null;
                if (!string.IsNullOrEmpty(CurProvince) && _provinces.ContainsKey(CurProvince))
                {
                    province = _provinces[CurProvince];
                }
                if (province != null)
                {
                    adress += province.SmallName;
                }
                RALREVANAddressInfo city = null;
                if (!string.IsNullOrEmpty(CurCity) && _citys.ContainsKey(CurCity))
                {
                    city = _citys[CurCity];
                }
                if (city != null)
                {
                    adress = adress + " " + city.Name;
                }
                RALREVANAddressInfo area = null;
                if (!string.IsNullOrEmpty(CurArea) && _areas.ContainsKey(CurArea))
                {
                    area = _areas[CurArea];
                }
                if (area != null)
                {
                    adress = adress + " " + area.Name;
                }
                return adress;
            }
        }

        /// <summary>
        /// Only the selection keys are cleared here. The loaded dictionaries keep their contents.
        /// </summary>
        public void ReSetData()
        {
            CurCity = string.Empty;
            CurArea = string.Empty;
            CurProvince = string.Empty;
        }

        /// <summary>
        /// The message must have at least nine comma-separated fields, or the indexing throws
        /// IndexOutOfRangeException. An empty or null message is ignored.
        /// </summary>
        public void GetGpsLocation(string msgLocations)
        {
            if (!string.IsNullOrEmpty(msgLocations))
            {
                var msgLocation = msgLocations.Split(',');
                locations = new RALREVANLocations(msgLocation[0], msgLocation[1], msgLocation[2], msgLocation[3], msgLocation[4], msgLocation[5], msgLocation[6], msgLocation[7], msgLocation[8]);
                // Latitude, longitude, province, city and district are written into the first five
                // slots of the array from MyTableInfo.user_position, and slot five is blanked. The
                // position is then saved and the lobby is notified.
                var strArray = MyTableInfo.user_position;
                strArray[0] = locations.Latitude;
                strArray[1] = locations.Longitude;
                strArray[2] = locations.Province;
                strArray[3] = locations.City;
                strArray[4] = locations.District;
                strArray[5] = string.Empty;
                SupportClient.SaveUserPosition();
                UpdateAddressInlobby();
            }
        }

        private void UpdateAddressInlobby()
        {
            SendNotification("LobbyMediatorshowaddress");
        }

        /// <summary>
        /// The string is truncated to a width of 16 units, where a character that is one byte in
        /// UTF-8 counts 1 and any other counts 2, and "..." is appended.
        /// </summary>
        public static string DealString(string msg)
        {
            var s = msg;
            // In this replacement every non-ASCII character becomes "aa". The result is used only
            // to measure length for the check below.
            var str2 = Regex.Replace(s, "[^-x00-xff ~!@#$%&*()_+|\\={};:'\"/?.,<>]", "aa");
            // Example: ten CJK characters give str2 a length of 20 and s a length of 10, so the
            // check passes. In the loop num goes 2, 4 and so on, reaching 18 at index 8, so the
            // first eight characters plus "..." are returned.
            if (str2.Length > 16 && s.Length > 8)
            {
                var num = 0;
                // Example: when the check passes for a string of ASCII letters, num reaches 17 at
                // index 16, so the first 16 characters are kept.
                for (var index = 0; index < s.Length; ++index)
                {
                    var bytes = Encoding.UTF8.GetBytes(s.Substring(index, 1));
                    if (bytes.Length == 1)
                    {
                        ++num;
                    }
                    else
                    {
                        num += 2;
                    }
                    if (num > 16)
                    {
                        s = s.Substring(0, index) + "...";
                        break;
                    }
                }
            }
            return s;
        }
    }

    /// <summary>
    /// Holds a code, full name, short name and XML element, laid out the same way as
    /// RALREVANAddressInfo. Nothing in this document uses it.
    /// </summary>
    public class RALREVANShopLandMarkInfo
    {
        private string _id;
        private string _name;
        private string _smallName;
        private XElement _element;

        public RALREVANShopLandMarkInfo()
        {
            _id = string.Empty;
            _name = string.Empty;
            _smallName = string.Empty;
        }

        /// <summary>
        /// The fields are first set to empty and then replaced by the arguments, so passing null
        /// leaves a field null.
        /// </summary>
        public RALREVANShopLandMarkInfo(string id, string name, string smallName, XElement element)
        {
            _id = string.Empty;
            _name = string.Empty;
            _smallName = string.Empty;
            _id = id;
            _name = name;
            _smallName = smallName;
            _element = element;
        }

        public string ID
        {
            get
            {
                return _id;
            }
            set
            {
                _id = value;
            }
        }

        public string Name
        {
            get
            {
                return _name;
            }
            set
            {
                _name = value;
            }
        }

        public string SmallName
        {
            get
            {
                return _smallName;
            }
            set
            {
                _smallName = value;
            }
        }

        public XElement XML
        {
            get
            {
                return _element;
            }
            set
            {
                _element = value;
            }
        }
    }
}
