/*
 * Fades a black full-screen UISprite around scene changes and reports each scene start to
 * EventManager. In the two game scenes and the result scene, Start fades from black to clear.
 * loadScene darkens before loading when the target or the current scene is one of those three, and
 * otherwise loads after the same wait.
 */
using UnityEngine;
using System.Collections;
using FenriVo;

public class backStartExit : MonoBehaviour {

    public static backStartExit instance;
    private UISprite back;

	// Use this for initialization
	void Start () {
        // Each Start overwrites instance, so it points at the most recently started copy.
        instance = this;
        back = this.GetComponent<UISprite>();

        if (Application.loadedLevelName == "game_scene_stickman_cpu" || Application.loadedLevelName == "game_scene_stickman_2players" || Application.loadedLevelName == "winlose")
        {
            StartCoroutine(sceneStart());
        }

        EventManager.StartScene(Application.loadedLevel,Application.loadedLevelName);
	}

    public void loadScene(string sceneName)
    {
        StartCoroutine(sceneLoad(sceneName));
    }

    IEnumerator sceneStart()
    {
        int i = 30;
        while (i > -1)
        {
            // i runs from 30 down to 0, taking alpha from 0.99 (30 × 0.033) to 0 in 31 steps of at
            // least 0.01 seconds.
            back.color = new Color(0, 0, 0, (float)(i * 0.033));
            yield return new WaitForSeconds(0.01f);
            i--;
        }
    }

    IEnumerator sceneLoad(string scene)
    {
        bool show = false;

        if (scene == "game_scene_stickman_cpu" || scene == "game_scene_stickman_2players" || scene == "winlose" || Application.loadedLevelName == "game_scene_stickman_cpu" || Application.loadedLevelName == "game_scene_stickman_2players" || Application.loadedLevelName == "winlose")
        {
            show = true;
        }

        int i = 1;
        while (i < 31)
        {
            if (show)
            {
                back.color = new Color(0, 0, 0, (float)(i * 0.033));
                // At step 20 (alpha 0.66), the LoadingLabel is shown by restoring its scale, if
                // that object exists.
                if (GameObject.Find("LoadingLabel") && i == 20)
                {
                    GameObject.Find("LoadingLabel").transform.localScale = new Vector3(1f, 1f, 1f);
                }
            }
            yield return new WaitForSeconds(0.01f);
            i++;
        }
            Application.LoadLevel(scene);
    }
	
	// Update is called once per frame
	void Update () {
	
	}
}
