/*
 * Handles the Play button on the online ship-placement screens. A click fades this button and the
 * RandomBut sprite out and shows the waiting label. It then turns the ten placed ship objects into
 * cells on a 12 by 8 board held in RandomClick.b and the per-ship pos arrays, after clean(1) has
 * zeroed them. checkSecondPlayer then starts the repeating sendPos loop, which builds a JSON
 * record for the ship chosen by the static sendIndex, and after one second loads the matching game
 * scene.
 */
using UnityEngine;
using System.Collections;
using System;

public class PlayButClick_ONLINE : MonoBehaviour {

	/// <summary>
	/// Found in Start and used by OnClick and fadeColorOut; playBut is this object's own sprite,
	/// randomBut belongs to the separate RandomBut object.
	/// </summary>
	GameObject waitingLabel;
	UISprite playBut;
	UISprite randomBut;

	/// <summary>
	/// Picks the ship sendPositions serialises: 1 to 4 pick the one-cell ships 11 to 14, 5 to 7 the
	/// two-cell ships, 8 and 9 the three-cell ships, 10 the four-cell ship; anything above 10 is
	/// clamped to 10 on each send.
	/// </summary>
	static public int sendIndex = 0;

	// Use this for initialization
	void Start () {
		// The waiting label starts at zero scale so it is invisible until OnClick tweens it back
		// to full size.
		waitingLabel = GameObject.Find("WaitingLabel");
		waitingLabel.transform.localScale = Vector3.zero;
		playBut = GetComponent<UISprite> ();
		// GameObject.Find returns null when no object has that name, so the scene must contain an
		// active object called RandomBut with a UISprite.
		randomBut = GameObject.Find ("RandomBut").GetComponent<UISprite> ();		
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	/// <summary>
	/// Steps alpha from 1.0 down to 0 in 21 steps of 0.05, one every 0.03 s, so the fade takes
	/// about 0.63 s; randomBut copies playBut's colour so both fade together.
	/// </summary>
	IEnumerator fadeColorOut(){
		for(int i=20;i>-1;i--){
			playBut.color = new Color(1, 1, 1, i * 0.05f);
			randomBut.color = playBut.color;
			yield return new WaitForSeconds(0.03f);
		}
		yield return new WaitForSeconds(0.03f);
	}
	/// <summary>
	/// Reports the click, locks both buttons and starts the fade and label tween; only in the three
	/// ship-placement scenes does it also rebuild the board from the ship transforms and start the
	/// send-and-load sequence.
	/// </summary>
	void OnClick () {
		FenriVo.EventManager.ButtonClick (name);

		// Disabling both colliders stops a second click from starting another fade, another board
		// rebuild and a second checkSecondPlayer.
		GetComponent<BoxCollider> ().enabled = false;
		randomBut.GetComponent<BoxCollider> ().enabled = false;

		StartCoroutine (fadeColorOut ());

		LeanTween.scale (waitingLabel, Vector3.one, 0.5f).setEase(LeanTweenType.easeInOutSine);
		
		// Outside these scenes the click only fades the buttons and shows the label; no grid is
		// built and no scene is loaded.
		if(Application.loadedLevelName == "ship_positions_ONLINE_modern" || Application.loadedLevelName == "ship_positions_ONLINE_medieval" || Application.loadedLevelName == "ship_positions_ONLINE_antique"){
			// Each ship gets an anchor column (i, 1 to 12) and row (j, 1 to 8); some locals are
			// reused, for example n4 serves both ship41 and ship23.
			int m4, m3, m2, m1, n4, n3, n2, n1;
			int[] m = new int[6], n = new int[5];
			// tmpw / 12 and tmph / 8 below are integer divisions, so cell size is truncated before
			// the float maths; with tmpw = 1200 a cell is 100 units wide.
			int tmpw = RandomClick.w;
			int tmph = RandomClick.h;
			// Table keys are [ship length, ship number]; sendPositions reads the same keys back,
			// so the pairing must stay in step with its second switch.
			RandomClick.shipPos [4, 0] = RandomClick.ship41.transform.localPosition;
			RandomClick.shipRot [4, 0] = RandomClick.ship41.transform.rotation.eulerAngles;
			RandomClick.shipPos [3, 2] = RandomClick.ship32.transform.localPosition;
			RandomClick.shipRot [3, 2] = RandomClick.ship32.transform.rotation.eulerAngles;
			RandomClick.shipPos [3, 1] = RandomClick.ship31.transform.localPosition;
			RandomClick.shipRot [3, 1] = RandomClick.ship31.transform.rotation.eulerAngles;
			RandomClick.shipPos [2, 3] = RandomClick.ship23.transform.localPosition;
			RandomClick.shipRot [2, 3] = RandomClick.ship23.transform.rotation.eulerAngles;
			RandomClick.shipPos [2, 2] = RandomClick.ship22.transform.localPosition;
			RandomClick.shipRot [2, 2] = RandomClick.ship22.transform.rotation.eulerAngles;
			RandomClick.shipPos [2, 1] = RandomClick.ship21.transform.localPosition;
			RandomClick.shipRot [2, 1] = RandomClick.ship21.transform.rotation.eulerAngles;
			RandomClick.shipPos [1, 4] = RandomClick.ship14.transform.localPosition;
			RandomClick.shipRot [1, 4] = RandomClick.ship14.transform.rotation.eulerAngles;
			RandomClick.shipPos [1, 3] = RandomClick.ship13.transform.localPosition;
			RandomClick.shipRot [1, 3] = RandomClick.ship13.transform.rotation.eulerAngles;
			RandomClick.shipPos [1, 2] = RandomClick.ship12.transform.localPosition;
			RandomClick.shipRot [1, 2] = RandomClick.ship12.transform.rotation.eulerAngles;
			RandomClick.shipPos [1, 1] = RandomClick.ship11.transform.localPosition;
			RandomClick.shipRot [1, 1] = RandomClick.ship11.transform.rotation.eulerAngles;
			
			// Projection below only ever writes -1 or a ship id, so without this reset marks from
			// an earlier click would stay on the board.
			clean (1);
			
			// Rotation z of 0 lays the ship along i. Example with tmpw = 1200, tmph = 800: x = -50
			// gives 5 + (-0.5) = 4.5, which Math.Round rounds to even, 4; y = 150 gives 5 - (150 +
			// 50) / 100 = 3, so the ship anchors at (4, 3).
			if (RandomClick.shipRot[4,0].z == 0) {
				m4 = (int)Math.Round ( 5.0f + RandomClick.ship41.transform.localPosition.x / (tmpw / 12));
				n4= (int)Math.Round ( 5-((RandomClick.ship41.transform.localPosition.y + (tmph / 16)) / (tmph / 8)));
				print("m4="+m4+" n4="+n4);
				// Marks a one-cell halo around the ship (6 columns by 3 rows) as -1, keeping only
				// cells inside the 1 to 12 by 1 to 8 playing area.
				for (int i = m4 - 1; i < m4 + 5; i ++) {
					for (int j = n4 - 1; j < n4 + 2; j ++) {
						if(j>0 && j<9 && i<13 && i >0){
							RandomClick.pos41[i,j] = -1;
						}
					}
				}
				// Writes the ship's own cells, i from m4 to m4+3 on row n4, into both its own
				// array and the shared board b.
				for (int i = m4; i < m4 + 4; i ++) {
					for (int j = n4; j < n4 + 1; j ++) {
						RandomClick.pos41[i,n4] = 4;
						RandomClick.b[i,n4] = 4;
					}
				}
			} else {
				// Rotated case: the ship runs along j, so the column uses a half-cell shift (tmpw
				// / 24) and the row formula starts from 3 instead of 5.
				m4 = (int)Math.Round (7+ (RandomClick.ship41.transform.localPosition.x - (tmpw / 24)) / (tmpw / 12));
				n4= (int)Math.Round (3 - ((RandomClick.ship41.transform.localPosition.y + (tmph / 20)) / (tmph / 8)));
				print("m4="+m4+" n4="+n4);
				// Halo for the rotated ship is 3 columns wide and 6 rows tall, covering the four
				// cells plus one on each side.
				for (int i = m4 - 1; i < m4 + 2; i ++) {
					for (int j = n4 - 1; j < n4 + 5; j ++) {
						if(j>0 && j<9 && i<13 && i >0){
							RandomClick.pos41[i,j] = -1;
						}
					}
				}
				for (int i = m4; i < m4 + 1; i ++) {
					for (int j = n4; j < n4 + 4; j ++) {
						RandomClick.pos41[m4,j] = 4;
						RandomClick.b[m4,j] = 4;
					}
				}
			}
			
			// Same pattern for the three-cell ship 32: a 5 by 3 halo when laid along i, 3 by 5
			// when rotated, then three ship cells marked 32.
			if (RandomClick.shipRot [3, 2].z == 0) {
				m3 = (int)Math.Round (6 + (RandomClick.ship32.transform.localPosition.x - (tmpw / 24)) / (tmpw / 12));
				n2= (int)Math.Round (5-((RandomClick.ship32.transform.localPosition.y + (tmph / 16)) / (tmph / 8)));
				for (int i = m3 - 1; i < m3 + 3 + 1; i ++) {
					for (int j = n2 - 1; j < n2 + 2; j ++) {
						if(j>0 && j<9 && i<13 && i >0){
							RandomClick.pos32[i,j] = -1;
						}
					}
				}
				for (int i = m3; i < m3 + 3; i ++) {
					for (int j = n2; j < n2 + 1; j ++) {
						RandomClick.pos32[i,n2] = 32;
						RandomClick.b[i,n2] = 32;
					}
				}
			} else {
				m3 = (int)Math.Round (7+ (RandomClick.ship32.transform.localPosition.x - (tmpw / 24)) / (tmpw / 12));
				n2= (int)Math.Round (4-((RandomClick.ship32.transform.localPosition.y + (tmph / 16)) / (tmph / 8)));
				for (int i = m3 - 1; i < m3 + 2; i ++) {
					for (int j = n2 - 1; j < n2 + 4; j ++) {
						if(j>0 && j<9 && i<13 && i >0){
							RandomClick.pos32[i,j] = -1;
						}
					}
				}
				for (int i = m3; i < m3 + 1; i ++) {
					for (int j = n2; j < n2 + 3; j ++) {
						RandomClick.pos32[m3,j] = 32;
						RandomClick.b[m3,j] = 32;
					}
				}
			}
			
			if (RandomClick.shipRot [3, 1].z == 0) {
				m2 = (int)Math.Round (6 + (RandomClick.ship31.transform.localPosition.x - (tmpw / 24)) / (tmpw / 12));
				n3= (int)Math.Round (5-((RandomClick.ship31.transform.localPosition.y + (tmph / 16)) / (tmph / 8)));
				for (int i = m2 - 1; i < m2 + 3 + 1; i ++) {
					for (int j = n3 - 1; j < n3 + 2; j ++) {
						if(j>0 && j<9 && i<13 && i >0){
							RandomClick.pos31[i,j] = -1;
						}
					}
				}
				for (int i = m2; i < m2 + 3; i ++) {
					for (int j = n3; j < n3 + 1; j ++) {
						RandomClick.pos31[i,n3] = 31;
						RandomClick.b[i,n3] = 31;
					}
				}
			} else {
				m2 = (int)Math.Round (7+ (RandomClick.ship31.transform.localPosition.x - (tmpw / 24)) / (tmpw / 12));
				n3= (int)Math.Round (4-((RandomClick.ship31.transform.localPosition.y + (tmph / 16)) / (tmph / 8)));
				for (int i = m2 - 1; i < m2 + 2; i ++) {
					for (int j = n3 - 1; j < n3 + 4; j ++) {
						if(j>0 && j<9 && i<13 && i >0){
							RandomClick.pos31[i,j] = -1;
						}
					}
				}
				for (int i = m2; i < m2 + 1; i ++) {
					for (int j = n3; j < n3 + 3; j ++) {
						RandomClick.pos31[m2,j] = 31;
						RandomClick.b[m2,j] = 31;
					}
				}
			}
			
			// Two-cell ships (23, 22, 21) follow the same scheme with a 4 by 3 or 3 by 4 halo and
			// two cells each.
			if (RandomClick.shipRot [2, 3].z == 0) {
				m1 = (int)Math.Round (6 + (RandomClick.ship23.transform.localPosition.x) / (tmpw / 12));
				n4= (int)Math.Round (5-((RandomClick.ship23.transform.localPosition.y + (tmph / 16)) / (tmph / 8)));
				for (int i = m1 - 1; i < m1 + 2 + 1; i ++) {
					for (int j = n4 - 1; j < n4 + 2; j ++) {
						if(j>0 && j<9 && i<13 && i >0){
							RandomClick.pos23[i,j] = -1;
						}
					}
				}
				for (int i = m1; i < m1 + 2; i ++) {
					for (int j = n4; j < n4 + 1; j ++) {
						RandomClick.pos23[i,n4] = 23;
						RandomClick.b[i,n4] = 23;
					}
				}
			} else {
				m1 = (int)Math.Round (7+ (RandomClick.ship23.transform.localPosition.x - (tmpw / 24)) / (tmpw / 12));
				n4= (int)Math.Round (4-((RandomClick.ship23.transform.localPosition.y + (tmph / 20)) / (tmph / 8)));
				for (int i = m1 - 1; i < m1 + 2; i ++) {
					for (int j = n4 - 1; j < n4 + 3; j ++) {
						if(j>0 && j<9 && i<13 && i >0){
							RandomClick.pos23[i,j] = -1;
						}
					}
				}
				for (int i = m1; i < m1 + 1; i ++) {
					for (int j = n4; j < n4 + 2; j ++) {
						RandomClick.pos23[m1,j] = 23;
						RandomClick.b[m1,j] = 23;
					}
				}
			}
			
			if (RandomClick.shipRot [2, 2].z == 0) {
				m [4] = (int)Math.Round (6 + (RandomClick.ship22.transform.localPosition.x) / (tmpw / 12));
				n1= (int)Math.Round (5-((RandomClick.ship22.transform.localPosition.y + (tmph / 16)) / (tmph / 8)));
				for (int i = m [4] - 1; i < m [4] + 2 + 1; i ++) {
					for (int j = n1 - 1; j < n1 + 2; j ++) {
						if(j>0 && j<9 && i<13 && i >0){
							RandomClick.pos22[i,j] = -1;
						}
					}
				}
				for (int i = m [4]; i < m [4] + 2; i ++) {
					for (int j = n1; j < n1 + 1; j ++) {
						RandomClick.pos22[i,n1] = 22;
						RandomClick.b[i,n1] = 22;
					}
				}
			} else {
				m [4] = (int)Math.Round (7+ (RandomClick.ship22.transform.localPosition.x - (tmpw / 24)) / (tmpw / 12));
				n1= (int)Math.Round (4-((RandomClick.ship22.transform.localPosition.y + (tmph / 20)) / (tmph / 8)));
				for (int i = m [4] - 1; i < m [4] + 2; i ++) {
					for (int j = n1 - 1; j < n1 + 3; j ++) {
						if(j>0 && j<9 && i<13 && i >0){
							RandomClick.pos22[i,j] = -1;
						}
					}
				}
				for (int i = m [4]; i < m [4] + 1; i ++) {
					for (int j = n1; j < n1 + 2; j ++) {
						RandomClick.pos22[m [4],j] = 22;
						RandomClick.b[m [4],j] = 22;
					}
				}
			}
			
			if (RandomClick.shipRot [2, 1].z == 0) {
				m [3] = (int)Math.Round (6 + RandomClick.ship21.transform.localPosition.x / (tmpw / 12));
				n [4]= (int)Math.Round (5-((RandomClick.ship21.transform.localPosition.y + (tmph / 16)) / (tmph / 8)));
				for (int i = m [3] - 1; i < m [3] + 2 + 1; i ++) {
					for (int j = n [4] - 1; j < n [4] + 2; j ++) {
						if(j>0 && j<9 && i<13 && i >0){
							RandomClick.pos21[i,j] = -1;
						}
					}
				}
				for (int i = m [3]; i < m [3] + 2; i ++) {
					for (int j = n [4]; j < n [4] + 1; j ++) {
						RandomClick.pos21[i,n [4]] = 21;
						RandomClick.b[i,n [4]] = 21;
					}
				}
			} else {
				m [3] = (int)Math.Round (7+ (RandomClick.ship21.transform.localPosition.x - (tmpw / 24)) / (tmpw / 12));
				n [4]= (int)Math.Round (4-((RandomClick.ship21.transform.localPosition.y + (tmph / 20)) / (tmph / 8)));
				for (int i = m [3] - 1; i < m [3] + 2; i ++) {
					for (int j = n [4] - 1; j < n [4] + 3; j ++) {
						if(j>0 && j<9 && i<13 && i >0){
							RandomClick.pos21[i,j] = -1;
						}
					}
				}
				for (int i = m [3]; i < m [3] + 1; i ++) {
					for (int j = n [4]; j < n [4] + 2; j ++) {
						RandomClick.pos21[m[3],j] = 21;
						RandomClick.b[m[3],j] = 21;
					}
				}
			}
			
			// One-cell ships have no rotation branch: a 3 by 3 halo of -1 around the anchor, then
			// the single cell set to the ship id.
			m [2] = (int)Math.Round (7+ (RandomClick.ship14.transform.localPosition.x - (tmpw / 24)) / (tmpw / 12));
			n [3]= (int)Math.Round (5-((RandomClick.ship14.transform.localPosition.y + (tmph / 16)) / (tmph / 8)));
			for (int i = m [2] - 1; i < m [2] + 1 + 1; i ++) {
				for (int j = n [3] - 1; j < n [3] + 2; j ++) {
					if(j>0 && j<9 && i<13 && i >0){
						RandomClick.pos14[i,j] = -1;
					}
				}
			}
			for (int i = m [2]; i < m [2] + 1; i ++) {
				for (int j = n [3]; j < n [3] + 1; j ++) {
					RandomClick.pos14[i,n [3]] = 14;
					RandomClick.b[i,n [3]] = 14;
				}
			}
			
			m [1] = (int)Math.Round (7+ (RandomClick.ship13.transform.localPosition.x - (tmpw / 24)) / (tmpw / 12));
			n [2] = (int)Math.Round (5-((RandomClick.ship13.transform.localPosition.y + (tmph / 16)) / (tmph / 8)));
			for (int i = m [1] - 1; i < m [1] + 1 + 1; i ++) {
				for (int j = n [2] - 1; j < n [2] + 2; j ++) {
					if(j>0 && j<9 && i<13 && i >0){
						RandomClick.pos13[i,j] = -1;
					}
				}
			}
			for (int i = m [1]; i < m [1] + 1; i ++) {
				for (int j = n [2]; j < n [2] + 1; j ++) {
					RandomClick.pos13[i,n [2]] = 13;
					RandomClick.b[i,n [2]] = 13;
				}
			}
			
			m [0] = (int)Math.Round (7+ (RandomClick.ship12.transform.localPosition.x - (tmpw / 24)) / (tmpw / 12));
			n [1] = (int)Math.Round (5-((RandomClick.ship12.transform.localPosition.y + (tmph / 16)) / (tmph / 8)));
			
			for (int i = m [0] - 1; i < m [0] + 1 + 1; i ++) {
				for (int j = n [1] - 1; j < n [1] + 2; j ++) {
					if(j>0 && j<9 && i<13 && i >0){
						RandomClick.pos12[i,j] = -1;
					}
				}
			}
			for (int i = m [0]; i < m [0] + 1; i ++) {
				for (int j = n [1]; j < n [1] + 1; j ++) {
					RandomClick.pos12[i,n [1]] = 12;
					RandomClick.b[i,n [1]] = 12;
				}
			}
			
			m [5] = (int)Math.Round (7+ (RandomClick.ship11.transform.localPosition.x - (tmpw / 24)) / (tmpw / 12));
			n [0] = (int)Math.Round (5-((RandomClick.ship11.transform.localPosition.y + (tmph / 16)) / (tmph / 8)));
			for (int i = m [5] - 1; i < m [5] + 1 + 1; i ++) {
				for (int j = n [0] - 1; j < n [0] + 2; j ++) {
					if(j>0 && j<9 && i<13 && i >0){
						RandomClick.pos11[i,j] = -1;
					}
				}
			}
			for (int i = m [5]; i < m [5] + 1; i ++) {
				for (int j = n [0]; j < n [0] + 1; j ++) {
					RandomClick.pos11[i,n [0]] = 11;
					RandomClick.b[i,n [0]] = 11;
				}
			}
			
			// Copies each ship id found on b into that ship's own array, so every array holds its
			// id wherever b does once all ten ships are projected.
			for(int i = 1; i < 13; i ++){
				for(int j = 1; j < 9; j ++){
					if(RandomClick.b[i,j] == 4){
						RandomClick.pos41[i,j] = RandomClick.b[i,j];
					}else if(RandomClick.b[i,j] == 32){
						RandomClick.pos32[i,j] = RandomClick.b[i,j];
					}else if(RandomClick.b[i,j] == 31){
						RandomClick.pos31[i,j] = RandomClick.b[i,j];
					}else if(RandomClick.b[i,j] == 23){
						RandomClick.pos23[i,j] = RandomClick.b[i,j];
					}else if(RandomClick.b[i,j] == 22){
						RandomClick.pos22[i,j] = RandomClick.b[i,j];
					}else if(RandomClick.b[i,j] == 21){
						RandomClick.pos21[i,j] = RandomClick.b[i,j];
					}else if(RandomClick.b[i,j] == 14){
						RandomClick.pos14[i,j] = RandomClick.b[i,j];
					}else if(RandomClick.b[i,j] == 13){
						RandomClick.pos13[i,j] = RandomClick.b[i,j];
					}else if(RandomClick.b[i,j] == 12){
						RandomClick.pos12[i,j] = RandomClick.b[i,j];
					}else if(RandomClick.b[i,j] == 11){
						RandomClick.pos11[i,j] = RandomClick.b[i,j];
					}
				}
			}

			// Starts the send-and-load sequence only after the whole board is built.
			StartCoroutine(checkSecondPlayer());
		}
	}

	/// <summary>
	/// Starts the send loop, waits one second, then loads the game scene for the same era as the
	/// current placement scene.
	/// </summary>
	IEnumerator checkSecondPlayer(){
		Debug.Log ("checkSecondPlayer");
		StartCoroutine (sendPos());
		// sendPos sends once at once and again after half a second, both before this wait ends.
		yield return new WaitForSeconds(1.0f);

		if (Application.loadedLevelName == "ship_positions_ONLINE_modern") {
			Application.LoadLevel ("game_scene_modern_ONLINE");
		}
		else if (Application.loadedLevelName == "ship_positions_ONLINE_medieval") {
			Application.LoadLevel ("game_scene_medieval_ONLINE");
		}
		else if (Application.loadedLevelName == "ship_positions_ONLINE_antique") { 
			Application.LoadLevel ("game_scene_antique_ONLINE");
		}
		// Music is stopped once the scene load has been requested.
		MusicPlayer.Instance.Stop ();
	}

	/// <summary>
	/// n == 1 clears the player board in RandomClick; any other value clears the CPUShipPos board.
	/// b is cleared over its full 14 by 10 extent including the border row and column, the per-ship
	/// arrays only over the inner 12 by 8 cells.
	/// </summary>
	public void clean(int n){
		if (n == 1) {
			for (int i = 0; i < 14; i ++) {
				for (int j = 0; j < 10; j ++) {
					RandomClick.b [i, j] = 0;
					if (i > 0 && i < 13 && j > 0 && j < 9) {
						RandomClick.pos41 [i, j] = 0;
						RandomClick.pos32 [i, j] = 0;
						RandomClick.pos31 [i, j] = 0;
						RandomClick.pos23 [i, j] = 0;
						RandomClick.pos22 [i, j] = 0;
						RandomClick.pos21 [i, j] = 0;
						RandomClick.pos14 [i, j] = 0;
						RandomClick.pos13 [i, j] = 0;
						RandomClick.pos12 [i, j] = 0;
						RandomClick.pos11 [i, j] = 0;
					}
				}
			}

		} else {
			for (int i = 0; i < 14; i ++) {
				for (int j = 0; j < 10; j ++) {
					CPUShipPos.b [i, j] = 0;
					if (i > 0 && i < 13 && j > 0 && j < 9) {
						CPUShipPos.CPUpos41 [i, j] = 0;
						CPUShipPos.CPUpos32 [i, j] = 0;
						CPUShipPos.CPUpos31 [i, j] = 0;
						CPUShipPos.CPUpos23 [i, j] = 0;
						CPUShipPos.CPUpos22 [i, j] = 0;
						CPUShipPos.CPUpos21 [i, j] = 0;
						CPUShipPos.CPUpos14 [i, j] = 0;
						CPUShipPos.CPUpos13 [i, j] = 0;
						CPUShipPos.CPUpos12 [i, j] = 0;
						CPUShipPos.CPUpos11 [i, j] = 0;
					}
				}
			}
		}
	}

	/// <summary>
	/// Repeats sendPositions every 0.5 s; the loop has no exit of its own and runs for as long as
	/// the coroutine runs.
	/// </summary>
	IEnumerator sendPos(){
		while(true){
			sendPositions ();
			yield return new WaitForSeconds(0.5f);
		}
	}

	/// <summary>
	/// Builds a JSON object with the ship's 96 cell values (0, -1 or its id), its stored local
	/// position and its Euler rotation, chosen by sendIndex.
	/// </summary>
	void sendPositions(){
		if (sendIndex > 10) {
			sendIndex = 10;
		}
		int shipIndex = 0;
		int number = 0;
		JSONObject send = new JSONObject (JSONObject.Type.OBJECT),
					shipPosArr = new JSONObject (JSONObject.Type.ARRAY),
					posArr = new JSONObject (JSONObject.Type.ARRAY),
					rotArr = new JSONObject (JSONObject.Type.ARRAY);
		// Flattens the playing area column by column: all eight rows of column 1, then column 2,
		// giving 12 × 8 = 96 entries.
		for (int i = 1; i < 13; i ++) {
			for (int j = 1; j < 9; j ++) {
				switch(sendIndex){
				case 1:shipPosArr.Add(RandomClick.pos11[i,j]);break;
				case 2:shipPosArr.Add(RandomClick.pos12[i,j]);break;
				case 3:shipPosArr.Add(RandomClick.pos13[i,j]);break;
				case 4:shipPosArr.Add(RandomClick.pos14[i,j]);break;
				case 5:shipPosArr.Add(RandomClick.pos21[i,j]);break;
				case 6:shipPosArr.Add(RandomClick.pos22[i,j]);break;
				case 7:shipPosArr.Add(RandomClick.pos23[i,j]);break;
				case 8:shipPosArr.Add(RandomClick.pos31[i,j]);break;
				case 9:shipPosArr.Add(RandomClick.pos32[i,j]);break;
				case 10:shipPosArr.Add(RandomClick.pos41[i,j]);break;
				}
			}
		}
		// Maps sendIndex to the shipPos/shipRot key used in OnClick; for example 6 selects pos22
		// above and [2, 2] here.
		switch (sendIndex) {
		case 1:shipIndex = 1;number = 1;break;
		case 2:shipIndex = 1;number = 2;break;
		case 3:shipIndex = 1;number = 3;break;
		case 4:shipIndex = 1;number = 4;break;
		case 5:shipIndex = 2;number = 1;break;
		case 6:shipIndex = 2;number = 2;break;
		case 7:shipIndex = 2;number = 3;break;
		case 8:shipIndex = 3;number = 1;break;
		case 9:shipIndex = 3;number = 2;break;
		case 10:shipIndex = 4;number = 0;break;
		}
		posArr.Add (RandomClick.shipPos[shipIndex,number].x);
		posArr.Add (RandomClick.shipPos[shipIndex,number].y);
		posArr.Add (RandomClick.shipPos[shipIndex,number].z);
		
		rotArr.Add (RandomClick.shipRot[shipIndex,number].x);
		rotArr.Add (RandomClick.shipRot[shipIndex,number].y);
		rotArr.Add (RandomClick.shipRot[shipIndex,number].z);
		
		// Keys are "ship" for the cell array, "pos" for x, y, z of the local position and "rot"
		// for the Euler angles.
		send.AddField("ship",shipPosArr);
		send.AddField("pos",posArr);
		send.AddField("rot",rotArr);
	}
}
