using UnityEngine;
using System;

namespace BririBex
{
    public class RALREVANHttpPacket
    {
		private string _urlVriSuf = string.Empty;

		public string UrlVriSuf
		{
			get { return _urlVriSuf; }
			set { _urlVriSuf = value; }
		}

        public UnityEngine.WWWForm paramVriSuf;
        public Action<string> callback;
        public RALREVANHttpPacket()
		{ 
		}
        /// <summary>
        /// Use this constructor with PostCall; the form becomes the POST body.
        /// </summary>
        public RALREVANHttpPacket(string url, UnityEngine.WWWForm form, Action<string> cb)
		{
			paramVriSuf = form;
            callback = cb;
            _urlVriSuf = url;
        }

        /// <summary>
        /// With no form, paramVriSuf stays null, so use this constructor with GetCall.
        /// </summary>
        public RALREVANHttpPacket(string url, Action<string> cb)
        {
            callback = cb;
            _urlVriSuf = url;
        }
    }
}
