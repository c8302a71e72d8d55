/// <summary>
/// An event that carries the Project it announces to its listeners.
/// </summary>
public class OnProjectCreatedEvent : GameEvent {
	public readonly AppDevStory.Project project;

	public OnProjectCreatedEvent(AppDevStory.Project project) {
		this.project = project;
	}
}
