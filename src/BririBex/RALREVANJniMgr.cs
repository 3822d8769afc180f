/*
 * Invokes methods on the current Android activity, which is read from the UnityPlayer class's
 * static currentActivity field. Calls run only on Android; on other platforms they do nothing or
 * return a default value, and any exception from the lookup or the call is discarded.
 */
using UnityEngine;

namespace BririBex
{
	public class RALREVANJniMgr : PureSingleton<RALREVANJniMgr>
	{
		public void CallAndroidMethod(string methodsName, params object[] args)
		{
			if (Application.platform == RuntimePlatform.Android)
			{
				try
				{
					AndroidJavaClass androidJavaClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
					AndroidJavaObject @static = androidJavaClass.GetStatic<AndroidJavaObject>("currentActivity");
					@static.Call(methodsName, args);
				}
				catch
				{
				}
			}
		}
		/// <summary>
		/// Passes an empty argument array, so the target must be a method that takes no arguments.
		/// </summary>
		public void CallAndroidMethod(string methodsName)
		{
			if (Application.platform == RuntimePlatform.Android)
			{
				try
				{
					AndroidJavaClass androidJavaClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
					AndroidJavaObject @static = androidJavaClass.GetStatic<AndroidJavaObject>("currentActivity");
					@static.Call(methodsName, new object[0]);
				}
				catch
				{
				}
			}
		}
		public void CallStaticAndroidMethod(string methodsName, params object[] args)
		{
			if (Application.platform == RuntimePlatform.Android)
			{
				try
				{
					AndroidJavaClass androidJavaClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
					AndroidJavaObject @static = androidJavaClass.GetStatic<AndroidJavaObject>("currentActivity");
					// CallStatic runs a static Java method of the activity object's class, not a
					// method on the activity instance.
					@static.CallStatic(methodsName, args);
				}
				catch
				{
				}
			}
		}
		/// <summary>
		/// A failed call and a non-Android platform both yield default(ReturnType), for example 0
		/// for int or null for string, so callers cannot tell these apart from a real result.
		/// </summary>
		public ReturnType CallAndroidMethod<ReturnType>(string methodsName, params object[] args)
		{
			if (Application.platform == RuntimePlatform.Android)
			{
				try
				{
					AndroidJavaClass androidJavaClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
					AndroidJavaObject @static = androidJavaClass.GetStatic<AndroidJavaObject>("currentActivity");
					return @static.Call<ReturnType>(methodsName, args);
				}
				catch
				{
					return default(ReturnType);
				}
			}
			return default(ReturnType);
		}
	}
}
