/*
 * Drives the in-game HUD buttons, with each instance acting according to its GameObject name. It
 * fills localized label texts for the loaded scene, toggles the pause menu from the pause button
 * or Escape, sends the player to the menu scene, and in the two-player scene brings in one
 * player's grid at a time. The pause state is one static flag shared by every instance.
 * pauseOpenClose animates the menu button and overlay and sets Time.timeScale and
 * AudioListener.pause. Clicks and Escape presses are reported to FenriVo.EventManager.ButtonClick.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class GameButClick : MonoBehaviour {

	/// <summary>
	/// Static, so every button instance reads the same pause state. Each instance's Start sets it
	/// back to false, because a static field keeps its value across scene loads.
	/// </summary>
	static bool paused;
	/// <summary>
	/// These references are found by name in Start. OnClick and the pause coroutine use them
	/// afterwards.
	/// </summary>
	GameObject menuBut;
	GameObject pauseBut;
	GameObject defBlocker;
	UISprite menuButSprite;
	UISprite pauseSub;
	UILabel yourMove;
	UILabel pauseLabel;

	/// <summary>
	/// Each scene branch sets Words texts only for the labels it fills. A name that GameObject.Find
	/// cannot resolve would return null and make the GetComponent call fail.
	/// </summary>
	void Awake()
	{
		if (Application.loadedLevelName == "game_scene_stickman_cpu") {
			GameObject.Find("BattleshipWarLabel").GetComponent<UILabel>().text = Words.battleship_war;
			GameObject.Find("MapStyleLabel").GetComponent<UILabel>().text = Words.ancient;
			GameObject.Find("EnemyLabel").GetComponent<UILabel>().text = Words.ships_enemy;
			GameObject.Find("PlayerLabel").GetComponent<UILabel>().text = Words.ships_your;
			GameObject.Find("YourMoveLabel").GetComponent<UILabel>().text = Words.your_move;

			GameObject.Find("StickeusLabel").GetComponent<UILabel>().text = Words.cyvelia;
			GameObject.Find("VsLabel").GetComponent<UILabel>().text = Words.vs;
			GameObject.Find("JesseLabel").GetComponent<UILabel>().text = Words.jesse;
			GameObject.Find("FightLabel").GetComponent<UILabel>().text = Words.fight;
			GameObject.Find("PauseLabel").GetComponent<UILabel>().text = Words.pause;
		}
		else if (Application.loadedLevelName == "game_scene_stickman_2players") {
			GameObject.Find("BattleshipWarLabel").GetComponent<UILabel>().text = Words.battleship_war;
			GameObject.Find("MapStyleLabel").GetComponent<UILabel>().text = Words.ancient;
			GameObject.Find("EnemyLabel").GetComponent<UILabel>().text = Words.ships_player2;
			GameObject.Find("PlayerLabel").GetComponent<UILabel>().text = Words.ships_player1;
			GameObject.Find("YourMoveLabel").GetComponent<UILabel>().text = Words.player1_move;

			GameObject.Find("PauseLabel").GetComponent<UILabel>().text = Words.pause;
		}
		else if(Application.loadedLevelName == "game_scene_stickman_ONLINE") {
			GameObject.Find("BattleshipWarLabel").GetComponent<UILabel>().text = Words.battleship_war;
			GameObject.Find("MapStyleLabel").GetComponent<UILabel>().text = Words.online;
			GameObject.Find("EnemyLabel").GetComponent<UILabel>().text = Words.ships_enemy;
			GameObject.Find("PlayerLabel").GetComponent<UILabel>().text = Words.ships_your;
			GameObject.Find("YourMoveLabel").GetComponent<UILabel>().text = Words.your_move;

			GameObject.Find("MusicLabel").GetComponent<UILabel>().text = Words.music;
			GameObject.Find("SoundLabel").GetComponent<UILabel>().text = Words.sounds;
			GameObject.Find("MenuLabel").GetComponent<UILabel>().text = Words.exit;
			GameObject.Find("PauseLabel").GetComponent<UILabel>().text = Words.pause;
			GameObject.Find("ConnectionLostLabel").GetComponent<UILabel>().text = Words.connect_lost;
		}
	}

	void Start () {
		paused = false;
		menuBut = GameObject.Find("MenuBut");
		menuButSprite = menuBut.GetComponent<UISprite>();

		pauseSub = GameObject.Find("PauseSub").GetComponent<UISprite>();
		pauseLabel = GameObject.Find("PauseLabel").GetComponent<UILabel>();

		pauseBut = GameObject.Find("PauseBut");
		defBlocker = GameObject.Find("DefBlocker");

		// In the two-player scene, both grids and Player2But are moved to y 900, and Player1But is
		// placed at y -180.
		if (Application.loadedLevelName == "game_scene_stickman_2players") {
			GameObject.Find("PanelGridPlayer1").transform.localPosition = new Vector3(36.8f, 900, 0);
			GameObject.Find("PanelGridPlayer2").transform.localPosition = new Vector3(36.8f, 900, 0);

			GameObject.Find("Player1But").transform.localPosition = new Vector3(0, -180, 0);
			GameObject.Find("Player2But").transform.localPosition = new Vector3(0, 900, 0);
		}
	}
	

	void Update () {
	
		// Only the PauseBut instance answers Escape; otherwise each button with this script would
		// toggle the pause again. Like a tap, it waits while the pause button's collider is off.
		if (this.name == "PauseBut" && Input.GetKeyDown(KeyCode.Escape) && collider.enabled)
		{
			// This does the same as the PauseBut branch of OnClick, except that no click sound
			// plays and the event is logged under a fixed name.
			if(paused)
			{
				paused = false;

				if (Application.loadedLevelName == "game_scene_stickman_cpu")
				{
					// Only the CPU scene swaps the pause sprite between button_pause and
					// button_resume.
					this.GetComponent<UISprite>().spriteName = "button_pause";
				}

				defBlocker.transform.localPosition = new Vector3(30, 630, 0);
				StartCoroutine(pauseOpenClose(false));
			}
			else
			{
				defBlocker.transform.localPosition = new Vector3(30, -250, 0);
				paused = true;

				if (Application.loadedLevelName == "game_scene_stickman_cpu")
				{
					this.GetComponent<UISprite>().spriteName = "button_resume";
				}

				StartCoroutine(pauseOpenClose(true));
			}

			FenriVo.EventManager.ButtonClick("Hardware Back (In-Game Pause)");
		}
	}

	/// <summary>
	/// The switch on this.name lets one script serve every HUD button. A name that is not listed
	/// does nothing.
	/// </summary>
	void OnClick()
	{
		switch(this.name)
		{
		case "PauseBut":
			// The blocker moves to y 630 when the pause closes and to y -250 when it opens, before
			// the animation starts.
			if(paused)
			{
				defBlocker.transform.localPosition = new Vector3(30, 630, 0);

				paused = false;

				if (Application.loadedLevelName == "game_scene_stickman_cpu")
				{
					this.GetComponent<UISprite>().spriteName = "button_pause";
				}

				StartCoroutine(pauseOpenClose(false));
			}
			else
			{
				defBlocker.transform.localPosition = new Vector3(30, -250, 0);

				paused = true;

				if (Application.loadedLevelName == "game_scene_stickman_cpu")
				{
					this.GetComponent<UISprite>().spriteName = "button_resume";
				}

				StartCoroutine(pauseOpenClose(true));
			}

			SoundPlay.instance.playMenuClick();
			FenriVo.EventManager.ButtonClick( this.name);
			
			break;

		case "MenuBut":
			// Both colliders are turned off so neither button responds again while the menu scene
			// is being loaded.
			pauseBut.collider.enabled = false;
			menuBut.collider.enabled = false;

			// Closing the pause restores timeScale 1 and unpauses audio before the scene change,
			// unless a tween on menuBut is still running.
			StartCoroutine(pauseOpenClose(false));

			backStartExit.instance.loadScene("menu");

			SoundPlay.instance.playMenuClick();
			FenriVo.EventManager.ButtonClick( this.name);
			break;

		case "MenuButOnline" :
			break;

		// Moves player one's grid to y -180 and moves both player buttons out to y 900.
		case "Player1But":
			GameObject.Find("PanelGridPlayer1").transform.localPosition = new Vector3(36.8f, -180, 0);
			this.transform.localPosition = new Vector3(36.8f, 900, 0);
			GameObject.Find("Player2But").transform.localPosition = new Vector3(36.8f, 900, 0);

			FenriVo.EventManager.ButtonClick( this.name);

			break;

		case "Player2But":
			// This mirrors Player1But: player two's grid comes to y -180, and both player buttons
			// go to y 900.
			GameObject.Find("PanelGridPlayer2").transform.localPosition = new Vector3(36.8f, -180, 0);
			GameObject.Find("Player1But").transform.localPosition = new Vector3(36.8f, 900, 0);
			this.transform.localPosition = new Vector3(36.8f, 900, 0);

			FenriVo.EventManager.ButtonClick( this.name);
			break;
		}
	}


	IEnumerator pauseOpenClose(bool open)
	{
		// Nothing at all happens while a LeanTween on menuBut is still running.
		if (!LeanTween.isTweening(menuBut))
		{
			float delay1 = 0.2F;
			float delay2 = 0.2F;

			LeanTween.cancel(menuBut);

			// Both buttons stay disabled for the whole animation. pauseBut comes back at the end,
			// while menuBut is enabled only once the menu has opened.
			pauseBut.collider.enabled = false;
			menuBut.collider.enabled = false;

			if (open)
			{
				LeanTween.moveLocalX(menuBut, 90, delay1).setEase(LeanTweenType.easeInOutSine);
				LeanTween.rotateLocal(menuBut, new Vector3(0, 0, -180), delay1).setEase(LeanTweenType.easeInOutSine);

				// Twenty steps of delay1/20 = 0.01 s each fade the menu button's alpha up to 1.0
				// (20 × 0.05) and the dark overlay up to 0.7 (20 × 0.035).
				for (int i = 1; i < 21; i++)
				{
					menuButSprite.color = new Color(1, 1, 1, i * 0.05F);
					pauseSub.color = new Color(0, 0, 0, i * 0.035F);
					yield return new WaitForSeconds(delay1/20);
				}

				pauseLabel.color = Color.white;

				// timeScale is set to 0 only after the fade, because WaitForSeconds uses scaled
				// time and would never return while time is stopped.
				Time.timeScale = 0F;
				AudioListener.pause = true;
				menuBut.collider.enabled = true;
			}
			else
			{

				// For the same reason, time restarts before the fade-out loop. i counts 20 down to
				// 0, so both alphas end at exactly 0.
				Time.timeScale = 1F;
				AudioListener.pause = false;
				LeanTween.moveLocalX(menuBut, 0, delay2).setEase(LeanTweenType.easeInSine);
				LeanTween.rotateLocal(menuBut, new Vector3(0, 0, -90), delay2).setEase(LeanTweenType.easeInOutSine);

				pauseLabel.color = new Color(1, 1, 1, 0);

				for (int i = 20; i > -1; i--)
				{
					menuButSprite.color = new Color(1, 1, 1, i * 0.05F);
					pauseSub.color = new Color(0, 0, 0, i * 0.035F);
					yield return new WaitForSeconds(delay1/20);
				}
			}

			pauseBut.collider.enabled = true;
		}
	}

}
