/*
 * Cycles a UITexture through a list of textures at a fixed frame rate, at most one frame per
 * Update. Start caches the UITexture and leaves playback stopped unless isAutoPlay is set. Reset
 * is what starts playback and shows the first texture. Update then advances the index, and at the
 * end either wraps or stops depending on loop.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Simple UITexture animation script. Attaching it to a UITexture
/// will result in that UITexture getting animated at the specified framerate.
/// The frames are taken from the texture list in their current order.
/// </summary>
[RequireComponent(typeof(UITexture))]
public class UITextureAnimation : MonoBehaviour
{
    /// <summary>
    /// Frames per second.
    /// </summary>
    public int mFPS = 30;

    /// <summary>
    /// Whether the animation will be looping.
    /// </summary>
    public bool mLoop = true;

    /// <summary>
    ///是否立刻设置顶点数据;
    /// </summary>
    public bool mSnap = true;

    public bool isAutoPlay = false;

    /// <summary>
    /// A list of textures that will be used, in their current order.
    /// </summary>
    public List<Texture> mSpriteNames = new List<Texture>();

    protected UITexture mTexture;

    /// <summary>
    /// Amount of time that has passed.
    /// </summary>
    protected float mDelta = 0f;

    /// <summary>
    /// After each step in Update, mIndex is one ahead of the shown texture, since Update displays
    /// mSpriteNames[mIndex - 1].
    /// </summary>
    protected int mIndex = 0;
    protected bool mActive = true;

    #region Properties

    /// <summary>
    /// Total number of frames in the animation.
    /// </summary>
    public int frames { get { return mSpriteNames.Count; } }

    /// <summary>
    /// Animation framerate, in frames per second.
    /// </summary>
    public int framesPerSecond { get { return mFPS; } set { mFPS = value; } }

    /// <summary>
    /// Whether the animation will be looping.
    /// </summary>
    public bool loop { get { return mLoop; } set { mLoop = value; } }

    /// <summary>
    /// Whether the animation is currently playing.
    /// </summary>
    public bool isPlaying { get { return mActive; } }

    #endregion

    /// <summary>
    /// Cache the texture.
    /// </summary>
    protected virtual void Start()
    {
        mTexture = GetComponent<UITexture>();
        // Overrides the field's true default, so nothing plays until Reset runs. OnEnable runs
        // before Start on the first enable, while mTexture is still null, so the Reset here is the
        // one that shows the first texture.
        mActive = false;

        if (isAutoPlay)
        {
            Reset();
        }
    }

    private void OnEnable()
    {
        if (isAutoPlay)
        {
            Reset();
        }
    }

    /// <summary>
    /// Advance the animation.
    /// </summary>
    protected virtual void Update()
    {
        // A list of zero or one texture never advances, and a frame rate of zero or less stops
        // advancing.
        if (mActive && mSpriteNames.Count > 1 && Application.isPlaying && mFPS > 0f)
        {
            mDelta += Time.deltaTime;
            float rate = 1f / mFPS;

            if (rate < mDelta)
            {
                // Subtracts one interval instead of zeroing, so leftover time carries over; at 30
                // fps the interval is about 0.033 s.
                mDelta = (rate > 0f) ? mDelta - rate : 0f;
                // With three textures, mIndex runs 1, 2, 3, then 4 wraps to 1; if loop is false,
                // mActive turns false and the last texture stays shown.
                if (++mIndex > mSpriteNames.Count)
                {
                    mIndex = 1;
                    mActive = loop;
                }

                if (mActive)
                {
                    mTexture.mainTexture = mSpriteNames[mIndex - 1];
                    if (mSnap)
                    {
                        mTexture.MakePixelPerfect();
                    }
                }
            }
        }
    }

    /// <summary>
    /// Reset the animation to the beginning.
    /// </summary>
    public void Reset()
    {
        mActive = true;
        mIndex = 0;
        mDelta = 0;

        if (mTexture != null && mSpriteNames.Count > 0)
        {
            mTexture.mainTexture = mSpriteNames[mIndex];
            if (mSnap)
            {
                mTexture.MakePixelPerfect();
            }
        }
    }
}
