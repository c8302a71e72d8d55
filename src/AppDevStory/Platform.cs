/*
 * A platform a project can target, known only by its Name.
 */
namespace AppDevStory {
	public class Platform {
		public string Name { get; set; }
	}
}
