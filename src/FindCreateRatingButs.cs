/*
 * Switches between three side-by-side screens. Each tab button calls setScreen, which slides the
 * camera along X to that screen's offset, shows that tab at full white and dims the other two to
 * half brightness. Every instance calls setScreen(1) in Start, so the first screen shows at load.
 */
using UnityEngine;

public class FindCreateRatingButs : MonoBehaviour {
	
	GameObject myCam;
	UISprite findMainBut;
	UISprite createMainBut;
	UISprite ratingMainBut;
	
	void Start(){
		myCam = GameObject.Find("Camera");
		findMainBut = GameObject.Find("FindMainBut").GetComponent<UISprite>();
		createMainBut = GameObject.Find("CreateMainBut").GetComponent<UISprite>();
		ratingMainBut = GameObject.Find("RatingMainBut").GetComponent<UISprite>();
		
		setScreen(1);
	}
	
	void Update(){
	}
	
	void OnPress(bool isPressed){
		if(isPressed){
			transform.localScale = Vector3.one*0.9f;
		}else{
			transform.localScale = Vector3.one;
		}
	}
	
	void OnClick() {
		switch(name){
			
			case "FindMainBut":
				setScreen(1);
				break;
				
			case "CreateMainBut":
				setScreen(2);
				break;
				
			case "RatingMainBut":
				setScreen(3);
				break;
		}
	}
	
	void setScreen(int k){
		float timeSpeed = 0.5f;
		
		// Stops any slide still running, so a quick second click does not fight the first tween.
		LeanTween.cancel(myCam);
		switch(k){
			case 1:
				// Screens sit 1200 units apart: tab 1 at 0, tab 2 at 1200 and tab 3 at 2400, and
				// each slide lasts half a second.
				LeanTween.moveLocalX(myCam, 0f, timeSpeed).setEase(LeanTweenType.easeInOutSine);
				findMainBut.color=Color.white;
				createMainBut.color=Color.white*0.5f;
				ratingMainBut.color=Color.white*0.5f;
				break;
			
			case 2:
                LeanTween.moveLocalX(myCam, 1200f, timeSpeed).setEase(LeanTweenType.easeInOutSine);
				findMainBut.color=Color.white*0.5f;
				createMainBut.color=Color.white;
				ratingMainBut.color=Color.white*0.5f;
				break;
			
			case 3:
				LeanTween.moveLocalX(myCam, 2400f, timeSpeed).setEase(LeanTweenType.easeInOutSine);
				findMainBut.color=Color.white*0.5f;
				createMainBut.color=Color.white*0.5f;
				ratingMainBut.color=Color.white;
				break;
			
		}
		
	}
}
