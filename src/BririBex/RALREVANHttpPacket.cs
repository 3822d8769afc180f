/*
 * Holds one request for the HTTP proxy: the URL, an optional form whose presence makes a queued
 * request go out as a POST, and a callback for the response text.
 */
using UnityEngine;
using System;

namespace BririBex
{
    public class RALREVANHttpPacket
    {
		private string _url = string.Empty;

		public string Url
		{
			get { return _url; }
			set { _url = value; }
		}

        public UnityEngine.WWWForm param;
        /// <summary>
        /// Invoked only after a successful request; errors and timeouts never call it.
        /// </summary>
        public Action<string> callback;
        public RALREVANHttpPacket()
		{ 
		}
        public RALREVANHttpPacket(string url, UnityEngine.WWWForm form, Action<string> cb)
		{
			param = form;
            callback = cb;
            _url = url;
        }

        /// <summary>
        /// With no form, param stays null, so use this constructor with GetCall.
        /// </summary>
        public RALREVANHttpPacket(string url, Action<string> cb)
        {
            callback = cb;
            _url = url;
        }
    }
}
