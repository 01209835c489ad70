using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// A toast on its own object: Initialize shows it with the text of keyString, its button runs
/// onAccept, and FadeOut hides it.
/// </summary>
public class ToastController : MonoBehaviour {

	public string keyString;
	public LabelManager label;
	// A child of the toast, placed at deltaPositionButton from the toast's centre.
	public GameObject button;
	public Vector3 deltaPositionButton;
	public List<EventDelegate> onAccept;

	public void Initialize () {
		gameObject.SetActive(true);
		label.UpdateLabel(keyString);
		button.transform.localPosition = deltaPositionButton;
	}

	/// <summary>
	/// Called by the toast's button.
	/// </summary>
	public void Accept () {
		EventDelegate.Execute(onAccept);
	}

	public void FadeOut () {
		gameObject.SetActive(false);
	}
}
