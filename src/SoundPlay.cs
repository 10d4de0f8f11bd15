/*
 * Plays the game's sound effects through this object's single AudioSource, which other code
 * reaches through the static instance assigned in Start. Each play method checks the static sound
 * flag, sets the source volume from loudQ, and fires a clip with PlayOneShot, picking at random
 * among variants where several exist. loudQ is read from the soundVolume preference at Start and
 * again on every FixedUpdate, so a volume change saved there takes effect without a restart.
 */
using UnityEngine;
using System.Collections.Generic;

public class SoundPlay : MonoBehaviour {

	public static SoundPlay	instance;
	public AudioClip flyby;
	public AudioClip flybyFire1;
	public AudioClip flybyFire2;
	public AudioClip flybyAcid1;
	public AudioClip flybyAcid2;
	public AudioClip splash;
	public AudioClip splash2;
	public AudioClip horn;
	
	public AudioClip menuClick;

	public AudioClip paper1;
	public AudioClip paper2;
	public AudioClip paper3;

	public AudioClip win;
	public AudioClip lose;
	
	public AudioClip crash1;
	public AudioClip crash2;
	public AudioClip crash3;
	
	public AudioClip falling1;
	public AudioClip falling2;

	private static Dictionary<string, int> ep;
	
	/// <summary>
	/// Volume multiplier taken from the soundVolume preference; PlayerPrefs.GetFloat returns 0 when
	/// that key was never saved, which silences every effect.
	/// </summary>
	public static float loudQ = 1.0f;
	/// <summary>
	/// When false, every play method returns without playing anything.
	/// </summary>
	public static bool sound=true;
	
	// Use this for initialization
	void Start () {
		instance = this;
		loudQ = PlayerPrefs.GetFloat ("soundVolume");
	}
	void FixedUpdate () {
		loudQ = PlayerPrefs.GetFloat ("soundVolume");
	}
		
	public void  playHorn() {
		if (sound) {
			audio.volume = 1.0f * loudQ;
			audio.PlayOneShot(horn);
		} 
			
		
	}
	
	
	/// <summary>
	/// A mode string that matches no case plays nothing, and "simple" plays at half the volume of
	/// the other modes.
	/// </summary>
	public void  playFlyby(string mode) {
		if (sound) {
			switch(mode)
			{
			case "simple":
				audio.volume=0.5f*loudQ;
				audio.PlayOneShot(flyby);
				break;
			
			case "fire":
				audio.volume=1.0f*loudQ;
				// Random.Range with integer arguments excludes the upper bound, so (1,3) yields 1
				// or 2 and each clip has an even chance.
				switch(Random.Range(1,3))
				{
				case 1:
					audio.PlayOneShot(flybyFire1);
					break;
				case 2:
					audio.PlayOneShot(flybyFire2);
					break;
				}
				break;
			case "acid":
				audio.volume=1.0f*loudQ;
				switch(Random.Range(1,3))
				{
				case 1:
					audio.PlayOneShot(flybyAcid1);
					break;
				case 2:
					audio.PlayOneShot(flybyAcid2);
					break;
				}
				break;
			}
		}
					
	}


	public void playSplash()
	{
		if (sound) {
			audio.volume=1.0f*loudQ;
			// Unlike the other play methods, this one calls Stop on the source before playing its
			// clip.
			audio.Stop ();
			switch (Random.Range (1, 3)) {
			case 1:
				audio.PlayOneShot (splash);
				break;
			case 2:
				audio.PlayOneShot (splash2);
				break;
			}
		}
	}


	public void  playMenuClick()
	{
		if (sound) {
			audio.volume=1.0f*loudQ;
			audio.PlayOneShot(menuClick);
		}
	}
	
	public void  playWin()
	{
		if (sound) {
			audio.volume=1.0f*loudQ;
			audio.PlayOneShot(win);
		}
	}
	public void  playLose()
	{
		if (sound) {
			audio.volume=1.0f*loudQ;
			audio.PlayOneShot(lose);
		}
	}
	/// <summary>
	/// Picks paper1 or paper3, while paper2 is used by playPaperLong.
	/// </summary>
	public void playPaperShort()
	{
		if (sound) {
			audio.volume=1.0f*loudQ;
			switch (Random.Range (1, 3)) {
			case 1:
				audio.PlayOneShot (paper1);
				break;
			case 2:
				audio.PlayOneShot (paper3);
				break;
			}
		}
	}
	public void playPaperLong()
	{
		if (sound) {
			audio.volume=1.0f*loudQ;
			audio.PlayOneShot (paper2); 
		}
	}
	public void  playCrash()
	{
		if (sound) {
			audio.volume=1.0f*loudQ;
			switch(Random.Range(1,4))
			{
			case 1:
				audio.PlayOneShot(crash1);
				break;
			case 2:
				audio.PlayOneShot(crash2);
				break;
			case 3:
				audio.PlayOneShot(crash3);
				break;}
		}
	}
	public void  playFalling()
	{
		if (sound) {
			audio.volume=1.0f*loudQ;
			switch(Random.Range(1,3))
			{
			case 1:
				audio.PlayOneShot(falling1);
				break;
			case 2:
				audio.PlayOneShot(falling2);
				break;
			}
		}
	}


}
