/*
 * On each enable, sets the BoxCollider to startActive, turns off the TweenColor and dims the
 * sprite to half alpha. After delaytime it flips the collider to the opposite state, restores full
 * alpha and re-enables the tween.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class BoxColliderDelayActive : MonoBehaviour
{
    /// <summary>
    /// 延迟激活时间
    /// </summary>
    public float delaytime;
    /// <summary>
    /// 立即是否激活
    /// </summary>
    public bool startActive;
    /// <summary>
    /// 启用按钮背景闪烁效果
    /// </summary>
    public TweenColor ta;
    /// <summary>
    /// 按钮背景图片
    /// </summary>
    public UISprite us;
	// Use this for initialization
    void OnEnable()
    {
        BoxCollider bc = this.gameObject.GetComponent<BoxCollider>();
        if (bc != null)
        {
            bc.enabled = startActive;
        }
        // The coroutine reads ta and us only after its wait, so assigning them just below still
        // takes effect; the inspector values are replaced by this object's own components.
        StartCoroutine(WaitForActive());
        this.ta = this.GetComponent<TweenColor>();//闪烁问题   微信授权回来的效果
        this.us = this.GetComponent<UISprite>();
        if (this.ta != null)
        {
            this.ta.enabled = false;
        }
        if (this.us != null)
        {
            this.us.alpha = 0.5f;
        }
    }
    IEnumerator WaitForActive()
    {
        yield return new WaitForSeconds(this.delaytime);
        BoxCollider bc = this.gameObject.GetComponent<BoxCollider>();
        if (bc != null)
        {
            bc.enabled = !this.startActive;
        }
        if (this.ta != null)
        {
            this.ta.enabled = true;
        }
        if (this.us != null)
        {
            this.us.alpha = 1;
        }
    }
}
