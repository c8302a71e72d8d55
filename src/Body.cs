using System;

/// <summary>
/// An employee's skills.
/// </summary>
public class Body {
	public AppDevStory.Person person;
	public int programming;
	public int concept;
	public int art;
	public int sound;

	public void train(EffectInfo effect) {
		programming += effect.programming;
		concept += effect.concept;
		art += effect.art;
		sound += effect.sound;
	}

	public int skillTotal() {
		return programming + concept + art + sound;
	}

	/// <summary>
	/// One star for each 100 skill points.
	/// </summary>
	public int starLevel() {
		return skillTotal() / 100;
	}

	public int getMaxDesign() {
		return Math.Max(concept, art);
	}
}
