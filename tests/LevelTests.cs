/*
 * Plays the memory levels end to end through Game's clicks and waits, and checks the deal, the
 * score, the combos, the clock, pause and the saved records. Each test starts with Play, which
 * wipes the saved preferences and loads a fresh level. The helpers then read the scene back: the
 * generator's TextMesh for the clock and the score, each tile's Animation for its last clip, and
 * Host.drawn for the GUI of the last frame.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

// The five memory levels, played through the example's scenes with clicks and waits.
public class LevelTests
{
	/// <summary>
	/// The five frames (0.1 s at 0.02 s a frame) let each new script's Start and first Update run
	/// before the test clicks anything.
	/// </summary>
	private static void Play(int level)
	{
		PlayerPrefs.DeleteAll();
		Game.Load("MatchProject" + level);
		Game.Wait(0.1f);
	}

	private static string Tile(int kind, string side = "a")
	{
		// Kind 3, side b gives "3_b(Clone)"; the prefabs in Scenes are named <kind>_a and
		// <kind>_b.
		return kind + "_" + side + "(Clone)";
	}

	// Both tiles of a kind, and the time the generator takes to judge them (0.35 s and 0.25 s), ended before a time bonus counts its first second (0.06 s later).
	private static void Pair(int kind)
	{
		Assert.True(Game.Click(Tile(kind)));
		Assert.True(Game.Click(Tile(kind, "b")));
		Game.Wait(0.64f);
	}

	private static int Score()
	{
		// The score is the second line of the generator's text; the first line starts with the
		// clock.
		return int.Parse(MenuTests.Text("generator").Split('\n')[1]);
	}

	private static bool Playing(string tile, string clip)
	{
		return GameObject.Find(tile).animation.IsPlaying(clip);
	}

	private static List<GameObject> Board()
	{
		// In Scenes.Tile only the root gets an Animation, so the face children are left out.
		return Host.objects.Where(gameObject => gameObject.name.EndsWith("(Clone)") && gameObject.animation).ToList();
	}

	// A tile that no GUI button drawn in the last frame covers, so that a click on it reaches the board.
	private static string Uncovered()
	{
		foreach (GameObject tile in Board())
		{
			// Screen points have their origin at the bottom left and GUI rects at the top left, so
			// y is flipped before the test; null means every tile is covered.
			Vector3 point = Camera.main.WorldToScreenPoint(tile.transform.position);
			if (!Host.drawn.Any(control => control.kind == "button" && control.rect.Contains(new Vector3(point.x, Screen.height - point.y, 0))))
				return tile.name;
		}
		return null;
	}

	private static bool Drawn(string text)
	{
		return Host.drawn.Any(control => control.text.Contains(text));
	}

	[Theory]
	[InlineData(1, 16, "01:02", 2)]
	[InlineData(2, 20, "01:12", 2)]
	[InlineData(3, 24, "01:22", 2)]
	[InlineData(4, 30, "01:52", 2)]
	[InlineData(5, 30, "01:42", 3)]
	public void A_level_is_played_to_a_win_and_saves_its_record(int level, int tiles, string start, int firstGain)
	{
		Play(level);
		List<GameObject> board = Board();
		// Each tile is dealt once, at its own position, and the deal is shuffled, so the scene
		// order differs from the sorted names.
		Assert.Equal(tiles, board.Select(tile => tile.name).Distinct().Count());
		Assert.Equal(tiles, board.Select(tile => (tile.transform.position.x, tile.transform.position.y)).Distinct().Count());
		Assert.NotEqual(board.Select(tile => tile.name).OrderBy(name => name), board.Select(tile => tile.name));
		Assert.StartsWith(start, MenuTests.Text("generator"));
		// The pause button "| |" is not drawn at first, and it is drawn three seconds later.
		Assert.False(Drawn("| |"));
		Game.Wait(3);
		Assert.True(Drawn("| |"));
		// Each pair of the unbroken chain earns one more than the last.
		int score = 0;
		for (int kind = 1; kind <= tiles / 2; kind++)
		{
			Pair(kind);
			// With firstGain 2, level 1 scores 2, then 5, then 9: each pair adds firstGain plus
			// one for every earlier pair in the chain.
			Assert.Equal(score + firstGain + kind - 1, Score());
			score = Score();
		}
		// The saved record ends up above the sum of the pair gains, so the win adds more than the
		// pairs alone.
		Game.Wait(8);
		int record = PlayerPrefs.GetInt("recordL" + level);
		Assert.True(record > score);
		Assert.EndsWith(" " + record, MenuTests.Text("generator"));
		Assert.True(Drawn("NEW RECORD: " + record));
		Assert.True(Drawn("★★★★★"));
		Assert.True(Game.Click("SELECT LEVEL"));
		Assert.Equal("selectLevel", Application.loadedLevelName);
	}

	[Fact]
	public void Consecutive_pairs_show_their_combos()
	{
		Play(1);
		Assert.True(Game.Click(Tile(1)));
		Assert.True(Playing(Tile(1), "tileReveal"));
		Assert.True(Game.Click(Tile(1, "b")));
		Game.Wait(0.7f);
		// 0.7 s covers the judging of a match, after which both tiles of kind 1 play tileDelete.
		Assert.True(Playing(Tile(1), "tileDelete") && Playing(Tile(1, "b"), "tileDelete"));
		Assert.Equal(2, Score());
		Pair(2);
		Assert.Equal(5, Score());
		Assert.Equal("FIRST COMBO !", MenuTests.Text("comboXBueno").Trim());
		Pair(3);
		Assert.Equal(9, Score());
		Assert.Equal("Double Combo x2", MenuTests.Text("comboXBueno").Trim());
	}

	[Fact]
	public void A_wrong_pair_or_the_same_tile_twice_is_hidden_again_and_restarts_the_combo()
	{
		Play(1);
		Pair(1);
		Pair(2);
		Assert.True(Game.Click(Tile(3)));
		Assert.True(Game.Click(Tile(4)));
		Assert.True(Game.Click(Tile(5)));
		// A third tile is not revealed while two unmatched tiles are showing.
		Assert.False(Playing(Tile(5), "tileReveal"));
		Game.Wait(1);
		Assert.True(Playing(Tile(3), "tileHide") && Playing(Tile(4), "tileHide"));
		Assert.Equal("Level 1", MenuTests.Text("comboXBueno").Trim());
		Assert.Equal(5, Score());
		Assert.True(Game.Click(Tile(6)));
		Assert.True(Game.Click(Tile(6)));
		Game.Wait(1);
		Assert.True(Playing(Tile(6), "tileHide"));
		Assert.Equal(5, Score());
		Pair(5);
		// The chain restarted, so pair 5 gains only the first gain of 2: 5 + 2 = 7.
		Assert.Equal(7, Score());
	}

	[Fact]
	public void When_the_time_is_over_the_player_loses_and_no_record_is_written()
	{
		Play(1);
		Pair(1);
		// The clock starts at 01:02 (62 s). Play's 0.1 s, two click frames (0.04 s), Pair's 0.64 s
		// and this wait add up to 61.78 s, and the next wait brings it to 62.78 s.
		Game.Wait(61);
		Assert.False(Drawn("YOU LOSE"));
		Game.Wait(1);
		Assert.True(Drawn("The Time is over"));
		Assert.True(Drawn("YOU LOSE"));
		string tile = Uncovered();
		Assert.True(Game.Click(tile));
		Assert.False(Playing(tile, "tileReveal"));
		Assert.False(PlayerPrefs.HasKey("recordL1"));
		Assert.True(Game.Click("SELECT LEVEL"));
		Assert.Equal("selectLevel", Application.loadedLevelName);
	}

	[Fact]
	public void A_record_is_kept_when_the_new_score_is_not_better()
	{
		Play(1);
		// The record is set after the load, so Play's DeleteAll cannot erase it; the eight pairs
		// clear level 1's sixteen tiles.
		PlayerPrefs.SetInt("recordL1", 500);
		for (int kind = 1; kind <= 8; kind++)
			Pair(kind);
		Game.Wait(8);
		Assert.Equal(500, PlayerPrefs.GetInt("recordL1"));
		Assert.True(Drawn("Score: " + Score()));
		Assert.False(Drawn("NEW RECORD"));
	}

	[Fact]
	public void Pause_stops_the_timer_and_the_clicks_until_resumed_and_offers_restart_and_select_level()
	{
		Play(1);
		Game.Wait(3.5f);
		Assert.True(Game.Click("| |"));
		string time = MenuTests.Text("generator");
		Assert.True(Drawn("PAUSE"));
		Game.Wait(5);
		Assert.Equal(time, MenuTests.Text("generator"));
		string tile = Uncovered();
		Assert.True(Game.Click(tile));
		Assert.False(Playing(tile, "tileReveal"));
		Assert.True(Game.Click("RESUME"));
		// 0.1 s after RESUME the text still matches, and after a further second it has moved on.
		Game.Wait(0.1f);
		Assert.Equal(time, MenuTests.Text("generator"));
		Game.Wait(1);
		Assert.NotEqual(time, MenuTests.Text("generator"));
		Assert.True(Game.Click(tile));
		Assert.True(Playing(tile, "tileReveal"));
		Assert.True(Game.Click("| |"));
		// The "▻" button closes the pause just as RESUME does.
		Assert.True(Game.Click("▻"));
		Game.Wait(0.1f);
		Assert.False(Drawn("PAUSE"));
		Assert.True(Game.Click("| |"));
		Assert.True(Game.Click("RESTART"));
		Game.Wait(0.1f);
		Assert.Equal("MatchProject1", Application.loadedLevelName);
		Assert.StartsWith("01:02", MenuTests.Text("generator"));
		Game.Wait(3.5f);
		Assert.True(Game.Click("| |"));
		Assert.True(Game.Click("SELECT LEVEL"));
		Assert.Equal("selectLevel", Application.loadedLevelName);
	}
}
