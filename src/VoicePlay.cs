/*
 * Plays voice clips through this object's AudioSource, which other code reaches through the static
 * instance set in Start. Each method checks the static sound flag, sets the volume from loudQ, and
 * plays one randomly chosen clip from its group with PlayOneShot. loudQ is read from the
 * soundVolume preference only once, at Start, so later changes to that preference are not picked
 * up here.
 */
using UnityEngine;

public class VoicePlay : MonoBehaviour {
	public static VoicePlay	instance;
	
	public AudioClip jesse1;
	public AudioClip jesse2;
	public AudioClip jesse3;
	public AudioClip jesse4;
	
	
	public AudioClip morph1;
	public AudioClip morph2;
	public AudioClip morph3;
	public AudioClip morph4;
	
	
	
	public AudioClip scream1;
	public AudioClip scream2;
	public AudioClip scream3;
	
	
	public AudioClip screamW1;
	public AudioClip screamW2;
	public AudioClip screamW3;
	
	/// <summary>
	/// Static, so it is shared by all instances, and it is assigned only in Start.
	/// </summary>
	public static float loudQ = 1.0f;
	public static bool sound=true;
	// Use this for initialization
	void Start () {
		instance = this;
		loudQ = PlayerPrefs.GetFloat ("soundVolume");
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	
	public void  playJesse() {
		if (sound) {
			audio.volume = 1.0f * loudQ;
			// Range(1,5) yields 1 to 4, one value per clip in the group, and the Range(1,4) calls
			// below yield 1 to 3 for the three-clip groups.
			switch (Random.Range (1, 5)) {
			case 1:
				audio.PlayOneShot (jesse1);
				break;
			case 2:
				audio.PlayOneShot (jesse2);
				break;
			case 3:
				audio.PlayOneShot (jesse3);
				break;
			case 4:
				audio.PlayOneShot (jesse4);
				break;
			}
		}
	}
	
	public void  playMorpheus() {
		if (sound) {
			audio.volume = 1.0f * loudQ;
			switch (Random.Range (1, 5)) {
			case 1:
				audio.PlayOneShot (morph1);
				break;
			case 2:
				audio.PlayOneShot (morph2);
				break;
			case 3:
				audio.PlayOneShot (morph3);
				break;
			case 4:
				audio.PlayOneShot (morph4);
				break;
			}
		}
	}
	
	public void  playScream() {
		if (sound) {
			audio.volume = 1.0f * loudQ;
			switch(Random.Range(1,4))
			{
			case 1:
				audio.PlayOneShot(scream1);
				break;
			case 2:
				audio.PlayOneShot(scream2);
				break;
			case 3:
				audio.PlayOneShot(scream3);
				break;
			}
		}
	}
	
	
	public void  playWomanScream() {
		if (sound) {
			audio.volume = 1.0f * loudQ;
			switch (Random.Range (1, 4)) {
			case 1:
				audio.PlayOneShot (screamW1);
				break;
			case 2:
				audio.PlayOneShot (screamW2);
				break;
			case 3:
				audio.PlayOneShot (screamW3);
				break;
			}
		}
	}
	

}
