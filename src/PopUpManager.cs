/// <summary>
/// Holds the kinds of pop-up that a PopUpCaller can open.
/// </summary>
public class PopUpManager {

	/// <summary>
	/// Message shows the localized message; AskUserName shows the name input in its place.
	/// </summary>
	public enum PopUpType {Message, AskUserName};
}
