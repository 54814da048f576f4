/*
 * Drives an enemy unit on the SLG grid map, where each cell of map.Map records an occupancy state.
 * ResetBestWeapon chooses the strongest selectable non-counter weapon, and TryBestWeapon and
 * WFSPathSelect depend on that choice. For movement, WFSPlayer runs a breadth-first search over
 * the four neighbouring cells to find the nearest player cell and its step count. WFSPathSelect
 * then searches outward from that player cell for a cell in moveRange at the best weapon's maximum
 * range. TargetLockOn picks the weakest living player within the selected weapon's range, and
 * MoveTo and Attack update the grid and facing.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using LORVEVIK.Manager;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace LORVEVIK.MainGame.SLG
{
    [Serializable]
    public class SLGEnemy : SLGCharacter
    {

        #region 属性
        protected AIType type;  //敌人行为类型，默认为普通类型
        protected SLGWeapon bestWeapon; //最佳武器，用于敌人的移动范围设置，和武器的选择
        protected bool bestWeaponExist; //敌人最佳武器是否存在
        public AIType Type
        {
            get { return type; }
        }
        public bool BestWeaponExist { get { return bestWeaponExist; } }
        /// <summary>
        /// Reads bestWeapon directly, so it has meaning only while BestWeaponExist is true.
        /// </summary>
        public bool IsBestWeaponRemote { get { return bestWeapon.IsRemote; } }
        #endregion


        #region 构造方法
        public SLGEnemy(SLGStage stage, string name, bool isKey, int health, int mp, int mobility, int attack, int defence, int willPow, int level, int experience, AIType type,
            SLGMap setMap, Vector2 position, Vector2 direction, Vector2 origin, SpriteManager setManager, string assetName, AssistType assistType)
            : base(stage, name, isKey, health, mp, mobility, attack, defence, willPow, level, experience,
            setMap, position, direction, origin, setManager, assetName, assistType)
        {

            this.type = type;
            ResetBestWeapon();
        }
        #endregion

        #region 方法

        public override void SearchForAssistance()
        {
            // Companions are the cells of assistRange that hold an enemy, so the list is rebuilt
            // from the current map on every call.
            companionPositions.Clear();
            Vector2 pos;
            foreach (SLGSelectRange range in assistRange)
            {
                pos = range.Position;
                if (map.Map[(int)pos.X,(int)pos.Y]==MapState.enemy)
                {
                    companionPositions.Add(pos);
                }
            }
        }
        public override void MarkUsableWeapons()
        {
            base.MarkUsableWeapons();
            bool reachablePlayer;
            foreach (SLGWeapon weapon in weapons)
            {
                // Only weapons that the base pass left as NoSelect are checked. Such a weapon
                // becomes OutOfRange unless some cell of its freshly reset reachable range holds a
                // player, and each one that passes raises usableWeaponNum.
                if (weapon.state == WeaponState.NoSelect)
                {
                    reachablePlayer = false;
                    weapon.ResetReachableRange();
                    foreach (SLGSelectRange range in weapon.ReachableRange.Values)
                    {
                        if (map.Map[(int)range.Position.X,(int)range.Position.Y]==MapState.player)
                        {
                            reachablePlayer = true;
                            break;
                        }
                    }
                    if (!reachablePlayer)
                    {
                        weapon.state = WeaponState.OutOfRange;
                    }
                    else
                    {
                        usableWeaponNum++;
                    }
                }
            }
        }
        //每一次开始敌人回合/敌人获得新武器时重新设置值
        public void ResetBestWeapon()
        {
            // If no weapon qualifies, bestWeaponExist stays false and bestWeapon keeps whatever
            // reference it had before.
            bestWeaponExist = false;
            foreach (SLGWeapon weapon in weapons)
            {
                if (!bestWeaponExist)
                {
                    // The first weapon that is not locked, not short of MP and not a counter
                    // weapon seeds the choice; after that only such a weapon of strictly greater
                    // Power replaces it, so ties keep the earlier weapon.
                    if (weapon.state != WeaponState.Locked && weapon.state != WeaponState.MpNotEnough && weapon.Type != WeaponType.counter)
                    {
                        bestWeapon = weapon; bestWeaponExist = true;
                    }
                }
                else if (weapon.Power > bestWeapon.Power && weapon.state != WeaponState.Locked && weapon.state != WeaponState.MpNotEnough && weapon.Type != WeaponType.counter)
                {
                    bestWeapon = weapon;
                }
            }
        }

        public override void MoveTo(Vector2 desPos)
        {
            base.MoveTo(desPos);
            // Occupancy changes only when desPos is in moveRange and its cell is empty; any other
            // target leaves the grid unchanged.
            if (moveRange.Contains(desPos) && map.Map[(int)desPos.X,(int)desPos.Y]==MapState.empty)
            {
                map.Map[(int)desPos.X, (int)desPos.Y] = MapState.enemy;
                map.Map[(int)position.X, (int)position.Y] = MapState.empty;
            }
        }
        public override void Attack(Vector2 targetPos)
        {
            Vector2 newDirection = targetPos - position;

            // Facing snaps to the dominant axis, and equal magnitudes choose the Y axis: an offset
            // of (3, -1) gives (1, 0), and (1, -2) gives (0, -1).
            if (Math.Abs(newDirection.X)>Math.Abs(newDirection.Y))
            {
                direction.Y = 0;
                direction.X = newDirection.X / Math.Abs(newDirection.X);

            }
            else
            {
                direction.X = 0;
                direction.Y = newDirection.Y / Math.Abs(newDirection.Y);

            }
            SearchForAssistance();
            // Companions are gathered before the state changes, so the attack confirmation sees
            // the current assistants.
            state = ActState.attackConfirm;
        }
        public override void Counter(Vector2 direction)
        {
            base.Counter(direction);
            // Weapons are marked again after the base counter, so the selection uses the current
            // ranges.
            MarkUsableWeapons();
            WeaponSelect();
        }
        public bool TryBestWeapon()
        {
            // Only a NoSelect weapon is picked up; for example, an OutOfRange best weapon returns
            // false without any pick-up.
            if (bestWeapon.state == WeaponState.NoSelect)
            {
                PickUpWeapon(bestWeapon);
            }
            return bestWeapon.state == WeaponState.Usable;
        }
        //敌人的决策方法
        public WFSNode WFSPlayer()
        {
            WFSNode nearestPlayer = new WFSNode(position, 0);
            WFSNode node = new WFSNode(position, 0);
            Queue<WFSNode> queue = new Queue<WFSNode>();
            queue.Enqueue(node);
            // The visited grid is 50 by 50, so the search requires map.NumberOfRow and
            // NumberOfColumn to be at most 50.
            bool[,] visited = new bool[50, 50];
            visited[(int)position.X, (int)position.Y] = true;

            Vector2[] dirs = { new Vector2(0, -1), new Vector2(0, 1), new Vector2(-1, 0), new Vector2(1, 0) };
            bool playerBeReached = false;
            while (queue.Count >= 0)
            {
                for (int i = 0; i < 4; i++)
                {
                    Vector2 nextPos = node.position + dirs[i];
                    if (nextPos.X >= 0 && nextPos.X < map.NumberOfRow && nextPos.Y >= 0 && nextPos.Y < map.NumberOfColumn)
                    {
                        // Player cells end the search but are never enqueued. Every other
                        // non-barricade cell is passable, enemy cells included, and cost counts
                        // the steps from the enemy.
                        if (map.Map[(int)nextPos.X, (int)nextPos.Y] == MapState.player)
                        {
                            nearestPlayer = new WFSNode(nextPos, node.cost + 1);
                            playerBeReached = true;
                            break;
                        }
                        else if (map.Map[(int)nextPos.X,(int)nextPos.Y]!=MapState.barricade && !visited[(int)nextPos.X,(int)nextPos.Y])
                        {
                            queue.Enqueue(new WFSNode(nextPos, node.cost + 1));
                        }
                        visited[(int)nextPos.X, (int)nextPos.Y] = true;
                    }
                }
                // If no player is reachable, the queue empties and the enemy's own position comes
                // back with cost 0.
                if (playerBeReached ||  queue.Count <= 0 ) { break; }
                if (queue.Count > 0) 
                { node = queue.Dequeue(); 
                }
            }
            return nearestPlayer;
        }
        public Vector2 WFSPathSelect()
        {
            WFSNode nearestPos  = new WFSNode(position, 0);
            WFSNode nearestPlayer = WFSPlayer();
            Queue<WFSNode> queue = new Queue<WFSNode>();
            // This search starts from the player cell, so cost here is the distance from the
            // player rather than from the enemy.
            WFSNode node = new WFSNode(nearestPlayer.position, 0);
            queue.Enqueue(node);
            bool[,] visited = new bool[50, 50];
            visited[(int)nearestPlayer.position.X, (int)nearestPlayer.position.Y] = true;

            Vector2[] dirs = { new Vector2(0, -1), new Vector2(0, 1), new Vector2(-1, 0), new Vector2(1, 0) };
            bool selected = false;
            while (queue.Count >= 0)
            {
                for (int i = 0; i < 4; i++)
                {
                    // Nodes are expanded only while the next step would stay closer to the player
                    // than the enemy now is. With no reachable player, nearestPlayer.cost is 0,
                    // nothing expands, and the enemy's own position is returned.
                    if (node.cost < nearestPlayer.cost-1)
                    {
                        Vector2 nextPos = node.position + dirs[i];
                        if (nextPos.X >= 0 && nextPos.X < map.NumberOfRow && nextPos.Y >= 0 && nextPos.Y < map.NumberOfColumn)
                        {

                            if (moveRange.Contains(nextPos) && !visited[(int)nextPos.X, (int)nextPos.Y] && map.Map[(int)nextPos.X, (int)nextPos.Y] != MapState.enemy)
                            {
                                // Because the search widens in step order, nearestPos is the first
                                // moveRange cell found at each new, larger distance from the
                                // player.
                                if (node.cost + 1 > nearestPos.cost) { nearestPos = new WFSNode(nextPos, node.cost + 1); }//选择最靠近玩家的占位
                                // Example: with the player 5 steps away and MaxRange 2, the first
                                // free moveRange cell found 2 steps from the player is returned at
                                // once. When no such cell exists, the result is the farthest one
                                // found, or the enemy's own position.
                                if (node.cost + 1 >= bestWeapon.MaxRange) { selected = true; break; }
                            }

                            if (map.Map[(int)nextPos.X, (int)nextPos.Y] != MapState.barricade && !visited[(int)nextPos.X, (int)nextPos.Y])
                            {
                                queue.Enqueue(new WFSNode(nextPos, node.cost + 1));
                            }

                            // Cells are marked visited even when they are not enqueued, so each
                            // cell is considered at most once.
                            visited[(int)nextPos.X, (int)nextPos.Y] = true;
                        }
                    }
                    else { break;}
                    
                    
                }
                if (selected || queue.Count <= 0) { break; }
                if (queue.Count > 0) 
                { node = queue.Dequeue(); 
                }
            }
            return nearestPos.position;
        }
        public Vector2 TargetLockOn(List<SLGPlayer> players)
        {
            bool targetExist = false;
            // Ties in Health keep the earlier player. If no living player is in range,
            // players[0]'s position is returned whatever its state.
            SLGPlayer target = players[0];
            
            foreach (SLGPlayer player in players)
            {
                if (player.State != ActState.dead)
                {
                    if (!targetExist)
                    {
                        if (selectedWeapon.WithinRange(player.Position))
                        {
                            target = player;
                            targetExist = true;
                        }
                            
                    }
                    else if (selectedWeapon.WithinRange(player.Position) && player.Health < target.Health)
                    {
                        target = player;
                    }
                }
            }
            return target.Position;
        }

        public void Draw()
        {
            base.Draw();
            // The tint is set after base.Draw, so the colour chosen here applies to the next
            // frame's draw; standby units turn gray during the enemy phase.
            color = Color.White;
            if (state == ActState.standby && stage.Phase==StagePhase.EnemyPhase)
            {
                color = Color.Gray;
            }
        }
        #endregion

        #region 嵌套类
        /// <summary>
        /// A search cell paired with its step count from the start of the current search.
        /// </summary>
        public class WFSNode
        {
            public Vector2 position;
            public int cost;
            public WFSNode(Vector2 position, int cost)
            {
                this.position = position;
                this.cost = cost;
            }
        }
        #endregion
    }
}
