using System.Collections.Generic;

namespace AppDevStory {
	/// <summary>
	/// An idea from Resources/Hackathons/Ideas.json. Categories holds category keys.
	/// </summary>
	public class Idea {
		public string Key { get; set; }
		public string Name { get; set; }
		public int Value { get; set; }
		public int Complexity { get; set; }
		public List<string> Categories { get; set; }

		public List<Category> categoryObjects = new List<Category>();

		public void localize() {
			Name = Localization.Get(Key);
		}
	}
}
