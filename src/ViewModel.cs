using System.Collections.Generic;

/// <summary>
/// What each view shows. The views read it, the buttons call the scripts; a new game starts
/// with a new UI.
/// </summary>
public class ViewModel {
	public static ViewModel UI = new ViewModel();

	public ProjectViewModel ProjectView = new ProjectViewModel();
	public HackathonsViewModel HackathonsView = new HackathonsViewModel();
	public CompanyNameViewModel CompanyNameView = new CompanyNameViewModel();
	public PitchViewModel PitchView = new PitchViewModel();
	public NewProjectViewModel NewProjectView = new NewProjectViewModel();
	public HackathonResultViewModel HackathonResultView = new HackathonResultViewModel();
	public MessageViewModel MessageView = new MessageViewModel();
	public StatisticsViewModel StatisticsView = new StatisticsViewModel();
	public ExitViewModel ExitView = new ExitViewModel();
	/// <summary>
	/// The last OnNewInfo text.
	/// </summary>
	public string Info;

	public void closePitchView() {
		PitchView.IsVisible = false;
	}

	/// <summary>
	/// The project the player has open.
	/// </summary>
	public class ProjectViewModel {
		public AppDevStory.Project ProjectObject;
	}

	public class HackathonsViewModel {
		public bool IsVisible;
		public string NextHackathonName;
		public bool IsSpeedUpVisible;
		public bool IsStartEnabled;
		public string IdeaXp;
		public string PitchXp;
	}

	public class CompanyNameViewModel {
		public bool IsVisible;
		public string Name;
	}

	public class PitchViewModel {
		public bool IsVisible;
		public bool IsPositiveVisible;
		public bool IsMiddleVisible;
		public bool IsNegativeVisible;
		public string Result;
	}

	/// <summary>
	/// One line for each button: the ideas, then the reroll.
	/// </summary>
	public class NewProjectViewModel {
		public bool IsVisible;
		public List<string> Ideas = new List<string>();
	}

	public class HackathonResultViewModel {
		public bool IsVisible;
		public List<string> Lines = new List<string>();
	}

	public class MessageViewModel {
		public bool IsVisible;
		public string Title;
		public string Text;
	}

	/// <summary>
	/// The finished projects.
	/// </summary>
	public class StatisticsViewModel {
		public List<string> Projects = new List<string>();
	}

	public class ExitViewModel {
		public bool IsVisible;
		public double Offer;
		public double ExtraCash;
		public int ExtraGold;
	}
}
