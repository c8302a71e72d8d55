using System.Collections.Generic;

namespace AppDevStory {
	/// <summary>
	/// A hackathon nomination from Resources/Hackathons/Categories.json, linked back to its ideas
	/// and hackathons when they load.
	/// </summary>
	public class Category {
		public string Key { get; set; }
		public string Name { get; set; }

		public List<Idea> ideaObjects = new List<Idea>();
		public List<Hackathon> hackathonObjects = new List<Hackathon>();

		public void localize() {
			Name = Localization.Get(Key);
		}
	}
}
