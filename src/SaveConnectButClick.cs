/*
 * Saves the player name, plays a connecting animation for a random 3 to 7 seconds, then loads an
 * online placement scene whose era depends on CPU wins.
 */
using UnityEngine;
using System.Collections;

public class SaveConnectButClick : MonoBehaviour {

	UIInput onlineInput;
	GameObject connectingRoot;
	UILabel connectingLabel;


	// Use this for initialization
	void Start () {
		onlineInput = GameObject.Find ("OnlineInput").GetComponent<UIInput> ();
		connectingRoot = GameObject.Find ("ConnectingRoot");
		connectingRoot.transform.localScale = Vector3.zero;
		connectingLabel = GameObject.Find ("ConnectingLabel").GetComponent<UILabel> ();
		connectingLabel.transform.localScale = Vector3.zero;
	}

	void OnClick() {
		StartCoroutine (connect());
	}


	IEnumerator connect(){
		// An empty name falls back to Words.player.
		if (!string.IsNullOrEmpty (onlineInput.value)) {
			PlayerPrefs.SetString ("playerName", onlineInput.value);
		} else {
			PlayerPrefs.SetString("playerName", Words.player);
		}
		connectingLabel.text = Words.connecting;
			
		LeanTween.scale (gameObject, Vector3.zero, 0.3f).setEase(LeanTweenType.easeInOutSine);
		LeanTween.scale (connectingRoot, Vector3.one, 0.5f).setEase(LeanTweenType.easeInOutSine).setDelay(0.3f);
		LeanTween.scale (connectingLabel.gameObject, Vector3.one, 0.01f).setEase(LeanTweenType.easeInOutSine);
		// The pause length is drawn at random.
		yield return new WaitForSeconds(Random.Range (3.0f, 7.0f));
		// A Unity object converts to false once destroyed.
		if (connectingLabel) {
			connectingLabel.text = Words.connect_suc;
			LeanTween.scale (connectingRoot, Vector3.zero, 0.5f).setEase(LeanTweenType.easeInOutSine);
			yield return new WaitForSeconds(1.0f);
			// GetInt returns 0 when the key is missing.
			int winCnt = PlayerPrefs.GetInt("win_count_cpu");
			int a = 2;
			if(winCnt < 2){
				a = 2;
			}else if(winCnt < 5){
				a = 3;
			}else{
				a = 4;
			}
			// Random.Range excludes its upper bound for ints: fewer than 2 wins gives antique
			// only, 2 to 4 wins antique or medieval, 5 or more any of the three.
			int s = Random.Range (1, a);
			switch (s) {
			case 1:backStartExit.instance.loadScene("ship_positions_ONLINE_antique");break;
			case 2:backStartExit.instance.loadScene("ship_positions_ONLINE_medieval");break;
			case 3:backStartExit.instance.loadScene("ship_positions_ONLINE_modern");break;
			}
		} else {
			connectingLabel.text = Words.connect_fail;
			LeanTween.scale (connectingRoot, Vector3.zero, 0.3f).setEase(LeanTweenType.easeInOutSine);
			yield return new WaitForSeconds(2.0f);
			connectingRoot.transform.localScale = Vector3.zero;
			GetComponentInChildren<UILabel>().text = Words.retry;
			LeanTween.scale (gameObject, Vector3.one, 0.3f).setEase(LeanTweenType.easeInOutSine);
		}
	}
}
