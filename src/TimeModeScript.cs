/*
 * Opens era choices on the time-mode screen from the saved CPU win count; objects are hidden by
 * scaling them to zero, and opened buttons get the b_choose sprite.
 */
using UnityEngine;

public class TimeModeScript : MonoBehaviour {

	// Use this for initialization
	void Start () {

        int win_count = PlayerPrefs.GetInt("win_count_cpu");

        // From 2 to 4 wins only the medieval choice opens; e.g. 3 wins takes this branch, while 0
        // or 1 wins changes nothing.
        if (win_count > 1 && win_count < 5)
        {
            GameObject.Find("AncientBG").transform.localScale = new Vector3(0, 0, 0);
    
            GameObject.Find("MedievalBlock").transform.localScale = new Vector3(0, 0, 0);
            GameObject.Find("MedievalBut").GetComponent<UISprite>().spriteName = "b_choose";
        }
        else if (win_count > 4)
        {
            // From 5 wins the medieval background is hidden as well, and the modern choice opens
            // too.
            GameObject.Find("AncientBG").transform.localScale = new Vector3(0, 0, 0);
            GameObject.Find("MedievalBG").transform.localScale = new Vector3(0, 0, 0);
            GameObject.Find("MedievalBlock").transform.localScale = new Vector3(0, 0, 0);
            GameObject.Find("MedievalBut").GetComponent<UISprite>().spriteName = "b_choose";

            GameObject.Find("ModernBlock").transform.localScale = new Vector3(0, 0, 0);
            GameObject.Find("ModernBut").GetComponent<UISprite>().spriteName = "b_choose";
        }

    }
	
	// Update is called once per frame
	void Update () {
	
	}
}
