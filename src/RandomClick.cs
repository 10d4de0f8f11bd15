using UnityEngine;
using System.Collections;

/// <summary>
/// The "RandomBut" button of the ship placement scenes. It places the fleet at random on start and
/// again on every click: player 1's fleet, or the second fleet in the player 2 scene.
/// </summary>
public class RandomClick : MonoBehaviour {

	/// <summary>
	/// The placement grid: 12 columns of w / 12 and 8 rows of h / 8.
	/// </summary>
	public static int w = 1200;
	public static int h = 800;

	public static GameObject ship11, ship12, ship13, ship14,
		ship21, ship22, ship23,
		ship31, ship32,
		ship41;

	/// <summary>
	/// Indexed [size, copy]: [1,1..4], [2,1..3], [3,1..2] and [4,0].
	/// </summary>
	public static Vector3[,] shipPos = new Vector3[5, 5];
	public static Vector3[,] shipRot = new Vector3[5, 5];

	/// <summary>
	/// Indexed [column, row], 1..12 by 1..8. b holds every ship by its code; each posXX holds its
	/// own ship's code on its cells and -1 on the ring around it.
	/// </summary>
	public static int[,] pos11 = new int[14, 10], pos12 = new int[14, 10], pos13 = new int[14, 10], pos14 = new int[14, 10],
		pos21 = new int[14, 10], pos22 = new int[14, 10], pos23 = new int[14, 10],
		pos31 = new int[14, 10], pos32 = new int[14, 10],
		pos41 = new int[14, 10],
		b = new int[14, 10];

	// The ships in the order arrange places them, biggest first: size and copy.
	static int[] sizes = { 4, 3, 3, 2, 2, 2, 1, 1, 1, 1 };
	static int[] copies = { 0, 2, 1, 3, 2, 1, 4, 3, 2, 1 };

	void Start () {
		ship11 = GameObject.Find("ship11");
		ship12 = GameObject.Find("ship12");
		ship13 = GameObject.Find("ship13");
		ship14 = GameObject.Find("ship14");
		ship21 = GameObject.Find("ship21");
		ship22 = GameObject.Find("ship22");
		ship23 = GameObject.Find("ship23");
		ship31 = GameObject.Find("ship31");
		ship32 = GameObject.Find("ship32");
		ship41 = GameObject.Find("ship41");
		Arrange ();
	}

	void OnClick () {
		Arrange ();
	}

	void Arrange () {
		GameObject[] ships = { ship41, ship32, ship31, ship23, ship22, ship21, ship14, ship13, ship12, ship11 };
		// GameLoadCPU reads player 2's board from CPUShipPos.
		if (Application.loadedLevelName == "ship_positions_player2_stickman") {
			CPUShipPos.arrange (ships);
		} else {
			arrange (shipPos, shipRot, b, new int[][,] { pos41, pos32, pos31, pos23, pos22, pos21, pos14, pos13, pos12, pos11 }, ships);
		}
	}

	/// <summary>
	/// Places the ten ships at random, none touching another even at a corner. grids and ships
	/// (ships may be null) go in the order 41, 32, 31, 23, 22, 21, 14, 13, 12, 11.
	/// </summary>
	public static void arrange (Vector3[,] pos, Vector3[,] rot, int[,] board, int[][,] grids, GameObject[] ships) {
		for (int k = 0; k < 10; k ++) {
			if (k == 0) {
				System.Array.Clear (board, 0, board.Length);
				foreach (int[,] grid in grids)
					System.Array.Clear (grid, 0, grid.Length);
			}
			int s = sizes [k], code = s == 4 ? 4 : s * 10 + copies [k];
			bool placed = false;
			for (int t = 0; t < 500 && !placed; t ++) {
				// A vertical ship runs down column m from row n, a horizontal one along row n.
				bool vertical = s > 1 && Random.Range (0, 2) == 1;
				int cols = vertical ? 1 : s, rows = vertical ? s : 1;
				int m = Random.Range (1, 14 - cols), n = Random.Range (1, 10 - rows);
				placed = true;
				for (int i = m - 1; i <= m + cols; i ++)
					for (int j = n - 1; j <= n + rows; j ++)
						if (board [i, j] != 0)
							placed = false;
				if (!placed)
					continue;

				for (int i = m - 1; i <= m + cols; i ++)
					for (int j = n - 1; j <= n + rows; j ++)
						if (i > 0 && i < 13 && j > 0 && j < 9)
							grids [k] [i, j] = -1;
				for (int i = m; i < m + cols; i ++)
					for (int j = n; j < n + rows; j ++)
						grids [k] [i, j] = board [i, j] = code;

				// The inverse of PlayButClick_ONLINE's formulas, which turn these back into m and n.
				int x = (m - 7) * (w / 12) + cols * (w / 24);
				int y = (5 - n - (vertical ? s / 2 : 0)) * (h / 8) - (vertical && s != 3 ? h / 20 : h / 16);
				pos [s, copies [k]] = new Vector3 (x, y, 0);
				rot [s, copies [k]] = vertical ? new Vector3 (0, 0, 90) : Vector3.zero;
				if (ships != null) {
					ships [k].transform.localPosition = pos [s, copies [k]];
					ships [k].transform.localEulerAngles = rot [s, copies [k]];
				}
			}
			// A rare dead end leaves no room for this ship: start over.
			if (!placed)
				k = -1;
		}
	}
}
