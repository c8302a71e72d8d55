using System.Collections.Generic;

namespace AppDevStory {
	/// <summary>
	/// A hackathon from Resources/Hackathons/Hackathons.json. Location is "all" or location names;
	/// Value is the tier, 8 easiest to 1 hardest.
	/// </summary>
	public class Hackathon {
		public string Key { get; set; }
		public string Name { get; set; }
		public string Location { get; set; }
		public int Value { get; set; }
		public List<string> Categories { get; set; }

		public List<Category> categoryObjects = new List<Category>();

		public void localize() {
			Name = Localization.Get(Key);
		}
	}
}
