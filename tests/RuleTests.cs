/*
 * Result stores a result string and opens winlose. FollowToNextScene steps the engine frame by
 * frame, sampling the fader and the loading label until the scene name changes. The tests set
 * PlayerPrefs or LANG before opening a scene, so the scene reads those values when it starts.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

// The rules the game rests on: language choice, the new-era message, volumes, fades, result texts.
public class RuleTests : GameTest
{
	static string[] Played(string name) { return Get<AudioSource>(name).played.Select(c => c.name).ToArray(); }
	static UISprite Fader { get { return Get<UISprite>("Fader"); } }

	static void Result(string result)
	{
		PlayerPrefs.SetString("result", result);
		Open("winlose");
		Do("wait 1");
	}

	[Fact]
	public void A_supported_device_language_wins_else_the_first_listed_and_an_unknown_code_changes_no_text()
	{
		Environment.SetEnvironmentVariable("LANG", "de_DE.UTF-8");
		Do("add Device Words");

		// The device language is used when it is listed, else the first entry. DE is missing from
		// EN, RU, so EN is chosen; DE is present in RU, DE, so DE is chosen.
		Words.SetWords(new[] { "EN", "RU" });
		Assert.Equal("EN", Words.Localization);
		Words.SetWords(new[] { "RU", "DE" });
		Assert.Equal("DE", Words.Localization);

		string[] texts = { Words.options, Words.about, Words.info, Words.choose_game_mode, Words.victory };
		// XX is still chosen as the first entry, but every string stays as it was.
		Words.SetWords(new[] { "XX", "RU" });
		Assert.Equal("XX", Words.Localization);
		Assert.Equal(texts, new[] { Words.options, Words.about, Words.info, Words.choose_game_mode, Words.victory });
	}

	[Fact]
	public void The_new_era_message_shows_only_after_a_win_at_2_or_5_wins()
	{
		// 5 wins after a win shows the message; 3 wins after a win and 2 after a loss do not.
		foreach (var (result, wins, shown) in new[] { ("stickman_win_cpu", 5, true), ("stickman_win_cpu", 3, false), ("stickman_lose_cpu", 2, false) }) {
			PlayerPrefs.SetInt("win_count_cpu", wins);
			Result(result);
			Assert.Equal(shown ? Vector3.one : Vector3.zero, Obj("WinCPUCongratLabel").transform.localScale);
		}
	}

	[Fact]
	public void Sliders_start_at_half_are_saved_every_half_second_and_come_back_with_the_menu()
	{
		Do("wait 2");
		// The first launch sets playFirst and starts both volumes and sliders at 0.5.
		Assert.Equal(1, PlayerPrefs.GetInt("playFirst"));
		Assert.Equal(new[] { 0.5f, 0.5f }, new[] { PlayerPrefs.GetFloat("musicVolume"), PlayerPrefs.GetFloat("soundVolume") });
		Assert.Equal(new[] { 0.5f, 0.5f }, new[] { Get<UIScrollBar>("MusicBar").value, Get<UIScrollBar>("SoundBar").value });

		// Half a second is enough for the save. A sound volume of 0 turns the sound button off.
		Do("slide MusicBar 0.2", "slide SoundBar 0", "wait 0.5");
		Assert.Equal(new[] { 0.2f, 0f }, new[] { PlayerPrefs.GetFloat("musicVolume"), PlayerPrefs.GetFloat("soundVolume") });
		Assert.Equal("music_but_on", Get<UISprite>("MusicBut").spriteName);
		Assert.Equal("sound_but_off", Get<UISprite>("SoundBut").spriteName);
		Assert.Equal(0.2f, Get<AudioSource>("MenuMusic").volume);

		Open("menu");
		Assert.Equal(new[] { 0.2f, 0f }, new[] { Get<UIScrollBar>("MusicBar").value, Get<UIScrollBar>("SoundBar").value });
	}

	/// <summary>Steps until the scene changes: the fader's alpha and LoadingLabel's x scale (-1: none) in each frame before.</summary>
	static List<(float alpha, float label)> FollowToNextScene()
	{
		string from = Scene;
		var frames = new List<(float, float)>();
		while (Scene == from && frames.Count < 100) {
			GameObject label = Engine.objects.FirstOrDefault(o => o.name == "LoadingLabel");
			frames.Add((Fader.color.a, label ? label.transform.localScale.x : -1));
			Engine.Step();
		}
		return frames;
	}

	[Fact]
	public void Scene_changes_fade_to_black_only_around_game_scenes_and_fade_in_on_entering_them()
	{
		Do("wait 2", "click PlayButMenu");
		var frames = FollowToNextScene();
		Assert.Equal("player_mode", Scene);
		// From menu to player_mode the change takes about 30 frames, and the fader alpha stays at
		// 1 throughout.
		Assert.InRange(frames.Count, 28, 32);
		Assert.All(frames, f => Assert.Equal(1f, f.alpha));

		Do("wait 0.1", "click CPUBut", "wait 1");
		// Hiding the label first lets the samples catch the frame where it appears at scale 1.
		Obj("LoadingLabel").transform.localScale = Vector3.zero;
		Do("click PlayButPosCPU");
		frames = FollowToNextScene();
		Assert.Equal("game_scene_stickman_cpu", Scene);
		Assert.Equal(0.99f, frames.Max(f => f.alpha), 3);
		var shown = frames.First(f => f.label == 1);
		// The label appears when the alpha reaches 20 * 0.033 = 0.66, and every earlier frame is
		// lower.
		Assert.Equal(20 * 0.033f, shown.alpha, 3);
		Assert.All(frames.TakeWhile(f => f.label == 0), f => Assert.True(f.alpha < shown.alpha));

		Engine.Step();
		// After entering the game the fader starts near 0.99 and reaches 0 within 0.7 seconds.
		Assert.InRange(Fader.color.a, 0.9f, 0.99f);
		Do("wait 0.7");
		Assert.Equal(0f, Fader.color.a);

		Do("click PauseBut", "wait 0.6", "click MenuBut");
		frames = FollowToNextScene();
		Assert.Equal("menu", Scene);
		Assert.Equal(0.99f, frames.Max(f => f.alpha), 3);
	}

	[Fact]
	public void The_result_screen_fills_each_result_with_its_texts_counts_and_sound()
	{
		PlayerPrefs.SetInt("win_count_cpu", 4);
		PlayerPrefs.SetInt("lose_count_cpu", 6);
		PlayerPrefs.SetInt("games_count", 9);
		PlayerPrefs.SetInt("games_count_ONLINE", 7);
		PlayerPrefs.SetInt("win_count_ONLINE", 5);
		// Cases give labels in this order: headline, two captions, two counts. Computer results
		// show win and loss counts, two-player results only the games count, online results the
		// online counts.
		string[] labels = { "WinLabel", "WinCPULabel", "LoseCPULabel", "WinCPUCountLabel", "LoseCPUCountLabel" };
		var cases = new (string result, string[] texts, string sound)[] {
			("stickman_lose_cpu", new[] { Words.defeat, Words.total_wins_vs_cpu, Words.total_looses_vs_cpu, "4", "6" }, "lose"),
			("stickman_win_player1", new[] { Words.wins_player1, Words.total_games, "", "9", "" }, "win"),
			("stickman_win_player2", new[] { Words.wins_player2, Words.total_games, "", "9", "" }, "win"),
			("stickman_win_ONLINE", new[] { Words.victory, Words.online_games, Words.online_wins, "7", "5" }, "win"),
			("stickman_lose_ONLINE", new[] { Words.defeat, Words.online_games, Words.online_wins, "7", "5" }, "lose"),
		};
		foreach (var c in cases) {
			Result(c.result);
			Assert.Equal(c.texts, labels.Select(Text));
			Assert.Equal(new[] { c.sound }, Played("Sound"));
			Assert.Equal(Vector3.zero, Obj("WinCPUCongratLabel").transform.localScale);
			if (c.result == "stickman_lose_cpu")
				Assert.Equal(new Color(0.9647059f, 0.09019608f, 0.09019608f, 1f), Get<UILabel>("WinLabel").color);
		}

		// An unknown result fills no label and plays no sound.
		Result("draw");
		Assert.All(labels, l => Assert.Equal("", GameObject.Find(l).GetComponent<UILabel>().text));
		Assert.Empty(Played("Sound"));
		Assert.Equal(Vector3.zero, Obj("WinCPUCongratLabel").transform.localScale);
	}
}
