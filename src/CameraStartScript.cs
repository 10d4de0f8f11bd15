/*
 * Plays an intro of timed label fades and layer swaps, each begun by a public method that starts a
 * coroutine. Start zeroes the alpha of four labels. In the two-player scene it enables CameraStart
 * on the Camera3D child at once. In any other scene starting does that later, and Start caches the
 * bottle and stakan objects and sets their layers.
 */
using UnityEngine;
using System.Collections;

public class CameraStartScript : MonoBehaviour {
	UILabel jesse;
	UILabel stickeus;
	UILabel fight;
	UILabel vs;
	GameObject br;
	GameObject bl;
	GameObject sb;
	GameObject sr;

	void Start () {
		jesse=GameObject.Find("JesseLabel").GetComponent<UILabel>();
		stickeus=GameObject.Find("StickeusLabel").GetComponent<UILabel>();
		fight=GameObject.Find("FightLabel").GetComponent<UILabel>();
		vs=GameObject.Find("VsLabel").GetComponent<UILabel>();
		
		setAlphaZero(jesse);
		setAlphaZero(stickeus);
		setAlphaZero(fight);
		setAlphaZero(vs);
		if(Application.loadedLevelName=="game_scene_stickman_2players"){
			transform.FindChild("Camera3D").gameObject.GetComponent<CameraStart>().enabled=true;
		}
		else{
			// br, bl, sr and sb are assigned only in this branch, and show(5) uses them, so
			// stakanShow depends on Start having taken it.
			br=GameObject.Find("bottle_right");
			bl=GameObject.Find("bottle_left");
			sr=GameObject.Find("stakan_red");
			sb=GameObject.Find("stakan_blue");
			br.layer=0;
			bl.layer=0;
			sr.layer=1;
			sb.layer=1;
		}
	}

	void Update () {
	
	}

	public void starting(){
		transform.FindChild("Camera3D").gameObject.GetComponent<CameraStart>().enabled=true;
		GameLoadCPU.instance.StartPanel();
	}

	public void ending(){
		backStartExit.instance.loadScene("winlose");
	}

	public void jesseShow(){
		StartCoroutine(show(1));
	}

	public void stickeusShow(){
		StartCoroutine(show(2));
	}

	public void fightShow(){
		StartCoroutine(show(3));
	}

	public void vsShow(){
		StartCoroutine(show(4));
	}

	public void stakanShow(){
		StartCoroutine(show(5));
	}

	/// <summary>
	/// Each fade runs as its own coroutine, so the wait counts from when the fade-in begins. For
	/// jesse, 20 waits of 0.05 s bring alpha to 1 after about 1 s, the label holds until 3 s, then
	/// fades out. For fight, steps of 0.02 s reach full alpha after about 0.4 s and the fade-out
	/// starts at 1.5 s.
	/// </summary>
	IEnumerator show(int param){
		float delay=3.0f;
		switch(param){
		case 1:
			StartCoroutine(fade(1, jesse, 0.05f));
			yield return new WaitForSeconds(delay);
			StartCoroutine(fade(2, jesse, 0.05f));
			break;
		case 2:
			StartCoroutine(fade(1, stickeus, 0.05f));
			yield return new WaitForSeconds(delay);
			StartCoroutine(fade(2, stickeus, 0.05f));
			break;
		case 3:
			StartCoroutine(fade(1, fight, 0.02f));
			yield return new WaitForSeconds(delay/2.0f);
			StartCoroutine(fade(2, fight, 0.02f));
			break;
		case 4:
			StartCoroutine(fade(1, vs, 0.05f));
			yield return new WaitForSeconds(delay/2.0f);
			StartCoroutine(fade(2, vs, 0.05f));
			break;
		case 5:
			// Sets morpheus, then 0.2 s later moves the bottles to layer 1 and the stakans to
			// layer 0. It clears morpheus after another 0.1 s and restores Start's layers 3 s
			// after that.
			GameObject.Find("barmen2").GetComponent<Animator>().SetBool("morpheus", true);
			yield return new WaitForSeconds(0.2f);
			br.layer=1;
			bl.layer=1;
			sr.layer=0;
			sb.layer=0;
			yield return new WaitForSeconds(0.1f);
			GameObject.Find("barmen2").GetComponent<Animator>().SetBool("morpheus", false);
			yield return new WaitForSeconds(3.0f);
			br.layer=0;
			bl.layer=0;
			sr.layer=1;
			sb.layer=1;
			break;
		}
		yield return new WaitForSeconds(0.1f);
	}

	/// <summary>
	/// Param 1 steps alpha from 0 to 1 and param 2 from 1 to 0, in 21 steps of 0.05 each, keeping
	/// the colour. Any other value only waits.
	/// </summary>
	IEnumerator fade(int param, UILabel label, float delay){
		switch(param){
		case 1:
			for (int i=0;i<21;i++){
				label.color=new Color(label.color.r, label.color.g, label.color.b, i*0.05f);
				yield return new WaitForSeconds(delay);
			}
			break;
		case 2:
			for (int i=20;i>-1;i--){
				label.color=new Color(label.color.r, label.color.g, label.color.b, i*0.05f);
				yield return new WaitForSeconds(delay);
			}
			break;
		}
		
		yield return new WaitForSeconds(delay);
	}


	void setAlphaZero(UILabel label){
		label.color=new Color(label.color.r, label.color.g, label.color.b, 0.0f);
	}

}
