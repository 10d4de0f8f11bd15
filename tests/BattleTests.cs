/*
 * Drives the battle scenes through GameTest commands and checks the boards that the game keeps in
 * static arrays. Boards are indexed [x, y], with playable cells at x 1..12 and y 1..8. Ship cells
 * hold a code, shot cells turn to -2, and each ship's ring grid marks its surrounding cells with
 * -1. Helpers start a battle against the computer or between two players; tests then fire shots
 * and compare boards, labels, sprites and sounds. The hunting tests write GameLoadCPU's aim state
 * directly, so they must run after the battle scene has started.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class BattleTests : GameTest
{
	/// <summary>
	/// Ship codes, in the same order Grids lists their ring grids. The tens digit is the length,
	/// except for 4, the four-cell ship. The lengths sum to 4+3+3+2+2+2+1+1+1+1 = 20 cells.
	/// </summary>
	static readonly int[] Codes = { 4, 32, 31, 23, 22, 21, 14, 13, 12, 11 };
	/// <summary>
	/// Examples: 32 gives 3 and 14 gives 1; 4 is kept as 4 because 4/10 would be 0.
	/// </summary>
	static int Size(int code) { return code == 4 ? 4 : code / 10; }

	/// <summary>
	/// Cell objects are named by an offset plus y*100 + x, so cell (3,5) under offset 10000 is
	/// "10503".
	/// </summary>
	static string Sprite(int cell) { return Get<UISprite>(cell.ToString()).spriteName; }
	static List<AudioClip> Played(string name) { return Get<AudioSource>(name).played; }
	static Vector3 At(string name) { return Obj(name).transform.localPosition; }

	/// <summary>The cells of a board holding a value, in the order the host's "aim" scans them.</summary>
	static List<(int x, int y)> Cells(int[,] b, Func<int, bool> which)
	{
		var cells = new List<(int, int)>();
		for (int y = 1; y < 9; y++)
			for (int x = 1; x < 13; x++)
				if (which(b[x, y])) cells.Add((x, y));
		return cells;
	}

	static void WaitUntil(Func<bool> done)
	{
		// Steps one simulated second at a time, for at most 300 seconds, then fails if the
		// condition still does not hold.
		for (int s = 0; s < 300 && !done(); s++) Do("wait 1");
		Assert.True(done());
	}

	/// <summary>The panel is open again for the player (or the player has lost).</summary>
	static bool PlayersTurn() { return At("DefBlocker").y == 630f || Text("PlayerShipsCountLabel") == "0"; }

	static void StartCpuBattle()
	{
		// After the menu, opponent choice and placement, the camera gets its "starting" message
		// and the test waits four seconds before the first shot.
		Do("wait 2", "click PlayButMenu", "wait 1", "click CPUBut", "wait 1", "click PlayButPosCPU", "wait 1.5",
			"send CameraRoot starting", "wait 4");
		Assert.Equal("game_scene_stickman_cpu", Scene);
	}

	static void StartTwoPlayerBattle()
	{
		// Both placement screens are confirmed with the same PlayButPosCPU button; each player's
		// fleet is whatever that screen laid.
		Open("ship_positions_player1_stickman");
		Assert.Equal(Words.arrange_ships_player1, Text("Player1ArrangeLabel"));
		Do("click PlayButPosCPU", "wait 1");
		Assert.Equal(Words.arrange_ships_player2, Text("Player2ArrangeLabel"));
		Do("click PlayButPosCPU", "wait 1.5");
		Assert.Equal("game_scene_stickman_2players", Scene);
	}

	/// <summary>
	/// Starting from 4 games and 2 wins, one victory must give 5 and 3, log LevelWin and play the
	/// camera's end animation.
	/// </summary>
	[Fact]
	public void Battle_against_the_computer_is_won_by_sinking_all_ten_ships_and_the_win_is_recorded()
	{
		PlayerPrefs.SetInt("games_count", 4);
		PlayerPrefs.SetInt("win_count_cpu", 2);
		StartCpuBattle();

		var counts = new List<string>();
		// Twenty shots for twenty ship cells. The count label must read 9 down to 0, each value
		// recorded once, and empty label text is skipped.
		for (int shot = 0; shot < 20; shot++)
		{
			Do("aim 1");
			WaitUntil(PlayersTurn);
			string count = Text("EnemyShipsCountLabel");
			if (count != "" && counts.LastOrDefault() != count) counts.Add(count);
		}

		Assert.Equal(Enumerable.Range(0, 10).Reverse().Select(n => n.ToString()), counts);
		Assert.Empty(Cells(CPUShipPos.b, c => c > 0));
		Assert.Equal("stickman_win_cpu", PlayerPrefs.GetString("result"));
		Assert.Equal(5, PlayerPrefs.GetInt("games_count"));
		Assert.Equal(3, PlayerPrefs.GetInt("win_count_cpu"));
		Assert.Contains("Event LevelWin: game_scene_stickman_cpu", log.ToString());
		Assert.Contains("CameraEndLeftRight", Get<Animation>("CameraRoot").played);

		Do("send CameraRoot ending", "wait 2");
		Assert.Equal("winlose", Scene);
	}

	/// <summary>
	/// The player always misses, so the computer keeps shooting. The loop stops at a count of 0 or
	/// after 80 turns, and the loss gives 5 games and 2 losses.
	/// </summary>
	[Fact]
	public void Losing_every_ship_to_the_computer_is_recorded_as_a_loss()
	{
		// A fixed seed keeps the long game repeatable.
		UnityEngine.Random.seed = 10;
		PlayerPrefs.SetInt("games_count", 4);
		PlayerPrefs.SetInt("lose_count_cpu", 1);
		StartCpuBattle();

		for (int turn = 0; turn < 80 && Text("PlayerShipsCountLabel") != "0"; turn++)
		{
			Do("aim 1 miss");
			WaitUntil(PlayersTurn);
		}
		Do("wait 5");

		Assert.Equal("0", Text("PlayerShipsCountLabel"));
		Assert.Empty(Cells(RandomClick.b, c => c > 0));
		Assert.Equal("stickman_lose_cpu", PlayerPrefs.GetString("result"));
		Assert.Equal(5, PlayerPrefs.GetInt("games_count"));
		Assert.Equal(2, PlayerPrefs.GetInt("lose_count_cpu"));
		Assert.Contains("Event LevelLose: game_scene_stickman_cpu", log.ToString());
		Assert.Contains("CameraEndRightLeft", Get<Animation>("CameraRoot").played);
	}

	/// <summary>
	/// Only the player to move has a button on screen, at y -180; the other waits at y 900. Tapping
	/// it brings that player's grid panel to -180 and hides both buttons.
	/// </summary>
	[Fact]
	public void Two_players_pass_the_turn_between_their_panels_and_shoot_at_each_others_grid()
	{
		StartTwoPlayerBattle();
		Assert.Equal(Words.player1_move, Text("YourMoveLabel"));
		Assert.Equal(Words.ships_player2, Text("EnemyLabel"));
		Assert.Equal(Words.ships_player1, Text("PlayerLabel"));
		Assert.Equal(new Vector3(0, -180, 0), At("Player1But"));
		Assert.Equal(new Vector3(0, 900, 0), At("Player2But"));
		Assert.Equal(new Vector3(36.8f, 900, 0), At("PanelGridPlayer1"));

		Do("click Player1But");
		Assert.Equal(new Vector3(36.8f, -180, 0), At("PanelGridPlayer1"));
		Assert.Equal(900f, At("Player1But").y);
		Assert.Equal(900f, At("Player2But").y);
		Do("aim 1 miss", "wait 12");
		Assert.Equal(Words.player2_move, Text("YourMoveLabel"));
		Assert.Equal(new Vector3(0, -180, 0), At("Player2But"));
		Assert.Equal(new Vector3(0, 900, 0), At("Player1But"));
		Assert.Equal(900f, At("PanelGridPlayer1").y);

		Do("click Player2But");
		Assert.Equal(new Vector3(36.8f, -180, 0), At("PanelGridPlayer2"));
		// The first unshot cell of RandomClick.b in scan order is where the second player's miss
		// must land.
		var (x, y) = Cells(RandomClick.b, c => c == 0)[0];
		Do("aim 2 miss");
		Assert.Equal(-2, RandomClick.b[x, y]);
		// The shot shows first as a target on the tapped 10000 cell. Once it settles, both that
		// cell and its 1000 mirror show a dot.
		Assert.Equal("ancient_target", Sprite(10000 + y * 100 + x));
		Do("wait 12");
		Assert.Equal("ancient_dot", Sprite(10000 + y * 100 + x));
		Assert.Equal("modern_dot", Sprite(1000 + y * 100 + x));
		Assert.Equal(Words.player1_move, Text("YourMoveLabel"));
		Assert.Equal(new Vector3(0, -180, 0), At("Player1But"));
		Assert.Equal(new Vector3(0, 900, 0), At("Player2But"));
	}

	/// <summary>
	/// One player's turn: sinks a one-cell ship, taps it again, hits the four-cell ship, then misses.
	/// tap: the offset of the player's own cells; mark: the other board's cells named for the shots.
	/// </summary>
	void Shoots(int[,] board, int[,] ring11, int tap, int mark, string counter, string otherButton, string next)
	{
		string me = Text("YourMoveLabel");
		// The one-cell ship coded 11 sinks with a single hit, so the counter drops to 9.
		var (x, y) = Cells(board, c => c == 11)[0];
		Do("click " + (tap + y * 100 + x));
		Assert.Equal(-2, board[x, y]);
		Assert.Equal("ancient_target", Sprite(tap + y * 100 + x));
		Do("wait 15");
		Assert.Equal("ancient_cross", Sprite(tap + y * 100 + x));
		Assert.Equal("modern_cross", Sprite(mark + y * 100 + x));
		Assert.Equal("9", Text(counter));
		// ring11 marks the sunk ship's ring with -1. Every ring cell must now be shot on the board
		// and drawn as a dot on both views.
		var ring = Cells(ring11, c => c == -1);
		Assert.NotEmpty(ring);
		foreach (var (rx, ry) in ring)
		{
			Assert.Equal(-2, board[rx, ry]);
			Assert.Equal("ancient_dot", Sprite(tap + ry * 100 + rx));
			Assert.Equal("modern_dot", Sprite(mark + ry * 100 + rx));
		}
		Assert.Equal(me, Text("YourMoveLabel"));
		Assert.Equal(900f, At(otherButton).y);

		// Tapping a cell that was already shot plays one horn and no voice, leaves the board
		// unchanged and keeps the turn.
		int sounds = Played("Sound").Count, voices = Played("Voice").Count;
		int[] before = board.Cast<int>().ToArray();
		Do("click " + (tap + y * 100 + x), "wait 12");
		Assert.Equal("horn", Played("Sound").Skip(sounds).Single().name);
		Assert.Equal(voices, Played("Voice").Count);
		Assert.Equal(before, board.Cast<int>());

		// A hit on the four-cell ship leaves three cells coded 4. Nothing sank, so the counter
		// stays at 9 and the shooter goes again.
		var (hx, hy) = Cells(board, c => c == 4)[0];
		Do("click " + (tap + hy * 100 + hx), "wait 12");
		Assert.Equal(-2, board[hx, hy]);
		Assert.Equal("ancient_cross", Sprite(tap + hy * 100 + hx));
		Assert.Equal("9", Text(counter));
		Assert.Equal(3, Cells(board, c => c == 4).Count);
		Assert.Equal(me, Text("YourMoveLabel"));

		// A miss on the first untouched cell in scan order hands the turn to `next`.
		var (mx, my) = Cells(board, c => c == 0)[0];
		Do("click " + (tap + my * 100 + mx), "wait 12");
		Assert.Equal(-2, board[mx, my]);
		Assert.Equal("ancient_dot", Sprite(tap + my * 100 + mx));
		Assert.Equal("modern_dot", Sprite(mark + my * 100 + mx));
		Assert.Equal(next, Text("YourMoveLabel"));
	}

	[Fact]
	public void Shots_hit_miss_ignore_a_cell_shot_before_and_sinking_marks_the_ring_around_the_ship()
	{
		StartTwoPlayerBattle();

		Do("click Player1But");
		// Player 1 taps the 0-offset cells of CPUShipPos.b, mirrored on the 11000 cells. Player 2
		// taps the 10000 cells of RandomClick.b, mirrored on the 1000 cells.
		Shoots(CPUShipPos.b, CPUShipPos.CPUpos11, 0, 11000, "EnemyShipsCountLabel", "Player2But", Words.player2_move);
		Do("click Player2But");
		Shoots(RandomClick.b, RandomClick.pos11, 10000, 1000, "PlayerShipsCountLabel", "Player1But", Words.player1_move);
	}

	/// <summary>The player misses, the computer shoots until it misses; the cells it shot at.</summary>
	static List<(int x, int y)> ComputerTurn()
	{
		// Taking this snapshot first means only the computer's new shots are returned, ordered by
		// x then y.
		var before = Cells(RandomClick.b, c => c == -2);
		Do("aim 1 miss");
		WaitUntil(PlayersTurn);
		return Cells(RandomClick.b, c => c == -2).Except(before).OrderBy(c => c).ToList();
	}

	static void Hunting(int aiMode, int code, int x, int y, params (int x, int y)[] ship)
	{
		// Empties the whole array and lays one ship whose cell (x, y) is already hit. The computer
		// is then set as if that hit were its last shot.
		Array.Clear(RandomClick.b, 0, RandomClick.b.Length);
		foreach (var (sx, sy) in ship) RandomClick.b[sx, sy] = code;
		RandomClick.b[x, y] = -2;
		GameLoadCPU.aiMode = aiMode;
		GameLoadCPU.hit = true;
		GameLoadCPU.shotCnt = 1;
		GameLoadCPU.shotx = x;
		GameLoadCPU.shoty = y;
		GameLoadCPU.direction = 1;
	}

	[Fact]
	public void Computer_probes_next_to_its_hit_and_turns_to_the_other_side_after_a_miss()
	{
		StartCpuBattle();

		// It hit (6,4) of a ship lying on (5..8,4): it goes on to the right, then back to the left, then up.
		Hunting(1, 4, 6, 4, (5, 4), (7, 4), (8, 4));
		// First turn: (7,4) and (8,4) hit, and (9,4) misses. Second turn: (5,4) hits and (4,4)
		// misses.
		Assert.Equal(new[] { (7, 4), (8, 4), (9, 4) }, ComputerTurn());
		Assert.Equal(new[] { (4, 4), (5, 4) }, ComputerTurn());
		Assert.Equal(new[] { (6, 3) }, ComputerTurn());

		// The other search order goes down first.
		Hunting(2, 32, 10, 2, (10, 3), (10, 4));
		// Down means growing y: (10,3) and (10,4) hit and (10,5) misses. The next turn tries
		// (10,1).
		Assert.Equal(new[] { (10, 3), (10, 4), (10, 5) }, ComputerTurn());
		Assert.Equal(new[] { (10, 1) }, ComputerTurn());
	}

	[Fact]
	public void Sinking_a_ship_ends_the_computers_hunt()
	{
		StartCpuBattle();

		// Late in the game only a standing two-cell ship is left: the computer finds it at random and sinks it.
		for (int x = 1; x < 13; x++)
			for (int y = 1; y < 9; y++)
				RandomClick.b[x, y] = -2;
		// Every other cell is already shot, so random shots can only land on (6,4) or (6,5).
		RandomClick.b[6, 4] = RandomClick.b[6, 5] = 21;
		GameLoadCPU.aiMode = 1;
		Do("aim 1 miss");
		WaitUntil(() => RandomClick.b[6, 4] == -2 && RandomClick.b[6, 5] == -2);

		// Sinking returns the hunt state to its starting values.
		Assert.False(GameLoadCPU.hit);
		Assert.Equal(0, GameLoadCPU.shotCnt);
		Assert.Equal(1, GameLoadCPU.direction);
	}

	static int[][,] Grids()
	{
		// Same order as Codes, so grids[k] belongs to Codes[k], and pos41 goes with code 4.
		return new[] { RandomClick.pos41, RandomClick.pos32, RandomClick.pos31, RandomClick.pos23, RandomClick.pos22,
			RandomClick.pos21, RandomClick.pos14, RandomClick.pos13, RandomClick.pos12, RandomClick.pos11 };
	}

	static void AssertLegalFleet()
	{
		int[][,] grids = Grids();
		Assert.Equal(20, Cells(RandomClick.b, c => c != 0).Count);
		for (int k = 0; k < 10; k++)
		{
			int code = Codes[k], n = Size(code);
			var ship = Cells(RandomClick.b, c => c == code);
			Assert.Equal(n, ship.Count);
			// Cells never yields a cell twice, so n cells on one row or column spanning n - 1 are
			// contiguous.
			bool row = ship.All(c => c.y == ship[0].y) && ship.Max(c => c.x) - ship.Min(c => c.x) == n - 1;
			bool column = ship.All(c => c.x == ship[0].x) && ship.Max(c => c.y) - ship.Min(c => c.y) == n - 1;
			Assert.True(row || column);
			for (int x = 1; x < 13; x++)
				for (int y = 1; y < 9; y++)
				{
					// Every neighbour of the ship, diagonals included, must be empty, so no two
					// ships touch even at a corner. The ship's grid holds the code on the ship, -1
					// on that ring and 0 elsewhere. Example: a standing ship at (6,4),(6,5) has a
					// ring of x 5..7 and y 3..6, minus its own two cells, giving ten cells of -1.
					bool near = ship.Any(c => Math.Abs(c.x - x) <= 1 && Math.Abs(c.y - y) <= 1);
					int b = RandomClick.b[x, y];
					if (near && b != code) Assert.Equal(0, b);
					Assert.Equal(b == code ? code : near ? -1 : 0, grids[k][x, y]);
				}
		}
	}

	[Fact]
	public void Arranging_places_ten_ships_none_touching_and_their_positions_turn_back_into_the_same_cells()
	{
		// Through the menu: the online placement stops its music on the way out.
		Do("wait 2");
		Open("ship_positions_ONLINE_antique");
		for (int i = 0; i < 30; i++)
		{
			Do("click RandomBut");
			AssertLegalFleet();
		}

		// These snapshots show that going into the game leaves the board and all ring grids
		// exactly as laid.
		int[] board = RandomClick.b.Cast<int>().ToArray();
		int[][] grids = Grids().Select(g => g.Cast<int>().ToArray()).ToArray();
		Do("click PlayBut");
		Assert.Equal(board, RandomClick.b.Cast<int>());
		Assert.Equal(grids, Grids().Select(g => g.Cast<int>().ToArray()));
		Do("wait 2");
		Assert.Equal("game_scene_antique_ONLINE", Scene);
	}
}
