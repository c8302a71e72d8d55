/*
 * Keeps a player's history of company sales ("exits") and a move counter, prices a possible sale
 * from the current project's total profit, and saves both as JSON. getAcquisitionCost must run
 * before makeAcquisition, because it sets the shared static cost, gold and cash values that
 * makeAcquisition records and that the getters return. makeAcquisition appends the cost to exits
 * and copies the list into a static snapshot. finishAcquisition restores exits from that snapshot,
 * resets moves and the static values, then saves. Web player builds store data in PlayerPrefs;
 * other builds write a file.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using Assets.Scripts.Utils;

public class GameStatusExits : MonoBehaviour {
	public static double lastAcquisitionCost = 0;
	public static int lastExtraGold = 0;
	public static double extraCash = 0f;
	
	/// <summary>
	/// Selling needs at least 4 moves and at least 125000 total profit; 4 moves with 124999 profit
	/// returns false.
	/// </summary>
	public bool isPossibleToSell() {
		if(moves < 4) {
			return false;
		}

		AppDevStory.Project project = ViewModel.UI.ProjectView.ProjectObject;
		if(project.profitTotal < 125000) {
			return false;
		}
		
		return true;
	}
	
	public double getExtraCash() {
		return extraCash;
	}
	
	public int getExtraGold() {
		return lastExtraGold;
	}
	
	public double getAcquisitionCost() {
		AppDevStory.Project project = ViewModel.UI.ProjectView.ProjectObject;
		
		// The price is a random float from 1.5 to 5 times total profit; a profit of 200000 gives
		// 300000 to 1000000.
		lastAcquisitionCost = UnityEngine.Random.Range((float)(project.profitTotal * 1.5), (float)project.profitTotal * 5);
		
		if(lastAcquisitionCost > 100000000000)  {
			lastAcquisitionCost = 100000000000;
		}
		
		// Base gold is 40 on web, else 150 for premium, else 15, plus 10 for each exit counting
		// this one: premium with 2 earlier exits gets 150 + 30 = 180.
		int baseGold = GameStatus.instance.isWebVersion ? 40 : GameStatus.instance.isPremium ? 150 : 15;
		lastExtraGold = baseGold + (exits.Count + 1) * 10;
		if(lastExtraGold > 999) {
			lastExtraGold = 999;
		}
		
		// Extra cash is a fifth of the price: 1000000 gives 200000, and any price above 7500000
		// hits the cap.
		extraCash = lastAcquisitionCost / 5;
		
		if(extraCash > 1500000) {
			extraCash = 1500000;
		}
		
		return lastAcquisitionCost;
	}
	
	public void makeAcquisition() {
		
		// A zero cost means no price was taken since the last reset, so nothing is recorded,
		// though the snapshot at the end still runs.
		if(lastAcquisitionCost != 0d) {
			exits.Add(lastAcquisitionCost);

			// Non-premium players report to the "_free" leaderboards; the cost is truncated to a
			// long.
			Social.ReportScore((long)lastAcquisitionCost, 
				GameStatus.instance.isPremium ? "best_acquisition" : "best_acquisition_free", 
				(bool success) => {
				Debug.Log(success ? "Reported score successfully" : "Failed to report score");
			});
			
			Social.ReportScore(exits.Count,
				GameStatus.instance.isPremium ? "exits" : "exits_free", 
				(bool success) => {
				Debug.Log(success ? "Reported score successfully" : "Failed to report score");
			});
			
			bool mac = false;
			
			// Each milestone (1, 5, 10, 50, 100 exits) fires only when the count equals it
			// exactly.
			if(exits.Count == 1) {
				string id = "exit_1";
				if(mac) {
					id = "mac_" + id;
				}
				
				Social.ReportProgress(GameStatus.instance.isPremium ? id : id + "_free", 100.0f, (bool result) => {
					Debug.Log(result ? "Reported achievement" : "Failed to report achievement");
				});
			}
			
			if(exits.Count == 5) {
				string id = "exit_5";
				if(mac) {
					id = "mac_" + id;
				}
				
				Social.ReportProgress(GameStatus.instance.isPremium ? id : id + "_free", 100.0f, (bool result) => {
					Debug.Log(result ? "Reported achievement" : "Failed to report achievement");
				});
			}
			
			if(exits.Count == 10) {
				string id = "exit_10";
				if(mac) {
					id = "mac_" + id;
				}
				
				Social.ReportProgress(GameStatus.instance.isPremium ? id : id + "_free", 100.0f, (bool result) => {
					Debug.Log(result ? "Reported achievement" : "Failed to report achievement");
				});
			}
			
			if(exits.Count == 50) {
				string id = "exit_50";
				if(mac) {
					id = "mac_" + id;
				}
				
				Social.ReportProgress(GameStatus.instance.isPremium ? id : id + "_free", 100.0f, (bool result) => {
					Debug.Log(result ? "Reported achievement" : "Failed to report achievement");
				});
			}
			
			if(exits.Count == 100) {
				string id = "exit_100";
				if(mac) {
					id = "mac_" + id;
				}
				
				Social.ReportProgress(GameStatus.instance.isPremium ? id : id + "_free", 100.0f, (bool result) => {
					Debug.Log(result ? "Reported achievement" : "Failed to report achievement");
				});
			}
		}
		
		// The snapshot is static, so it outlives this component being cleared or recreated.
		exitsStatic = new List<double>(exits);
	}
	
	public void finishAcquisition() {
		// Needs makeAcquisition to have run first, since copying a null snapshot throws.
		exits = new List<double>(exitsStatic);
		moves = 0;
		lastAcquisitionCost = 0d;
		lastExtraGold = 0;
		extraCash = 0f;
		save();
	}
	
	private static List<double> exitsStatic = null;
	
	private const string GAME_STATUS_SAVE_PATH = "GameStatusExitsSave.json";

	private const string GAME_STATUS_WEB_SAVE_KEY = "GameStatusExits";

	private static GameStatusExits _instance;
	
	/// <summary>
	/// The next access to instance searches the scene again.
	/// </summary>
	public static void clear() {
		_instance = null;
	}
	
	public static GameStatusExits instance
	{
		get
		{
			if (_instance == null)
			{
				_instance = FindObjectOfType(typeof(GameStatusExits)) as GameStatusExits;
				if (_instance == null)
				{
					Debug.Log("Creating GameStatusExits");
					var obj = new GameObject("_Game Status Exits");
					_instance = obj.AddComponent<GameStatusExits>();
				}
			}
			return _instance;
		}
	}
	
	/// <summary>
	/// Only exits and moves are persisted; the static price values are not.
	/// </summary>
	private class GameStatusSave
	{	
		public List<double> exits { get; set; }
		
		public int moves { get; set; }
		
	}
	
	private void PopulateFromSave(GameStatusSave save)
	{
		exits = save.exits;
		moves = save.moves;

		// A save with no exits list becomes an empty list, so Count works.
		if(exits == null) {
			exits = new List<double>();
		}
	}
	
	private GameStatusSave CreateSave()
	{

		if(exits == null) {
			exits = new List<double>();
		}
		
		var save = new GameStatusSave();
		// A copy, so later changes to exits do not touch the save object.
		save.exits = new List<double>(exits);
		save.moves = moves;
		return save;
	}
	
	public List<double> exits { get; set; }
	
	public int moves {get; set;}
	
	public void save()
	{
		
		 if(Application.isWebPlayer)
		 {
			var data = JsonFx.Json.JsonWriter.Serialize(CreateSave());
			PlayerPrefs.SetString(GAME_STATUS_WEB_SAVE_KEY, data);
			return;
		}
		
		var save = CreateSave();
		FileUtils.SafeWriteToFile(JsonFx.Json.JsonWriter.Serialize(save), GAME_STATUS_SAVE_PATH);
	}
	
	public bool load()
	{
		// Cleared first, so a failed load leaves an empty history; moves keeps its old value.
		exits = new List<double>();
		
		if(Application.isWebPlayer)
		{
			var data = PlayerPrefs.GetString(GAME_STATUS_WEB_SAVE_KEY);
			var save = JsonFx.Json.JsonReader.Deserialize<GameStatusSave>(data);
			if (save != null)
			{
				PopulateFromSave(save);
				return true;
			} 
			else
			{
				return false;
			}
		}

		var fileSave = FileUtils.LoadAndDeserialize<GameStatusSave>(GAME_STATUS_SAVE_PATH);
		if(fileSave != null) {
			PopulateFromSave(fileSave);
			return true;
		}
		return false;
	}
	
}
