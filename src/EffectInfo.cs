/// <summary>
/// What a training adds to an employee's skills.
/// </summary>
public class EffectInfo {
	public string name;
	public string description;
	/// <summary>
	/// The four skill amounts are what Body.train adds, each to the skill of the same name; a
	/// negative amount lowers it.
	/// </summary>
	public int programming;
	public int concept;
	public int art;
	public int sound;
	public int price;
	public int duration;

	/// <summary>
	/// Each argument goes to the field of the same name.
	/// </summary>
	public EffectInfo(string name, string description, int programming, int concept, int art, int sound, int price, int duration) {
		this.name = name;
		this.description = description;
		this.programming = programming;
		this.concept = concept;
		this.art = art;
		this.sound = sound;
		this.price = price;
		this.duration = duration;
	}
}
