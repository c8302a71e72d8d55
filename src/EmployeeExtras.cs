/// <summary>
/// The type of GameStatusHackathons.employeeExtras; nothing in these scripts reads a member of it.
/// </summary>
public class EmployeeExtras {
}
