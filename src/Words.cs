/*
 * Holds every user-facing text of the game as public static string fields, which start out in
 * English and are overwritten in place for another language. SetLocalization takes a two-letter
 * code, records it in Localization and reassigns the fields for that language. A scene instance
 * reads the device language in Awake and maps it to such a code. The static SetWords then uses
 * that code if the caller's supported list contains it, or else the list's first entry, and hands
 * the result to SetLocalization. SetWords works through the instance that Awake stores, so Awake
 * must have run before SetWords is called.
 */
using UnityEngine;

/// <summary>
/// Only Awake, SetWords and the lookup helpers need an instance. All texts and SetLocalization are
/// static, so any code can read a text as Words.field without holding a reference. The instance
/// only keeps the device code that SetWords uses.
/// </summary>
public class Words : MonoBehaviour {
    
	/// <summary>
	/// Holds the code most recently passed to SetLocalization, whether or not a branch exists for
	/// it. After SetLocalization("TH") it reads "TH" while every text stays as it was. It reads
	/// "undefined" until the first call.
	/// </summary>
	public static string Localization = "undefined";
	/// <summary>
	/// The initializers here are the English texts. The EN branch assigns nothing, so these values
	/// are the English ones only while no other branch has run.
	/// </summary>
	public static string about = "'Battleship War' Rules";
	/// <summary>
	/// The adjacent literals joined with + form one constant string, and the "\n\n" puts a blank
	/// line before the closing line. Translations handle that break their own way: FR joins its
	/// closing sentence to the rules paragraph, and DE adds a further line break inside its closing
	/// line.
	/// </summary>
	public static string info = "Players shoot in turns."+
	                            " To make a move, tap a free cell of the adversary's field on a sliding panel."+
		" In case you hit the ship, you get an extra move, if not - it's your adversary's move now." +
		" The one, who takes down all the other player's ships, wins!" +
		"\n\nAhoy, captain!";

	public static string choose_game_mode = "Choose game mode";
	/// <summary>
	/// The "\n" splits the button text over two lines. DE, FR and RU keep a break, while ZH, IT,
	/// PT, ES, KO and JA put the text on one line.
	/// </summary>
	public static string vs_cpu = "Versus\nComputer";
	public static string vs_player = "Versus\nPlayer";
	
	/// <summary>
	/// Stats-screen captions. Each one ends in a colon in most languages, and RU and JA drop it, so
	/// any value shown after the caption must not rely on the colon being there.
	/// </summary>
	public static string gamer_stats = "Player's stats:";
	public static string total_games = "All-time games:";
	/// <summary>
	/// total_wins and total_looses start with the same English text as total_wins_vs_cpu and
	/// total_looses_vs_cpu. Every branch except RU keeps each pair identical. RU alone gives the
	/// plain totals a wording that leaves out the computer.
	/// </summary>
	public static string total_wins = "Win games versus computer:";
	public static string total_looses = "Lose games versus computer:";
	public static string total_wins_vs_cpu = "Win games versus computer:";
	public static string total_looses_vs_cpu = "Lose games versus computer:";
	
	/// <summary>
	/// Heading for the epoch choice whose three options are ancient, medieval and modern below.
	/// </summary>
	public static string select_age = "Choose epoch of battle";	
	/// <summary>
	/// The counts 2 and 5 appear only inside these strings, and nothing in this class counts or
	/// checks wins. Changing an unlock count in the text means editing the initializer and the nine
	/// branches that translate these fields.
	/// </summary>
	public static string win_2_to_open = "Win 2 battles versus computer, to open this mode";
	public static string win_5_to_open = "Win 5 battles versus computer, to open this mode";
	
	/// <summary>
	/// Each of the nine translating branches assigns all three epoch names, so a switch between any
	/// two of those languages never leaves one epoch in the old language.
	/// </summary>
	public static string ancient = "Antique";
	public static string medieval = "Middle Ages";
	public static string modern = "Modern";
	
	/// <summary>
	/// victory and defeat are single words or short exclamations. congratulations announces a newly
	/// opened mode.
	/// </summary>
	public static string victory = "You win";
	public static string defeat = "You lose";
	public static string congratulations = "Congratulations! A new game mode!";
	
	/// <summary>
	/// The bracketed six-digit hex codes are markup embedded in the text, not words. Every language
	/// keeps [FF0000] with player 1 and [0000FF] with player 2, and uses [000000] for the rest.
	/// Only the position of the tags moves to fit the word order: ES and RU, for example, put
	/// [000000] first.
	/// </summary>
	public static string wins_player1 = "[FF0000]Player 1 [000000]win!";
	public static string wins_player2 = "[0000FF]Player 2 [000000]win!";
	
	public static string exit = "Exit";
	public static string pause = "Pause";
	public static string music = "Music";
	public static string sounds = "Sound";
	/// <summary>
	/// Every branch assigns this same literal again, so the title stays in English whatever code is
	/// passed.
	/// </summary>
	public static string battleship_war = "Battleship War";
	/// <summary>
	/// The ships_ labels follow the same tag rule as wins_player1. In most translations the
	/// [000000] part comes before the player name.
	/// </summary>
	public static string ships_player1 = "[FF0000]Player 1 [000000]ships:";
	public static string ships_player2 = "[0000FF]Player 2 [000000]ships:";
	/// <summary>
	/// ships_your and ships_enemy are the untagged forms, next to the tagged per-player forms
	/// above.
	/// </summary>
	public static string ships_your = "Your ships";
	public static string ships_enemy = "Enemy ships";
	public static string your_move = "Your turn";
	public static string player1_move = "[FF0000]Player 1 [000000]turn";
	public static string player2_move = "[0000FF]Player 2 [000000]turn";
	/// <summary>
	/// arrange_ships has no player tag. The _player1 and _player2 forms carry the same tag pairing
	/// as the other per-player texts.
	/// </summary>
	public static string arrange_ships = "Locate your ships on board";
	public static string arrange_ships_player1 = "[FF0000]Player 1 [000000]locate your ships on board";
	public static string arrange_ships_player2 = "[0000FF]Player 2 [000000]locate your ships on board";
	public static string loading = "Loading...";
	
	/// <summary>
	/// enter_name is a prompt. The English keeps a trailing colon, which no translation has.
	/// </summary>
	public static string enter_name = "Enter your name:";

	/// <summary>
	/// player is a bare noun with no tag or number, unlike the tagged "Player 1" and "Player 2"
	/// texts above.
	/// </summary>
	public static string player = "Player";
	public static string connect = "Connect";
	public static string retry = "Retry";

	/// <summary>
	/// Connection status lines. connect_fail is the only one that names the internet connection in
	/// every language.
	/// </summary>
	public static string connecting = "Connecting...";
	public static string connect_suc = "Connected successfully";
	public static string connect_lost = "Connection lost";
	public static string connect_fail = "Connection failed, check your internet connection";

	/// <summary>
	/// online is the mode label. ZH, KO and JA translate it as a word for multiplayer, while DE,
	/// FR, IT, PT and ES keep "Online" unchanged.
	/// </summary>
	public static string online = "Online";
	public static string online_games = "Online games";
	public static string online_wins = "Online wins";

	/// <summary>
	/// Texts for the opponent's state during an online match.
	/// </summary>
	public static string wait_opponent = "Waiting for opponent";
	public static string opponent_lost_game = "Your opponent left the game";
	public static string opponent_loc_ships = "Your opponent is placing his ships";

	/// <summary>
	/// sync and starting are short state labels.
	/// </summary>
	public static string sync = "Synchronizing";
	public static string starting = "Starting game";

	/// <summary>
	/// cyvelia, vs and jesse are reassigned only in some branches. Other languages keep whatever
	/// value these fields had before.
	/// </summary>
	public static string cyvelia = "Cyvelia";
	/// <summary>
	/// RU writes all three of these fields, while KO and JA write only vs. RU also reassigns vs the
	/// same "VS" it starts with, which makes a difference only after a KO or JA call has changed
	/// it.
	/// </summary>
	public static string vs = "VS";
	public static string jesse = "Jesse Stinkman";

	/// <summary>
	/// Short exclamations. All nine translating branches assign every one of them. Some
	/// translations are free renderings; FR, PT and ES, for instance, map headshot to a general
	/// word of praise.
	/// </summary>
	public static string bingo = "Bingo!";
	public static string fight = "Fight!";
	public static string mazila = "Muff!";
	public static string missed = "Missed!";
	public static string great = "Great!";
	public static string sniper = "Sniper!";
	public static string tryapka = "Brace Up!";
	public static string keep_it_up = "Keep it up!";
	public static string hit_the_aim = "Hit the aim!";
	public static string oops = "Oops!";
	public static string headshot = "Headshot!";
	
	/// <summary>
	/// options is the last field that SetLocalization assigns in each branch.
	/// </summary>
	public static string options = "Options";
	
	/// <summary>
	/// Compares nLocalization with each code using exact, case-sensitive string equality, so "ru"
	/// or "Ru" matches no branch, and a null code falls through every branch. A matched branch
	/// overwrites fields in place, and any field it does not assign keeps its current value. The
	/// result therefore depends on earlier calls as well as on the code passed. Code that read a
	/// field before the call still holds the old string, because assignment only replaces the
	/// field's reference.
	/// </summary>
	public static void SetLocalization(string nLocalization) 
	{
		// This runs before any branch, so a code with no branch (TR, TH, "undefined", null or any
		// other text) is still stored here, while every text stays unchanged.
		Localization = nLocalization;		
		
		// The EN branch makes no assignment, so the fields keep whatever text they hold when it is
		// called. That is the initializers' English only if no other branch has run before.
		if (nLocalization == "EN")
		{
			//Handled as default			
		}
		else if (nLocalization == "ZH") {
			
			// ZH, DE, FR, IT, PT and ES each assign every text field except cyvelia, vs and jesse.
			// Each branch is a straight list of independent assignments, so the order of the lines
			// inside it has no effect.
			about = "“海战游戏的规则”：";			
			info = "玩家换射。为了做一出，点击某个敌手的盘格。" +
					"如果你命中了目标，你会再做一出。第一个销毁敌手所有船的玩家获得胜利。";
			
			choose_game_mode = "选择游戏模式";
			vs_cpu = "反对电脑";
			vs_player = "反对人";
			
			gamer_stats = "玩家统计：";
			total_games = "游戏总数：";
			total_wins = "赢得了电脑之战：";
			total_looses = "失去了争夺电脑：";
			total_wins_vs_cpu = "赢得了电脑之战：";
			total_looses_vs_cpu = "失去了争夺电脑：";
			
			select_age = "选择海战时代";			
			win_2_to_open = "为了打开该模式，你要两次打败虚拟玩家（电脑）。";
			win_5_to_open = "为了打开该模式，你要五次打败虚拟玩家（电脑）。";
			
			ancient = "古代";
			medieval = "中世纪";
			modern = "现代";
			
			victory = "胜利!";
			defeat = "失败";
			congratulations = "恭喜您！一種新的遊戲模式！";
			
			// The ZH player texts keep the tag pairing but put the verb after the name with no
			// space, as the language needs none.
			wins_player1 = "[FF0000]玩家1[000000]赢了";
			wins_player2 = "[0000FF]玩家2[000000]赢了";
			
			exit = "退出";
			pause = "暂停";
			music = "音乐";
			sounds = "声音";
			battleship_war = "Battleship War";
			// This puts [000000] at the front, so the word before the player label gets that tag.
			// This is the reverse of the English tag order for the same field.
			ships_player1 = "[000000]船舶[FF0000]玩家1";
			ships_player2 = "[000000]船舶[0000FF]玩家2";
			ships_your = "你的船";
			ships_enemy = "敌舰";
			your_move = "你的一行";
			player1_move = "[FF0000]玩家1[000000]出";
			player2_move = "[0000FF]玩家2[000000]出";
			arrange_ships = "安排你的船";
			arrange_ships_player1 = "[FF0000]玩家1，[000000]请安排你的船！";
			arrange_ships_player2 = "[0000FF]玩家2，[000000]请安排你的船！";
			loading = "加载中...";
			
			enter_name = "输入你的名字";
			
			player = "玩家";
			connect = "连接";
			retry = "再试一遍";
			
			connecting = "连接过程中……";
			connect_suc = "成功地连接";
			connect_lost = "无连接";
			connect_fail = "无法连接，请检查互联网连接";
			
			online = "多玩家模式";
			online_games = "线上游戏";
			online_wins = "在线胜利数量";
			
			wait_opponent = "等着对象";
			opponent_lost_game = "对象离开游戏了";
			opponent_loc_ships = "你的對手把他的船";
			
			sync = "同步";
			starting = "開始遊戲";
			
			bingo = "中了!";
			fight = "往前冲!";
			mazila = "失误！";
			missed = "没有射中!";
			great = "真棒！";
			sniper = "神枪手！";
			tryapka = "恢复镇定!";
			keep_it_up = "很好！";
			hit_the_aim = "正中目标！";
			oops = "哎哟！";
			headshot = "爆头！";
			
			options = "设置";
		}
		else if (nLocalization == "DE")
		{
			// DE follows the same pattern as ZH: every text field except cyvelia, vs and jesse.
			about = "Wie Seegefecht zu spielen:";
			info = "Die Spieler schießen der Reihe nach. Um einen Schuß zu machen, klicken Sie auf eine freie Zelle auf der Seite Ihres Opponenten, die sich auf dem Feld befindet, das top erscheint. Bei einem erfolgreichen Schuß kriegen Sie noch einen Schuß, bei dem Fehlschuß ist Ihr Opponent an der Reihe. Der erste Spieler, der alle feindlichen Schiffe senkt, gewinnt.\n\nEs ist die Zeit,\nzum Einsatz zu kommen!";
			
			choose_game_mode = "Wählen Sie den Spielmodus";
			vs_cpu = "Gegen\nComputer";
			vs_player = "Gegen\nSpieler";
			
			gamer_stats = "Statistik:";
			total_games = "Schlachtenzahl:";
			total_wins = "Sie haben folgende Zahl von Schlachten gewonnen:";
			total_looses = "Sie haben folgende Zahl von Schlachten verloren:";			
			total_wins_vs_cpu = "Sie haben folgende Zahl von Schlachten gewonnen:";
			total_looses_vs_cpu = "Sie haben folgende Zahl von Schlachten verloren:";
			
			select_age = "Wählen Sie die Epoche der Schlacht";			
			win_2_to_open = "Sie sollen den Computer zweimal gewinnen, um diesen Modus freizuschalten";
			win_5_to_open = "Sie sollen den Computer fünfmal gewinnen, um diesen Modus freizuschalten";			
			
			ancient = "Antike";
			medieval = "Mittelalter";
			modern = "Gegenwart";
			
			victory = "Sieg!";
			defeat = "Niederlage";
			congratulations = "Herzlichen Glückwunsch! Ein neuer Spielmodus!";
			
			wins_player1 = "[FF0000]Spieler 1 [000000]hat gewonnen";
			wins_player2 = "[0000FF]Spieler 2 [000000]hat gewonnen";
			
			exit = "Beenden";
			pause = "Pause";
			music = "Musik";
			sounds = "Laut";
			battleship_war = "Battleship War";			
			// The two spaces after Schiffe are part of the literal and are shown as written.
			ships_player1 = "[000000]Schiffe  [FF0000]Spielers 1";
			ships_player2 = "[000000]Schiffe  [0000FF]Spielers 2";
			ships_your = "Ihre Schiffe";
			ships_enemy = "Schiffe Ihres Opponenten";
			your_move = "Ihr Schuß";
			player1_move = "[000000]Schuß des [FF0000]Spielers 1";
			player2_move = "[000000]Schuß des [0000FF]Spielers 2";
			arrange_ships = "Schiffe placieren";
			arrange_ships_player1 = "[FF0000]Spieler 1[000000],  placieren Sie, bitte, Ihre Schiffe auf dem Spielfeld!";
			arrange_ships_player2 = "[0000FF]Spieler 2[000000],  placieren Sie, bitte, Ihre Schiffe auf dem Spielfeld!";			
			loading = "Verladung...";
			
			enter_name = "Geben Sie Ihren Namen ein";
			
			player = "Spieler";
			connect = "Verbinden";
			retry = "Erneut versuchen";
			
			connecting = "Verbinden...";
			connect_suc = "Erfolgreich verbunden";
			connect_lost = "Verbindung unterbrochen";
			connect_fail = "Verbindung fehlgeschlagen, überprüfen Sie Ihre Internetverbindung";
			
			online = "Online";
			online_games = "Online-Spiele";
			online_wins = "Gewinne online";
			
			wait_opponent = "Warten auf Gegner";
			opponent_lost_game = "Ihr Gegner hat das Spiel verlassen";
			opponent_loc_ships = "Ihr Gegner seine Schiffe platzieren";
			
			sync = "Synchronisieren";
			starting = "Ausgehend Spiel";
			
			bingo = "Bingo!";
			fight = "Kampf!";
			mazila = "Schmierer!";
			missed = "Weit gefehlt!";
			great = "Großartiger Wurf!";
			sniper = "Scharfschütze!";
			tryapka = "Nimm dich zusammen, Schmachter!";
			keep_it_up = "Recht so!";
			hit_the_aim = "Genau ins Ziel!";
			oops = "Ups!";
			headshot = "Kopfschuss!";
			
			options = "Einstellungen";
		}
		else if (nLocalization == "FR")
		{
			// FR follows the same pattern as ZH: every text field except cyvelia, vs and jesse.
			about = "Règles de la 'Bataille Navale': ";
			info = "Les joueurs tirent à tour de rôle. Pour jouer un coup, cliquez sur une case libre sur la grille de votre adversaire, celle qui se trouve d'en haut. Si vous tirez bien, vous avez le droit de tirer encore une fois, sinon, c'est le tour de l'autre joueur. Feu, capitaine!";
			
			choose_game_mode = "Choisissez le mode de jeu";
			vs_cpu = "Versus\nordi";
			vs_player = "Versus\njoueur";
			
			gamer_stats = "Statistique du joueur:";
			total_games = "Tous jeux:";
			total_wins = "Jeux contre ordi, gagnés:";
			total_looses = "Jeux contre ordi, perdus:";
			total_wins_vs_cpu = "Jeux contre ordi, gagnés:";
			total_looses_vs_cpu = "Jeux contre ordi, perdus:";
			
			select_age = "Choisissez l'époque de la bataille";			
			win_2_to_open = "Gagnez 2 jeux contre l'ordi pour débloquer ce mode";
			win_5_to_open = "Gagnez 5 jeux contre l'ordi pour débloquer ce mode.";
			
			ancient = "Antiquité";
			medieval = "Moyen Âge";
			modern = "Epoque contemporaine";
			
			victory = "Victoire!";
			defeat = "Défaite";
			congratulations = "Félicitations! Un nouveau mode de jeu!";
			
			wins_player1 = "[FF0000]Joueur 1[000000] a gagné";
			wins_player2 = "[0000FF]Joueur 2[000000] a gagné";
			
			exit = "Quitter";
			pause = "Pause";
			music = "Musique";
			sounds = "Son";
			battleship_war = "Battleship War";	
			ships_player1 = "[000000]Bateaux du [FF0000]joueur 1";
			ships_player2 = "[000000]Bateaux du [0000FF]joueur 2";
			ships_your = "Vos bateaux";
			ships_enemy = "Bateaux de l'adversaire";
			your_move = "Votre tour";
			player1_move = "[000000]Tour du [FF0000]joueur 1";
			player2_move = "[000000]Tour du [0000FF]joueur 2";
			arrange_ships = "Mettez les bateaux sur la grille";
			arrange_ships_player1 = "[FF0000]Joueur 1[000000], mettez vos bateaux sur la grille";
			arrange_ships_player2 = "[0000FF]Joueur 2[000000], mettez vos bateaux sur la grille";			
			loading = "Chargement...";
			
			enter_name = "Entrez votre nom";
			
			player = "Joueur";
			connect = "Connecter";
			retry = "Réessayez";

			connecting = "Connexion...";
			connect_suc = "Connexion établie avec succès";
			connect_lost = "La connexion a été perdue";
			connect_fail = "Connexion a échoué. Vérifiez votre connexion Internet";
			
			online = "Online";
			online_games = "Jeux en ligne";
			online_wins = "Victoires en ligne";
			
			wait_opponent = "L'attente de l'opposé";
			opponent_lost_game = "Votre oposant a quité le jeu";
			opponent_loc_ships = "Votre opposant met des navires";
			
			sync = "Synchronisation";
			starting = "Début du jeu";
			
			bingo = "Bingo!";
			fight = "Lutte!";
			mazila = "Mazette!";
			missed = "Coup manqué!";
			great = "Un jet parfait!";
			sniper = "Tireur d'élite!";
			tryapka = "Tu peux le faire mieux!";
			keep_it_up = "Continuez comme ça!";
			hit_the_aim = "Précisément sur la cible!";
			oops = "Oups!";
			headshot = "Excellent!";
			
			options = "Paramètres";
		}
		else if (nLocalization == "IT")
		{
			// IT follows the same pattern as ZH: every text field except cyvelia, vs and jesse.
			about = "Le regole del gioco “Battaglia Navale”: ";
			info = "i giocatori sparano secondo la volta. Per fare la mossa, clicca al posto libero del tavolo nemico nel panello dall'alto. Se lo sparo è buono, ti danno una mossa aggiuntiva, se sbagli il tiro, la tua mossa sarà la mossa del nemico. Il vincitore è la persona che prima riuscirai ad affondare tutte le navi nemiche.\nAl’attacco, capitano!";
			
			choose_game_mode = "Scegliere un modo di gioco";
			// Unlike the initializer, vs_cpu and vs_player here hold no "\n", so the label text
			// runs on one line.
			vs_cpu = "Contro il computer";
			vs_player = "Contro il giocatore";
			
			gamer_stats = "Statistica del giocatore:";
			total_games = "Giochi in commune:";
			total_wins = "Ha vinto le battaglie del computer:";
			total_looses = "Ha perso le battaglie del computer:";
			total_wins_vs_cpu = "Ha vinto le battaglie del computer:";
			total_looses_vs_cpu = "Ha perso le battaglie del computer:";
			
			select_age = "Scegli il periodo della battaglia navale!";			
			win_2_to_open = "Devi vincere 2 battaglie dal computer per aprire questo modo";
			win_5_to_open = "Devi vincere 5 battaglie dal computer per aprire questo modo";
			
			ancient = "Antichità";
			medieval = "Medioevo";
			modern = "Modernità";
			
			victory = "Vittoria!";
			defeat = "Sconfitta";
			congratulations = "Congratulazioni! Una nuova modalità di gioco!";
			
			wins_player1 = "[FF0000]Giocatore 1[000000] è vinto";
			wins_player2 = "[0000FF]Giocatore 2[000000] è vinto";
			
			exit = "Uscita";
			pause = "Pausa";
			music = "Musica";
			sounds = "Suono";
			battleship_war = "Battleship War";
			ships_player1 = "[000000]Navi del [FF0000]Giocatore 1";
			ships_player2 = "[000000]Navi del [0000FF]Giocatore 2";
			ships_your = "Le tue nave";
			ships_enemy = "Le nave del nemico";
			your_move = "La tua mossa";
			player1_move = "[000000]Mossa del [FF0000]giocatore 1";
			player2_move = "[000000]Mossa del [0000FF]giocatore 2";
			arrange_ships = "Mettere le nave sul tavolo";
			arrange_ships_player1 = "[FF0000]Giocatore 1[000000] metti le tue nave sul tavolo";
			arrange_ships_player2 = "[0000FF]Giocatore 2[000000] metti le tue nave sul tavolo";			
			loading = "Scaricando...";
			
			enter_name = "Inserisci il nome";
			
			player = "Giocatore";
			connect = "Contatta";
			retry = "Riprova";

			connecting = "Collegamento...";
			connect_suc = "Collegato con successo";
			connect_lost = "Connessione persa";
			
			connect_fail = "Connessione fallita, controllare la connessione a Internet";
			
			online = "Online";
			online_games = "Giochi on-line";
			online_wins = "Vittorie on-line";
			
			wait_opponent = "Aspettiamo l'opponente";
			opponent_lost_game = "Il tuo avversario ha lasciato il gioco";
			opponent_loc_ships = "Il tuo avversario sta mettendo le sue navi";
			
			sync = "Sincronizzazione";
			starting = "Inizio del gioco";
			
			bingo = "Bingo!";
			fight = "Al attacco!";
			mazila = "Fatto padella!";
			missed = "Acqua!";
			great = "Bel colpo!";
			sniper = "Sei un tiratore scelto!";
			tryapka = "Si può fare di meglio!";
			keep_it_up = "Cosi si fa!";
			hit_the_aim = "Centrato!";
			oops = "Oops!";
			headshot = "Bravo!";
			
			options = "Impostazioni";
		}
		else if (nLocalization == "PT")
		{
			// PT follows the same pattern as ZH: every text field except cyvelia, vs and jesse.
			about = "Regras do jogo “Guerra Entre Submarinos”:";
			info = "Após os navios terem sido posicionados o jogo continua numa série de turnos, em cada turno um jogador diz um quadrado na grelha do oponente, se houver um navio nesse quadrado, é colocada uma marca vermelha, senão houver é colocada uma marca branca.\nAtaque, capitão!";
			
			choose_game_mode = "Escolha um modo de jogo";
			vs_cpu = "Contra o computador";
			vs_player = "Contra o jogador";
			
			gamer_stats = "Estatísticas:";
			total_games = "Total de Jogos:";
			total_wins = "Batalhas vencidas contra o computador:";
			total_looses = "Batalhas perdidas contra o computador:";
			total_wins_vs_cpu = "Batalhas vencidas contra o computador:";
			total_looses_vs_cpu = "Batalhas perdidas contra o computador:";
			
			select_age = "Escolha a hora da batalha naval";			
			win_2_to_open = "Ganhar 2 batalhas contra o computador para ativar este modo";
			win_5_to_open = "Ganhe 5 batalhas contra o computador para ativar este modo";
			
			ancient = "Idade Velha";
			medieval = "Idade Média";
			modern = "Idade Moderna";
			
			victory = "Victoria!";
			defeat = "Derrota";
			congratulations = "Parabéns! Um novo modo de jogo!";
			
			wins_player1 = "[FF0000]Jogador 1[000000] ganhou!";
			wins_player2 = "[0000FF]Jogador 2[000000] ganhou!";
			
			exit = "Sair";
			pause = "Pausa";
			music = "Música";
			sounds = "Som";
			battleship_war = "Battleship War";
			ships_player1 = "[000000]Navios do [FF0000]Jogador 1";
			ships_player2 = "[000000]Navios do [0000FF]Jogador 2";
			ships_your = "Seus navios";
			ships_enemy = "Navios do oponente";
			your_move = "Sua vez";
			player1_move = "[000000]Turno o [FF0000]Jogador 1";
			player2_move = "[000000]Turno o [0000FF]Jogador 2";
			arrange_ships = "Coloque os navios na tabela";
			arrange_ships_player1 = "[FF0000]Jogador 1[000000], coloca os navios em cima da mesa";
			arrange_ships_player2 = "[0000FF]Jogador 2[000000], coloca os navios em cima da mesa";
			loading = "Carregando...";
			
			enter_name = "Digite seu Nome";
			
			player = "Jogador";
			connect = "Conectar";
			retry = "Repetir";
			
			connecting = "Conectando...";
			connect_suc = "Conectado com êxito";
			connect_lost = "Conexão perdida";
			connect_fail = "Não é possível conectar, verifique a conexão com a Internet";

			online = "Online";
			online_games = "Jogos online";
			online_wins = "Vitórias online";
			
			wait_opponent = "Esperando oponente";
			opponent_lost_game = "Seu oponente saiu do jogo";
			opponent_loc_ships = "Seu oponente está colocando os seus navios";
			
			sync = "Sincronização";
			starting = "Início do jogo";

			bingo = "Bingo!";
			fight = "Luta!";
			mazila = "Errou o alvo!";
			missed = "Longe!";
			great = "Um grande elenco!";
			sniper = "Sniper!";
			tryapka = "Você pode fazer melhor!";
			keep_it_up = "Vamos!";
			hit_the_aim = "Direito no alvo!";
			oops = "Oops!";
			headshot = "Excelente!";
			
			options = "Configurações";
		}
		else if (nLocalization == "ES")
		{
			// ES follows the same pattern as ZH: every text field except cyvelia, vs and jesse.
			about = "Reglas del juego 'Guerra De Acorazados':";
			info = "Los jugadores disparan por turno. Para realizar el turno, haz clic sobre la célula vacía del campo de tu oponente en el panel que aparece desde arriba.  En caso de impacto directo al buque, recibirás el turno adicional, En caso de tiro fallado, el oponente realizará su turno. Ganará él que consiga echar a pique todos los buques del oponente.\n\n¡A la batalla!";
			
			choose_game_mode = "Elige el modo de juego";
			vs_cpu = "Contra el ordenador";
			vs_player = "Contra el jugador";
			
			gamer_stats = "Estadística:";
			total_games = "Juegos en total:";
			total_wins = "Batallas ganadas contra el ordenador:";
			total_looses = "Batallas perdidas contra el ordenador:";
			total_wins_vs_cpu = "Batallas ganadas contra el ordenador:";
			total_looses_vs_cpu = "Batallas perdidas contra el ordenador:";
			
			select_age = "Elige la época de la batalla naval";			
			win_2_to_open = "Gana 2 batallas contra el ordenador para activar este modo";
			win_5_to_open = "Gana 5 batallas contra el ordenador para activar este modo";
			
			ancient = "Edad Antigua";
			medieval = "Edad Media";
			modern = "Edad Moderna";
			
			victory = "Victoria!";
			defeat = "Derrota";
			congratulations = "¡Enhorabuena! Un nuevo modo de juego!";
			
			// ES puts [000000] first, so the verb comes before the tagged player label, the
			// reverse of the English wins_player1.
			wins_player1 = "[000000]Ganó el [FF0000]jugador 1";
			wins_player2 = "[000000]Ganó el [0000FF]jugador 2";
			
			exit = "Salir";
			pause = "Pausa";
			music = "Música";
			sounds = "Sonido";
			battleship_war = "Battleship War";
			ships_player1 = "[000000]Buques del [FF0000]Jugador 1";
			ships_player2 = "[000000]Buques del [0000FF]Jugador 2";
			ships_your = "Tus buques";
			ships_enemy = "Buques del oponente";
			your_move = "Tu turno";
			player1_move = "[000000]Turno del [FF0000]jugador 1";
			player2_move = "[000000]Turno del [0000FF]jugador 2";
			arrange_ships = "Coloca los buques en la tabla";
			arrange_ships_player1 = "[FF0000]Jugador 1[000000], coloca tus buques en la tabla";
			arrange_ships_player2 = "[0000FF]Jugador 2[000000], coloca tus buques en la tabla";
			loading = "Cargando...";
			
			enter_name = "Introduzca el nombre";
			
			player = "Jugador";
			connect = "Conectar";
			retry = "Reintentar";
			
			connecting = "Conectando...";
			connect_suc = "Conectado con éxito";
			connect_lost = "Conexión perdida";
			connect_fail = "No se puede conectar, verifica la conexión a Internet";
			
			online = "Online";
			online_games = "Juegos online";
			online_wins = "Victorias online";
			
			wait_opponent = "Esperando oponente";
			opponent_lost_game = "Tu oponente salió del juego";
			opponent_loc_ships = "Tu oponente está colocando sus buques";
			
			sync = "Sincronización";
			starting = "Inicio del juego";
			
			bingo = "¡Bingo!";
			fight = "¡Lucha!";
			mazila = "¡Perdiste la marca!";
			missed = "¡Lejos!";
			great = "¡Un gran elenco!";
			sniper = "¡Sniper!";
			tryapka = "¡Puedes hacer mejor!";
			keep_it_up = "¡Vamos!";
			hit_the_aim = "¡Justo en el blanco!";
			oops = "¡Ups!";
			headshot = "¡Excelente!";
			
			options = "Ajustes";
		}
		else if (nLocalization == "KO")
		{
			// KO assigns every text field that ZH does, plus vs. It leaves cyvelia and jesse as
			// they were.
			about = "전함 게임의 규칙입니다.";
			info = "플레이어는 순서대로 사격합니다. 행동하려면 왼쪽 창에서에 적의 전지 분야를 클릭하세요. 과녁을 맞히면 다시 한 번 행동을 할 수 있습니다. 표적에 빗나가면 상대가 행동해야 됩니다. 먼주 상댕의 선박을 침몰시킨플레이어가 승리할 것입니다.\n\n선장 파이팅!";
			
			choose_game_mode = "게임 모드 선택";
			vs_cpu = "컴퓨터에 반하여";
			vs_player = "플레이어에 반하여";
			
			gamer_stats = "플레이어 통계:";
			total_games = "총 게임:";
			total_wins = "컴퓨터에 반하여 승리한 전투:";
			total_looses = "컴퓨터에 반하여 실패한 전투:";
			total_wins_vs_cpu = "컴퓨터에 반하여 승리한 전투:";
			total_looses_vs_cpu = "컴퓨터에 반하여 실패한 전투:";
			
			select_age = "해전 시대 선택";
			win_2_to_open = "이 모드를 열려면 컴퓨터에 반하여 전투 2 개 승리하세요";
			win_5_to_open = "이 모드를 열려면 컴퓨터에 반하여 전투 5 개 승리하세요";
			
			ancient = "고대";
			medieval = "중세 시대";
			modern = "근대성";
			
			victory = "승리!";
			defeat = "실패";
			congratulations = "축하합니다!새로운 게임 모드!";
			
			wins_player1 = "[FF0000]플레이어 1 [000000]승리했습니다";
			wins_player2 = "[0000FF]플레이어 2 [000000]승리했습니다";
			
			exit = "종료";
			pause = "중지";
			music = "음악";
			sounds = "사운드";
			battleship_war = "Battleship War";			
			ships_player1 = "[000000]선박 [FF0000]플레이어 1";
			ships_player2 = "[000000]선박 [0000FF]플레이어 2";
			ships_your = "당신 선박";
			ships_enemy = "상대 선박";
			your_move = "당신의 행동";
			player1_move = "[FF0000]플레이어 1[000000]행동";
			player2_move = "[0000FF]플레이어 2[000000]행동";
			arrange_ships = "보드에 선박을 배치하세요";
			arrange_ships_player1 = "[FF0000]플레이어 1 [000000]보드에 선박을 배치하세요";
			arrange_ships_player2 = "[0000FF]플레이어 2 [000000]보드에 선박을 배치하세요";			
			loading = "로드 중입니다...";
			
			enter_name = "성함을 입력해 주세요";
			
			player = "플레이어";
			connect = "연결";
			retry = "재시도";
			
			connecting = "연결하고 있습니다...";
			connect_suc = "성공적으로 연결되었습니다.";
			connect_lost = "연결이 끊어졌습니다";
			connect_fail = "연결이 실패했는데 인터넷 연결을 확인해보십시오";

			online = "멀티플레이어";
			online_games = "온라인 게임";
			online_wins = "온라인 승리";
			
			wait_opponent = "상대를 기다리는 중";
			opponent_lost_game = "상대는 게임을 나갔습니다";
			opponent_loc_ships = "상대는 자신의 배를 배치하고 있습니다";
			
			sync = "동기 조정";
			starting = "게임 시작";

			// This is the only KO line outside the shared set. A later call to ZH, DE, FR, IT, PT
			// or ES keeps this Korean vs, because those branches never assign it.
			vs = "대";
			
			bingo = "빙고!";
			fight = "전투 시작!";
			mazila = "이류 선수!";
			missed = "못 했어!";
			great = "훌륭한 던지기!";
			sniper = "스나이퍼!";
			tryapka = "잘 받아들여라!";
			keep_it_up = "좋아!";
			hit_the_aim = "훌륭한 슛!";
			oops = "어뿔싸!";
			headshot = "머리 명중!";
			
			options = "설정";
		}
		else if (nLocalization == "JA")
		{
			
			// JA assigns every text field that ZH does, plus vs. It leaves cyvelia and jesse as
			// they were.
			about = "戦艦戦争の遊び方：";
			info = "プレーヤー たちは相手の船を倒すために、交互に撃つ。敵艦隊を倒すために、空の四角を選択して撮影する。船をヒットするなら、も一度撃つ可能性がある。その後で、他のプレーヤーの番がくる。全敵船を倒したプレーヤーは勝者になる。\n\n船長、頑張って！";

			choose_game_mode = "ゲームモードを選択する";
			vs_cpu = "コンピュータに対して";
			vs_player = "プレーヤーに対して";
			
			gamer_stats = "プレーヤーのスコア";
			total_games = "ゲームの回数";
			total_wins = "コンピュータに対して勝つの回数";
			total_looses = "コンピュータに対して負けるの回数";
			total_wins_vs_cpu = "コンピュータに対して勝つの回数";
			total_looses_vs_cpu = "コンピュータに対して負けるの回数";
			
			select_age = "戦艦の時代を選択する";			
			win_2_to_open = "コンピュータに対して勝つの回数は二つになると、このゲームモードをロック解除することができます。";
			win_5_to_open = "コンピュータに対して勝つの回数は五つになると、このゲームモードをロック解除することができます。";
			
			ancient = "古代";
			medieval = "中世";
			modern = "現代";
			
			victory = "勝つ!";
			defeat = "負ける";
			congratulations = "おめでとう！新しいゲームモード！";
			
			wins_player1 = "[FF0000]プレーヤー 1 [000000]は勝つ";
			wins_player2 = "[0000FF]プレーヤー 2 [000000]は勝つ";
			
			exit = "終了";
			pause = "一時停止";
			music = "音楽";
			sounds = "サウンド";
			battleship_war = "Battleship War";
			ships_player1 = "[000000]船の[FF0000]プレイヤー1";
			ships_player2 = "[000000]船の[0000FF]プレイヤー2";
			ships_your = "あなたの艦隊";
			ships_enemy = "相手の艦隊";
			your_move = "あなたの番がくる";
			player1_move = "[FF0000]プレーヤー 1[000000]の番がくる";
			player2_move = "[0000FF]プレーヤー 2[000000]の番がくる";
			arrange_ships = "盤に船を配列してください";
			arrange_ships_player1 = "[FF0000]プレーヤー 1[000000]さん、盤に船を配列してください";
			arrange_ships_player2 = "[0000FF]プレーヤー 2[000000]さん、盤に船を配列してください";
			loading = "ローディング…";
			
			enter_name = "お名前を入力してください";
			
			player = "プレイヤー";
			connect = "接続する";
			retry = "繰り返す";
			
			connecting = "接続中...";
			connect_suc = "接続に成功しました";
			connect_lost = "接続が失われました";
			connect_fail = "接続に失敗しました。インターネットの接続を確認してください。";
			
			online = "マルチプレイ";
			online_games = "オンラインのゲーム";
			online_wins = "オンラインの勝利";
			
			wait_opponent = "ライバルの期待";
			opponent_lost_game = "ライバルはゲームを出ました";
			opponent_loc_ships = "ライバルは船を並べている";

			sync = "同期する";
			starting = "ゲームスタート";
			
			// As in KO, this assigns vs without touching cyvelia or jesse.
			vs = "対";

			bingo = "ビンゴ！";
			fight = "ファイト！";

			mazila = "どじ！";
			missed = "ミス！";
			great = "素晴らしい！";
			sniper = "スナイパー!";
			tryapka = "おい、頑張ってやろう！";
			keep_it_up = "いいね！";
			hit_the_aim = "正確！";
			oops = "おぉー!";
			headshot = "ヘッドショット！";

			options = "設定";
		}
		else if (nLocalization == "RU")
		{
			// RU is the only branch that assigns every field in the class apart from Localization,
			// which was already set before the branches.
			about = "Об игре 'Морской бой'";
			info = "Правила игры:\n\nИгроки стреляют по очереди. Чтобы совершить ход, кликните по свободной ячейке поля противника на выезжающей сверху панели. При удачном попадании в корабль даётся дополнительный ход, при промахе ход переходит к сопернику. Выигрывает тот, кто первым потопит все корабли противника.\n\nВ бой, капитан!";
			
			choose_game_mode = "Выберите режим игры";
			vs_cpu = "Против\nКомпьютера";
			vs_player = "Против\nИгрока";
			
			gamer_stats = "Статистика игры";
			total_games = "Всего игр сыграно";
			total_wins = "Всего побед";
			total_looses = "Всего поражений";
			// This is the only branch in which the plain totals and the _vs_cpu totals differ, so
			// RU shows distinct captions where the other languages repeat one.
			total_wins_vs_cpu = "Всего побед над компьютером";
			total_looses_vs_cpu = "Всего поражений от компьютера";
			
			select_age = "Выберите эпоху сражения";			
			win_2_to_open = "Одержите 2 победы над компьютером, чтобы открыть этот режим";
			win_5_to_open = "Одержите 5 побед над компьютером, чтобы открыть этот режим";
			
			ancient = "Античность";
			medieval = "Средневековье";
			modern = "Современность";
			
			victory = "Победа!";
			defeat = "Поражение";
			congratulations = "Поздравляем! Открыт новый режим игры!";

			wins_player1 = "[000000]Победил [FF0000]игрок 1";
			wins_player2 = "[000000]Победил [0000FF]игрок 2";
			
			exit = "Выход";
			pause = "Пауза";
			music = "Музыка";
			sounds = "Звуки";
			battleship_war = "Battleship War";
			ships_player1 = "[000000]Корабли [FF0000]игрока 1";
			ships_player2 = "[000000]Корабли [0000FF]игрока 2";
			ships_your = "Ваши корабли";
			ships_enemy = "Корабли противника";
			your_move = "Ваш ход";
			player1_move = "[000000]Ход [FF0000]игрока 1";
			player2_move = "[000000]Ход [0000FF]игрока 2";
			arrange_ships = "Расставьте ваши корабли на доске";
			arrange_ships_player1 = "[FF0000]Игрок 1[000000], расставьте ваши корабли на доске";
			arrange_ships_player2 = "[0000FF]Игрок 2[000000], расставьте ваши корабли на доске";
			loading = "Загрузка...";
			
			enter_name = "Введите Ваше имя";
			
			player = "Игрок";
			connect = "Подключиться";
			retry = "Повторить";
			
			connecting = "Подключение...";
			connect_suc = "Успешно подключено";
			connect_lost = "Соединение потеряно";
			connect_fail = "Не удалось подключиться, проверьте соединение с Интернетом";
			
			online = "Онлайн";
			online_games = "Игр онлайн";
			online_wins = "Побед онлайн";
			
			wait_opponent = "Ожидание противника";
			opponent_lost_game = "Противник покинул игру";
			opponent_loc_ships = "Противник расставляет корабли";
			
			sync = "Синхронизация";
			starting = "Старт игры";
			
			// Only RU assigns cyvelia and jesse. After an RU call, any later call to another code
			// leaves these Russian values in place, because no other branch writes them.
			cyvelia = "Стикеус";
			vs = "VS";
			jesse = "Джесси Стинкман";
			
			bingo = "Бинго!";
			fight = "В бой!";
			mazila = "Мазила!";
			missed = "Мимо!";
			great = "Отличный бросок!";
			sniper = "Снайпер!";
			tryapka = "Соберись, тряпка!";
			keep_it_up = "Так держать!";
			hit_the_aim = "Точно в цель!";
			oops = "Упс!";
			headshot = "Хэдшот!";
			
			options = "Настройки";
		}
		else if (nLocalization == "PL")
		{
		}
	}
	
	/// <summary>
	/// The instance through which the static SetWords reaches the device code. It is null until
	/// some instance's Awake runs. If several instances wake, the last one to run Awake leaves its
	/// reference here.
	/// </summary>
	private static Words single;
	
	/// <summary>
	/// The device language is read once in Awake. deviceLocalization is the two-letter code derived
	/// from it, or "undefined" for a language without a mapping.
	/// </summary>
	SystemLanguage deviceLanguage;
	string deviceLocalization = "undefined";

	/// <summary>
	/// Unity calls Awake when the object is loaded, before Start. This sets up single and
	/// deviceLocalization, which SetWords and _SetWords both depend on.
	/// </summary>
	void Awake() {
		single = this;
		// The language is sampled only here. A change to the device setting after this point is
		// not seen until another instance wakes.
		deviceLanguage = Application.systemLanguage;
		deviceLocalization = ConvertToLocalizationFromLanguage(deviceLanguage);		
	}
	
	/// <summary>
	/// The static entry point. It forwards to the instance's _SetWords and depends on Awake having
	/// stored single first.
	/// </summary>
	public static void SetWords(string[] supportedLanguage) 
	{
		if (single == null) 
		{
			// The method only logs in this case. No text or Localization value changes, so the
			// fields keep their current values.
			Debug.LogError("Add a script \"Words.cs\" in start scene!");
		}
		else 
		{
			single._SetWords(supportedLanguage);
		}
	}
	
	/// <summary>
	/// Picks one code and passes it to SetLocalization. Example: device Russian with supported
	/// {"EN","RU"} gives "RU", which is in the list, so the Russian texts are set. Device Turkish
	/// with the same list gives "TR", which is not in the list, so it falls back to "EN". A null
	/// array throws at the foreach inside BuildSupportLocalization.
	/// </summary>
	void _SetWords(string[] supportedLanguage) 
	{
		// The device code takes priority over the list's order whenever it appears anywhere in the
		// list.
		if (BuildSupportLocalization(deviceLocalization, supportedLanguage)) 
		{
			SetLocalization(deviceLocalization);
		}
		else if (supportedLanguage.Length > 0)
		{
			// This falls back to the first entry, so the caller's list order decides the default
			// language. With an empty list, neither branch runs, and Localization and all texts
			// stay as they are.
			SetLocalization(supportedLanguage[0]);
		}
	}
	
	/// <summary>
	/// A linear scan using the same exact, case-sensitive equality that SetLocalization uses. It
	/// returns false for an empty array, and duplicate entries change nothing. "undefined" counts
	/// as supported if the caller lists it.
	/// </summary>
	bool BuildSupportLocalization(string nLocalization, string[] nSupportedLocalization) 
	{
		foreach (string localization in nSupportedLocalization) 
		{
			// The first match ends the scan, so the position of the match in the list does not
			// affect the result.
			if (nLocalization == localization)
				return true;
		}
		// Reached only when no entry equals nLocalization, including when the array is empty.
		return false;
	}	
	
	/// <summary>
	/// Maps Unity's SystemLanguage to the two-letter codes that SetLocalization and the supported
	/// lists use. Values with no case here give "undefined".
	/// </summary>
	string ConvertToLocalizationFromLanguage(SystemLanguage sLanguage)
	{
		switch (sLanguage)
		{
		case SystemLanguage.English: return "EN";
		case SystemLanguage.German: return "DE";
		case SystemLanguage.Italian: return "IT";
		case SystemLanguage.Spanish: return "ES";
		case SystemLanguage.Portuguese: return "PT";
		// Polish maps to "PL", whose branch in SetLocalization is empty. A Polish device with "PL"
		// in the list records "PL" in Localization but changes no text.
		case SystemLanguage.Polish: return "PL";
		case SystemLanguage.French: return "FR";
		case SystemLanguage.Chinese: return "ZH";
		case SystemLanguage.Japanese: return "JA";
		case SystemLanguage.Russian: return "RU";
		case SystemLanguage.Korean: return "KO";
			
		// These two codes have no branch in SetLocalization. If a caller lists "TR" or "TH" and
		// the device matches, Localization takes that code and every text stays as it was.
		case SystemLanguage.Turkish: return "TR";
		case SystemLanguage.Thai: return "TH";
			
		// "undefined" also matches no branch in SetLocalization. It is normally not in the
		// supported list, so _SetWords falls back to the list's first entry.
		default: return "undefined";
		}
	}
}
