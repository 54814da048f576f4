/*
 * Reads a stage script and turns its commands into calls on the current SLGStage. The script's
 * extension, AddOrder, only enqueues each parsed argument list into the stage's CommandQueue. The
 * handlers that the constructor registers with the stage receive those lists, and each handler
 * acts only when the lower-cased first field matches its own command name. Board setup is
 * registered through AddForeOrder: map, weapons, units and barricades. Dialogue, waiting, start,
 * pause and end handling are registered through AddOrder. Handlers report back by setting the
 * stage's continueScript and repeatCommand flags.
 */
namespace LORVEVIK.MainGame.ScriptManager
{
    using Helper;
    using KScript;
    using MainGame.SLG;
    using Manager;
    using Microsoft.Xna.Framework;
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using Graphics;
    /// <summary>
    /// 大关卡脚本管理
    /// </summary>
    [Serializable]
    public class SLGStageScriptManager
    {
        /// <summary>
        /// 对话指令
        /// </summary>
        protected const string MESSAGE = @"mes";

        /// <summary>
        /// 角色名指令
        /// </summary>
        protected const string ROLE = @"role";

        /// <summary>
        /// 等待指令
        /// </summary>
        protected const string WAIT = @"wait";

        /// <summary>
        /// Command name for waiting on a click or an A press; see WaitClick.
        /// </summary>
        protected const string WAITCLICK = @"waitclick";

        /// <summary>
        /// 选项指令
        /// </summary>
        protected const string SELECT = @"select";

        /// <summary>
        /// 开始游戏指令
        /// </summary>
        protected const string GAME = @"game";

        /// <summary>
        /// 暂停指令
        /// </summary>
        protected const string PAUSE = @"pause";

        /// <summary>
        /// 子弹源指令
        /// </summary>
        protected const string BULLETSOURCE = "bulletsource";

        protected const string TEST = @"test";

        protected const string BARRAGE = @"barrage";

        protected const string SETBARRICADE = @"setbarricade";

        protected const string SETPLAYER = @"setplayer";

        protected const string SETENEMY = @"setenemy";

        protected const string ADDWEAPON = @"addweapon";

        protected const string CHANGEENEMY = @"changeenemy";

        protected const string LOADMAP = @"loadmap";

        protected const string WAITINGFOREND = @"waitingforend";

        protected const string EXIT = "exit";

        [NonSerialized]
        protected Script script;
        protected SLGStage currentStage;
        protected double waitClickBufferTimeMs = 200;
        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="stage"></param>
        /// <param name="filename"></param>
        public SLGStageScriptManager(SLGStage stage, string filename)
        {
            currentStage = stage;
            // The script is looked up under the SLGStage/ folder, while Reload later passes its
            // filename to Script.Reload without this prefix.
            this.script = new Script("SLGStage/" + filename);
            // The script's only extension queues each parsed command on the stage; the handlers
            // registered below are what act on the queued lists.
            this.script.AddExtension(new Extend(AddOrder));
            this.currentStage.AddOrder(new Extend(Wait));
            this.currentStage.AddOrder(new Extend(WaitClick));
            this.currentStage.AddOrder(new Extend(Mes));
            this.currentStage.AddOrder(new Extend(Role));
            this.currentStage.AddOrder(new Extend(GameStart));
            this.currentStage.AddOrder(new Extend(GamePause));

            this.currentStage.AddForeOrder(new Extend(LoadMap));
            this.currentStage.AddForeOrder(new Extend(AddWeapon));
            this.currentStage.AddForeOrder(new Extend(SetEnemy));
            this.currentStage.AddForeOrder(new Extend(SetPlayer));
            this.currentStage.AddForeOrder(new Extend(SetBarricade));
            this.currentStage.AddOrder(new Extend(WaitEnd));
            this.currentStage.AddOrder(new Extend(Exit));
        }
        
        /// <summary>
        /// Reloads the same Script instance, so the extension and the handlers registered on the
        /// stage stay in place.
        /// </summary>
        public void Reload(string filename)
        {
            this.script.Reload(filename);
        }

        protected void Exit(List<string> args)
        {
            if (args[0].ToLower() == EXIT)
            {
                
            }
        }

        /// <summary>
        /// Sets continueScript on every call until the stage reports EndOfStage; once it does, the
        /// flag is left untouched.
        /// </summary>
        protected void WaitEnd(List<string> args)
        {
            if (args[0].ToLower() == WAITINGFOREND)
            {
                if(!this.currentStage.EndOfStage)
                    this.currentStage.continueScript = true;
            }
        }

        /// <summary>
        /// Needs exactly 20 fields, or the command is ignored: name, key flag, health, mp,
        /// mobility, attack, defence, willPow, level, experience, AI, map x and y, direction x and
        /// y, origin x and y, asset name and assist type. A non-integer numeric field makes
        /// int.Parse throw a FormatException.
        /// </summary>
        protected void SetEnemy(List<string> args)
        {
            if (args[0].ToLower() == SETENEMY)
            {
                if (args.Count == 20)
                {
                    string name = args[1];
                    // Any nonzero value, negatives included, counts as true.
                    bool isKey = int.Parse(args[2]) == 0 ? false : true;
                    int health = int.Parse(args[3]);
                    int mp = int.Parse(args[4]);
                    int mobility = int.Parse(args[5]);
                    int attack = int.Parse(args[6]);
                    int defence = int.Parse(args[7]);
                    int willPow = int.Parse(args[8]);
                    int level = int.Parse(args[9]);
                    int experience = int.Parse(args[10]);
                    // The integer is cast straight to AIType, so a value with no named member
                    // still becomes an AIType.
                    AIType AI = (AIType)int.Parse(args[11]);
                    int posX = int.Parse(args[12]);
                    int posY = int.Parse(args[13]);
                    Vector2 mapPosition = new Vector2(posX, posY);

                    int directionX = int.Parse(args[14]);
                    int directionY = int.Parse(args[15]);
                    Vector2 direction = new Vector2(directionX, directionY);

                    int originX = int.Parse(args[16]);
                    int originY = int.Parse(args[17]);
                    Vector2 origin = new Vector2(originX, originY);
                    string assetName = args[18];
                    AssistType assist = (AssistType)int.Parse(args[19]);

                    this.currentStage.AddEnemies(name, isKey, health, mp, mobility, attack, defence, willPow, level,
                        experience, AI, mapPosition, direction, origin, SPGame.GlobalSprite, assetName, assist);
                    // After the enemy is added, its starting cell is marked MapState.enemy on the
                    // map.
                    this.currentStage.Map.SetMapState(posX, posY, MapState.enemy);
                }
            }
        }

        /// <summary>
        /// Uses the setenemy layout without the AI field, so it needs exactly 19 fields and every
        /// later index moves down by one. For example, map x is args[11] here but args[12] for
        /// enemies.
        /// </summary>
        protected void SetPlayer(List<string> args)
        {
            if (args[0].ToLower() == SETPLAYER)
            {
                if (args.Count == 19)
                {
                    string name = args[1];
                    bool isKey = int.Parse(args[2]) == 0 ? false : true;
                    int health = int.Parse(args[3]);
                    int mp = int.Parse(args[4]);
                    int mobility = int.Parse(args[5]);
                    int attack = int.Parse(args[6]);
                    int defence = int.Parse(args[7]);
                    int willPow = int.Parse(args[8]);
                    int level = int.Parse(args[9]);
                    int experience = int.Parse(args[10]);
                    int posX = int.Parse(args[11]);
                    int posY = int.Parse(args[12]);
                    Vector2 mapPosition = new Vector2(posX, posY);

                    int directionX = int.Parse(args[13]);
                    int directionY = int.Parse(args[14]);
                    Vector2 direction = new Vector2(directionX, directionY);

                    int originX = int.Parse(args[15]);
                    int originY = int.Parse(args[16]);
                    Vector2 origin = new Vector2(originX, originY);
                    string assetName = args[17];
                    AssistType assist = (AssistType)int.Parse(args[18]);
                    this.currentStage.AddPlayers(name, isKey, health, mp, mobility, attack, defence, willPow, level,
                        experience, mapPosition, direction, origin, SPGame.GlobalSprite, assetName, assist);
                    this.currentStage.Map.SetMapState(posX, posY, MapState.player);
                }
            }
        }

        /// <summary>
        /// Has two forms, and any other field count does nothing. Six fields (origin x, y, map x,
        /// y, asset) add a drawn barricade, and this form does not set a map state itself. Three
        /// fields (map x, y) only mark that cell as MapState.barricade, with no sprite.
        /// </summary>
        protected void SetBarricade(List<string> args)
        {
            if (args[0].ToLower() == SETBARRICADE)
            {
                if (args.Count == 6)
                {
                    int originX = int.Parse(args[1]);
                    int originY = int.Parse(args[2]);
                    Vector2 origin = new Vector2(originX, originY);

                    int posX = int.Parse(args[3]);
                    int posY = int.Parse(args[4]);
                    Vector2 mapPosition = new Vector2(posX, posY);

                    this.currentStage.AddBarricades(this.currentStage.Map, origin, mapPosition, SPGame.GlobalSprite, args[5]);
                }

                if (args.Count == 3)
                {
                    int posX = int.Parse(args[1]);
                    int posY = int.Parse(args[2]);

                    this.currentStage.Map.SetMapState(posX, posY, MapState.barricade);
                }
            }
        }

        /// <summary>
        /// Needs exactly 13 fields. The weapon goes to whichever unit was added last, so a script
        /// must put addweapon after the setplayer or setenemy it belongs to. A nonzero field 11
        /// picks the last player and zero picks the last enemy. Last() throws
        /// InvalidOperationException if the chosen list is empty.
        /// </summary>
        protected void AddWeapon(List<string> args)
        {
            if (args[0].ToLower() == ADDWEAPON)
            {
                if (args.Count == 13)
                {
                    string name = args[1];
                    int power = int.Parse(args[2]);
                    int cost = int.Parse(args[3]);
                    int maxRange = int.Parse(args[4]);
                    int minRange = int.Parse(args[5]);
                    int duration = int.Parse(args[6]);
                    int backOff = int.Parse(args[7]);
                    bool isRemote = int.Parse(args[8]) == 0 ? false : true;
                    WeaponType weaponType = (WeaponType)int.Parse(args[9]);
                    int unlockTime = int.Parse(args[10]);
                    bool ifToPlayer = int.Parse(args[11]) == 0 ? false : true;
                    string assetName = args[12];
                    if (ifToPlayer)
                    {
                        this.currentStage.Players.Last().AddWeapon(name, power, cost, maxRange, minRange,
                            duration, backOff, isRemote, weaponType, this.currentStage.Map, unlockTime, assetName);
                    }
                    else
                    {
                        this.currentStage.Enemies.Last().AddWeapon(name, power, cost, maxRange, minRange,
                            duration, backOff, isRemote, weaponType, this.currentStage.Map, unlockTime, assetName);
                    }
                }
            }
        }

        protected void LoadMap(List<string> args)
        {
            if (args[0].ToLower() == LOADMAP)
            {
                // Fields: map x and y, row and column counts, grid width and height, two angles in
                // degrees, map asset, box x and y, and box offset x and y.
                if (args.Count == 14)
                {
                    int X = int.Parse(args[1]);
                    int Y = int.Parse(args[2]);
                    int rowCount = int.Parse(args[3]);
                    int columnCount = int.Parse(args[4]);
                    double gridWidth = double.Parse(args[5]);
                    double gridHeight = double.Parse(args[6]);
                    // Degrees become radians using pi as 3.1415926; for example, 45 becomes about
                    // 0.7854.
                    double angleAlpha = 3.1415926 * (double.Parse(args[7]) / 180);
                    double angleBeta = 3.1415926 * (double.Parse(args[8]) / 180);
                    string mapAssetName = args[9];
                    int boxX = int.Parse(args[10]);
                    int boxY = int.Parse(args[11]);
                    int boxOffsetX = int.Parse(args[12]);
                    int boxOffsetY = int.Parse(args[13]);
                    this.currentStage.Map.LoadMap(new Vector2(X, Y), rowCount,
                        columnCount, gridWidth, gridHeight, angleAlpha, angleBeta, 
                        SPGame.GlobalSprite, mapAssetName, new Vector2(boxX, boxY),
                        new Vector2(boxOffsetX, boxOffsetY));
                }

                // The 8-field form uses fixed tile step, angles and box offset defaults. Its
                // radian values match about 68.64° and 34.32°.
                if (args.Count == 8)
                {
                    int X = int.Parse(args[1]);
                    int Y = int.Parse(args[2]);
                    int rowCount = int.Parse(args[3]);
                    int columnCount = int.Parse(args[4]);
                    string mapAssetName = args[5];
                    int boxX = int.Parse(args[6]);
                    int boxY = int.Parse(args[7]);
                    this.currentStage.Map.LoadMap(new Vector2(X, Y), rowCount,
                        columnCount, 62.962290301, 62.962290301, 1.1980307279058642, 0.5990153639520595,
                        SPGame.GlobalSprite, mapAssetName, 
                        new Vector2(boxX, boxY), new Vector2(460, 384));
                }
            }
        }

        /// <summary>
        /// Sets continueScript while the stage's WaitTimeMs is still below the requested
        /// milliseconds. For example, wait 500 with WaitTimeMs at 320 sets the flag, and at 500 it
        /// no longer does. A missing second field throws ArgumentOutOfRangeException, and a
        /// non-numeric one throws FormatException.
        /// </summary>
        protected void Wait(List<string> args)
        {
            if (args[0].ToLower() == WAIT)
            {
                double timeMs = double.Parse(args[1]);
                if (currentStage.WaitTimeMs < timeMs)
                {
                    currentStage.continueScript = true;
                }
            }
        }

        /// <summary>
        /// Holds through repeatCommand rather than continueScript. Each call clears continueScript
        /// and sets repeatCommand to true. It sets repeatCommand to false only in a frame where the
        /// left mouse button or A was just pressed.
        /// </summary>
        protected void WaitClick(List<string> args)
        {
            if (args[0].ToLower() == WAITCLICK)
            {
                if (InputManager.MouseLeftButtonJustPressed || ControlHelper.IsAJustPress)
                {
                    this.currentStage.repeatCommand = false;
                }
                else
                {
                    this.currentStage.repeatCommand = true;
                }
                this.currentStage.continueScript = false;
            }
        }

        protected void Mes(List<string> args)
        {
            if (args[0].ToLower() == MESSAGE)
            {
                // Every mes turns the message display on. A role other than player1, player2 or
                // boss still turns the name display on but changes neither the name nor the
                // speaker.
                this.currentStage.IsMessageDisplay = true;
                // With a role, the fields are role, name and text; without one, only the text.
                if (args.Count <= 2)
                {
                    this.currentStage.IsRoleNameDisplay = false;
                }
                else
                {
                    this.currentStage.IsRoleNameDisplay = true;
                    // player1 and player2 share the left name slot and differ only in
                    // CurrentSpeaker, while boss uses the right slot.
                    if (args[1].ToLower() == "player1")
                    {
                        this.currentStage.DialogBox.LeftRoleName = args[2];
                        this.currentStage.DialogBox.CurrentSpeaker = SLG.UI.Speaker.Player1;
                    }
                    else if (args[1].ToLower() == "player2")
                    {
                        this.currentStage.DialogBox.LeftRoleName = args[2];
                        this.currentStage.DialogBox.CurrentSpeaker = SLG.UI.Speaker.Player2;
                    }
                    else if (args[1].ToLower() == "boss")
                    {
                        this.currentStage.DialogBox.RightRoleName = args[2];
                        this.currentStage.DialogBox.CurrentSpeaker = SLG.UI.Speaker.Boss;
                    }
                }
                // The text is the last field, and a bare mes shows none.
                this.currentStage.DialogBox.Message = args.Count > 1 ? args[args.Count - 1] : "";
            }
        }

        protected void Role(List<string> args)
        {
            // Field 2 is first looked up in the stage's variables, so a stored TextureSP is
            // reused; a new texture is loaded by that asset name only when no such entry exists.
            // Field 1 picks the portrait slot. An unknown role still fetches or loads the texture
            // but assigns it nowhere.
            if (args[0].ToLower() == ROLE)
            {
                if (args.Count > 0)
                {
                    TextureSP roleTex;
                    if (currentStage.variables.Contains(args[2]))
                    {
                        roleTex = (TextureSP)currentStage.variables[args[2]];
                    }
                    else
                    {
                        roleTex = new TextureSP(SPGame.GlobalSprite, args[2]);
                    }
                    if (args[1].ToLower() == "player1")
                    {
                        this.currentStage.DialogBox.Player1RoleCG = roleTex;
                    }
                    else if (args[1].ToLower() == "player2")
                    {
                        this.currentStage.DialogBox.Player2RoleCG = roleTex;
                    }
                    else if (args[1].ToLower() == "boss")
                    {
                        this.currentStage.DialogBox.RightRoleCG = roleTex;
                    }
                }
            }
        }

        protected void GameStart(List<string> args)
        {
            // Hides the dialogue box before the stage starts.
            if (args[0].ToLower() == GAME)
            {
                this.currentStage.IsMessageDisplay = false;
                this.currentStage.StageStart();
            }
        }

        protected void GamePause(List<string> args)
        {
            if (args[0].ToLower() == PAUSE)
            {
                this.currentStage.StagePause();
            }
        }

        protected void AddOrder(List<string> args)
        {
            // Queues the list as it is, with no name check; matching happens inside each handler.
            this.currentStage.CommandQueue.Enqueue(args);
        }

        /// <summary>
        /// 开始执行命令
        /// </summary>
        public void Execute()
        {
            // Running the script passes its commands through AddOrder into the stage's
            // CommandQueue.
            this.script.Run();
        }
    }
}
