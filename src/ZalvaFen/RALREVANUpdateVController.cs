/*
 * Grafts pieces of the loaded prefab into objects already present in the scene. Cover runs its
 * work at most once per instance. For each UpdateData entry it finds a scene root by name and
 * locates the node to replace by path and name. It then gives the new node the animation-event
 * data of the old one, destroys the old node and parents the new node where the old one was.
 */
using PureMVC.Interfaces;
using PureMVC.Patterns;
using UnityEngine;
using BririBex; 
namespace ZalvaFen
{
    public class RALREVANUpdateVController : RALREVANViewBase
    {
        public RALREVANUpdateVController(SSWYUIAsset asset) : base(asset) { }


        protected override void Prog_InitView()
        {
            base.Prog_InitView();
        }

        /// <summary>
        /// 替换预设中需要替换的部分
        /// </summary>
        bool isCover = false;
        //第一步
        public void Cover()
        {
            if (_view == null)
            {
                return;
            }
            if (isCover)
            {
                return;
            }
            isCover = true;
            //初始化动画事件
            GameObject deskMain = GameObject.Find("deskMain");
            AnimationEventListener[] listener = deskMain.GetComponentsInChildren<AnimationEventListener>(true);
            for (int i = 0; i < listener.Length; i++)
            {
                // The true argument includes inactive children, so every listener under deskMain
                // has InitPath called.
                listener[i].InitPath();
            }
            
            UpdateInfo info = _view.GetComponent<UpdateInfo>();
            if (info != null)//需要动态加载替换的预设
            {
                for (int j = 0; j < info.updateDatas.Count; j++ )//遍历
                {
                    UpdateData item = info.updateDatas[j];
                    // An entry is skipped when no active object has its root name.
                    GameObject obj = GameObject.Find(item.rootNoteName);//去已经存在的场景中寻找已存在的预设
                    if (obj != null)//找到可以挂接的
                    {
                        // The note's own local values are saved here and restored after
                        // reparenting. Assigning Transform.parent keeps the world position, which
                        // would otherwise alter them.
                        Vector3 pos = item.note.transform.localPosition;
                        Quaternion ro = item.note.transform.localRotation;
                        Vector3 sc = item.note.transform.localScale;
                        Transform parent = null;
                        Transform changer = null;//获得需要替换的预设

                        // An empty path means the target is a direct child of the root.
                        if (item.path != string.Empty)
                        {
                            changer = obj.transform.Find(item.path + "/" + item.note.name);//去找已存在的预设节点路径中需要替换的预设
                        }
                        else
                        {
                            changer = obj.transform.Find(item.note.name);
                        }
                        bool flag = changer != null;
                        if (flag)//如果找到了替换的目标
                        {
                            AnimationEventListener l = changer.GetComponent<AnimationEventListener>();
                            if (l != null)//如果目标预设需要挂接动画事件器
                            {
                                
                                AnimationEventListener n = item.note.GetComponent<AnimationEventListener>();
                                if (n == null)//替换的预设是否挂接动画事件器
                                {
                                    //为即将替换到预设挂上动画事件器
                                    n = item.note.AddComponent<AnimationEventListener>();
                                }
                                // The note takes over the target's list, Parents and Paths values.
                                n.list = l.list;
                                n.Parents = l.Parents;
                                n.Paths = l.Paths;
                            }
                            parent = changer.parent;

                            // Nested listeners are paired through GetAnimationEvent; a new
                            // listener with no match keeps its own values.
                            AnimationEventListener[] mArr = changer.GetComponentsInChildren<AnimationEventListener>(true);
                            AnimationEventListener[] nArr = item.note.GetComponentsInChildren<AnimationEventListener>(true);
                            for (int s = 0; s < nArr.Length; s++)
                            {
                                AnimationEventListener n = GetAnimationEvent(mArr, nArr[s].transform);
                                if (n != null)
                                {
                                    nArr[s].list = n.list;
                                    nArr[s].Parents = n.Parents;
                                    nArr[s].Paths = n.Paths;
                                }
                            }
                            
                            // Destroy only takes effect later in the frame, so detaching first
                            // removes the old node from the hierarchy at once.
                            changer.parent = null;
                            GameObject.Destroy(changer.gameObject);
                        }
                        else
                        {
                            // Without a target, the note goes under the node at item.path. If that
                            // Find returns null, the note ends at the scene root.
                            parent = obj.transform.Find(item.path);
                        }
                        item.note.transform.parent = null;
                        item.note.transform.parent = parent;
                        //根据之前替换的目标 重现设定新预设的transfrom
                        item.note.transform.localPosition = pos;
                        item.note.transform.localRotation = ro;
                        item.note.transform.localScale = sc;
                    }
                }
            }
        }
        //找到同名且父节点同名的动画事件器
        private AnimationEventListener GetAnimationEvent(AnimationEventListener[] arr, Transform trans)
        {
            for (int t = 0; t < arr.Length; t++)
            {
                // Matches on the node's name and its parent's name only, and returns the first
                // listener that matches.
                if (arr[t].gameObject.name == trans.name && arr[t].gameObject.transform.parent.name == trans.parent.name)
                {
                    return arr[t];
                }
            }
            return null;
        }

        
    }
}
