/// <summary>
/// The money change raised on Events; GameStatus adds it, so a negative amount spends.
/// </summary>
public class OnMoneyChangedEvent : GameEvent {
	public readonly double amount;

	public OnMoneyChangedEvent(double amount) {
		this.amount = amount;
	}
}
