using UnityEngine;

public class GameMainRootResize : MonoBehaviour {

	// Use this for initialization
	void  Start () {
		int width=Screen.width;
		int height=Screen.height;
		
		// Ratio of screen aspect to 16:9; a 1920x1440 screen gives 1920*720/(1440*1280) = 0.75.
		float scale=width*720.0f/(height*1280.0f);
		
		// Z stays 1 so only X and Y are scaled.
		transform.localScale=new Vector3(scale,scale,1);
	}
	
	// Update is called once per frame
	void  Update () {
	
	}
}
