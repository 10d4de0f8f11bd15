// An example host for the game on the engine stand-in: the scenes, built from a table.
// Each scene is a list of entries "path: token token ...", where path names an object (with
// "/" for children) and each token is a component type to add ("-Type" adds it disabled),
// "field=Object" to wire an inspector field, "@x,y,z" for the local position, or "inactive".
// Only objects that hold scripts or that the scripts' fields point at are listed; every other
// object is a blank that the stand-in makes when a script asks for it with GameObject.Find.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;

public static class Scenes
{
	public static readonly string[] Names = {
		"start", "menu", "info", "stats", "player_mode", "player_name", "time_mode",
		"ship_positions_cpu_stickman", "ship_positions_player1_stickman", "ship_positions_player2_stickman",
		"ship_positions_ONLINE_antique", "ship_positions_ONLINE_medieval", "ship_positions_ONLINE_modern",
		"game_scene_stickman_cpu", "game_scene_stickman_2players",
		"game_scene_antique_ONLINE", "game_scene_medieval_ONLINE", "game_scene_modern_ONLINE",
		"winlose",
	};

	// The scene-change fader (backStartExit.instance) and the effects player (SoundPlay.instance).
	static readonly string[] Common = { "Fader: UISprite backStartExit", "Sound: AudioSource SoundPlay" };

	static readonly string[] Ships = { "ship11", "ship12", "ship13", "ship14", "ship21", "ship22", "ship23", "ship31", "ship32", "ship41" };

	// Grid cells named offset + y*100 + x, x 1..12, y 1..8.
	static IEnumerable<string> Cells(int offset, string script) =>
		from y in Enumerable.Range(1, 8) from x in Enumerable.Range(1, 12) select $"{offset + y * 100 + x}: UISprite {script}";

	static string[] Placement(params string[] more) => ["RandomBut: UISprite RandomClick", .. Ships, .. more];

	static readonly string[] PosButtons = ["BackButPosCPU: MenuBut", "PlayButPosCPU: MenuBut", .. Common];

	static string[] Battle(params string[] more) =>
		["GameLoad: UISprite GameLoadCPU", "PauseBut: UISprite GameButClick", "MenuBut: UISprite GameButClick",
		 "Player1But: GameButClick", "Player2But: GameButClick",
		 "CameraRoot: Animation CameraStartScript @0,0,-10", "CameraRoot/Camera3D: -CameraStart",
		 "Stone: SphereCollider", "Stone/Stone1", "Stone/Stone2", "Stone/Stone3",
		 "Voice: AudioSource VoicePlay", .. Cells(0, "CellClick"), .. more, .. Common];

	static readonly Dictionary<string, string[]> Table = new() {
		["start"] = ["Start: Words StartParserScript indicatorLoading=LoadingIndicator", "LoadingIndicator: inactive"],
		["menu"] = ["MainRoot: Animation", "MusicBut: UISprite MenuBut", "SoundBut: UISprite MenuBut",
			"OptionsButMenu: MenuBut", "InfoButMenu: MenuBut", "PlayButMenu: MenuBut",
			"OptionsSub: Navigation MusicBar=MusicBar SoundBar=SoundBar musicFill=MusicFill soundFill=SoundFill",
			"OptionsSub/BackMenu: MenuBut", "OptionsSub/MusicBar: UIScrollBar", "OptionsSub/SoundBar: UIScrollBar",
			"OptionsSub/MusicFill: UISprite", "OptionsSub/SoundFill: UISprite",
			"MenuMusic: AudioSource MusicPlayer", .. Common],
		["info"] = ["BackButInfo: MenuBut", .. Common],
		["stats"] = ["Stats: StatsLoad MenuBut", .. Common],
		["player_mode"] = ["CPUBut: MenuBut", "2PlayersBut: MenuBut", "BackButMode: MenuBut", .. Common],
		["player_name"] = ["OnlineInput: UIInput InputLoad", "SaveBut: UISprite SaveConnectButClick", "SaveBut/SaveLabel: UILabel",
			"BackButName: MenuBut", .. Common],
		["time_mode"] = ["TimeMode: TimeModeScript", "BackButTimeMode: MenuBut", .. Common],
		["ship_positions_cpu_stickman"] = Placement([.. PosButtons, "CPUFleet: CPUShipPos"]),
		["ship_positions_player1_stickman"] = Placement(PosButtons),
		["ship_positions_player2_stickman"] = Placement(PosButtons),
		["ship_positions_ONLINE_antique"] = Placement("PlayBut: UISprite PlayButClick_ONLINE"),
		["ship_positions_ONLINE_medieval"] = Placement("PlayBut: UISprite PlayButClick_ONLINE"),
		["ship_positions_ONLINE_modern"] = Placement("PlayBut: UISprite PlayButClick_ONLINE"),
		["game_scene_stickman_cpu"] = Battle(),
		["game_scene_stickman_2players"] = Battle([.. Cells(10000, "CellClick2")]),
		["game_scene_antique_ONLINE"] = [],
		["game_scene_medieval_ONLINE"] = [],
		["game_scene_modern_ONLINE"] = [],
		["winlose"] = ["WinLose: WinLose", "WinLoseBut: MenuBut", .. Common],
	};

	static readonly Assembly[] Sources = { typeof(MenuBut).Assembly, typeof(GameObject).Assembly, typeof(UISprite).Assembly };

	/// <summary>A component type by its name: the game's scripts first, then the engine's and NGUI's.</summary>
	public static Type FindType(string name) =>
		Sources.SelectMany(a => a.GetTypes()).FirstOrDefault(t => t.Name == name && typeof(Component).IsAssignableFrom(t));

	public static void Build(string name)
	{
		Console.WriteLine("== scene " + name);
		var made = new Dictionary<string, GameObject>();
		var wires = new List<(GameObject go, string field, string target)>();
		foreach (string entry in Table[name]) {
			string[] parts = entry.Split(':', 2);
			GameObject go = null;
			string path = "";
			foreach (string seg in parts[0].Trim().Split('/')) {
				path += "/" + seg;
				if (!made.TryGetValue(path, out GameObject next)) {
					// A child is made at its parent's origin, as FindChild makes a missing one.
					next = made[path] = go == null ? new GameObject(seg) : go.transform.FindChild(seg).gameObject;
					made.TryAdd(seg, next);
				}
				go = next;
			}
			foreach (string tok in (parts.Length > 1 ? parts[1] : "").Split(' ', StringSplitOptions.RemoveEmptyEntries)) {
				if (tok == "inactive") go.SetActive(false);
				else if (tok[0] == '@') {
					float[] v = tok[1..].Split(',').Select(s => float.Parse(s, CultureInfo.InvariantCulture)).ToArray();
					go.transform.localPosition = new Vector3(v[0], v[1], v[2]);
				}
				else if (tok.Contains('=')) wires.Add((go, tok.Split('=')[0], tok.Split('=')[1]));
				else {
					Component c = Put(go, FindType(tok.TrimStart('-')) ?? throw new Exception("no type " + tok));
					if (tok[0] == '-') ((Behaviour)c).enabled = false;
				}
			}
		}
		// Inspector fields point at objects of the scene: a GameObject field takes the object, a
		// component field the object's component of that type.
		foreach (var (go, field, target) in wires) {
			foreach (Component c in go.GetComponents<Component>()) {
				FieldInfo f = c.GetType().GetField(field);
				if (f == null) continue;
				GameObject to = made[target];
				f.SetValue(c, f.FieldType == typeof(GameObject) ? to : to.GetComponent(f.FieldType));
			}
		}
	}

	/// <summary>
	/// Adds a component as a scene or prefab brings it: its AudioClip fields hold blank clips named
	/// after the fields, and an object whose script answers OnClick is a button with a BoxCollider.
	/// </summary>
	internal static Component Put(GameObject go, Type type)
	{
		Component c = go.AddComponent(type);
		foreach (FieldInfo f in type.GetFields(BindingFlags.Public | BindingFlags.Instance))
			if (f.FieldType == typeof(AudioClip) && f.GetValue(c) == null) f.SetValue(c, new AudioClip(f.Name));
		if (type.GetMethod("OnClick", BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance) != null
			&& Peek<Collider>(go) == null)
			go.AddComponent<BoxCollider>();
		return c;
	}

	/// <summary>The object's component of type T, or null; unlike GetComponent it adds none.</summary>
	public static T Peek<T>(GameObject go) where T : Component => go.GetComponents<T>().FirstOrDefault();
}
