/*
 * Turns the object's z rotation by -45 degrees every periodSec seconds, starting in Awake.
 */
using UnityEngine;
using System.Collections;

public class LoadingDotsRotate : MonoBehaviour
{
    public float periodSec = 0.16f;

    void Awake () {
        StartCoroutine(Rotate45());
    }
	
	IEnumerator Rotate45()
    {
        transform.Rotate(new Vector3(0, 0, 1), -45);
        yield return new WaitForSeconds(periodSec);
        StartCoroutine(Rotate45());
    }
}
