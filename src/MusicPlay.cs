using UnityEngine;

public class MusicPlay : MonoBehaviour {
	public static MusicPlay	instance;
	// Use this for initialization
	void Awake () {
		instance = this;
		// Uses the saved music volume; with no saved value this is 0, so music is silent until one
		// is stored.
		audio.volume = PlayerPrefs.GetFloat("musicVolume");
		
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	public void Play()
	{
		audio.Play();
	}
	public void Stop()
	{
		audio.Stop ();
	}
}
