using System;
using System.Collections;
using Microsoft.Xna.Framework;
using LORVEVIK.Manager;

namespace LORVEVIK.MainGame.SLG
{
    /// <summary>
    /// One weapon of a unit. Its reach is the ring of cells whose grid distance from the owner lies
    /// between MinRange and MaxRange; the ring is shown on the map while the weapon is picked up.
    /// A weapon with an unlock time starts Locked and is freed after that many rounds.
    /// </summary>
    [Serializable]
    public class SLGWeapon
    {
        #region field
        protected string name;
        protected int power;
        protected int cost;
        protected int maxRange;
        protected int minRange;
        /// <summary>
        /// STG time limit in seconds when this weapon attacks.
        /// </summary>
        protected int duration;
        /// <summary>
        /// Cells the loser of a battle against this weapon is pushed back.
        /// </summary>
        protected int backOff;
        protected bool isRemote;
        protected WeaponType type;
        /// <summary>
        /// Rounds left until the weapon unlocks.
        /// </summary>
        protected int unlockTime;
        /// <summary>
        /// Barrage script of this weapon in the STG duel.
        /// </summary>
        protected string assetName;

        public WeaponState state;

        [NonSerialized]
        protected SLGMap map;
        /// <summary>
        /// Owner's cell.
        /// </summary>
        protected Vector2 position;

        /// <summary>
        /// Reachable cells, keyed by cell.
        /// </summary>
        [NonSerialized]
        protected Hashtable reachableRange;

        protected bool isPickedUp;
        #endregion

        #region Property
        public string Name { get { return name; } }
        public int Power { get { return power; } }
        public int Cost { get { return cost; } }
        public int MaxRange { get { return maxRange; } }
        public int MinRange { get { return minRange; } }
        public int Duration { get { return duration; } }
        public int BackOff { get { return backOff; } }
        public bool IsRemote { get { return isRemote; } }
        public WeaponType Type { get { return type; } }
        public string AssetName { get { return assetName; } }
        public Hashtable ReachableRange { get { return reachableRange; } }

        /// <summary>
        /// 冻结: locked until its unlock time has passed.
        /// </summary>
        public bool Cold { get { return state == WeaponState.Locked; } }
        #endregion

        #region constructor
        public SLGWeapon() { }

        public SLGWeapon(string name, int power, int cost, int maxRange, int minRange, int duration, int backOff, bool isRemote, WeaponType type, SLGMap setMap, Vector2 position, int unlockTime, string asset)
        {
            this.name = name;
            this.power = power;
            this.cost = cost;
            this.maxRange = maxRange;
            this.minRange = minRange;
            this.duration = duration;
            this.backOff = backOff;
            this.isRemote = isRemote;
            this.type = type;
            this.map = setMap;
            this.position = position;
            this.unlockTime = unlockTime;
            this.assetName = asset;

            state = unlockTime > 0 ? WeaponState.Locked : WeaponState.Usable;
            reachableRange = new Hashtable();
        }
        #endregion

        #region method
        public void Rebuild(SLGStage currentStage)
        {
            map = currentStage.Map;
            reachableRange = new Hashtable();
            if (isPickedUp)
                ResetReachableRange();
        }

        /// <summary>
        /// Rebuilds the ring of reachable cells around the owner's cell.
        /// </summary>
        public void ResetReachableRange()
        {
            reachableRange.Clear();
            for (int x = (int)position.X - maxRange; x <= (int)position.X + maxRange; x++)
            {
                for (int y = (int)position.Y - maxRange; y <= (int)position.Y + maxRange; y++)
                {
                    Vector2 cell = new Vector2(x, y);
                    if (x >= 0 && x < map.NumberOfRow && y >= 0 && y < map.NumberOfColumn && WithinRange(cell))
                        reachableRange.Add(cell, new SLGSelectRange(map, cell, SPGame.GlobalSprite, "groundsqare_red"));
                }
            }
        }

        public bool WithinRange(Vector2 target)
        {
            float distance = Math.Abs(target.X - position.X) + Math.Abs(target.Y - position.Y);
            return distance >= minRange && distance <= maxRange;
        }

        /// <summary>
        /// Shows the range around the owner.
        /// </summary>
        public void PickUp()
        {
            isPickedUp = true;
            ResetReachableRange();
        }

        /// <summary>
        /// Hides the range.
        /// </summary>
        public void Release()
        {
            isPickedUp = false;
        }

        /// <summary>
        /// Called once a round; a locked weapon unlocks when its unlock time has run out.
        /// </summary>
        public void UnlockWeapon()
        {
            if (state == WeaponState.Locked && --unlockTime <= 0)
                state = WeaponState.Usable;
        }

        /// <summary>
        /// The owner moved to a new cell.
        /// </summary>
        public void ResetPosition(Vector2 position)
        {
            this.position = position;
            if (isPickedUp)
                ResetReachableRange();
        }

        public void ResetPositionOffset()
        {
            foreach (SLGSelectRange range in reachableRange.Values)
                range.SetPositionOffset();
        }

        public void Draw()
        {
            if (!isPickedUp)
                return;
            foreach (SLGSelectRange range in reachableRange.Values)
                range.Draw(0.41f);
        }
        #endregion
    }
}
