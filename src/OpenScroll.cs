using UnityEngine;

/// <summary>
/// Manages one group of customization icons: the group is shown while at least one of its icons
/// is selected.
/// </summary>
public class OpenScroll : MonoBehaviour {

	public CustomizationScroll[] icons;

	/// <summary>
	/// Called by an icon with its new selection. Shows or hides every icon of the group and returns
	/// whether the group stays shown.
	/// </summary>
	public bool CheckGroup (bool selected) {
		bool shown = selected;
		foreach (CustomizationScroll icon in icons) {
			if (icon.isSelected()) {
				shown = true;
			}
		}
		foreach (CustomizationScroll icon in icons) {
			icon.setGroupSelected(shown);
		}
		return shown;
	}
}
