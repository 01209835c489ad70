using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Opens and closes one pop-up window with a localized title and message. The window's accept and
/// cancel buttons call Accept and Cancel, which run the event lists; closing is left to those lists.
/// </summary>
public class PopUpCaller : MonoBehaviour {

	public string titleKeyString;
	public string messageKeyString;
	public PopUpManager.PopUpType messageType;

	// The window, hidden while the pop-up is closed.
	public GameObject popUp;
	public LabelManager titleContainer;
	public LabelManager messageContainer;
	// Only AskUserName pop-ups have one; it is shown instead of the message.
	public GameObject inputField;

	public List<EventDelegate> acceptEvents;
	public List<EventDelegate> cancelEvents;

	public void Initialize () {
		popUp.SetActive(true);
		titleContainer.UpdateLabel(titleKeyString);
		messageContainer.UpdateLabel(messageKeyString);
		bool askName = (messageType == PopUpManager.PopUpType.AskUserName);
		messageContainer.gameObject.SetActive(!askName);
		if (inputField != null) {
			inputField.SetActive(askName);
		}
	}

	public void Terminate () {
		popUp.SetActive(false);
	}

	/// <summary>
	/// Changes the title of the open pop-up only; the next Initialize shows titleKeyString again.
	/// </summary>
	public void UpdateTitle (string key) {
		titleContainer.UpdateLabel(key);
	}

	public void Accept () {
		EventDelegate.Execute(acceptEvents);
	}

	public void Cancel () {
		EventDelegate.Execute(cancelEvents);
	}
}
