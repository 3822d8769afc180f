/*
 * Plays an alpha tween each time the object is enabled, taking from, to and style from the
 * inspector, and tears that tween down again on disable.
 */
using UnityEngine;

public class ActiveTweenAlpha : MonoBehaviour {
    [Range(0.0f,1.0f)]
    public float from=1;
    [Range(0.0f, 1.0f)]
    public float to=1;
    public UITweener.Style style;

	// Use this for initialization
	void Start () {
	
	}
    void OnEnable()
    {
        TweenAlpha ta = this.GetComponent<TweenAlpha>();
        if (ta == null)
        {
            ta = this.gameObject.AddComponent<TweenAlpha>();
        }
        ta.from = from;
        ta.to = to;
        ta.style = style;
        ta.Play();
    }
    void OnDisable()
    {
        this.gameObject.SetActive(false);
        TweenAlpha ta = this.GetComponent<TweenAlpha>();
        if (ta != null)
        {
            ta.enabled = false;
            Destroy(ta);
        }

        // Color.white has alpha 1, so this clears whatever transparency the tween left on the
        // texture.
        this.GetComponent<UITexture>().color = Color.white;
    }
	// Update is called once per frame
	void Update () {
	
	}
}
