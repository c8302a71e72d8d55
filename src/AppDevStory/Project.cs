/*
 * A project with its platform, category, profits, lifetime in hours and quality.
 */
namespace AppDevStory {
	public class Project {
		public string Name { get; set; }
		public Platform platform { get; set; }
		public Category category { get; set; }
		public double profitTotal { get; set; }
		public double profitDaily { get; set; }
		public int expireIntervalHours { get; set; }
		public long quality { get; set; }

		/// <summary>
		/// 0 when the project has no hours.
		/// </summary>
		public long qualityPerHour() {
			// Integer division truncates: a quality of 1250 over 24 hours gives 52.
			return expireIntervalHours == 0 ? 0 : quality / expireIntervalHours;
		}
	}
}
