/*
 * Keeps one of three age buttons highlighted. A click on a mode button stores its number in the
 * static state, and setState paints that button full white and dims the other two to half
 * brightness.
 */
using UnityEngine;

public class CreateGame : MonoBehaviour {
	
	/// <summary>
	/// Static, so every instance of the script (one per button) shares one selection. Start resets
	/// it to 1 each time the scene loads.
	/// </summary>
	static int state;
	UISprite ancientBut;
	UISprite medievalBut;
	UISprite modernBut;
	
	void Start(){
		state=1;
		ancientBut = GameObject.Find("AncientModeBut").GetComponent<UISprite>();
		medievalBut = GameObject.Find("MedievalModeBut").GetComponent<UISprite>();
		modernBut = GameObject.Find("ModernModeBut").GetComponent<UISprite>();
		
		setState(state);
	}
	
	void Update(){}
	
	/// <summary>
	/// Only the create button shrinks to 90% while held; the mode buttons keep their size.
	/// </summary>
	void OnPress(bool isPressed){
		switch(name){
			
			case "CreateGameBut":
				if(isPressed){
					transform.localScale = Vector3.one*0.9f;
				}else{
					transform.localScale = Vector3.one;
				}
			break;
		}
	}
	
	void OnClick() {
		switch(name){
			case "AncientModeBut":
				state=1;
				setState(state);
				break;
				
			case "MedievalModeBut":
				state=2;
				setState(state);
				break;
				
			case "ModernModeBut":
				state=3;
				setState(state);
				break;
				
			case "CreateGameBut":
				break;
				
		}
	}
	
	void setState(int s){
		switch(s){
			case 1:
				ancientBut.color=Color.white;
				medievalBut.color=Color.white*0.5f;
				modernBut.color=Color.white*0.5f;
				break;
			
			case 2:
				ancientBut.color=Color.white*0.5f;
				medievalBut.color=Color.white;
				modernBut.color=Color.white*0.5f;
				break;
			
			case 3:
				ancientBut.color=Color.white*0.5f;
				medievalBut.color=Color.white*0.5f;
				modernBut.color=Color.white;
				break;
		}
		
	}
	
	
}
