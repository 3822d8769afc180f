using UnityEngine;

/// <summary>
/// This script, when attached to a label, will allow you to select between different languages.
/// The language selection can be accessed and changed via UIPopupList.current.value.
/// </summary>

[RequireComponent(typeof(UIPopupList))]
[AddComponentMenu("NGUI/Interaction/Language Selection")]
public class LanguageSelection : MonoBehaviour
{
	UIPopupList mList;

	void Awake()
	{
		mList = GetComponent<UIPopupList>();
		// Runs before Start attaches the onChange handler, so setting the initial value here does
		// not trigger it.
		Refresh();
	}

	void Start()
	{
		EventDelegate.Add(mList.onChange, delegate() { Localization.language = UIPopupList.current.value; });
	}

	/// <summary>
	/// Refresh the list of languages.
	/// </summary>

	public void Refresh ()
	{
		if (mList != null && Localization.knownLanguages != null)
		{
			// Cleared first so repeated calls do not duplicate entries.
			mList.Clear();
			for (int i = 0, imax = Localization.knownLanguages.Length; i < imax; ++i)
				mList.items.Add(Localization.knownLanguages[i]);
			mList.value = Localization.language;
		}
	}
}
