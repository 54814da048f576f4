/*
 * Runs one turn-based grid battle stage: it owns the player, enemy and barricade lists, two
 * per-cell index grids that map a map cell to a unit, the current phase, and a FrontObject value
 * that decides which menu or window gets the next key press. Construction or Rebuild starts a
 * background thread that loads textures, the stage script and the menus, and Update and Draw only
 * show a loading screen until that thread clears backgroundLoading. Each frame Update first drains
 * the script command queue, then refreshes the cursor's map state and either routes A, B and
 * direction keys through PlayerAKeyAct, Cancel and DirectKeyAct or lets AIControl drive the enemy
 * turn. A confirmed attack pushes a separate STGScreen. Its results return through the static
 * remain and win fields plus Stage.returnOK, and EndBattle writes them back onto the two
 * combatants. The UI objects are not serialized, so a deserialized stage must go through Rebuild
 * before use.
 */
#region Using Statements
using System;
using System.Collections.Generic;
using System.Linq;

using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

using Microsoft.Xna.Framework.Media;
using KScript;
using LORVEVIK.MainGame.SLG.UI;
using LORVEVIK.MainGame.ScriptManager;
using System.Collections;
using LORVEVIK.Helper;
using System.Threading;
using LORVEVIK.Graphics;
using LORVEVIK.Manager;
using LORVEVIK.Screen;
#endregion
namespace LORVEVIK.MainGame.SLG
{
    // 全ての敵やプレイヤーを情報を管理するステージクラス
    [Serializable]
    public class SLGStage : SLGUI
    {
        // フェイズ毎のMP回復量
        private const int MPRecovValue = 5;

        /// <summary>
        /// Part of the stage script path built in BackgroundLoadContent and
        /// BackgroundReloadContent, so it has to match an existing script for the chosen
        /// difficulty.
        /// </summary>
        private int stageNum;       // ステージ番号
        /// <summary>
        /// Starts at 1 in Initialize and is raised only in SelectEnemy when every enemy has acted,
        /// so it counts completed enemy phases plus one.
        /// </summary>
        private int phaseNum;       // 現在のフェイズ数
        private SLGMap map;     // マップ

        // 味方情報関連
        private List<SLGPlayer> players; // 味方リスト

        // 敵情報
        private List<SLGEnemy> enemys; // 敵リスト

        // 味方/敵のいるマス目を登録する配列
        private int[,] playerRegister;
        /// <summary>
        /// Each cell of playerRegister and enemyRegister holds a 1-based index into players or
        /// enemys, and 0 means no unit. AddPlayers stores players.Count right after the Add, so the
        /// third player added at (4,7) stores 3, and every reader subtracts 1 to get players[2].
        /// Moves, cancels and back-offs copy the entry to the new cell and zero the old one.
        /// </summary>
        private int[,] enemyRegister;

        // 障害物情報
        private List<SLGBarricade> barricades;  // 障害物リスト

        // プレイヤーの操作状態を判別するフラグ
        private bool isPlayerSelected;          // プレイヤーが選択状態にあるかを判別するフラグ

        // 選択ユニット
        private SLGPlayer selectedPlayer;       // 選ばれた味方ユニットを代入するオブジェクト

        /// <summary>
        /// Set by SelectEnemy and cleared in Update once the selected enemy reaches standby or
        /// dead. AIControl picks the next enemy only while it is false.
        /// </summary>
        private bool isEnemySelected;           // 敵ユニットが選択状態にあるかを判別するフラグ

        // 選ばれた敵ユニットを代入するオブジェクト
        private SLGEnemy selectedEnemy;

        // フェイズ状態
        private bool inBattle;
        /// <summary>
        /// Set by EndBattle. While true, InputTest and AIControl do nothing and Update keeps
        /// calling Update on both combatants until both reach standby or one of them is dead.
        /// </summary>
        private bool endingBattle;
        /// <summary>
        /// Switched to EnemyPhase by confirming the end-phase prompt and back to PlayerPhase at the
        /// end of SelectEnemy. DirectKeyAct and the Map branch of PlayerAKeyAct check it before
        /// they act.
        /// </summary>
        private StagePhase phase;

        // キャラクタ
        private SLGCharacter attackingCharacter;
        /// <summary>
        /// Set by PlayerAttack or EnemyAttack and read by the confirm windows, EndBattle and the
        /// back-off helpers. On the player path the attacker is the same object as selectedPlayer.
        /// </summary>
        private SLGCharacter defendingCharacter;
        /// <summary>
        /// Index of the next enemy SelectEnemy examines. It is reset to 0 when the player ends the
        /// phase, and while it is 0 AIControl uses a longer opening delay.
        /// </summary>
        private int activeEnemyNum;

        // ディレイ制御
        private double delayMs;
        /// <summary>
        /// One timer shared by every Delay caller: the phase banner, the enemy opening pause, the
        /// end-of-enemy-phase pause and each enemy's action pauses. Only one countdown can run at a
        /// time.
        /// </summary>
        private bool delaying;

        // ボックス移動
        private bool boxMoving;
        /// <summary>
        /// Set per step from the X button in DirectKeyAct and passed to map.MoveTo. boxMoving stays
        /// true until the map reports that the cursor has stopped.
        /// </summary>
        private bool doubleSpeed;
        /// <summary>
        /// Rebuilt every frame by InputTest, holding at most one non-zero axis of -1 or +1.
        /// Negative Y means up, and menus move up on it.
        /// </summary>
        private Vector2 direction;

        // メニュー
        [NonSerialized]
        private ActionMenu normalMenu;
        [NonSerialized]
        private ActionMenu movedMenu;
        [NonSerialized]
        private ActionMenu mainMenu;
        [NonSerialized]
        private PropertiesMenu propertiesMenu;
        [NonSerialized]
        private WeaponMenu weaponMenu;
        [NonSerialized]
        private ConfirmMenu confirmMenu;
        [NonSerialized]
        private MissionMenu missionMenu;
        [NonSerialized]
        private GameOverMenu gameoverMenu;
        [NonSerialized]
        private PhaseNumMenu phaseNumMenu;
        /// <summary>
        /// phaseNumUI is shown whenever the map itself has focus. phaseNumMenu is the banner shown
        /// for the PlayerPhaseNum and EnemyPhaseNum front objects.
        /// </summary>
        [NonSerialized]
        private PhaseNum phaseNumUI;
        [NonSerialized]
        private ItemMenu itemMenu;

        // シナリオステージの場合、会話中の対象を判定するフラグ
        private FrontObject frontObject;
        /// <summary>
        /// StagePause saves the current front object here before switching to Dialog, and
        /// StageStart puts it back.
        /// </summary>
        private FrontObject lastObject;

        // 詳細ステータス画面
        [NonSerialized]
        private CharacterState characterState;

        // 現在のマップの状況
        private MapState currentMapState;

        // ステージ終了フラグ
        private bool endOfStage;
        /// <summary>
        /// TestStageEnd sets EndOfGame when one side's key units are all dead. A then turns
        /// GameOver into Restart and GameWin into NextStage, and B on GameOver gives Exit.
        /// </summary>
        private StageEndState endState;

        // ミッション
        private string mission;

        // キーキャラ生死判定用
        private List<SLGPlayer> keyPlayers;     // キーキャラプレイヤーのリスト
        /// <summary>
        /// TestStageEnd reads keyPlayers and keyEnemys. A side loses once every unit in its list is
        /// dead, so these lists decide the stage outcome rather than the full unit lists.
        /// </summary>
        private List<SLGEnemy> keyEnemys;       // キーキャラ敵のリスト

        // タイムオーバー結果格納用
        public static double enemyRemain;
        /// <summary>
        /// Written outside this class as battle results and read in Update when Stage.returnOK is
        /// raised. The remaining HP values are doubles and are cast to int before they reach
        /// EndBattle.
        /// </summary>
        public static double playerRemain;
        /// <summary>
        /// Decides which combatant backs off after a battle that did not time out. In either phase
        /// the side that lost is the one moved back.
        /// </summary>
        public static bool playerWin;       // 勝者格納フラグ
        public static int enemyRemainMP;
        public static int playerRemainMP;

        // ステージスクリプト用変数群
        // SLGStageのプロパティ
        protected bool isMessageDisplay;
        protected bool isRoleNameDisplay;
        /// <summary>
        /// Set true by StageStart and false by StagePause.
        /// </summary>
        protected bool isStageRunning;

        // ステージスクリプト用コマンドキュー
        protected Queue<List<string>> commandQueue;

        // ステージスクリプトに使うスクリプトマネージャ(非シリアライズ)
        [NonSerialized]
        protected ScriptManager.SLGStageScriptManager script;

        // ダイアログボックス(非シリアライズ)
        [NonSerialized]
        protected SLGDialog dialogBox;

        // メッセージボックス矩形
        protected Rectangle mesRect;

        // ステージスクリプトで使われる変数管理用ハッシュテーブル
        [NonSerialized]
        public Hashtable variables;

        // コマンドキューのデリゲート
        [NonSerialized]
        protected KScript.Extend orders;

        // コマンドキュー(フォアグラウンド)のデリゲート
        [NonSerialized]
        protected KScript.Extend foreOrders;

        // 再度スクリプト解釈を続けるかどうか
        public bool continueScript;

        // 自分自身のコマンドを再度処理するかどうか
        public bool repeatCommand;

        // 経過時間
        protected double stageTimeMs;		// ステージ開始から現在までの経過時間
        /// <summary>
        /// Reset to 0 each time Update dequeues a command, so it measures how long the command now
        /// at the head of the queue has been waiting. Repeating commands can compare against it.
        /// </summary>
        protected double waitTimeMs;		// 現在実行中のスクリプトの経過時間

        // ステージで使われるスレッド用変数
        [NonSerialized]
        protected Thread backgroundThread;

        // ステージで用いる難易度
        public Difficulty difficulty;

        // スクリーン情報(シリアライズを外す)
        [NonSerialized]
        protected SLGScreen currentScreen;
        /// <summary>
        /// Set to the total game time when a battle result arrives in Update. Initialize resets it
        /// to -1000.
        /// </summary>
        protected double returnTimeMs = -1000.0;

        // ロード中かどうかのフラグ
        protected bool backgroundLoading;

        // LOADING画像
        [NonSerialized]
        protected AnimatedTexture loading;

        // ダミー画像
        [NonSerialized]
        protected TextureSP blank;

        // 時間切れかどうか
        public static bool isTimeOver = false;

        /// <summary>
        /// True from SelectPlayer until the selected player reaches standby or dead, or the normal
        /// menu is cancelled.
        /// </summary>
        public bool IsPlayerSelected { get { return isPlayerSelected; } }

        // ラストオブジェクト
        public FrontObject LastFront { get { return lastObject; } }

        // 難易度プロパティ
        public Difficulty Difficulty { get{ return this.difficulty; } }

        /// <summary>
        /// Also used to build the stage script path.
        /// </summary>
        public int StageNum { get { return this.stageNum; } }
        // コマンドキュープロパティ
        public Queue<List<string>> CommandQueue { get { return this.commandQueue; } }

        // メッセージ表示フラグプロパティ
        public bool IsMessageDisplay
        {
            get
            {
                // Plain accessor. The dialog and script code read and write it through this
                // property.
                return isMessageDisplay;
            }
            set
            {
                // No check or side effect: the value is stored exactly as given.
                this.isMessageDisplay = value;
            }
        }

        // 話し手名前表示プロパティ
        public bool IsRoleNameDisplay
        {
            get
            {
                // Plain accessor for the speaker-name flag.
                return isRoleNameDisplay;
            }
            set
            {
                // Stored without checks.
                this.isRoleNameDisplay = value;
            }
        }

        /// <summary>
        /// Created in the constructor and in Rebuild. It is loaded on the background thread and
        /// updated and drawn every frame after loading.
        /// </summary>
        public SLGDialog DialogBox { get { return this.dialogBox; } }

        // メッセージボックス矩形プロパティ
        public Rectangle MessageBoxRect
        {

            // The constructor and Rebuild both reset it to the full 1024x768 area. Script code may
            // narrow it later.
            set
            {
                // Only stored here. Nothing in this class reads mesRect beyond the getter below.
                this.mesRect = value;
            }
            get
            {
                // Returns the stored rectangle as is.
                return this.mesRect;
            }
        }

        //経過時刻の取得
        public double StageTimeMs { get { return this.stageTimeMs; } }
        /// <summary>
        /// Counts from the time the current head command reached the head of the queue, not from
        /// stage start.
        /// </summary>
        public double WaitTimeMs { get { return this.waitTimeMs; } }

        // シリアライズ用インスタンス
        public SLGStage()
        {
        }

        // 味方ユニットを格納するリストのプロパティ
        public List<SLGPlayer> Players { get { return this.players; } }

        // 敵ユニットを格納するリストのプロパティ
        public List<SLGEnemy> Enemies { get { return this.enemys; } }

        // プレイヤー・キーキャラのリストプロパティ
        public List<SLGPlayer> KeyPlayers { get { return this.keyPlayers; } }

        // 敵・キーキャラのリストプロパティ
        public List<SLGEnemy> KeyEnemies { get { return this.keyEnemys; } }

        // バトル状態フラグのプロパティ
        public bool InBattle { get { return this.inBattle; } }

        // 現在セレクトしている味方ユニットを返すプロパティ
        public SLGPlayer SelectedPlayer { get { return this.selectedPlayer; } }

        // フェイズ番号プロパティ
        public int PhaseNum { get { return this.phaseNum; } }

        // マッププロパティ
        public SLGMap Map { get { return this.map; } }

        // 現在のマップの状況のプロパティ
        public MapState CurrentMapState { get { return this.currentMapState; } }

        // 現在前面にある対象のプロパティ
        public FrontObject Front { get { return this.frontObject; } }

        // ステージのフェイズ状態を返すプロパティ
        public StagePhase Phase { get { return this.phase; } }

        // カーソル下にあるキャラを保持するプロパティ
        public SLGCharacter CurrentCharacter
        {
            // Only answers while the cursor sits exactly on a cell, because BoxPosition is
            // fractional while the box slides. It picks the grid by currentMapState, which
            // UpdateMapState refreshes each frame from the same cell, and returns null between
            // cells or on an empty cell. It relies on the grid entry being non-zero whenever the
            // map state reports a unit there.
            get
            {
                // カーソルがマス目にあるかを判定
                if ((int)map.BoxPosition.X == map.BoxPosition.X && (int)map.BoxPosition.Y == map.BoxPosition.Y)
                {
                    // 現在のマップは味方に対応しているか
                    if (currentMapState == MapState.player)
                    {
                        // Subtracts 1 to turn the stored 1-based entry into a list index.
                        return players[playerRegister[(int)map.BoxPosition.X, (int)map.BoxPosition.Y] - 1];
                    }

                    // 現在のマップは敵に対応しているか
                    else if (currentMapState == MapState.enemy)
                    {
                        // Same 1-based lookup against the enemy grid.
                        return enemys[enemyRegister[(int)map.BoxPosition.X, (int)map.BoxPosition.Y] - 1];
                    }
                }
                // Reached between cells and on any map state other than player or enemy.
                return null;
            }
        }

        // FrontObjectプロパティの時に使うバトル中の攻撃側を代入する為のプロパティ
        public SLGCharacter AttackingCharacter { get { return this.attackingCharacter; } }

        // FrontObjectプロパティの時に使うバトル中の防御側を代入する為のプロパティ
        public SLGCharacter DefendingCharacter { get { return this.defendingCharacter; } }

        // ステージ終了フラグのプロパティ
        public bool EndOfStage { get { return this.endOfStage; } }

        // ステージ終了状態のプロパティ
        public StageEndState EndState { get { return this.endState; } }


        // ステージ初期化
        public void Initialize()
        {
            // Called from the constructor before LoadContent, so the delegates and flags exist
            // before the loading thread runs script handlers.
            this.isPlayerSelected = false;
            this.isEnemySelected = false;
            this.inBattle = false;
            this.endingBattle = false;
            // StageStart is the first front object, so the mission window shows first and A leads
            // on to the player phase banner.
            this.frontObject = FrontObject.StageStart;
            this.phaseNum = 1;
            // Same value as the field initializer.
            this.returnTimeMs = -1000;
            // Static, so it is shared with the battle screen and must be cleared for each new
            // stage.
            SLGStage.isTimeOver = false;
            this.endOfStage = false;
            this.delaying = false;
            this.delayMs = 0;
            // Both delegates start as EmptyOrder so they are never null. AddOrder and AddForeOrder
            // combine extra handlers onto them, and Update and the load pass can call them even
            // when no handler was added.
            this.orders = new Extend(this.EmptyOrder);
            this.foreOrders = new Extend(this.EmptyOrder);
        }

        /// <summary>
        /// atkCompanionNames is filled from the attacker's companions by ChangeCompanionsNames.
        /// defCompanionNames is only cleared there and is passed empty to the battle screen.
        /// </summary>
        private List<string> atkCompanionNames = new List<string>();
        private List<string> defCompanionNames = new List<string>();

        // インスタンス生成
        public SLGStage(SLGScreen screen, int stageNum, LORVEVIK.MainGame.Difficulty diff)
        {
            // Builds a fresh stage: it creates the lists, the 50x50 grids and every menu, then
            // calls Initialize and LoadContent, which starts the loading thread. The stage is not
            // usable until that thread clears backgroundLoading.
            this.difficulty = diff;
            this.currentScreen = screen;
            this.stageNum = stageNum;
            this.map = new SLGMap();
            this.boxMoving = false;
            this.players = new List<SLGPlayer>();
            this.enemys = new List<SLGEnemy>();
            this.keyPlayers = new List<SLGPlayer>();
            this.keyEnemys = new List<SLGEnemy>();
            this.barricades = new List<SLGBarricade>();
            this.phase = StagePhase.PlayerPhase;
            // Both grids are indexed directly by cell coordinates, so every unit position and move
            // target must lie in 0..49 on each axis.
            this.playerRegister = new int[50, 50];
            this.enemyRegister = new int[50, 50];
            this.normalMenu = new ActionMenu(MenuType.Normal);
            this.movedMenu = new ActionMenu(MenuType.Moved);
            this.mainMenu = new ActionMenu(MenuType.Main);
            this.propertiesMenu = new PropertiesMenu();
            this.weaponMenu = new WeaponMenu();
            this.confirmMenu = new ConfirmMenu();
            this.missionMenu = new MissionMenu();
            this.gameoverMenu = new GameOverMenu();
            this.phaseNumMenu = new PhaseNumMenu();
            this.phaseNumUI = new PhaseNum();
            this.itemMenu = new ItemMenu();
            this.variables = new Hashtable();
            this.commandQueue = new Queue<List<string>>();
			// Passed through the property so the same rectangle setup is used as in Rebuild.
			this.MessageBoxRect = new Rectangle(0, 0, 1024, 768);
            this.dialogBox = new SLGDialog();
            this.characterState = new CharacterState(0.2f, 0.2f);

            // SLGUIのメンバ変数(トランジション)初期化
            this.transitionOnTime = TimeSpan.FromSeconds(1.5f);
            // transitionOnTime and transitionOffTime belong to the base UI class. Draw uses the
            // resulting TransitionPosition to fade the black overlay.
            this.transitionOffTime = TimeSpan.FromSeconds(1.5f);

            // ステージの初期化とオブジェクトのロード
            Initialize();
            // Initialize must come first: the loading thread invokes foreOrders, which Initialize
            // creates.
            LoadContent();
        }

        // Screenでのみ呼ばれるリビルド
        public void Rebuild(SLGScreen screen)
        {
            // For a stage restored by deserialization, where every NonSerialized field (screen,
            // menus, dialog, texture table, script, delegates, thread) is null. It recreates the
            // UI objects and starts the reload thread, while units, grids, phase and command queue
            // keep their serialized values.
            this.currentScreen = screen;
            this.normalMenu = new ActionMenu(MenuType.Normal);
            this.movedMenu = new ActionMenu(MenuType.Moved);
            this.mainMenu = new ActionMenu(MenuType.Main);
            this.propertiesMenu = new PropertiesMenu();
            this.weaponMenu = new WeaponMenu();
            this.confirmMenu = new ConfirmMenu();
            this.missionMenu = new MissionMenu();
            this.gameoverMenu = new GameOverMenu();
            this.phaseNumMenu = new PhaseNumMenu();
            this.phaseNumUI = new PhaseNum();
            this.itemMenu = new ItemMenu();
            // A fresh table is needed because the reload thread fills it with Hashtable.Add, which
            // throws on a key that is already present.
            this.variables = new Hashtable();
            this.MessageBoxRect = new Rectangle(0, 0, 1024, 768);
            this.dialogBox = new SLGDialog();
            this.characterState = new CharacterState(0.2f, 0.2f);

            // ReloadContent rather than LoadContent, because a restored stage must not run its
            // stage script again.
            ReloadContent();
        }

        // いわゆるリソースのロードを呼び出すメソッド
        public void LoadContent()
        {
            // loading関連
            this.loading = new AnimatedTexture(SPGame.GlobalSprite, "loading", 2, 4, 20);
            // Both are created on the calling thread before loading starts, because Draw uses them
            // to show the loading screen while the worker runs.
            this.blank = new TextureSP(SPGame.GlobalSprite, "blank");

            // ロード開始
            backgroundLoading = true;

            // バックグラウンドスレッド(背景LOADING)が無ければ開始
            if (backgroundThread == null)
            {
                // LoadContentロード開始
                backgroundThread = new Thread(BackgroundLoadContent);
                // The thread runs BackgroundLoadContent, which clears backgroundLoading as its
                // last step.
                backgroundThread.Start();
            }
        }

        // リロードのリソースロードを呼び出すメソッド
        public void ReloadContent()
        {
            // loading関連
            this.loading = new AnimatedTexture(SPGame.GlobalSprite, "loading", 2, 4, 20);
            // Same loading-screen textures as LoadContent, needed because a deserialized stage has
            // neither.
            this.blank = new TextureSP(SPGame.GlobalSprite, "blank");

            // ロード開始
            backgroundLoading = true;

            // バックグラウンドスレッド(背景LOADING)が無ければ開始
            if (backgroundThread == null)
            {
                // LoadContentロード開始
                backgroundThread = new Thread(BackgroundReloadContent);
                // Runs BackgroundReloadContent, which skips script execution and rebuilds map and
                // units instead.
                backgroundThread.Start();
            }
        }

        // 背景LOADINGスレッドSTAGE用のLoadContent
        public void BackgroundLoadContent()
        {
            // The script path is the difficulty name, a slash, then SLGStage_ plus the stage
            // number. For example, difficulty Normal and stage 3 give Normal/SLGStage_3.
            script = new LORVEVIK.MainGame.ScriptManager.SLGStageScriptManager(this, difficulty.ToString() + "/" + "SLGStage_" + stageNum.ToString());

            // SLGStage内から参照するTextureのリスト
            variables.Add("greendamcg1", new TextureSP(SPGame.GlobalSprite, "smallRin1"));

            // Every entry maps a lookup key to a sprite asset so script commands can fetch a
            // texture by name. Adding a key twice throws, which is why the table is created fresh
            // before each load.
            variables.Add("greendamcg2", new TextureSP(SPGame.GlobalSprite, "smallRin2"));
            variables.Add("greendamcg3", new TextureSP(SPGame.GlobalSprite, "smallRin3"));
            variables.Add("boss1cg1", new TextureSP(SPGame.GlobalSprite, "azusa1"));
            variables.Add("boss1cg2", new TextureSP(SPGame.GlobalSprite, "azusa2"));
            variables.Add("boss1cg3", new TextureSP(SPGame.GlobalSprite, "azusa3"));
            variables.Add("charlotte", new TextureSP(SPGame.GlobalSprite, "slg_charlotte_role"));
            variables.Add("holger", new TextureSP(SPGame.GlobalSprite, "slg_holger_role"));
            variables.Add("homura", new TextureSP(SPGame.GlobalSprite, "slg_homura_role"));
            variables.Add("kyouko", new TextureSP(SPGame.GlobalSprite, "slg_kyouko_role"));
            variables.Add("madoka", new TextureSP(SPGame.GlobalSprite, "slg_madoka_role"));
            variables.Add("mami", new TextureSP(SPGame.GlobalSprite, "slg_mami_role"));
            variables.Add("sayaka", new TextureSP(SPGame.GlobalSprite, "slg_sayaka_role"));
            variables.Add("QB", new TextureSP(SPGame.GlobalSprite, "slg_QB_role"));
            variables.Add("walpurgis", new TextureSP(SPGame.GlobalSprite, "slg_walpurgis_role"));

            // これで名前指定の引き出しでTexture引き出せる 例)(variables["greendamcg"]).Render(Vector2.Zero);

            // スクリプト実行
            script.Execute();

            // 読み込んだコマンドをフォアグラウンドで処理
            foreach (List<string> cmd in commandQueue)
            {
                // The queued commands are not removed here. This pass only lets foreOrders
                // handlers see each command while loading, and Update later runs them through
                // orders and dequeues them one at a time.
                foreOrders(cmd);
            }

            // UI読み込み
            dialogBox.LoadContent();
            // Menus load only after the script has run, and backgroundLoading is cleared last, so
            // no frame updates or draws a half-loaded UI.
            characterState.LoadContent();
            normalMenu.LoadContent();
            movedMenu.LoadContent();
            mainMenu.LoadContent();
            propertiesMenu.LoadContent();
            weaponMenu.LoadContent();
            confirmMenu.LoadContent();
            missionMenu.LoadContent();
            gameoverMenu.LoadContent();
            phaseNumMenu.LoadContent();
            phaseNumUI.LoadContent();
            itemMenu.LoadContent();

            // ロード完了
            backgroundLoading = false;
        }

        // 背景LOADINGスレッドSTAGE用のReLoadContent
        public void BackgroundReloadContent()
        {
            // Unlike the first load, this does not call script.Execute. Commands still waiting in
            // the serialized commandQueue resume through Update once loading ends.
            script = new LORVEVIK.MainGame.ScriptManager.SLGStageScriptManager(this, difficulty.ToString() + "/" + "SLGStage_" + stageNum.ToString());

            // SLGStage内から参照するTextureのリスト
            variables.Add("greendamcg1", new TextureSP(SPGame.GlobalSprite, "smallRin1"));
            variables.Add("greendamcg2", new TextureSP(SPGame.GlobalSprite, "smallRin2"));
            variables.Add("greendamcg3", new TextureSP(SPGame.GlobalSprite, "smallRin3"));
            variables.Add("boss1cg1", new TextureSP(SPGame.GlobalSprite, "azusa1"));
            variables.Add("boss1cg2", new TextureSP(SPGame.GlobalSprite, "azusa2"));
            variables.Add("boss1cg3", new TextureSP(SPGame.GlobalSprite, "azusa3"));
            variables.Add("charlotte", new TextureSP(SPGame.GlobalSprite, "slg_charlotte_role"));
            variables.Add("holger", new TextureSP(SPGame.GlobalSprite, "slg_holger_role"));
            variables.Add("homura", new TextureSP(SPGame.GlobalSprite, "slg_homura_role"));
            variables.Add("kyouko", new TextureSP(SPGame.GlobalSprite, "slg_kyouko_role"));
            variables.Add("madoka", new TextureSP(SPGame.GlobalSprite, "slg_madoka_role"));
            variables.Add("mami", new TextureSP(SPGame.GlobalSprite, "slg_mami_role"));
            variables.Add("sayaka", new TextureSP(SPGame.GlobalSprite, "slg_sayaka_role"));
            variables.Add("QB", new TextureSP(SPGame.GlobalSprite, "slg_QB_role"));
            variables.Add("walpurgis", new TextureSP(SPGame.GlobalSprite, "slg_walpurgis_role"));

            // UI読み込み
            dialogBox.LoadContent();
            characterState.LoadContent();
            normalMenu.LoadContent();
            movedMenu.LoadContent();
            mainMenu.LoadContent();
            propertiesMenu.LoadContent();
            weaponMenu.LoadContent();
            confirmMenu.LoadContent();
            missionMenu.LoadContent();
            gameoverMenu.LoadContent();
            phaseNumMenu.LoadContent();
            phaseNumUI.LoadContent();
            itemMenu.LoadContent();

            // 地図とキャラ関連の再構築
            map.Rebuild();
            // Map and units are rebuilt after the UI, each unit receiving this stage again, since
            // their non-serialized parts were lost with serialization.
            foreach (SLGPlayer player in players) player.Rebuild(this);
            foreach (SLGEnemy enemy in enemys) enemy.Rebuild(this);
            foreach (SLGBarricade barricade in barricades) barricade.Rebuild(this);

            // ロード完了
            backgroundLoading = false;
        }

        // LOADING画像の解放
        ~SLGStage()
        {
            // Releases the loading animation when the stage object is finalized.
            this.loading.Remove();
        }

        // 味方ユニットをリストへ登録
        // 味方ユニットの情報入力後は必ずこの関数を使って対象をリストへ登録すること
        // isKeyフラグでキーキャラクタかどうかの属性を持つ ステージ終了の判定用
        public void AddPlayers(string name, bool isKey, int health, int mp, int mobility, int attack, int defence,
            int willPow, int level, int experience, Vector2 position, Vector2 direction, Vector2 origin, SpriteManager setManager, string assetName, AssistType assistType)
        {
            // リストに登録
            players.Add(new SLGPlayer(this, name, isKey, health, mp, mobility, attack, defence,
                willPow, level, experience, map, position, direction, origin, setManager, assetName, assistType));
            // Written after the Add, so players.Count is this unit's 1-based index. The first
            // player gives 1, the second 2, and so on. A second unit added on the same cell
            // overwrites the entry.
            playerRegister[(int)position.X, (int)position.Y] = players.Count;

            // キーキャラクタの属性を持つ場合キーキャラリストに登録
            if (isKey)
            {
                // Last() is the unit added just above, so key lists share the same objects as the
                // main list.
                keyPlayers.Add(players.Last());
            }
        }

        // 敵ユニットをリストへ登録
        // 敵ユニットの情報入力後は必ずこの関数を使って対象をリストへ登録すること
        // isKeyフラグでキーキャラクタかどうかの属性を持つ ステージ終了の判定用
        public void AddEnemies(string name, bool isKey, int health, int mp, int mobility, int attack, int defence,
            int willPow, int level, int experience, AIType type, Vector2 position, Vector2 direction, Vector2 origin, SpriteManager setManager,
            string assetName, AssistType assistType)
        {
            // リストに登録
            enemys.Add(new SLGEnemy(this, name, isKey, health, mp, mobility, attack, defence, willPow,
                level, experience, type, map, position, direction, origin, setManager, assetName, assistType));
            // Same 1-based scheme as AddPlayers, in the enemy grid.
            enemyRegister[(int)position.X, (int)position.Y] = enemys.Count;

            // キーキャラクタの属性を持つ場合キーキャラリストに登録
            if (isKey)
            {
                // The enemy added above joins the key list that TestStageEnd checks for the win
                // condition.
                keyEnemys.Add(enemys.Last());
            }
        }

        // 障害物の情報を登録
        public void AddBarricades(SLGMap map, Vector2 origin, Vector2 position, SpriteManager setManager, string assetName)
        {
            // Barricades are not written to either grid, so CurrentCharacter and the attack
            // lookups never find them.
            barricades.Add(new SLGBarricade(map, origin, position, setManager, assetName));
        }

        // ユニットの情報をマス目の位置の計算用情報に描きかえ
        private void ResetPositionOffset()
        {
            // Called after every cursor move or jump so each drawn unit and barricade recomputes
            // its offset from the new box position.
            foreach (SLGPlayer pl in players) pl.ResetPositionOffset();
            foreach (SLGEnemy em in enemys) em.ResetPositionOffset();
            foreach (SLGBarricade ba in barricades) ba.ResetPositionOffset();
        }

        // 座標を入力して直接カーソル位置を移動させる
        public void SetBoxPosition(Vector2 desPos)
        {
            // After the map moves the box, every drawn object must update its offset, or units
            // would be drawn at the old scroll position.
            this.map.SetBoxPosition(desPos);
            ResetPositionOffset();
        }

        // 武器選択
        private void SelectWeapon()
        {
            // 攻撃メニュー時
            if (this.frontObject == FrontObject.AtkWeaponList)
            {
                // 使用可能であれば装備
                bool selectOK = selectedPlayer.PickUpWeapon(weaponMenu.Index);

                // 安定であればマップへ遷移
                if (selectOK)
                {
                    // Moving to Map here also stops the DefWeaponList check below from matching in
                    // the same call.
                    this.frontObject = FrontObject.Map;
                }
            }

            // 防御メニュー時
            if (this.frontObject == FrontObject.DefWeaponList)
            {
                // 使用可能であれば装備
                bool selectOK = defendingCharacter.PickUpWeapon(weaponMenu.Index);

                // 安定であればマップへ遷移
                if (selectOK)
                {
                    // On the enemy-attack path the caller overrides this and moves to
                    // DefConfirmWin anyway.
                    this.frontObject = FrontObject.Map;
                }
            }
        }

        // コマンドの実行
        private void ExecuteCommand(ActionMenu menu)
        {
            // Turns the highlighted menu entry into a front-object change. The unit-related cases
            // act on selectedPlayer, so they must only be reachable from the menus opened after
            // SelectPlayer.
            CommandType selectedCommand = menu.GetCommand();
            switch (selectedCommand)
            {
                case CommandType.Move:
                    // moveReady makes the next A press on an empty cell go to PlayerMoveTo.
                    selectedPlayer.SetActState(ActState.moveReady);
                    this.frontObject = FrontObject.Map;
                    break;

                case CommandType.Attack:
                    // 使用可能かを武器にマーク
                    selectedPlayer.MarkUsableWeapons();

                    // The weapon list now takes input, and a successful pick in SelectWeapon
                    // returns focus to the map for target selection.
                    this.frontObject = FrontObject.AtkWeaponList;
                    selectedPlayer.SetActState(ActState.weaponSelect);
                    break;

                case CommandType.Item:  // ACTION
                    this.frontObject = FrontObject.ItemList;
                    // Nothing acts on the item list yet: A does nothing there and B returns to the
                    // previous menu.
                    selectedPlayer.SetActState(ActState.itemSelect);
                    break;

                case CommandType.Propertis:       // プロパティ
                    this.frontObject = FrontObject.Properties;
                    break;

                case CommandType.Standby:       // 何もせず終了
                    // Ends the unit's turn. Update then sees standby and clears isPlayerSelected.
                    selectedPlayer.Standby();
                    this.frontObject = FrontObject.Map;
                    break;

                case CommandType.EndPhase:    // フェイズ終了
                    // Only opens the confirm window. The phase actually switches when that window
                    // is accepted in PlayerAKeyAct.
                    this.frontObject = FrontObject.EndPhaseConfirm;
                    break;

                case CommandType.Mission:       // ミッション
                    this.frontObject = FrontObject.Mission;
                    break;

                case CommandType.Save:        // 途中セーブ
                    // The save happens only when the confirm window is accepted.
                    this.frontObject = FrontObject.InterruptConfirm;
                    break;

                case CommandType.Exit:      // 戻る
                    // The screen exits only when the confirm window is accepted.
                    this.frontObject = FrontObject.ExitConfirm;
                    break;

                default:
                    break;
            }
        }

        /// <summary>
        /// Rebuilds the attacker's companion asset names for the battle screen from the companions
        /// AddCompanions set up. The defender's list is left empty.
        /// </summary>
        public void ChangeCompanionsNames()
        {
            atkCompanionNames.Clear();
            defCompanionNames.Clear();

            // Each companion contributes its AssetName in list order, so the battle screen sees
            // them in the order AddCompanions added them.
            for (int i = 0; i < this.attackingCharacter.Companions.Count; i++)
            {
                atkCompanionNames.Add(this.attackingCharacter.Companions[i].AssetName);
            }
        }

        // プレイヤーのAキーアクション
        private void PlayerAKeyAct()
        {
            // カーソル位置
            Vector2 boxPosition = this.map.BoxPosition;

            // A is routed by whichever window is in front. Cases with an empty body mean A does
            // nothing there.
            switch (frontObject)
            {
                // On the map, A only acts during the player phase. The map cell under the cursor
                // decides between opening the main menu, selecting or inspecting a unit, moving
                // and attacking.
                case (FrontObject.Map):
                    // プレイヤーフェイズ中か?
                    if (this.phase == StagePhase.PlayerPhase)
                    {
                        // 捕捉した行動を実行(バリケードは範囲外)
                        switch (this.map.Map[(int)boxPosition.X, (int)boxPosition.Y])
                        {
                            // An empty cell with nothing selected opens the main menu. With a unit
                            // selected, the same press either confirms an attack aimed there or
                            // moves the unit there.
                            case (MapState.empty):
                                // 動作が可能な敵を選択しているか?
                                if (!this.isPlayerSelected)
                                {
                                    mainMenu.Reset();
                                    this.frontObject = FrontObject.MainMenu;
                                }
                                else
                                {
                                    // 攻撃可能状態であれば攻撃を実行
                                    if (selectedPlayer.State == ActState.attackReady)
                                    {
                                        // PlayerAttack sets attackingCharacter and
                                        // defendingCharacter only when the unit accepts the target
                                        // by switching to attackConfirm.
                                        PlayerAttack(boxPosition);

                                        // 攻撃が問題無い場合表示HPを確認
                                        if (selectedPlayer.State == ActState.attackConfirm)
                                        {
                                            // The confirm window shows the two combatants.
                                            // Accepting it starts the battle.
                                            this.frontObject = FrontObject.AtkConfirmWin;
                                        }
                                    }

                                    // 移動可能状態であれば空白を選択した場合は移動を実行
                                    if (selectedPlayer.State == ActState.moveReady)
                                    {
                                        // The two state checks are separate, so a failed attack
                                        // attempt that leaves the unit in moveReady would still
                                        // try a move to the same cell.
                                        PlayerMoveTo(boxPosition);
                                        // Resets the moved menu so it opens on its first entry
                                        // once Update sees the unit reach moved and brings
                                        // MovedMenu to the front.
                                        movedMenu.Reset();
                                    }
                                }
                                break;
                            // CurrentCharacter is non-null here because UpdateMapState derived
                            // currentMapState from this same cell earlier in the frame. A unit
                            // already in standby can only be inspected.
                            case (MapState.player):
                                // 動作が可能な敵を選択しているか?
                                if (!this.isPlayerSelected)
                                {
                                    if (CurrentCharacter.State == ActState.standby)
                                    {
                                        frontObject = FrontObject.Properties;
                                    }
                                    else
                                    {
                                        // SelectPlayer brings NormalMenu to the front for a unit
                                        // that has not yet acted.
                                        SelectPlayer(boxPosition);
                                        normalMenu.Reset();
                                    }
                                }
                                break;

                            // With a unit selected, A on an enemy is an attack attempt. Without
                            // one it only opens the properties window for that enemy.
                            case (MapState.enemy):
                                // 動作が可能な敵を選択していない時に敵にカーソルがある場合は敵のステータスを表示
                                if (this.isPlayerSelected)
                                {
                                    // 攻撃可能状態であれば攻撃を実行
                                    if (selectedPlayer.State == ActState.attackReady)
                                    {
                                        // Same attack path as for an empty cell, with the enemy
                                        // grid giving the defender.
                                        PlayerAttack(boxPosition);

                                        // 攻撃が問題無い場合表示HPを確認
                                        if (selectedPlayer.State == ActState.attackConfirm)
                                        {
                                            this.frontObject = FrontObject.AtkConfirmWin;
                                        }
                                    }
                                }
                                else
                                {
                                    this.frontObject = FrontObject.Properties;
                                }
                                break;
                        }
                    }
                    break;

                case (FrontObject.NormalMenu):
                    ExecuteCommand(normalMenu);
                    break;

                case (FrontObject.MovedMenu):
                    ExecuteCommand(movedMenu);
                    break;

                case (FrontObject.MainMenu):
                    ExecuteCommand(mainMenu);
                    break;

                case (FrontObject.AtkWeaponList):
                    SelectWeapon();
                    break;

                case (FrontObject.AtkConfirmWin):
                    // MP削減
                    attackingCharacter.MP -= attackingCharacter.SelectedWeapon.Cost;
                    defendingCharacter.MP -= defendingCharacter.SelectedWeapon.Cost;

                    // フラグ変更
                    attackingCharacter.SetActState(ActState.attacking);
                    // inBattle stops InputTest until Update handles the battle result.
                    this.inBattle = true;

                    // On this path the effect passed to the battle screen is the defender's weapon
                    // asset.
                    string effectName = defendingCharacter.SelectedWeapon.AssetName;
                    // Passed unchanged to the battle screen.
                    int attackNum = 2;
                    // Damage is attack power times weapon power, integer-divided by 200, minus the
                    // other side's defence. For example AttackPow 120 and Power 50 give 6000/200 =
                    // 30, and Defence 10 leaves 20. Nothing here clamps it, so a defence above the
                    // quotient gives a negative value. selectedPlayer is the attacker on this
                    // path.
                    int damageByPlayer = selectedPlayer.AttackPow * selectedPlayer.SelectedWeapon.Power / 200 - defendingCharacter.Defence;
                    int damageByEnemy = defendingCharacter.AttackPow * defendingCharacter.SelectedWeapon.Power / 200 - attackingCharacter.Defence;

                    // 従者の名前をセット
                    ChangeCompanionsNames();

                    // 新たにバトルスクリーンを作り、表示する
                    // 意志力を表示するようにバトル時の文字表示を調整
                    currentScreen.ScreenManager.AddScreen(new LORVEVIK.Screen.STGScreen(difficulty,
                        defendingCharacter.Name,
                        effectName,
                        attackingCharacter.Name,
                        attackNum,
                        defendingCharacter.WillPow,
                        attackingCharacter.WillPow,
                        defendingCharacter.Health,
                        attackingCharacter.Health,
                        damageByEnemy,
                        damageByPlayer,
                        defCompanionNames,
                        atkCompanionNames,
                        defendingCharacter.MP,
                        attackingCharacter.MP,
                        defendingCharacter.HeadLTex,
                        attackingCharacter.HeadLTex,
                        defendingCharacter.MaxHealth,
                        attackingCharacter.MaxHealth,
                        defendingCharacter.MaxMP,
                        attackingCharacter.MaxMP,
                        defendingCharacter.AssetName,
                        attackingCharacter.AssetName,
                        attackingCharacter.SelectedWeapon.Duration));

                    // The front returns to the map while the battle screen is on top. Input stays
                    // blocked by inBattle until Stage.returnOK is handled in Update.
                    this.frontObject = FrontObject.Map;
                    break;

                // Reached after EnemyAttack, with the enemy attacking and the player defending.
                // Both confirm branches hand the battle screen the enemy's values first and the
                // player's second, so argument order follows side, not attacker or defender.
                case (FrontObject.DefConfirmWin):
                    // MP削減
                    attackingCharacter.MP -= attackingCharacter.SelectedWeapon.Cost;
                    defendingCharacter.MP -= defendingCharacter.SelectedWeapon.Cost;

                    // フラグ変更
                    attackingCharacter.SetActState(ActState.attacking);
                    // Same MP and state handling as the player-attack path.
                    this.inBattle = true;

                    // On the enemy-attack path the enemy is the attacker, so damageByEnemy comes
                    // from the attacker's power and damageByPlayer from the defender's.
                    damageByEnemy = attackingCharacter.AttackPow * attackingCharacter.SelectedWeapon.Power / 200 - defendingCharacter.Defence;
                    damageByPlayer = defendingCharacter.AttackPow * defendingCharacter.SelectedWeapon.Power / 200 - attackingCharacter.Defence;

                    // 従者の名前をセット
                    ChangeCompanionsNames();

                    // 新たにバトルスクリーンを作り、表示する
                    // 意志力を表示するようにバトル時の文字表示を調整
                    currentScreen.ScreenManager.AddScreen(new LORVEVIK.Screen.STGScreen(difficulty,
                        attackingCharacter.Name,
                        attackingCharacter.SelectedWeapon.AssetName,
                        defendingCharacter.Name,
                        2,
                        attackingCharacter.WillPow,
                        defendingCharacter.WillPow,
                        attackingCharacter.Health,
                        defendingCharacter.Health,
                        damageByEnemy,
                        damageByPlayer,
                        atkCompanionNames,
                        defCompanionNames,
                        attackingCharacter.MP,
                        defendingCharacter.MP,
                        attackingCharacter.HeadLTex,
                        defendingCharacter.HeadLTex,
                        attackingCharacter.MaxHealth,
                        defendingCharacter.MaxHealth,
                        attackingCharacter.MaxMP,
                        defendingCharacter.MaxMP,
                        attackingCharacter.AssetName,
                        defendingCharacter.AssetName,
                        attackingCharacter.SelectedWeapon.Duration));

                    // As on the player path, the map takes focus while the battle screen runs.
                    this.frontObject = FrontObject.Map;
                    break;

                // Whether or not SelectWeapon accepted the pick, the front is forced back to
                // DefConfirmWin, so the defender's confirm window always follows.
                case (FrontObject.DefWeaponList):
                    SelectWeapon();
                    this.frontObject = FrontObject.DefConfirmWin;
                    break;

                case (FrontObject.ExitConfirm):     // 確認ウィンドウで決定
                    // The front is reset before the screen exits.
                    this.frontObject = FrontObject.Map;

                    // Leaves the stage screen without saving.
                    currentScreen.ExitScreen();
                    break;

                case (FrontObject.PlayerPhaseNum):
                    // A skips the phase banner. Otherwise Update closes it after its 3000 ms
                    // delay.
                    frontObject = FrontObject.Map;
                    break;

                case (FrontObject.StageStart):      // ステージ開始
                    // Accepting the mission window shows the player phase banner.
                    this.frontObject = FrontObject.PlayerPhaseNum;
                    break;

                case (FrontObject.EndPhaseConfirm):   // フェイズ終了の確認で決定
                    // The phase switches before CharacterMPRecover, so the recovery goes to the
                    // enemies, who act next. Living players are reset to ready so they can act
                    // again in the next player phase.
                    this.phase = StagePhase.EnemyPhase;

                    foreach (SLGPlayer pla in this.players)
                    {
                        // Dead and dying players keep their state.
                        if (pla.State != ActState.dead && pla.State != ActState.dying)
                        {
                            pla.SetActState(ActState.ready);
                        }
                    }
                    CharacterMPRecover();
                    // SelectEnemy starts scanning from the first enemy, and AIControl's longer
                    // opening delay applies while this is 0.
                    this.activeEnemyNum = 0;
                    // AIControl stays idle while this banner is in front. Update returns to the
                    // map after the banner delay.
                    this.frontObject = FrontObject.EnemyPhaseNum;
                    break;

                case (FrontObject.GameOver):
                    // EndOfGame from TestStageEnd is replaced by Restart. The owning screen is
                    // expected to react to EndState.
                    this.endState = StageEndState.Restart;  // 再開処理
                    break;

                case (FrontObject.GameWin):
                    // A on the win window turns EndOfGame into NextStage.
                    this.endState = StageEndState.NextStage;  // 次ステージに進む
                    break;

                case (FrontObject.InterruptConfirm):      // 途中システム画面を抜ける
                    // Front is set to Map before SaveStage is called, then the screen is exited.
                    this.frontObject = FrontObject.Map;

                    // セーブ
                    currentScreen.SaveStage();
                    currentScreen.ExitScreen();
                    break;

                case (FrontObject.ItemList):      // アイテム選択
                    break;

                case (FrontObject.Properties):      // 味方/敵のプロパティ
                    break;

                case (FrontObject.Mission):      // ミッション
                    break;

                case (FrontObject.EnemyPhaseNum):      　//フェイズ表示
                    break;

                default:
                    break;
            }
        }

        /// <summary>
        /// Arrow handling is split by front object: on the map it scrolls the cursor outside the
        /// enemy phase, and in menus only the vertical axis moves the highlight.
        /// </summary>
        private void DirectKeyAct(Vector2 direction)
        {
            // ボタンが押されているか
            if (direction != Vector2.Zero)
            {
                switch (frontObject)
                {
                    case (FrontObject.Map):
                        // The cursor cannot be moved by hand during the enemy phase, because
                        // AIControl places it.
                        if (phase != StagePhase.EnemyPhase)
                        {
                            doubleSpeed = false;
                            boxMoving = true;

                            // Xが押されている間は2倍速で移動
                            if (ControlHelper.IsXPress)
                            {
                                doubleSpeed = true;
                            }
                            // boxMoving stays set until Update sees map.Moving turn false, and
                            // InputTest ignores input until then.
                            map.MoveTo(direction, doubleSpeed);
                        }
                        break;
                    case (FrontObject.NormalMenu):
                        // 上下が押されているか
                        if (direction.Y < 0) normalMenu.MoveUp();
                        else if (direction.Y > 0) normalMenu.MoveDown();
                        // The select sound plays on any non-zero direction, including left and
                        // right, which do not move the menu.
                        MusicManager.Play(MusicManager.Sounds.select); //選択音
                        break;

                    case (FrontObject.MovedMenu):
                        // 上下が押されているか
                        if (direction.Y < 0) movedMenu.MoveUp();
                        else if (direction.Y > 0) movedMenu.MoveDown();
                        MusicManager.Play(MusicManager.Sounds.select); //選択音
                        break;

                    case (FrontObject.MainMenu):

                        // 上下が押されているか
                        if (direction.Y < 0) mainMenu.MoveUp();
                        else if (direction.Y > 0) mainMenu.MoveDown();
                        MusicManager.Play(MusicManager.Sounds.select); //選択音
                        break;

                    case (FrontObject.AtkWeaponList):

                        // 上下が押されているか
                        if (direction.Y < 0) weaponMenu.MoveUp();
                        else if (direction.Y > 0) weaponMenu.MoveDown();
                        MusicManager.Play(MusicManager.Sounds.select); //選択音
                        // The same weaponMenu serves both the attacker's and the defender's weapon
                        // lists.
                        break;

                    case (FrontObject.DefWeaponList):

                        // 上下が押されているか
                        if (direction.Y < 0) weaponMenu.MoveUp();
                        else if (direction.Y > 0) weaponMenu.MoveDown();
                        MusicManager.Play(MusicManager.Sounds.select); //選択音
                        break;

                    case (FrontObject.ItemList):
                        // Direction keys do nothing on the item list.
                        break;
                }
            }
        }

        //　登録されてきたポインタに対応するキャラを呼び出す
        private void AddCompanions(SLGCharacter atkCharacter)
        {
            // Turns the attacker's recorded companion cells into unit objects. The grid used
            // depends on the phase: player cells in the player phase, enemy cells otherwise. Each
            // position must hold a unit of that side, because an empty entry of 0 would give index
            // -1.
            List<Vector2> companionPositions = atkCharacter.CompanionPositions;
            // The positions are read before ClearCompanions runs, and the companions are then
            // re-added from them.
            atkCharacter.ClearCompanions();
            foreach (Vector2 vec in companionPositions)
            {
                if (this.phase == StagePhase.PlayerPhase)
                {
                    // Example: a companion cell whose playerRegister entry is 2 adds players[1].
                    atkCharacter.AddCompanion(players[playerRegister[(int)vec.X, (int)vec.Y] - 1]);
                }
                else
                {
                    atkCharacter.AddCompanion(enemys[enemyRegister[(int)vec.X, (int)vec.Y] - 1]);
                }
            }
        }

        // プレイヤーのBキーアクション
        private void Cancel()
        {
            // B is routed by the front object and mostly steps one window back. Map cancels the
            // selected unit's last step, MovedMenu undoes a move, and GameOver sets Exit.
            switch (frontObject)
            {
                case (FrontObject.Map):
                    // 選択中のプレイヤーは存在するか?
                    if (isPlayerSelected)
                    {
                        // After the unit's own Cancel, its resulting state chooses which menu
                        // reopens. Any other state leaves the map in front.
                        selectedPlayer.Cancel();

                        if (selectedPlayer.State == ActState.selected)
                        {
                            frontObject = FrontObject.NormalMenu;
                        }
                        else if (selectedPlayer.State == ActState.moved)
                        {
                            frontObject = FrontObject.MovedMenu;
                        }
                        else if (selectedPlayer.State == ActState.weaponSelect)
                        {
                            frontObject = FrontObject.AtkWeaponList;
                        }
                    }
                    break;

                case (FrontObject.NormalMenu):
                    // Cancelling the first menu drops the selection entirely, so the next A on the
                    // map selects again.
                    selectedPlayer.Cancel();
                    isPlayerSelected = false;
                    this.frontObject = FrontObject.Map;
                    break;

                case (FrontObject.MovedMenu):
                    // 記録情報の差し戻し
                    playerRegister[(int)this.selectedPlayer.RecoverPos.X, (int)this.selectedPlayer.RecoverPos.Y] = playerRegister[(int)this.selectedPlayer.Position.X, (int)this.selectedPlayer.Position.Y];
                    playerRegister[(int)this.selectedPlayer.Position.X, (int)this.selectedPlayer.Position.Y] = 0;

                    // 味方の取り消し
                    selectedPlayer.Cancel();
                    // Cleared so the cursor state is worked out again from the map on the next
                    // UpdateMapState.
                    this.currentMapState = MapState.empty;
                    // Units are redrawn relative to the cursor after the cancelled move.
                    ResetPositionOffset();
                    this.frontObject = FrontObject.Map;
                    break;

                case (FrontObject.MainMenu):
                    this.frontObject = FrontObject.Map;
                    break;

                case (FrontObject.Properties):
                    // Properties opened from a selected unit's menu go back to that menu, and ones
                    // opened from the map go back to the map.
                    if (isPlayerSelected)
                    {
                        this.frontObject = FrontObject.NormalMenu;
                    }
                    else
                    {
                        this.frontObject = FrontObject.Map;
                    }
                    break;

                case (FrontObject.AtkWeaponList):
                    selectedPlayer.Cancel();

                    // The state after Cancel tells whether the unit had moved, so the matching
                    // menu reopens.
                    if (selectedPlayer.State == ActState.selected)
                    {
                        frontObject = FrontObject.NormalMenu;
                    }

                    if (selectedPlayer.State == ActState.moved)
                    {
                        frontObject = FrontObject.MovedMenu;
                    }
                    break;

                case (FrontObject.AtkConfirmWin):
                    // Cancelling the confirm window drops the attack through the unit's Cancel and
                    // returns to the map.
                    selectedPlayer.Cancel();
                    this.frontObject = FrontObject.Map;
                    break;

                case (FrontObject.DefConfirmWin):
                    // The defender's confirm window and weapon list lead into each other both
                    // ways, so the only way out of this pair is to accept the confirm window with
                    // A.
                    this.frontObject = FrontObject.DefWeaponList;
                    break;

                case (FrontObject.DefWeaponList):
                    this.frontObject = FrontObject.DefConfirmWin;
                    break;

                case (FrontObject.Mission):
                    this.frontObject = FrontObject.MainMenu;
                    break;

                case (FrontObject.ExitConfirm):
                    this.frontObject = FrontObject.MainMenu;
                    break;

                case (FrontObject.PlayerPhaseNum):
                    this.frontObject = FrontObject.Map;
                    break;

                case (FrontObject.EndPhaseConfirm):
                    this.frontObject = FrontObject.MainMenu;
                    break;

                case (FrontObject.GameOver):
                    // Exit rather than Restart. GameWin has no B case, so only A leaves it.
                    this.endState = StageEndState.Exit;  // 終了処理
                    break;

                case (FrontObject.InterruptConfirm):
                    this.frontObject = FrontObject.MainMenu;
                    break;

                case (FrontObject.ItemList):
                    selectedPlayer.Cancel();

                    if (selectedPlayer.State == ActState.selected)
                    {
                        frontObject = FrontObject.NormalMenu;
                    }

                    if (selectedPlayer.State == ActState.moved)
                    {
                        frontObject = FrontObject.MovedMenu;
                    }
                    break;

                case (FrontObject.EnemyPhaseNum):
                    // The enemy phase banner ignores B and closes on its timer.
                    break;

                default:
                    break;
            }
        }

        // 何かするまでの間
        private void Delay(double delayMs)
        {
            // ディレイ中ではないか?
            if (!this.delaying)
            {
                // A two-call timer: the first call arms it and returns with delaying true, and
                // each later call subtracts the frame time. At 16.67 ms per frame, Delay(2000)
                // stays true for about 120 frames. Calls made while it runs ignore their own
                // argument and just count down the armed one.
                this.delayMs = delayMs;
                this.delaying = true;
            }
            else
            {
                // Callers check delaying right after calling, so this must run once per frame for
                // the countdown to track real time.
                this.delayMs -= TimeHelper.ElapsedGameTimeMs;

                // ディレイを終了させても良いか?
                if (this.delayMs <= 0)
                {
                    // ディレイを終了させる
                    this.delaying = false;
                }
            }
        }

        // 味方を選択
        private void SelectPlayer(Vector2 position)
        {
            // 味方ユニットが存在するか確認
            int playerIndex = playerRegister[(int)position.X, (int)position.Y] - 1;

            // 対象の動作が終了しているか確認
            if (players[playerIndex].State != ActState.standby)
            {
                // A unit that has already acted (standby) is left unselected and the front object
                // is unchanged.
                this.isPlayerSelected = true;
                this.selectedPlayer = players[playerIndex]; // 味方ユニットを選択状態にする
                selectedPlayer.select();
                this.frontObject = FrontObject.NormalMenu;
            }
        }

        // 敵を選択
        private void SelectEnemy()
        {
            // Scans forward from activeEnemyNum, skipping dead enemies, until one is selected or
            // the list runs out. Each call selects at most one enemy, and AIControl calls it again
            // once that enemy has finished.
            while (!this.isEnemySelected)
            {
                if (this.activeEnemyNum < this.enemys.Count)
                {
                    // 動作が可能な対象か?
                    if (this.enemys[this.activeEnemyNum].State != ActState.dead)
                    {
                        this.isEnemySelected = true;
                        this.selectedEnemy = this.enemys[this.activeEnemyNum];  // 敵ユニットを選択状態にする
                        // Enemies in the dying state are not skipped here, only dead ones.
                        selectedEnemy.select();
                    }
                    // Advanced even after a selection, so the next call starts at the following
                    // enemy.
                    this.activeEnemyNum++;
                }
                else  // 全ての敵ユニットの行動が終了した
                {
                    // Once every enemy has acted, the shared timer holds the enemy phase for 2000
                    // ms, and the loop exits each frame until it runs out.
                    Delay(2000);
                    if (this.delaying) break;

                    // 敵の武器ロック解除
                    UnlockCharacterWeapons();

                    // The phase flips before CharacterMPRecover, so the players are the ones who
                    // recover MP here.
                    this.phase = StagePhase.PlayerPhase;

                    foreach (SLGEnemy ene in enemys)
                    {
                        if (ene.State != ActState.dead && ene.State != ActState.dying)
                        {
                            // Living enemies become ready for their next phase, while dying ones
                            // keep their state.
                            ene.SetActState(ActState.ready);
                        }
                    }
                    CharacterMPRecover();

                    // The only place the phase counter rises, once per completed round.
                    ++this.phaseNum;  // フェイズ数を上げる

                    foreach (SLGPlayer plr in players)
                    {
                        if (plr.State != ActState.dead)
                        {
                            // Unlike the reset after the player phase, dying players are also set
                            // to ready here.
                            plr.SetActState(ActState.ready);
                        }
                    }
                    
                    foreach (SLGPlayer plr in players)
                    {
                        if (plr.State != ActState.dead)
                        {
                            // The cursor jumps to the first living player in list order. If none
                            // are alive it stays where it was.
                            SetBoxPosition(plr.Position);
                            break;
                        }
                    }

                    // Shows the player phase banner. Update returns to the map after the banner
                    // delay.
                    this.frontObject = FrontObject.PlayerPhaseNum;
                    break;
                }
            }
        }

        // ユニットを移動
        private void PlayerMoveTo(Vector2 desPos)
        {
            // The grid is updated only when the unit accepts the target by switching to moving.
            selectedPlayer.MoveTo(desPos);

            // 移動を実行する
            if (selectedPlayer.State == ActState.moving)
            {
                // movingの直後に効果音をならす
                MusicManager.Play(MusicManager.Sounds.step);

                // Reads selectedPlayer.Position, so it relies on Position still being the starting
                // cell right after MoveTo. Example: entry 3 moving from (1,1) to (1,4) leaves
                // playerRegister[1,4] = 3 and playerRegister[1,1] = 0.
                this.playerRegister[(int)desPos.X, (int)desPos.Y] = playerRegister[(int)selectedPlayer.Position.X, (int)selectedPlayer.Position.Y];
                this.playerRegister[(int)selectedPlayer.Position.X, (int)selectedPlayer.Position.Y] = 0;
            }
        }

        // ユニットが移動を実行したら敵のポジションを更新し処理を実行
        private void EnemyMoveTo(Vector2 desPos)
        {
            // Unlike PlayerMoveTo there is no state check. AIControl calls this only with a
            // destination different from the current cell.
            selectedEnemy.MoveTo(desPos);
            // Like the player version, this depends on Position still holding the old cell after
            // MoveTo.
            enemyRegister[(int)desPos.X, (int)desPos.Y] = enemyRegister[(int)selectedEnemy.Position.X, (int)selectedEnemy.Position.Y];
            enemyRegister[(int)selectedEnemy.Position.X, (int)selectedEnemy.Position.Y] = 0;
        }

        // プレイヤーの攻撃
        private void PlayerAttack(Vector2 targetPos)
        {
            selectedPlayer.Attack(targetPos);

            // 攻撃を実行できる場合は画面にメッセージが表示される
            if (this.selectedPlayer.State == ActState.attackConfirm)
            {
                // The combatants are recorded only when the unit accepted the target. Companions
                // are resolved from the player grid because this runs in the player phase.
                this.attackingCharacter = selectedPlayer;
                AddCompanions(attackingCharacter);

                // The target cell must hold an enemy, since the index comes from the enemy grid.
                int targetNum = enemyRegister[(int)targetPos.X, (int)targetPos.Y] - 1;

                // 攻撃対象をセットする
                this.defendingCharacter = enemys[targetNum];
                // The defender counters along the reverse of the attacker's facing, so it turns
                // toward the attacker.
                defendingCharacter.Counter(-selectedPlayer.Direction);
            }
        }

        // 敵の攻撃
        private void EnemyAttack(Vector2 targetPos)
        {
            // Called once TargetLockOn has picked a cell. There is no acceptance check here, so
            // the target cell must hold a player.
            selectedEnemy.Attack(targetPos);

            this.attackingCharacter = selectedEnemy;
            AddCompanions(attackingCharacter);

            int targetNum = playerRegister[(int)targetPos.X, (int)targetPos.Y] - 1;

            // 攻撃対象をセットする
            this.defendingCharacter = players[targetNum];
            // The defender turns to face the attacker, as in PlayerAttack.
            defendingCharacter.Counter(-selectedEnemy.Direction);

            // Opens the defender's confirm window. A there starts the battle with the enemy
            // attacking.
            this.frontObject = FrontObject.DefConfirmWin;
        }

        // 攻撃をした際の移動
        private void AtkCharBackOff()
        {
            // The attacker is pushed back by the defender's weapon's BackOff value. The character
            // works out DesPos itself.
            attackingCharacter.BackOffTo(defendingCharacter.SelectedWeapon.BackOff);

            Vector2 desPos = attackingCharacter.DesPos;
            Vector2 position = attackingCharacter.Position;

            // 記録情報の差し戻し
            if (desPos != position)
            {
                // The grid to update is chosen by what the map reports at the destination, and the
                // entry is moved from the old cell to the new one as in a normal move.
                if (map.Map[(int)desPos.X, (int)desPos.Y] == MapState.player)
                {
                    playerRegister[(int)desPos.X, (int)desPos.Y] = playerRegister[(int)position.X, (int)position.Y];
                    playerRegister[(int)position.X, (int)position.Y] = 0;
                }
                else
                {
                    enemyRegister[(int)desPos.X, (int)desPos.Y] = enemyRegister[(int)position.X, (int)position.Y];
                    enemyRegister[(int)position.X, (int)position.Y] = 0;
                }
                // Forces the cursor's map state to be worked out again after units have moved.
                this.currentMapState = MapState.empty;
            }
        }

        // 防御した際の移動
        private void DefCharBackOff()
        {
            // Mirror of AtkCharBackOff: the defender is pushed by the attacker's weapon's BackOff.
            defendingCharacter.BackOffTo(attackingCharacter.SelectedWeapon.BackOff);

            Vector2 desPos = defendingCharacter.DesPos;
            Vector2 position = defendingCharacter.Position;

            // 記録情報の差し戻し
            if (desPos != position)
            {
                if (map.Map[(int)desPos.X, (int)desPos.Y] == MapState.player)
                {
                    playerRegister[(int)desPos.X, (int)desPos.Y] = playerRegister[(int)position.X, (int)position.Y];
                    playerRegister[(int)position.X, (int)position.Y] = 0;
                }
                else
                {
                    enemyRegister[(int)desPos.X, (int)desPos.Y] = enemyRegister[(int)position.X, (int)position.Y];
                    enemyRegister[(int)position.X, (int)position.Y] = 0;
                }
                this.currentMapState = MapState.empty;
            }
        }

        // 戦闘終了時の処理
        public void EndBattle(int atkCharHP, int defCharHP, int atkCharMP, int defCharMP, bool isAtkCharBackOff, bool isDefCharBackOff)
        {
            // Called when the battle screen's result is processed in Update. It restores input
            // blocking through endingBattle until both combatants settle, and writes the battle's
            // HP and MP onto them.
            inBattle = false;
            endingBattle = true;

            attackingCharacter.Health = atkCharHP;
            defendingCharacter.Health = defCharHP;

            attackingCharacter.MP = atkCharMP;
            defendingCharacter.MP = defCharMP;

            // The branches are exclusive and checked in order: a dying attacker, a dying defender,
            // an attacker back-off, a defender back-off, otherwise both go to standby. A dying
            // unit's cell is marked empty on the map, but its grid entry is left unchanged.
            if (attackingCharacter.State == ActState.dying)
            {
                Vector2 position = attackingCharacter.Position;
                this.map.SetMapState((int)position.X, (int)position.Y, MapState.empty);
                // The survivor goes to standby. Update then waits for the dying unit to reach dead
                // before TestStageEnd runs.
                defendingCharacter.Standby();
            }
            else if (defendingCharacter.State == ActState.dying)
            {
                Vector2 position = defendingCharacter.Position;
                this.map.SetMapState((int)position.X, (int)position.Y, MapState.empty);
                attackingCharacter.Standby();
            }
            else if (isAtkCharBackOff)
            {
                // At most one side backs off. Update passes both flags false after a time-over.
                AtkCharBackOff();
                defendingCharacter.Standby();
            }
            else if (isDefCharBackOff)
            {
                DefCharBackOff();
                attackingCharacter.Standby();
            }
            else
            {
                attackingCharacter.Standby();
                defendingCharacter.Standby();
            }
        }

        // キーキャラクタの生死判定
        private void TestStageEnd()
        {
            // endOfStage is used as the running result of each check. It starts true, and any
            // living key unit clears it.
            endOfStage = true;

            // キーキャラクタの生死判定
            foreach (SLGPlayer plr in keyPlayers)
            {
                // キーキャラクタが1人でも死んでいなければステージエンドフラグを降ろす
                if (plr.State != ActState.dead) endOfStage = false;
            }

            // The player-loss check comes first, so if both sides' key units are dead at once,
            // GameOver wins.
            if (endOfStage)
            {
                frontObject = FrontObject.GameOver;
                endState = StageEndState.EndOfGame;
            }
            else
            {
                // Reset before the enemy check. With no key enemies registered this check also
                // stays true and the stage is won.
                endOfStage = true;

                foreach (SLGEnemy ene in keyEnemys)
                {
                    if (ene.State != ActState.dead) endOfStage = false;
                }

                if (endOfStage)
                {
                    frontObject = FrontObject.GameWin;
                    endState = StageEndState.EndOfGame;
                }
            }
        }

        // ユニットの武器ロック解除
        private void UnlockCharacterWeapons()
        {
            // Runs once per round, at the end of the enemy phase, for both sides.
            foreach (SLGPlayer pla in players) pla.UnlockWeapons();
            foreach (SLGEnemy eni in enemys) eni.UnlockWeapons();
        }

        // キャラクターのMP回復
        private void CharacterMPRecover()
        {
            // Adds MPRecovValue (5) to every non-dead unit of the side named by phase. Both
            // callers switch phase first, so the side about to act is the one that recovers.
            switch (phase)
            {
                case StagePhase.PlayerPhase:
                    foreach (SLGPlayer pla in players)
                    {
                        if (pla.State != ActState.dead) pla.MP += MPRecovValue;
                    }
                    break;

                case StagePhase.EnemyPhase:
                    foreach (SLGEnemy ene in enemys)
                    {
                        if (ene.State != ActState.dead) ene.MP += MPRecovValue;
                    }
                    break;
            }
        }

        // 詳細ステータスの描画
        public void DisplayState()
        {
            // Called from Update only during the player phase. The status panel shows while the
            // map has focus and the cursor rests on a unit, and hides on the confirm and weapon
            // windows. Other front objects leave the flag as it was.
            if (this.frontObject == FrontObject.Map)
            {
                if (currentMapState == MapState.enemy || currentMapState == MapState.player)
                {
                    this.characterState.isDisplay = true;
                }
                else this.characterState.isDisplay = false;
            }
            else if (this.frontObject == FrontObject.AtkConfirmWin || this.frontObject == FrontObject.DefConfirmWin
                || this.frontObject == FrontObject.DefWeaponList || this.frontObject == FrontObject.AtkWeaponList)
            {
                this.characterState.isDisplay = false;
            }
        }

        // のーマネージャのフラグ解除
        public void DisplayMenu()
        {
            // Every window is hidden first, then only the one matching frontObject is shown. Front
            // objects with no case, such as Dialog, leave all of them hidden.
            mainMenu.isDisplay = false;
            normalMenu.isDisplay = false;
            movedMenu.isDisplay = false;
            propertiesMenu.isDisplay = false;
            weaponMenu.isDisplay = false;
            itemMenu.isDisplay = false;
            confirmMenu.isDisplay = false;
            missionMenu.isDisplay = false;
            gameoverMenu.isDisplay = false;
            phaseNumMenu.isDisplay = false;
            phaseNumUI.isDisplay = false;

            switch (frontObject)
            {
                case FrontObject.Map:
                    phaseNumUI.isDisplay = true;
                    break;

                case FrontObject.NormalMenu:
                    normalMenu.isDisplay = true;
                    break;

                case FrontObject.MovedMenu:
                    movedMenu.isDisplay = true;
                    break;

                case FrontObject.MainMenu:
                    mainMenu.isDisplay = true;
                    break;

                case FrontObject.Properties:
                    propertiesMenu.isDisplay = true;
                    break;

                case FrontObject.AtkWeaponList: // FALL THROUGH
                case FrontObject.DefWeaponList:
                    weaponMenu.isDisplay = true;
                    break;

                case FrontObject.ItemList:
                    itemMenu.isDisplay = true;
                    break;

                case FrontObject.AtkConfirmWin: // FALL THROUGH 
                case FrontObject.DefConfirmWin:
                    confirmMenu.isDisplay = true;
                    break;

                case FrontObject.Mission: // FALL THROUGH 
                case FrontObject.StageStart:
                    missionMenu.isDisplay = true;
                    break;
              
                case FrontObject.ExitConfirm: // FALL THROUGH 
                case FrontObject.EndPhaseConfirm: // FALL THROUGH 
                case FrontObject.GameOver: // FALL THROUGH 
                case FrontObject.GameWin: // FALL THROUGH 
                case FrontObject.InterruptConfirm:
                    gameoverMenu.isDisplay = true;
                    break;

                case FrontObject.EnemyPhaseNum: // FALL THROUGH 
                case FrontObject.PlayerPhaseNum:
                    phaseNumMenu.isDisplay = true;
                    break;
                default:
                    break;
            }

            // All menus update every frame whether shown or not, so each is expected to check its
            // own isDisplay.
            normalMenu.Update(this);
            movedMenu.Update(this);
            mainMenu.Update(this);
            propertiesMenu.Update(this);
            weaponMenu.Update(this);
            confirmMenu.Update(this);
            missionMenu.Update(this);
            gameoverMenu.Update(this);
            phaseNumMenu.Update(this);
            dialogBox.Update(this);

            phaseNumUI.Update(this);
            itemMenu.Update(this);
        }

        // 入力の確認
        private void InputTest()
        {
            // ボックス移動中、メニュー表示中、味方移動中は入力検査を行わないこと
            if (boxMoving || normalMenu.Moving || movedMenu.Moving || mainMenu.Moving || weaponMenu.Moving || endingBattle)
            {
                // While any of these runs, key presses are neither acted on nor queued, so a press
                // during a slide or animation is lost.
                return;
            }

            // Input also pauses while the selected unit walks. Update brings the moved menu to the
            // front when the walk ends.
            if (isPlayerSelected && selectedPlayer.State == ActState.moving)
            {
                return;
            }

            // 方向
            direction = Vector2.Zero;

            // 方向の確認
            if (ControlHelper.IsUpPress)
            {
                // The checks form one chain: up beats down, down beats left, and so on. A and B
                // are only read when no arrow is held, so holding a direction blocks them.
                direction.Y--;
            }
            else if (ControlHelper.IsDownPress)
            {
                direction.Y++;
            }
            else if (ControlHelper.IsLeftPress)
            {
                direction.X--;
            }
            else if (ControlHelper.IsRightPress)
            {
                direction.X++;
            }
            // 入力の確認
            else if (ControlHelper.IsAJustPress)
            {
                // A uses a just-pressed check, so holding it acts only once, while arrows act
                // every frame they are held.
                PlayerAKeyAct();
            }
            else if (ControlHelper.IsBJustPress)
            {
                Cancel();
            }
            // Called even when no arrow is held. DirectKeyAct ignores a zero direction.
            DirectKeyAct(direction);
        }

        // 敵AI制御
        private void AIControl()
        {
            // 戦闘中またはステージ終了時出力をしない
            // While the enemy phase banner holds the shared delay timer, the enemies wait for it.
            if (endingBattle || endOfStage || frontObject == FrontObject.EnemyPhaseNum) return;

            // 敵フェイズ中か?
            if (phase == StagePhase.EnemyPhase)
            {
                // 最初の敵の場合はディレイを長めにして、徐々にカーソルが動く様子がわかるようにする
                if (activeEnemyNum == 0)
                {
                    // The first enemy of a phase waits 1500 ms. Later calls keep counting down the
                    // same timer until it expires.
                    Delay(1500);
                    if (this.delaying) return;
                }

                // 敵を一体も選択していない場合にはまず敵を選択する
                if (!isEnemySelected)
                {
                    // SelectEnemy may instead end the enemy phase. The cursor only follows when
                    // the phase is still the enemy phase.
                    SelectEnemy();

                    // マップ状態を更新してマップカーソルを動かす
                    if (phase == StagePhase.EnemyPhase)
                    {
                        this.SetBoxPosition(selectedEnemy.Position);
                    }
                }

                // 敵を選択中の時
                else
                {
                    // 行動決定状態
                    if (selectedEnemy.State == ActState.selected)
                    {
                        // Each selected enemy pauses 500 ms before deciding, so the cursor's
                        // arrival can be seen.
                        Delay(500);
                        if (!this.delaying)
                        {

                            // 武器・AIタイプ共通で使用可能判定をつける
                            // 使用可能判定の付いた武器が１つもない場合の行動↓
                            selectedEnemy.MarkUsableWeapons();

                            // AIタイプ分岐
                            // 突撃
                            if (selectedEnemy.Type == AIType.attack)
                            {
                                // 最大射程で最大攻撃力を持つ武器を呼び出す
                                selectedEnemy.ResetBestWeapon();

                                // 最大射程で最大攻撃力を持つ武器はあるか?
                                if (!selectedEnemy.BestWeaponExist)
                                {
                                    // 行動を終了させる
                                    selectedEnemy.Standby();
                                }
                                else
                                {
                                    // 最大攻撃力を持つ武器を使う
                                    if (!selectedEnemy.TryBestWeapon())
                                    {
                                        // 使用可能な武器はあるか
                                        if (selectedEnemy.UsableWeaponNum == 0)
                                        {
                                            // With nothing usable in range the enemy walks.
                                            // WFSPathSelect returning its own cell means no move,
                                            // and the enemy then tries a weapon once more or ends
                                            // its turn.
                                            Vector2 desPos = selectedEnemy.WFSPathSelect();

                                            // 移動先が現在地の場合には待機する
                                            if (desPos != selectedEnemy.Position)
                                            {
                                                EnemyMoveTo(desPos);
                                            }
                                            else
                                            {
                                                selectedEnemy.MarkUsableWeapons();
                                                if (!selectedEnemy.WeaponSelect())
                                                {
                                                    selectedEnemy.Standby();
                                                }
                                            }
                                        }
                                        else
                                        {
                                            bool isBestWeaponRemote = selectedEnemy.IsBestWeaponRemote;

                                            // 最大距離攻撃で無い場合
                                            if (!isBestWeaponRemote)
                                            {
                                                Random rand = new Random();
                                                // rand.Next(6) returns 0 to 5, and only 5 passes
                                                // rate > 4, so about 1 in 6 decisions attack from
                                                // where the enemy stands and the rest try to move
                                                // first.
                                                int rate = rand.Next(6);
                                                if (rate > 4)
                                                {
                                                    selectedEnemy.WeaponSelect();
                                                }
                                                else
                                                {
                                                    // Same move-or-stand rule as above.
                                                    Vector2 desPos = selectedEnemy.WFSPathSelect();

                                                    // 移動先が現在地の場合には待機する
                                                    if (desPos != selectedEnemy.Position)
                                                    {
                                                        EnemyMoveTo(desPos);
                                                    }
                                                    else
                                                    {
                                                        selectedEnemy.MarkUsableWeapons();
                                                        if (!selectedEnemy.WeaponSelect())
                                                        {
                                                            selectedEnemy.Standby();
                                                        }
                                                    }
                                                }
                                            }
                                            // 最大距離攻撃で有った場合
                                            else if (isBestWeaponRemote)
                                            {
                                                selectedEnemy.WeaponSelect();
                                            }
                                            // それ以外ならもう知らん 諦めて
                                            else return;
                                        }
                                    }
                                }
                            }
                            // 待機
                            else
                            {
                                // 攻撃可能であれば行動決定状態
                                if (!selectedEnemy.WeaponSelect())
                                {
                                    selectedEnemy.Standby();
                                }
                            }
                        }
                    }

                    // 移動済み(行動可能)状態
                    else if (selectedEnemy.State == ActState.moved)
                    {
                        // 使用可能かを武器にマーク
                        selectedEnemy.MarkUsableWeapons();

                        // After a move the enemy attacks if a weapon now reaches a target,
                        // otherwise it ends its turn.
                        if (!selectedEnemy.WeaponSelect())
                        {
                            selectedEnemy.Standby();
                        }
                    }

                    // 攻撃可能状態
                    else if (selectedEnemy.State == ActState.attackReady)
                    {
                        // A 690 ms pause before choosing the target. TargetLockOn picks from the
                        // player list, and the cursor jumps there before the attack so the target
                        // is visible.
                        Delay(690);
                        if (!this.delaying)
                        {
                            // 攻撃対象を決定
                            Vector2 targetPos = selectedEnemy.TargetLockOn(this.players);

                            //カーソル移動
                            SetBoxPosition(targetPos);

                            EnemyAttack(targetPos);
                        }
                    }
                }
            }
        }

        // 現在のマップの状況を更新する
        protected void UpdateMapState()
        {
            //マップカーソルがマス目に正確に位置する時
            if (this.map.BoxPosition.X == (int)map.BoxPosition.X && this.map.BoxPosition.Y == (int)map.BoxPosition.Y) 
            {
                // カーソルのある位置のマス目は空、プレイヤー、エネミーのいずれかを保持する
                this.currentMapState = this.map.Map[(int)this.map.BoxPosition.X, (int)this.map.BoxPosition.Y];
            }
            else
            {
                // 不定状態
                this.currentMapState = MapState.empty;
            }
        }

        // 更新
        public void Update()
        {
            // ロード中は背景更新しない
            if (backgroundLoading) return;

            // 更新
            Update(this);

		    // LOADING完了後は直ちにスクリプト実行を再開する
            while (commandQueue.Count > 0)
            {
                // コマンドを継続するかどうか
                continueScript = true;

                // コマンドを実行し、実行終了したコマンドはキューから除く
                orders(commandQueue.Peek());

                // Repeated commands keep their waitTimeMs, so it keeps growing while they stay at
                // the head.
                if (!repeatCommand)
                {
                    commandQueue.Dequeue();

                    // wait時間をリセットする時間オフセットをリセットする
                    waitTimeMs = 0.0;
                }
                // Cleared so a handler must raise it again on each call to stay queued.
                repeatCommand = false;

                // continueScriptがfalseなら、そのコマンド(障害物判定ｔなど)で処理を中断する
                if (!continueScript) break;
            }

            // 経過時間
            stageTimeMs += TimeHelper.ElapsedGameTimeMs;
            // Both clocks advance after the queue has been processed, so a command dequeued this
            // frame starts the next one at 0.
            waitTimeMs += TimeHelper.ElapsedGameTimeMs;

            // 現在のマップの状況を更新する
            UpdateMapState();
            // The status panel reads the map state refreshed just above.
            characterState.Update(this);

            // フェイズナンバー(表示のみ)
            if (frontObject == FrontObject.PlayerPhaseNum || frontObject == FrontObject.EnemyPhaseNum)
            {
                // Banners close after 3000 ms on the shared timer, or earlier when A or B jumps
                // back to the map.
                Delay(3000);
                if (!this.delaying) frontObject = FrontObject.Map;
            }

            // バトルのやり直し
            if (Stage.returnOK)
            {
                // The flag is cleared at once so the battle result is applied only once.
                Stage.returnOK = false;
                this.returnTimeMs = TimeHelper.TotalGameTimeMs;

                // バトルをやり直した場合の修正処理
                // 変更フラグ
                if (attackingCharacter.State == ActState.attacking)
                {
                    // The weapon lock is released before EndBattle puts the combatants into their
                    // final states.
                    attackingCharacter.ReleaseWeapon();
                    if (phase == StagePhase.PlayerPhase)
                    {
                        if (isTimeOver) EndBattle((int)SLGStage.playerRemain, (int)SLGStage.enemyRemain, SLGStage.playerRemainMP, SLGStage.enemyRemainMP, false, false);
                        else EndBattle((int)SLGStage.playerRemain, (int)SLGStage.enemyRemain, SLGStage.playerRemainMP, SLGStage.enemyRemainMP, !SLGStage.playerWin, SLGStage.playerWin);
                    }
                    else
                    {
                        if (isTimeOver) EndBattle((int)SLGStage.enemyRemain, (int)SLGStage.playerRemain, SLGStage.enemyRemainMP, SLGStage.playerRemainMP, false, false);
                        else EndBattle((int)SLGStage.enemyRemain, (int)SLGStage.playerRemain, SLGStage.enemyRemainMP, SLGStage.playerRemainMP, SLGStage.playerWin, !SLGStage.playerWin);
                    }
                }
            }

            // バトル中でない場合は、操作の受け付けを行う
            if (!this.inBattle)
            {
                // 停止中はやらない
                if (currentScreen.ScreenState == ScreenState.Active)
                    BGMManager.PlayBG(BGMManager.Tracks.RALROTOR_02);
                // Music and input run only outside a battle. AIControl below runs every frame and
                // gates itself.
                InputTest();
            }
            AIControl();

            // プレイヤーフェイズの時
            if (this.phase == StagePhase.PlayerPhase)
                DisplayState();

            // Runs after input and AI, so windows shown this frame follow the front object chosen
            // this frame.
            DisplayMenu();

            // ボックスを移動中か
            if (boxMoving)
            {
                // While the box slides the map advances it, and the units are redrawn relative to
                // it. boxMoving clears when the slide ends.
                map.Update();

                ResetPositionOffset();

                boxMoving = map.Moving;
            }
            else if (endingBattle)
            {
                // After a battle both combatants animate until both reach standby, or until one is
                // dead, when the stage end conditions are checked.
                attackingCharacter.Update();
                defendingCharacter.Update();

                if (attackingCharacter.State == ActState.dead || defendingCharacter.State == ActState.dead)
                {
                    this.endingBattle = false;
                    TestStageEnd();
                }
                else if (attackingCharacter.State == ActState.standby && defendingCharacter.State == ActState.standby)
                {
                    this.endingBattle = false;
                }
            }
            else if (isPlayerSelected)
            {
                selectedPlayer.Update();

                // 移動させた状態か?
                if (selectedPlayer.State == ActState.moved)
                {
                    // When the walk ends the moved menu comes to the front, offering the actions
                    // left after moving.
                    frontObject = FrontObject.MovedMenu;
                }
                if (selectedPlayer.State == ActState.standby)
                {
                    // Standby or dead ends the selection, so the next A on the map selects afresh.
                    this.isPlayerSelected = false;  // 「動作終了」の味方を解除
                }

                else if (selectedPlayer.State == ActState.dead)
                {
                    this.isPlayerSelected = false;  // 「動作終了」の味方を解除
                }
            }

            else if (isEnemySelected)
            {
                selectedEnemy.Update();
                // Clearing the selection lets AIControl pick the next enemy on a later frame.
                if (selectedEnemy.State == ActState.standby)
                    this.isEnemySelected = false; // 待機状態は敵の行動終了の表れ
                else if (selectedEnemy.State == ActState.dead)
                {
                    this.isEnemySelected = false;  // 「動作終了」の敵ユニットを解除
                }
            }
        }

        // 描画
        public void Draw()
        {
            // ロード中なら
            if (backgroundLoading)
            {
                // While loading only the black cover, the loading animation and the text are
                // drawn. The textures were created before the thread started.
                blank.RenderOnScreen(0, 0, Color.Black, 0.49999f);
                loading.ARenderOnScreen(new Point(650, 650), 0.499999f);
                SPGame.GlobalSprite.Write("LOADING...", new Vector2(730, 660), Color.White, 0.499999f);
            }
            else
            {
                // (Fade IN対応)
                blank.RenderOnScreen(0, 0, ColorHelper.AlphaColor(Color.Black, 1.0f - this.TransitionPosition), 0.5f);

                dialogBox.Draw(this);

                map.Draw();
                // Draw order is map, players, enemies, barricades, then every menu. Menus not
                // shown are expected to skip drawing themselves.
                foreach (SLGPlayer player in players) player.Draw();
                foreach (SLGEnemy enemy in enemys) enemy.Draw();
                foreach (SLGBarricade barricade in barricades) barricade.Draw(this);

                normalMenu.Draw(this);
                movedMenu.Draw(this);
                mainMenu.Draw(this);
                propertiesMenu.Draw(this);
                weaponMenu.Draw(this);
                confirmMenu.Draw(this);
                missionMenu.Draw(this);
                gameoverMenu.Draw(this);
                phaseNumMenu.Draw(this);
                phaseNumUI.Draw(this);
                characterState.Draw(this);
                itemMenu.Draw(this);
            }
        }

        public void AddOrder(Extend newOrder)
        {
            // Combines the handler onto the multicast delegate, so every queued command Update
            // runs is passed to every handler added here, in order of addition.
            orders += newOrder;
        }

        public void AddForeOrder(Extend newOrder)
        {
            // Handlers added here receive each queued command once during the load pass.
            foreOrders += newOrder;
        }

        /// <summary>
        /// Placeholder start for both delegates so they are never null before any handler is added.
        /// </summary>
        protected void EmptyOrder(List<string> args)
        {
        }

        // ステージ開始
        public void StageStart()
        {
            // Returns the focus that StagePause saved, so play resumes in the same window.
            isStageRunning = true;
            frontObject = lastObject;
        }

        // ステージ一時停止
        public void StagePause()
        {

            // Saves the current front object and puts the dialog in front. While the front is
            // Dialog, A and B fall through to their default cases and no window is shown.
            isStageRunning = false;
            lastObject = frontObject;
            frontObject = FrontObject.Dialog;
        }
    }
}
