/*
 * A list-style command menu for the tactical map. The MenuType given to the constructor fixes
 * which commands appear, Draw paints a background and one row per command with the row at
 * currentIndex highlighted, and GetCommand turns that index back into a CommandType. Cursor,
 * visibility and fading come from the Menu base, whose Update and Draw run first. LoadContent must
 * run before the first visible Draw, since the three textures are created only there.
 */
using System.Collections.Generic;
using LORVEVIK;
using LORVEVIK.Graphics;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
using LORVEVIK.Helper;

namespace LORVEVIK.MainGame.SLG.UI
{
    /// <summary>
    /// Row order equals commandList order, so the base class's currentIndex addresses commandList
    /// directly.
    /// </summary>
    class ActionMenu : Menu
    {
        #region field
        /// <summary>
        /// 菜单类型
        /// </summary>
        protected MenuType menuType;

        /// <summary>
        /// 命令列表
        /// </summary>
        protected List<CommandType> commandList;

        /// <summary>
        /// 菜单内容位置
        /// </summary>
        protected Vector2 exactPosition;

        /// <summary>
        /// 菜单内容宽度
        /// </summary>
        protected float contentWidth;

        /// <summary>
        /// 菜单内容高度
        /// </summary>
        protected float contentHeight;

        /// <summary>
        /// 菜单背景
        /// </summary>
        protected TextureSP menuBackground;

        /// <summary>
        /// 菜单未选中内容背景
        /// </summary>
        protected TextureSP menuContentBackground;

        /// <summary>
        /// 菜单选中内容背景
        /// </summary>
        protected TextureSP selectedContentBackground;
        #endregion
        #region constructor
        /// <summary>
        /// maxContent is 5, the size of the longest command set; the row origin (20, 17) and the
        /// row size of 184 by 58 place every row relative to the background's top left.
        /// </summary>
        public ActionMenu(MenuType type)
        {
            // construct properties
            menuType = type;
            maxContent = 5;
            position = Vector2.Zero;

            commandList = new List<CommandType>();

            // construct drawing options
            exactPosition = new Vector2(20, 17);

            contentWidth = 184;
            contentHeight = 58;

            // Called once here; ConstructMenu appends without clearing, so each further call adds
            // another full set of commands.
            ConstructMenu();
        }
        #endregion
        #region method
        /// <summary>
        /// 初始化菜单内的命令列表
        /// </summary>
        public void ConstructMenu()
        {
            // numOfContent is set to the count just added and limits the rows Draw renders; an
            // unlisted MenuType adds no commands and leaves numOfContent unchanged.
            switch (menuType)
            {
                case MenuType.Normal:
                    // move attack item propertis standby
                    commandList.Add(CommandType.Move);
                    commandList.Add(CommandType.Attack);
                    commandList.Add(CommandType.Item);
                    commandList.Add(CommandType.Propertis);
                    commandList.Add(CommandType.Standby);
                    numOfContent = 5;
                    break;
                case MenuType.Moved:
                    // attack item standby
                    commandList.Add(CommandType.Attack);
                    commandList.Add(CommandType.Item);
                    commandList.Add(CommandType.Standby);
                    numOfContent = 3;
                    break;
                case MenuType.Main:
                    // endphase mission save exit
                    commandList.Add(CommandType.EndPhase);
                    commandList.Add(CommandType.Mission);
                    commandList.Add(CommandType.Save);
                    commandList.Add(CommandType.Exit);
                    numOfContent = 4;
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Creates the background and both row textures from the global sprite manager; Draw uses
        /// all three.
        /// </summary>
        public void LoadContent()
        {
            menuBackground = new TextureSP(SPGame.GlobalSprite, "slgmenu5");

            menuContentBackground = new TextureSP(SPGame.GlobalSprite, "slgmenu_content");
            selectedContentBackground = new TextureSP(SPGame.GlobalSprite, "slgmenu_content_selected");
        }

        /// <summary>
        /// currentIndex must be below the number of commands; index 2 in a Moved menu returns
        /// Standby.
        /// </summary>
        public CommandType GetCommand()
        {
            return commandList[currentIndex];
        }

        #endregion
        #region update
        public void Update(SLGStage stage)
        {
            // Adds nothing to the base update.
            base.Update(stage);
        }
        #endregion
        #region draw
        public void Draw(SLGStage stage)
        {
            // The base draw runs even while the menu is hidden; only this menu's own drawing is
            // skipped.
            base.Draw(stage);

            if (state == UIState.Hidden)
            {
                return;
            }

            // Depths rise from 0.499 for the background to 0.4999 for rows to 0.49999 for labels,
            // keeping the three layers in a fixed order.
            menuBackground.RenderOnScreen(0, 0, alphaColor, 0.499f);

            // Each row sits contentHeight pixels below the previous one, so row 2 starts at y = 17
            // + 58*2 = 133.
            for (int i = 0; i < numOfContent; ++i)
            {
                if (currentIndex == i)
                {
                    // The selected row uses the highlighted background and Violet text, both faded
                    // by the base alpha.
                    selectedContentBackground.RenderOnScreen((int)exactPosition.X, (int)(exactPosition.Y + contentHeight * i), alphaColor, 0.4999f);

                    Color drawingColor = ColorHelper.AlphaColor(Color.Violet, alpha);

                    switch (commandList[i])
                    {
                        case CommandType.Attack:
                            // Two-character labels, padded with two blanks, start 40 pixels in;
                            // four-character labels start 18 pixels in.
                            SPGame.GlobalSprite.Write("攻  击", exactPosition + new Vector2(40, contentHeight * i), drawingColor, 1f, 0.49999f);
                            break;
                        case CommandType.Move:

                            SPGame.GlobalSprite.Write("移  动", exactPosition + new Vector2(40, contentHeight * i), drawingColor, 1f, 0.49999f);
                            break;
                        case CommandType.Item:
                            SPGame.GlobalSprite.Write("物  品", exactPosition + new Vector2(40, contentHeight * i), drawingColor, 1f, 0.49999f);

                            break;
                        case CommandType.Propertis:
                            SPGame.GlobalSprite.Write("属  性", exactPosition + new Vector2(40, contentHeight * i), drawingColor, 1f, 0.49999f);

                            break;
                        case CommandType.Standby:
                            SPGame.GlobalSprite.Write("待  机", exactPosition + new Vector2(40, contentHeight * i), drawingColor, 1f, 0.49999f);
                            break;
                        case CommandType.EndPhase:
                            SPGame.GlobalSprite.Write("结束回合", exactPosition + new Vector2(18, contentHeight * i), drawingColor, 1f, 0.49999f);
                            break;
                        case CommandType.Mission:
                            SPGame.GlobalSprite.Write("任务目标", exactPosition + new Vector2(18, contentHeight * i), drawingColor, 1f, 0.49999f);
                            break;
                        case CommandType.Save:
                            SPGame.GlobalSprite.Write("中断保存", exactPosition + new Vector2(18, contentHeight * i), drawingColor, 1f, 0.49999f);
                            break;
                        case CommandType.Exit:
                            SPGame.GlobalSprite.Write("退出游戏", exactPosition + new Vector2(18, contentHeight * i), drawingColor, 1f, 0.49999f);
                            break;
                        default:
                            break;
                    }
                }
                else
                {
                    // Unselected rows use the plain background and BlueViolet text at the same
                    // positions as the selected branch.
                    menuContentBackground.RenderOnScreen((int)exactPosition.X, (int)(exactPosition.Y + contentHeight * i), alphaColor, 0.4999f);
                    Color drawingColor = ColorHelper.AlphaColor(Color.BlueViolet, alpha);

                    switch (commandList[i])
                    {
                        case CommandType.Attack:
                            SPGame.GlobalSprite.Write("攻  击", exactPosition + new Vector2(40, contentHeight * i), drawingColor, 1f, 0.49999f);
                            break;
                        case CommandType.Move:

                            SPGame.GlobalSprite.Write("移  动", exactPosition + new Vector2(40, contentHeight * i), drawingColor, 1f, 0.49999f);
                            break;
                        case CommandType.Item:
                            SPGame.GlobalSprite.Write("物  品", exactPosition + new Vector2(40, contentHeight * i), drawingColor, 1f, 0.49999f);

                            break;
                        case CommandType.Propertis:
                            SPGame.GlobalSprite.Write("属  性", exactPosition + new Vector2(40, contentHeight * i), drawingColor, 1f, 0.49999f);

                            break;
                        case CommandType.Standby:
                            SPGame.GlobalSprite.Write("待  机", exactPosition + new Vector2(40, contentHeight * i), drawingColor, 1f, 0.49999f);
                            break;
                        case CommandType.EndPhase:
                            SPGame.GlobalSprite.Write("结束回合", exactPosition + new Vector2(18, contentHeight * i), drawingColor, 1f, 0.49999f);
                            break;
                        case CommandType.Mission:
                            SPGame.GlobalSprite.Write("任务目标", exactPosition + new Vector2(18, contentHeight * i), drawingColor, 1f, 0.49999f);
                            break;
                        case CommandType.Save:
                            SPGame.GlobalSprite.Write("中断保存", exactPosition + new Vector2(18, contentHeight * i), drawingColor, 1f, 0.49999f);
                            break;
                        case CommandType.Exit:
                            SPGame.GlobalSprite.Write("退出游戏", exactPosition + new Vector2(18, contentHeight * i), drawingColor, 1f, 0.49999f);
                            break;
                                // A command without a case still gets its row background but no
                                // label.
                                default:
                            break;
                    }
                }
            }
        }
        #endregion
    }
}
