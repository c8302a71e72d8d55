/*
 * Checks that loading the hackathon catalog into an empty scene, with no game controller, links
 * categories with the ideas and hackathons that name them in both directions, and gives each
 * category, idea and hackathon a name different from its key.
 */
using System.Linq;
using Xunit;

public class CatalogTests {
	[Fact]
	public void loadLinksIdeasAndHackathonsToTheirCategoriesAndNamesEveryEntry() {
		NewGame.emptyScene();
		
		GameStatusHackathons.instance.load();
		
		var hacks = GameStatusHackathons.instance;
		Assert.NotEmpty(hacks.categories);
		Assert.NotEmpty(hacks.ideas);
		Assert.Equal(18, hacks.hackathons.Length);
		foreach(var idea in hacks.ideas) {
			// Both sides are sorted so order does not matter, but a missing, extra or repeated
			// link still fails the match.
			Assert.Equal(idea.Categories.OrderBy(k => k), idea.categoryObjects.Select(c => c.Key).OrderBy(k => k));
			Assert.All(idea.categoryObjects, c => Assert.Contains(idea, c.ideaObjects));
		}
		foreach(var hackathon in hacks.hackathons) {
			Assert.Equal(hackathon.Categories.OrderBy(k => k), hackathon.categoryObjects.Select(c => c.Key).OrderBy(k => k));
			Assert.All(hackathon.categoryObjects, c => Assert.Contains(hackathon, c.hackathonObjects));
		}
		var entries = hacks.categories.Select(c => new { c.Key, c.Name })
			.Concat(hacks.ideas.Select(i => new { i.Key, i.Name }))
			.Concat(hacks.hackathons.Select(h => new { h.Key, h.Name }));
		Assert.All(entries, e => Assert.NotEqual(e.Key, e.Name));
	}
}
