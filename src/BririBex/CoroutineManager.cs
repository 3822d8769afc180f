/*
 * Runs delayed callbacks, repeating update callbacks and card animation sequences as coroutines on
 * one component, which is attached on demand to the current scene's GameObject. Each public entry
 * packs its arguments into a small struct and starts a coroutine by string name, which is what
 * lets Stop and StopUpdate cancel them by the same names. Repeating update tasks are also recorded
 * in a list, and both stop methods clear it so the same task can be registered again.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace BririBex {
	
	/// <summary>
	/// 协程管理器
	/// </summary>
	public class CoroutineManager:MonoBehaviour {

		/// <summary>
		/// 单例
		/// </summary>
		private static CoroutineManager _instance;
		/// <summary>
		/// Returns null while Main.instance.scene is null; otherwise it reuses a CoroutineManager
		/// already on the scene object or adds one, and caches it.
		/// </summary>
		public static CoroutineManager Instance {
			get {
				//显示获取一般是用来创建，减少空判断
				if (_instance != null)
					return _instance;
				
				if (Main.instance.scene != null) {
					GameObject go = Main.instance.scene.gameObject;
					_instance = go.GetComponent<CoroutineManager> ();
					if(_instance == null) {
						_instance = go.AddComponent<CoroutineManager> ();
					}
					return _instance;
				}
				return null;
			}
		}

		/// <summary>
		/// Update tasks already started; UpdateEvent checks it so that an equal task is not started
		/// twice.
		/// </summary>
		private List<MsgBody> list;

		/// <summary>
		/// 执行协程任务
		/// </summary>
		IEnumerator Execute(MsgBody obj) {
			// Waits the delay once, then runs the plain callback and then the object callback,
			// whichever of them are set.
			yield return new WaitForSeconds (obj.delayTime);
			if(obj.callBack != null) {
				obj.callBack ();
			}
			if(obj.callBackWithObj != null) {
				obj.callBackWithObj (obj.msg);
			}
		}

		IEnumerator Execute(MsgBodyList obj) {
			yield return new WaitForSeconds (obj.delayTime);
			if (obj.callBack != null) {
				obj.callBack (obj.list);
			}
		}

		IEnumerator Execute(AnimationMsgBody obj) {
			yield return new WaitForSeconds (obj.delayTime);
			if (obj.callBack != null) {
				obj.callBack (obj.animation);
			}
		}

		/// <summary>
		/// Giving the overloaded Execute separate names lets string-based StartCoroutine and
		/// StopCoroutine address each body type on its own.
		/// </summary>
		private IEnumerator ExecuteList(MsgBodyList obj) {
			return Execute (obj);
		}

		private IEnumerator ExecuteAnimation(AnimationMsgBody obj) {
			return Execute (obj);
		}

		public System.Action stopCallBack;

		/// <summary>
		/// 停止任务
		/// </summary>
		public void Stop() {
			// Stopping by name only reaches coroutines that were started with the string form,
			// which every starter here uses.
			StopCoroutine ("Execute");
			StopCoroutine ("ExecuteList");
			StopCoroutine ("ExecuteAnimation");
			StopCoroutine ("ExecuteUpdate");
			StopCoroutine ("RestitutionExecute");
			if (stopCallBack != null) {
				// The stop callback is cleared after it runs, so it fires for one Stop call until
				// it is set again.
				stopCallBack ();
				stopCallBack = null;
			}
			if (list != null) {
				list.Clear ();
			}
		}

		/// <summary>
		/// 任务携带对象参数
		/// </summary>
		public struct MsgBody{
			public float delayTime;
			public System.Action callBack;
			public GameObject go;
			public System.Action<object> callBackWithObj;
			public object msg;
		}

		/// <summary>
		/// 携带字符串列表加载
		/// </summary>
		public struct MsgBodyList{
			public float delayTime;
			public System.Action<List<string>> callBack;
			public List<string> list;
		}

		/// <summary>
		/// 更新任务
		/// </summary>
		/// <param name="ac">Ac.</param>
		/// <param name="time">Time.</param>
		/// <param name="root">Root.</param>
		public void UpdateEvent(float time,System.Action ac,GameObject root) {
			MsgBody obj = new MsgBody ();
			obj.delayTime = time;
			obj.callBack = ac;
			obj.go = root;
			if(list == null) {
				list = new List<MsgBody> ();
			}
			// Struct equality compares every field, so a second call with the same time, callback
			// and root does nothing while the first is still recorded.
			if (!list.Contains (obj)) {
				list.Add (obj);
				StartCoroutine ("ExecuteUpdate", obj);
			}
		}

		IEnumerator ExecuteUpdate(MsgBody obj) {
			while (true) {
				yield return new WaitForSeconds (obj.delayTime);
				// The loop ends once the root is destroyed, because a destroyed Unity object
				// compares equal to null; the check follows the wait, so a removed root skips its
				// callback.
				if (obj.go == null) {
					yield break;
				}

				if(obj.callBack != null) {
					obj.callBack ();
				}
			}
		}

		/// <summary>
		/// 停止更新任务
		/// </summary>
		public void StopUpdate() {
			StopCoroutine ("ExecuteUpdate");
			if(list != null) {
				list.Clear ();
			}
		}

		public delegate Animation DealCard(string id);

		public struct RestitutionCardAimation{
			public List<string>list;
			public System.Action callBack;
			public DealCard dealCard;
		}


		public void DealRestitution(List<string> list, System.Action ac,DealCard dealList) {
			var rend = new RestitutionCardAimation ();
			rend.callBack = ac;
			rend.dealCard = dealList;
			rend.list = list;
			StartCoroutine ("RestitutionExecute", rend);
		}

		IEnumerator RestitutionExecute(RestitutionCardAimation rca) {
			foreach(var item in rca.list) {
				// dealCard turns a card id into the Animation to play; a null result ends the
				// sequence early, but the final callback still runs.
				var animation = rca.dealCard (item);
				if (animation == null) {
					LuaHelper.GetDeckController ().testlog("RestitutionExecute, animation == null");
					break;
				}
				animation .Play ();
				// Starts the next card 0.4 s before this clip ends; for example, a 1.0 s clip
				// waits 0.6 s.
				yield return new WaitForSeconds (animation.clip.length-0.4f);
			}
			if(rca.callBack != null) {
				rca.callBack ();
			}
		}

		/// <summary>
		/// 携带动画物体加载
		/// </summary>
		public struct AnimationMsgBody{
			public float delayTime;
			public System.Action<Animation> callBack;
			public Animation animation;
		}

		/// <summary>
		/// 播放动画
		/// </summary>
		/// <param name="time">Time.</param>
		/// <param name="ac">Ac.</param>
		public void Play(float time,System.Action ac) {
			MsgBody msg = new MsgBody ();
			msg.delayTime = time;
			msg.callBack = ac;
			StartCoroutine ("Execute", msg);
		}

		public void Play(float time,System.Action<List<string>> ac,List<string>list) {
			MsgBodyList msg = new MsgBodyList();
			msg.delayTime = time;
			msg.callBack = ac;
			msg.list = list;
			StartCoroutine ("ExecuteList", msg);
		}

		/// <summary>
		/// 播放声音的加载
		/// </summary>
		/// <param name="time">Time.</param>
		/// <param name="ac">Ac.</param>
		/// <param name="objc">Objc.</param>
		public void Play(float time,System.Action<object> ac,object objc) {
			MsgBody obj = new MsgBody ();
			obj.delayTime = time;
			obj.callBackWithObj = ac;
			obj.msg = objc;
			StartCoroutine ("Execute", obj);
		}

		/// <summary>
		/// 播放动画
		/// </summary>
		/// <param name="time">Time.</param>
		/// <param name="ac">Ac.</param>
		/// <param name="ani">Ani.</param>
		public void Play(float time,System.Action<Animation> ac,Animation ani) {
			AnimationMsgBody obj = new AnimationMsgBody ();
			obj.delayTime = time;
			obj.callBack = ac;
			obj.animation = ani;
			StartCoroutine ("ExecuteAnimation", obj);
		}
	}
}
