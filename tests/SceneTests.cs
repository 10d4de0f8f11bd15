/*
 * Drives whole scenes through the shared GameTest helpers and checks what a player would see or
 * hear. Each test opens a scene, scripts input and waiting with Do, and reads components back with
 * Get, Obj and Text. Pause, the intro, stone hits, the result screen, the online name, placement
 * and lobby screens, the music-driven lights and the report log are covered. The last two tests
 * build their own objects or start from the first scene instead of opening a named one.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

// Pause, intro, the crew hit by stones, result screen, online screens, music lights,
// scene dressing and the reported events.
public class SceneTests : GameTest
{
	/// <summary>
	/// Returns the names of the clips recorded on the named source, oldest first, so Last() is the
	/// most recent sound.
	/// </summary>
	static string[] Played(string name) { return Get<AudioSource>(name).played.Select(c => c.name).ToArray(); }
	/// <summary>
	/// Reads only the alpha of the label's colour, which is what the caption fades change.
	/// </summary>
	static float Alpha(string label) { return Get<UILabel>(label).color.a; }

	[Fact]
	public void Pause_stops_time_and_sound_resumes_and_leaves_to_the_menu()
	{
		Open("game_scene_stickman_cpu");
		// "starting" is sent before pausing; the 0.6 s waits let each press play out before the
		// state is read.
		Do("send CameraRoot starting", "click PauseBut", "wait 0.6");
		Assert.Equal(0f, Time.timeScale);
		Assert.True(AudioListener.pause);
		Assert.Equal("button_resume", Get<UISprite>("PauseBut").spriteName);

		Do("click PauseBut", "wait 0.6");
		Assert.Equal(1f, Time.timeScale);
		Assert.False(AudioListener.pause);
		Assert.Equal("button_pause", Get<UISprite>("PauseBut").spriteName);

		// Escape toggles the same pause as the button, shown by the same sprite swap.
		Do("key escape", "wait 0.6");
		Assert.Equal(0f, Time.timeScale);
		Assert.Equal("button_resume", Get<UISprite>("PauseBut").spriteName);
		Do("key escape", "wait 0.6");
		Assert.Equal(1f, Time.timeScale);
		Assert.Equal("button_pause", Get<UISprite>("PauseBut").spriteName);

		// A second press while the menu button still slides is let pass, as a tap would be.
		Do("key escape", "wait 0.1", "key escape", "wait 0.6");
		Assert.Equal(0f, Time.timeScale);
		Assert.Equal("button_resume", Get<UISprite>("PauseBut").spriteName);
		Do("key escape", "wait 0.6");
		Assert.Equal(1f, Time.timeScale);

		// Leaving for the menu while paused must bring back time scale 1 and sound, or the menu
		// would open frozen and silent.
		Do("click PauseBut", "wait 0.6", "click MenuBut", "wait 1");
		Assert.Equal("menu", Scene);
		Assert.Equal(1f, Time.timeScale);
		Assert.False(AudioListener.pause);
	}

	[Fact]
	public void Intro_captions_fade_in_and_out_props_swap_and_the_camera_turns_to_the_stone()
	{
		Open("game_scene_stickman_cpu");
		string[] labels = { "JesseLabel", "StickeusLabel", "FightLabel", "VsLabel" };
		Assert.All(labels, l => Assert.Equal(0f, Alpha(l)));

		// All four captions are triggered at once, so each is watched for its own peak rather than
		// in sequence.
		Do("send CameraRoot jesseShow", "send CameraRoot stickeusShow", "send CameraRoot fightShow", "send CameraRoot vsShow");
		var max = labels.ToDictionary(l => l, l => 0f);
		// Over 250 frames each caption's highest alpha is kept; it must reach 1 and end back at 0,
		// to three decimals.
		for (int f = 0; f < 250; f++) {
			Engine.Step();
			foreach (string l in labels) max[l] = Math.Max(max[l], Alpha(l));
		}
		Assert.All(labels, l => Assert.Equal(1f, max[l], 3));
		Assert.All(labels, l => Assert.Equal(0f, Alpha(l), 3));

		Animator barmen2 = Get<Animator>("barmen2");
		// The animator flag is set at once, while the bottles' layer only changes after a short
		// delay.
		Do("send CameraRoot stakanShow");
		Assert.True(barmen2.GetBool("morpheus"));
		Assert.Equal(0, Obj("bottle_right").layer);
		Do("wait 0.24");
		// By 0.24 s the bottles have moved to layer 1 while the glasses stay on 0; after 3 more
		// seconds the two groups have traded layers back.
		Assert.Equal(new[] { 1, 1, 0, 0 }, new[] { "bottle_right", "bottle_left", "stakan_red", "stakan_blue" }.Select(n => Obj(n).layer));
		Do("wait 0.5");
		Assert.False(barmen2.GetBool("morpheus"));
		Assert.Equal(1, Obj("bottle_right").layer);
		Do("wait 3");
		Assert.Equal(new[] { 0, 0, 1, 1 }, new[] { "bottle_right", "bottle_left", "stakan_red", "stakan_blue" }.Select(n => Obj(n).layer));

		Transform cam = Obj("Camera3D").transform;
		// The camera is first turned 90 degrees away so the later turn toward the stone can be
		// measured.
		cam.rotation = Quaternion.Euler(0, 90, 0);
		Func<float> angle = () => {
			Vector3 dir = (Obj("Stone").transform.position - cam.position).normalized;
			// The dot product is clamped at 1 because rounding can push it just past 1, which
			// would make Acos return NaN.
			return (float)(Math.Acos(Math.Min(1, Vector3.Dot(cam.rotation * Vector3.forward, dir))) * 180 / Math.PI);
		};
		float before = angle();
		Do("wait 0.5");
		// Before "starting" the camera holds still.
		Assert.Equal(before, angle());
		Do("send CameraRoot starting", "wait 0.3");
		float turning = angle();
		// After 0.3 s it must have turned at least 10 degrees yet not finished, so the turn is
		// gradual, not a jump.
		Assert.InRange(turning, 1f, before - 10);
		Do("wait 3");
		Assert.True(angle() < 0.5f, "camera still " + angle() + " degrees off the stone");
	}

	[Fact]
	public void A_stone_kills_the_crew_once_topples_tables_and_ignores_other_layers()
	{
		Open("game_scene_stickman_cpu");
		// The first hit plays the death animation, a splash and a scream, then disables the
		// trigger's collider.
		Do("add ship11/Tr111 DeathTrigger", "hit Tr111");
		Assert.True(Get<Animator>("St111").GetBool("Death"));
		Assert.Contains(Played("Sound").Last(), new[] { "splash", "splash2" });
		Assert.StartsWith("scream", Played("Voice").Last());
		Assert.False(Get<SphereCollider>("Tr111").enabled);
		int voices = Played("Voice").Length;
		// A second hit adds no scream, so the crew dies only once.
		Do("hit Tr111");
		Assert.Equal(voices, Played("Voice").Length);

		// A table of two pieces and a shadow, next to its trigger.
		Transform table = Obj("ship21").transform.FindChild("root").FindChild("table21");
		Rigidbody[] pieces = { table.FindChild("top").gameObject.AddComponent<Rigidbody>(), table.FindChild("leg").gameObject.AddComponent<Rigidbody>() };
		Rigidbody shadow = table.FindChild("Shadow").gameObject.AddComponent<Rigidbody>();
		// Only the table's two pieces are freed; the shadow stays kinematic, and the hit gives a
		// crash with no scream.
		Do("add ship21/Tr212 DeathTrigger", "hit Tr212");
		Assert.All(pieces, p => Assert.False(p.isKinematic));
		Assert.All(pieces, p => Assert.Equal(1, p.wakeUps));
		Assert.True(shadow.isKinematic);
		Assert.StartsWith("crash", Played("Sound").Last());
		Assert.Equal(voices, Played("Voice").Length);
		// Pieces are still loose at 2.8 s and frozen again by 3.1 s.
		Do("wait 2.8");
		Assert.All(pieces, p => Assert.False(p.isKinematic));
		Do("wait 0.3");
		Assert.All(pieces, p => Assert.True(p.isKinematic));

		Animator st131 = Obj("ship13").transform.FindChild("St131").gameObject.AddComponent<Animator>();
		Do("add ship13/Tr131 DeathTrigger");
		// On layer 1 the hit changes nothing: no death flag, no new sound or voice.
		Obj("Tr131").layer = 1;
		int sounds = Played("Sound").Length;
		Do("hit Tr131");
		Assert.False(st131.GetBool("Death"));
		Assert.Equal(sounds, Played("Sound").Length);
		Assert.Equal(voices, Played("Voice").Length);

		// A trail on the stone takes the stone's layer within 0.2 s.
		Do("add Stone/Trail TrailLayer");
		Assert.Equal(Obj("Stone").layer, Obj("Trail").layer);
		Obj("Stone").layer = 0;
		Do("wait 0.2");
		Assert.Equal(0, Obj("Trail").layer);
	}

	[Fact]
	public void Result_screen_shows_a_win_over_the_computer_and_goes_back_to_the_menu()
	{
		// The stored result and counts decide which labels and numbers the screen shows.
		PlayerPrefs.SetString("result", "stickman_win_cpu");
		PlayerPrefs.SetInt("win_count_cpu", 2);
		PlayerPrefs.SetInt("lose_count_cpu", 3);
		Open("winlose");

		Assert.Equal(Words.victory, Text("WinLabel"));
		Assert.Equal(new Color(0.09019608f, 0.80784315f, 0.09019608f, 1f), Get<UILabel>("WinLabel").color);
		Assert.Equal(Words.total_wins_vs_cpu, Text("WinCPULabel"));
		Assert.Equal(Words.total_looses_vs_cpu, Text("LoseCPULabel"));
		Assert.Equal("2", Text("WinCPUCountLabel"));
		Assert.Equal("3", Text("LoseCPUCountLabel"));
		Assert.Equal(Vector3.one, Obj("WinCPUCongratLabel").transform.localScale);
		Assert.Equal(Words.congratulations, Text("WinCPUCongratLabel"));
		// The "win" sound comes after 0.5 s but by 0.9 s, and exactly once.
		Do("wait 0.5");
		Assert.DoesNotContain("win", Played("Sound"));
		Do("wait 0.4");
		Assert.Equal(new[] { "win" }, Played("Sound"));

		Do("click WinLoseBut", "wait 1");
		Assert.Equal("menu", Scene);
	}

	[Fact]
	public void Online_name_is_kept_then_connecting_leads_to_the_placement_of_an_era()
	{
		PlayerPrefs.SetString("playerName", "Ann");
		Open("player_name");
		Assert.Equal("Ann", Get<UIInput>("OnlineInput").value);

		// Saving stores the typed name before connecting starts.
		Do("type OnlineInput Bob", "click SaveBut");
		Assert.Equal("Bob", PlayerPrefs.GetString("playerName"));
		Assert.Equal(Words.connecting, Text("ConnectingLabel"));
		float waited = 0;
		// Polls in 0.1 s steps up to 8 s; success must come between 2.9 and 7.1 s.
		while (Text("ConnectingLabel") != Words.connect_suc && waited < 8) { Do("wait 0.1"); waited += 0.1f; }
		Assert.InRange(waited, 2.9f, 7.1f);
		// The scene changes after 0.8 s but by 1.8 s past success.
		Do("wait 0.8");
		Assert.Equal("player_name", Scene);
		Do("wait 1");
		Assert.Equal("ship_positions_ONLINE_antique", Scene);

		Open("player_name");
		// Saving an empty name stores the default Words.player.
		Do("type OnlineInput", "click SaveBut");
		Assert.Equal(Words.player, PlayerPrefs.GetString("playerName"));
	}

	[Fact]
	public void Online_placement_turns_the_fleet_into_cells_and_goes_on_to_the_battle()
	{
		// Through the menu, whose music player the placement stops on leaving.
		Do("wait 2");
		Open("ship_positions_ONLINE_medieval");
		int[][,] grids = { RandomClick.b, RandomClick.pos41, RandomClick.pos32, RandomClick.pos31, RandomClick.pos23,
			RandomClick.pos22, RandomClick.pos21, RandomClick.pos14, RandomClick.pos13, RandomClick.pos12, RandomClick.pos11 };
		// Each grid is cloned so the comparison after Play shows Play leaves every arrangement
		// unchanged.
		int[][,] arranged = grids.Select(g => (int[,])g.Clone()).ToArray();
		Assert.Equal(20, RandomClick.b.Cast<int>().Count(v => v > 0));

		Do("click PlayBut");
		for (int k = 0; k < grids.Length; k++) Assert.Equal(arranged[k], grids[k]);
		// Both buttons stop taking clicks at once, fade to alpha 0 by 0.88 s, and the battle opens
		// by 1.18 s.
		Assert.False(Get<BoxCollider>("PlayBut").enabled);
		Assert.False(Get<BoxCollider>("RandomBut").enabled);
		Do("wait 0.88");
		Assert.Equal("ship_positions_ONLINE_medieval", Scene);
		Assert.Equal(0f, Get<UISprite>("PlayBut").color.a);
		Assert.Equal(0f, Get<UISprite>("RandomBut").color.a);
		Do("wait 0.3");
		Assert.Equal("game_scene_medieval_ONLINE", Scene);
	}

	[Fact]
	public void Online_lobby_tabs_pan_the_camera_eras_highlight_and_buttons_give_press_feedback()
	{
		Open("game_scene_antique_ONLINE");
		Do("add FindMainBut FindCreateRatingButs", "add CreateMainBut FindCreateRatingButs", "add RatingMainBut FindCreateRatingButs",
			"add AncientModeBut CreateGame", "add MedievalModeBut CreateGame", "add ModernModeBut CreateGame",
			"add CreateGameBut CreateGame", "add JoinBut JoinClick");
		Transform cam = Obj("Camera").transform;
		// Multiplying by 0.5 halves alpha too, so "off" is also half transparent.
		Color on = Color.white, off = Color.white * 0.5f;
		Func<string[], Color[]> colours = names => names.Select(n => Get<UISprite>(n).color).ToArray();
		string[] tabs = { "FindMainBut", "CreateMainBut", "RatingMainBut" };
		string[] eras = { "AncientModeBut", "MedievalModeBut", "ModernModeBut" };

		Assert.Equal(new[] { on, off, off }, colours(tabs));
		Do("click CreateMainBut", "wait 0.2");
		// Mid-pan the camera lies strictly between tab 0 at x 0 and tab 1 at x 1200; each tab sits
		// 1200 further along.
		Assert.InRange(cam.localPosition.x, 1f, 1199f);
		Do("wait 0.4");
		Assert.Equal(1200f, cam.localPosition.x);
		Assert.Equal(new[] { off, on, off }, colours(tabs));
		Do("click RatingMainBut", "wait 0.6");
		Assert.Equal(2400f, cam.localPosition.x);
		Assert.Equal(new[] { off, off, on }, colours(tabs));
		Do("click FindMainBut", "wait 0.6");
		Assert.Equal(0f, cam.localPosition.x);
		Assert.Equal(new[] { on, off, off }, colours(tabs));

		// Era buttons change highlight at once on click, with no wait.
		Assert.Equal(new[] { on, off, off }, colours(eras));
		Do("click ModernModeBut");
		Assert.Equal(new[] { off, off, on }, colours(eras));
		Do("click MedievalModeBut");
		Assert.Equal(new[] { off, on, off }, colours(eras));

		foreach (string button in new[] { "JoinBut", "CreateGameBut", "RatingMainBut" }) {
			// A press shrinks each button to 0.9 and the click restores full size.
			Obj(button).SendMessage("OnPress", true);
			Assert.Equal(Vector3.one * 0.9f, Obj(button).transform.localScale);
			Do("click " + button);
			Assert.Equal(Vector3.one, Obj(button).transform.localScale);
		}
	}

	[Fact]
	public void Lights_go_dark_when_the_low_band_drops_and_take_a_new_colour_when_it_rises()
	{
		Open("game_scene_modern_ONLINE");
		// 0.3 s of a loud 100 Hz tone, then 0.3 s of silence, over and over.
		float[] samples = new float[26460];
		for (int i = 0; i < 13230; i++) samples[i] = (float)Math.Sin(2 * Math.PI * 100 * i / 44100);
		AudioSource music = new GameObject("Music1").AddComponent<AudioSource>();
		music.clip = new AudioClip("beat", samples, 44100);
		music.Play();
		Do("add scene-1 MusicController");
		Light l1 = Get<Light>("Point_L1"), l6 = Get<Light>("Point_L6");
		Material sofit = Get<Renderer>("light_1").material;
		Func<Color[]> lights = () => new[] { l1.color, l6.color, sofit.GetColor("_EmisColor") };

		// At 0.5 s the clip is silent, so all lights are black; at 0.8 s its second tone is
		// playing, so all lights share one new colour.
		Do("wait 0.5");
		Assert.All(lights(), c => Assert.Equal(Color.black, c));
		Do("wait 0.3");
		Color first = l1.color;
		Assert.NotEqual(Color.black, first);
		Assert.All(lights(), c => Assert.Equal(first, c));
		// At 1.1 s silence again darkens them; at 1.4 s the next tone brings a colour unlike the
		// first.
		Do("wait 0.3");
		Assert.All(lights(), c => Assert.Equal(Color.black, c));
		Do("wait 0.3");
		Assert.NotEqual(Color.black, l1.color);
		Assert.NotEqual(first, l1.color);
		Assert.All(lights(), c => Assert.Equal(l1.color, c));
	}

	[Fact]
	public void Scene_dressing_bends_a_plane_onto_a_sphere_turns_the_dots_and_fits_the_camera()
	{
		// 25 flat vertices from a 5 by 5 grid of x and z in -2..2.
		Vector3[] flat = (from x in Enumerable.Range(-2, 5) from z in Enumerable.Range(-2, 5) select new Vector3(x, 0, z)).ToArray();
		GameObject plane = null;
		LoadingDotsRotate dots = null;
		Camera camera = null;
		Engine.Reset();
		Engine.Start(new[] { "t" }, scene => {
			plane = new GameObject("Plane");
			plane.AddComponent<MeshFilter>().sharedMesh = new Mesh { name = "plane", vertices = flat };
			Plane2Sphere sphere = new GameObject("Planet").AddComponent<Plane2Sphere>();
			sphere.plane = plane;
			sphere.Rad = 5;
			sphere.offsetY = 3;
			dots = new GameObject("Dots").AddComponent<LoadingDotsRotate>();
			dots.periodSec = 0.1f;
			GameObject art = new GameObject("Art");
			camera = art.AddComponent<Camera>();
			SpriteRenderer background = new GameObject("BG").AddComponent<SpriteRenderer>();
			background.sprite = new Sprite { bounds = new Bounds { size = new Vector3(16, 9, 0) } };
			art.AddComponent<StartSceneArt>().background = background;
		});

		Do("wait 0.04");
		// 4.5 is half the background's 9-unit height.
		Assert.Equal(4.5f, camera.orthographicSize);
		GameObject copy = Obj("Plane(Clone)");
		Mesh bent = copy.GetComponent<MeshFilter>().sharedMesh;
		// Every bent vertex lies at Rad 5 from the origin, while the source plane's mesh stays
		// flat.
		Assert.All(bent.vertices, v => Assert.Equal(5f, v.magnitude, 4));
		Assert.Equal(flat, plane.GetComponent<MeshFilter>().sharedMesh.vertices);
		Do("wait 0.2");
		// Destroyed Unity objects compare false, so the first clone and its mesh are gone by 0.24
		// s, replaced by one fresh clone that is also bent.
		Assert.False(copy);
		Assert.False(bent);
		Assert.Single(Engine.objects, o => o.name == "Plane(Clone)");
		Assert.All(Obj("Plane(Clone)").GetComponent<MeshFilter>().sharedMesh.vertices, v => Assert.Equal(5f, v.magnitude, 4));

		// Woken at 0 s, the dots have turned by -45 degrees at 0, 0.1 and 0.2 s, then at 0.3 s.
		Vector3 dot = dots.transform.localRotation * Vector3.up;
		// Three -45 degree steps make -135, taking up to (0.7071, -0.7071); a fourth step makes
		// -180, so y is -1.
		Assert.Equal(new[] { 0.7071f, -0.7071f }, new[] { (float)Math.Round(dot.x, 4), (float)Math.Round(dot.y, 4) });
		Do("wait 0.1");
		Assert.Equal(-1f, (dots.transform.localRotation * Vector3.up).y, 4);
	}

	[Fact]
	public void Scene_starts_taps_and_the_start_of_a_battle_are_reported()
	{
		Do("wait 2", "click PlayButMenu", "wait 1", "click CPUBut", "wait 1", "click PlayButPosCPU", "wait 1");
		// Lines are trimmed of carriage returns and filtered to reports only.
		string[] lines = log.ToString().Split('\n').Select(l => l.TrimEnd('\r')).Where(l => l.StartsWith("Event ")).ToArray();
		Assert.Equal(new[] {
			"Event StartScene: 1 menu", "Event ButtonClick: PlayButMenu",
			"Event StartScene: 4 player_mode", "Event ButtonClick: CPUBut",
			"Event StartScene: 7 ship_positions_cpu_stickman", "Event ButtonClick: PlayButPosCPU",
		}, lines.Take(6));
		// Later reports are only checked for presence, since others may come between them.
		Assert.Contains("Event StartScene: 13 game_scene_stickman_cpu", lines.Skip(6));
		Assert.Contains("Event StartLevel: game_scene_stickman_cpu Player VS CPU", lines.Skip(6));
	}
}
