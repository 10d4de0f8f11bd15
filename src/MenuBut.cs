/*
 * Drives the menu-side scenes from one button script placed on many objects. Awake fills the
 * current scene's labels from Words, and OnClick switches on the object's name to load the next
 * scene through backStartExit. Update maps the back key to the same moves. Static fields carry
 * state between the instances in a scene: whether the options panel is open, the last frame that
 * answered the back key, and the volumes to restore after muting. The volume buttons write
 * PlayerPrefs first and then call Navigation.GetSettings, which reads the values back into the
 * sliders.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class MenuBut : MonoBehaviour {
	/// <summary>
	/// Found only in the menu scene (see Start). The MusicBut and SoundBut cases depend on these
	/// references.
	/// </summary>
	UISprite musicBut;
	UISprite soundBut;
	/// <summary>
	/// Holds the volume saved just before muting, so the next click can restore it. 0 means nothing
	/// is saved, and the restore then falls back to 0.5.
	/// </summary>
	static float sndPrevPos;
	static float mscPrevPos;
	/// <summary>
	/// Static so every button knows the options panel is open; backFrame lets one button a frame
	/// answer the back key.
	/// </summary>
	static bool options;
	static int backFrame;
	
	/// <summary>
	/// Runs for each instance, so every button resets options to false and keeps the screen awake.
	/// The label switch needs the named objects to exist in that scene.
	/// </summary>
	void Awake(){

		options=false;
		// Stops the device from dimming or locking while nobody touches the screen.
		Screen.sleepTimeout=SleepTimeout.NeverSleep;
		
		// The loaded scene's name picks which labels get text from Words. Scenes not listed here
		// get none.
		switch(Application.loadedLevelName){
			
			case "menu":
				GameObject.Find("OptionsMenuLabel").GetComponent<UILabel>().text = Words.options;
				break;
						
			
			
			case "info":
				GameObject.Find("TopInfoLabel").GetComponent<UILabel>().text = Words.about;
				GameObject.Find("InfoLabel").GetComponent<UILabel>().text = Words.info;
				break;
			
			
			case "stats":
				GameObject.Find("TopInfoLabel").GetComponent<UILabel>().text = Words.gamer_stats;
				GameObject.Find("StatsAllLabel").GetComponent<UILabel>().text = Words.total_games;
				GameObject.Find("StatsWinLabel").GetComponent<UILabel>().text = Words.total_wins;
				GameObject.Find("StatsLoseLabel").GetComponent<UILabel>().text = Words.total_looses;
				GameObject.Find("StatsAllONLINELabel").GetComponent<UILabel>().text = Words.online_games;
				GameObject.Find("StatsWinONLINELabel").GetComponent<UILabel>().text = Words.online_wins;
				break;
				
				
			case "player_mode":
				GameObject.Find("SelectModeLabel").GetComponent<UILabel>().text = Words.choose_game_mode;
				GameObject.Find("CPULabel").GetComponent<UILabel>().text = Words.vs_cpu;
				GameObject.Find("2PlayersLabel").GetComponent<UILabel>().text = Words.vs_player;
				
				
				// With int bounds, Random.Range excludes the upper bound, so it returns 1 or 2. A
				// loaded interstitial therefore shows on about half the visits to this scene.
				if(AMEvents.Ad.Interstitial.IsInterstitialLoaded()){
					if(UnityEngine.Random.Range(1, 3) == 1){
				 		AMEvents.Ad.Interstitial.ShowMandatoryInterstitial();
				 	}
				}
				break;
				
					
			case "player_name":
				GameObject.Find("PlayerNameLabel").GetComponent<UILabel>().text = Words.enter_name;
				GameObject.Find("InputLabel").GetComponent<UILabel>().text = Words.player;
				GameObject.Find("SaveLabel").GetComponent<UILabel>().text = Words.connect;
				break;
				
			
			case "time_mode":
				GameObject.Find("AncientLabel").GetComponent<UILabel>().text = Words.ancient;
				GameObject.Find("MedievalLabel").GetComponent<UILabel>().text = Words.medieval;
				GameObject.Find("ModernLabel").GetComponent<UILabel>().text = Words.modern;
				GameObject.Find("SelectTimeModeLabel").GetComponent<UILabel>().text = Words.select_age;
				
				GameObject.Find("MedievalBlockLabel").GetComponent<UILabel>().text = Words.win_2_to_open;
				GameObject.Find("ModernBlockLabel").GetComponent<UILabel>().text = Words.win_5_to_open;
				
				GameObject.Find("LoadingLabel").GetComponent<UILabel>().text = Words.loading;
				break;
			
			
			case "winlose":
				GameObject.Find("WinCPUCongratLabel").GetComponent<UILabel>().text = Words.congratulations;
				break;
			
			
			case "ship_positions_cpu_stickman":
				GameObject.Find("LoadingLabel").GetComponent<UILabel>().text = Words.loading;
				GameObject.Find("ArrangeLabel").GetComponent<UILabel>().text = Words.arrange_ships;
				break;
			
			
			case "ship_positions_player1_stickman":
				GameObject.Find("LoadingLabel").GetComponent<UILabel>().text = Words.loading;
				GameObject.Find("Player1ArrangeLabel").GetComponent<UILabel>().text = Words.arrange_ships_player1;
				break;
			
				
			case "ship_positions_player2_stickman":
				GameObject.Find("LoadingLabel").GetComponent<UILabel>().text = Words.loading;
				GameObject.Find("Player2ArrangeLabel").GetComponent<UILabel>().text = Words.arrange_ships_player2;
				break;	
			
			
			
		}
	}
	
	
	/// <summary>
	/// Other scenes lack these buttons, so the lookup is limited to the menu.
	/// </summary>
	void Start() {
		if(Application.loadedLevelName=="menu"){
			musicBut = GameObject.Find("MusicBut").GetComponent<UISprite>();
			soundBut = GameObject.Find("SoundBut").GetComponent<UISprite>();
		}
	}

	/// <summary>
	/// Waits 0.1 s, then starts the persistent MusicPlayer only if it is not playing, so a running
	/// track is not restarted.
	/// </summary>
	IEnumerator startMusic(){
		yield return new WaitForSeconds(0.1f);
		if(!(MusicPlayer.Instance.audio.isPlaying))
			MusicPlayer.Instance.Play();
			
	}
	
	void Update(){
		
		// The Android back key maps to Escape. Each scene goes back one step, and on the menu it
		// closes options first, then quits. Only the first button to see a press answers it.
		if(Input.GetKeyDown(KeyCode.Escape) && backFrame!=Time.frameCount){
			backFrame=Time.frameCount;
			switch(Application.loadedLevelName){
			
				// On the menu, the first press closes an open options panel with the same
				// animation and tween as BackMenu. Only a press made while the panel is closed
				// quits.
				case "menu":
						if(options){
							options=false;
							GameObject.Find("MainRoot").GetComponent<Animation>().Play("MenuMainStart");
							// 830 is the panel's hidden Y position; OptionsButMenu moves it to 210
							// to show it.
							LeanTween.moveLocalY(GameObject.Find("OptionsSub"),830f,0.5f).setEase(LeanTweenType.easeInOutSine);
						}else{
						Application.Quit();
						}
						break;
						
				case "player_mode":
						GameObject.Find("BG").GetComponent<Animation>().Play("PlayerModeExit");
						backStartExit.instance.loadScene("menu");
						break;
						
					case "info":
						GameObject.Find("BG").GetComponent<Animation>().Play("InfoExit");
						backStartExit.instance.loadScene("menu");
						break;
						
					// The CPU and player 1 arrange screens go back to mode choice, while the
					// player 2 screen returns to player 1's screen.
					case "ship_positions_cpu_stickman":
						GameObject.Find("BGG").GetComponent<Animation>().Play("ShipPosCpuExit");
						backStartExit.instance.loadScene("player_mode");
						break;
						
					case "ship_positions_player1_stickman":
						GameObject.Find("BGG").GetComponent<Animation>().Play("ShipPosCpuExit");
						backStartExit.instance.loadScene("player_mode");
						break;
						
					case "ship_positions_player2_stickman":
						GameObject.Find("BGG").GetComponent<Animation>().Play("ShipPosCpuExit");
						backStartExit.instance.loadScene("ship_positions_player1_stickman");
						break;
				
				
				}
			// Logged for every handled back press, including scenes the switch has no case for.
			FenriVo.EventManager.ButtonClick("Hardware Back");
		}
	}
	
		
	void OnPress(bool pressed){
		if(pressed){
			
			transform.localScale = new Vector3(0.97f,0.97f,1);
		}else{
			transform.localScale = Vector3.one;
		}
	}
	
	void OnClick() {
		switch(name){
			case "MusicBut":
				// Works as a toggle. A non-zero volume is saved in mscPrevPos and set to 0. At 0,
				// the saved value comes back, for example 0.8 → 0 → 0.8, or 0.5 if nothing was
				// saved.
				if(PlayerPrefs.GetFloat("musicVolume")!=0.0f){
					mscPrevPos = PlayerPrefs.GetFloat("musicVolume");
					musicBut.spriteName = "music_but_off";
					PlayerPrefs.SetFloat("musicVolume",0.0f);
					
					// Setting the static alone would be overwritten from the slider in
					// Navigation.Update. GetSettings re-reads the PlayerPrefs just written and
					// pushes them to the slider, and Navigation.FixedUpdate then picks the button
					// sprite from the result.
					Navigation.MusicBarStatic=0f;
					Navigation.instance.GetSettings();
				}else if(mscPrevPos == 0.0f){
					musicBut.spriteName = "music_but_off";
					PlayerPrefs.SetFloat("musicVolume",0.5f);
					
					Navigation.MusicBarStatic=0.5f;
					Navigation.instance.GetSettings();
				}else{
					musicBut.spriteName = "music_but_off";
					PlayerPrefs.SetFloat("musicVolume",mscPrevPos);
					
					Navigation.MusicBarStatic=mscPrevPos;
					Navigation.instance.GetSettings();
				}
				break;
			
			
			case "SoundBut":
				// Uses the same toggle as music, with sndPrevPos and the sound slider.
				if(PlayerPrefs.GetFloat("soundVolume")!=0.0f){
					sndPrevPos = PlayerPrefs.GetFloat("soundVolume");
					soundBut.spriteName = "sound_but_off";
					PlayerPrefs.SetFloat("soundVolume",0.0f);
					
					Navigation.SoundBarStatic=0f;
					Navigation.instance.GetSettings();
				}else if(sndPrevPos == 0.0f){
					soundBut.spriteName = "sound_but_on";
					PlayerPrefs.SetFloat("soundVolume",0.5f);
					
					Navigation.SoundBarStatic=0.5f;
					Navigation.instance.GetSettings();
				}else{
					soundBut.spriteName = "sound_but_off";
					PlayerPrefs.SetFloat("soundVolume",sndPrevPos);
					
					Navigation.SoundBarStatic=sndPrevPos;
					Navigation.instance.GetSettings();
				}
				break;
				
				
			// Follows the same routes as the back key in these three scenes; in any other scene
			// the click only logs.
			case "BackButPosCPU":
				switch(Application.loadedLevelName){
					case "ship_positions_cpu_stickman":
						GameObject.Find("BGG").GetComponent<Animation>().Play("ShipPosCpuExit");
						backStartExit.instance.loadScene("player_mode");
						break;
						
					case "ship_positions_player1_stickman":
						GameObject.Find("BGG").GetComponent<Animation>().Play("ShipPosCpuExit");
						backStartExit.instance.loadScene("player_mode");
						break;
					case "ship_positions_player2_stickman":
						GameObject.Find("BGG").GetComponent<Animation>().Play("ShipPosCpuExit");
						backStartExit.instance.loadScene("ship_positions_player1_stickman");
						break;
				}
			FenriVo.EventManager.ButtonClick(name);
			break;
			
			// Forward path: CPU arrange goes to the CPU game, while two-player mode arranges
			// player 1, then player 2, then starts the game.
			case "PlayButPosCPU":
				switch(Application.loadedLevelName){
					case "ship_positions_cpu_stickman":
						backStartExit.instance.loadScene("game_scene_stickman_cpu");
						break;
					case "ship_positions_player1_stickman":
						backStartExit.instance.loadScene("ship_positions_player2_stickman");
						break;
					case "ship_positions_player2_stickman":
						backStartExit.instance.loadScene("game_scene_stickman_2players");
						break;
				}
			FenriVo.EventManager.ButtonClick(name);
			break;
			
			
			
			
			// The static options flag tells the back key in Update to close this panel instead of
			// quitting.
			case "OptionsButMenu":
				options=true;
				GameObject.Find("MainRoot").GetComponent<Animation>().Play("MenuMainExit");
				LeanTween.moveLocalY(GameObject.Find("OptionsSub"),210f,0.5f).setEase(LeanTweenType.easeInOutSine);
			FenriVo.EventManager.ButtonClick(name);
			break;
			
			case "BackMenu":
				options=false;
				GameObject.Find("MainRoot").GetComponent<Animation>().Play("MenuMainStart");
				LeanTween.moveLocalY(GameObject.Find("OptionsSub"),830,0.5f).setEase(LeanTweenType.easeInOutSine);
			FenriVo.EventManager.ButtonClick(name);
			break;
			
			case "InfoButMenu":
				GameObject.Find("MainRoot").GetComponent<Animation>().Play("MenuMainExit");
				backStartExit.instance.loadScene("info");
			FenriVo.EventManager.ButtonClick(name);
			break;
			
			case "PlayButMenu":
				GameObject.Find("MainRoot").GetComponent<Animation>().Play("MenuMainExit");
			backStartExit.instance.loadScene("player_mode");
			FenriVo.EventManager.ButtonClick(name);
				break;
			
			case "CPUBut":
				GameObject.Find("BG").GetComponent<Animation>().Play("PlayerModeExit");
				PlayerPrefs.SetString("mode","cpu");
				backStartExit.instance.loadScene("ship_positions_cpu_stickman");
				FenriVo.EventManager.ButtonClick(name);
				break;
			
			case "2PlayersBut":
				GameObject.Find("BG").GetComponent<Animation>().Play("PlayerModeExit");
				PlayerPrefs.SetString("mode","player");
				backStartExit.instance.loadScene("ship_positions_player1_stickman");
				FenriVo.EventManager.ButtonClick(name);
				break;
			
			case "BackButMode":
				GameObject.Find("BG").GetComponent<Animation>().Play("PlayerModeExit");
				backStartExit.instance.loadScene("menu");
				FenriVo.EventManager.ButtonClick(name);
				break;
			
			case "BackButName":
				backStartExit.instance.loadScene("player_mode");
				FenriVo.EventManager.ButtonClick(name);
				break;
			
			case "WinLoseBut":
				backStartExit.instance.loadScene("menu");
				FenriVo.EventManager.ButtonClick(name);
				break;
			
			case "BackButInfo":
				GameObject.Find("BG").GetComponent<Animation>().Play("InfoExit");
				backStartExit.instance.loadScene("menu");
				FenriVo.EventManager.ButtonClick(name);
				break;
			
			case "BackButTimeMode":
				backStartExit.instance.loadScene("player_mode");
				FenriVo.EventManager.ButtonClick(name);
				break;
		}
		
		// Plays for every click, including names that no case matches.
		SoundPlay.instance.playMenuClick();
	}
}
