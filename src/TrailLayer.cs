/*
 * Keeps this object's layer equal to its parent's, recopying it every 0.2 seconds, so a parent
 * layer change shows up within that delay.
 */
using UnityEngine;
using System.Collections;

public class TrailLayer : MonoBehaviour {

    private GameObject _this;
    private GameObject parent;
	// Use this for initialization
	void Start () {

        _this = this.gameObject;

        parent = this.transform.parent.gameObject;

        StartCoroutine(MyUpdate());
	}

    IEnumerator MyUpdate()
    {

        while (true)
        {


            _this.layer = parent.layer;

            yield return new WaitForSeconds(0.2f);
        }
    }









}
