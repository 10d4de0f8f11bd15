/*
 * Fills five stats labels from saved counters at scene start: total games, CPU wins and losses,
 * online games and online wins.
 */
using UnityEngine;

public class StatsLoad : MonoBehaviour {




	// Use this for initialization
	void Start () {

        // GetInt gives 0 for a never-saved key, so a first run shows zeros; a missing label makes
        // Find return null and this chain throw.
        GameObject.Find("StatsAllCountLabel").GetComponent<UILabel>().text = PlayerPrefs.GetInt("games_count").ToString();
        GameObject.Find("StatsWinCountLabel").GetComponent<UILabel>().text = PlayerPrefs.GetInt("win_count_cpu").ToString();
        GameObject.Find("StatsLoseCountLabel").GetComponent<UILabel>().text = PlayerPrefs.GetInt("lose_count_cpu").ToString();
        GameObject.Find("StatsAllCountONLINELabel").GetComponent<UILabel>().text = PlayerPrefs.GetInt("games_count_ONLINE").ToString();
        GameObject.Find("StatsWinCountONLINELabel").GetComponent<UILabel>().text = PlayerPrefs.GetInt("win_count_ONLINE").ToString();
	
    }
	
	// Update is called once per frame
	void Update () {
	
	}
}
