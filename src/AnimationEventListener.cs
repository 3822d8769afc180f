/*
 * Forwards two kinds of callbacks to subscribers: AnimationFinish passes on a target GameObject
 * chosen by index, and Finish raises a parameterless event. Targets come from the inspector list.
 * Awake records each target's path below its topmost ancestor. If a list slot no longer holds an
 * object, the target can still be found by that path. Get returns the listener on an object,
 * adding one first if needed.
 */
using UnityEngine;
using System.Collections.Generic;
public class AnimationEventListener :MonoBehaviour
{
    public delegate void GameObjectDelegate(GameObject go);
    GameObjectDelegate callBackDelegate;
    /// <summary>
    /// Subscribing swaps the delegate with Interlocked.CompareExchange and retries if another
    /// thread changed the field between the read and the write, so concurrent adds and removes
    /// don't lose each other.
    /// </summary>
    public event GameObjectDelegate callBack
    {
        add
        {
            GameObjectDelegate callback0;
            GameObjectDelegate callback1 = this.callBackDelegate;
            do
            {
                callback0 = callback1;
                callback1 = System.Threading.Interlocked.CompareExchange<GameObjectDelegate>(ref this.callBackDelegate, (GameObjectDelegate)System.Delegate.Combine(callback0, value),callback1);
            } while (callback1 != callback0);        
        }

        remove
        {
            GameObjectDelegate callback0;
            GameObjectDelegate callback1 = this.callBackDelegate;
            do
            {
                callback0 = callback1;
                callback1 = System.Threading.Interlocked.CompareExchange<GameObjectDelegate>(ref this.callBackDelegate, (GameObjectDelegate)System.Delegate.Remove(callback0, value),callback1);
            } while (callback1 != callback0);       
        }
    }
  
    public delegate void VoidDelegate();
    VoidDelegate finishDelegate;
    public event VoidDelegate finish
    {
        add
        {
            VoidDelegate callback0;
            VoidDelegate callback1 = this.finishDelegate;
            do
            {
                callback0 = callback1;
                callback1 = System.Threading.Interlocked.CompareExchange<VoidDelegate>(ref this.finishDelegate, (VoidDelegate)System.Delegate.Combine(callback0, value), callback1);
            } while (callback1 != callback0);
        }

        remove
        {
            VoidDelegate callback0;
            VoidDelegate callback1 = this.finishDelegate;
            do
            {
                callback0 = callback1;
                callback1 = System.Threading.Interlocked.CompareExchange<VoidDelegate>(ref this.finishDelegate, (VoidDelegate)System.Delegate.Remove(callback0, value), callback1);
            } while (callback1 != callback0);
        }
    }
    /// <summary>
    /// 事件触发对象,只要找到指定路径角色就不用赋值
    /// </summary>
    public List<GameObject> list;
    List<Transform> parents=new List<Transform>();
    List<string> paths = new List<string>();
    public List<string> Paths { get { return paths; } set {  paths=value; } }
    public List<Transform> Parents { get { return parents; } set { parents = value; } }
    void Awake()
    {
        InitPath();
    }
    
    public void InitPath()
    {
        // Returns early once paths holds anything, so repeated calls, or paths assigned through
        // Paths, are not appended to a second time.
        if (paths.Count> 0)
            return;
        if (list != null && list.Count > 0)
        {
            for (int i = 0; i < list.Count; i++)
            {
                if(list[i]==null)
                {
                    // Null entries still get a placeholder in both lists so every index stays
                    // aligned with list.
                    paths.Add(string.Empty);
                    parents.Add(null);
                    continue;
                }
                Transform temp = null;
                string path = GetPath(list[i].transform, out temp);
                paths.Add(path);
                parents.Add(temp);
            }
        }
    }
    /// <summary>
    /// Walks from t up to the root and returns the path relative to the topmost ancestor, which is
    /// handed back through parent; the root's own name is left out. For C under B under A the path
    /// is "B/C" and parent is A, and A.Find("B/C") returns C. For a root object the path is its own
    /// name and parent is null.
    /// </summary>
    string GetPath(Transform t,out Transform parent)
    {
        Transform t2= t;
        string tempPath = string.Empty;
        parent = null;
        while (t2)
        {
            if (tempPath == string.Empty)
            {
                tempPath = t2.name;
            }
            else if (t2.parent != null)
            {
                tempPath = t2.name + "/" + tempPath;
            }
            t2 = t2.parent;
            if (t2 != null)
            {
                parent = t2;
            }
        }
        return tempPath;
    }
    //当前动画播完后会调用这个函数
    void AnimationFinish(int index)
    {
        if (callBackDelegate != null)
        {
            // A live list entry wins. Otherwise the stored path is resolved under the stored
            // ancestor, and if that lookup fails no subscriber is called. Subscribers get null
            // only when no usable path is stored for the index.
            if (list != null && list[index] != null)
            {
                callBackDelegate(list[index]);
            }
            else if (paths != null && index < paths.Count && paths[index] != null && paths[index] != string.Empty)
            {
                if (paths[index] != string.Empty&&parents[index]!=null)
                {
                   Transform go= parents[index].Find(paths[index]);
                   if (go != null)
                   {
                       callBackDelegate(go.gameObject);
                   }
                }
            }
            else
            {
                //默认本身
                callBackDelegate(null);
            }
        }            
    }
    void Finish()
    {
        if (finishDelegate != null)
        {
            finishDelegate();
        }
    }
    /// <summary>
    /// Returns the listener already on go, or adds one, so callers can subscribe without checking
    /// first.
    /// </summary>
    public static AnimationEventListener Get(GameObject go)
    {
        AnimationEventListener ae = go.GetComponent<AnimationEventListener>();
        if (ae == null)
            ae=go.AddComponent<AnimationEventListener>();
        return ae;
    }
    
}
