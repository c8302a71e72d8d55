// The console host: it plays the engine's part (an empty scene, the game controller object and
// the clock) and the player's part (the buttons and the typed text), one command a line. The
// game's logic is all in src/.
using System;
using System.Collections;
using System.IO;
using AppDevStory;
using UnityEngine;

static class Program {
	/// <summary>
	/// Printed at start-up and again whenever a command is unknown or its argument does not parse,
	/// both of which surface as FormatException.
	/// </summary>
	const string COMMANDS = "wait N | hackathons | start | idea N | pitcher N | pitch | press | speedup hack|idea|pitch | code TEXT | open NAME PROFIT | sell | accept | quit";

	/// <summary>
	/// The saves go to the folder given as the argument, or to a new one: a new game.
	/// </summary>
	static void Main(string[] args) {
		// FileUtils reads and writes under Application.persistentDataPath, so the first argument
		// picks which saves load; without it, a fresh temporary folder with the prefix "game"
		// starts from nothing.
		Application.persistentDataPath = args.Length > 0 ? args[0] : Directory.CreateTempSubdirectory("game").FullName;
		Scene.Clear();
		// Adding the GameController is what starts a game: its Start builds the office with one
		// employee per Person value and loads the saved state.
		new GameObject("Game Controller").AddComponent<GameController>();
		Console.WriteLine("Commands: " + COMMANDS);
		show();
		
		string line;
		// The loop ends at end of input or on a line that trims to "quit"; show runs after every
		// command, including one that failed.
		while((line = Console.ReadLine()) != null && line.Trim() != "quit") {
			// Split with a count of 2 cuts at the first space only, so "open My App 500" gives the
			// command "open" and the argument "My App 500"; an empty line gives "", which reaches
			// default and throws.
			string[] words = line.Trim().Split(' ', 2);
			string argument = words.Length > 1 ? words[1] : "";
			try {
				play(words[0], argument);
			} catch(FormatException) {
				Console.WriteLine("Commands: " + COMMANDS);
			}
			show();
		}
	}

	static void play(string command, string argument) {
		GameStatusHackathons hacks = GameStatusHackathons.instance;
		ViewModel ui = ViewModel.UI;
		switch(command) {
			// N is parsed as a float and handed to Scene.Advance; GameController schedules nextDay
			// every 300 seconds of engine time.
			case "wait": Scene.Advance(float.Parse(argument)); break;
			case "hackathons": UIFactory.instance.openHackathonsView(); break;
			case "start":
				// openHackathonsView sets this flag only on hackathon day when none is running, so
				// "hackathons" must run first to refresh it.
				if(ui.HackathonsView.IsStartEnabled) { UIFactory.instance.hackathonsViewStartPressed(); }
				else { Console.WriteLine("The Start button is not enabled."); }
				break;
			case "idea":
				// N counts from 0 in the order show prints the Ideas lines; the last line is the
				// new-ideas button.
				if(ui.NewProjectView.IsVisible) { hacks.ideasWindowButtonPressed(int.Parse(argument)); }
				else { Console.WriteLine("The ideas window is not open."); }
				break;
			case "pitcher":
				int index = int.Parse(argument);
				var employees = GameStatus.instance.currentOfficeScript.employees;
				// The index is checked against the office's employee list, which
				// GameController.Start fills in Person enum order.
				if(index >= 0 && index < employees.Count) { hacks.pitcher = employees[index]; }
				else { Console.WriteLine("The office has " + employees.Count + " employees."); }
				break;
			case "pitch": UIFactory.instance.openPitchView(); break;
			case "press":
				// If more than one button is shown, the positive one wins, then the middle one.
				if(!ui.PitchView.IsVisible) { Console.WriteLine("The pitch view is not open."); }
				else if(ui.PitchView.IsPositiveVisible) { hacks.goodPitch(); }
				else if(ui.PitchView.IsMiddleVisible) { hacks.okPitch(); }
				else if(ui.PitchView.IsNegativeVisible) { hacks.badPitch(); }
				else { Console.WriteLine("No pitch button is shown."); }
				break;
			case "speedup":
				if(argument != "hack" && argument != "idea" && argument != "pitch") { throw new FormatException(); }
				// "hack" becomes "speedUpHack", and "idea" becomes "speedUpIdea"; the next call
				// answers yes in the confirmation.
				hacks.currentSpeedUp = "speedUp" + char.ToUpper(argument[0]) + argument.Substring(1);
				hacks.areYouSurePositiveResponce();
				break;
			case "code":
				// The view is made visible and given the text before checkCodes is called, as a
				// player would type it.
				ui.CompanyNameView.IsVisible = true;
				ui.CompanyNameView.Name = argument;
				hacks.checkCodes();
				break;
			case "open":
				// Cutting at the last space lets the name hold spaces: "My App 500" gives Name "My
				// App" and profitTotal 500.
				int space = argument.LastIndexOf(' ');
				if(space < 0) { throw new FormatException(); }
				ui.ProjectView.ProjectObject = new Project { Name = argument.Substring(0, space), profitTotal = double.Parse(argument.Substring(space + 1)) };
				break;
			case "sell":
				if(ui.ProjectView.ProjectObject != null) { UIFactory.instance.openExitView(); }
				else { Console.WriteLine("Open a project first."); }
				break;
			case "accept":
				if(ui.ExitView.IsVisible) { UIFactory.instance.exitViewAcceptPressed(); }
				else { Console.WriteLine("There is no offer to accept."); }
				break;
			default: throw new FormatException();
		}
	}

	/// <summary>
	/// Prints every visible view, then money and gold. The message and the results are read and
	/// closed.
	/// </summary>
	static void show() {
		// ViewModel's public fields are walked by reflection; the static UI field and any field
		// without an IsVisible field of its own (ProjectView, StatisticsView, Info) are skipped.
		foreach(var field in typeof(ViewModel).GetFields()) {
			object view = field.IsStatic ? null : field.GetValue(ViewModel.UI);
			var isVisible = view == null ? null : view.GetType().GetField("IsVisible");
			if(isVisible == null || !(bool)isVisible.GetValue(view)) {
				continue;
			}
			Console.WriteLine("[" + field.Name + "]");
			// A list prints one line per item with its index; the IsVisible flag itself is not
			// printed.
			foreach(var member in view.GetType().GetFields()) {
				object value = member.GetValue(view);
				if(value is IList list) {
					for(int i = 0; i < list.Count; i++) {
						Console.WriteLine("  " + member.Name + " " + i + ": " + list[i]);
					}
				} else if(member != isVisible) {
					Console.WriteLine("  " + member.Name + ": " + value);
				}
			}
		}
		if(!string.IsNullOrEmpty(ViewModel.UI.Info)) {
			Console.WriteLine("Info: " + ViewModel.UI.Info);
		}
		Console.WriteLine("Time: " + Time.time + " s  Money: " + GameStatus.instance.money + "  Gold: " + GameStatus.instance.gold);
		// Only these two views are hidden after printing, so each shows once; the others stay
		// until game code closes them.
		ViewModel.UI.MessageView.IsVisible = false;
		ViewModel.UI.HackathonResultView.IsVisible = false;
	}
}
