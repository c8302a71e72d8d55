using System.Collections.Generic;
using AppDevStory;

/// <summary>
/// The platforms and project categories that a hackathon project can be made for.
/// </summary>
public class ConstData {
	public static readonly ConstData instance = new ConstData();

	public Dictionary<string, Platform> Platforms = new Dictionary<string, Platform> {
		{ "Android", new Platform { Name = "Android" } }
	};

	public Dictionary<string, Category> Categories = new Dictionary<string, Category> {
		{ "Social", new Category { Key = "Social", Name = "Social" } }
	};
}
