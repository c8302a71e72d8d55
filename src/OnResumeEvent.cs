/// <summary>
/// An event with no data; its type alone selects its listeners on Events.
/// </summary>
public class OnResumeEvent : GameEvent {
}
