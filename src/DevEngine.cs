/// <summary>
/// Develops the office's current project.
/// </summary>
public class DevEngine {
	public AppDevStory.Project currentProject;

	private readonly OfficeScript office;

	public DevEngine(OfficeScript office) {
		this.office = office;
	}

	/// <summary>
	/// The quality is the team's skill total for each hour of the project.
	/// </summary>
	public void estimateProject() {
		long skills = 0;
		foreach(var employee in office.employees) {
			skills += employee.Body.skillTotal();
		}
		currentProject.quality = skills * currentProject.expireIntervalHours;
	}
}
