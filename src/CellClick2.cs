/*
 * Subtracts 10000 from the cell's numeric name, so 10307 gives x 7, y 3, for player2.
 */
using UnityEngine;

public class CellClick2 : MonoBehaviour {

	void Start () {
	
	}
	

	void Update () {
	
	}

	void OnClick()
	{
		int cellNum = System.Convert.ToInt32 (this.name);
		int x = (cellNum - 10000) % 100;
		int y = (cellNum - 10000) / 100;

		GameLoadCPU.instance.player2(x, y);
	}
}
