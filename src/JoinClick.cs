/*
 * Gives press feedback only: it shrinks to 90% while held, and a click does nothing.
 */
using UnityEngine;

public class JoinClick : MonoBehaviour {
	
	void Start(){}
	void Update(){}
	void OnPress(bool isPressed){
		if(isPressed){
			transform.localScale = Vector3.one*0.9f;
		}else{
			transform.localScale = Vector3.one;
		}
	}
	
	void OnClick() {}
}
