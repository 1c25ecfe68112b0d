/*
 * Checks the splash screen, the level-select screen and the button sound by loading the example's
 * scenes and driving them with Game's clicks and waits. SelectLevel seeds the saved records before
 * the load. The tests read the scene back through TextMesh texts, positions in the camera's view
 * and Application.loadedLevelName. LevelTests also uses Text.
 */
using System.Linq;
using UnityEngine;
using Xunit;

// The engine is static: the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// The splash screen, the button sound and the level-select screen, driven through the example's scenes, clicks and waits.
public class MenuTests
{
	public static string Text(string name)
	{
		return GameObject.Find(name).GetComponent<TextMesh>().text;
	}

	private static bool InView(string name)
	{
		// This judges the object's own position, whereas Game.Click judges the middle of its
		// collider.
		return Game.InView(GameObject.Find(name).transform.position);
	}

	// The level-select screen after its first frame, with these records (0: none) for levels 1 to 5.
	private static void SelectLevel(params int[] records)
	{
		PlayerPrefs.DeleteAll();
		// records[n - 1] belongs to level n, and a 0 leaves that key unset, so the screen finds no
		// record for it.
		for (int n = 1; n <= records.Length; n++)
			if (records[n - 1] > 0)
				PlayerPrefs.SetInt("recordL" + n, records[n - 1]);
		Game.Load("selectLevel");
		Game.Wait(0.1f);
	}

	[Fact]
	public void Splash_loads_GUI_four_seconds_after_it_starts_and_not_before()
	{
		Game.Load("splash");
		// 3.9 s is 195 frames, still short of the four seconds; 0.2 s (ten more frames) passes
		// them, and the load happens at the end of that frame.
		Game.Wait(3.9f);
		Assert.Equal("splash", Application.loadedLevelName);
		Game.Wait(0.2f);
		Assert.Equal("GUI", Application.loadedLevelName);
	}

	[Fact]
	public void The_button_sound_survives_the_load_of_another_scene()
	{
		SelectLevel();
		Assert.True(Game.Click("monedaMenu1"));
		Game.Wait(1.1f);
		Assert.Equal("MatchProject1", Application.loadedLevelName);
		Assert.NotNull(GameObject.Find("SonidoButton"));
		Assert.Null(GameObject.Find("records"));
	}

	[Fact]
	public void Without_records_the_keys_are_created_as_0_and_levels_2_to_5_stay_locked()
	{
		SelectLevel();
		for (int n = 1; n <= 5; n++)
		{
			Assert.True(PlayerPrefs.HasKey("recordL" + n));
			Assert.Equal(0, PlayerPrefs.GetInt("recordL" + n));
			Assert.Equal("0", Text("record" + n));
		}
		Assert.Equal("☆☆☆☆☆", Text("starsRecord1"));
		for (int n = 2; n <= 5; n++)
		{
			Assert.False(InView("monedaMenu" + n));
			// Game.Click only finds objects that are in view, so a coin kept out of view cannot be
			// clicked.
			Assert.False(Game.Click("monedaMenu" + n));
		}
	}

	[Fact]
	public void Records_show_with_their_stars_and_bring_the_next_level_into_view()
	{
		// Each record is one above a bound of its level: 21 over 20 earns two stars, and 66 over
		// level 5's 62 earns four.
		SelectLevel(21, 41, 56, 81, 66);
		string[] stars = { "★★☆☆☆", "★★★☆☆", "★★★★☆", "★★★★★", "★★★★☆" };
		for (int n = 1; n <= 5; n++)
		{
			Assert.Equal(PlayerPrefs.GetInt("recordL" + n).ToString(), Text("record" + n));
			Assert.Equal(stars[n - 1], Text("starsRecord" + n));
		}
		for (int n = 2; n <= 5; n++)
			foreach (string part in new[] { "monedaMenu", "Level", "boxRecord", "recordText", "record" })
				Assert.True(InView(part + n), part + n);
		Vector3 coin = GameObject.Find("monedaMenu2").transform.position;
		Assert.Equal(new[] { -0.1910507f, 0.7919433f, -9.268476f }, new[] { coin.x, coin.y, coin.z });
	}

	// Each level's bounds: a record at a bound earns as many stars as the bound's place, one more earns the next star.
	[Fact]
	public void Stars_change_just_above_each_levels_bounds()
	{
		int[][] bounds = { new[] { 20, 35, 45, 60 }, new[] { 25, 40, 50, 65 }, new[] { 25, 40, 55, 70 }, new[] { 30, 45, 62, 80 }, new[] { 30, 45, 62, 80 } };
		string[] stars = { "★☆☆☆☆", "★★☆☆☆", "★★★☆☆", "★★★★☆", "★★★★★" };
		for (int place = 0; place < 4; place++)
			for (int above = 0; above <= 1; above++)
			{
				// For place 0, above 0 gives level 1 a record of 20 and one star, and above 1
				// gives 21 and two stars.
				SelectLevel(bounds.Select(level => level[place] + above).ToArray());
				for (int n = 1; n <= 5; n++)
					Assert.Equal(stars[place + above], Text("starsRecord" + n));
			}
	}

	[Fact]
	public void A_record_in_level_1_only_unlocks_level_2()
	{
		SelectLevel(10);
		Assert.True(InView("monedaMenu2"));
		Assert.Equal("☆☆☆☆☆", Text("starsRecord2"));
		for (int n = 3; n <= 5; n++)
			Assert.False(Game.Click("monedaMenu" + n));
		// Level 2 is in view but has no stars, and level 3's star text stays empty.
		Assert.Equal("", Text("starsRecord3"));
	}

	[Theory]
	[InlineData(1)]
	[InlineData(2)]
	[InlineData(3)]
	[InlineData(4)]
	[InlineData(5)]
	public void A_click_on_an_unlocked_coin_loads_its_level_a_second_later(int level)
	{
		// A record of 1 for every level unlocks all five coins.
		SelectLevel(1, 1, 1, 1, 1);
		Assert.True(Game.Click("monedaMenu" + level));
		Assert.True(GameObject.Find("monedaMenu" + level).animation.IsPlaying("tileDelete"));
		Vector3 label = GameObject.Find("Level" + level).transform.position;
		Assert.Equal(new[] { -211f, 211f, 211f }, new[] { label.x, label.y, label.z });
		// Counting the click frame, 0.92 s is too early and 1.12 s is late enough, so the level
		// loads somewhere between the two.
		Game.Wait(0.9f);
		Assert.Equal("selectLevel", Application.loadedLevelName);
		Game.Wait(0.2f);
		Assert.Equal("MatchProject" + level, Application.loadedLevelName);
	}
}
