/*
 * Decodes the clicked cell's numeric name, e.g. 307 to x 7, y 3, for player1.
 */
using UnityEngine;

public class CellClick : MonoBehaviour {


	void Start () {
	
	}
	

	void Update () {
	
	}

	void OnClick()
	{
		int cellNum = System.Convert.ToInt32 (this.name);
		int x = cellNum % 100;
		int y = cellNum / 100;

		GameLoadCPU.instance.player1(x, y);
	}
}
