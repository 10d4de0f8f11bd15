/*
 * Builds the result screen from the saved result string. Each case shows the win or lose
 * background, sets the headline and two stat rows from Words and saved counters, waits, then plays
 * the win or lose sound. A CPU win also calls checkWinCount, which can reveal the congratulations
 * label. A result that matches no case leaves every label unchanged and plays no sound.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Collections;

public class WinLose : MonoBehaviour {

	// Use this for initialization
	void Start () {

        // The work runs as a coroutine so the pause before the sound does not block the frame.
        StartCoroutine(load());
	}

    IEnumerator load()
    {
        // The same 0.7-second pause separates filling the labels from playing the sound in every
        // case.
        float delay = 0.7f;

        string result = PlayerPrefs.GetString("result");

        // Hidden unless checkWinCount shows it after a CPU win that opens an era.
        GameObject.Find("WinCPUCongratLabel").transform.localScale = new Vector3(0, 0, 0);


        // Every case writes the same five label slots, so the layout never changes; cases with
        // nothing to show put string.Empty in the second row.
        switch (result)
        {
            case "stickman_win_cpu":

                // Backgrounds are shown by restoring scale 1, the reverse of hiding by zero scale.
                GameObject.Find("BG_ancient_win").transform.localScale = new Vector3(1f, 1f, 1f);

                GameObject.Find("WinLabel").GetComponent<UILabel>().text = Words.victory;
                GameObject.Find("WinCPULabel").GetComponent<UILabel>().text = Words.total_wins_vs_cpu;
                // Only the two CPU cases set the headline color, green here and red on a loss; the
                // other cases keep the label's current color.
                GameObject.Find("WinLabel").GetComponent<UILabel>().color = new Color(0.09019608f, 0.80784315f, 0.09019608f, 1f);
                GameObject.Find("LoseCPULabel").GetComponent<UILabel>().text = Words.total_looses_vs_cpu;
                GameObject.Find("WinCPUCountLabel").GetComponent<UILabel>().text = PlayerPrefs.GetInt("win_count_cpu").ToString();
                GameObject.Find("LoseCPUCountLabel").GetComponent<UILabel>().text = PlayerPrefs.GetInt("lose_count_cpu").ToString();

                // Called before the pause, so the congratulations label appears together with the
                // stats.
                checkWinCount();

                yield return new WaitForSeconds(delay);
                // SoundPlay.instance must be set by the end of the pause, or this line throws.
                SoundPlay.instance.playWin();
                break;

            case "stickman_lose_cpu":

                GameObject.Find("BG_ancient_loose").transform.localScale = new Vector3(1f, 1f, 1f);

                GameObject.Find("WinLabel").GetComponent<UILabel>().text = Words.defeat;
                GameObject.Find("WinCPULabel").GetComponent<UILabel>().text = Words.total_wins_vs_cpu;
                GameObject.Find("WinLabel").GetComponent<UILabel>().color = new Color(0.9647059f, 0.09019608f, 0.09019608f, 1f);
                GameObject.Find("LoseCPULabel").GetComponent<UILabel>().text = Words.total_looses_vs_cpu;
                GameObject.Find("WinCPUCountLabel").GetComponent<UILabel>().text = PlayerPrefs.GetInt("win_count_cpu").ToString();
                GameObject.Find("LoseCPUCountLabel").GetComponent<UILabel>().text = PlayerPrefs.GetInt("lose_count_cpu").ToString();

                yield return new WaitForSeconds(delay);
                SoundPlay.instance.playLose();
                break;

            case "stickman_win_player1":

                GameObject.Find("BG_ancient_win").transform.localScale = new Vector3(1f, 1f, 1f);

                GameObject.Find("WinLabel").GetComponent<UILabel>().text = Words.wins_player1;
                GameObject.Find("WinCPULabel").GetComponent<UILabel>().text = Words.total_games;
                GameObject.Find("LoseCPULabel").GetComponent<UILabel>().text = string.Empty;
                // In two-player results the first row shows the shared games_count, and the second
                // row is cleared.
                GameObject.Find("WinCPUCountLabel").GetComponent<UILabel>().text = PlayerPrefs.GetInt("games_count").ToString();
                GameObject.Find("LoseCPUCountLabel").GetComponent<UILabel>().text = string.Empty;

                yield return new WaitForSeconds(delay);
                SoundPlay.instance.playWin();
                break;

            case "stickman_win_player2":

                GameObject.Find("BG_ancient_win").transform.localScale = new Vector3(1f, 1f, 1f);

                GameObject.Find("WinLabel").GetComponent<UILabel>().text = Words.wins_player2;
                GameObject.Find("WinCPULabel").GetComponent<UILabel>().text = Words.total_games;
                GameObject.Find("LoseCPULabel").GetComponent<UILabel>().text = string.Empty;
                GameObject.Find("WinCPUCountLabel").GetComponent<UILabel>().text = PlayerPrefs.GetInt("games_count").ToString();
                GameObject.Find("LoseCPUCountLabel").GetComponent<UILabel>().text = string.Empty;

                yield return new WaitForSeconds(delay);
                SoundPlay.instance.playWin();
                break;

            case "stickman_win_ONLINE":

                GameObject.Find("BG_ancient_win").transform.localScale = new Vector3(1f, 1f, 1f);

                GameObject.Find("WinLabel").GetComponent<UILabel>().text = Words.victory;
                // Online results reuse the CPU slots: the first row shows online games and the
                // second row shows online wins, not losses.
                GameObject.Find("WinCPULabel").GetComponent<UILabel>().text = Words.online_games;
                GameObject.Find("LoseCPULabel").GetComponent<UILabel>().text = Words.online_wins;
                GameObject.Find("WinCPUCountLabel").GetComponent<UILabel>().text = PlayerPrefs.GetInt("games_count_ONLINE").ToString();
                GameObject.Find("LoseCPUCountLabel").GetComponent<UILabel>().text = PlayerPrefs.GetInt("win_count_ONLINE").ToString();
                yield return new WaitForSeconds(delay);
                SoundPlay.instance.playWin();
                break;

            case "stickman_lose_ONLINE":

                // An online loss fills the same rows as an online win; only the background,
                // headline and sound differ.
                GameObject.Find("BG_ancient_loose").transform.localScale = new Vector3(1f, 1f, 1f);

                GameObject.Find("WinLabel").GetComponent<UILabel>().text = Words.defeat;
                GameObject.Find("WinCPULabel").GetComponent<UILabel>().text = Words.online_games;
                GameObject.Find("LoseCPULabel").GetComponent<UILabel>().text = Words.online_wins;
                GameObject.Find("WinCPUCountLabel").GetComponent<UILabel>().text = PlayerPrefs.GetInt("games_count_ONLINE").ToString();
                GameObject.Find("LoseCPUCountLabel").GetComponent<UILabel>().text = PlayerPrefs.GetInt("win_count_ONLINE").ToString();

                yield return new WaitForSeconds(delay);
                SoundPlay.instance.playLose();
                break;

        }
    }



    void checkWinCount()
    {
        // The eras open at 2 and 5 wins; the count is saved before this screen loads.
        int wins = PlayerPrefs.GetInt("win_count_cpu");
        // Exact equality reveals the label only on the win that reaches a threshold; 3 or 6 wins
        // leave it hidden. These match TimeModeScript, which opens medieval above 1 win and modern
        // above 4.
        if (wins == 2 || wins == 5)
        {
            GameObject.Find("WinCPUCongratLabel").transform.localScale = Vector3.one;
        }
    }




	// Update is called once per frame
	void Update () {
	
	}
}
