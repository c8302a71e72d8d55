/// <summary>
/// The gold change raised on Events; GameStatus adds it, so a negative amount spends.
/// </summary>
public class OnGoldChangedEvent : GameEvent {
	public readonly int amount;

	public OnGoldChangedEvent(int amount) {
		this.amount = amount;
	}
}
