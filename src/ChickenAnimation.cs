/*
 * Paces a character between the left and right bounds, then runs a chain of child animations once
 * it stops. Start and Play begin the looping run. PlayIdle clamps the position, stops movement and
 * plays the transition clip, whose completion chains into the first xiadan clip and then the
 * looping second one. The third clip needs both isCanXiaDan (set when the loop starts) and
 * isReceiveServerInfo (set by XiaDan), so whichever arrives second triggers it. An animation event
 * on that clip plays a sound and invokes PlayBallAnimation. Each step checks isPlay, so calling
 * Play in between stops the chain.
 */
using System;
using BririBex;
using UnityEngine;

public class ChickenAnimation : MonoBehaviour
{
    public Action PlayBallAnimation;

    /// <summary>
    /// +1 moves toward right and -1 toward left; Update flips it at each bound.
    /// </summary>
    public int direct = 1;
    GameObject chicken;
    Transform chickenTrans;

    public float left;
    public float right;
    public float speed = 200;

    bool isPlay;

    Animation guoduAni;
    Animation runAni;
    Animation xiadanAni;

    /// <summary>
    /// Index 0 is the transition child, 1 the run child and 2 the xiadan child; SetNoteShow keeps
    /// only the chosen one active.
    /// </summary>
    GameObject[] notes = new GameObject[3];
    public string[] xiadanAnis = { "xiadan_1", "xiadan_2", "xiadan_3" };
    uint[] chickenRun = { 28000111, 28000112, 28000113 };

    bool isCanXiaDan;
    bool isReceiveServerInfo;

    void Start()
    {
        chicken = gameObject;
        chickenTrans = transform;
        guoduAni = chickenTrans.Find("ji1/guodu").GetComponent<Animation>();
        runAni = chickenTrans.Find("ji1/run").GetComponent<Animation>();
        xiadanAni = chickenTrans.Find("ji1/xiadan").GetComponent<Animation>();
        notes[0] = chickenTrans.Find("ji1/guodu").gameObject;
        notes[1] = chickenTrans.Find("ji1/run").gameObject;
        notes[2] = chickenTrans.Find("ji1/xiadan").gameObject;

        // Animation events on the run clip call PlayRunAudio, which picks one of the three run
        // sound ids.
        AnimationListener.Get(notes[1]).callBackEvent = PlayRunAudio;
        // PlayRun sets isPlay, so the character starts moving as soon as Start runs.
        PlayRun();
    }

    void Update()
    {
        if (!isPlay)
        {
            return;
        }
        // Clamping before reversing keeps a frame's overshoot inside the range; e.g. left = -300
        // and x = -305 gives x = -300 and direct -1 becomes 1. Rotation 0 goes with rightward
        // motion and 180 with leftward.
        if (chickenTrans.localPosition.x <= left)
        {
            chickenTrans.localPosition = new Vector3(left, chickenTrans.localPosition.y, chickenTrans.localPosition.z);
            direct = -direct;
            var rold1 = chickenTrans.localRotation;
            rold1.eulerAngles = new Vector3(0, 0, 0);
            chickenTrans.localRotation = rold1;

        }
        if (chickenTrans.localPosition.x >= right)
        {
            chickenTrans.localPosition = new Vector3(right, chickenTrans.localPosition.y, chickenTrans.localPosition.z);
            direct = -direct;
            var rold1 = chickenTrans.localRotation;
            rold1.eulerAngles = new Vector3(0, 180, 0);
            chickenTrans.localRotation = rold1;
        }
        // Each frame moves direct * speed * deltaTime local units; at speed 200 and 60 fps that is
        // about 3.33 units.
        chickenTrans.localPosition = new Vector3(chickenTrans.localPosition.x + direct * speed * Time.deltaTime, chickenTrans.localPosition.y,
            chickenTrans.localPosition.z);


    }



    void PlayRunAudio(GameObject go)
    {
        // The int overload of Random.Range excludes its upper bound, so the index is 0, 1 or 2.
        RALREVANAudioClipManager.Instance.PlaySoundStart(chickenRun[UnityEngine.Random.Range(0, chickenRun.Length)], false);
    }

    void SetNoteShow(int index)
    {
        for (int i = 0; i < notes.Length; i++)
        {
            if (i == index)
            {
                notes[i].SetActive(true);

            }
            else
            {
                notes[i].SetActive(false);
            }
        }
    }


    public void Play()
    {
        isPlay = true;
        PlayRun();
    }

    public void PlayIdle()
    {
        // Clearing both flags keeps a previous round's XiaDan call from triggering the third clip
        // early.
        isCanXiaDan = false;
        isReceiveServerInfo = false;
        isPlay = false;
        // Clamps only; direct is not flipped, so movement resumes in the same direction.
        if (chickenTrans.localPosition.x <= left)
        {
            chickenTrans.localPosition = new Vector3(left, chickenTrans.localPosition.y, chickenTrans.localPosition.z);

        }
        if (chickenTrans.localPosition.x >= right)
        {
            chickenTrans.localPosition = new Vector3(right, chickenTrans.localPosition.y, chickenTrans.localPosition.z);
        }
        PlayGuoDu();
        RALREVANAudioClipManager.Instance.PlaySoundStart(28000114,false);
    }

    public void Stop()
    {

    }

    public void XiaDanTest()
    {
        PlayXiaDan3();
    }

    public void XiaDan()
    {
        // Records the call; plays the third clip now only if the loop is already running and
        // movement is stopped, otherwise the PlayXiaDan coroutine picks it up.
        isReceiveServerInfo = true;
        if (isCanXiaDan && !isPlay)
        {
            PlayXiaDan3();
        }
    }

    void PlayGuoDu()
    {
        SetNoteShow(0);
        guoduAni["guodu"].wrapMode = WrapMode.Once;
        guoduAni.Play("guodu");
        StartCoroutine(GuiDuComplete(guoduAni));
    }
    System.Collections.IEnumerator GuiDuComplete(Animation ani)
    {
        // Waits for the clip to end; if Play was called meanwhile, isPlay is true and the chain
        // stops here.
        yield return new WaitUntil(() => ani.IsPlaying("guodu") == false);
        if (!isPlay)
        {
            PlayXiaDan1();
        }
    }


    void PlayRun()
    {
        isPlay = true;
        SetNoteShow(1);
        runAni["jipao"].wrapMode = WrapMode.Loop;
        runAni.Play("jipao");
    }

    void PlayXiaDan1()
    {
        SetNoteShow(2);
        xiadanAni[xiadanAnis[0]].wrapMode = WrapMode.Once;
        xiadanAni.Play(xiadanAnis[0]);
        StartCoroutine(XiaDan1Complete(xiadanAni));
    }

    System.Collections.IEnumerator XiaDan1Complete(Animation ani)
    {
        yield return new WaitUntil(() => ani.IsPlaying(xiadanAnis[0]) == false);
        if (!isPlay)
        {
            PlayXiaDan2();
        }
    }

    void PlayXiaDan2()
    {
        SetNoteShow(2);
        xiadanAni[xiadanAnis[1]].wrapMode = WrapMode.Loop;
        xiadanAni.CrossFade(xiadanAnis[1], 0.2f);
        // Allows the third clip from this point, either through XiaDan or through the delayed
        // check below.
        isCanXiaDan = true;
        StartCoroutine(PlayXiaDan());

    }

    System.Collections.IEnumerator PlayXiaDan()
    {
        // After half a second, plays the third clip only if XiaDan has already been called and the
        // chain is still live.
        yield return new WaitForSeconds(0.5f);
        if (isCanXiaDan && isReceiveServerInfo && !isPlay)
        {
            PlayXiaDan3();
        }
    }

    void PlayXiaDan3()
    {
        // Clearing the flag first stops XiaDan and the coroutine from both starting this clip.
        isCanXiaDan = false;
        SetNoteShow(2);
        xiadanAni[xiadanAnis[2]].wrapMode = WrapMode.Once;
        xiadanAni.CrossFade(xiadanAnis[2], 0.2f);
        // The clip's animation event timing decides when the sound plays and PlayBallAnimation
        // fires.
        AnimationListener.Get(xiadanAni.gameObject).callBackEvent = PlayBallAni;
    }

    void PlayBallAni(GameObject go)
    {
        RALREVANAudioClipManager.Instance.PlaySoundStart(28000115,false);

        if (PlayBallAnimation != null)
        {
            PlayBallAnimation();
        }

    }


    System.Collections.IEnumerator XiaDan3Complete(Animation ani)
    {
        yield return new WaitUntil(() => ani.IsPlaying(xiadanAnis[2]) == false);
        if (!isPlay && PlayBallAnimation != null)
        {
            PlayBallAnimation();
        }
    }

}
