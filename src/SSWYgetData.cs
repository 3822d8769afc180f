/*
 * An editing helper that lays out sprite items and records their layout as text. Start wires Btn
 * to ClickBtn. If Save holds text, Start also rebuilds items under gobj from it through init.
 * ClickBtn walks the children named "<itemBase name> (1)", "(2)" and so on, builds a "sprite,x,y"
 * list joined by ';', and logs it. This is the same entry format that the help view parses.
 */
using UnityEngine;

public class SSWYgetData : MonoBehaviour
{

	public GameObject Main;
	public UILabel uil;
	public GameObject itemBase;
	public GameObject gobj;
	public UILabel Save;
	public GameObject Btn;


	// Use this for initialization
	void Start ()
	{
		if (Btn != null)
			UIEventListener.Get (Btn).onClick = ClickBtn;
		else
			Debug.LogError ("请挂选Btn的Gameobject");

		if (Save != null) {
			if (!string.IsNullOrEmpty(Save.text)) {
				init ();
			} else {
				Debug.LogError("Save数据为null可能为第一次制作或者没有在Save写入上一次制作的保存记录");
			}
		} else {
			Debug.LogError ("请挂选Save的GameObject");
		}

	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}

	void init ()
	{
		Debug.Log ("StartInit");
		string[] str = Save.text.Split (';');
		int num = str.Length;
		// Items are named "SpriteItem (i)" from 1 up. ClickBtn looks them up by itemBase.name, so
		// they are found again only when itemBase is named "SpriteItem".
		for (int i = 1; i <= num; i++) {
			string[] item = str [i - 1].Split (',');
			GameObject sup = GameObject.Instantiate (itemBase) as GameObject;
			sup.name = "SpriteItem (" + i + ")";
			sup.transform.parent = gobj.transform;
			int posX = System.Convert.ToInt32 (item [1]);
			int posY = System.Convert.ToInt32 (item [2]);
			sup.transform.localPosition = new Vector3 (posX, posY, 0);
			sup.transform.localScale = Vector3.one;
			sup.GetComponent<UISprite> ().spriteName = item [0];
			sup.GetComponent<UIWidget> ().MakePixelPerfect ();
			sup.SetActive (true);
		}
	}

	public void ClickBtn (GameObject go)
	{
		if (uil != null) {
			Debug.Log ("label.text = " + uil.text);
		} else {
			Debug.LogError ("请选择Label目标到uil");
		}

		if (gobj == null) {
			Debug.LogError ("请选择Object目标到gobj");
			return;
		}

		string ImageData = string.Empty;
		// The string is built only when gobj has more than two children; otherwise ImageData stays
		// empty and nothing is logged.
		if (gobj.transform.childCount > 2) {
			string BaseName = string.Empty;
			if (itemBase != null) {
				BaseName = itemBase.name;
			} else {
				Debug.LogError ("请选择SpriteItem目标到ItemBase");
			}
			// The loop stops at the first missing index, so items (1), (2) and (4) record only (1)
			// and (2).
			for (int i = 1; gobj.transform.Find (BaseName + " (" + i + ")") != null; i++) {
				Transform temp = gobj.transform.Find (BaseName + " (" + (i) + ")");
				ImageData += temp.GetComponent<UISprite> ().spriteName;
				ImageData += ",";
				// Positions are written as float text, e.g. "a,10,-20;".
				ImageData += temp.localPosition.x;
				ImageData += ",";
				ImageData += temp.localPosition.y;
				ImageData += ";";
			}
			// Drops the trailing ';', so "a,10,-20;b,30,40;" becomes "a,10,-20;b,30,40".
			if (ImageData.Length > 0)
				ImageData = ImageData.Substring (0, ImageData.Length - 1);
			Debug.Log ("ImageData = " + ImageData);
		}
	}
}
