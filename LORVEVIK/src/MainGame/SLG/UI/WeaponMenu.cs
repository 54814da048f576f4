/*
 * Lists the weapons of the attacking or defending character during an SLG battle choice. Update
 * reads stage.Front, takes the weapon list of stage.SelectedPlayer or stage.DefendingCharacter,
 * and sets numOfContent to its count. Draw then walks that many rows, picking one of four row
 * backgrounds and writing two lines of weapon data for each row. weaponList and numOfContent are
 * shared between the two calls and must stay in step, because Draw indexes weaponList for every
 * row below numOfContent. The highlighted row comes from currentIndex in the base menu and is
 * exposed through Index, and LoadContent must run before the first visible Draw.
 */
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Content;
using LORVEVIK.Manager;
using Microsoft.Xna.Framework.Input;  
using LORVEVIK.Graphics;
using LORVEVIK.Helper;

namespace LORVEVIK.MainGame.SLG.UI
{
    /// <summary>
    /// 武器菜单，用于显示武器信息
    /// </summary>
    class WeaponMenu : Menu
    {

        /// <summary>
        /// Starts empty and is later replaced by the character's own Weapons list, not a copy.
        /// Edits to that list show here, but the row count only follows them on the next Update.
        /// </summary>
        List<SLGWeapon> weaponList;
        /// <summary>
        /// Returns the base menu's currentIndex, which Draw treats as the highlighted row and which
        /// matches the same position in weaponList.
        /// </summary>
        public int Index
        {
            get
            {
                return currentIndex;
            }
        }
        /// <summary>
        /// Top-left of the first row, (304, 147); the rows, the title and all text are placed
        /// relative to it.
        /// </summary>
        protected Vector2 exactPosition;
        protected float contentWidth;
        /// <summary>
        /// Vertical step between rows: row i starts at y 147 + 80 * i, so row 2 starts at 307.
        /// </summary>
        protected float contentHeight;
        protected TextureSP menuBackground;                     //菜单的背景
        protected TextureSP menuContentBackground;              //菜单正常项的贴图
        protected TextureSP selectedContentBackground;          //菜单选中项的贴图
        protected TextureSP unableContentBackground;
        protected TextureSP unableSelectedContentBackground;
        protected SLGStage currentStage;
        public WeaponMenu()
            : base()
        {
            // At most 5 entries, each 80 pixels tall, starting at exactPosition.
            maxContent = 5;        //该菜单最大项为5
            // position stays at the origin, and the rows are laid out from exactPosition.
            position = Vector2.Zero;
            weaponList = new List<SLGWeapon>();
            exactPosition = new Vector2(304, 145+2);    //选项开始位置
            contentWidth = 400;
            contentHeight = 80;

            ConstructMenu();
        }

        public void ConstructMenu()
        {
        }

        /// <summary>
        /// Loads the frame and the four row backgrounds used by Draw; those fields stay null until
        /// this runs.
        /// </summary>
        public void LoadContent()
        {
            menuBackground = new TextureSP(SPGame.GlobalSprite, "weaponmenu");
            menuContentBackground = new TextureSP(SPGame.GlobalSprite, "slgweaponmenu_content");
            selectedContentBackground = new TextureSP(SPGame.GlobalSprite, "slgweaponmenu_content_selected");
            unableContentBackground = new TextureSP(SPGame.GlobalSprite, "slgweaponmenu_content_unable");
            unableSelectedContentBackground = new TextureSP(SPGame.GlobalSprite, "slgweaponmenu_content_unable_selected");


        }

        /// <summary>
        /// The list is only replaced when the matching character is present. Otherwise the previous
        /// list and count are kept.
        /// </summary>
        public void Update(SLGStage stage)
        {
            base.Update(stage);
            // Front decides whose weapons are shown: AtkWeaponList takes the selected player and
            // DefWeaponList takes the defending character. Any other Front value leaves both the
            // list and the count untouched.
            if (stage.Front == FrontObject.AtkWeaponList)
            {   
                if(stage.SelectedPlayer != null)
                {
                    weaponList = stage.SelectedPlayer.Weapons;
                    // numOfContent follows the weapon count, so Draw indexes only within the list.
                    numOfContent = weaponList.Count;
                }   
            }
            // This is a separate if, not else-if, but Front has one value, so only one branch can
            // replace the list in a call.
            if (stage.Front == FrontObject.DefWeaponList)
            {
                if (stage.DefendingCharacter != null)
                {
                    weaponList = stage.DefendingCharacter.Weapons;
                    numOfContent = weaponList.Count;
                }
            }
        }

        public override void Draw(SLGStage stage)
        {
            // Called before the hidden check, so the base draw runs even when this menu is hidden.
            base.Draw(stage);
            if (state == UIState.Hidden)
            {
                return;
            }

            // Draws at depth 0.499. Item backgrounds use 0.4999 and text uses 0.49999 or 0.499999,
            // so text always draws above the entries.
            menuBackground.RenderOnScreen(0, 0, alphaColor, 0.499f);

            // The same title is written twice, 2 pixels apart, to give a shadow effect.
            SPGame.GlobalSprite.Write("选择武器",
                                exactPosition + new Vector2(-2, -92),
                                alphaColor, 1.5f, 0.499999f);
            // Coloured copy of the title at (304, 57), two pixels right of and below the white
            // one.
            SPGame.GlobalSprite.Write("选择武器",
                                exactPosition + new Vector2(0, -90),
                                ColorHelper.AlphaColor(Color.SaddleBrown, alpha), 1.5f, 0.49999f);

            // The loop is bounded by numOfContent, not maxContent, so a list of more than five
            // weapons keeps drawing rows further down at 80-pixel steps.
            for (int i = 0; i < numOfContent; i++)
            {
                // There are four backgrounds, from the combination of selected or not with
                // available or not.
                if (currentIndex == i)
                {
                    // Selected and usable; any WeaponState other than Usable counts as unusable
                    // and takes the unable texture.
                    if (weaponList[i].state == WeaponState.Usable)
                    {
                        selectedContentBackground.RenderOnScreen(
                            (int)exactPosition.X,
                            (int)(exactPosition.Y + contentHeight * i),
                            alphaColor, 0.4999f);
                    }
                    else
                    {
                        unableSelectedContentBackground.RenderOnScreen(
                            (int)exactPosition.X,
                            (int)(exactPosition.Y + contentHeight * i),
                            alphaColor, 0.4999f);
                    }

                }
                else
                {
                    // Unselected rows use the same x and the same 80-pixel step, and only the
                    // texture differs.
                    if(weaponList[i].state == WeaponState.Usable)
                    {
                        menuContentBackground.RenderOnScreen(
                            (int)exactPosition.X,
                            (int)(exactPosition.Y + contentHeight * i),
                            alphaColor, 0.4999f);
                    }
                    else
                    {
                        unableContentBackground.RenderOnScreen(
                        (int)exactPosition.X,
                        (int)(exactPosition.Y + contentHeight * i),
                        alphaColor, 0.4999f);
                    }
                }


                // new Color() is transparent black, but both branches below assign textColor
                // before the name line reads it.
                Color textColor = new Color();
                // Available weapons use per-field colours. Unavailable ones draw every field in a
                // grey tone, except the cold marker.
                if (weaponList[i].state == WeaponState.Usable) //如果该武器可用
                {
                    // For usable weapons, textColor only affects the name, cost and MP on the top
                    // line; the second line uses fixed colours.
                    if (currentIndex == i)
                    {
                        textColor = Color.LightSteelBlue;
                    }
                    else
                    {
                        textColor = Color.SaddleBrown;
                    }
                    // Types other than these three get no type label.
                    switch (weaponList[i].Type)
                    {
                        // Type label at x 20 on the second line: red for offense, green for
                        // counter and brown for normal.
                        case WeaponType.offense:
                            SPGame.GlobalSprite.Write("进攻专用",
                                            exactPosition + new Vector2(20, contentHeight * i + 50),
                                            ColorHelper.AlphaColor(Color.Red, alpha), 0.5f, 0.499999f);
                            break;
                        case WeaponType.counter:
                            SPGame.GlobalSprite.Write("防守专用",
                                            exactPosition + new Vector2(20, contentHeight * i + 50),
                                            ColorHelper.AlphaColor(Color.Green, alpha), 0.5f, 0.499999f);
                            break;
                        case WeaponType.normal:
                            SPGame.GlobalSprite.Write("普通攻击",
                                            exactPosition + new Vector2(20, contentHeight * i + 50),
                                            ColorHelper.AlphaColor(Color.SaddleBrown, alpha), 0.5f, 0.499999f);
                            break;
                    }
                    // Power is at x 110 and range at x 220, both at 0.5 scale; for row 1 this line
                    // sits at y 147 + 80 + 50 = 277.
                    SPGame.GlobalSprite.Write("攻击力 " + weaponList[i].Power,
                                    exactPosition + new Vector2(110, contentHeight * i + 50),
                                    ColorHelper.AlphaColor(Color.Red, alpha), 0.5f, 0.499999f);
                    // Range is written as MinRange-MaxRange, so 1 and 3 read 范围 1-3.
                    SPGame.GlobalSprite.Write("范围 " + weaponList[i].MinRange + "-" + weaponList[i].MaxRange,
                                    exactPosition + new Vector2(220, contentHeight * i + 50),
                                    ColorHelper.AlphaColor(Color.SaddleBrown, alpha), 0.5f, 0.499999f);
                    // The cold marker at x 350 is drawn after the range/melee label at x 310.
                    if (weaponList[i].Cold)
                    {
                        SPGame.GlobalSprite.Write("冻结",
                                        exactPosition + new Vector2(350, contentHeight * i + 50),
                                        ColorHelper.AlphaColor(Color.White, alpha), 0.5f, 0.499999f);
                    }
                    // IsRemote picks one of two labels in the same slot, so exactly one range-kind
                    // label is written per row.
                    if (weaponList[i].IsRemote)
                    {
                        SPGame.GlobalSprite.Write("远程",
                                        exactPosition + new Vector2(310, contentHeight * i + 50),
                                        ColorHelper.AlphaColor(Color.SaddleBrown, alpha), 0.5f, 0.499999f);
                    }
                    else
                    {
                        SPGame.GlobalSprite.Write("近战",
                                        exactPosition + new Vector2(310, contentHeight * i + 50),
                                        ColorHelper.AlphaColor(Color.SaddleBrown, alpha), 0.5f, 0.499999f);
                    }
                }
                else //如果该武器不可用
                {
                    // DarkGray for the selected row and Gray for the rest.
                    if (currentIndex == i)
                    {
                        textColor = Color.DarkGray;
                    }
                    else
                    {
                        textColor = Color.Gray;
                    }
                    // Same labels and positions as the usable branch, with only the colour changed
                    // to textColor.
                    switch (weaponList[i].Type)
                    {
                        case WeaponType.offense:
                            SPGame.GlobalSprite.Write("进攻专用",
                                            exactPosition + new Vector2(20, contentHeight * i + 50),
                                            ColorHelper.AlphaColor(textColor, alpha), 0.5f, 0.499999f);
                            break;
                        case WeaponType.counter:
                            SPGame.GlobalSprite.Write("防守专用",
                                            exactPosition + new Vector2(20, contentHeight * i + 50),
                                            ColorHelper.AlphaColor(textColor, alpha), 0.5f, 0.499999f);
                            break;
                        case WeaponType.normal:
                            SPGame.GlobalSprite.Write("普通攻击",
                                            exactPosition + new Vector2(20, contentHeight * i + 50),
                                            ColorHelper.AlphaColor(textColor, alpha), 0.5f, 0.499999f);
                            break;
                    }
                    SPGame.GlobalSprite.Write("攻击力 " + weaponList[i].Power,
                                    exactPosition + new Vector2(110, contentHeight * i + 50),
                                    ColorHelper.AlphaColor(textColor, alpha), 0.5f, 0.499999f);
                    SPGame.GlobalSprite.Write("范围 " + weaponList[i].MinRange + "-" + weaponList[i].MaxRange,
                                    exactPosition + new Vector2(220, contentHeight * i + 50),
                                    ColorHelper.AlphaColor(textColor, alpha), 0.5f, 0.499999f);
                    // The cold marker keeps fixed white here, just as in the usable branch.
                    if (weaponList[i].Cold)
                    {
                        SPGame.GlobalSprite.Write("冻结",
                                        exactPosition + new Vector2(350, contentHeight * i + 50),
                                        ColorHelper.AlphaColor(Color.White, alpha), 0.5f, 0.499999f);
                    }
                    // Unusable rows also show the melee or ranged label, now in the grey
                    // textColor.
                    if (weaponList[i].IsRemote)
                    {
                        SPGame.GlobalSprite.Write("远程",
                                        exactPosition + new Vector2(310, contentHeight * i + 50),
                                        ColorHelper.AlphaColor(textColor, alpha), 0.5f, 0.499999f);
                    }
                    else
                    {
                        SPGame.GlobalSprite.Write("近战",
                                        exactPosition + new Vector2(310, contentHeight * i + 50),
                                        ColorHelper.AlphaColor(textColor, alpha), 0.5f, 0.499999f);
                    }
                }
                // Name and MP cost go on the top line of the entry. Type, power and range go on a
                // second line 50 pixels lower.
                SPGame.GlobalSprite.Write(weaponList[i].Name,
                                exactPosition + new Vector2(20, contentHeight * i + 5),
                                ColorHelper.AlphaColor(textColor, alpha), 1f, 0.49999f);
                // Cost is joined to an empty string to turn it into text, so a cost of 12 shows as
                // 12 at x 270, with MP following at x 320.
                SPGame.GlobalSprite.Write("" + weaponList[i].Cost,
                                exactPosition + new Vector2(270, contentHeight * i + 5),
                                ColorHelper.AlphaColor(textColor, alpha), 1f, 0.49999f);
                SPGame.GlobalSprite.Write("MP",
                                exactPosition + new Vector2(320, contentHeight * i + 5),
                                ColorHelper.AlphaColor(textColor, alpha), 1f, 0.49999f);

            }
        }

    }
}
