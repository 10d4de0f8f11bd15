/*
 * Keeps one music source alive across scene loads. The first instance survives with
 * DontDestroyOnLoad, and any later copy destroys itself. On the menu scene, it starts playback at
 * the saved music volume.
 */
using UnityEngine;

[RequireComponent(typeof(AudioListener))]
[RequireComponent(typeof(AudioSource))]
class MusicPlayer : MonoBehaviour {
	
	private static MusicPlayer instance = null;
	public static MusicPlayer Instance {
		get {
			if (instance == null) {
				instance = (MusicPlayer)FindObjectOfType(typeof(MusicPlayer));
			}
			return instance;
		}
	}
	
	void Awake() {
		if (Instance != this) {
			Destroy(this.gameObject);
		} else {
			DontDestroyOnLoad(this.gameObject);
			
			if(Application.loadedLevelName.Equals("menu")){
				Play();
				audio.volume = PlayerPrefs.GetFloat("musicVolume");
			}
		}
	}
	
	public void Play() {
		audio.Play();
	}
	
	public void Stop() {
		audio.Stop();
	}
}
