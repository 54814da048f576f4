/*
 * Manages a player-controlled unit on the SLG grid, keeping a stack of past action states so that
 * steps can be undone one at a time. select empties the stack and seeds it with the current state.
 * After that, SetActState, MoveTo, the weapon pickups (except during a counter) and a confirmed
 * Attack each push the state they leave. Cancel pops one state back; for a move it also restores
 * the grid cell, position and direction, and for attackReady it releases the weapon. Occupancy is
 * read from and written to the shared map grid, which marks cells as player, enemy or empty.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Microsoft.Xna.Framework;

using LORVEVIK.Manager;
using LORVEVIK.Helper;

namespace LORVEVIK.MainGame.SLG
{
    /// <summary>
    /// player控制的己方角色
    /// </summary>
    [Serializable()]
    public class SLGPlayer:SLGCharacter
    {
        //记录上次状态和状态栈
        protected Vector2 recoverPos;
        public Vector2 RecoverPos { get { return recoverPos; } }
        /// <summary>
        /// recoverPos and recoverDirection are saved only by MoveTo, so Cancel can return the unit
        /// to where it stood before its latest move.
        /// </summary>
        protected Vector2 recoverDirection;

        /// <summary>
        /// Stack.Pop throws on an empty stack, so Cancel relies on select or an action having
        /// pushed a state first.
        /// </summary>
        public Stack<ActState> lastState;
        public SLGPlayer(SLGStage stage, string name, bool isKey, int health, int mp, int mobility, int attack, int defence, int willPow, int level, int experience, SLGMap setMap, Vector2 position, Vector2 direction, Vector2 origin, SpriteManager setManager, string assetName, AssistType assistType)
            : base(stage, name, isKey, health, mp, mobility, attack, defence, willPow, level, experience, setMap, position, direction, origin, setManager, assetName, assistType)
        {
            lastState = new Stack<ActState>();
        }
        //状态储栈状管管理
        public override void SetActState(ActState setState)
        {
            // The state being left is pushed, so a later Cancel returns to it.
            lastState.Push(state);
            state = setState;
        }

        //寻找可以用来支援的火力
        public override void SearchForAssistance()
        {
            // The list is rebuilt from scratch, keeping only the cells in assistRange that the
            // grid marks as player.
            companionPositions.Clear();
            foreach (SLGSelectRange range in assistRange)
            {
                Vector2 pos = range.Position;
                if (map.Map[(int)pos.X,(int)pos.Y] == MapState.player)
                {
                    companionPositions.Add(pos);
                }
            }
        }

        //标注hp不为0(已经使用过)的武器
        public override void MarkUsableWeapons()
        {
            base.MarkUsableWeapons();
            foreach (SLGWeapon weapon in weapons)
            {
                // Only weapons still marked NotUse are checked; each one either gets the
                // OutOfRange mark or raises usableWeaponNum, depending on whether any cell it
                // reaches holds an enemy.
                if (weapon.state == WeaponState.NotUse)
                {
                    bool findTarget = false;
                    weapon.ResetReachableRange();//在weapon中给出可能的射程范围
                    foreach (SLGSelectRange range in weapon.ReachableRange.Values)
                    {
                        if (map.Map[(int)range.Position.X,(int)range.Position.Y] == MapState.enemy)
                        {
                            findTarget = true;
                            break;
                        }
                    }
                    if (!findTarget)//禁用该武器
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
        public override void select()
        {
            // A fresh selection drops the undo history of the previous unit's actions.
            lastState.Clear();
            lastState.Push(state);
            base.select();
        }

        //移动
        public override void MoveTo(Vector2 desPos)
        {
            if (moveRange.Contains(desPos) && map.Map[(int)desPos.X, (int)desPos.Y] == MapState.empty)
            {
                // Position and direction are saved before base.MoveTo changes them, and nothing is
                // saved when the target is outside moveRange or occupied.
                recoverPos = position;
                recoverDirection = direction;
                lastState.Push(state);
                base.MoveTo(desPos);
                map.Map[(int)desPos.X, (int)desPos.Y] = MapState.player;
                map.Map[(int)position.X, (int)position.Y] = MapState.empty;
            }
        }

        //拾取武器
        public override bool PickUpWeapon(int weaponNum)
        {
            // A pickup during a counter pushes nothing, so Cancel cannot step back through it.
            if (weapons[weaponNum].state == WeaponState.NotUse && state != ActState.counter)
            {
                lastState.Push(state);
            }
            return base.PickUpWeapon(weaponNum);
        }

        //拾取武器 重载
        public override void PickUpWeapon(SLGWeapon weapon)
        {
            if (state != ActState.counter)
            {
                lastState.Push(state);
            }
            base.PickUpWeapon(weapon);
        }
        
        // 攻击
        public override void Attack(Vector2 targetPos)//需要检测改武器能否到达
        {
            if (selectedWeapon.WithinRange(targetPos) && map.Map[(int)targetPos.X, (int)targetPos.Y] == MapState.enemy)
            {
                Vector2 deltaPos = targetPos - position;
                // The unit turns to face the larger axis of the offset. From (2,4) toward (5,3)
                // the delta is (3,-1), giving direction (1,0); a tie such as (2,-2) takes the
                // vertical branch and gives (0,-1).
                if (Math.Abs(deltaPos.X) > Math.Abs(deltaPos.Y))
                {
                    direction.Y = 0;
                    direction.X = deltaPos.X / Math.Abs(deltaPos.X);
                }
                else
                {
                    direction.X = 0;
                    direction.Y = deltaPos.Y / Math.Abs(deltaPos.Y);
                }
                // Assisting companions are gathered only once the target is confirmed to be in
                // range and to hold an enemy.
                SearchForAssistance();
                lastState.Push(state);
                state = ActState.attackConfirm;
            }
        }

        //反击
        public override void Counter(Vector2 direction)
        {
            base.Counter(direction);
            MarkUsableWeapons();
            WeaponSelect();
        }
        //撤销操作
        public ActState Cancel()
        {
            ActState currentState = state;
            // The state being left is kept so that the undo can depend on it and the caller learns
            // what was undone.
            state = lastState.Pop();
            if (currentState == ActState.moved)
            {
                map.SetMapState((int)position.X, (int)position.Y, MapState.empty);
                map.SetMapState((int)recoverPos.X, (int)recoverPos.Y, MapState.player);
                map.SetBoxPosition(recoverPos);
                position = recoverPos;
                direction = recoverDirection;
                ResetWeaponPos();
                ResetAbsolutePosition();
                ResetAssistRange();
            }
            else if (currentState == ActState.attackReady)
            {
                ReleaseWeapon();
            }
            return currentState;
        }
        #region 惯例

        // 显示表示更新一些显示信息

        public void Draw()
        {
            base.Draw();

            // 设置为白色
            color = Color.White;

            // 未行动
            // 重新设置为灰色
            if (state == ActState.standby && stage.Phase == StagePhase.PlayerPhase)
            {
                // Units still waiting in standby during the player phase are greyed out, and every
                // other case stays white.
                color = Color.Gray;
            }
        }
        #endregion
    }
}
