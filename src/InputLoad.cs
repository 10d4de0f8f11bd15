/*
 * Pre-fills the text input with the saved player name, if one exists.
 */
using UnityEngine;

public class InputLoad : MonoBehaviour {
	
	void Start(){
		if(PlayerPrefs.GetString("playerName")!=string.Empty)
		GetComponent<UIInput>().value = PlayerPrefs.GetString("playerName");
	}
	
	void Update(){}
}
