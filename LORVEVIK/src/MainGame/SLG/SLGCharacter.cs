/*
 * Models one unit on the tactical grid map: its stats, weapons, reachable tiles, assist area and
 * the action state that Update and Draw act on. The state field drives the flow: select builds the
 * assist tiles and a breadth-first move range, MoveTo walks a stored path, Update advances
 * walking, knock-back and the dying blink, and Draw renders the facing sprite plus the overlays
 * that fit the current state. Grid coordinates are kept in position as (row, column). After
 * position or the map offset changes, the pixel rectangle must be refreshed through
 * ResetAbsolutePosition or ResetPositionOffset. Fields marked NonSerialized are restored by
 * Rebuild after loading.
 */
using System.Collections;
using System.Collections.Generic;
using LORVEVIK;
using LORVEVIK.Graphics;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
using LORVEVIK.Manager;
using LORVEVIK.Helper;
using System;

namespace LORVEVIK.MainGame.SLG
{
    [Serializable]
    public class SLGCharacter
    {
        /// <summary>
        /// One reachable tile found by WFSPath: its grid cell, the steps from the unit's tile to
        /// it, the mobility left on arrival, and a highlight box drawn while the player chooses
        /// where to move.
        /// </summary>
        protected class MapNode
        {
            public SLGSelectRange box;
            public Vector2 position;
            public Queue<Vector2> path;
            public int MPFromHere;

            public MapNode(Vector2 position, Queue<Vector2> path, int MPFromHere, SLGMap setMap, Vector2 origin, LORVEVIK.Manager.SpriteManager setManager, string assetName)
            {
                this.position = position;
                this.MPFromHere = MPFromHere;
                // Copies the queue so each node owns its path, and nodes built from the same
                // parent path never share or drain each other's steps.
                this.path = new Queue<Vector2>(path);
                box = new SLGSelectRange(setMap, position, setManager, assetName);
            }
        }

        #region const
        /// <summary>
        /// Fraction of a tile covered per elapsed millisecond while walking; at 0.01 one tile takes
        /// about 100 ms.
        /// </summary>
        private const float moveSpeed = 0.01f;
        /// <summary>
        /// Knock-back speed in tiles per millisecond; one tile takes about 333 ms, slower than
        /// walking.
        /// </summary>
        private const float backOffSpeed = 0.003f;
        /// <summary>
        /// Length of the dying blink in milliseconds; Update caps timePassed at this value and Draw
        /// splits it into quarters.
        /// </summary>
        protected const float exeuntTimeMs = 1000f;

        #endregion
        #region field
        /// <summary>
        /// 姓名
        /// </summary>
        protected string name;
        /// <summary>
        /// 关键人物?
        /// </summary>
        protected bool isKey;
        /// <summary>
        /// 生命值
        /// </summary>
        protected int health;
        protected int maxHealth; // 角色最大生命值，由于自然恢复的关系

        /// <summary>
        /// 魔力值
        /// </summary>
        protected int magicPoint;
        protected int maxMP; // 角色最大魔力值，用作MP的最大范围，应该与角色成长有关 

        /// <summary>
        /// 机动力
        /// </summary>
        protected int mobility;

        /// <summary>
        /// 攻击力
        /// </summary>
        protected int attackPow;

        /// <summary>
        /// 防御力
        /// </summary>
        protected int defence;

        /// <summary>
        /// 意志力
        /// </summary>
        protected int willPow;
        /// <summary>
        /// 等级
        /// </summary>
        protected int level;
        /// <summary>
        /// 经验值 升级为计算量 也可以为状态快慢提供计算器
        /// </summary>
        protected int experience;

        /// <summary>
        /// 武器库
        /// </summary>
        protected List<SLGWeapon> weapons;

        /// <summary>
        /// Exposed through UsableWeaponNum; MarkUsableWeapons sets it back to zero at the start of
        /// each pass.
        /// </summary>
        protected int usableWeaponNum;

        /// <summary>
        /// 行动状态
        /// </summary>
        protected ActState state;

        /// <summary>
        /// 角色的颜色，在attack和killed状态下角色会变红
        /// </summary>
        protected Color color;

        /// <summary>
        /// 当前地图
        /// </summary>
        [NonSerialized]
        protected SLGMap map;

        /// <summary>
        /// 当前游戏舞台
        /// </summary>
        [NonSerialized]
        protected SLGStage stage;

        /// <summary>
        /// 坐标参考
        /// </summary>
        protected Vector2 origin;

        /// <summary>
        /// 绝对坐标
        /// </summary>
        protected Vector2 absltPos;

        /// <summary>
        /// 坐标偏移量
        /// </summary>
        protected Vector2 posOffset; // 坐标偏移量
        /// <summary>
        /// 当前坐标
        /// </summary>
        protected Vector2 position; //-1表示未定义，其他值表示坐标, 目前的坐标，用于移动等判断

        /// <summary>
        /// 可移动范围
        /// </summary>
        [NonSerialized]
        protected Hashtable moveRange; //可移动范围

        /// <summary>
        /// Remaining steps of the current walk, consumed one tile at a time by Update after MoveTo
        /// takes the first.
        /// </summary>
        protected Queue<Vector2> movePath;

        /// <summary>
        /// Next tile to reach: during a walk it is the next step of movePath, during knock-back it
        /// is the final tile chosen by BackOffTo.
        /// </summary>
        protected Vector2 desPos; //目标点， 实际移动时的坐标计算！
        /// <summary>
        /// 行进方向
        /// </summary>
        protected Vector2 direction;

        /// <summary>
        /// 已经移动的举例
        /// </summary>
        protected float moveDistance;

        /// <summary>
        /// 已经退后的距离
        /// </summary>
        protected float backOffDistance;

        /// <summary>
        /// Set by PickUpWeapon and cleared by ReleaseWeapon.
        /// </summary>
        protected bool isWeaponSelected;

        /// <summary>
        /// Weapon currently picked up; Draw shows its area in attackReady, and ReleaseWeapon needs
        /// it set.
        /// </summary>
        protected SLGWeapon selectedWeapon;

        /// <summary>
        /// 绘制源矩形
        /// </summary>
        protected Rectangle srcRect;

        /// <summary>
        /// 绘制目标矩形
        /// </summary>
        protected Rectangle desRect; // draw position

        /// <summary>
        /// 标准形象
        /// </summary>
        [NonSerialized]
        protected TextureSP image; // used for being drew on the map

        /// <summary>
        /// 调动时小图像
        /// </summary>
        [NonSerialized]
        protected TextureSP headSTex;

        /// <summary>
        /// 调动时大图像
        /// </summary>
        [NonSerialized]
        protected TextureSP headLTex;

        /// <summary>
        /// Four facing sprites; Draw picks one of them from direction.
        /// </summary>
        [NonSerialized]
        protected TextureSP mapLDTex;
        [NonSerialized]
        protected TextureSP mapLUTex;
        [NonSerialized]
        protected TextureSP mapRDTex;
        [NonSerialized]
        protected TextureSP mapRUTex;


        /// <summary>
        /// 资源名
        /// </summary>
        protected string assetName;

        /// <summary>
        /// Milliseconds spent in the dying state, capped at exeuntTimeMs; Draw reads it to blink
        /// the sprite.
        /// </summary>
        protected double timePassed;

        /// <summary>
        /// Shape of the area built by ResetAssistRange: the four orthogonal neighbours, the four
        /// diagonals, or all eight.
        /// </summary>
        protected AssistType assistType;

        /// <summary>
        /// Highlight boxes around the unit, rebuilt on select and after every completed walk.
        /// </summary>
        protected List<SLGSelectRange> assistRange;

        /// <summary>
        /// Units added through AddCompanion and removed all at once by ClearCompanions.
        /// </summary>
        protected List<SLGCharacter> companions;

        protected List<Vector2> companionPositions;
        #endregion
        #region Property

        public SLGStage CurrentStage
        {
            get { return stage; }
        }

        public string AssetName
        {
            get { return assetName; }
        }

        /// <summary>
        /// 魔力值属性
        /// </summary>
        public int MP
        {
            get
            {
                return magicPoint;
            }
            set
            {
                // Clamps into 0..maxMP: with maxMP 30, setting 45 stores 30 and setting -5 stores
                // 0.
                if (value > 0 && value < maxMP)
                    magicPoint = value;
                else if (value <= 0)
                    magicPoint = 0;
                else
                    magicPoint = maxMP;
            }
        }

        /// <summary>
        /// 生命值属性
        /// </summary>
        public int Health
        {
            get
            {
                return health;
            }
            // Negative values are ignored and leave health unchanged; whenever health is 0 after
            // the assignment the unit enters dying, which Update turns into dead after
            // exeuntTimeMs.
            set
            {
                if (value >= 0) // 大于0的将生命值赋值
                {
                    health = value;
                }

                if (health == 0)
                {
                    state = ActState.dying; // 等于0的应该死亡【转态死亡】
                }
            }
        }

        /// <summary>
        /// 机动力属性
        /// </summary>
        public int Mobility
        {
            get
            {
                return mobility;
            }
        }

        /// <summary>
        /// 攻击力属性
        /// </summary>
        public int AttackPow
        {
            get
            {
                return attackPow;
            }
        }

        /// <summary>
        /// 防御力属性
        /// </summary>
        public int Defence
        {
            get
            {
                return defence;
            }
        }

        /// <summary>
        /// 意志力属性
        /// </summary>
        public int WillPow
        {
            get
            {
                return willPow;
            }
        }
        public int Level
        {
            get
            {
                return level;
            }
        }
        public int Experience
        {
            get
            {
                return experience;
            }
        }

        /// <summary>
        /// 位置属性
        /// </summary>
        public Vector2 Position
        {
            get
            {
                return position;
            }
        }

        /// <summary>
        /// 行进方向属性
        /// </summary>
        public Vector2 Direction
        {
            get
            {
                return direction;
            }
        }

        /// <summary>
        /// 目标点属性
        /// </summary>
        public Vector2 DesPos
        {
            get
            {
                return desPos;
            }
        }

        /// <summary>
        /// 行动状态属性
        /// </summary>
        public ActState State
        {
            get
            {
                return state;
            }
        }

        public SLGWeapon SelectedWeapon
        {
            get
            {
                return selectedWeapon;
            }
        }

        public List<SLGWeapon> Weapons
        {
            get { return weapons; }
        }

        public int UsableWeaponNum
        {
            get { return usableWeaponNum; }
        }

        public TextureSP HeadSTex
        {
            get { return headSTex; }
        }

        public TextureSP HeadLTex
        {
            get { return headLTex; }
        }

        public string Name
        {
            get { return name; }
        }

        public int MaxHealth
        {
            get { return maxHealth; }
        }

        public int MaxMP
        {
            get { return maxMP; }
        }

        public List<Vector2> CompanionPositions { get { return companionPositions; } }

        public List<SLGCharacter> Companions { get { return companions; } }
        #endregion
        #region constructor

        /// <summary>
        /// Sets only field defaults: no map link, textures or collections are created.
        /// </summary>
        public SLGCharacter() { }

        public SLGCharacter(SLGStage currentStage, string name, bool isKey, int health, int mp, int mobility, int attackPow, int defence, int willPow
            , int level, int experience, SLGMap setMap, Vector2 position, Vector2 direction, Vector2 origin, SpriteManager setManager, string assetName, AssistType assistType)
        {
            this.stage = currentStage;
            /////// 状态 //////
            this.name = name;
            this.isKey = isKey;
            // The starting values also become the caps, so maxHealth and maxMP equal the initial
            // health and mp and the unit starts full.
            maxHealth = health;
            this.health = health; // 生命值
            maxMP = mp;
            magicPoint = mp; // 魔力值
            this.mobility = mobility; // 机动力
            this.attackPow = attackPow; // 攻击力
            this.defence = defence; // 防御力
            this.willPow = willPow; // 意志力
            this.level = level; // 等级
            this.experience = experience; // 经验值

            map = setMap;
            this.position = position; // 初始位置

            //////////////////资源/////////////////////
            this.direction = direction; // 行进方向
            this.origin = origin; 
            this.assistType = assistType;

            this.assetName = assetName; // 资源名

            color = Color.White; // 随命令更改的颜色

            // 资源
            image = new TextureSP(setManager, "slg_" + assetName + "_map");
            // Each texture name is built from assetName plus a fixed suffix, so every character
            // asset needs a map sprite, four facing sprites and two portraits under these names.
            mapLDTex = new TextureSP(setManager, "slg_" + assetName + "_map_LD");
            mapLUTex = new TextureSP(setManager, "slg_" + assetName + "_map_LU");
            mapRUTex = new TextureSP(setManager, "slg_" + assetName + "_map_RU");
            mapRDTex = new TextureSP(setManager, "slg_" + assetName + "_map_RD");
            headSTex = new TextureSP(setManager, "slg_" + assetName + "_head_s");
            headLTex = new TextureSP(setManager, "slg_" + assetName + "_head_l");

            // These collections must exist before ResetPositionOffset below, which walks
            // moveRange, weapons and assistRange.
            weapons = new List<SLGWeapon>();

            moveRange = new Hashtable();

            assistRange = new List<SLGSelectRange>();

            companions = new List<SLGCharacter>();

            companionPositions = new List<Vector2>();

            // Order matters: ResetSrcRect needs image and fills the width and height that
            // ResetDesRect copies, and the two later calls need map to turn the grid position into
            // pixels.
            ResetSrcRect();
            ResetAbsolutePosition();
            ResetPositionOffset();

        }
        #endregion

        #region method

        /// <summary>
        /// Reattaches a deserialized unit to a stage: restores the map link, reloads all seven
        /// textures from the global sprite manager, starts an empty move range, and rebuilds every
        /// weapon and assist box against the new stage. Because moveRange comes back empty, select
        /// has to run again before MoveTo can find a path.
        /// </summary>
        public void Rebuild(SLGStage currentStage)
        {
            stage = currentStage;
            map = currentStage.Map;
            image = new TextureSP(SPGame.GlobalSprite, "slg_" + assetName + "_map");
            mapLDTex = new TextureSP(SPGame.GlobalSprite, "slg_" + assetName + "_map_LD");
            mapLUTex = new TextureSP(SPGame.GlobalSprite, "slg_" + assetName + "_map_LU");
            mapRUTex = new TextureSP(SPGame.GlobalSprite, "slg_" + assetName + "_map_RU");
            mapRDTex = new TextureSP(SPGame.GlobalSprite, "slg_" + assetName + "_map_RD");
            headSTex = new TextureSP(SPGame.GlobalSprite, "slg_" + assetName + "_head_s");
            headLTex = new TextureSP(SPGame.GlobalSprite, "slg_" + assetName + "_head_l");
            moveRange = new Hashtable();

            foreach (SLGWeapon weapon in weapons)
            {
                weapon.Rebuild(currentStage);
            }

            foreach(SLGSelectRange range in assistRange)
            {
                range.Rebuild(currentStage);
            }
            
        }

        /// <summary>
        /// 添加武器
        /// </summary>
        /// <param name="name">武器名称</param>
        /// <param name="power">武器威力</param>
        /// <param name="cost">武器消耗</param>
        /// <param name="maxRange">武器最远射程</param>
        /// <param name="minRange">武器最近射程</param>
        /// <param name="duration">武器耐久度</param>
        /// <param name="isRemote">武器是否是远程武器</param>
        /// <param name="type">武器类型</param>
        public void AddWeapon(string name, int power, int cost, int maxRange, int minRange, int duration, int backOff, bool isRemote, WeaponType type, SLGMap setMap, Vector2 position, int unlockTime, string asset)
        {
            weapons.Add(new SLGWeapon(name, power, cost, maxRange, minRange, duration, backOff, isRemote, type, setMap, position, unlockTime, asset));
        }

        /// <summary>
        /// Same as the overload above, except the weapon is placed at the unit's current position.
        /// </summary>
        public void AddWeapon(string name, int power, int cost, int maxRange, int minRange, int duration, int backOff, bool isRemote, WeaponType type, SLGMap setMap, int unlockTime, string asset)
        {
            weapons.Add(new SLGWeapon(name, power, cost, maxRange, minRange, duration, backOff, isRemote, type, setMap, position, unlockTime, asset));
        }

        /// <summary>
        /// Runs when the unit is picked: marks it selected, lays out the assist tiles around its
        /// current cell, and computes the reachable tiles that MoveTo and Draw depend on.
        /// </summary>
        public virtual void select()
        {
            state = ActState.selected;
            ResetAssistRange();
            WFSPath();
        }

        /// <summary>
        /// desPos must be a key of moveRange from the last WFSPath run. The stored path is copied
        /// so it stays intact, its first step becomes the immediate target, and direction is the
        /// one-tile step toward it; from (3,4) to (3,5) that gives (0,1). Update carries the walk
        /// on from there.
        /// </summary>
        public virtual void MoveTo(Vector2 desPos)
        {
            state = ActState.moving;
            MapNode node = (MapNode)moveRange[desPos];
            movePath = new Queue<Vector2>(node.path);
            this.desPos = movePath.Dequeue();
            moveDistance = 0;
            direction = this.desPos - position;
        }

        public virtual void Attack(Vector2 targetPos)
        {

        }

        /// <summary>
        /// Picks up the weapon at index weaponNum only when it is marked Usable and returns whether
        /// it did; the index must lie within weapons. A unit in counter stays in counter, any other
        /// unit moves to attackReady.
        /// </summary>
        public virtual bool PickUpWeapon(int weaponNum)
        {
            if (weapons[weaponNum].state == WeaponState.Usable)
            {
                weapons[weaponNum].PickUp();
                isWeaponSelected = true;
                selectedWeapon = weapons[weaponNum];
                if (state != ActState.counter)
                    state = ActState.attackReady;
                return true;
            }
            return false;
        }

        /// <summary>
        /// Same as above but without the Usable check, so the caller is responsible for choosing a
        /// fit weapon.
        /// </summary>
        public virtual void PickUpWeapon(SLGWeapon weapon)
        {
            weapon.PickUp();
            isWeaponSelected = true;
            selectedWeapon = weapon;
            if (state != ActState.counter)
                state = ActState.attackReady;
        }

        /// <summary>
        /// Picks up the Usable weapon with the highest Power and keeps the earlier one on a tie, so
        /// powers 5, 8, 8 select the first 8. The placeholder built here is replaced by the first
        /// usable weapon and is never picked up. With no usable weapon, nothing changes and false
        /// is returned.
        /// </summary>
        public bool WeaponSelect()
        {
            bool haveWeapon = false;
            SLGWeapon bestWeapon=new SLGWeapon();

            foreach (SLGWeapon weapon in weapons)
            {
                if (haveWeapon)
                {
                    if (weapon.state == WeaponState.Usable)
                    {

                        if (weapon.Power > bestWeapon.Power)
                        
                            bestWeapon = weapon;                        
                    }
                }
                else
                {
                    if (weapon.state == WeaponState.Usable)
                    {
                        bestWeapon = weapon;
                        haveWeapon = true;
                    }
                }
            }

            if (haveWeapon)
            {
                PickUpWeapon(bestWeapon);

                return haveWeapon;
            }
            return false;
        }

        /// <summary>
        /// Needs a weapon picked up first, since it calls Release on selectedWeapon; selectedWeapon
        /// itself keeps its value.
        /// </summary>
        public void ReleaseWeapon()
        {
            selectedWeapon.Release();
            isWeaponSelected = false;
        }

        /// <summary>
        /// Turns the unit to face the given direction and marks it as counterattacking, a state
        /// that PickUpWeapon and MarkUsableWeapons check.
        /// </summary>
        public virtual void Counter(Vector2 direction)
        {
            this.direction = direction;
            state = ActState.counter;
        }

        /// <summary>
        /// Pushes the unit up to distance tiles opposite its facing, one tile at a time, stopping
        /// before the map edge or before the first tile whose state isn't empty. Facing (0,1) at
        /// (4,4) with distance 2 and (4,3) blocked gives desPos (4,4) and backOffDistance 0. The
        /// grid cell state moves at once, and Update animates position toward desPos afterwards.
        /// </summary>
        public void BackOffTo(int distance)
        {
            desPos.X = position.X;
            desPos.Y = position.Y;
            backOffDistance = 0;

            for (int i = 0; i < distance; ++i)
            {
                desPos += (-direction);
                backOffDistance++;

                //判断是否可以退向目标方向
                if (desPos.X < 0 || desPos.X >= map.NumberOfRow || desPos.Y < 0 || desPos.Y >= map.NumberOfColumn)
                {
                    // Undoes the step that left the map, so desPos stays on the last valid tile.
                    desPos -= (-direction);
                    backOffDistance--;
                    break;
                }

                //判断目标方向是否为障碍
                if (map.Map[(int)desPos.X, (int)desPos.Y] != MapState.empty)
                {
                    desPos -= (-direction);
                    backOffDistance--;
                    break;
                }
            }

            // Set even when no tile was gained; Update then finds backOffDistance already at 0 and
            // returns the unit to standby on its own tile.
            state = ActState.backOff;

            // Grid occupancy moves only if the unit actually moves: its cell state is copied to
            // desPos and the old cell is cleared.
            if (backOffDistance != 0)
            {
                //修改地图状态
                map.Map[(int)desPos.X, (int)desPos.Y] = map.Map[(int)position.X, (int)position.Y];
                map.Map[(int)position.X, (int)position.Y] = MapState.empty;
            }

        }

        public void Standby()
        {
            state = ActState.standby;
        }

        public virtual void SetActState(ActState actState)
        {
            state = actState;
        }

        /// <summary>
        /// 重新设置绝对坐标
        /// </summary>
        protected void ResetAbsolutePosition()
        {
            // Converts the grid position, fractional during movement, into pixels through the map,
            // then refreshes desRect for the next Draw.
            absltPos = map.GetAbsolutePosition(position);
            ResetDesRect();
        }

        /// <summary>
        /// 重新设置坐标偏移量
        /// </summary>
        public void ResetPositionOffset()
        {
            // Copies the map's scroll offset, refreshes the unit's rectangle, and passes the
            // change on to every move highlight, weapon and assist box so the overlays stay
            // aligned with the sprite.
            posOffset = map.PosOffset;
            ResetDesRect();
            foreach (MapNode i in moveRange.Values)
                i.box.SetPositionOffset();
            foreach (SLGWeapon i in weapons)
                i.ResetPositionOffset();
            foreach (SLGSelectRange i in assistRange)
                i.SetPositionOffset();

        }

        /// <summary>
        /// 重置绘制源矩形
        /// </summary>
        protected void ResetSrcRect()
        {
            srcRect = image.SourceRectangle;
        }

        /// <summary>
        ///重置绘制目标矩形
        /// </summary>
        protected void ResetDesRect()
        {
            // Screen position is grid pixel position plus scroll offset minus sprite origin;
            // absolute (320,160), offset (-64,0) and origin (32,48) give (224,112).
            desRect.X = (int)(absltPos.X + posOffset.X - origin.X);
            desRect.Y = (int)(absltPos.Y + posOffset.Y - origin.Y);
            desRect.Width = srcRect.Width;
            desRect.Height = srcRect.Height;
        }

        /// <summary>
        /// Moves every weapon's area to the unit's current cell; called when a walk or a knock-back
        /// ends.
        /// </summary>
        protected void ResetWeaponPos()
        {
            foreach (SLGWeapon weapon in weapons)
            {
                weapon.ResetPosition(position);
            }
        }

        protected void ResetAssistRange()
        {
            // Rebuilt from scratch on every call so tiles from an earlier cell don't remain.
            assistRange.Clear();

            // Sized for the largest shape, Surround's eight neighbours. length says how many
            // entries are live, and any other assistType leaves it at 0, so no tiles are made.
            Vector2[] areaOffsetVectors = new Vector2[8];
            int length = 0;

            switch (assistType)
            {
                case AssistType.CrossType:
                    areaOffsetVectors[0] = new Vector2(1, 0);
                    areaOffsetVectors[1] = new Vector2(-1, 0);
                    areaOffsetVectors[2] = new Vector2(0, 1);
                    areaOffsetVectors[3] = new Vector2(0, -1);
                    length = 4;
                    break;
                case AssistType.XType:
                    areaOffsetVectors[0] = new Vector2(1, 1);
                    areaOffsetVectors[1] = new Vector2(1, -1);
                    areaOffsetVectors[2] = new Vector2(-1, 1);
                    areaOffsetVectors[3] = new Vector2(-1, -1);
                    length = 4;
                    break;
                case AssistType.Surround:
                    areaOffsetVectors[0] = new Vector2(1, 0);
                    areaOffsetVectors[1] = new Vector2(-1, 0);
                    areaOffsetVectors[2] = new Vector2(0, 1);
                    areaOffsetVectors[3] = new Vector2(0, -1);
                    areaOffsetVectors[4] = new Vector2(1, 1);
                    areaOffsetVectors[5] = new Vector2(1, -1);
                    areaOffsetVectors[6] = new Vector2(-1, 1);
                    areaOffsetVectors[7] = new Vector2(-1, -1);
                    length = 8;
                    break;
            }

            for (int i = 0; i < length; ++i)
            {
                Vector2 areaNode = position + areaOffsetVectors[i];
                // Keeps only offsets that lie inside the map and aren't barricades; tiles held by
                // units are still included. At corner (0,0) with Surround, only (1,0), (0,1) and
                // (1,1) survive.
                if (areaNode.X >= 0 && areaNode.X < map.NumberOfRow && areaNode.Y >= 0 && areaNode.Y < map.NumberOfColumn && map.Map[(int)areaNode.X, (int)areaNode.Y] != MapState.barricade)
                    assistRange.Add(new SLGSelectRange(map, areaNode, SPGame.GlobalSprite, "groundsqare_orange"));
            }
        }

        public virtual void SearchForAssistance() { }

        public void ClearCompanions()
        {
            companions.Clear();
        }

        public void AddCompanion(SLGCharacter companion)
        {
            companions.Add(companion);
        }

        public void UnlockWeapons()
        {
            foreach (SLGWeapon weapon in weapons)
            {
                weapon.UnlockWeapon();
            }
        }

        /// <summary>
        /// Recomputes the state of each weapon that isn't Locked: it starts as Usable, becomes
        /// MpNotEnough if Cost exceeds current MP, and otherwise becomes RestrictType for a counter
        /// weapon outside counter, a default-type weapon inside counter, or a remote weapon after
        /// moving. Cost is checked first, so a weapon that fails both checks reports MpNotEnough.
        /// </summary>
        public virtual void MarkUsableWeapons()
        {
            usableWeaponNum = 0;

            foreach (SLGWeapon weapon in weapons)
            {
                if (weapon.state != WeaponState.Locked)
                {
                    weapon.state = WeaponState.Usable;

                    if (weapon.Cost > magicPoint)
                    {
                        weapon.state = WeaponState.MpNotEnough;
                    }
                    else if ((weapon.Type == WeaponType.counter && state != ActState.counter)
                        || (weapon.Type == default(WeaponType) && state == ActState.counter)
                        || (weapon.IsRemote && state == ActState.moved))
                    {
                        weapon.state = WeaponState.RestrictType;
                    }
                }
            }
        }

        /// <summary>
        /// Breadth-first flood from the unit's cell in which each step costs one mobility point. A
        /// tile is skipped if it is off the map, a barricade, an enemy, or already reached. Every
        /// reached tile goes into moveRange keyed by its grid position, together with the first
        /// path found; the start cell is not added. With mobility 2 on open ground the range holds
        /// the 12 tiles within two steps.
        /// </summary>
        protected void WFSPath()
        {
            moveRange.Clear();
            Queue<MapNode> queue = new Queue<MapNode>();

            // visited代表WFS过程中map的状态
            bool[,] visited = new bool[50, 50];
            // visited is a fixed 50 by 50 grid, so the map must be no larger than 50 in either
            // dimension or indexing will throw.
            visited[(int)position.X, (int)position.Y] = true;

            //优先顺序左右上下
            Vector2[] dirs = new Vector2[] { new Vector2(0, -1), new Vector2(0, 1), new Vector2(-1, 0), new Vector2(1, 0) };
            MapNode node = new MapNode(position, new Queue<Vector2>(), mobility, map, origin, SPGame.GlobalSprite, "groundsqare_blue");
            Queue<Vector2> currentPath = node.path;
            Vector2 currentPos = node.position;
            // An MPFromHere of 0 stops expansion from a node, so tiles reached with no mobility
            // left are kept but not extended.
            int MPFromHere = node.MPFromHere;

            do
            {
                for (int i = 0; i < 4 && MPFromHere > 0; ++i)
                {
                    Vector2 nextPos = currentPos + dirs[i];
                    if (nextPos.X < 0 || nextPos.X >= map.NumberOfRow || nextPos.Y < 0 || nextPos.Y >= map.NumberOfColumn)
                        continue;
                    if (map.Map[(int)nextPos.X, (int)nextPos.Y] == MapState.barricade || map.Map[(int)nextPos.X, (int)nextPos.Y] == MapState.enemy)
                        continue;
                    if (visited[(int)nextPos.X, (int)nextPos.Y] == true)
                        continue;
                    Queue<Vector2> nextPath = new Queue<Vector2>(currentPath);
                    nextPath.Enqueue(nextPos);
                    queue.Enqueue(new MapNode(nextPos, nextPath, MPFromHere - 1, map, origin, SPGame.GlobalSprite, "groundsqare_blue"));
                    // Marked when queued rather than when dequeued, so each tile is queued once
                    // and keeps its shortest path, with ties decided by the dirs order.
                    visited[(int)nextPos.X, (int)nextPos.Y] = true;
                }

                // The loop ends here once no queued tiles remain.
                if (queue.Count <= 0)
                    break;
                node = queue.Dequeue();
                currentPath = node.path;
                currentPos = node.position;
                MPFromHere = node.MPFromHere;
                // A tile is recorded as it is dequeued, and the next pass of the loop expands from
                // it.
                moveRange.Add(currentPos, node);
            }
            while (queue.Count >= 0);
        }
        #endregion
        #region update

        /// <summary>
        /// Per-frame step for the timed states moving, dying and backOff; other states are left
        /// alone.
        /// </summary>
        public void Update()
        {
            if (state == ActState.moving)
            {
                if (position != desPos)
                {
                    // moveDistance counts progress toward the current step in tiles; once it
                    // passes 1 the unit snaps to desPos, so any overshoot from a long frame is
                    // dropped.
                    moveDistance += moveSpeed * (float)TimeHelper.ElapsedGameTimeMs;

                    if (moveDistance > 1)
                    {
                        position = desPos;
                        ResetAbsolutePosition();
                        moveDistance = 0;

                        // When the path is empty, desPos equals position after the snap, so the
                        // next Update takes the finishing branch below.
                        if (movePath.Count > 0)
                        {
                            desPos = movePath.Dequeue();
                            direction = desPos - position;
                        }
                    }
                    else
                    {
                        // direction is a one-tile step, so position slides fractionally along it
                        // between grid cells.
                        position.X += direction.X * moveSpeed * (float)TimeHelper.ElapsedGameTimeMs;
                        position.Y += direction.Y * moveSpeed * (float)TimeHelper.ElapsedGameTimeMs;
                        ResetAbsolutePosition();
                    }
                }
                else
                {

                    // Walk complete: weapon areas and assist tiles follow the new cell before the
                    // state becomes moved, which MarkUsableWeapons uses to restrict remote
                    // weapons.
                    ResetWeaponPos();

                    ResetAssistRange();

                    state = ActState.moved;
                }
            }
            else if (state == ActState.dying)
            {
                timePassed += TimeHelper.ElapsedGameTimeMs;

                // Capped at exeuntTimeMs so the blink timing in Draw stays in range.
                if (timePassed > exeuntTimeMs)
                {
                    timePassed = exeuntTimeMs;
                    state = ActState.dead;
                }
            }
            else if (state == ActState.backOff)
            {
                // backOffDistance counts the tiles still to go; position slides opposite to
                // direction until it reaches 0, then snaps to desPos so any overshoot is dropped.
                backOffDistance -= backOffSpeed * (float)TimeHelper.ElapsedGameTimeMs;
                position.X += -direction.X * backOffSpeed * (float)TimeHelper.ElapsedGameTimeMs;
                position.Y += -direction.Y * backOffSpeed * (float)TimeHelper.ElapsedGameTimeMs;

                if (backOffDistance <= 0)
                {
                    position = desPos;
                    ResetWeaponPos();
                    state = ActState.standby;
                }

                ResetAbsolutePosition();
            }
        }
        #endregion
        #region draw
        /// <summary>
        /// Draws nothing once dead. While dying the sprite blinks: with exeuntTimeMs at 1000 it
        /// shows while timePassed is under 250 or between 500 and 750, and is hidden otherwise.
        /// Overlays depend on state: move tiles in moveReady, the weapon area in attackReady,
        /// assist tiles in the listed states.
        /// </summary>
        public void Draw()
        {
            if (state != ActState.dead)
            {
                if (state != ActState.dying || (state == ActState.dying && (timePassed < exeuntTimeMs / 4 || (timePassed > exeuntTimeMs / 2 && timePassed < exeuntTimeMs * 3 / 4))))
                {
                    //仅绘制屏幕内的角色
                    if (desRect.X > -500 && desRect.X < 1500 && desRect.Y > -400 && desRect.Y < 1000)
                    {
                        // Layer depth starts at 0.43 and adds row and column terms, using one
                        // formula when row + column is below NumberOfColumn and another beyond it.
                        // On a 10 by 10 map, cell (2,3) takes the first formula: 0.43 + 7*0.005 +
                        // 4*0.005/8 = 0.4675.
                        float rowDepthStep = 0.05f / map.NumberOfRow;
                        float columnDepthStep = 0.05f / map.NumberOfColumn;
                        int row = (int)position.X;
                        int col = (int)position.Y;

                        float depth;
                        if (row + col < map.NumberOfColumn)
                            depth = 0.43f + (map.NumberOfRow - row - 1) * rowDepthStep + (col + 1) * rowDepthStep / (map.NumberOfColumn - row);
                        else
                            depth = 0.43f + (col) * columnDepthStep + (map.NumberOfRow - row) * columnDepthStep / (map.NumberOfRow - (map.NumberOfColumn - col-1));

                        // Only the four unit facings pick a sprite; any other direction, such as
                        // zero, draws no body this frame while the overlays still draw.
                        if (direction.X == -1 && direction.Y == 0)
                            mapLDTex.RenderOnScreen(desRect.X, desRect.Y, color, depth);
                        else if (direction.X == 0 && direction.Y == 1)
                            mapRDTex.RenderOnScreen(desRect.X, desRect.Y, color, depth);
                        else if (direction.X == 1 && direction.Y == 0)
                            mapRUTex.RenderOnScreen(desRect.X, desRect.Y, color, depth);
                        else if (direction.X == 0 && direction.Y == -1)
                            mapLUTex.RenderOnScreen(desRect.X, desRect.Y, color, depth);
                    }



                    // Move highlights use depth 0.41 and assist tiles 0.42, both below the 0.43
                    // base used for the unit.
                    if (state == ActState.moveReady)
                    {
                        foreach (MapNode node in moveRange.Values)
                        {
                            node.box.Draw(0.41f);

                        }
                    }

                    // selectedWeapon has to be set whenever the state is attackReady.
                    if (state == ActState.attackReady)
                    {
                        //绘制武器区域污染
                        selectedWeapon.Draw();
                    }

                    if (state == ActState.selected || state == ActState.moved ||
                        state == ActState.moveReady || state == ActState.attackReady || state == ActState.attackConfirm)
                    {
                        foreach (SLGSelectRange range in assistRange)
                        {
                            range.Draw(0.42f);
                        }
                    }

                }
            }

        }
        #endregion
    }
}
