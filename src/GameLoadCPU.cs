/*
 * Runs one sea-battle match in a Unity scene: it tracks both fleets' hit points, resolves each
 * shot against shared grid arrays, and plays the throw, landing, sinking and turn-change effects.
 * A grid click calls player1 or player2. A shot function then updates the grid cell and the ship
 * counters, and camera3DAnimation runs the thrower, flight and camera coroutines in sequence. When
 * a flight lands, the landing coroutine resolves any sinking, and camera3DAnimation then opens the
 * next turn or starts the AI coroutine. Turn state lives in static fields (shotCnt, shotx, shoty,
 * hit, airstrike, playerHit) that Start resets and that every coroutine reads, so the order in
 * which coroutines set and clear them matters.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Everything hangs off one scene object: Start looks up every ship, catapult, sprite and label by
/// scene name, so renaming a scene object breaks the lookup with a null reference the first time it
/// is used. The fields ending in e belong to the second fleet, and the others to the first.
/// </summary>
public class GameLoadCPU : MonoBehaviour
{
    /// <summary>
    /// Set in Awake, so other scripts can reach the component once the scene has woken; a second
    /// instance in the scene would overwrite it.
    /// </summary>
    public static GameLoadCPU instance;

    //11 - первый флот 1 палуба; 21 - первый флот 2 палуба; 31 - первый флот 3 палуба; 41 - первый флот 4 палуба; 
    private GameObject ship11, ship12, ship13, ship14,
        ship21, ship22, ship23,
        ship31, ship32,
        ship41;

    //11 - корабли второго флота 1 палуба; 21 - корабли второго флота 2 палубы; 31 - корабли второго флота 3 палуба; 41 - корабли второго флота 4 палубы
    private GameObject ship11e, ship12e, ship13e, ship14e,
        ship21e, ship22e, ship23e,
        ship31e, ship32e,
        ship41e;

    //11 - катапульта на 1й палубе корабля первого флота; 21 - катапульта на 2й палубе корабля первого флота; 31 - катапульта на 3й палубе корабля первого флота; 41 - катапульта на 4й палубе корабля первого флота; 
    private GameObject catapult11, catapult12, catapult13, catapult14,
        catapult21, catapult22, catapult23,
        catapult31, catapult32,
        catapult41;
    
    //11 - катапульта на 1й палубе корабля второго флота; 21 - катапульта на 2й палубе корабля второго флота; 31 - катапульта на 3й палубе корабля второго флота; 41 - катапульта на 4й палубе корабля второго флота; 
    private GameObject catapult11e, catapult12e, catapult13e, catapult14e,
        catapult21e, catapult22e, catapult23e,
        catapult31e, catapult32e,
        catapult41e; 
    
    private UISprite fireStone;
    private UISprite explosion;
    private UISprite splash, splash1, splash2, splash3, splash4;
    private UISprite burn;
    /// <summary>
    /// The single thrown object shared by both players. Each flight repositions it at a thrower,
    /// tweens it to the target, cancels its tweens on landing, and stoneMover sends it back, so two
    /// flights must never overlap.
    /// </summary>
    private GameObject stone;

    //BurnRoot - пустой объект, от которого идет расчет вращения горелого датика
    private GameObject burnRoot;

    /// <summary>
    /// Moved to local (30, -30) as soon as a shot is accepted, and back to (30, 630) whenever
    /// camera2DAnimation opens the grid panel.
    /// </summary>
    private GameObject defBlocker;
    private GameObject sonarDot;
    /// <summary>
    /// camera2D is tweened on local Y: -820 is the closed position and -190 the open one, while
    /// StartPanel starts it at -915.
    /// </summary>
    private GameObject camera2D;
    private GameObject camera3D;
    
    /// <summary>
    /// Holds the last flight time set by a flight coroutine; camera3DAnimation multiplies it by 1.7
    /// to time the camera sweep. It starts at 2, so the first sweep lasts 3.4 s.
    /// </summary>
    private float cameraMoveTime = 2f;

    /// <summary>
    /// Remaining hits per ship of the first fleet, decremented by player2Shoot. Start gives ships
    /// 1x to 4x 1, 2x to 2, 3x to 3 and 41 to 4, for 20 per fleet. They are static, so they outlive
    /// the component, and only Start resets them.
    /// </summary>
    private static int lives11;
    private static int lives12;
    private static int lives13;
    private static int lives14;

    private static int lives21;
    private static int lives22;
    private static int lives23;

    private static int lives31;
    private static int lives32;

    private static int lives41;
    
    /// <summary>
    /// Second-fleet counterparts of the counters above, decremented by player1Shoot with the same
    /// starting values. A ship sinks when its counter drops below 1.
    /// </summary>
    private static int lives11cpu;
    private static int lives12cpu;
    private static int lives13cpu;
    private static int lives14cpu;

    private static int lives21cpu;
    private static int lives22cpu;
    private static int lives23cpu;

    private static int lives31cpu;
    private static int lives32cpu;

    private static int lives41cpu;

    /// <summary>
    /// Ships still afloat per side, starting at 10 (4 + 3 + 2 + 1). A landing coroutine decrements
    /// one when airstrike is set and ends the game once it drops below 1.
    /// </summary>
    private static int shipCount;
    private static int shipCountCPU;

    /// <summary>
    /// Id of the last ship sunk on each side (11 to 41), read by the landing coroutine for
    /// checkKilledShip and by camera3DAnimation to choose the 4 s or 6 s extra wait.
    /// </summary>
    private static int killedPlayerShip;
    private static int killedEnemyShip;

    /// <summary>
    /// AI step counter. At 0 the next AI shot is random, and values 1 to 12 pick a cell at a fixed
    /// offset from shotx and shoty: 1 to 3 and 4 to 6 step plus and minus along one axis, and 7 to
    /// 9 and 10 to 12 along the other. AI walks x first and AI2 walks y first.
    /// </summary>
    public static int shotCnt;
    /// <summary>
    /// Anchor cell: the random cell that started the current chase. The follow-up offsets are
    /// measured from it rather than from the last hit.
    /// </summary>
    public static int shotx;
    public static int shoty;

    /// <summary>
    /// Cell the AI is shooting at this turn. player2Shoot's loop counters are locals with the same
    /// names, so they do not disturb these.
    /// </summary>
    public static int i;
    public static int j;
    /// <summary>
    /// Picks AI (1) or AI2 (2) for the CPU's next turn; UnityEngine.Random.Range(1, 3) with int
    /// bounds excludes 3. It is re-rolled after every first-fleet ship sinks.
    /// </summary>
    public static int aiMode;
    /// <summary>
    /// 1 while the chase is on its first axis, and 2 once a miss on that axis has sent it to the
    /// opposite side or to the other axis.
    /// </summary>
    public static int direction;

    /// <summary>
    /// Set when a shot sinks a ship and cleared by the landing coroutine after it starts
    /// checkKilledShip. activate waits on it, and camera3DAnimation uses it to lengthen the pause.
    /// </summary>
    public static bool airstrike;

    /// <summary>
    /// True while the AI is hitting a first-fleet ship that has not sunk yet. player2Shoot sets it
    /// on a hit and clears it on a sinking.
    /// </summary>
    public static bool hit;
    /// <summary>
    /// Whether the last shot hit. camera2DAnimation uses it to keep the same player's controls on
    /// screen after a hit and to swap them after a miss.
    /// </summary>
    public static bool playerHit;

    public static bool modern;

    /// <summary>
    /// True only in the game_scene_stickman_cpu scene (see Start). It selects AI turns instead of
    /// player 2 input and mutes several player-2 effects.
    /// </summary>
    private static bool cpu = true;

    /// <summary>
    /// Base height of the throw arc; camAndStoneSetter adds 0.1 per unit of dist on top.
    /// </summary>
    private float shotHeight = 2.4f;

    /// <summary>
    /// Sprite names for the 1000 and 11000 grids; dot2, targ2 and cross2 are for the clickable
    /// grids named y*100+x and 10000+y*100+x.
    /// </summary>
    private string dot;
    private string targ;
    private string cross;

    private string dot2;
    private string targ2;
    private string cross2;
    
    /// <summary>
    /// Show shipCount and shipCountCPU; they are written only when a ship sinks.
    /// </summary>
    private UILabel playerShipsCountLabel;
    private UILabel enemyShipsCountLabel;

    /// <summary>
    /// stKill is set by camera3DAnimation for hit turns and makes stoneMover delay the stone's
    /// return. stHit is set by the hit flights and makes camAndStoneSetter add a second camera
    /// push. Each is cleared after one use.
    /// </summary>
    private bool stKill;
    private bool stHit;

    private Vector3 outPos = new Vector3(0, -50, 5);

    /// <summary>
    /// Thrower animators for the first and second sides. A flight sets their fight bool for 0.2 s
    /// to play the throw.
    /// </summary>
    private Animator barmen;
    private Animator barmen2;

    //Режим бутылки: 1 - обычная; 2 - с горючее смесью; 3 - с кислотой
    private int bottle_mode = 1;

    //Фраза при попадании/промахе
    private UILabel phrazeLabel;
    /// <summary>
    /// Filled in Start with six praise and four taunt strings; setPhraze picks one at random by
    /// index.
    /// </summary>
    private string[] goodPhrazes;
    private string[] badPhrazes;
    
    /// <summary>
    /// Only registers the singleton; all scene lookups wait for Start, so other objects' Awake has
    /// already run.
    /// </summary>
    void Awake()
    {
        instance = this;
    }

    /// <summary>
    /// Resets every static counter for a new match, looks up the scene objects, then places both
    /// fleets from the layouts stored in RandomClick and CPUShipPos. Placement must come before
    /// reparenting the catapults, so that they snap onto the final ship positions.
    /// </summary>
    void Start()
    {
        goodPhrazes = new string[6] { Words.bingo, Words.great, Words.sniper, Words.keep_it_up, Words.hit_the_aim, Words.headshot };
        badPhrazes = new string[4] { Words.mazila, Words.missed, Words.tryapka, Words.oops };
        
        barmen = GameObject.Find("barmen1").GetComponent<Animator>();
        barmen2 = GameObject.Find("barmen2").GetComponent<Animator>();

        hit = playerHit = modern = false;
        
        airstrike = false;

        i = 0;
        j = 0;

        shoty = 0;
        shotx = 0;

        shotCnt = 0;

        killedPlayerShip = killedEnemyShip = 0;

        modern = true;

        sonarDot = GameObject.Find("Dot");

        direction = 1;
        // Random first AI variant: 1 or 2.
        aiMode = UnityEngine.Random.Range(1, 3);   

        // Only this exact scene name enables CPU mode; any other scene name runs as two players.
        if (Application.loadedLevelName == "game_scene_stickman_cpu")
        {
            cpu = true;  
        }
        else
        {
            cpu = false; 
        }   

        playerHit = false;

        // Chained assignment, so all four values are 1; the same pattern follows for 2, 3 and 4.
        lives14 =
            lives13 =
                lives12 =
                    lives11 = 1;

        lives23 =
            lives22 =
                lives21 = 2;

        lives31 =
            lives32 = 3;

        lives41 = 4;

        lives14cpu =
            lives13cpu =
                lives12cpu =
                    lives11cpu = 1;

        lives23cpu =
            lives22cpu =
                lives21cpu = 2;

        lives31cpu =
            lives32cpu = 3;

        lives41cpu = 4;

        // Ten ships per side, matching the ten counters above.
        shipCount = shipCountCPU = 10;

        playerShipsCountLabel = GameObject.Find("PlayerShipsCountLabel").GetComponent<UILabel>();
        enemyShipsCountLabel = GameObject.Find("EnemyShipsCountLabel").GetComponent<UILabel>();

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

        ship11e = GameObject.Find("ship11e");
        ship12e = GameObject.Find("ship12e");
        ship13e = GameObject.Find("ship13e");
        ship14e = GameObject.Find("ship14e");

        ship21e = GameObject.Find("ship21e");
        ship22e = GameObject.Find("ship22e");
        ship23e = GameObject.Find("ship23e");

        ship31e = GameObject.Find("ship31e");
        ship32e = GameObject.Find("ship32e");

        ship41e = GameObject.Find("ship41e");


        catapult11 = GameObject.Find("Catapult11");
        catapult12 = GameObject.Find("Catapult12");
        catapult13 = GameObject.Find("Catapult13");
        catapult14 = GameObject.Find("Catapult14");

        catapult21 = GameObject.Find("Catapult21");
        catapult22 = GameObject.Find("Catapult22");
        catapult23 = GameObject.Find("Catapult23");

        catapult31 = GameObject.Find("Catapult31");
        catapult32 = GameObject.Find("Catapult32");

        catapult41 = GameObject.Find("Catapult41");


        catapult11e = GameObject.Find("Catapult11e");
        catapult12e = GameObject.Find("Catapult12e");
        catapult13e = GameObject.Find("Catapult13e");
        catapult14e = GameObject.Find("Catapult14e");

        catapult21e = GameObject.Find("Catapult21e");
        catapult22e = GameObject.Find("Catapult22e");
        catapult23e = GameObject.Find("Catapult23e");

        catapult31e = GameObject.Find("Catapult31e");
        catapult32e = GameObject.Find("Catapult32e");

        catapult41e = GameObject.Find("Catapult41e");

        burnRoot = GameObject.Find("BurnRoot");
        burn = GameObject.Find("Burn").GetComponent<UISprite>();

        defBlocker = GameObject.Find("DefBlocker");
        camera2D = GameObject.Find("Camera2D");
        camera3D = GameObject.Find("Camera3D");

        stone = GameObject.Find("Stone");
        // The stone starts on layer 1 and goes to layer 0 only while a flight is in the air.
        setChildrenLayer(stone.transform, 1);
        explosion = GameObject.Find("Explosion").GetComponent<UISprite>();
        splash = GameObject.Find("Splash").GetComponent<UISprite>();
        splash1 = GameObject.Find("Splash1").GetComponent<UISprite>();
        splash2 = GameObject.Find("Splash2").GetComponent<UISprite>();
        splash3 = GameObject.Find("Splash3").GetComponent<UISprite>();
        splash4 = GameObject.Find("Splash4").GetComponent<UISprite>();

        // Grid positions are multiplied by this factor. For example, a stored position (2, 0, 3)
        // becomes local (3.294, 0, 4.941).
        float grd = 1.647f;

        //Корабли - передаем на те же позиции, что и на первоначальной расстановке.
        ship11.transform.localPosition = grd * RandomClick.shipPos[1, 1];
        ship12.transform.localPosition = grd * RandomClick.shipPos[1, 2];
        ship13.transform.localPosition = grd * RandomClick.shipPos[1, 3];
        ship14.transform.localPosition = grd * RandomClick.shipPos[1, 4];
        ship21.transform.localPosition = grd * RandomClick.shipPos[2, 1];
        ship22.transform.localPosition = grd * RandomClick.shipPos[2, 2];
        ship23.transform.localPosition = grd * RandomClick.shipPos[2, 3];
        ship31.transform.localPosition = grd * RandomClick.shipPos[3, 1];
        ship32.transform.localPosition = grd * RandomClick.shipPos[3, 2];
        // The four-cell ship reads index [4, 0], while the other ships read [size, 1..4].
        ship41.transform.localPosition = grd * RandomClick.shipPos[4, 0];

        // The second fleet uses the same scaling, from CPUShipPos's arrays.
        ship11e.transform.localPosition = grd * CPUShipPos.CPUshipPos[1, 1];
        ship12e.transform.localPosition = grd * CPUShipPos.CPUshipPos[1, 2];
        ship13e.transform.localPosition = grd * CPUShipPos.CPUshipPos[1, 3];
        ship14e.transform.localPosition = grd * CPUShipPos.CPUshipPos[1, 4];
        ship21e.transform.localPosition = grd * CPUShipPos.CPUshipPos[2, 1];
        ship22e.transform.localPosition = grd * CPUShipPos.CPUshipPos[2, 2];
        ship23e.transform.localPosition = grd * CPUShipPos.CPUshipPos[2, 3];
        ship31e.transform.localPosition = grd * CPUShipPos.CPUshipPos[3, 1];
        ship32e.transform.localPosition = grd * CPUShipPos.CPUshipPos[3, 2];
        ship41e.transform.localPosition = grd * CPUShipPos.CPUshipPos[4, 0];

        //Корабли - передаем на те же вращения, что и на первоначальной расстановке.
        ship11.transform.localEulerAngles = RandomClick.shipRot[1, 1];
        ship12.transform.localEulerAngles = RandomClick.shipRot[1, 2];
        ship13.transform.localEulerAngles = RandomClick.shipRot[1, 3];
        ship14.transform.localEulerAngles = RandomClick.shipRot[1, 4];
        ship21.transform.localEulerAngles = RandomClick.shipRot[2, 1];
        ship22.transform.localEulerAngles = RandomClick.shipRot[2, 2];
        ship23.transform.localEulerAngles = RandomClick.shipRot[2, 3];
        ship31.transform.localEulerAngles = RandomClick.shipRot[3, 1];
        ship32.transform.localEulerAngles = RandomClick.shipRot[3, 2];
        ship41.transform.localEulerAngles = RandomClick.shipRot[4, 0];

        ship11e.transform.localEulerAngles = CPUShipPos.CPUshipRot[1, 1];
        ship12e.transform.localEulerAngles = CPUShipPos.CPUshipRot[1, 2];
        ship13e.transform.localEulerAngles = CPUShipPos.CPUshipRot[1, 3];
        ship14e.transform.localEulerAngles = CPUShipPos.CPUshipRot[1, 4];
        ship21e.transform.localEulerAngles = CPUShipPos.CPUshipRot[2, 1];
        ship22e.transform.localEulerAngles = CPUShipPos.CPUshipRot[2, 2];
        ship23e.transform.localEulerAngles = CPUShipPos.CPUshipRot[2, 3];
        ship31e.transform.localEulerAngles = CPUShipPos.CPUshipRot[3, 1];
        ship32e.transform.localEulerAngles = CPUShipPos.CPUshipRot[3, 2];
        ship41e.transform.localEulerAngles = CPUShipPos.CPUshipRot[4, 0];
        
        //Катапульты - делаем дочерними к кораблям, чтобы их передвигать.
        catapult11.transform.parent = ship11.transform;
        catapult12.transform.parent = ship12.transform;
        catapult13.transform.parent = ship13.transform;
        catapult14.transform.parent = ship14.transform;

        catapult21.transform.parent = ship21.transform;
        catapult22.transform.parent = ship22.transform;
        catapult23.transform.parent = ship23.transform;

        catapult31.transform.parent = ship31.transform;
        catapult32.transform.parent = ship32.transform;

        catapult41.transform.parent = ship41.transform;

        catapult11e.transform.parent = ship11e.transform;
        catapult12e.transform.parent = ship12e.transform;
        catapult13e.transform.parent = ship13e.transform;
        catapult14e.transform.parent = ship14e.transform;

        catapult21e.transform.parent = ship21e.transform;
        catapult22e.transform.parent = ship22e.transform;
        catapult23e.transform.parent = ship23e.transform;

        catapult31e.transform.parent = ship31e.transform;
        catapult32e.transform.parent = ship32e.transform;

        catapult41e.transform.parent = ship41e.transform;

        //Катапульты - передаем их на то же место, что и корабля.
        catapult11.transform.localPosition = new Vector3(0, 0, 0);
        catapult12.transform.localPosition = new Vector3(0, 0, 0);
        catapult13.transform.localPosition = new Vector3(0, 0, 0);
        catapult14.transform.localPosition = new Vector3(0, 0, 0);

        catapult21.transform.localPosition = new Vector3(0, 0, 0);
        catapult22.transform.localPosition = new Vector3(0, 0, 0);
        catapult23.transform.localPosition = new Vector3(0, 0, 0);

        catapult31.transform.localPosition = new Vector3(0, 0, 0);
        catapult32.transform.localPosition = new Vector3(0, 0, 0);

        catapult41.transform.localPosition = new Vector3(0, 0, 0);

        catapult11e.transform.localPosition = new Vector3(0, 0, 0);
        catapult12e.transform.localPosition = new Vector3(0, 0, 0);
        catapult13e.transform.localPosition = new Vector3(0, 0, 0);
        catapult14e.transform.localPosition = new Vector3(0, 0, 0);

        catapult21e.transform.localPosition = new Vector3(0, 0, 0);
        catapult22e.transform.localPosition = new Vector3(0, 0, 0);
        catapult23e.transform.localPosition = new Vector3(0, 0, 0);

        catapult31e.transform.localPosition = new Vector3(0, 0, 0);
        catapult32e.transform.localPosition = new Vector3(0, 0, 0);

        catapult41e.transform.localPosition = new Vector3(0, 0, 0);

        // The whole second fleet starts on layer 1; player1Active and player2Active later switch
        // the living ships between layers each turn.
        setChildrenLayer(ship11e.transform, 1);
        setChildrenLayer(ship12e.transform, 1);
        setChildrenLayer(ship13e.transform, 1);
        setChildrenLayer(ship14e.transform, 1);
        setChildrenLayer(ship21e.transform, 1);
        setChildrenLayer(ship22e.transform, 1);
        setChildrenLayer(ship23e.transform, 1);
        setChildrenLayer(ship31e.transform, 1);
        setChildrenLayer(ship32e.transform, 1);
        setChildrenLayer(ship41e.transform, 1);

        // The modern names go to the 1000 and 11000 grids, and the ancient ones to the clickable
        // grids.
        targ = "modern_target";
        cross = "modern_cross";
        dot = "modern_dot";

        targ2 = "ancient_target";
        cross2 = "ancient_cross";
        dot2 = "ancient_dot";

        // Reports the level start with a mode label; a scene name in neither list is not reported.
        if (Application.loadedLevelName == "game_scene_stickman_cpu"
            || Application.loadedLevelName == "game_scene_antique_cpu"
            || Application.loadedLevelName == "game_scene_medieval_cpu"
            || Application.loadedLevelName == "game_scene_modern_cpu")
        {
            FenriVo.EventManager.StartLevel(Application.loadedLevelName, "Player VS CPU");
        }
        else if (Application.loadedLevelName == "game_scene_stickman_2players"
            || Application.loadedLevelName == "game_scene_antique_2players"
            || Application.loadedLevelName == "game_scene_medieval_2players"
            || Application.loadedLevelName == "game_scene_modern_2players")
        {
            FenriVo.EventManager.StartLevel(Application.loadedLevelName, "Player VS Player");
        }

        // Parks the phrase label 2000 units up until setPhraze slides it in.
        phrazeLabel = GameObject.Find("PhrazeLabel").GetComponent<UILabel>();
        phrazeLabel.transform.localPosition = new Vector3(0f, 2000f, 0f);
    }

    /// <summary>
    /// In CPU mode it slides camera2D from -915 to -820 over 1 s, then the open3 case raises it to
    /// -190 after a 3 s delay; in two-player mode it does nothing.
    /// </summary>
    public void StartPanel()
    {
        if (cpu)
        {
            camera2D.transform.localPosition = new Vector3(-20f, -915f, 0f);
            LeanTween.moveLocalY(camera2D, -820f, 1f).setEase(LeanTweenType.easeInOutSine);

            StartCoroutine(camera2DAnimation("open3", 1f));
        }
    }
    
    void Update()
    {
        
    }

    /// <summary>
    /// Loops the burn sprite through rock_brn1 to rock_brn4 at 0.03 s per frame (0.12 s per cycle)
    /// until the coroutine is stopped.
    /// </summary>
    IEnumerator burnAni()
    {
        float delay = 0.03f;

        while (true)
        {
            burn.spriteName = "rock_brn1";
            yield return new WaitForSeconds(delay);

            burn.spriteName = "rock_brn2";
            yield return new WaitForSeconds(delay);

            burn.spriteName = "rock_brn3";
            yield return new WaitForSeconds(delay);

            burn.spriteName = "rock_brn4";
            yield return new WaitForSeconds(delay);
        }
    }


    /// <summary>
    /// Handles a click on player 1's grid. It resolves the shot against the second fleet first,
    /// then starts the matching camera coroutine: rightleft for a hit and right for a miss. A
    /// repeat click only plays the horn and changes nothing.
    /// </summary>
    public void player1(int x, int y)
    {
        // Clickable buttons are named y*100+x, so x = 5 and y = 3 finds the object "305".
        string btn = (y * 100 + x).ToString();
        UISprite uiBtn = GameObject.Find(btn).GetComponent<UISprite>();

        // The first fleet's living ships go to layer 0 and the second fleet's to layer 1 before
        // the throw, so the side that throws is on layer 0.
        player1Active(true);
        player2Active(false);
        int shoot = player1Shoot(x, y);

        //Если попадание в цель - задаем соответствующее значение для bool playerHit
        if (shoot == 1)
        {
            // Same visuals for hit and miss; only the camera mode and playerHit differ.
            defBlocker.transform.localPosition = new Vector3(30f, -30f, 0f);
            uiBtn.spriteName = targ2;
            uiBtn.animation.Play("TargetRot");
            SoundPlay.instance.playHorn();
            StartCoroutine(camera3DAnimation("rightleft", x, y));
            playerHit = true;
        }
        //Если промах - задаем соответствующее значение для bool playerHit
        else if (shoot == 0)
        {
            playerHit = false;
            defBlocker.transform.localPosition = new Vector3(30f, -30f, 0f);
            uiBtn.spriteName = targ2;
            uiBtn.animation.Play("TargetRot");
            SoundPlay.instance.playHorn();
            StartCoroutine(camera3DAnimation("right", x, y));
        }
        //Если повторится попадание в одну и ту же кнопку - ничего не изменять, пользователь сможет другой раз ее нажать.
        else if (shoot == -2)
        {
            SoundPlay.instance.playHorn();
        }
    }

    /// <summary>
    /// метод принимает координаты на сетке,
    /// конвертирует их в индексы для массива
    /// и возвращает значение, восстановленное из массива.
    /// </summary>
    private int player1Shoot(int x, int y)
    {
        //вызываем массив из класса CPUShipPos, если в позиции 4 - корабль 41, который состоит из четырех палуб.
        if (CPUShipPos.b[x, y] == 4)
        {
            // The cell is overwritten with -2 before the counter changes, so a second click on it
            // falls through to the -2 check below and returns -2 instead of hitting again.
            CPUShipPos.b[x, y] = -2;
            lives41cpu--;
            // Counter below 1 means sunk. For example, ship41 takes four hits: 4 to 3 to 2 to 1 to
            // 0, and the fourth hit sets airstrike.
            if (lives41cpu < 1)
            {
                airstrike = true;
                killedEnemyShip = 41;
                // activate only switches the ship to layer 0 once airstrike is cleared, which
                // happens at landing, so the sunk ship appears with the impact and not at the
                // click.
                StartCoroutine(activate(ship41e));
            }
            return 1;
        }

        if (CPUShipPos.b[x, y] == 32)
        {
            CPUShipPos.b[x, y] = -2;

            lives32cpu--;
            if (lives32cpu < 1)
            {
                airstrike = true;
                killedEnemyShip = 32;
                StartCoroutine(activate(ship32e));
            }
            return 1;
        }

        if (CPUShipPos.b[x, y] == 31)
        {
            CPUShipPos.b[x, y] = -2;

            lives31cpu--;
            if (lives31cpu < 1)
            {
                airstrike = true;
                killedEnemyShip = 31;
                StartCoroutine(activate(ship31e));
            }
            return 1;
        }

        if (CPUShipPos.b[x, y] == 23)
        {
            CPUShipPos.b[x, y] = -2;

            lives23cpu--;
            if (lives23cpu < 1)
            {
                airstrike = true;
                killedEnemyShip = 23;
                StartCoroutine(activate(ship23e));
            }
            return 1;
        }

        if (CPUShipPos.b[x, y] == 22)
        {
            CPUShipPos.b[x, y] = -2;

            lives22cpu--;
            if (lives22cpu < 1)
            {
                airstrike = true;
                killedEnemyShip = 22;
                StartCoroutine(activate(ship22e));
            }
            return 1;
        }

        if (CPUShipPos.b[x, y] == 21)
        {
            CPUShipPos.b[x, y] = -2;

            lives21cpu--;
            if (lives21cpu < 1)
            {
                airstrike = true;
                killedEnemyShip = 21;
                StartCoroutine(activate(ship21e));
            }
            return 1;
        }

        if (CPUShipPos.b[x, y] == 14)
        {
            CPUShipPos.b[x, y] = -2;

            lives14cpu--;
            if (lives14cpu < 1)
            {
                airstrike = true;
                killedEnemyShip = 14;
                StartCoroutine(activate(ship14e));
            }
            return 1;
        }

        if (CPUShipPos.b[x, y] == 13)
        {
            CPUShipPos.b[x, y] = -2;

            lives13cpu--;
            if (lives13cpu < 1)
            {
                airstrike = true;
                killedEnemyShip = 13;
                StartCoroutine(activate(ship13e));
            }
            return 1;
        }

        if (CPUShipPos.b[x, y] == 12)
        {
            CPUShipPos.b[x, y] = -2;

            lives12cpu--;
            if (lives12cpu < 1)
            {
                airstrike = true;
                killedEnemyShip = 12;
                StartCoroutine(activate(ship12e));
            }
            return 1;
        }

        if (CPUShipPos.b[x, y] == 11)
        {
            CPUShipPos.b[x, y] = -2;

            lives11cpu--;
            if (lives11cpu < 1)
            {
                airstrike = true;
                killedEnemyShip = 11;
                StartCoroutine(activate(ship11e));
            }
            return 1;
        }

        //Если возвращенное значение равняется -2, значит пользователь случайно повторил один из своих выстрелов заново.
        if (CPUShipPos.b[x, y] == -2)
            return -2;

        // A miss on a fresh cell: it is marked -2 so a later click on it returns -2.
        CPUShipPos.b[x, y] = -2;

        return 0;
    }

    /// <summary>
    /// Player 2's click handler, the mirror of player1: it shoots at the first fleet through
    /// player2Shoot and uses the leftright (hit) and left (miss) camera modes.
    /// </summary>
    public void player2(int x, int y)
    {
        // Player 2's buttons carry a 10000 offset, so x = 5 and y = 3 finds "10305".
        string btn = (10000 + y * 100 + x).ToString();
        UISprite uiBtn = GameObject.Find(btn).GetComponent<UISprite>();

        player2Active(true);
        player1Active(false);
        int shoot = player2Shoot(x, y);

        if (shoot == 1)
        {
            playerHit = true;
            defBlocker.transform.localPosition = new Vector3(30f, -30f, 0f);
            uiBtn.spriteName = targ2;
            uiBtn.animation.Play("TargetRot");
            SoundPlay.instance.playHorn();
            StartCoroutine(camera3DAnimation("leftright", x, y));
        }
        else if (shoot == 0)
        {
            playerHit = false;
            defBlocker.transform.localPosition = new Vector3(30f, -30f, 0f);
            uiBtn.spriteName = targ2;
            uiBtn.animation.Play("TargetRot");
            SoundPlay.instance.playHorn();
            StartCoroutine(camera3DAnimation("left", x, y));
        }
        else if (shoot == -2)
        {
            SoundPlay.instance.playHorn();
        }
    }

    /// <summary>
    /// CPU turn, chasing along x before y. Each pass picks a cell from shotCnt, fires through
    /// player2Shoot and updates shotCnt and direction from the result. A repeated cell (-2) starts
    /// no animation and loops to pick again, so only a new cell ends the turn and hands control to
    /// camera3DAnimation.
    /// </summary>
    private IEnumerator AI()
    {
        int enemyKey;

        do
        {
            // Steps 1 to 3 aim 1, 2 or 3 cells to the right of the anchor. The guard keeps x
            // within 12, the grid's last column.
            if (shotCnt == 1)
            {
                if (shotx < 12)
                {
                    i = shotx + 1;
                }

                j = shoty;

                enemyKey = player2Shoot(i, j);
            }
            else if (shotCnt == 2)
            {
                if (shotx < 11)
                {
                    i = shotx + 2;
                }

                j = shoty;

                enemyKey = player2Shoot(i, j);
            }
            else if (shotCnt == 3)
            {
                if (shotx < 10)
                {
                    i = shotx + 3;
                }

                j = shoty;

                enemyKey = player2Shoot(i, j);
            }
            else if (shotCnt == 4)
            {
                // Steps 4 to 6 aim left of the anchor, with guards keeping x at 1 or more.
                if (shotx > 1)
                {
                    i = shotx - 1;
                }

                j = shoty;

                enemyKey = player2Shoot(i, j);
            }
            else if (shotCnt == 5)
            {
                if (shotx > 2)
                {
                    i = shotx - 2;
                }

                j = shoty;

                enemyKey = player2Shoot(i, j);
            }
            else if (shotCnt == 6)
            {
                if (shotx > 3)
                {
                    i = shotx - 3;
                }

                j = shoty;

                enemyKey = player2Shoot(i, j);
            }
            else if (shotCnt == 7)
            {
                // Steps 7 to 9 aim down the other axis, with j capped at 8 rows.
                i = shotx;

                if (shoty < 8)
                {
                    j = shoty + 1;
                }

                enemyKey = player2Shoot(i, j);
            }
            else if (shotCnt == 8)
            {
                i = shotx;

                if (shoty < 7)
                {
                    j = shoty + 2;
                }

                enemyKey = player2Shoot(i, j);
            }
            else if (shotCnt == 9)
            {
                i = shotx;

                if (shoty < 6)
                {
                    j = shoty + 3;
                }

                enemyKey = player2Shoot(i, j);
            }
            else if (shotCnt == 10)
            {
                // Steps 10 to 12 aim the opposite way on y, keeping j at 1 or more.
                i = shotx;

                if (shoty > 1)
                {
                    j = shoty - 1;
                }

                enemyKey = player2Shoot(i, j);
            }
            else if (shotCnt == 11)
            {
                i = shotx;

                if (shoty > 2)
                {
                    j = shoty - 2;
                }

                enemyKey = player2Shoot(i, j);
            }
            else if (shotCnt == 12)
            {
                i = shotx;

                if (shoty > 3)
                {
                    j = shoty - 3;
                }

                enemyKey = player2Shoot(i, j);
            }
            else
            {
                // Random cell: the int overload of UnityEngine.Random.Range excludes the upper
                // bound, so x is 1 to 12 and y is 1 to 8.
                i = UnityEngine.Random.Range(1, 13);
                j = UnityEngine.Random.Range(1, 9);

                enemyKey = player2Shoot(i, j);

                // Only a random shot moves the anchor; while the chase is on, every directed shot
                // is still measured from this cell.
                shotx = i;
                shoty = j;
            }

            // player2Shoot clears hit when a target sinks, so a sinking shot drops shotCnt back to
            // 0 and the direction to the first side, and the next turn fires at random.
            if (enemyKey == 1)
            {
                // A hit that does not sink advances to the next cell in the same line. For
                // example, an anchor at (6, 3) hit gives shotCnt 1, so the next turn fires at (7,
                // 3).
                shotCnt++;

                if (!hit)
                {
                    shotCnt = 0;
                    direction = 1;
                }
                
                StartCoroutine(camera3DAnimation("leftright", i, j));
            }
            else if (enemyKey == 0)
            {
                // A miss during a chase turns around. On the first axis it jumps to step 4, the
                // opposite side. Example: the anchor (6, 3) hits, (7, 3) hits, (8, 3) misses, so
                // shotCnt becomes 4 and the next shot is (5, 3). Later misses toggle between steps
                // 10 and 7.
                if (hit)
                {
                    if (direction == 1)
                    {
                        shotCnt = 4;
                        direction = 2;
                    }
                    else
                    {
                        if (shotCnt >= 10)
                        {
                            shotCnt = 7;
                        }
                        else
                        {
                            shotCnt = 10;
                        }
                    }
                }
                else
                {
                    // A miss with no live target keeps the AI random.
                    shotCnt = 0;
                    direction = 1;
                }

                StartCoroutine(camera3DAnimation("left", i, j));
            }
            else if (enemyKey == -2)
            {
                // A repeated cell is handled like a miss for the chase state, but the loop then
                // fires again in the same turn.
                if (hit)
                {
                    if (direction == 1)
                    {
                        shotCnt = 4;
                        direction = 2;
                    }
                    else
                    {
                        if (shotCnt == 10)
                        {
                            shotCnt = 7;
                        }
                        else
                        {
                            shotCnt = 10;
                        }
                    }
                }
                else
                {
                    shotCnt = 0;
                    direction = 1;
                }
            }

            // One physics step between retries, so a turn with several repeated cells still yields
            // between attempts.
            yield return new WaitForSeconds(Time.fixedDeltaTime);
        }
        while (enemyKey == -2);
    }

    /// <summary>
    /// Same state machine as AI with the axes swapped: steps 1 to 6 walk y from the anchor, and
    /// steps 7 to 12 walk x.
    /// </summary>
    private IEnumerator AI2()
    {
        int enemyKey;

        do
        {
            if (shotCnt == 1)
            {
                i = shotx;

                if (shoty < 8)
                {
                    j = shoty + 1;
                }

                enemyKey = player2Shoot(i, j);
            }
            else if (shotCnt == 2)
            {
                i = shotx;

                if (shoty < 7)
                {
                    j = shoty + 2;
                }

                enemyKey = player2Shoot(i, j);
            }
            else if (shotCnt == 3)
            {
                i = shotx;

                if (shoty < 6)
                {
                    j = shoty + 3;
                }

                enemyKey = player2Shoot(i, j);
            }
            else if (shotCnt == 4)
            {
                i = shotx;

                if (shoty > 1)
                {
                    j = shoty - 1;
                }

                enemyKey = player2Shoot(i, j);
            }
            else if (shotCnt == 5)
            {
                i = shotx;

                if (shoty > 2)
                {
                    j = shoty - 2;
                }

                enemyKey = player2Shoot(i, j);
            }
            else if (shotCnt == 6)
            {
                i = shotx;

                if (shoty > 3)
                {
                    j = shoty - 3;
                }

                enemyKey = player2Shoot(i, j);
            }
            else if (shotCnt == 7)
            {
                if (shotx < 12)
                {
                    i = shotx + 1;
                }

                j = shoty;

                enemyKey = player2Shoot(i, j);
            }
            else if (shotCnt == 8)
            {
                if (shotx < 11)
                {
                    i = shotx + 2;
                }

                j = shoty;

                enemyKey = player2Shoot(i, j);
            }
            else if (shotCnt == 9)
            {
                if (shotx < 10)
                {
                    i = shotx + 3;
                }

                j = shoty;

                enemyKey = player2Shoot(i, j);
            }
            else if (shotCnt == 10)
            {
                if (shotx > 1)
                {
                    i = shotx - 1;
                }

                j = shoty;

                enemyKey = player2Shoot(i, j);
            }
            else if (shotCnt == 11)
            {
                if (shotx > 2)
                {
                    i = shotx - 2;
                }

                j = shoty;

                enemyKey = player2Shoot(i, j);
            }
            else if (shotCnt == 12)
            {
                if (shotx > 3)
                {
                    i = shotx - 3;
                }

                j = shoty;

                enemyKey = player2Shoot(i, j);
            }
            else
            {
                i = UnityEngine.Random.Range(1, 13);
                j = UnityEngine.Random.Range(1, 9);

                enemyKey = player2Shoot(i, j);

                shotx = i;
                shoty = j;
            }

            // Result handling is the same as in AI: hits advance shotCnt, misses turn the chase,
            // and -2 retries within the same turn.
            if (enemyKey == 1)
            {
                shotCnt++;

                if (!hit)
                {
                    shotCnt = 0;
                    direction = 1;
                }
                
                StartCoroutine(camera3DAnimation("leftright", i, j));
            }
            else if (enemyKey == 0)
            {
                if (hit)
                {
                    if (direction == 1)
                    {
                        shotCnt = 4;
                        direction = 2;
                    }
                    else
                    {
                        if (shotCnt >= 10)
                        {
                            shotCnt = 7;
                        }
                        else
                        {
                            shotCnt = 10;
                        }
                    }
                }
                else
                {
                    shotCnt = 0;
                    direction = 1;
                }

                StartCoroutine(camera3DAnimation("left", i, j));
            }
            else if (enemyKey == -2)
            {
                if (hit)
                {
                    if (direction == 1)
                    {
                        shotCnt = 4;
                        direction = 2;
                    }
                    else
                    {
                        if (shotCnt == 10)
                        {
                            shotCnt = 7;
                        }
                        else
                        {
                            shotCnt = 10;
                        }
                    }
                }
                else
                {
                    shotCnt = 0;
                    direction = 1;
                }
            }

            yield return new WaitForSeconds(Time.fixedDeltaTime);
        }
        while (enemyKey == -2);
    }
    
    /// <summary>
    /// Resolves a shot on the first fleet, used by player 2 and by both AI variants. It returns 1
    /// for a hit, 0 for a miss on a fresh cell and -2 for a repeated cell, and it also drives the
    /// AI's hit, shotCnt and aiMode state.
    /// </summary>
    private int player2Shoot(int x, int y)
    {
        // Cell code 4 belongs to ship41; the other codes equal the ship id (32, 31, 23 and so on).
        if (RandomClick.b[x, y] == 4)
        {
            RandomClick.b[x, y] = -2;

            lives41--;

            // Tells the AI that a ship is damaged, so the next turn follows the chase steps.
            hit = true;

            // On sinking, the chase is reset and the next AI variant is rolled before the return,
            // so the following turn starts random with a possibly different axis order.
            if (lives41 < 1)
            {
                aiMode = UnityEngine.Random.Range(1, 3);
                airstrike = true;
                shotCnt = 0;
                hit = false;
                StartCoroutine(activate(ship41));

                killedPlayerShip = 41;

                // The loop counters are locals that hide the static i and j, so the AI's current
                // cell is kept. Every cell flagged -1 in RandomClick.pos41 becomes -2, so the AI
                // treats those neighbours as already shot.
                for (int i = 1; i < 13; i++)
                {
                    for (int j = 1; j < 9; j++)
                    {
                        if (RandomClick.pos41[i, j] == -1)
                        {
                            RandomClick.b[i, j] = -2;
                        }
                    }
                }
            }
            return 1;
        }

        if (RandomClick.b[x, y] == 32)
        {
            RandomClick.b[x, y] = -2;

            lives32--;

            hit = true;

            if (lives32 < 1)
            {
                aiMode = UnityEngine.Random.Range(1, 3);
                airstrike = true;
                shotCnt = 0;
                hit = false;
                StartCoroutine(activate(ship32));

                killedPlayerShip = 32;

                for (int i = 1; i < 13; i++)
                {
                    for (int j = 1; j < 9; j++)
                    {
                        if (RandomClick.pos32[i, j] == -1)
                        {
                            RandomClick.b[i, j] = -2;
                        }
                    }
                }
            }
            return 1;
        }

        if (RandomClick.b[x, y] == 31)
        {
            RandomClick.b[x, y] = -2;

            lives31--;

            hit = true;

            if (lives31 < 1)
            {
                aiMode = UnityEngine.Random.Range(1, 3);
                airstrike = true;
                shotCnt = 0;
                hit = false;
                StartCoroutine(activate(ship31));

                killedPlayerShip = 31;

                for (int i = 1; i < 13; i++)
                {
                    for (int j = 1; j < 9; j++)
                    {
                        if (RandomClick.pos31[i, j] == -1)
                        {
                            RandomClick.b[i, j] = -2;
                        }
                    }
                }
            }
            return 1;
        }

        if (RandomClick.b[x, y] == 23)
        {
            RandomClick.b[x, y] = -2;

            lives23--;

            hit = true;

            if (lives23 < 1)
            {
                aiMode = UnityEngine.Random.Range(1, 3);
                airstrike = true;
                shotCnt = 0;
                hit = false;
                StartCoroutine(activate(ship23));

                killedPlayerShip = 23;

                for (int i = 1; i < 13; i++)
                {
                    for (int j = 1; j < 9; j++)
                    {
                        if (RandomClick.pos23[i, j] == -1)
                        {
                            RandomClick.b[i, j] = -2;
                        }
                    }
                }
            }
            return 1;
        }

        if (RandomClick.b[x, y] == 22)
        {
            RandomClick.b[x, y] = -2;

            lives22--;

            hit = true;

            if (lives22 < 1)
            {
                aiMode = UnityEngine.Random.Range(1, 3);
                shotCnt = 0;
                hit = false;
                airstrike = true;
                StartCoroutine(activate(ship22));

                killedPlayerShip = 22;

                for (int i = 1; i < 13; i++)
                {
                    for (int j = 1; j < 9; j++)
                    {
                        if (RandomClick.pos22[i, j] == -1)
                        {
                            RandomClick.b[i, j] = -2;
                        }
                    }
                }
            }
            return 1;
        }

        if (RandomClick.b[x, y] == 21)
        {
            RandomClick.b[x, y] = -2;

            lives21--;

            hit = true;

            if (lives21 < 1)
            {
                aiMode = UnityEngine.Random.Range(1, 3);
                shotCnt = 0;
                hit = false;
                airstrike = true;
                StartCoroutine(activate(ship21));

                killedPlayerShip = 21;

                for (int i = 1; i < 13; i++)
                {
                    for (int j = 1; j < 9; j++)
                    {
                        if (RandomClick.pos21[i, j] == -1)
                        {
                            RandomClick.b[i, j] = -2;
                        }
                    }
                }
            }
            return 1;
        }

        if (RandomClick.b[x, y] == 14)
        {
            RandomClick.b[x, y] = -2;

            lives14--;

            hit = true;

            if (lives14 < 1)
            {
                aiMode = UnityEngine.Random.Range(1, 3);
                airstrike = true;
                shotCnt = 0;
                hit = false;
                StartCoroutine(activate(ship14));

                killedPlayerShip = 14;

                for (int i = 1; i < 13; i++)
                {
                    for (int j = 1; j < 9; j++)
                    {
                        if (RandomClick.pos14[i, j] == -1)
                        {
                            RandomClick.b[i, j] = -2;
                        }
                    }
                }
            }
            return 1;
        }

        if (RandomClick.b[x, y] == 13)
        {
            RandomClick.b[x, y] = -2;

            lives13--;

            hit = true;

            if (lives13 < 1)
            {
                aiMode = UnityEngine.Random.Range(1, 3);
                airstrike = true;
                shotCnt = 0;
                hit = false;
                StartCoroutine(activate(ship13));

                killedPlayerShip = 13;

                for (int i = 1; i < 13; i++)
                {
                    for (int j = 1; j < 9; j++)
                    {
                        if (RandomClick.pos13[i, j] == -1)
                        {
                            RandomClick.b[i, j] = -2;
                        }
                    }
                }
            }
            return 1;
        }

        if (RandomClick.b[x, y] == 12)
        {
            RandomClick.b[x, y] = -2;

            lives12--;

            hit = true;

            if (lives12 < 1)
            {
                aiMode = UnityEngine.Random.Range(1, 3);
                airstrike = true;
                shotCnt = 0;
                hit = false;
                StartCoroutine(activate(ship12));

                killedPlayerShip = 12;

                for (int i = 1; i < 13; i++)
                {
                    for (int j = 1; j < 9; j++)
                    {
                        if (RandomClick.pos12[i, j] == -1)
                        {
                            RandomClick.b[i, j] = -2;
                        }
                    }
                }
            }
            return 1;
        }

        if (RandomClick.b[x, y] == 11)
        {
            RandomClick.b[x, y] = -2;

            lives11--;

            hit = true;

            if (lives11 < 1)
            {
                aiMode = UnityEngine.Random.Range(1, 3);
                airstrike = true;
                shotCnt = 0;
                hit = false;
                StartCoroutine(activate(ship11));

                killedPlayerShip = 11;

                for (int i = 1; i < 13; i++)
                {
                    for (int j = 1; j < 9; j++)
                    {
                        if (RandomClick.pos11[i, j] == -1)
                        {
                            RandomClick.b[i, j] = -2;
                        }
                    }
                }
            }
            return 1;
        }

        // A cell already marked -2 by a shot or by a sinking returns -2 with no change.
        if (RandomClick.b[x, y] == -2)
            return -2;

        // Fresh water: mark it so it is never chosen twice.
        RandomClick.b[x, y] = -2;

        return 0;
    }

    /// <summary>
    /// Player 1's hit flight: throw animation, arc to the 11000 grid cell, then resolve a sinking,
    /// play sounds and explosion frames, return the stone and check for a win. Started by
    /// camera3DAnimation in rightleft mode.
    /// </summary>
    IEnumerator fromPlayer1RocketFlightHit(int x, int y)
    {
        stHit = true;
        stone.GetComponent<SphereCollider>().enabled = true;

        //Barmen Animation - One Shoot
        barmen.SetBool("fight", true);

        // The throw animation runs 0.2 s before the stone leaves, and the fight bool is then
        // cleared so the animation can fire again next turn.
        yield return new WaitForSeconds(0.2f);

        barmen.SetBool("fight", false);

        stone.layer = 0;

        // The flight always starts at the thrower, wherever stoneMover left the stone.
        stone.transform.position = GameObject.Find("Barmen1").transform.position;

        // Player 1's targets are the 11000 grid: x = 5 and y = 3 gives "11305".
        GameObject target = GameObject.Find((11000 + y * 100 + x).ToString());

        explosion.transform.position = new Vector3(target.transform.position.x, target.transform.position.y, target.transform.position.z - 0.09f);

        // Uses squared distance. For example, a squared distance of 74 gives dist = 10 and a
        // flight time of 2.5 s.
        float dist = (stone.transform.position - target.transform.position).sqrMagnitude / 7.4f;
        float time = 1.5f + 0.1f * dist;

        // Stored for the next camera3DAnimation call; this flight's camera sweep has already
        // started before this line runs.
        cameraMoveTime = time;
        camAndStoneSetter(time, target, dist);

        float rotation = 45f;

        // Cancels the 135 to 225 degree swing camAndStoneSetter just started, so player 1's burn
        // root swings from 45 to -45 degrees instead.
        LeanTween.cancel(burnRoot);
        burnRoot.transform.localRotation = Quaternion.Euler(new Vector3(0, 0, rotation));
        LeanTween.rotateLocal(burnRoot, new Vector3(0, 0, -rotation), time);

        // The two waits add up to exactly the flight time, so the code below runs on landing.
        yield return new WaitForSeconds(time / 4);

        yield return new WaitForSeconds(3f * time / 4);

        // Stops any tween still running on the stone so stoneMover's move is not fought by the
        // flight tweens.
        LeanTween.cancel(stone);

        yield return new WaitForSeconds(0.005f);

        setChildrenLayer(stone.transform, 1);

        // The hit shows as a cross on both the target grid and player 1's clickable grid.
        GameObject.Find((11000 + y * 100 + x).ToString()).GetComponent<UISprite>().spriteName = cross;

        GameObject.Find((y * 100 + x).ToString()).GetComponent<UISprite>().spriteName = cross2;

        //Проверка на убийство корабля
        if (airstrike)
        {
            // airstrike was set by player1Shoot when the hit sank a ship. Clearing it here
            // releases the activate coroutine, and the counter and label drop by one.
            StartCoroutine(checkKilledShip("enemy", killedEnemyShip));
            airstrike = false;
            shipCountCPU--;
            enemyShipsCountLabel.text = shipCountCPU.ToString();
        }

        //Sound: exlosion
        int ran = UnityEngine.Random.Range(1, 4);

        //SOUND - Player hit the aim
        switch (ran)
        {
            case 1:
                SoundPlay.instance.playCrash();
                break;
            case 2:
                SoundPlay.instance.playCrash();
                VoicePlay.instance.playScream();
                break;
            case 3:
                SoundPlay.instance.playCrash();
                VoicePlay.instance.playWomanScream();
                break;
        }

        // bottle_mode was chosen by camAndStoneSetter for this throw; 2 and 3 enable the Fire or
        // the Acid child of the explosion.
        if (bottle_mode == 2)
        {
            explosion.transform.FindChild("Fire").FindChild("Fire").gameObject.SetActive(true);
        }
        if (bottle_mode == 3)
        {
            explosion.transform.FindChild("Fire").FindChild("Acid").gameObject.SetActive(true);
        }

        setPhraze(true);

        // Frames ex1 to ex6, each 0.1 s, so the explosion takes 0.6 s and then holds on ex6.
        for (int i = 1; i < 7; i++)
        {
            explosion.spriteName = "ex" + i.ToString();
            yield return new WaitForSeconds(0.1f);
        }

        explosion.spriteName = "ex6";

        // The hfp mode returns the stone to Barmen1, the same thrower, since a hit keeps the turn.
        stoneMover("hfp");

        // Pause before the win check lets the sinking and the stone's return start first.
        yield return new WaitForSeconds(1.5f);

        //Проверка на искючительный случай, когда игрок уничтожил последний вражеский корабль
        if (shipCountCPU < 1)
        {
            // Player 1 sank the last enemy ship: the result string and counters in PlayerPrefs
            // depend on the scene name, and gameOver(true) plays the left-to-right ending.
            switch (Application.loadedLevelName)
            {
                case "game_scene_stickman_cpu":
                    PlayerPrefs.SetString("result", "stickman_win_cpu");
                    PlayerPrefs.SetInt("games_count", PlayerPrefs.GetInt("games_count") + 1);
                    PlayerPrefs.SetInt("win_count_cpu", PlayerPrefs.GetInt("win_count_cpu") + 1);
                    gameOver(true);
                    FenriVo.EventManager.LevelWin(Application.loadedLevelName, "Player vs CPU");
                    break;
                case "game_scene_stickman_2players":
                    PlayerPrefs.SetString("result", "stickman_win_player1");
                    PlayerPrefs.SetInt("games_count", PlayerPrefs.GetInt("games_count") + 1);
                    gameOver(true);
                    FenriVo.EventManager.LevelWin(Application.loadedLevelName, "Player vs Player");
                    break;
            }
        }

        yield return null;
    }
    
    /// <summary>
    /// Player 1's miss flight: same throw and arc as the hit flight, but it lands a splash and
    /// leaves dots, with no sinking check.
    /// </summary>
    IEnumerator fromPlayer1RocketFlightOut(int x, int y)
    {
        stone.GetComponent<SphereCollider>().enabled = true;

        //Barmen Animation - One Shoot
        barmen.SetBool("fight", true);

        yield return new WaitForSeconds(0.2f);

        barmen.SetBool("fight", false);

        //Stone
        stone.layer = 0;

        stone.transform.position = GameObject.Find("Barmen1").transform.position;

        GameObject target = GameObject.Find((11000 + y * 100 + x).ToString());

        // The splash sits 0.19 above the target cell, whereas the explosion is offset on z.
        splash.transform.position = new Vector3(target.transform.position.x, target.transform.position.y + 0.19f, target.transform.position.z);

        float dist = (stone.transform.position - target.transform.position).sqrMagnitude / 7.4f;

        float time = 1.5f + 0.1f * dist;

        cameraMoveTime = time;
        camAndStoneSetter(time, target, dist);

        float rotation = 45f;
        
        LeanTween.cancel(burnRoot);
        burnRoot.transform.localRotation = Quaternion.Euler(new Vector3(0, 0, rotation));
        LeanTween.rotateLocal(burnRoot, new Vector3(0, 0, -rotation), time);

        // Single wait of the whole flight time; the effect matches the split wait in the hit
        // flight.
        yield return new WaitForSeconds(time);

        LeanTween.cancel(stone);

        yield return new WaitForSeconds(0.005f);

        setChildrenLayer(stone.transform, 1);

        // Misses Dot

        GameObject.Find((11000 + y * 100 + x).ToString()).GetComponent<UISprite>().spriteName = dot;
        // The miss shows as dots on both the target grid and player 1's clickable grid.
        GameObject.Find((y * 100 + x).ToString()).GetComponent<UISprite>().spriteName = dot2;

        //SOUND - Player missed
        SoundPlay.instance.playSplash();

        if (bottle_mode == 2)
        {
            splash.transform.FindChild("Fire").FindChild("Fire").gameObject.SetActive(true);
        }
        if (bottle_mode == 3)
        {
            splash.transform.FindChild("Fire").FindChild("Acid").gameObject.SetActive(true);
        }

        setPhraze(false);

        // Seven splash frames ex1 to ex7, 0.7 s in all.
        for (int i = 1; i < 8; i++)
        {
            splash.spriteName = "ex" + i.ToString();
            yield return new WaitForSeconds(0.1f);
        }

        // The ofp mode sends the stone to Barmen2, the other thrower, since a miss passes the
        // turn.
        stoneMover("ofp");

        yield return null;
    }
    
    /// <summary>
    /// Player 2's (or the CPU's) hit flight, thrown by Barmen2 at the 1000 grid over the first
    /// fleet. The clickable-grid cross, the sounds and the phrase apply only in two-player mode.
    /// </summary>
    IEnumerator fromPlayer2RocketFlightHit(int x, int y)
    {
        stHit = true;
        stone.GetComponent<SphereCollider>().enabled = true;

        //Barmen Animation - One Shoot
        barmen2.SetBool("fight", true);

        yield return new WaitForSeconds(0.2f);

        barmen2.SetBool("fight", false);

        stone.layer = 0;

        stone.transform.position = GameObject.Find("Barmen2").transform.position;

        // Player 2's targets are the 1000 grid: x = 5 and y = 3 gives "1305".
        GameObject target = GameObject.Find((1000 + y * 100 + x).ToString());

        explosion.transform.position = new Vector3(target.transform.position.x, target.transform.position.y, target.transform.position.z - 0.09f);

        float dist = (stone.transform.position - target.transform.position).sqrMagnitude / 7.4f;
        float time = 1.5f + 0.1f * dist;

        cameraMoveTime = time;
        camAndStoneSetter(time, target, dist);

        //Burn animation

        float rotation = 135f;

        burnRoot.transform.localRotation = Quaternion.Euler(new Vector3(0, 0, rotation));
        LeanTween.rotateLocal(burnRoot, new Vector3(0, 0, 90f + rotation), time);

        yield return new WaitForSeconds(time / 4);

        yield return new WaitForSeconds(3f * time / 4);

        LeanTween.cancel(stone);

        yield return new WaitForSeconds(0.005f);

        setChildrenLayer(stone.transform, 1);

        GameObject.Find((1000 + y * 100 + x).ToString()).GetComponent<UISprite>().spriteName = cross;

        // In CPU mode player 2 has no clickable grid to update.
        if (!cpu)
        {
            GameObject.Find((10000 + y * 100 + x).ToString()).GetComponent<UISprite>().spriteName = cross2;
        }


        //Проверка на убийство корабля
        if (airstrike)
        {
            // Resolves a first-fleet sinking flagged by player2Shoot: the ship goes down,
            // neighbour cells get dots and shipCount drops.
            StartCoroutine(checkKilledShip("player", killedPlayerShip));
            airstrike = false;
           
            shipCount--;
            playerShipsCountLabel.text = shipCount.ToString();
        }

        //Sound: exlosion
        if (!cpu)
        {
            int ran = UnityEngine.Random.Range(1, 4);

            //SOUND - Player hit the aim
            switch (ran)
            {
                case 1:
                    SoundPlay.instance.playCrash();
                    break;
                case 2:
                    SoundPlay.instance.playCrash();
                    VoicePlay.instance.playScream();
                    break;
                case 3:
                    SoundPlay.instance.playCrash();
                    VoicePlay.instance.playWomanScream();
                    break;
            }
        }

        if (bottle_mode == 2)
        {
            explosion.transform.FindChild("Fire").FindChild("Fire").gameObject.SetActive(true);
        }
        if (bottle_mode == 3)
        {
            explosion.transform.FindChild("Fire").FindChild("Acid").gameObject.SetActive(true);
        }

        if (!cpu)
        {
            setPhraze(true);
        }

        for (int i = 0; i < 7; i++)
        {
            explosion.spriteName = "ex" + i.ToString();
            yield return new WaitForSeconds(0.1f);
        }

        explosion.spriteName = "ex6";

        // The hfe mode returns the stone to Barmen2 so the same side throws again.
        stoneMover("hfe");

        // 1.5 s before the loss check, as in player 1's hit flight.
        yield return new WaitForSeconds(1.5f);

        //Проверка на искючительный случай, когда игрок уничтожил последний вражеский корабль
        if (shipCount < 1)
        {
            // The first fleet is gone: in CPU mode this records a loss, in two-player mode a
            // player 2 win, and gameOver(false) plays the right-to-left ending.
            switch (Application.loadedLevelName)
            {
                case "game_scene_stickman_cpu":
                    PlayerPrefs.SetString("result", "stickman_lose_cpu");
                    PlayerPrefs.SetInt("games_count", PlayerPrefs.GetInt("games_count") + 1);
                    PlayerPrefs.SetInt("lose_count_cpu", PlayerPrefs.GetInt("lose_count_cpu") + 1);
                    gameOver(false);
                    FenriVo.EventManager.LevelLose(Application.loadedLevelName, "Player vs CPU");
                    break;
                case "game_scene_stickman_2players":
                    PlayerPrefs.SetString("result", "stickman_win_player2");
                    PlayerPrefs.SetInt("games_count", PlayerPrefs.GetInt("games_count") + 1);
                    gameOver(false);
                    FenriVo.EventManager.LevelWin(Application.loadedLevelName, "Player vs Player");
                    break;
            }
        }
    
    }
    
    /// <summary>
    /// Player 2's miss flight. It has no burn-root swing of its own, so the one camAndStoneSetter
    /// starts is kept.
    /// </summary>
    IEnumerator fromPlayer2RocketFlightOut(int x, int y)
    {
        stone.GetComponent<SphereCollider>().enabled = true;

        //Barmen Animation - One Shoot
        barmen2.SetBool("fight", true);

        yield return new WaitForSeconds(0.2f);

        barmen2.SetBool("fight", false);

        //Stone
        stone.layer = 0;

        stone.transform.position = GameObject.Find("Barmen2").transform.position;

        GameObject target = GameObject.Find((1000 + y * 100 + x).ToString());
        splash.transform.position = new Vector3(target.transform.position.x, target.transform.position.y + 0.19f, target.transform.position.z);

        float dist = (stone.transform.position - target.transform.position).sqrMagnitude / 7.4f;
        float time = 1.5f + 0.1f * dist;

        cameraMoveTime = time;
        camAndStoneSetter(time, target, dist);

        yield return new WaitForSeconds(time);

        LeanTween.cancel(stone);

        yield return new WaitForSeconds(0.005f);

        setChildrenLayer(stone.transform, 1);

        GameObject.Find((1000 + y * 100 + x).ToString()).GetComponent<UISprite>().spriteName = dot;

        if (!cpu)
        {
            GameObject.Find((10000 + y * 100 + x).ToString()).GetComponent<UISprite>().spriteName = dot2;
        }

        //SOUND - Player missed
        SoundPlay.instance.playSplash();

        if (bottle_mode == 2)
        {
            splash.transform.FindChild("Fire").FindChild("Fire").gameObject.SetActive(true);
        }
        if (bottle_mode == 3)
        {
            splash.transform.FindChild("Fire").FindChild("Acid").gameObject.SetActive(true);
        }

        if (!cpu)
        {
            setPhraze(false);
        }

        for (int i = 1; i < 8; i++)
        {
            splash.spriteName = "ex" + i.ToString();
            yield return new WaitForSeconds(0.1f);
        }
        
        // The ofe mode sends the stone to Barmen1 for the other side's turn.
        stoneMover("ofe");

        yield return null;
    }

    /// <summary>
    /// Method shows che game result
    /// </summary>
    /// <param name="playerWon">
    /// Param takes possibility value and shows the game result
    /// </param>
    public void gameOver(bool playerWon)
    {
        // Only starts the ending coroutine; it returns at once, before the fade runs.
        StartCoroutine(ending(playerWon));
    }

    /// <summary>
    /// Fades the component's own UISprite to black, repositions the 3D camera for the winner's
    /// ending animation, then fades back.
    /// </summary>
    IEnumerator ending(bool playerWon)
    {
        var back = GetComponent<UISprite>();

        // Alpha 0.033 * i for i = 1 to 30 reaches 0.99 after about 0.3 s.
        for (int i = 1; i < 31; i++)
        {
            back.color = new Color(0, 0, 0, 0.033f * i);
            yield return new WaitForSeconds(0.01f);
        }

        // CameraStart is disabled first so it cannot move the camera away from the reset below.
        camera3D.gameObject.GetComponent<CameraStart>().enabled = false;

        camera3D.transform.localPosition = Vector3.zero;
        camera3D.transform.localRotation = Quaternion.Euler(Vector3.zero);

        // The winner decides which ending clip the camera's parent plays.
        if (playerWon)
        {
            camera3D.transform.parent.GetComponent<Animation>().Play("CameraEndLeftRight");
        }
        else
        {
            camera3D.transform.parent.GetComponent<Animation>().Play("CameraEndRightLeft");
        }


        // Same steps in reverse down to alpha 0 at i = 0.
        for (int i = 30; i > -1; i--)
        {
            back.color = new Color(0, 0, 0, 0.033f * i);
            yield return new WaitForSeconds(0.01f);
        }

    }

    //Метод задает фразу при попадании/промахе
    private void setPhraze(bool hit)
    {
        // Random entry side from 1 to 4. The label enters from 2000 units away in 1 s, waits, and
        // 1.5 s after the start leaves toward the opposite side. The parameter hit hides the
        // static field of the same name.
        int ran = UnityEngine.Random.Range(1, 5);
        float outPosX = 2000f;
        float outPosY = 2000f;
        float anim_time = 1f;
        float anim_delay = 1.5f;
        switch (ran)
        {
            case 1:
                phrazeLabel.transform.localPosition = new Vector3(0f, outPosY, 0f);
                // Case 1 example: y goes from 2000 to 0 over 1 s, then from 0 to -2000 starting at
                // 1.5 s.
                LeanTween.moveLocalY(phrazeLabel.gameObject, 0f, anim_time).setEase(LeanTweenType.easeInOutSine);
                LeanTween.moveLocalY(phrazeLabel.gameObject, -outPosY, anim_time).setEase(LeanTweenType.easeInOutSine).setDelay(anim_time * anim_delay);
                break;
            case 2:
                phrazeLabel.transform.localPosition = new Vector3(0f, -outPosY, 0f);
                LeanTween.moveLocalY(phrazeLabel.gameObject, 0f, anim_time).setEase(LeanTweenType.easeInOutSine);
                LeanTween.moveLocalY(phrazeLabel.gameObject, outPosY, anim_time).setEase(LeanTweenType.easeInOutSine).setDelay(anim_time * anim_delay);
                break;
            case 3:
                phrazeLabel.transform.localPosition = new Vector3(-outPosX, 0f, 0f);
                LeanTween.moveLocalX(phrazeLabel.gameObject, 0f, anim_time).setEase(LeanTweenType.easeInOutSine);
                LeanTween.moveLocalX(phrazeLabel.gameObject, outPosX, anim_time).setEase(LeanTweenType.easeInOutSine).setDelay(anim_time * anim_delay);
                break;
            case 4:
                phrazeLabel.transform.localPosition = new Vector3(outPosX, 0f, 0f);
                LeanTween.moveLocalX(phrazeLabel.gameObject, 0f, anim_time).setEase(LeanTweenType.easeInOutSine);
                LeanTween.moveLocalX(phrazeLabel.gameObject, -outPosX, anim_time).setEase(LeanTweenType.easeInOutSine).setDelay(anim_time * anim_delay);
                break;
        }
        // Green praise for hits and red taunts for misses; the index ranges 0 to 5 and 0 to 3
        // cover both arrays.
        if (hit)
        {
            phrazeLabel.text = goodPhrazes[UnityEngine.Random.Range(0, 6)];
            phrazeLabel.color = new Color(0.1f, 0.8f, 0.1f);
        }
        else
        {
            phrazeLabel.text = badPhrazes[UnityEngine.Random.Range(0, 4)];
            phrazeLabel.color = new Color(0.8f, 0.1f, 0.1f);
        }
    }

    /// <summary>
    /// Метод устанавливает для камере: время полета; цель; раастояние до цели
    /// </summary>
    private void camAndStoneSetter(float time, GameObject target, float dist)
    {
        // Chooses one of three projectile looks at random by putting one stone child on layer 0
        // and the other two on layer 1, with the matching flyby sound. bottle_mode records the
        // choice for the landing effects.
        switch (UnityEngine.Random.Range(1, 4))
        {
            case 1:
                setChildrenLayer(stone.transform.FindChild("Stone1"), 0);
                setChildrenLayer(stone.transform.FindChild("Stone2"), 1);
                setChildrenLayer(stone.transform.FindChild("Stone3"), 1);
                SoundPlay.instance.playFlyby("simple");
                bottle_mode = 1;
                break;
            case 2:
                setChildrenLayer(stone.transform.FindChild("Stone1"), 1);
                setChildrenLayer(stone.transform.FindChild("Stone2"), 0);
                setChildrenLayer(stone.transform.FindChild("Stone3"), 1);
                SoundPlay.instance.playFlyby("fire");
                bottle_mode = 2;
                break;
            case 3:
                setChildrenLayer(stone.transform.FindChild("Stone1"), 1);
                setChildrenLayer(stone.transform.FindChild("Stone2"), 1);
                setChildrenLayer(stone.transform.FindChild("Stone3"), 0);
                SoundPlay.instance.playFlyby("acid");
                bottle_mode = 3;
                break;
        }

        // Random spin of up to 720 degrees per axis over the flight.
        LeanTween.rotateLocal(stone, new Vector3(UnityEngine.Random.Range(0f, 720f), UnityEngine.Random.Range(0f, 720f), UnityEngine.Random.Range(0f, 720f)), time);

        // X and Z travel linearly over the whole flight, while Y rises and falls in two halves,
        // giving the arc.
        LeanTween.moveX(stone, target.transform.position.x, time);
        LeanTween.moveZ(stone, target.transform.position.z, time);

        // The peak rises with distance: shotHeight + 0.1 * dist, so dist = 10 gives a peak of 3.4.
        LeanTween.moveY(stone, shotHeight + 0.1f * dist, time / 2).setEase(LeanTweenType.easeOutSine);
        // The descent begins after the rise finishes, at time / 2, and lands at y = 0 as the x and
        // z tweens end.
        LeanTween.moveY(stone, 0f, time / 2).setEase(LeanTweenType.easeInQuad).setDelay(time / 2);

        // Scale grows to 900 by mid-flight and shrinks to 300 for the landing.
        LeanTween.scale(stone, new Vector3(900f, 900f, 900f), time / 2).setEase(LeanTweenType.easeOutSine);
        LeanTween.scale(stone, new Vector3(300f, 300f, 300f), time / 2).setEase(LeanTweenType.easeOutSine).setDelay(time / 2);

        // A miss pushes the camera to local z 600. A hit also pushes it on to 1200 once the flight
        // has landed, and stHit is consumed here.
        if (!stHit)
        {
            LeanTween.moveLocalZ(camera3D, 600f, time / 2).setEase(LeanTweenType.easeInSine);
        }
        else
        {
            LeanTween.moveLocalZ(camera3D, 600f, time / 2).setEase(LeanTweenType.easeInOutSine);
            LeanTween.moveLocalZ(camera3D, 1200f, time / 2).setEase(LeanTweenType.easeInOutSine).setDelay(time);
            stHit = false;
        }

        // Sets the burn-root swing to 135 to 225 degrees; player 1's flights cancel this and set
        // their own.
        float rotation = 135f;

        burnRoot.transform.localRotation = Quaternion.Euler(new Vector3(0, 0, rotation));
        LeanTween.rotateLocal(burnRoot, new Vector3(0, 0, 90f + rotation), time);
    }

    /// <summary>
    /// Sends the stone back to a thrower and clears stKill. After a hit, with stKill set, the
    /// return waits 3 s (5 s if airstrike is still set) so the stone stays at the impact while the
    /// effects play.
    /// </summary>
    private void stoneMover(string mode)
    {
        // The collider stays off until the next flight enables it.
        stone.GetComponent<SphereCollider>().enabled = false;

        switch (mode)
        {
            case "hfe":
                if (!stKill)
                {
                    LeanTween.move(stone, GameObject.Find("Barmen2").transform.position, 1f).setEase(LeanTweenType.easeInOutSine);
                }
                else
                {
                    if (airstrike)
                    {
                        LeanTween.move(stone, GameObject.Find("Barmen2").transform.position, 1f).setEase(LeanTweenType.easeInOutSine).setDelay(5f);
                    }
                    else
                    {
                        LeanTween.move(stone, GameObject.Find("Barmen2").transform.position, 1f).setEase(LeanTweenType.easeInOutSine).setDelay(3f);
                    }
                }
                break;
            case "hfp":
                if (!stKill)
                {
                    LeanTween.move(stone, GameObject.Find("Barmen1").transform.position, 1f).setEase(LeanTweenType.easeInOutSine);
                }
                else
                {
                    if (airstrike)
                    {
                        LeanTween.move(stone, GameObject.Find("Barmen1").transform.position, 1f).setEase(LeanTweenType.easeInOutSine).setDelay(5f);
                    }
                    else
                    {
                        LeanTween.move(stone, GameObject.Find("Barmen1").transform.position, 1f).setEase(LeanTweenType.easeInOutSine).setDelay(3f);
                    }
                }
                break;
            case "ofe":
                LeanTween.move(stone, GameObject.Find("Barmen1").transform.position, 1f).setEase(LeanTweenType.easeInOutSine);
                break;
            case "ofp":
                LeanTween.move(stone, GameObject.Find("Barmen2").transform.position, 1f).setEase(LeanTweenType.easeInOutSine);
                break;
        }

        stKill = false;
    }

    /// <summary>
    /// Runs one turn's camera sequence. It closes the 2D panel (skipped when the CPU throws), plays
    /// the catapult and voice, starts the flight coroutine, sweeps the 3D camera toward the target
    /// side (x 2000 for player 1, 0 for player 2), waits out the landing and effects, then opens
    /// the next turn.
    /// </summary>
    private IEnumerator camera3DAnimation(string mode, int x, int y)
    {
        float afterCharge = 0.5f;
        float beforeRocketFlight = 0.02f;

        // The flight coroutine started below stores its own time only after its 0.2 s throw wait,
        // so this turn's sweep and waits use the previous flight's time times 1.7.
        cameraMoveTime *= 1.7f;

        switch (mode)
        {
            //Стреляет игрок 2
            case "left":
                // In CPU mode the AI's turn skips the panel close, since the panel is already down
                // from player 1's miss.
                if (!cpu)
                {
                    yield return new WaitForSeconds(afterCharge);

                    StartCoroutine(camera2DAnimation("close", 1f));

                    yield return new WaitForSeconds(1f);
                }

                firePlayer2();
                VoicePlay.instance.playMorpheus();

                StartCoroutine(fromPlayer2RocketFlightOut(x, y));

                yield return new WaitForSeconds(beforeRocketFlight);

                LeanTween.moveLocalX(camera3D, 0f, cameraMoveTime).setEase(LeanTweenType.easeInOutSine);

                // The extra afterCharge keeps the panel closed a moment after the sweep ends.
                yield return new WaitForSeconds(cameraMoveTime + afterCharge);

                StartCoroutine(camera2DAnimation("open", 1f));

                break;

            //Попадание в корабль игрока - игрок стреляет
            case "rightleft":
                // Marks a hit turn so stoneMover holds the stone at the impact.
                stKill = true;

                yield return new WaitForSeconds(afterCharge);

                StartCoroutine(camera2DAnimation("close", 1f));

                yield return new WaitForSeconds(1f);

                // стреляет игрок 1. анимация попадания
                firePlayer1();
                VoicePlay.instance.playJesse();

                StartCoroutine(fromPlayer1RocketFlightHit(x, y));

                yield return new WaitForSeconds(beforeRocketFlight);

                LeanTween.moveLocalX(camera3D, 2000f, cameraMoveTime).setEase(LeanTweenType.easeInOutSine);

                // airstrike is still set here, since the landing clears it. Ship ids below 30 (11
                // to 23) add 4 s, while 31, 32 and 41 add 6 s for their longer sinking.
                if (airstrike)
                {
                    if (killedEnemyShip < 30)
                    {
                        yield return new WaitForSeconds(cameraMoveTime + afterCharge + 4f);
                    }
                    else
                    {
                        yield return new WaitForSeconds(cameraMoveTime + afterCharge + 6f);
                    }
                }
                else
                {
                    yield return new WaitForSeconds(cameraMoveTime + afterCharge);
                }

                StartCoroutine(camera2DAnimation("open", 1f));

                break;

            //Промах игрока 1 - затем ход игрока 2 или аи
            case "right":
                yield return new WaitForSeconds(afterCharge);

                StartCoroutine(camera2DAnimation("close", 1f));

                yield return new WaitForSeconds(1f);

                // стреляет игрок 1. анимация промаха
                firePlayer1();
                VoicePlay.instance.playJesse();

                StartCoroutine(fromPlayer1RocketFlightOut(x, y));

                yield return new WaitForSeconds(beforeRocketFlight);

                LeanTween.moveLocalX(camera3D, 2000f, cameraMoveTime).setEase(LeanTweenType.easeInOutSine);

                yield return new WaitForSeconds(cameraMoveTime + (afterCharge + 1.5f));

                // After player 1's miss, the CPU takes its turn if it still has ships; in
                // two-player mode the panel opens on player 2's controls.
                if (cpu)
                {
                    if (shipCount > 0)
                    {
                        if (aiMode == 1)
                        {
                            StartCoroutine(AI());
                        }
                        else
                        {
                            StartCoroutine(AI2());
                        }
                    }
                }
                else
                {
                    StartCoroutine(camera2DAnimation("open2", 1f)); 
                }

                break;

            //Стреляет игрок 2, попадание
            case "leftright":
                // CPU or player 2 hit: the same side shoots again below.
                stKill = true;

                if (!cpu)
                {
                    yield return new WaitForSeconds(afterCharge);

                    StartCoroutine(camera2DAnimation("close", 1f));

                    yield return new WaitForSeconds(1f);
                }

                // стреляет игрок 2. анимация попадания
                firePlayer2();
                VoicePlay.instance.playMorpheus();

                StartCoroutine(fromPlayer2RocketFlightHit(x, y));

                yield return new WaitForSeconds(beforeRocketFlight);

                LeanTween.moveLocalX(camera3D, 0f, cameraMoveTime).setEase(LeanTweenType.easeInOutSine);

                if (airstrike)
                {
                    if (killedPlayerShip < 30)
                    {
                        yield return new WaitForSeconds(cameraMoveTime + afterCharge + 4f);
                    }
                    else
                    {
                        yield return new WaitForSeconds(cameraMoveTime + afterCharge + 6f);
                    }
                }
                else
                {
                    // A hit that sinks nothing still adds 4 s, covering the stone's delayed
                    // return.
                    yield return new WaitForSeconds(cameraMoveTime + afterCharge + 4f);
                }

                // After an AI hit the AI fires again at once, which is how the CPU keeps its turn.
                if (cpu)
                {
                    if (shipCount > 0)
                    {
                        if (aiMode == 1)
                        {
                            StartCoroutine(AI());
                        }
                        else
                        {
                            StartCoroutine(AI2());
                        }
                    }
                }
                else
                {
                    StartCoroutine(camera2DAnimation("open2", 1f));
                }

                break;
        }

        yield return null;
    }

    /// <summary>
    /// Moves the 2D panel and swaps the per-player controls. Case open shows player 1's controls,
    /// open2 player 2's, and open3 only opens with a 3 s delay, as used by StartPanel. close lowers
    /// the panel.
    /// </summary>
    private IEnumerator camera2DAnimation(string mode, float time)
    {
        // The time argument is replaced, so every tween here runs for 0.7 s.
        time = 0.7f;

        switch (mode)
        {
            case "open":

                // After a hit playerHit is true and the layout stays as it is, so the same player
                // goes again; a miss switches to player 1's button and label.
                if (!cpu && !playerHit)
                {
                    GameObject.Find("YourMoveLabel").GetComponent<UILabel>().text = Words.player1_move;
                    GameObject.Find("PanelGridPlayer1").transform.localPosition = new Vector3(36.8f, 900f, 0f);
                    GameObject.Find("PanelGridPlayer2").transform.localPosition = new Vector3(36.8f, 900f, 0f);

                    GameObject.Find("Player1But").transform.localPosition = new Vector3(0f, -180f, 0f);
                    GameObject.Find("Player2But").transform.localPosition = new Vector3(0f, 900f, 0f);
                }
                defBlocker.transform.localPosition = new Vector3(30f, 630f, 0f);
                LeanTween.moveLocalY(camera2D, -190f, time).setEase(LeanTweenType.easeInOutSine);
                break;
            case "close":
                LeanTween.moveLocalY(camera2D, -820f, time).setEase(LeanTweenType.easeInOutSine);
                break;
            // The two-player turn switch to player 2, again only after a miss.
            case "open2":
                if (!playerHit)
                {
                    GameObject.Find("YourMoveLabel").GetComponent<UILabel>().text = Words.player2_move;
                    GameObject.Find("PanelGridPlayer1").transform.localPosition = new Vector3(36.8f, 900f, 0f);
                    GameObject.Find("PanelGridPlayer2").transform.localPosition = new Vector3(36.8f, 900f, 0f);

                    GameObject.Find("Player1But").transform.localPosition = new Vector3(0f, 900f, 0f);
                    GameObject.Find("Player2But").transform.localPosition = new Vector3(0f, -180f, 0f);
                }
                defBlocker.transform.localPosition = new Vector3(30f, 630f, 0f);
                LeanTween.moveLocalY(camera2D, -190f, time).setEase(LeanTweenType.easeInOutSine);
                break;
            case "open3":
                defBlocker.transform.localPosition = new Vector3(30f, 630f, 0f);
                LeanTween.moveLocalY(camera2D, -190f, time).setEase(LeanTweenType.easeInOutSine).setDelay(3f);
                break;
        }

        yield return null;
    }

    /// <summary>
    /// Player 1's throw animation comes from the biggest living ship in the order 41, 32, 31, 23 to
    /// 12; if all of those are sunk, catapult11 plays. For example, with lives41 at 0 and lives32
    /// at 2, catapult32 throws.
    /// </summary>
    private void firePlayer1()
    {
        if (lives41 > 0)
        {
            catapult41.animation.Play();
        }
        else if (lives32 > 0)
        {
            catapult32.animation.Play();
        }
        else if (lives31 > 0)
        {
            catapult31.animation.Play();
        }
        else if (lives23 > 0)
        {
            catapult23.animation.Play();
        }
        else if (lives22 > 0)
        {
            catapult22.animation.Play();
        }
        else if (lives21 > 0)
        {
            catapult21.animation.Play();
        }
        else if (lives14 > 0)
        {
            catapult14.animation.Play();
        }
        else if (lives13 > 0)
        {
            catapult13.animation.Play();
        }
        else if (lives12 > 0)
        {
            catapult12.animation.Play();
        }
        else
        {
            catapult11.animation.Play();
        }
    }

    /// <summary>
    /// Same choice for the second fleet using the cpu counters.
    /// </summary>
    private void firePlayer2()
    {
        if (lives41cpu > 0)
        {
            catapult41e.animation.Play();
        }
        else if (lives32cpu > 0)
        {
            catapult32e.animation.Play();
        }
        else if (lives31cpu > 0)
        {
            catapult31e.animation.Play();
        }
        else if (lives23cpu > 0)
        {
            catapult23e.animation.Play();
        }
        else if (lives22cpu > 0)
        {
            catapult22e.animation.Play();
        }
        else if (lives21cpu > 0)
        {
            catapult21e.animation.Play();
        }
        else if (lives14cpu > 0)
        {
            catapult14e.animation.Play();
        }
        else if (lives13cpu > 0)
        {
            catapult13e.animation.Play();
        }
        else if (lives12cpu > 0)
        {
            catapult12e.animation.Play();
        }
        else
        {
            catapult11e.animation.Play();
        }
    }

    /// <summary>
    /// Plays a ship's sinking, then after 3 s marks the cells around it as shot and paints dots.
    /// side "player" is the first fleet and "enemy" is the second; number is the ship id stored in
    /// killedPlayerShip or killedEnemyShip.
    /// </summary>
    private IEnumerator checkKilledShip(string side, int number)
    {
        switch (side)
        {
            case "player":
                switch (number)
                {
                    case 41:
                        // The three- and four-cell ships use the big sinking, which has an extra
                        // 0.5 s pause.
                        StartCoroutine(shipDown(ship41, "big"));
                        yield return new WaitForSeconds(3f);

                        // Every cell flagged -1 in the ship's RandomClick.pos array becomes -2 and
                        // shows a dot on the 1000 grid, and also on player 2's 10000 grid in
                        // two-player mode.
                        for (int x = 1; x < 13; x++)
                        {
                            for (int y = 1; y < 9; y++)
                            {
                                if (RandomClick.pos41[x, y] == -1)
                                {
                                    RandomClick.b[x, y] = -2;
                                    GameObject.Find((1000 + y * 100 + x).ToString()).GetComponent<UISprite>().spriteName = dot;

                                    if (!cpu)
                                    {
                                        GameObject.Find((10000 + y * 100 + x).ToString()).GetComponent<UISprite>().spriteName = dot2;
                                    }
                                }
                            }
                        }
                        break;
                    case 32:
                        StartCoroutine(shipDown(ship32, "big"));
                        yield return new WaitForSeconds(3f);

                        for (int x = 1; x < 13; x++)
                        {
                            for (int y = 1; y < 9; y++)
                            {
                                if (RandomClick.pos32[x, y] == -1)
                                {
                                    RandomClick.b[x, y] = -2;
                                    GameObject.Find((1000 + y * 100 + x).ToString()).GetComponent<UISprite>().spriteName = dot;

                                    if (!cpu)
                                    {
                                        GameObject.Find((10000 + y * 100 + x).ToString()).GetComponent<UISprite>().spriteName = dot2;
                                    }
                                }
                            }
                        }

                        break;
                    case 31:
                        StartCoroutine(shipDown(ship31, "big"));
                        yield return new WaitForSeconds(3f);

                        for (int x = 1; x < 13; x++)
                        {
                            for (int y = 1; y < 9; y++)
                            {
                                if (RandomClick.pos31[x, y] == -1)
                                {
                                    RandomClick.b[x, y] = -2;
                                    GameObject.Find((1000 + y * 100 + x).ToString()).GetComponent<UISprite>().spriteName = dot;

                                    if (!cpu)
                                    {
                                        GameObject.Find((10000 + y * 100 + x).ToString()).GetComponent<UISprite>().spriteName = dot2;
                                    }
                                }
                            }
                        }
                        break;
                    case 23:
                        StartCoroutine(shipDown(ship23, "small"));
                        yield return new WaitForSeconds(3f);

                        for (int x = 1; x < 13; x++)
                        {
                            for (int y = 1; y < 9; y++)
                            {
                                if (RandomClick.pos23[x, y] == -1)
                                {
                                    RandomClick.b[x, y] = -2;
                                    GameObject.Find((1000 + y * 100 + x).ToString()).GetComponent<UISprite>().spriteName = dot;

                                    if (!cpu)
                                    {
                                        GameObject.Find((10000 + y * 100 + x).ToString()).GetComponent<UISprite>().spriteName = dot2;
                                    }
                                }
                            }
                        }
                        break;
                    case 22:
                        StartCoroutine(shipDown(ship22, "small"));
                        yield return new WaitForSeconds(3f);

                        for (int x = 1; x < 13; x++)
                        {
                            for (int y = 1; y < 9; y++)
                            {
                                if (RandomClick.pos22[x, y] == -1)
                                {
                                    RandomClick.b[x, y] = -2;
                                    GameObject.Find((1000 + y * 100 + x).ToString()).GetComponent<UISprite>().spriteName = dot;

                                    if (!cpu)
                                    {
                                        GameObject.Find((10000 + y * 100 + x).ToString()).GetComponent<UISprite>().spriteName = dot2;
                                    }
                                }
                            }
                        }
                        break;
                    case 21:
                        StartCoroutine(shipDown(ship21, "small"));
                        yield return new WaitForSeconds(3f);

                        for (int x = 1; x < 13; x++)
                        {
                            for (int y = 1; y < 9; y++)
                            {
                                if (RandomClick.pos21[x, y] == -1)
                                {
                                    RandomClick.b[x, y] = -2;
                                    GameObject.Find((1000 + y * 100 + x).ToString()).GetComponent<UISprite>().spriteName = dot;

                                    if (!cpu)
                                    {
                                        GameObject.Find((10000 + y * 100 + x).ToString()).GetComponent<UISprite>().spriteName = dot2;
                                    }
                                }
                            }
                        }
                        break;
                    case 14:
                        StartCoroutine(shipDown(ship14, "small"));
                        yield return new WaitForSeconds(3f);

                        for (int x = 1; x < 13; x++)
                        {
                            for (int y = 1; y < 9; y++)
                            {
                                if (RandomClick.pos14[x, y] == -1)
                                {
                                    RandomClick.b[x, y] = -2;
                                    GameObject.Find((1000 + y * 100 + x).ToString()).GetComponent<UISprite>().spriteName = dot;

                                    if (!cpu)
                                    {
                                        GameObject.Find((10000 + y * 100 + x).ToString()).GetComponent<UISprite>().spriteName = dot2;
                                    }
                                }
                            }
                        }
                        break;
                    case 13:
                        StartCoroutine(shipDown(ship13, "small"));
                        yield return new WaitForSeconds(3f);

                        for (int x = 1; x < 13; x++)
                        {
                            for (int y = 1; y < 9; y++)
                            {
                                if (RandomClick.pos13[x, y] == -1)
                                {
                                    RandomClick.b[x, y] = -2;
                                    GameObject.Find((1000 + y * 100 + x).ToString()).GetComponent<UISprite>().spriteName = dot;

                                    if (!cpu)
                                    {
                                        GameObject.Find((10000 + y * 100 + x).ToString()).GetComponent<UISprite>().spriteName = dot2;
                                    }
                                }
                            }
                        }
                        break;
                    case 12:
                        StartCoroutine(shipDown(ship12, "small"));
                        yield return new WaitForSeconds(3f);

                        for (int x = 1; x < 13; x++)
                        {
                            for (int y = 1; y < 9; y++)
                            {
                                if (RandomClick.pos12[x, y] == -1)
                                {
                                    RandomClick.b[x, y] = -2;
                                    GameObject.Find((1000 + y * 100 + x).ToString()).GetComponent<UISprite>().spriteName = dot;

                                    if (!cpu)
                                    {
                                        GameObject.Find((10000 + y * 100 + x).ToString()).GetComponent<UISprite>().spriteName = dot2;
                                    }
                                }
                            }
                        }
                        break;
                    case 11:
                        StartCoroutine(shipDown(ship11, "small"));
                        yield return new WaitForSeconds(3f);

                        for (int x = 1; x < 13; x++)
                        {
                            for (int y = 1; y < 9; y++)
                            {
                                if (RandomClick.pos11[x, y] == -1)
                                {
                                    RandomClick.b[x, y] = -2;
                                    GameObject.Find((1000 + y * 100 + x).ToString()).GetComponent<UISprite>().spriteName = dot;

                                    if (!cpu)
                                    {
                                        GameObject.Find((10000 + y * 100 + x).ToString()).GetComponent<UISprite>().spriteName = dot2;
                                    }
                                }
                            }
                        }
                        break;
                }
                break;
            case "enemy":
                switch (number)
                {
                    case 41:
                        StartCoroutine(shipDown(ship41e, "big"));
                        yield return new WaitForSeconds(3f);

                        for (int x = 1; x < 13; x++)
                        {
                            for (int y = 1; y < 9; y++)
                            {
                                if (CPUShipPos.CPUpos41[x, y] == -1)
                                {
                                    CPUShipPos.b[x, y] = -2;
                                    // For the second fleet this is where neighbour cells first
                                    // become -2, since player1Shoot marks only the cell that was
                                    // hit; until then player 1 can still click them.
                                    GameObject.Find((11000 + y * 100 + x).ToString()).GetComponent<UISprite>().spriteName = dot;
                                    GameObject.Find((y * 100 + x).ToString()).GetComponent<UISprite>().spriteName = dot2;
                                }
                            }
                        }
                        break;
                    case 32:
                        StartCoroutine(shipDown(ship32e, "big"));
                        yield return new WaitForSeconds(3f);

                        for (int x = 1; x < 13; x++)
                        {
                            for (int y = 1; y < 9; y++)
                            {
                                if (CPUShipPos.CPUpos32[x, y] == -1)
                                {
                                    CPUShipPos.b[x, y] = -2;
                                    GameObject.Find((11000 + y * 100 + x).ToString()).GetComponent<UISprite>().spriteName = dot;
                                    GameObject.Find((y * 100 + x).ToString()).GetComponent<UISprite>().spriteName = dot2;
                                }
                            }
                        }
                        break;
                    case 31:
                        StartCoroutine(shipDown(ship31e, "big"));
                        yield return new WaitForSeconds(3f);

                        for (int x = 1; x < 13; x++)
                        {
                            for (int y = 1; y < 9; y++)
                            {
                                if (CPUShipPos.CPUpos31[x, y] == -1)
                                {
                                    CPUShipPos.b[x, y] = -2;
                                    GameObject.Find((11000 + y * 100 + x).ToString()).GetComponent<UISprite>().spriteName = dot;
                                    GameObject.Find((y * 100 + x).ToString()).GetComponent<UISprite>().spriteName = dot2;
                                }
                            }
                        }
                        break;
                    case 23:
                        StartCoroutine(shipDown(ship23e, "small"));
                        yield return new WaitForSeconds(3f);

                        for (int x = 1; x < 13; x++)
                        {
                            for (int y = 1; y < 9; y++)
                            {
                                if (CPUShipPos.CPUpos23[x, y] == -1)
                                {
                                    CPUShipPos.b[x, y] = -2;
                                    GameObject.Find((11000 + y * 100 + x).ToString()).GetComponent<UISprite>().spriteName = dot;
                                    GameObject.Find((y * 100 + x).ToString()).GetComponent<UISprite>().spriteName = dot2;
                                }
                            }
                        }
                        break;
                    case 22:
                        StartCoroutine(shipDown(ship22e, "small"));
                        yield return new WaitForSeconds(3f);

                        for (int x = 1; x < 13; x++)
                        {
                            for (int y = 1; y < 9; y++)
                            {
                                if (CPUShipPos.CPUpos22[x, y] == -1)
                                {
                                    CPUShipPos.b[x, y] = -2;
                                    GameObject.Find((11000 + y * 100 + x).ToString()).GetComponent<UISprite>().spriteName = dot;
                                    GameObject.Find((y * 100 + x).ToString()).GetComponent<UISprite>().spriteName = dot2;
                                }
                            }
                        }
                        break;
                    case 21:
                        StartCoroutine(shipDown(ship21e, "small"));
                        yield return new WaitForSeconds(3f);

                        for (int x = 1; x < 13; x++)
                        {
                            for (int y = 1; y < 9; y++)
                            {
                                if (CPUShipPos.CPUpos21[x, y] == -1)
                                {
                                    CPUShipPos.b[x, y] = -2;
                                    GameObject.Find((11000 + y * 100 + x).ToString()).GetComponent<UISprite>().spriteName = dot;
                                    GameObject.Find((y * 100 + x).ToString()).GetComponent<UISprite>().spriteName = dot2;
                                }
                            }
                        }
                        break;
                    case 14:
                        StartCoroutine(shipDown(ship14e, "small"));
                        yield return new WaitForSeconds(3f);

                        for (int x = 1; x < 13; x++)
                        {
                            for (int y = 1; y < 9; y++)
                            {
                                if (CPUShipPos.CPUpos14[x, y] == -1)
                                {
                                    CPUShipPos.b[x, y] = -2;
                                    GameObject.Find((11000 + y * 100 + x).ToString()).GetComponent<UISprite>().spriteName = dot;
                                    GameObject.Find((y * 100 + x).ToString()).GetComponent<UISprite>().spriteName = dot2;
                                }
                            }
                        }
                        break;
                    case 13:
                        StartCoroutine(shipDown(ship13e, "small"));
                        yield return new WaitForSeconds(3f);

                        for (int x = 1; x < 13; x++)
                        {
                            for (int y = 1; y < 9; y++)
                            {
                                if (CPUShipPos.CPUpos13[x, y] == -1)
                                {
                                    CPUShipPos.b[x, y] = -2;
                                    GameObject.Find((11000 + y * 100 + x).ToString()).GetComponent<UISprite>().spriteName = dot;
                                    GameObject.Find((y * 100 + x).ToString()).GetComponent<UISprite>().spriteName = dot2;
                                }
                            }
                        }
                        break;
                    case 12:
                        StartCoroutine(shipDown(ship12e, "small"));
                        yield return new WaitForSeconds(3f);

                        for (int x = 1; x < 13; x++)
                        {
                            for (int y = 1; y < 9; y++)
                            {
                                if (CPUShipPos.CPUpos12[x, y] == -1)
                                {
                                    CPUShipPos.b[x, y] = -2;
                                    GameObject.Find((11000 + y * 100 + x).ToString()).GetComponent<UISprite>().spriteName = dot;
                                    GameObject.Find((y * 100 + x).ToString()).GetComponent<UISprite>().spriteName = dot2;
                                }
                            }
                        }
                        break;
                    case 11:
                        StartCoroutine(shipDown(ship11e, "small"));
                        yield return new WaitForSeconds(3f);

                        for (int x = 1; x < 13; x++)
                        {
                            for (int y = 1; y < 9; y++)
                            {
                                if (CPUShipPos.CPUpos11[x, y] == -1)
                                {
                                    CPUShipPos.b[x, y] = -2;
                                    GameObject.Find((11000 + y * 100 + x).ToString()).GetComponent<UISprite>().spriteName = dot;
                                    GameObject.Find((y * 100 + x).ToString()).GetComponent<UISprite>().spriteName = dot2;
                                }
                            }
                        }
                        break;
                }
                break;
        }

        yield return null;
    }

    /// <summary>
    /// Switches the ship to layer 0 and triggers its death effects. big waits 0.5 s before them,
    /// and small starts them at once; the final waits only keep the coroutine alive.
    /// </summary>
    private IEnumerator shipDown(GameObject ship, string size)
    {
        switch (size)
        {
            case "big":
                setChildrenLayer(ship.transform, 0);
                yield return new WaitForSeconds(0.5f);
                activateAllDeaths(ship.transform);
                yield return new WaitForSeconds(2f);
                break;
            case "mid":
                setChildrenLayer(ship.transform, 0);
                yield return new WaitForSeconds(0.5f);
                activateAllDeaths(ship.transform);
                yield return new WaitForSeconds(0.5f);
                yield return new WaitForSeconds(2f);
                break;
            case "small":
                setChildrenLayer(ship.transform, 0);
                activateAllDeaths(ship.transform);
                yield return new WaitForSeconds(1f);
                yield return new WaitForSeconds(1.9f);
                break;
        }
    }

    /// <summary>
    /// Waits in 0.05 s steps until airstrike is cleared at landing, then moves the sunk ship to
    /// layer 0.
    /// </summary>
    private IEnumerator activate(GameObject ship)
    {
        while (airstrike)
        {
            yield return new WaitForSeconds(0.05f);
        }

        setChildrenLayer(ship.transform, 0);
    }

    /// <summary>
    /// Active puts every living first-fleet ship and all its children on layer 0, and inactive puts
    /// them on layer 1. Sunk ships are skipped, so they keep the layer that sinking gave them.
    /// </summary>
    private void player1Active(bool active)
    {
        int l;
        
        if (active)
        {
            l = 0;
        }
        else
        {
            l = 1;
        }

        if (lives41 > 0)
        {
            setChildrenLayer(ship41.transform, l);
        }

        if (lives32 > 0)
        {
            setChildrenLayer(ship32.transform, l);
        }

        if (lives31 > 0)
        {
            setChildrenLayer(ship31.transform, l);
        }

        if (lives23 > 0)
        {
            setChildrenLayer(ship23.transform, l);
        }

        if (lives22 > 0)
        {
            setChildrenLayer(ship22.transform, l);
        }

        if (lives21 > 0)
        {
            setChildrenLayer(ship21.transform, l);
        }

        if (lives14 > 0)
        {
            setChildrenLayer(ship14.transform, l);
        }

        if (lives13 > 0)
        {
            setChildrenLayer(ship13.transform, l);
        }

        if (lives12 > 0)
        {
            setChildrenLayer(ship12.transform, l);
        }

        if (lives11 > 0)
        {
            setChildrenLayer(ship11.transform, l);
        }
    }

    /// <summary>
    /// Same layer switch for the second fleet's living ships.
    /// </summary>
    private void player2Active(bool active)
    {
        int l;
        
        if (active)
        {
            l = 0;
        }
        else
        {
            l = 1;
        }

        if (lives41cpu > 0)
        {
            setChildrenLayer(ship41e.transform, l);
        }

        if (lives32cpu > 0)
        {
            setChildrenLayer(ship32e.transform, l);
        }

        if (lives31cpu > 0)
        {
            setChildrenLayer(ship31e.transform, l);
        }

        if (lives23cpu > 0)
        {
            setChildrenLayer(ship23e.transform, l);
        }

        if (lives22cpu > 0)
        {
            setChildrenLayer(ship22e.transform, l);
        }

        if (lives21cpu > 0)
        {
            setChildrenLayer(ship21e.transform, l);
        }

        if (lives14cpu > 0)
        {
            setChildrenLayer(ship14e.transform, l);
        }

        if (lives13cpu > 0)
        {
            setChildrenLayer(ship13e.transform, l);
        }

        if (lives12cpu > 0)
        {
            setChildrenLayer(ship12e.transform, l);
        }

        if (lives11cpu > 0)
        {
            setChildrenLayer(ship11e.transform, l);
        }
    }

    //Метод задает слой объекту parent и всем его дочерним
    private void setChildrenLayer(Transform parent, int layer)
    {
        // Recursive: the layer is set on parent first, then on each child in turn, so the whole
        // subtree matches.
        parent.gameObject.layer = layer;

        // Objects named Shadow are shown only on layer 0 and hidden on any other layer.
        if (parent.name == "Shadow")
        {
            if (layer == 0)
            {
                parent.gameObject.SetActive(true);
            }
            else
            {
                parent.gameObject.SetActive(false);
            }
        }

        foreach (Transform tr in parent)
        {
            setChildrenLayer(tr.transform, layer);
        }

    }

    /// <summary>
    /// Метод активирует анимацию смерти корабля
    /// </summary>
    private void activateAllDeaths(Transform parent)
    {
        // Starts the death effects by matching the object's name. The switch is run on the ship
        // and then recursively on every descendant, each of which is also set to layer 0, and
        // unmatched names do nothing.
        parent.gameObject.layer = 0;
        GameObject obj;
        // The first-fleet and second-fleet cases use the same child paths; they differ in that the
        // second fleet's multi-cell ships play the scream even in CPU mode.
        switch (parent.name)
        {
            //Ship 1 | Первые
            //Deads Animation
            case "ship11":
                obj = parent.transform.FindChild("St111").gameObject;
                obj.GetComponent<Animator>().SetBool("Death", true);

                if (!cpu)
                {
                    SoundPlay.instance.playSplash();
                    VoicePlay.instance.playScream();
                }
                break;
            case "ship12":
                obj = parent.transform.FindChild("pilon").FindChild("St121").gameObject;
                obj.GetComponent<Animator>().SetBool("Death", true);

                if (!cpu)
                {
                    SoundPlay.instance.playSplash();
                    VoicePlay.instance.playWomanScream();
                }
                break;
            case "ship13":
                obj = parent.transform.FindChild("St131").gameObject;
                obj.GetComponent<Animator>().SetBool("Death", true);

                if (!cpu)
                {
                    SoundPlay.instance.playSplash();
                    VoicePlay.instance.playScream();
                }
                break;
            case "ship14":
                obj = parent.transform.FindChild("St141").gameObject;
                obj.GetComponent<Animator>().SetBool("Death", true);

                if (!cpu)
                {
                    SoundPlay.instance.playSplash();
                    VoicePlay.instance.playScream();
                }
                break;

            ////Ship 2
            //Deads Animation
            case "ship21":
                obj = parent.transform.FindChild("root").FindChild("St211").gameObject;
                obj.GetComponent<Animator>().SetBool("Death", true);

                obj = parent.transform.FindChild("root").FindChild("table21").gameObject;
                // Table pieces become physical so they tumble, and are made kinematic again 3 s
                // later.
                this.wakeRigidbodies(obj);

                if (!cpu)
                {
                    VoicePlay.instance.playScream();
                }
                
                SoundPlay.instance.playCrash();
                break;
            case "ship22":
                obj = parent.transform.FindChild("root").FindChild("St221").gameObject;
                obj.GetComponent<Animator>().SetBool("Death", true);

                //Table wake
                obj = parent.transform.FindChild("root").FindChild("table22").gameObject;
                this.wakeRigidbodies(obj);

                if (!cpu)
                {
                    VoicePlay.instance.playScream();
                }

                SoundPlay.instance.playCrash();
                break;
            case "ship23":
                obj = parent.transform.FindChild("root").FindChild("St231").gameObject;
                obj.GetComponent<Animator>().SetBool("Death", true);

                //Table wake
                obj = parent.transform.FindChild("root").FindChild("table23").gameObject;
                this.wakeRigidbodies(obj);

                if (!cpu)
                {
                    VoicePlay.instance.playScream();
                }

                SoundPlay.instance.playCrash();
                break;

            ////Ship 3
            //Deads Animation
            case "ship31":
                obj = parent.transform.FindChild("root").FindChild("St311").gameObject;
                obj.GetComponent<Animator>().SetBool("Death", true);

                obj = parent.transform.FindChild("root").FindChild("St312").gameObject;
                obj.GetComponent<Animator>().SetBool("Death", true);

                obj = parent.transform.FindChild("root").FindChild("table31").gameObject;
                this.wakeRigidbodies(obj);

                if (!cpu)
                {
                    VoicePlay.instance.playScream();
                }

                SoundPlay.instance.playCrash();
                break;
            case "ship32":
                obj = parent.transform.FindChild("root").FindChild("St321").gameObject;
                obj.GetComponent<Animator>().SetBool("Death", true);

                obj = parent.transform.FindChild("root").FindChild("St322").gameObject;
                obj.GetComponent<Animator>().SetBool("Death", true);

                //Table wake
                obj = parent.transform.FindChild("root").FindChild("table32").gameObject;
                this.wakeRigidbodies(obj);

                if (!cpu)
                {
                    VoicePlay.instance.playScream();
                }

                SoundPlay.instance.playCrash();
                break;

            ////Ship 4
            //Deads Animation
            case "ship41":
                obj = parent.transform.FindChild("divan").FindChild("St411").gameObject;
                obj.GetComponent<Animator>().SetBool("Death", true);

                obj = parent.transform.FindChild("divan").FindChild("St412").gameObject;
                obj.GetComponent<Animator>().SetBool("Death", true);

                obj = parent.transform.FindChild("divan").FindChild("St413").gameObject;
                obj.GetComponent<Animator>().SetBool("Death", true);

                //Table wake
                obj = parent.transform.FindChild("table41").gameObject;
                this.wakeRigidbodies(obj);

                if (!cpu)
                {
                    VoicePlay.instance.playScream();
                }

                SoundPlay.instance.playCrash();
                break;


            ////Ship 1 | Вторые
            //Deads Animation
            case "ship11e":
                obj = parent.transform.FindChild("St111").gameObject;
                obj.GetComponent<Animator>().SetBool("Death", true);

                if (!cpu)
                {
                    SoundPlay.instance.playSplash();
                    VoicePlay.instance.playScream();
                }
                break;
            case "ship12e":
                obj = parent.transform.FindChild("pilon").FindChild("St121").gameObject;
                obj.GetComponent<Animator>().SetBool("Death", true);

                if (!cpu)
                {
                    SoundPlay.instance.playSplash();
                    VoicePlay.instance.playWomanScream();
                }
                break;
            case "ship13e":
                obj = parent.transform.FindChild("St131").gameObject;
                obj.GetComponent<Animator>().SetBool("Death", true);

                if (!cpu)
                {
                    SoundPlay.instance.playSplash();
                    VoicePlay.instance.playScream();
                }
                break;
            case "ship14e":
                obj = parent.transform.FindChild("St141").gameObject;
                obj.GetComponent<Animator>().SetBool("Death", true);

                if (!cpu)
                {
                    SoundPlay.instance.playSplash();
                    VoicePlay.instance.playScream();
                }
                break;

            ////Ship 2
            //Deads Animation
            case "ship21e":
                obj = parent.transform.FindChild("root").FindChild("St211").gameObject;
                obj.GetComponent<Animator>().SetBool("Death", true);

                obj = parent.transform.FindChild("root").FindChild("table21").gameObject;
                this.wakeRigidbodies(obj);

                VoicePlay.instance.playScream();
                SoundPlay.instance.playCrash();
                break;
            case "ship22e":
                obj = parent.transform.FindChild("root").FindChild("St221").gameObject;
                obj.GetComponent<Animator>().SetBool("Death", true);

                //Table wake
                obj = parent.transform.FindChild("root").FindChild("table22").gameObject;
                this.wakeRigidbodies(obj);

                VoicePlay.instance.playScream();
                SoundPlay.instance.playCrash();
                break;
            case "ship23e":
                obj = parent.transform.FindChild("root").FindChild("St231").gameObject;
                obj.GetComponent<Animator>().SetBool("Death", true);

                //Table wake
                obj = parent.transform.FindChild("root").FindChild("table23").gameObject;
                this.wakeRigidbodies(obj);

                VoicePlay.instance.playScream();
                SoundPlay.instance.playCrash();
                break;

            ////Ship 3
            //Deads Animation
            case "ship31e":
                obj = parent.transform.FindChild("root").FindChild("St311").gameObject;
                obj.GetComponent<Animator>().SetBool("Death", true);

                obj = parent.transform.FindChild("root").FindChild("St312").gameObject;
                obj.GetComponent<Animator>().SetBool("Death", true);

                obj = parent.transform.FindChild("root").FindChild("table31").gameObject;
                this.wakeRigidbodies(obj);

                VoicePlay.instance.playScream();
                SoundPlay.instance.playCrash();
                break;
            case "ship32e":
                obj = parent.transform.FindChild("root").FindChild("St321").gameObject;
                obj.GetComponent<Animator>().SetBool("Death", true);

                obj = parent.transform.FindChild("root").FindChild("St322").gameObject;
                obj.GetComponent<Animator>().SetBool("Death", true);

                //Table wake
                obj = parent.transform.FindChild("root").FindChild("table32").gameObject;
                this.wakeRigidbodies(obj);

                VoicePlay.instance.playScream();
                SoundPlay.instance.playCrash();
                break;

            ////Ship 4
            //Deads Animation
            case "ship41e":
                obj = parent.transform.FindChild("divan").FindChild("St411").gameObject;
                obj.GetComponent<Animator>().SetBool("Death", true);

                obj = parent.transform.FindChild("divan").FindChild("St412").gameObject;
                obj.GetComponent<Animator>().SetBool("Death", true);

                obj = parent.transform.FindChild("divan").FindChild("St413").gameObject;
                obj.GetComponent<Animator>().SetBool("Death", true);

                //Table wake
                obj = parent.transform.FindChild("table41").gameObject;
                this.wakeRigidbodies(obj);

                VoicePlay.instance.playScream();
                SoundPlay.instance.playCrash();
                break;
        }

        // Recursion reaches children whose names match no case, so each ship's effects run once,
        // from the ship's own name.
        foreach (Transform child in parent)
        {
            this.activateAllDeaths(child.transform);
        }
    }
    
    //Метод пробуждает Rigidbodies
    private void wakeRigidbodies(GameObject obj)
    {
        // GetComponentInChildren<Transform>() returns obj's own transform, and iterating a
        // Transform visits its direct children. So every direct child except Shadow must carry a
        // Rigidbody, which is made non-kinematic and woken.
        Rigidbody r;
        foreach (Transform tr in obj.GetComponentInChildren<Transform>())
        {
            if (tr.name != "Shadow")
            {
                r = tr.gameObject.GetComponent<Rigidbody>();
                r.isKinematic = false;
                r.WakeUp();
            }
        }

        //Убираем через 3 секунды
        StartCoroutine(deactivateRb(obj));
    }

    //Метод, убирающий физику через 3 секунды
    private IEnumerator deactivateRb(GameObject obj)
    {
        // After 3 s each piece turns kinematic again, freezing where physics left it.
        yield return new WaitForSeconds(3f);
        Rigidbody r;
        foreach (Transform tr in obj.GetComponentInChildren<Transform>())
        {
            if (tr.name != "Shadow")
            {
                r = tr.gameObject.GetComponent<Rigidbody>();
                r.isKinematic = true;
                r.WakeUp();
            }
        }

        yield return new WaitForSeconds(1f);
    }
}
