/*
 * Drives a clock-style progress indicator in which a radial mask, two half masks and the hour and
 * minute hands follow the values fed to SetProgressValue. In manual state each value sets the
 * angles directly. Once a value comes within one step of 1, the masks are completed and the hands
 * keep turning by the last step, either on a repeating Invoke at the set frequency or every frame.
 * Reset returns everything to the start so the cycle can run again.
 */
using UnityEngine;
using System.Collections;

public class ClockUIController : MonoBehaviour {
	// Use this for initialization
	public ClockUIController() {
		// These defaults apply until Appear(float) overrides the interval, and the clock starts in
		// manual state.
		frequency = 5;
		isManualState = true;
	}
	private GameObject Masker;
	private GameObject MaskLeft;
	private GameObject MaskRight;
	private GameObject HourHand;
	private GameObject MinuteHand;
	private GameObject ClockCircle;
	private GameObject EffectIn;

	/// <summary>
	/// Difference between the last two received values; it sets both the switch-over threshold and
	/// the automatic rotation speed.
	/// </summary>
	private float stepValue;
	private float lastValue;
	private float curValue;
	private float frequency;
	private bool isNeedFrequency;
	private int timeOfRecieveValue; // 接收数值的次数，如果是0，说明是第一次，如果是1，说明是第二次

	private bool isManualState; // 手动与客户端内部自动转动时钟的时候状态
	private bool isRotatingInUpdate;
	private float rotateValue;

	void Awake() {
		Masker = transform.Find("maskerPanel/masker").gameObject;
		MaskLeft = transform.Find("maskerPanel/maskLeft").gameObject;
		MaskRight = transform.Find("maskerPanel/maskRight").gameObject;
		HourHand = transform.Find("hourHand").gameObject;
		MinuteHand = transform.Find("minuteHand").gameObject;
		ClockCircle = transform.Find("clockCircle").gameObject;
		EffectIn = transform.Find("in_effect").gameObject;
	}

	public void Appear() {
		isNeedFrequency = false;
		gameObject.GetComponent<Animation> ().Play ("clockRootAppear");
	}

	public void Appear(float frequency) {
		isNeedFrequency = true;
		this.frequency = frequency;
		gameObject.GetComponent<Animation> ().Play ("clockRootAppear");
	}

	public void SetProgressValue(float progressValue) {
		try {
			// 第一次接收数值的时候将粒子系统清理掉
			if (timeOfRecieveValue < 2) {
				// Only the first two values clear the particle effect; the counter then stays at 2
				// until Reset.
				EffectIn.GetComponent<ParticleSystem> ().Clear ();
				++timeOfRecieveValue;
				getStepValue (progressValue);
			}
			// 手动控制时钟状态
			if (isManualState) {
				getStepValue (progressValue);

				// masker的fillAmount到1会开始消失          
				Masker.GetComponent<UITexture> ().fillAmount = progressValue;

				// maskerRight这个面板的开始旋转角度是-180，当前它是-1到-181，结束时候会旋转到0到360，所以eulerAngles的range应该是180
				MaskRight.transform.eulerAngles = new Vector3 (0, -180, 360 * progressValue - 1);
				// 时钟指针的开始角度为0，数值满1之后时钟也应该转到0，所以range是360
				HourHand.transform.eulerAngles = new Vector3 (0, 0, -360 * progressValue - 1);
				// 分钟是数值的16倍
				MinuteHand.transform.eulerAngles = new Vector3 (0, 0, -360 * progressValue * 16);

				// 如果 1-progressValue 小于等于stepValue的话，说明下一帧会到头，此时将左右maskerPanel设为不可见，然后masker剩下的部分由程序内部控制
				if (progressValue >= 1 - stepValue) {
					// For example, with steps of 0.05, a value of 0.96 meets 0.96 >= 0.95, so the
					// masks are hidden, the fill is completed and manual state ends until Reset.
					MaskRight.GetComponent<UITexture> ().enabled = false;
					MaskLeft.GetComponent<UITexture> ().enabled = false;
					Masker.GetComponent<UITexture> ().fillAmount = 1;
					isManualState = false;
				}
			} else if (isNeedFrequency) {
				// 220版本一秒给五帧，这种情况使用InvokeRepeating定时改变值
				if (!IsInvoking ("stillRotate")) {
					// This starts only once, because later calls find it already invoking; the
					// first tick comes almost at once, then one follows every frequency seconds.
					InvokeRepeating ("stillRotate", 0.001f, frequency);
				}
			} else {
				isRotatingInUpdate = true;
			}
		}catch {
		}
	}

	void getStepValue(float progressValue) {
		curValue = progressValue;
		stepValue = curValue - lastValue;
		lastValue = curValue;
	}

	// 自动转动时钟的时候调用这个方法刷新
	void stillRotate() {
		// rotateValue starts at 0 after Reset, and the manual phase ends near a full turn, so the
		// hands resume at about the same angle.
		rotateValue += stepValue;

		HourHand.transform.eulerAngles = new Vector3 (0, 0, -360 * rotateValue - 1);

		MinuteHand.transform.eulerAngles = new Vector3 (0, 0, -360 * rotateValue * 16);
	}

	void Update() {
		if (isRotatingInUpdate) {
			stillRotate ();
		}
	}
		
	public void Disappear() {
		if (!gameObject.activeSelf) {
			return;
		}
		this.gameObject.GetComponent<Animation> ().Play ("clockRootDisappear");
		// Deactivation waits for the length of the disappear clip, so the animation finishes
		// first.
		StartCoroutine (setFalseAfterSeconds (GetComponent<Animation> () ["clockRootDisappear"].length));
	}

	IEnumerator setFalseAfterSeconds(float sec) {
		yield return new WaitForSeconds (sec);
		try {
			if (isNeedFrequency) {
				CancelInvoke ("stillRotate");
			} else {
				EffectIn.GetComponent<ParticleSystem> ().Clear ();
			}
			gameObject.SetActive (false);
		}catch {
		}
	}

	/// <summary>
	/// Needed before reuse, because it restores manual state, the counters and the start angles,
	/// and stops whichever automatic rotation mode was running.
	/// </summary>
	public void Reset() {
		try {
			EffectIn.GetComponent<ParticleSystem> ().Clear ();
			MaskRight.GetComponent<UITexture> ().enabled = true;
			MaskLeft.GetComponent<UITexture> ().enabled = true;
			Masker.GetComponent<UITexture> ().fillAmount = 0.005f;

			MaskRight.transform.eulerAngles = new Vector3 (0, -180, 0);
			MaskLeft.transform.eulerAngles = new Vector3 (0, 0, -1.5f);
			HourHand.transform.eulerAngles = new Vector3 (0, 0, 0);
			MinuteHand.transform.eulerAngles = new Vector3 (0, 0, 0);
			ClockCircle.GetComponent<UITexture> ().color = new Color (0, 1, 0, 1);

			timeOfRecieveValue = 0;
			stepValue = 0;
			lastValue = 0;
			curValue = 0;
			rotateValue = 0;
			isManualState = true;
			if(isNeedFrequency){
				CancelInvoke ("stillRotate");
			}else{
				isRotatingInUpdate = false;
			}
		}catch {
		}
	}
}
