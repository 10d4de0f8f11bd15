/*
 * Holds every on-screen string of the game as a public static field, filled with English text at
 * class load and overwritten with another language by SetLocal. Awake picks the language, from the
 * device setting when MULTI is set or from the localization field otherwise. It stores that choice
 * in the static language field and calls SetLocal once. SetLocal checks a chain of languages and
 * assigns the strings of the first match. A language with no branch, English included, leaves the
 * current values as they are. Because the fields are static, one call changes what any later read
 * of them returns, in any scene.
 */
using UnityEngine;

public class Words2 : MonoBehaviour {
	/// <summary>
	/// Last language chosen by Awake. SetLocal's own parameter has the same name and hides this
	/// field, so calling SetLocal directly does not update it.
	/// </summary>
	static public SystemLanguage language;
	/// <summary>
	/// When true, Awake follows Application.systemLanguage and the localization field is ignored.
	/// When false, the Inspector value of localization decides.
	/// </summary>
	public bool MULTI=false;
	/// <summary>
	/// Language used when MULTI is false. Its default, English, matches no branch in SetLocal, so
	/// the English initializers below stay in place.
	/// </summary>
	public SystemLanguage localization=SystemLanguage.English;

	/// <summary>
	/// These initializers give the English text. Static initializers run once, when the class is
	/// first used, so after SetLocal switches to another language nothing here restores English.
	/// </summary>
	static public string about="'Battleship War' Rules";
	/// <summary>
	/// The \n\n pair ends the rules with a blank line before the closing sentence.
	/// </summary>
	static public string info="Players shoot in turns. To make a move, tap a free cell of the adversary's field on a sliding panel. In case you hit the ship, you get an extra move, if not - it's your adversary's move now. The one, who takes down all the other player's ships, wins!\n\nAhoy, captain!";
	static public string choose_game_mode="Choose game mode";
	/// <summary>
	/// The embedded \n splits the caption over two lines; several translations keep the break and
	/// some drop it.
	/// </summary>
	static public string vs_cpu="Versus\nComputer";
	static public string vs_player="Versus\nPlayer";
	static public string gamer_stats="Player's stats:";
	static public string total_games="All-time games:";
	/// <summary>
	/// total_wins and total_wins_vs_cpu, and likewise the two loss fields, hold identical text here
	/// and in every branch except Russian, where the general and versus-computer versions differ.
	/// </summary>
	static public string total_wins="Win games versus computer:";
	static public string total_looses="Lose games versus computer:";
	static public string total_wins_vs_cpu="Win games versus computer:";
	static public string total_looses_vs_cpu="Lose games versus computer:";
	static public string select_age="Choose epoch of battle";
	/// <summary>
	/// The numbers 2 and 5 live only in the text; this class does no counting of wins.
	/// </summary>
	static public string win_2_to_open="Win 2 battles versus computer, to open this mode";
	static public string win_5_to_open="Win 5 battles versus computer, to open this mode";
	static public string ancient="Antique";
	static public string medieval="Middle Ages";
	static public string modern="Modern";
	static public string victory="You win";
	static public string defeat="You lose";
	static public string congratulations="Congratulations! A new game mode!";
	/// <summary>
	/// The player-numbered pairs (wins, ships, move, arrange_ships) differ only in the digit, and
	/// every branch that sets one field of a pair also sets the other.
	/// </summary>
	static public string wins_player1="Player 1 win!";
	static public string wins_player2="Player 2 win!";
	static public string exit="Exit";
	static public string pause="Pause";
	static public string music="Music";
	static public string sounds="Sound";
	/// <summary>
	/// battleship_war gets the same English title in every branch.
	/// </summary>
	static public string battleship_war="Battleship War";
	static public string ships_player1="Player 1 ships:";
	static public string ships_player2="Player 2 ships:";
	/// <summary>
	/// ships_your, ships_enemy, your_move and arrange_ships are the forms without a player number,
	/// kept alongside the numbered two-player forms.
	/// </summary>
	static public string ships_your="Your ships";
	static public string ships_enemy="Enemy ships";
	static public string your_move="Your turn";
	static public string player1_move="Player 1 turn";
	static public string player2_move="Player 2 turn";
	static public string arrange_ships="Locate your ships on board";
	static public string arrange_ships_player1="Player 1 locate your ships on board";
	static public string arrange_ships_player2="Player 2 locate your ships on board";
	static public string loading="Loading...";
	/// <summary>
	/// These last three fields are assigned in every branch except the Chinese one, which leaves
	/// whatever value they held before.
	/// </summary>
	static public string enter_players_names="Enter players' names";
	static public string player1="Player 1:";
	static public string player2="Player 2:";

	/// <summary>
	/// Runs when the component loads, before any Start in the same scene load, so scripts reading
	/// the strings in Start see the chosen language. Every Words2 instance does this and all share
	/// the static fields, so with several instances the last Awake to run decides.
	/// </summary>
	void Awake(){
		if(MULTI){
			// Device language. Any value without a branch in SetLocal, English included, leaves
			// the English initializers showing.
			language =Application.systemLanguage;
		}
		else{
			// Fixes the text to the Inspector value, whatever the device language is.
			language =localization;
		}
		// Passes the static field, so the choice made just above is what SetLocal matches on.
		SetLocal(language);
	}

	/// <summary>
	/// Compares the SystemLanguage enum against each supported value in turn and runs only the
	/// first matching block, which overwrites the static strings in place. Unlisted languages,
	/// English among them, fail every test and change nothing. The result is therefore cumulative:
	/// calling with Russian and then English leaves the Russian text showing. Being public and
	/// static, it can be called without an instance to switch language later.
	/// </summary>
	static public void SetLocal(SystemLanguage language){

		// Chinese: assigns 38 of the 41 strings. enter_players_names, player1 and player2 are not
		// touched and keep their earlier values.
		if(language ==SystemLanguage.Chinese){
			about="“海战游戏的规则”：";
			info="玩家换射。为了做一出，点击某个敌手的盘格。如果你命中了目标，你会再做一出。第一个销毁敌手所有船的玩家获得胜利。";
			choose_game_mode="选择游戏模式";
			vs_cpu="反对电脑";
			vs_player="反对人";
			gamer_stats="玩家统计：";
			total_games="游戏总数：";
			total_wins="赢得了电脑之战：";
			total_looses="失去了争夺电脑：";
			total_wins_vs_cpu="赢得了电脑之战：";
			total_looses_vs_cpu="失去了争夺电脑：";
			select_age="选择海战时代";
			win_2_to_open="为了打开该模式，你要两次打败虚拟玩家（电脑）。";
			win_5_to_open="为了打开该模式，你要五次打败虚拟玩家（电脑）。";
			ancient="古代";
			medieval="中世纪";
			modern="现代";
			victory="胜利!";
			defeat="失败";
			congratulations="恭喜您！一種新的遊戲模式！";
			wins_player1="玩家1赢了";
			wins_player2="玩家2赢了";
			exit="退出";
			pause="暂停";
			music="音乐";
			sounds="声音";
			// The title stays in English in this branch and in every other one.
			battleship_war="Battleship War";
			ships_player1="船舶玩家1";
			ships_player2="船舶玩家2";
			ships_your="你的船";
			ships_enemy="敌舰";
			your_move="你的一行";
			player1_move="玩家1出";
			player2_move="玩家2出";
			arrange_ships="安排你的船";
			arrange_ships_player1="玩家1，请安排你的船！";
			arrange_ships_player2="玩家2，请安排你的船！";
			loading="加载中...";
		}
		else if(language ==SystemLanguage.German){
			about="Wie Seegefecht zu spielen:";
			// The \n\n and \n breaks give the closing phrase its own paragraph, split over two
			// lines.
			info="Die Spieler schießen der Reihe nach. Um einen Schuß zu machen, klicken Sie auf eine freie Zelle auf der Seite Ihres Opponenten, die sich auf dem Feld befindet, das rechts erscheint. Bei einem erfolgreichen Schuß kriegen Sie noch einen Schuß, bei dem Fehlschuß ist Ihr Opponent an der Reihe. Der erste Spieler, der alle feindlichen Schiffe senkt, gewinnt.\n\nEs ist die Zeit,\nzum Einsatz zu kommen!";
			choose_game_mode="Wählen Sie den Spielmodus";
			vs_cpu="Gegen\nComputer";
			vs_player="Gegen\nSpieler";
			gamer_stats="Statistik:";
			total_games="Schlachtenzahl:";
			total_wins="Sie haben folgende Zahl von Schlachten gewonnen:";
			total_looses="Sie haben folgende Zahl von Schlachten verloren:";
			total_wins_vs_cpu="Sie haben folgende Zahl von Schlachten gewonnen:";
			total_looses_vs_cpu="Sie haben folgende Zahl von Schlachten verloren:";
			select_age="Wählen Sie die Epoche der Schlacht";
			win_2_to_open="Sie sollen den Computer zweimal gewinnen, um diesen Modus freizuschalten";
			win_5_to_open="Sie sollen den Computer fünfmal gewinnen, um diesen Modus freizuschalten";
			ancient="Antike";
			medieval="Mittelalter";
			modern="Gegenwart";
			victory="Sieg!";
			defeat="Niederlage";
			congratulations="Herzlichen Glückwunsch! Ein neuer Spielmodus!";
			wins_player1="Spieler 1 hat gewonnen";
			wins_player2="Spieler 2 hat gewonnen";
			exit="Beenden";
			pause="Pause";
			music="Musik";
			sounds="Laut";
			battleship_war="Battleship War";
			ships_player1="Schiffe  Spielers 1";
			ships_player2="Schiffe  Spielers 2";
			ships_your="Ihre Schiffe";
			ships_enemy="Schiffe Ihres Opponenten";
			your_move="Ihr Schuß";
			player1_move="Schuß des Spielers 1";
			player2_move="Schuß des Spielers 2";
			arrange_ships="Schiffe placieren";
			arrange_ships_player1="Spieler 1,  placieren Sie, bitte, Ihre Schiffe auf dem Spielfeld!";
			arrange_ships_player2="Spieler 2,  placieren Sie, bitte, Ihre Schiffe auf dem Spielfeld!";
			// loading keeps the English text in this branch.
			loading="Loading...";
			enter_players_names="Введите имена игроков";
			// player1 and player2 end in a colon in every branch, as in the English defaults.
			player1="Игрок 1:";
			player2="Игрок 2:";
		}
		else if(language ==SystemLanguage.French){
			about="Règles de la 'Bataille Navale': ";
			info="Les joueurs tirent à tour de rôle. Pour jouer un coup, cliquez sur une case libre sur la grille de votre adversaire, celle qui se trouve à droite. Si vous tirez bien, vous avez le droit de tirer encore une fois, sinon, c'est le tour de l'autre joueur. Feu, capitaine!";
			choose_game_mode="Choisissez le mode de jeu";
			vs_cpu="Versus\nordi";
			vs_player="Versus\njoueur";
			gamer_stats="Statistique du joueur:";
			total_games="Tous jeux:";
			total_wins="Jeux contre ordi, gagnés:";
			total_looses="Jeux contre ordi, perdus:";
			total_wins_vs_cpu="Jeux contre ordi, gagnés:";
			total_looses_vs_cpu="Jeux contre ordi, perdus:";
			select_age="Choisissez l'époque de la bataille";
			win_2_to_open="Gagnez 2 jeux contre l'ordi pour débloquer ce mode";
			win_5_to_open="Gagnez 5 jeux contre l'ordi pour débloquer ce mode.";
			ancient="Antiquité";
			medieval="Moyen Âge";
			modern="Epoque contemporaine";
			victory="Victoire!";
			defeat="Défaite";
			congratulations="Félicitations! Un nouveau mode de jeu!";
			wins_player1="Joueur 1 a gagné";
			wins_player2="Joueur 2 a gagné";
			exit="Quitter";
			pause="Pause";
			music="Musique";
			sounds="Son";
			battleship_war="Battleship War";
			ships_player1="Bateaux du joueur 1";
			ships_player2="Bateaux du joueur 2";
			ships_your="Vos bateaux";
			ships_enemy="Bateaux de l'adversaire";
			your_move="Votre tour";
			player1_move="Tour du joueur 1";
			player2_move="Tour du joueur 2";
			arrange_ships="Mettez les bateaux sur la grille";
			arrange_ships_player1="Joueur 1, mettez vos bateaux sur la grille";
			arrange_ships_player2="Joueur 2, mettez vos bateaux sur la grille";
			loading="Chargement...";
			enter_players_names="Введите имена игроков";
			player1="Игрок 1:";
			player2="Игрок 2:";
		}
		else if(language ==SystemLanguage.Italian){
			about="Le regole del gioco “Battaglia Navale”: ";
			info="i giocatori sparano secondo la volta. Per fare la mossa, clicca al posto libero del tavolo nemico nel panello a destra. Se lo sparo è buono, ti danno una mossa aggiuntiva, se sbagli il tiro, la tua mossa sarà la mossa del nemico. Il vincitore è la persona che prima riuscirai ad affondare tutte le navi nemiche.\nAl’attacco, capitano!";
			choose_game_mode="Scegliere un modo di gioco";
			vs_cpu="Contro il computer";
			vs_player="Contro il giocatore";
			gamer_stats="Statistica del giocatore:";
			total_games="Giochi in commune:";
			total_wins="Ha vinto le battaglie del computer:";
			total_looses="Ha perso le battaglie del computer:";
			total_wins_vs_cpu="Ha vinto le battaglie del computer:";
			total_looses_vs_cpu="Ha perso le battaglie del computer:";
			select_age="Scegli il periodo della battaglia navale!";
			win_2_to_open="Devi vincere 2 battaglie dal computer per aprire questo modo";
			win_5_to_open="Devi vincere 5 battaglie dal computer per aprire questo modo";
			ancient="Antichità";
			medieval="Medioevo";
			modern="Modernità";
			victory="Vittoria!";
			defeat="Sconfitta";
			congratulations="Congratulazioni! Una nuova modalità di gioco!";
			wins_player1="Giocatore 1 è vinto";
			wins_player2="Giocatore 2 è vinto";
			exit="Uscita";
			pause="Pausa";
			music="Musica";
			sounds="Suono";
			battleship_war="Battleship War";
			ships_player1="Navi del Giocatore 1";
			ships_player2="Navi del Giocatore 2";
			ships_your="Le tue nave";
			ships_enemy="Le nave del nemico";
			your_move="La tua mossa";
			player1_move="Mossa del giocatore 1";
			player2_move="Mossa del giocatore 2";
			arrange_ships="Mettere le nave sul tavolo";
			arrange_ships_player1="Giocatore 1 metti le tue nave sul tavolo";
			arrange_ships_player2="Giocatore 2 metti le tue nave sul tavolo";
			loading="Scaricando...";
			enter_players_names="Введите имена игроков";
			player1="Игрок 1:";
			player2="Игрок 2:";
		}
		else if(language ==SystemLanguage.Portuguese){
			about="Regras do jogo “Guerra Entre Submarinos”:";
			info="Após os navios terem sido posicionados o jogo continua numa série de turnos, em cada turno um jogador diz um quadrado na grelha do oponente, se houver um navio nesse quadrado, é colocada uma marca vermelha, senão houver é colocada uma marca branca.\nAtaque, capitão!";
			choose_game_mode="Escolha um modo de jogo";
			vs_cpu="Contra o computador";
			vs_player="Contra o jogador";
			gamer_stats="Estatísticas:";
			total_games="Total de Jogos:";
			total_wins="Batalhas vencidas contra o computador:";
			total_looses="Batalhas perdidas contra o computador:";
			total_wins_vs_cpu="Batalhas vencidas contra o computador:";
			total_looses_vs_cpu="Batalhas perdidas contra o computador:";
			select_age="Escolha a hora da batalha naval";
			win_2_to_open="Ganhar 2 batalhas contra o computador para ativar este modo";
			win_5_to_open="Ganhe 5 batalhas contra o computador para ativar este modo";
			ancient="Idade Velha";
			medieval="Idade Média";
			modern="Idade Moderna";
			victory="Victoria!";
			defeat="Derrota";
			congratulations="Parabéns! Um novo modo de jogo!";
			wins_player1="Jogador 1 ganhou!";
			wins_player2="Jogador 2 ganhou!";
			exit="Sair";
			pause="Pausa";
			music="Música";
			sounds="Som";
			battleship_war="Battleship War";
			ships_player1="Navios do Jogador 1";
			ships_player2="Navios do Jogador 2";
			ships_your="Seus navios";
			ships_enemy="Navios do oponente";
			your_move="Sua vez";
			player1_move="Turno o Jogador 1";
			player2_move="Turno o Jogador 2";
			arrange_ships="Coloque os navios na tabela";
			arrange_ships_player1="Jogador 1, coloca os navios em cima da mesa";
			arrange_ships_player2="Jogador 2, coloca os navios em cima da mesa";
			loading="Carregando...";
			enter_players_names="Введите имена игроков";
			player1="Игрок 1:";
			player2="Игрок 2:";
		}
		else if(language ==SystemLanguage.Polish){
			about="Zasady gry 'Walka Morska':";
			info="Grcze strzelają po kolei. Żeby zrobić ruch. musisz kliknąć po wolnemu miejscu planszy przeciwnika, która znajduje się z prawej strony. Kiedy trafisz do statka, masz dodatkowy ruch, kiedy nie trafisz do statka, kolej przeciwnika. Wygrywa ten, kto pierwszy pokona wszystkie statki przeciwnika.\n\nZacznij walkę, kapitan!";
			choose_game_mode="Wybierz tryb gry";
			vs_cpu="Z komputerem";
			vs_player="Przeciwko\ngracza";
			gamer_stats="Statystyki gracza:";
			total_games="Wszystkie gry:";
			total_wins="Wygrałeś bitwę z komputerem:";
			total_looses="Wygrał komputer:";
			total_wins_vs_cpu="Wygrałeś bitwę z komputerem:";
			total_looses_vs_cpu="Wygrał komputer:";
			select_age="Wybierz bitwę morską";
			win_2_to_open="Wygraj 2 walki przeciwko komputera, aby otworzyć ten tryb";
			win_5_to_open="Wygraj 5 przeciwko komputera, aby otworzyć ten tryb";
			ancient="Antyk";
			medieval="Średniowiecze";
			modern="Nowoczesność";
			victory="Zwycięstwo!";
			defeat="Pokonaj";
			congratulations="Gratulacje! Nowy tryb gry!";
			wins_player1="Gracz 1 wygrywa";
			wins_player2="Gracz 2 wygrywa";
			exit="Wyjście";
			pause="Pauza";
			music="Muzyka";
			sounds="Dźwięk";
			battleship_war="Battleship War";
			ships_player1="Statki gracza numer 1";
			ships_player2="Statki gracza numer 2";
			ships_your="Twoje statki";
			ships_enemy="Statki wroga";
			your_move="Twój ruch";
			player1_move="Ruch gracza numer 1";
			player2_move="Ruch gracza numer 2";
			arrange_ships="Pukładaj statki na planszy!";
			arrange_ships_player1="Gracz 1, umieszczaj swoje statki na planszy";
			arrange_ships_player2="Gracz 2, umieszczaj swoje statki na planszy";
			loading="Ładowanie...";
			enter_players_names="Введите имена игроков";
			player1="Игрок 1:";
			player2="Игрок 2:";
		}
		else if(language ==SystemLanguage.Spanish){
			about="Reglas del juego 'Guerra De Acorazados':";
			info="Los jugadores disparan por turno. Para realizar el turno, haz clic sobre la célula vacía del campo de tu oponente en el panel que aparece de la derecha. En caso de impacto directo al buque, recibirás el turno adicional, En caso de tiro fallado, el oponente realizará su turno. Ganará él que consiga echar a pique todos los buques del oponente.\n\n¡A la batalla!";
			choose_game_mode="Elige el modo de juego";
			vs_cpu="Contra el ordenador";
			vs_player="Contra el jugador";
			gamer_stats="Estadística:";
			total_games="Juegos en total:";
			total_wins="Batallas ganadas contra el ordenador:";
			total_looses="Batallas perdidas contra el ordenador:";
			total_wins_vs_cpu="Batallas ganadas contra el ordenador:";
			total_looses_vs_cpu="Batallas perdidas contra el ordenador:";
			select_age="Elige la época de la batalla naval";
			win_2_to_open="Gana 2 batallas contra el ordenador para activar este modo";
			win_5_to_open="Gana 5 batallas contra el ordenador para activar este modo";
			ancient="Edad Antigua";
			medieval="Edad Media";
			modern="Edad Moderna";
			victory="Victoria!";
			defeat="Derrota";
			congratulations="¡Enhorabuena! Un nuevo modo de juego!";
			wins_player1="Ganó el jugador 1";
			wins_player2="Ganó el jugador 2";
			exit="Salir";
			pause="Pausa";
			music="Música";
			sounds="Sonido";
			battleship_war="Battleship War";
			ships_player1="Buques del Jugador 1";
			ships_player2="Buques del Jugador 2";
			ships_your="Tus buques";
			ships_enemy="Buques del oponente";
			your_move="Tu turno";
			player1_move="Turno del jugador 1";
			player2_move="Turno del jugador 2";
			arrange_ships="Coloca los buques en la tabla";
			arrange_ships_player1="Jugador 1, coloca tus buques en la tabla";
			arrange_ships_player2="Jugador 2, coloca tus buques en la tabla";
			loading="Cargando...";
			enter_players_names="Введите имена игроков";
			player1="Игрок 1:";
			player2="Игрок 2:";
		}
		else if(language ==SystemLanguage.Korean){
			about="전함 게임의 규칙입니다.";
			info="플레이어는 순서대로 사격합니다. 행동하려면 오른쪽 패널에 적의 전지 분야를 클릭하세요. 과녁을 맞히면 다시 한 번 행동을 할 수 있습니다. 표적에 빗나가면 상대가 행동해야 됩니다. 먼주 상댕의 선박을 침몰시킨플레이어가 승리할 것입니다.\n\n선장 파이팅!";
			choose_game_mode="게임 모드 선택";
			vs_cpu="컴퓨터에 반하여";
			vs_player="플레이어에 반하여";
			gamer_stats="플레이어 통계:";
			total_games="총 게임:";
			total_wins="컴퓨터에 반하여 승리한 전투:";
			total_looses="컴퓨터에 반하여 실패한 전투:";
			total_wins_vs_cpu="컴퓨터에 반하여 승리한 전투:";
			total_looses_vs_cpu="컴퓨터에 반하여 실패한 전투:";
			select_age="해전 시대 선택";
			win_2_to_open="이 모드를 열려면 컴퓨터에 반하여 전투 2 개 승리하세요";
			win_5_to_open="이 모드를 열려면 컴퓨터에 반하여 전투 5 개 승리하세요";
			ancient="고대";
			medieval="중세 시대";
			modern="근대성";
			victory="승리!";
			defeat="실패";
			congratulations="축하합니다!새로운 게임 모드!";
			wins_player1="플레이어 1 승리했습니다";
			wins_player2="플레이어 2 승리했습니다";
			exit="종료";
			pause="중지";
			music="음악";
			sounds="사운드";
			battleship_war="Battleship War";
			ships_player1="선박 플레이어 1";
			ships_player2="선박 플레이어 2";
			ships_your="당신 선박";
			ships_enemy="상대 선박";
			your_move="당신의 행동";
			player1_move="플레이어 1행동";
			player2_move="플레이어 2행동";
			arrange_ships="보드에 선박을 배치하세요";
			arrange_ships_player1="플레이어 1 보드에 선박을 배치하세요";
			arrange_ships_player2="플레이어 2 보드에 선박을 배치하세요";
			loading="로드 중입니다...";
			enter_players_names="Введите имена игроков";
			player1="Игрок 1:";
			player2="Игрок 2:";
		}
		else if(language ==SystemLanguage.Japanese){
			about="戦艦戦争の遊び方：";
			info="プレーヤー たちは相手の船を倒すために、交互に撃つ。敵艦隊を倒すために、空の四角を選択して撮影する。船をヒットするなら、も一度撃つ可能性がある。その後で、他のプレーヤーの番がくる。全敵船を倒したプレーヤーは勝者になる。\n\n船長、頑張って！";
			choose_game_mode="ゲームモードを選択する";
			vs_cpu="コンピュータに対して";
			vs_player="プレーヤーに対して";
			gamer_stats="プレーヤーのスコア";
			total_games="ゲームの回数";
			total_wins="コンピュータに対して勝つの回数";
			total_looses="コンピュータに対して負けるの回数";
			total_wins_vs_cpu="コンピュータに対して勝つの回数";
			total_looses_vs_cpu="コンピュータに対して負けるの回数";
			select_age="戦艦の時代を選択する";
			win_2_to_open="コンピュータに対して勝つの回数は二つになると、このゲームモードをロック解除することができます。";
			win_5_to_open="コンピュータに対して勝つの回数は五つになると、このゲームモードをロック解除することができます。";
			ancient="古代";
			medieval="中世";
			modern="現代";
			victory="勝つ!";
			defeat="負ける";
			congratulations="おめでとう！新しいゲームモード！";
			wins_player1="プレーヤー 1 は勝つ";
			wins_player2="プレーヤー 2 は勝つ";
			exit="終了";
			pause="一時停止";
			music="音楽";
			sounds="サウンド";
			battleship_war="Battleship War";
			ships_player1="船のプレイヤー1";
			ships_player2="船のプレイヤー2";
			ships_your="あなたの艦隊";
			ships_enemy="相手の艦隊";
			your_move="あなたの番がくる";
			player1_move="プレーヤー 1の番がくる";
			player2_move="プレーヤー 2の番がくる";
			arrange_ships="盤に船を配列してください";
			arrange_ships_player1="プレーヤー 1さん、盤に船を配列してください";
			arrange_ships_player2="プレーヤー 2さん、盤に船を配列してください";
			loading="ローディング…";
			enter_players_names="Введите имена игроков";
			player1="Игрок 1:";
			player2="Игрок 2:";
		}
		else if(language ==SystemLanguage.Russian){
			about="Об игре 'Морской бой'";
			info="Правила игры:\n\nИгроки стреляют по очереди. Чтобы совершить ход, кликните по свободной ячейке поля противника на выезжающей справа панели. При удачном попадании в корабль даётся дополнительный ход, при промахе ход переходит к сопернику. Выигрывает тот, кто первым потопит все корабли противника.\n\nВ бой, капитан!";
			choose_game_mode="Выберите режим игры";
			vs_cpu="Против\nКомпьютера";
			vs_player="Против\nИгрока";
			gamer_stats="Статистика игры";
			total_games="Всего игр сыграно";
			total_wins="Всего побед";
			total_looses="Всего поражений";
			total_wins_vs_cpu="Всего побед над компьютером";
			total_looses_vs_cpu="Всего поражений от компьютера";
			select_age="Выберите эпоху сражения";
			win_2_to_open="Одержите 2 победы над компьютером, чтобы открыть этот режим";
			win_5_to_open="Одержите 5 побед над компьютером, чтобы открыть этот режим";
			ancient="Античность";
			medieval="Средневековье";
			modern="Современность";
			victory="Победа!";
			defeat="Поражение";
			congratulations="Поздравляем! Открыт новый режим игры!";
			wins_player1="Победил игрок 1";
			wins_player2="Победил игрок 2";
			exit="Выход";
			pause="Пауза";
			music="Музыка";
			sounds="Звуки";
			battleship_war="Battleship War";
			ships_player1="Корабли игрока 1";
			ships_player2="Корабли игрока 2";
			ships_your="Ваши корабли";
			ships_enemy="Корабли противника";
			your_move="Ваш ход";
			player1_move="Ход игрока 1";
			player2_move="Ход игрока 2";
			arrange_ships="Расставьте ваши корабли на доске";
			arrange_ships_player1="Игрок 1, расставьте ваши корабли на доске";
			arrange_ships_player2="Игрок 2, расставьте ваши корабли на доске";
			loading="Загрузка...";
			enter_players_names="Введите имена игроков";
			player1="Игрок 1:";
			player2="Игрок 2:";
		}
	}
}
