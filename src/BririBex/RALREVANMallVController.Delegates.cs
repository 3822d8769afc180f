/*
 * Declares the delegate types nested in the partial mall view controller: no-argument button
 * callbacks, callbacks carrying string identifiers or form fields, and callbacks carrying a byte
 * array. The file has no fields or logic, so it only fixes the parameter lists that handlers and
 * invokers of these types must match.
 */
using System.IO.Compression;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;

using UnityEngine;

using BririBex;

namespace BririBex
{
    public partial class RALREVANMallVController : RALREVANViewBase
    {
        public delegate void DeleteAddressBtnEvent(string id);
        public delegate void SelectAddressEvent(string id);
        public delegate void SelectMallItemBtnEvent(string name);
        public delegate void SetCategorySelectedBtnEvent(string name);
        public delegate void SetSortingSelectedBtnEvent(string name);
        /// <summary>
        /// All three values, including the count in num, are passed as strings, so any parsing is
        /// up to the handler.
        /// </summary>
        public delegate void FlickingSubmitEvent(string SupermarketID, string PrizeID, string num);
        public delegate void SelectOrdersEvent(string id);
        public delegate void GenerateOrdersEvent();
        public delegate void SelectPXToDouEvent(GameObject go);
        public delegate void Send_Get_Address_ListEvent();
        /// <summary>
        /// The category, sorting and page index all arrive as strings, in that order.
        /// </summary>
        public delegate void Send_MainPage_RequestEvent(string category, string sorting, string index);
        public delegate void OrderSubimtEvent();
        public delegate void PaySubimtEvent();
        /// <summary>
        /// This has the same parameter list as the modify-address delegate below, but C# does not
        /// convert between different delegate types, so each event needs its own instance even when
        /// one method handles both.
        /// </summary>
        public delegate void SendNewAddress_SubmitEvent(string id, string p, string city, string area, string street, string name, string phone);
        public delegate void SendModifyAddress_SubmitEvent(string id, string p, string city, string area, string street, string name, string phone);
        public delegate void PhoneSubimtEvent();
        public delegate void QQSubimtEvent();
        public delegate void BtnEvent();
        public delegate void ScanningEvent();
        public delegate void ShowNewAddressBtnEvent();
        /// <summary>
        /// The bool tells the handler whether the panel closed after success.
        /// </summary>
        public delegate void ClosePanel(bool success);
        /// <summary>
        /// These share callbacks, and the two below, hand over the raw byte array as it is, with no
        /// format stated here.
        /// </summary>
        public delegate void ShareSavePictureBtn(byte[] bb);
        public delegate void SharePasteQQBtn(byte[] bb);
        public delegate void ShareSavePhotoBtn(byte[] bb);
        public delegate void Second_SubmitEvent();
        public delegate void ShareFriendsEvent(byte[] bb);
        public delegate void ShareCircleEvent(byte[] bb);
    }
}
