using UnityEngine;
using System.Collections;

/// <summary>
/// The second fleet: the computer's, or player 2's in the two-player game. Placed in the CPU ship
/// placement scene, it arranges the computer's fleet at random on start.
/// </summary>
public class CPUShipPos : MonoBehaviour {

	/// <summary>
	/// Indexed [size, copy] as in RandomClick.shipPos.
	/// </summary>
	public static Vector3[,] CPUshipPos = new Vector3[5, 5];
	public static Vector3[,] CPUshipRot = new Vector3[5, 5];

	/// <summary>
	/// Indexed [column, row] as in RandomClick: b holds every ship by its code, each CPUposXX its
	/// own ship and the ring around it.
	/// </summary>
	public static int[,] CPUpos11 = new int[14, 10], CPUpos12 = new int[14, 10], CPUpos13 = new int[14, 10], CPUpos14 = new int[14, 10],
		CPUpos21 = new int[14, 10], CPUpos22 = new int[14, 10], CPUpos23 = new int[14, 10],
		CPUpos31 = new int[14, 10], CPUpos32 = new int[14, 10],
		CPUpos41 = new int[14, 10],
		b = new int[14, 10];

	void Start () {
		arrange (null);
	}

	/// <summary>
	/// Places this fleet at random, and the ships too where they are given (player 2's placement).
	/// </summary>
	public static void arrange (GameObject[] ships) {
		RandomClick.arrange (CPUshipPos, CPUshipRot, b, new int[][,] { CPUpos41, CPUpos32, CPUpos31,
			CPUpos23, CPUpos22, CPUpos21, CPUpos14, CPUpos13, CPUpos12, CPUpos11 }, ships);
	}
}
