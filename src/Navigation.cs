/*
 * Links the option sliders to the volumes. Awake loads saved levels into the static values and
 * sliders. Update applies the statics to the sound and menu music sources, then reads the sliders
 * back, and FixedUpdate picks each button's on or off sprite. A coroutine writes both values to
 * PlayerPrefs every half second.
 */
using UnityEngine;
using System.Collections;

public class Navigation : MonoBehaviour {
	
	public static Navigation instance;
	
	public UIScrollBar MusicBar;
	public UIScrollBar SoundBar;
	
	/// <summary>
	/// Shared with MenuBut. Any value set here is replaced by the slider's value at the end of the
	/// next Update, so writers also push it to the slider through GetSettings.
	/// </summary>
	public static float MusicBarStatic;
	public static float SoundBarStatic;
	
	public UISprite musicFill;
	public UISprite soundFill;
	
	public UISprite musicBut;
	public UISprite soundBut;
	
	AudioSource sound;
	AudioSource music;
	
	void Awake(){
		instance=this;
		MusicBarStatic=0f;
		SoundBarStatic=0f;
		
		GetSettings();
		
		musicBut = GameObject.Find("MusicBut").GetComponent<UISprite>();
		soundBut = GameObject.Find("SoundBut").GetComponent<UISprite>();
	}
	
	void Start(){
		
		
		sound = GameObject.Find("Sound").GetComponent<AudioSource>();
		music = GameObject.Find("MenuMusic").GetComponent<AudioSource>();
		
	}
	
	
	void Update(){
		
		// Applies the previous frame's slider values first, so a slider move reaches the audio one
		// frame later.
		if(sound!=null)sound.volume = SoundBarStatic;
		if(music!=null){ music.volume = MusicBarStatic;  if(!music.isPlaying) music.Play();}
		
		MusicBarStatic = MusicBar.value;
		SoundBarStatic = SoundBar.value;
		
		
		
	}
	
	void FixedUpdate(){
			
		if(SoundBarStatic==0.0f) soundBut.spriteName = "sound_but_off";
		else soundBut.spriteName = "sound_but_on";
		
		
		if(MusicBarStatic==0.0f) musicBut.spriteName = "music_but_off";
		else musicBut.spriteName = "music_but_on";
	}
	
	
	public void GetSettings(){
		
		// GetInt returns 0 for a missing key, so the first run stores 0.5 for both volumes.
		if(PlayerPrefs.GetInt("playFirst")==0){
			SoundBarStatic = 0.5f;
			MusicBarStatic = 0.5f;
			PlayerPrefs.SetInt("playFirst",1);
			PlayerPrefs.SetFloat("musicVolume",SoundBarStatic);
			PlayerPrefs.SetFloat("soundVolume",MusicBarStatic);
		}else{
			SoundBarStatic = PlayerPrefs.GetFloat("soundVolume");
			MusicBarStatic = PlayerPrefs.GetFloat("musicVolume");
		}
		
		MusicBar.value = MusicBarStatic;
		SoundBar.value = SoundBarStatic;
		
		// Each call starts another save loop alongside any already running.
		StartCoroutine(saveLoop());
	}
	
	IEnumerator saveLoop(){
		while(true){
			SetSettings();
			yield return new WaitForSeconds(0.5f);
		}
	}
	
	public void SetSettings(){
		PlayerPrefs.SetFloat("musicVolume",MusicBarStatic);
		PlayerPrefs.SetFloat("soundVolume",SoundBarStatic);
		
		PlayerPrefs.Save();
	}
	
}
