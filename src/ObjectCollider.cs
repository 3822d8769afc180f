/*
 * Drives one falling ball on the board. Triggers named pos, cell and ScoreBox mark the start of a
 * run, each pin cell touched, and the end, and they report to the SetPath and PlayEffect
 * callbacks. PlayEffect fires only for balls that passed a pos trigger first. While the ball is
 * among cells, Update watches for it standing still and gives it a small sideways push. Touching
 * an object named bottom destroys the ball.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class ObjectCollider : MonoBehaviour
{
	public Action<string> SetPath;
	/// <summary>
	/// Holds the cells already sounded in the current run, so each cell plays a hit sound once per
	/// run.
	/// </summary>
	private List<GameObject> listCache = new List<GameObject>();
	public Action<GameObject> PlayEffect;
	private Vector3 m_preVelocity = Vector3.zero;
	private uint[] colliderAudios = new uint[]
	{
		28000116u,
		28000117u,
		28000118u,
		28000119u
	};

	private Rigidbody rd;

	private bool isPlay;

	private Transform trans;

	private Vector3 currentPositon;

	private bool isPlaying;

	private GameObject cell;

	/// <summary>
	/// Sign of the sideways nudge; it keeps its last value when no reference collider is found.
	/// </summary>
	private int forceDirect = 1;

	/// <summary>
	/// 0 means no timing is running; otherwise it holds the Time.time at which the ball was first
	/// seen unmoved.
	/// </summary>
	private float currentTime;

	private Transform group;

	private void Start()
	{
		this.rd = base.GetComponent<Rigidbody>();
		this.trans = base.transform;
	}

	private void OnCollisionEnter(Collision collision)
	{
		GameObject gameObject = collision.collider.gameObject;
		if (gameObject.name == "bottom")
		{
			UnityEngine.Object.Destroy(base.gameObject);
		}
		if (gameObject.name.Contains("collider"))
		{
			this.PlayAnimation(gameObject.transform.parent.gameObject);
		}
	}

	private void OnTriggerEnter(Collider collider)
	{
		Debug.Log("OnTriggerEnter:" + collider.gameObject.name);
		GameObject gameObject = collider.gameObject;
		if (gameObject.name.Contains("pos"))
		{
			this.isPlay = true;
			this.listCache.Clear();
			if (this.SetPath != null)
			{
				// Passes the text after the first underscore; for example, pos_3 gives "3".
				this.SetPath(gameObject.name.Split(new char[]
				{
					'_'
				})[1]);
			}
		}
		if (gameObject.name.Contains("cell"))
		{
			this.cell = gameObject;
			this.isPlaying = true;
			if (!this.listCache.Contains(gameObject))
			{
				BririBex.RALREVANAudioClipManager.Instance.PlaySoundStart(this.colliderAudios[UnityEngine.Random.Range(0, this.colliderAudios.Length)], false);
				this.listCache.Add(gameObject);
			}
			this.PlayAnimation(gameObject);
		}
		if (gameObject.name.Contains("ScoreBox"))
		{
			if (this.PlayEffect != null && this.isPlay)
			{
				this.PlayEffect(gameObject);
			}
			this.listCache.Clear();
			this.isPlay = false;
			this.isPlaying = false;
		}
	}

	private void Update()
	{
		if (this.isPlaying)
		{
			if (this.currentPositon != this.trans.localPosition)
			{
				this.currentPositon = this.trans.localPosition;
				this.currentTime = 0f;
			}
			else if (this.currentTime == 0f)
			{
				this.currentTime = Time.time;
			}
			// Example: unmoved since 4.0 s, the ball passes the 0.5 s limit at 4.6 s and gets
			// nudged.
			if (this.currentTime != 0f && Time.time - this.currentTime > 0.5f)
			{
				this.currentTime = 0f;
				this.group = this.cell.transform.parent.parent;
				// The row number is parsed from the cell's parent name rowN, and row 0 always
				// pushes toward +x.
				int num = Convert.ToInt32(this.cell.transform.parent.name.Replace("row", string.Empty));
				if (num == 0)
				{
					this.forceDirect = 1;
				}
				else
				{
					Transform parent = this.group.Find("row" + (num - 1));
					Transform rowCollider = this.GetRowCollider(parent);
					if (rowCollider != null)
					{
						// Pushes the ball away from the inactive collider in the row above.
						if (rowCollider.position.x < this.trans.position.x)
						{
							this.forceDirect = 1;
						}
						else
						{
							this.forceDirect = -1;
						}
					}
				}
				// Zeroes the ball's rotation before the impulse, while the sprite child keeps
				// showing the old rotation.
				Quaternion localRotation = this.trans.localRotation;
				Quaternion localRotation2 = this.trans.localRotation;
				localRotation2.eulerAngles = Vector3.zero;
				this.trans.localRotation = localRotation2;
				Transform transform = this.trans.Find("sprite");
				if (transform != null)
				{
					transform.localRotation = localRotation;
				}
				this.trans.GetComponent<Rigidbody>().AddForce(new Vector3(0.1f * (float)this.forceDirect, 0f, 0f), ForceMode.Impulse);
			}
		}
	}

	private Transform GetRowCollider(Transform row)
	{
		// Expects children cell0, cell1, ..., each with a collider child, and returns the first
		// inactive one.
		for (int i = 0; i < row.childCount; i++)
		{
			GameObject gameObject = row.transform.Find("cell" + i + "/collider").gameObject;
			if (!gameObject.activeSelf)
			{
				return gameObject.transform;
			}
		}
		return null;
	}

	private void PlayAnimation(GameObject go)
	{
		Animation component = go.transform.Find("zhu").GetComponent<Animation>();
		// Restarts luobo from time 0 only when it is not already playing, so repeated hits do not
		// cut it off midway.
		if (component != null && !component.isPlaying)
		{
			Main.instance.AnimationSample(component, "luobo", 0f);
			component.Play("luobo");
		}
	}
}
