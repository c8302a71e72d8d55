/// <summary>
/// Base of all events; Events dispatches on each event's exact runtime type.
/// </summary>
public class GameEvent {
}
