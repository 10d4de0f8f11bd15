// An example host for the game on the engine stand-in: it does the engine's part, reading typed
// commands from standard input, one a line, and printing what the game shows. Each command but
// "wait" steps one frame after it, so the game reacts; lines starting with # are comments.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;

public static class Program
{
	const string Usage = "commands: click NAME | key escape | type NAME TEXT | slide NAME VALUE | send NAME MESSAGE"
		+ " | hit NAME | add PATH SCRIPT | wait SECONDS | load SCENE | show NAME | aim 1|2 [miss] | prefs | quit";

	static readonly CultureInfo Inv = CultureInfo.InvariantCulture;

	public static void Main()
	{
		Engine.Start(Scenes.Names, Scenes.Build);
		string line;
		while (!Engine.quitRequested && (line = Console.ReadLine()) != null)
			if (!Execute(line)) break;
	}

	/// <summary>Runs one command line; false once the session is over (quit, or the game quit).</summary>
	public static bool Execute(string line)
	{
		string[] w = line.Trim().Split(' ', 3, StringSplitOptions.RemoveEmptyEntries);
		if (w.Length == 0 || w[0].StartsWith('#')) return true;
		Console.WriteLine("> " + line.Trim());
		try {
			if (!Run(w)) {
				Console.WriteLine(Usage);
				return true;
			}
		} catch (Exception e) {
			Console.WriteLine("error: " + e.GetBaseException().Message);
		}
		return w[0] != "quit" && !Engine.quitRequested;
	}

	static bool Run(string[] w)
	{
		string arg = w.Length > 1 ? w[1] : null, rest = w.Length > 2 ? w[2] : null;
		GameObject go;
		switch (w[0]) {
		case "quit" when arg == null: return true;
		case "wait" when float.TryParse(arg, NumberStyles.Float, Inv, out float seconds):
			Engine.Run(seconds);
			return true;
		case "click" when arg != null && rest == null: Click(arg); break;
		case "key" when Enum.TryParse(arg, true, out KeyCode key) && rest == null: Engine.PressKey(key); break;
		case "type" when arg != null:
			if ((go = Lookup(arg)) != null && Want<UIInput>(go) is UIInput input) input.value = rest ?? "";
			break;
		case "slide" when float.TryParse(rest, NumberStyles.Float, Inv, out float value):
			if ((go = Lookup(arg)) != null && Want<UIScrollBar>(go) is UIScrollBar bar) bar.value = value;
			break;
		case "send" when rest != null && !rest.Contains(' '):
			Lookup(arg)?.SendMessage(rest);
			break;
		case "hit" when arg != null && rest == null:
			// The stone's collider enters the trigger, as the physics engine reports it: only
			// between two enabled colliders.
			GameObject stone = Lookup("Stone"), trigger = Lookup(arg);
			if (stone == null || trigger == null) break;
			Collider stoneCollider = Want<Collider>(stone), triggerCollider = Scenes.Peek<Collider>(trigger);
			if (stoneCollider != null && stoneCollider.enabled && (triggerCollider == null || triggerCollider.enabled))
				trigger.SendMessage("OnTriggerEnter", stoneCollider);
			else Console.WriteLine(arg + ": a disabled collider, no trigger");
			break;
		case "add" when rest != null && !rest.Contains(' '):
			Type type = Scenes.FindType(rest);
			if (type == null) { Console.WriteLine("no script " + rest); break; }
			string[] path = arg.Split('/');
			Transform t = (Lookup(path[0], false) ?? new GameObject(path[0])).transform;
			foreach (string child in path.Skip(1)) t = t.FindChild(child);
			Scenes.Put(t.gameObject, type);
			break;
		case "load" when arg != null && rest == null: Application.LoadLevel(arg); break;
		case "show" when arg != null && rest == null: if ((go = Lookup(arg)) != null) Show(go); break;
		case "prefs" when arg == null: Prefs(); break;
		case "aim" when (arg == "1" || arg == "2") && (rest == null || rest == "miss"): Aim(arg == "1", rest != null); break;
		default: return false;
		}
		Engine.Step();
		return true;
	}

	/// <summary>A live object by name, preferring an active one; null (and said so) when none.</summary>
	static GameObject Lookup(string name, bool say = true)
	{
		GameObject go = Engine.objects.Where(o => o.name == name).OrderBy(o => o.activeSelf ? 0 : 1).FirstOrDefault();
		if (go == null && say) Console.WriteLine("no object " + name);
		return go;
	}

	static T Want<T>(GameObject go) where T : Component
	{
		T c = Scenes.Peek<T>(go);
		if (c == null) Console.WriteLine(go.name + " has no " + typeof(T).Name);
		return c;
	}

	/// <summary>A tap as NGUI delivers it: press, release, click; only on an active object whose collider is enabled.</summary>
	static void Click(string name)
	{
		GameObject go = Lookup(name);
		if (go == null) return;
		Collider col = Scenes.Peek<Collider>(go);
		if (col == null || !col.enabled || !go.activeSelf) {
			Console.WriteLine(name + ": " + (col == null ? "no collider" : !col.enabled ? "collider disabled" : "inactive") + ", the tap does nothing");
			return;
		}
		go.SendMessage("OnPress", true);
		go.SendMessage("OnPress", false);
		go.SendMessage("OnClick");
	}

	/// <summary>
	/// Player 1 (cells y*100+x, at CPUShipPos.b: the computer's or player 2's fleet) or player 2
	/// (cells 10000+y*100+x, at RandomClick.b) taps the first cell still holding a ship, or water.
	/// </summary>
	static void Aim(bool player1, bool miss)
	{
		int[,] board = player1 ? CPUShipPos.b : RandomClick.b;
		for (int y = 1; y < 9; y++)
			for (int x = 1; x < 13; x++)
				if (miss ? board[x, y] == 0 : board[x, y] > 0) {
					string cell = ((player1 ? 0 : 10000) + y * 100 + x).ToString();
					Console.WriteLine($"aim: x {x}, y {y}: click {cell}");
					Click(cell);
					return;
				}
		Console.WriteLine("aim: no such cell left");
	}

	static string F(float f) => f.ToString("0.###", Inv);
	static string F(Vector3 v) => $"({F(v.x)}, {F(v.y)}, {F(v.z)})";
	static string F(Color c) => $"rgba({F(c.r)}, {F(c.g)}, {F(c.b)}, {F(c.a)})";

	static void Show(GameObject go)
	{
		var lines = new List<string>();
		UILabel label = Scenes.Peek<UILabel>(go);
		UISprite sprite = Scenes.Peek<UISprite>(go);
		if (label != null) lines.Add($"label \"{label.text}\" colour {F(label.color)}");
		if (sprite != null) lines.Add($"sprite \"{sprite.spriteName}\" colour {F(sprite.color)}");
		Transform t = go.transform;
		lines.Add($"position {F(t.localPosition)} scale {F(t.localScale)} rotation {F(t.localEulerAngles)} layer {go.layer} {(go.activeSelf ? "active" : "inactive")}");
		Animator animator = Scenes.Peek<Animator>(go);
		if (animator != null) lines.Add("animator flags set: " + string.Join(", ", animator.bools.Where(b => b.Value).Select(b => b.Key)));
		Animation animation = Scenes.Peek<Animation>(go);
		if (animation != null) lines.Add("animations played: " + string.Join(", ", animation.played));
		AudioSource audio = Scenes.Peek<AudioSource>(go);
		if (audio != null) lines.Add("clips played: " + string.Join(", ", audio.played.Select(c => c ? c.name : "(no clip)")));
		Console.WriteLine(go.name + ": " + string.Join("\n  ", lines));
	}

	static void Prefs()
	{
		foreach (var (key, value) in Engine.prefs.OrderBy(p => p.Key, StringComparer.Ordinal))
			Console.WriteLine(key + " = " + (value is float f ? F(f) : value is string s ? "\"" + s + "\"" : value));
	}
}
