/*
 * Runs HTTP requests one at a time through Unity's WWW class, in coroutines started on
 * Main.instance, and is registered as a PureMVC proxy. PostCall and GetCall start a request at
 * once, or queue it while _curCall shows one is already in flight. Each request coroutine hooks
 * TimeOut onto Main.updateEvent. On success, error or timeout, the shared _curCall is disposed and
 * the next queued packet is started; if the queue is empty, _curCall is cleared so the next call
 * starts directly. A packet's callback gets the response text only on success.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Xml.Linq;
using PureMVC.Patterns;
using Ionic.Zlib;

namespace BririBex
{
    public class RALREVANHttpPController : PureMVC.Patterns.Proxy
    {

        /// <summary>
        /// Packets waiting while a request is in flight, taken first in first out, one each time a
        /// request completes, fails or times out.
        /// </summary>
        private Queue<RALREVANHttpPacket> _callQueue;
        public RALREVANHttpPController()
            : base(NAME)
        {
            _callQueue = new Queue<RALREVANHttpPacket>();
		}

		/// <summary>
		/// Non-null while a request is in flight, which makes PostCall and GetCall queue instead of
		/// start; each coroutine compares its local copy with it after the yield.
		/// </summary>
		private WWW _curCall;
        private RALREVANHttpPacket _curPacket;
        private float _startTime;

        /// <summary>
        /// Seconds of Time.time, which follows Unity's time scale, that a request may run before
        /// TimeOut abandons it.
        /// </summary>
        public const float TIME_OUT = 30f;

        /// <summary>
        /// Starts a POST built from packet.param at once, or queues the packet when a request is
        /// already running.
        /// </summary>
        public void PostCall(RALREVANHttpPacket packet)
        {
            if (_curCall != null)
            {
                _callQueue.Enqueue(packet);
            }
            else
            {
                Main.instance.StartCoroutine(DoPostCall(packet));
            }
        }

		/// <param name="packet">Packet.</param>
        public void GetCall(RALREVANHttpPacket packet)
		{
            if (_curCall != null)
            {
                _callQueue.Enqueue(packet);
            }
            else
            {
                Main.instance.StartCoroutine(DoGetCall(packet));
            }
        }

		private IEnumerator DoGetCall(RALREVANHttpPacket packet)
		{
		
			_startTime = Time.time;
            // Removing before adding keeps a single TimeOut subscription when requests run back to
            // back.
            Main.updateEvent -= TimeOut;
            Main.updateEvent += TimeOut;
			_curPacket = packet;
			
			_curCall = new WWW(packet.Url);
			WWW call = _curCall;
			
			yield return _curCall;

			// A mismatch means TimeOut already ran ErrorCall for this request, which disposed it
			// and either cleared _curCall or started the next packet, so this coroutine leaves the
			// shared state alone.
			if (call != _curCall)
			{
				yield break;
			}
			Main.updateEvent -= TimeOut;
			
			try
			{
				if (string.IsNullOrEmpty(_curCall.error))
				{
                    if (_curPacket.callback != null)
                    {
                        // An exception from the callback lands in the catch below, so a throwing
                        // callback is handled like a failed request.
                        _curPacket.callback.Invoke(_curCall.text);
                    }
                    
                    _curCall.Dispose();
                    _curPacket = null;

                    if (_callQueue.Count > 0)
                    {
                        // A queued packet that carries form data is sent as a POST, otherwise as
                        // a GET.
                        RALREVANHttpPacket next = _callQueue.Dequeue();
                        Main.instance.StartCoroutine(next.param != null ? DoPostCall(next) : DoGetCall(next));
                    }
                    else
                    {
                        _curCall = null;
                    }
                }
                else
                {
                    // Host-resolution errors fetch their own text ID; every other error fetches
                    // the same second one.
                    if (_curCall.error.Contains("resolve host"))
                    {
                        ErrorCall(packet, RALREVANTextManager.Instance.GetByID("130001"));
                    }
                    else if (_curCall.error.Contains("connect") || _curCall.error.Contains("500") || _curCall.error.Contains("404"))
                    {
                        ErrorCall(packet, RALREVANTextManager.Instance.GetByID("130080"));
                    }
                    else
                    {
                        ErrorCall(packet, RALREVANTextManager.Instance.GetByID("130080"));
                    }
				}
			}
			catch (Exception err)
			{
				ErrorCall(packet, null);
			}
		}

        /// <summary>
        /// Same flow as DoGetCall, but building the WWW with the form makes Unity send a POST.
        /// </summary>
        private IEnumerator DoPostCall(RALREVANHttpPacket packet)
		{
            _startTime = Time.time;
            Main.updateEvent -= TimeOut;
            Main.updateEvent += TimeOut;
            _curPacket = packet;

            _curCall = new WWW(packet.Url, packet.param);
            WWW call = _curCall;

            yield return _curCall;

            if (call != _curCall)
            {
                yield break;
            }
            Main.updateEvent -= TimeOut;

            try
            {
                if (string.IsNullOrEmpty(_curCall.error))
                {
                    if (_curPacket.callback != null)
                    {
                        _curPacket.callback.Invoke(_curCall.text);
                    }

                    _curCall.Dispose();
                    _curPacket = null;

                    if (_callQueue.Count > 0)
                    {
                        Main.instance.StartCoroutine(DoPostCall(_callQueue.Dequeue()));
                    }
                    else
                    {
                        _curCall = null;
                    }
                }
                else
                {
                    if (_curCall.error.Contains("resolve host"))
                    {
                        ErrorCall(packet, RALREVANTextManager.Instance.GetByID("130001"));
                    }
                    else if (_curCall.error.Contains("connect") || _curCall.error.Contains("500") || _curCall.error.Contains("404"))
                    {
                        ErrorCall(packet, RALREVANTextManager.Instance.GetByID("130080"));
                    }
                    else
                    {
                        ErrorCall(packet, RALREVANTextManager.Instance.GetByID("130080"));
                    }
                }
            }
            catch (Exception err)
            {
                ErrorCall(packet, null);
            }
		}
        public static string NAME = "HttpProxy";
        /// <summary>
        /// http请求出错信息
        /// </summary>
        private void ErrorCall(RALREVANHttpPacket packet, string errorType)
        {
            // The failed packet is not retried, and ErrorCall does not invoke its callback.
            _curCall.Dispose();

            if (_callQueue.Count > 0)
            {
                Main.instance.StartCoroutine(DoPostCall(_callQueue.Dequeue()));
            }
            else
            {
                _curCall = null;
            }
        }

        /// <summary>
        /// Runs on every update while a request is pending. Example: a request started at Time.time
        /// 12 is abandoned at 42.1, since 42.1 - 12 = 30.1 exceeds 30.
        /// </summary>
        private void TimeOut()
        {
            try
            {
                float deltaTime = Time.time - _startTime;
                if (deltaTime > TIME_OUT)
                {
                    Main.updateEvent -= TimeOut;
                    ErrorCall(_curPacket, RALREVANTextManager.Instance.GetByID("130080"));
                }
            }
            catch (Exception e)
            {
                // Also unsubscribes on any exception, so a failing check does not repeat every
                // frame.
                Main.updateEvent -= TimeOut;
            }
        }

		/// <summary>
		/// XElement.Parse throws on malformed XML, so a bad response body surfaces as an exception,
		/// not as null.
		/// </summary>
		public XElement ExtractRoot(string ret)
		{
            //字符串 转化为xelement
            XElement xe = XElement.Parse(ret);
            return xe;
        }

    }
}
