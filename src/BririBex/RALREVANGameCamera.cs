/*
 * Manages one UI camera and one scene camera, both instantiated from prefabs under
 * Main.instance.common by Load, which must run before the shake, animation and pose methods. The
 * UI camera's UICamera component can be switched off and is switched back on by a timer driven
 * from Main.updateEvent, using the shared currentTime and distanceTime fields. Coroutines are
 * started on Main.instance, because this plain class cannot run them itself. The scene camera
 * plays its animation, then gets a fixed final pose while the UI mask is locked.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace BririBex
{

    //全局相机管理器
    public class RALREVANGameCamera
    {

        //单例
        private static RALREVANGameCamera _instance = null;
        /// <summary>
        /// Set by Load or by the UICamera setter; the lock and unlock methods skip their disable or
        /// enable when it is null.
        /// </summary>
        private GameObject _uiCamera;                 //ui摄像机
        /// <summary>
        /// Created only in Load, and left inactive there.
        /// </summary>
        private GameObject _sceneCamera;              //场景摄影机

        //--------锁定uiCamera
        private float currentTime;
        /// <summary>
        /// Seconds to wait before re-enabling; currentTime holds the Time.time of the lock, and 0
        /// means no unlock is pending.
        /// </summary>
        private float distanceTime = 0.5f;

        /// <summary>
        /// The singleton is built once, so this subscribes the timer once.
        /// </summary>
        public RALREVANGameCamera()
        {
            Main.updateEvent += Main_updateEvent;
        }

        private void Main_updateEvent()
        {
            // Idle: no lock is waiting to expire.
            if (currentTime == 0)
            {
                return;
            }
            // Example: locked at Time.time 10.0 with distanceTime 0.5, the component is re-enabled
            // on the first frame after 10.5.
            if ((Time.time - currentTime) > distanceTime)
            {
                // Cleared first, so the re-enable fires only once per lock.
                currentTime = 0;
                UICamera.GetComponent<UICamera>().enabled = true;
            }
        }

        /// <summary>
        /// 锁定uicamera
        /// </summary>
        public void LoacUICamera(float unlockTime)
        {
            if (UICamera != null)
            {
                UICamera.GetComponent<UICamera>().enabled = false;
            }
            // A lock taken while Time.time is still 0 reads as idle, and the timer will not
            // release it.
            currentTime = Time.time;
            distanceTime = unlockTime;
            // Removing the handler before adding it keeps exactly one subscription, however often
            // this is called.
            Main.updateEvent -= Main_updateEvent;
            Main.updateEvent += Main_updateEvent;
            Debug.LogWarning("LockUICamera-------(float)----------currentTime" + currentTime + "    distanceTime" + distanceTime);
        }

        /// <summary>
        /// 锁定uicamera
        /// </summary>
        public void LockUICamera()
        {
            if (UICamera != null)
            {
                UICamera.GetComponent<UICamera>().enabled = false;
            }
            currentTime = Time.time;
            // Fixed 0.5 s delay; relies on the subscription made by the constructor.
            distanceTime = 0.5f;
        }

        /// <summary>
        /// Enables the component at once but leaves currentTime alone, so a pending timer still
        /// fires later and enables it again.
        /// </summary>
        public void UnLockUICamera()
        {
            if (UICamera != null)
            {
                if (!UICamera.GetComponent<UICamera>().enabled)
                {
                    UICamera.GetComponent<UICamera>().enabled = true;
                }
            }
        }


        /// <summary>
        /// Created lazily on first access.
        /// </summary>
        public static RALREVANGameCamera Instance
        {
            get
            {
                if (_instance == null)
                {
                    _instance = new RALREVANGameCamera();
                }
                return RALREVANGameCamera._instance;
            }
        }


        /// <summary>
        /// 加载相机
        /// </summary>
        public void Load()
        {
            // The first call instantiates the prefab; later calls only reactivate the existing
            // object.
            if (_uiCamera == null)
            {
                _uiCamera = GameObject.Instantiate(Resources.Load<GameObject>("Prefabs/Res_UICamer_a"));
                _uiCamera.transform.parent = Main.instance.common.transform;
                // The viewport insets the camera: x 0.003 to 0.998 and y 0.009 to 0.954 of the
                // screen.
                _uiCamera.GetComponent<Camera>().rect = new Rect(0.003f, 0.009f, 0.995f, 0.945f);
            }
            else
            {
                _uiCamera.SetActive(true);
            }


            if (_sceneCamera == null)
            {
                _sceneCamera = GameObject.Instantiate(Resources.Load<GameObject>("Prefabs/Res_SceneCamer_a"));
                _sceneCamera.transform.parent = Main.instance.common.transform;
                // Load never reactivates it; whatever shows it must call SetActive itself.
                _sceneCamera.SetActive(false);
                _sceneCamera.GetComponent<Camera>().rect = new Rect(0.003f, 0.009f, 0.995f, 0.945f);
            }

        }

        /// <summary>
        /// 播放摄像机抖动
        /// </summary>
        public void PlayUiCameraShake()
        {
            Animation m_ani = _uiCamera.GetComponent<Animation>();
            m_ani.GetComponent<Animation>().Play("zhenping");
            // Waits for the length of the Animation's default clip, which is read here rather than
            // the length of the clip named above.
            float cli = m_ani.clip.length;
            Main.instance.StartCoroutine(WaitShakeFinish(cli));
        }

        IEnumerator WaitShakeFinish(float dut)
        {
            // Once the shake ends, the local rotation goes back to identity.
            yield return new WaitForSeconds(dut);
            _uiCamera.transform.localRotation = Quaternion.Euler(Vector3.zero);
        }

        //======================
        /// <summary>
        /// 相机
        /// </summary>
        public GameObject UICamera
        {
            get
            {
                return _uiCamera;
            }

            set
            {
                _uiCamera = value;
            }
        }

        public GameObject SceneCamera
        {
            get
            {
                return _sceneCamera;
            }
        }

        /// <summary>
        /// 播放hyp动画
        /// </summary>
        public void PlayAnimation()
        {

            // Runs on Main.instance, since this class is not a MonoBehaviour.
            Main.instance.StartCoroutine(WaitFor());

        }

        IEnumerator WaitFor()
        {
            // The mask is set to alpha 200 before the 0.66 s delay.
            SSWYUIMask.Instance.SetMaskAlpha(200);
            Animation a = _sceneCamera.GetComponent<Animation>();
            yield return new WaitForSeconds(0.66f);
            if (a != null)
            {
                // Stop followed by Play restarts the default clip from its start.
                a.Stop();
                a.enabled = true;
                a.playAutomatically = false;
                a.Play();
            }
            // Blocks input under the key "gamecamera" for the 0.5 s before the pose is fixed.
            SSWYUIMask.Instance.Lock("gamecamera");
            yield return new WaitForSeconds(0.5f);
            RefreshPositionToEffectFinish();
            // Must use the same key as the Lock above.
            SSWYUIMask.Instance.UnLock("gamecamera");
        }

        /// <summary>
        /// 变换完成位置调整
        /// </summary>
        public void RefreshPositionToEffectFinish()
        {
            // Stopping and disabling the Animation keeps it from overwriting the pose set below.
            Animation sceneAnimation = ((Animation)this._sceneCamera.GetComponent<Animation>());
            if (sceneAnimation != null)
            {
                sceneAnimation.Stop();
                sceneAnimation.enabled = false;
            }

            // Runs even when no Animation is found, setting the pose on the camera object itself.
            this._sceneCamera.transform.localPosition = new Vector3(0, 31.7f, -10.58f);
            // World rotation, pitched 70 degrees down, paired with a local position.
            this._sceneCamera.transform.rotation = Quaternion.Euler(70f, 0f, 0f);
        }
    }

}
