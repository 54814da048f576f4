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
        /// <summary>
        /// Declared as a delay before a click is accepted; nothing in this class reads it.
        /// </summary>
        protected double waitClickBufferTimeMs = 200;
        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="stage"></param>
        /// <param name="filename"></param>
        public SLGStageScriptManager(SLGStage stage, string filename)
        {
            currentStage = stage;
            // The script path is relative to the SLGStage folder.
            this.script = new Script("SLGStage/" + filename);
            // The script interpreter only queues commands. The stage handlers run them later, one
            // per stage update.
            this.script.AddExtension(new Extend(AddOrder));
            this.currentStage.AddOrder(new Extend(Wait));
            this.currentStage.AddOrder(new Extend(WaitClick));
            this.currentStage.AddOrder(new Extend(Mes));
            this.currentStage.AddOrder(new Extend(Role));
            this.currentStage.AddOrder(new Extend(GameStart));
            this.currentStage.AddOrder(new Extend(GamePause));

            // These are registered as fore orders, separate from ordinary orders; the handling of
            // the two lists is decided by SLGStage.
            this.currentStage.AddForeOrder(new Extend(LoadMap));
            this.currentStage.AddForeOrder(new Extend(AddWeapon));
            this.currentStage.AddForeOrder(new Extend(SetEnemy));
            this.currentStage.AddForeOrder(new Extend(SetPlayer));
            this.currentStage.AddForeOrder(new Extend(SetBarricade));
            this.currentStage.AddOrder(new Extend(WaitEnd));
            this.currentStage.AddOrder(new Extend(Exit));
        }
        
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

        protected void WaitEnd(List<string> args)
        {
            if (args[0].ToLower() == WAITINGFOREND)
            {
                if(!this.currentStage.EndOfStage)
                    this.currentStage.continueScript = true;
            }
        }

        protected void SetEnemy(List<string> args)
        {
            if (args[0].ToLower() == SETENEMY)
            {
                // Only the exact 20-field form is accepted. Any other count is silently ignored,
                // and a non-integer field throws FormatException.
                if (args.Count == 20)
                {
                    string assetName = args[1];
                    bool ifFront = int.Parse(args[2]) == 0 ? false : true;
                    int frame = int.Parse(args[3]);
                    int x = int.Parse(args[4]);
                    int y = int.Parse(args[5]);
                    int width = int.Parse(args[6]);
                    int height = int.Parse(args[7]);
                    int HPincrease = int.Parse(args[8]);
                    int DFincrease = int.Parse(args[9]);
                    int MPincrease = int.Parse(args[10]);
                    AIType AI = (AIType)int.Parse(args[11]);
                    int posX = int.Parse(args[12]);
                    int posY = int.Parse(args[13]);
                    Vector2 mapPosition = new Vector2(posX, posY);

                    int posX12 = int.Parse(args[14]);
                    int posY12 = int.Parse(args[15]);
                    Vector2 limitPostion1 = new Vector2(posX12, posY12);

                    int posX21 = int.Parse(args[16]);
                    int posY21 = int.Parse(args[17]);
                    Vector2 limitPostion2 = new Vector2(posX21, posY21);
                    string weapon = args[18];
                    AssistType assist = (AssistType)int.Parse(args[19]);

                    this.currentStage.AddEnemies(assetName, ifFront, frame, x, y, width, height, HPincrease, DFincrease,
                        MPincrease, AI, mapPosition, limitPostion1, limitPostion2, SPGame.GlobalSprite, weapon, assist);
                    // The map cell is marked as enemy-occupied so later placement and movement see
                    // it.
                    this.currentStage.Map.SetMapState(posX, posY, MapState.enemy);
                }
            }
        }

        protected void SetPlayer(List<string> args)
        {
            if (args[0].ToLower() == SETPLAYER)
            {
                // Players use 19 fields. Compared with setenemy, the AI field at index 11 is
                // dropped and every later index moves down by one.
                if (args.Count == 19)
                {
                    string assetName = args[1];
                    bool ifFront = int.Parse(args[2]) == 0 ? false : true;
                    int frame = int.Parse(args[3]);
                    int x = int.Parse(args[4]);
                    int y = int.Parse(args[5]);
                    int width = int.Parse(args[6]);
                    int height = int.Parse(args[7]);
                    int HPincrease = int.Parse(args[8]);
                    int DFincrease = int.Parse(args[9]);
                    int MPincrease = int.Parse(args[10]);
                    int posX = int.Parse(args[11]);
                    int posY = int.Parse(args[12]);
                    Vector2 mapPosition = new Vector2(posX, posY);

                    int posX12 = int.Parse(args[13]);
                    int posY12 = int.Parse(args[14]);
                    Vector2 limitPostion1 = new Vector2(posX12, posY12);

                    int posX21 = int.Parse(args[15]);
                    int posY21 = int.Parse(args[16]);
                    Vector2 limitPostion2 = new Vector2(posX21, posY21);
                    string weapon = args[17];
                    AssistType assist = (AssistType)int.Parse(args[18]);
                    this.currentStage.AddPlayers(assetName, ifFront, frame, x, y, width, height, HPincrease, DFincrease,
                        MPincrease, mapPosition, limitPostion1, limitPostion2, SPGame.GlobalSprite, weapon, assist);
                    this.currentStage.Map.SetMapState(posX, posY, MapState.player);
                }
            }
        }

        protected void SetBarricade(List<string> args)
        {
            if (args[0].ToLower() == SETBARRICADE)
            {
                // The 6-field form creates a barricade object. The 3-field form below only marks
                // the cell as blocked, with nothing drawn.
                if (args.Count == 6)
                {
                    int posX = int.Parse(args[1]);
                    int posY = int.Parse(args[2]);
                    Vector2 mapPosition = new Vector2(posX, posY);

                    int limitX = int.Parse(args[3]);
                    int limitY = int.Parse(args[4]);
                    Vector2 limitPostion = new Vector2(limitX, limitY);

                    this.currentStage.AddBarricades(this.currentStage.Map, mapPosition, limitPostion, SPGame.GlobalSprite, args[5]);
                }

                if (args.Count == 3)
                {
                    int posX = int.Parse(args[1]);
                    int posY = int.Parse(args[2]);

                    this.currentStage.Map.SetMapState(posX, posY, MapState.barricade);
                }
            }
        }

        protected void AddWeapon(List<string> args)
        {
            if (args[0].ToLower() == ADDWEAPON)
            {
                // The weapon goes to the most recently added player or enemy. Last() throws if
                // none has been added yet, so setplayer or setenemy must come first.
                if (args.Count == 13)
                {
                    string anotherWeapon = args[1];
                    int frame = int.Parse(args[2]);
                    int x = int.Parse(args[3]);
                    int y = int.Parse(args[4]);
                    int width = int.Parse(args[5]);
                    int height = int.Parse(args[6]);
                    int weaponNO = int.Parse(args[7]);
                    bool ifFront = int.Parse(args[8]) == 0 ? false : true;
                    WeaponType weaponType = (WeaponType)int.Parse(args[9]);
                    int addHit = int.Parse(args[10]);
                    bool ifToPlayer = int.Parse(args[11]) == 0 ? false : true;
                    string s = args[12];
                    if (ifToPlayer)
                    {
                        this.currentStage.Players.Last().AddWeapon(anotherWeapon, frame, x, y, width,
                            height, weaponNO, ifFront, weaponType, this.currentStage.Map, addHit, s);
                    }
                    else
                    {
                        this.currentStage.Enemies.Last().AddWeapon(anotherWeapon, frame, x, y, width,
                            height, weaponNO, ifFront, weaponType, this.currentStage.Map, addHit, s);
                    }
                }
            }
        }

        protected void LoadMap(List<string> args)
        {
            if (args[0].ToLower() == LOADMAP)
            {
                if (args.Count == 14)
                {
                    int X = int.Parse(args[1]);
                    int Y = int.Parse(args[2]);
                    int rowCount = int.Parse(args[3]);
                    int columnCount = int.Parse(args[4]);
                    double mapSpeedX = double.Parse(args[5]);
                    double mapSpeedY = double.Parse(args[6]);
                    // Script angles are in degrees and are converted to radians here. For example,
                    // 60 gives about 1.0472.
                    double mapDegreeX = 3.1415926 * (double.Parse(args[7]) / 180);
                    double mapDegreeY = 3.1415926 * (double.Parse(args[8]) / 180);
                    string mapAssetName = args[9];
                    int limitX = int.Parse(args[10]);
                    int limitY = int.Parse(args[11]);
                    int cornerX = int.Parse(args[12]);
                    int cornerY = int.Parse(args[13]);
                    this.currentStage.Map.LoadMap(new Vector2(X, Y), rowCount,
                        columnCount, mapSpeedX, mapSpeedY, mapDegreeX, mapDegreeY, 
                        SPGame.GlobalSprite, mapAssetName, new Vector2(limitX, limitY),
                        new Vector2(cornerX, cornerY));
                }

                // The 8-field form uses fixed tile step, angles and corner defaults. Its radian
                // values match about 68.64° and 34.32°.
                if (args.Count == 8)
                {
                    int X = int.Parse(args[1]);
                    int Y = int.Parse(args[2]);
                    int rowCount = int.Parse(args[3]);
                    int columnCount = int.Parse(args[4]);
                    string mapAssetName = args[5];
                    int limitX = int.Parse(args[6]);
                    int limitY = int.Parse(args[7]);
                    this.currentStage.Map.LoadMap(new Vector2(X, Y), rowCount,
                        columnCount, 62.962290301, 62.962290301, 1.1980307279058642, 0.5990153639520595,
                        SPGame.GlobalSprite, mapAssetName, 
                        new Vector2(limitX, limitY), new Vector2(460, 384));
                }
            }
        }

        protected void Wait(List<string> args)
        {
            if (args[0].ToLower() == WAIT)
            {
                double timeMs = double.Parse(args[1]);
                // The command holds while the stage wait timer is under timeMs milliseconds. The
                // timer resets when each command completes.
                if (currentStage.WaitTimeMs < timeMs)
                {
                    currentStage.continueScript = true;
                }
            }
        }

        protected void WaitClick(List<string> args)
        {
            if (args[0].ToLower() == WAITCLICK)
            {
                if (InputManager.MouseLeftButtonJustPressed || ControlHelper.IsAJustPress)
                {
                    // waitclick uses repeatCommand rather than continueScript, and it stays in
                    // place until A or a left click is just pressed.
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
                this.currentStage.IsMessageDisplay = true;
                // With a role, the fields are role, name and text; without one, only the text.
                if (args.Count <= 2)
                {
                    this.currentStage.IsRoleNameDisplay = false;
                }
                else
                {
                    this.currentStage.IsRoleNameDisplay = true;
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
            if (args[0].ToLower() == ROLE)
            {
                // args[0] was already read, so this check always passes. The command also reads
                // args[1] and args[2].
                if (args.Count > 0)
                {
                    TextureSP temp;
                    // A stage variable holding a preloaded texture takes priority over loading the
                    // name as an asset.
                    if (currentStage.variables.Contains(args[2]))
                    {
                        temp = (TextureSP)currentStage.variables[args[2]];
                    }
                    else
                    {
                        temp = new TextureSP(SPGame.GlobalSprite, args[2]);
                    }
                    if (args[1].ToLower() == "player1")
                    {
                        this.currentStage.DialogBox.Player1RoleCG = temp;
                    }
                    else if (args[1].ToLower() == "player2")
                    {
                        this.currentStage.DialogBox.Player2RoleCG = temp;
                    }
                    else if (args[1].ToLower() == "boss")
                    {
                        this.currentStage.DialogBox.RightRoleCG = temp;
                    }
                }
            }
        }

        protected void GameStart(List<string> args)
        {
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
            // Every parsed script line is queued for the stage, and whether it is handled is
            // decided later.
            this.currentStage.CommandQueue.Enqueue(args);
        }

        /// <summary>
        /// 开始执行命令
        /// </summary>
        public void Execute()
        {
            this.script.Run();
        }
    }
}
