/// <summary>
/// Carries the text that UIFactory copies into ViewModel.UI.Info when it is raised.
/// </summary>
public class OnNewInfo : GameEvent {
	public readonly string text;

	public OnNewInfo(string text) {
		this.text = text;
	}
}
