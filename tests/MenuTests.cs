/*
 * Checks the menu flow, options, statistics, opponent and era choice, ship placement and the word
 * tables. Each test drives scenes through GameTest commands and reads labels, sprites, transforms,
 * audio sources and PlayerPrefs. DeviceLanguageTests passes a German locale to the base, and its
 * Words2 checks restart the engine with a factory that sets fields on the component. MenuTests
 * follows the back key through every scene and the volume sliders into the battle. A changed
 * screen size is restored in a finally block because Screen is shared by the tests that follow.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class DeviceLanguageTests : GameTest
{
	/// <summary>
	/// The base takes this locale as the device language, so Words starts in German.
	/// </summary>
	public DeviceLanguageTests() : base("de_DE.UTF-8") { }

	[Fact]
	public void Texts_come_in_the_device_language_or_in_the_fixed_one()
	{
		Do("wait 2");

		Assert.Equal("DE", Words.Localization);
		Assert.Equal("Einstellungen", Text("OptionsMenuLabel"));
		// Switching the table at run time replaces every string read afterwards.
		Words.SetLocalization("ES");
		Assert.Equal(new[] { "Tu oponente está colocando sus buques", "Sincronización", "Inicio del juego" }, new[] { Words.opponent_loc_ships, Words.sync, Words.starting });

		// English has no branch in SetLocal: the defaults are the English set.
		Engine.Start(new[] { "t" }, name => new GameObject("W").AddComponent<Words2>());
		Assert.Equal(new[] { "Enter players' names", "Player 1:" }, new[] { Words2.enter_players_names, Words2.player1 });

		// With MULTI set, the language follows the German device. With localization set to French,
		// that choice wins over the device.
		Engine.Start(new[] { "t" }, name => new GameObject("W").AddComponent<Words2>().MULTI = true);
		Assert.Equal(SystemLanguage.German, Words2.language);
		Assert.Equal("Wie Seegefecht zu spielen:", Words2.about);

		Engine.Start(new[] { "t" }, name => new GameObject("W").AddComponent<Words2>().localization = SystemLanguage.French);
		Assert.Equal(SystemLanguage.French, Words2.language);
		Assert.Equal("Règles de la 'Bataille Navale': ", Words2.about);
	}
}

public class MenuTests : GameTest
{
	/// <summary>
	/// The options panel sits at 210 when open and at 830 when shut.
	/// </summary>
	static float OptionsY { get { return Obj("OptionsSub").transform.localPosition.y; } }
	/// <summary>
	/// Counts matching log lines, so a test can compare the count before and after an action.
	/// </summary>
	int Count(string line) { return log.ToString().Split('\n').Count(l => l.Contains(line)); }
	static string Sprite(string name) { return GameObject.Find(name).GetComponent<UISprite>().spriteName; }
	static Vector3 Scale(string name) { return GameObject.Find(name).transform.localScale; }
	static AudioSource Audio(string name) { return Get<AudioSource>(name); }

	[Fact]
	public void Menu_opens_and_shuts_the_options_shows_the_rules_goes_to_play_and_backs_out_of_each_scene()
	{
		Do("wait 2", "click OptionsButMenu", "wait 1");
		Assert.Equal(210f, OptionsY);
		Do("click BackMenu", "wait 1");
		Assert.Equal(830f, OptionsY);
		// Shutting the options plays the main root's exit animation and then its start animation.
		Assert.Equal(new[] { "MenuMainExit", "MenuMainStart" }, Get<Animation>("MainRoot").played);
		// The back key shuts the open panel first, whichever button sees the press first.
		Do("click OptionsButMenu", "wait 1", "key escape", "wait 1");
		Assert.Equal(830f, OptionsY);
		Assert.Equal("MenuMainStart", Get<Animation>("MainRoot").played.Last());
		Assert.False(Engine.quitRequested);

		Do("click InfoButMenu", "wait 1");
		Assert.Equal("info", Scene);
		Assert.Equal(Words.about, Text("TopInfoLabel"));
		Assert.Equal(Words.info, Text("InfoLabel"));
		Do("click BackButInfo", "wait 1");
		Assert.Equal("menu", Scene);
		Do("click InfoButMenu", "wait 1", "key escape", "wait 1");
		Assert.Equal("menu", Scene);

		Do("click PlayButMenu", "wait 1");
		Assert.Equal("player_mode", Scene);
		// On player_mode the back key at once plays the exit animation and logs one more "Hardware
		// Back" line; the scene changes a second later.
		int backs = Count("Hardware Back");
		Do("key escape");
		Assert.Equal(new[] { "PlayerModeExit" }, Get<Animation>("BG").played);
		Assert.Equal(backs + 1, Count("Hardware Back"));
		Do("wait 1");
		Assert.Equal("menu", Scene);

		Do("click PlayButMenu", "wait 1", "click CPUBut", "wait 1", "key escape", "wait 1");
		Assert.Equal("player_mode", Scene);
		Do("click 2PlayersBut", "wait 1", "click PlayButPosCPU", "wait 1");
		Assert.Equal("ship_positions_player2_stickman", Scene);
		// The back key walks the two-player placement backwards: player 2, player 1, player_mode,
		// then menu.
		Do("key escape", "wait 1");
		Assert.Equal("ship_positions_player1_stickman", Scene);
		Do("key escape", "wait 1");
		Assert.Equal("player_mode", Scene);
		Do("key escape", "wait 1");
		Assert.Equal("menu", Scene);
		Assert.False(Engine.quitRequested);

		// On the menu with no panel open, the back key quits and logs Application.Quit exactly
		// once.
		Do("key escape");
		Assert.True(Engine.quitRequested);
		Assert.Equal(1, Count("Application.Quit"));

		// The menu art is scaled to a screen that is not 16:9.
		int width = Screen.width, height = Screen.height;
		// Screen is static, so the size is restored even when an assertion fails.
		try
		{
			Screen.width = 1920;
			Screen.height = 1440;
			Do("add MainRoot GameMainRootResize");
			// 1920x1440 is 4:3, and (1920/1440)/(16/9) = 0.75, the x and y scale expected; z stays
			// 1.
			Assert.Equal(new Vector3(0.75f, 0.75f, 1), Obj("MainRoot").transform.localScale);
		}
		finally
		{
			Screen.width = width;
			Screen.height = height;
		}
	}

	[Fact]
	public void Music_and_sound_sliders_are_saved_and_applied_and_mute_toggles_restore_the_last_volume()
	{
		// Slider values are saved to PlayerPrefs and applied to the audio players within a second.
		Do("wait 2", "slide MusicBar 0.8", "slide SoundBar 0.3", "wait 1");
		Assert.Equal(0.8f, PlayerPrefs.GetFloat("musicVolume"));
		Assert.Equal(0.3f, PlayerPrefs.GetFloat("soundVolume"));
		Assert.Equal(0.8f, Audio("MenuMusic").volume);
		Assert.True(Audio("MenuMusic").isPlaying);
		Assert.Equal(0.3f, Audio("Sound").volume);

		// The mute button writes 0 to the saved volume and to the player. Pressing it again
		// restores the last nonzero value, 0.8 here, and the sprite follows each change.
		Do("click MusicBut", "wait 0.1");
		Assert.Equal(0f, PlayerPrefs.GetFloat("musicVolume"));
		Assert.Equal(0f, Audio("MenuMusic").volume);
		Assert.Equal("music_but_off", Sprite("MusicBut"));
		Do("click MusicBut", "wait 0.1");
		Assert.Equal(0.8f, PlayerPrefs.GetFloat("musicVolume"));
		Assert.Equal(0.8f, Audio("MenuMusic").volume);
		Assert.Equal("music_but_on", Sprite("MusicBut"));

		Do("click SoundBut", "wait 0.1");
		Assert.Equal(0f, PlayerPrefs.GetFloat("soundVolume"));
		Assert.Equal(0f, Audio("Sound").volume);
		Assert.Equal("sound_but_off", Sprite("SoundBut"));
		Do("click SoundBut", "wait 0.1");
		Assert.Equal(0.3f, PlayerPrefs.GetFloat("soundVolume"));
		Assert.Equal("sound_but_on", Sprite("SoundBut"));

		// In the battle no slider drives the players: effects and voices take the saved volume as they play.
		Do("click PlayButMenu", "wait 1", "click CPUBut", "wait 1", "click PlayButPosCPU", "wait 1.5",
			"send CameraRoot starting", "wait 4", "aim 1 miss");
		// The shot's horn plays at the saved sound volume. The voice that follows two seconds
		// later uses the same volume on its own player, while the menu music stays at 0.8.
		Assert.Equal(0.3f, Audio("Sound").volume);
		Assert.Equal("horn", Audio("Sound").played.Last().name);
		Do("wait 2");
		Assert.Equal(0.3f, Audio("Voice").volume);
		Assert.StartsWith("jesse", Audio("Voice").played.Single().name);
		Assert.Equal(0.8f, Audio("MenuMusic").volume);
	}

	[Fact]
	public void Statistics_screen_shows_the_saved_counts()
	{
		PlayerPrefs.SetInt("games_count", 7);
		PlayerPrefs.SetInt("win_count_cpu", 4);
		PlayerPrefs.SetInt("lose_count_cpu", 3);
		PlayerPrefs.SetInt("games_count_ONLINE", 2);
		PlayerPrefs.SetInt("win_count_ONLINE", 1);
		Open("stats");

		// Each PlayerPrefs key set above feeds one count label on the stats screen.
		Assert.Equal("7", Text("StatsAllCountLabel"));
		Assert.Equal("4", Text("StatsWinCountLabel"));
		Assert.Equal("3", Text("StatsLoseCountLabel"));
		Assert.Equal("2", Text("StatsAllCountONLINELabel"));
		Assert.Equal("1", Text("StatsWinCountONLINELabel"));
		Assert.Equal(Words.gamer_stats, Text("TopInfoLabel"));
		Assert.Equal(Words.total_games, Text("StatsAllLabel"));
		Assert.Equal(Words.total_wins, Text("StatsWinLabel"));
		Assert.Equal(Words.total_looses, Text("StatsLoseLabel"));
		Assert.Equal(Words.online_games, Text("StatsAllONLINELabel"));
		Assert.Equal(Words.online_wins, Text("StatsWinONLINELabel"));
	}

	[Fact]
	public void Opponent_choice_shows_a_loaded_ad_at_random_and_leads_to_the_placement_or_back()
	{
		Do("wait 2", "click PlayButMenu", "wait 1");
		Assert.Equal("player_mode", Scene);
		Assert.Equal(Words.choose_game_mode, Text("SelectModeLabel"));
		Assert.Equal(Words.vs_cpu, Text("CPULabel"));
		Assert.Equal(Words.vs_player, Text("2PlayersLabel"));

		// While no ad is loaded, ten openings show nothing. Once one is loaded it is shown at
		// random, so up to 30 openings are allowed for the first showing.
		for (int i = 0; i < 10; i++) Open("player_mode");
		Assert.Equal(0, AMEvents.Ad.Interstitial.shown);
		AMEvents.Ad.Interstitial.loaded = true;
		for (int i = 0; i < 30 && AMEvents.Ad.Interstitial.shown == 0; i++) Open("player_mode");
		Assert.True(AMEvents.Ad.Interstitial.shown > 0);

		Do("click CPUBut", "wait 1");
		Assert.Equal("ship_positions_cpu_stickman", Scene);
		// The choice is saved as "mode": "cpu" against the computer, "player" for two players.
		Assert.Equal("cpu", PlayerPrefs.GetString("mode"));
		Open("player_mode");
		Do("click 2PlayersBut", "wait 1");
		Assert.Equal("ship_positions_player1_stickman", Scene);
		Assert.Equal("player", PlayerPrefs.GetString("mode"));
		Open("player_mode");
		Do("click BackButMode", "wait 1");
		Assert.Equal("menu", Scene);
	}

	[Fact]
	public void Era_screen_opens_the_eras_by_wins_over_the_computer()
	{
		PlayerPrefs.SetInt("win_count_cpu", 1);
		Open("time_mode");
		// With one win nothing is open: the ancient backdrop and both blocks are at full scale,
		// and the medieval button lacks b_choose.
		Assert.Equal(Vector3.one, Scale("AncientBG"));
		Assert.Equal(Vector3.one, Scale("MedievalBlock"));
		Assert.Equal(Vector3.one, Scale("ModernBlock"));
		Assert.NotEqual("b_choose", Sprite("MedievalBut"));
		Assert.Equal(Words.ancient, Text("AncientLabel"));
		Assert.Equal(Words.medieval, Text("MedievalLabel"));
		Assert.Equal(Words.modern, Text("ModernLabel"));
		Assert.Equal(Words.select_age, Text("SelectTimeModeLabel"));
		Assert.Equal(Words.win_2_to_open, Text("MedievalBlockLabel"));
		Assert.Equal(Words.win_5_to_open, Text("ModernBlockLabel"));

		PlayerPrefs.SetInt("win_count_cpu", 2);
		Open("time_mode");
		// Two wins open the medieval era. Its block shrinks to zero, its backdrop replaces the
		// ancient one and its button takes b_choose; the modern block stays.
		Assert.Equal(Vector3.zero, Scale("AncientBG"));
		Assert.Equal(Vector3.zero, Scale("MedievalBlock"));
		Assert.Equal("b_choose", Sprite("MedievalBut"));
		Assert.Equal(Vector3.one, Scale("MedievalBG"));
		Assert.Equal(Vector3.one, Scale("ModernBlock"));
		Assert.NotEqual("b_choose", Sprite("ModernBut"));

		PlayerPrefs.SetInt("win_count_cpu", 5);
		Open("time_mode");
		// Five wins open the modern era as well.
		Assert.Equal(Vector3.zero, Scale("MedievalBG"));
		Assert.Equal(Vector3.zero, Scale("MedievalBlock"));
		Assert.Equal(Vector3.zero, Scale("ModernBlock"));
		Assert.Equal("b_choose", Sprite("MedievalBut"));
		Assert.Equal("b_choose", Sprite("ModernBut"));

		Do("click BackButTimeMode", "wait 1");
		Assert.Equal("player_mode", Scene);
	}

	/// <summary>
	/// Each ship object with the [size, copy] indices of its stored position and rotation; the
	/// four-cell ship uses copy 0.
	/// </summary>
	static readonly (string name, int size, int copy)[] Ships = {
		("ship11", 1, 1), ("ship12", 1, 2), ("ship13", 1, 3), ("ship14", 1, 4), ("ship21", 2, 1),
		("ship22", 2, 2), ("ship23", 2, 3), ("ship31", 3, 1), ("ship32", 3, 2), ("ship41", 4, 0) };

	static void AssertFleet(int[,] b)
	{
		// Checks counts only: 20 ship cells, each code appearing as many times as its length, with
		// no check on shape or spacing.
		int[] cells = b.Cast<int>().Where(c => c != 0).ToArray();
		Assert.Equal(20, cells.Length);
		foreach (int code in new[] { 4, 32, 31, 23, 22, 21, 14, 13, 12, 11 })
			Assert.Equal(code == 4 ? 4 : code / 10, cells.Count(c => c == code));
	}

	static void AssertShipsAt(string suffix, Vector3[,] pos, Vector3[,] rot, float scale)
	{
		foreach (var (name, size, copy) in Ships)
		{
			Transform t = Obj(name + suffix).transform;
			// The battle scene multiplies the stored position by 1.647, while the placement screen
			// uses 1; the rotation is compared unscaled.
			Assert.Equal(scale * pos[size, copy], t.localPosition);
			Assert.Equal(rot[size, copy], t.localEulerAngles);
		}
	}

	[Fact]
	public void Placement_lays_a_random_fleet_at_start_and_on_each_tap_and_takes_it_into_the_battle()
	{
		Open("ship_positions_cpu_stickman");
		Assert.Equal(Words.arrange_ships, Text("ArrangeLabel"));
		AssertFleet(RandomClick.b);
		AssertFleet(CPUShipPos.b);
		AssertShipsAt("", RandomClick.shipPos, RandomClick.shipRot, 1);

		int[] first = RandomClick.b.Cast<int>().ToArray();
		// A tap lays a new fleet, which must differ from the first.
		Do("click RandomBut");
		AssertFleet(RandomClick.b);
		Assert.NotEqual(first, RandomClick.b.Cast<int>());
		AssertShipsAt("", RandomClick.shipPos, RandomClick.shipRot, 1);

		Do("click BackButPosCPU", "wait 1");
		Assert.Equal("player_mode", Scene);

		Open("ship_positions_cpu_stickman");
		int[] mine = RandomClick.b.Cast<int>().ToArray(), theirs = CPUShipPos.b.Cast<int>().ToArray();
		Do("click PlayButPosCPU", "wait 1.5");
		Assert.Equal("game_scene_stickman_cpu", Scene);
		Assert.Equal(mine, RandomClick.b.Cast<int>());
		Assert.Equal(theirs, CPUShipPos.b.Cast<int>());
		AssertShipsAt("", RandomClick.shipPos, RandomClick.shipRot, 1.647f);
		// The "e" suffix picks the computer's ship objects, placed from CPUShipPos's stored
		// positions.
		AssertShipsAt("e", CPUShipPos.CPUshipPos, CPUShipPos.CPUshipRot, 1.647f);
	}
}
