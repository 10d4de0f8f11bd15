/*
 * Builds a config parser on a new GameObject, waits minTimeLoading, shows the loading indicator,
 * then parses project info before build params.
 */
using UnityEngine; 
using System.Collections;
using System.Linq;
	
public class StartParserScript : MonoBehaviour {
    public GameObject indicatorLoading = null;

    public bool goNextScene = true;

    public float minTimeLoading = 1.3f;
	// Use this for initialization
	void Awake () {
		
		MParseJsonConfig parse = new GameObject().AddComponent<MParseJsonConfig>();
		parse.printDebug = false;
		StartCoroutine( Parsing(parse) );
	}

    IEnumerator Parsing(MParseJsonConfig p)
    {
        yield return new WaitForSeconds(minTimeLoading);

        indicatorLoading.SetActive(true);


		yield return StartCoroutine(p.CoroutineOpenProjectInfo());
		
		yield return StartCoroutine(p.CoroutineOpenBuildParams());



        // Intersect keeps the order of MBuildParams.language and drops repeats, e.g. {en, de, en}
        // with available {de, en} gives {en, de}.
        string[] languages = MBuildParams.language.Intersect(DraviRa.CyvoDex.availableLanguages).ToArray();

        Words.SetWords(languages);

        if (goNextScene)
        {
            Application.LoadLevel(Application.loadedLevel + 1);
        }
		
		
	}
	
	
	
}
