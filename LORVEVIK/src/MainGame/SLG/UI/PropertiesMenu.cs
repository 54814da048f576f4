/*
 * Shows a character's properties panel: portrait, name, stats, level, health and MP on the left,
 * and one row per weapon on the right. Update picks the character and its weapon list from the
 * stage only while stage.Front is Properties, and Draw renders whatever it last picked.
 * LoadContent must run before the first visible Draw, because the three textures are created only
 * there. Draw calls base.Draw first, returns while hidden, and otherwise fades every element with
 * the inherited alpha. Depths all lie just under 0.5 and differ in their last digits, which orders
 * the background, portrait, row backgrounds and text.
 */
#region using

using LORVEVIK.Graphics;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
using System;
using System.Collections.Generic;
using LORVEVIK.Helper;

#endregion

namespace LORVEVIK.MainGame.SLG.UI
{
    /// <summary>
    /// 属性菜单类
    /// </summary>
    class PropertiesMenu : Menu
    {
        /// <summary>
        /// Draw reads its portrait, name and stats with no null check, so it must hold a character
        /// whenever the menu is visible.
        /// </summary>
        protected SLGCharacter character;       //角色
        /// <summary>
        /// numOfContent is always set together with weaponList, and Draw reads exactly numOfContent
        /// entries from it.
        /// </summary>
        List<SLGWeapon> weaponList;             //武器列表
        /// <summary>
        /// Origin of the panel; every offset in Draw is added to it, so the attack label lands at
        /// (171 + 220, 147 + 70) = (391, 217).
        /// </summary>
        protected Vector2 exactPosition;        //起始点
        protected TextureSP menuBackground;     //菜单背景图
        protected TextureSP contentBackground;  //单项背景图
        protected TextureSP midLine;     

        /// <summary>
        /// 构造函数
        /// </summary>
        public PropertiesMenu()
        {
            // Weapon rows are counted by numOfContent, which Update sets, not by maxContent.
            maxContent = 0;
            this.position = Vector2.Zero;
            // Starts with a new SLGCharacter so Draw has a character before Update assigns one.
            this.character = new SLGCharacter();
            //绝对位置
            this.exactPosition = new Vector2(171, 147);
            this.ConstructMenu();
        }

        /// <summary>
        /// 初始化
        /// </summary>
        public void ConstructMenu()
        {
        }

        /// <summary>
        /// 加载文件
        /// </summary>
        public void LoadContent()
        {
            // The three textures stay null until this runs, and Draw uses all of them once the
            // menu is not hidden.
            this.menuBackground = new TextureSP(SPGame.GlobalSprite, "vsbackground");
            this.contentBackground = new TextureSP(SPGame.GlobalSprite, "contentBackground");
            this.midLine = new TextureSP(SPGame.GlobalSprite, "midline");
        }

        /// <summary>
        /// 更新
        /// </summary>
        public void Update(SLGStage stage)
        {
            base.Update(stage);
            // A selected player is shown unless it is in standby. Otherwise CurrentCharacter is
            // shown. If neither applies, the previous character stays.
            if (stage.Front == FrontObject.Properties && stage.IsPlayerSelected && stage.SelectedPlayer.State != ActState.standby)
            {
                // SelectedPlayer is used without a null check; IsPlayerSelected is tested first,
                // and && stops evaluation when it is false.
                this.character = stage.SelectedPlayer;
                this.weaponList = stage.SelectedPlayer.Weapons;
                // numOfContent is refreshed from Count on each Update in this branch, so Draw's
                // loop bound follows the list as it was at the last such Update.
                this.numOfContent = this.weaponList.Count;
            }

            else if (stage.Front == FrontObject.Properties&&stage.CurrentCharacter != null)
            {
                this.character = stage.CurrentCharacter;
                this.weaponList = stage.CurrentCharacter.Weapons;
                this.numOfContent = this.weaponList.Count;
            }

        }

        /// <summary>
        /// 绘制
        /// </summary>
        public void Draw(SLGStage stage)
        {
            // base.Draw runs before the hidden check, so it is called even on frames where this
            // menu draws nothing.
            base.Draw(stage);

            // While hidden nothing below is drawn, so character and weaponList are not read on
            // those frames.
            if (state == UIState.Hidden)
                return;

            //绘制菜单背景
            this.menuBackground.RenderOnScreen(0,0,this.alphaColor,0.4999f);

            //绘制角色头像
            this.character.HeadLTex.RenderOnScreen((int)this.exactPosition.X+5, (int)this.exactPosition.Y+5, this.alphaColor,0.49999f);

            //绘制角色姓名
            SPGame.GlobalSprite.Write(character.Name, this.exactPosition + new Vector2(220, 5), ColorHelper.AlphaColor(Color.SaddleBrown, alpha), 1,0.499999f);

            //绘制角色属性
            float labelX = 220;
            // Labels are drawn at x+220 and their values at x+300.
            float valueX = 300;
            //攻击力
            SPGame.GlobalSprite.Write("攻击力", this.exactPosition + new Vector2(labelX, 70), ColorHelper.AlphaColor(Color.SaddleBrown, alpha), 0.5f,0.499999f);
            // Each value shares its label's y; the rows step 30 px, at 70, 100, 130 and 160.
            SPGame.GlobalSprite.Write(character.AttackPow.ToString(), this.exactPosition + new Vector2(valueX, 70), ColorHelper.AlphaColor(Color.SaddleBrown, alpha), 0.5f, 0.499999f);
            //防御力
            SPGame.GlobalSprite.Write("防御力", this.exactPosition + new Vector2(labelX, 100), ColorHelper.AlphaColor(Color.SaddleBrown, alpha), 0.5f,0.499999f);
            SPGame.GlobalSprite.Write(character.Defence.ToString(), this.exactPosition + new Vector2(valueX, 100), ColorHelper.AlphaColor(Color.SaddleBrown, alpha), 0.5f, 0.499999f);
            //机动力
            SPGame.GlobalSprite.Write("行动力", this.exactPosition + new Vector2(labelX, 130), ColorHelper.AlphaColor(Color.SaddleBrown, alpha), 0.5f,0.499999f);
            SPGame.GlobalSprite.Write(character.Mobility.ToString(), this.exactPosition + new Vector2(valueX, 130), ColorHelper.AlphaColor(Color.SaddleBrown, alpha), 0.5f, 0.499999f);
            //气力/100
            int wp = 0;
            // WillPow is shown ×100 on a player cell and ÷100 on an enemy cell. The division is
            // integer division, so 250 shows 2. Any other map state shows 0.
            if (stage.CurrentMapState == MapState.player)
            {
                wp = character.WillPow * 100;
            }
            // The two checks cannot both hold, since CurrentMapState has one value at a time, so
            // wp is set at most once.
            if (stage.CurrentMapState == MapState.enemy)
            {
                wp = character.WillPow / 100;
            }
            SPGame.GlobalSprite.Write("耐久度", this.exactPosition + new Vector2(labelX, 160), ColorHelper.AlphaColor(Color.SaddleBrown, alpha), 0.5f,0.499999f);
            SPGame.GlobalSprite.Write(wp.ToString(), this.exactPosition + new Vector2(valueX, 160), ColorHelper.AlphaColor(Color.SaddleBrown, alpha), 0.5f, 0.499999f);
            //等级
            SPGame.GlobalSprite.Write("等    级", this.exactPosition + new Vector2(15, 220), ColorHelper.AlphaColor(Color.LightYellow, alpha), 0.8f,0.499999f);
            // The lower block uses a larger 0.8 scale, with labels at x + 15 and values at x +
            // 150, stepping 60 px: 220, 280, 340.
            SPGame.GlobalSprite.Write(character.Level.ToString(), this.exactPosition + new Vector2(150, 220), ColorHelper.AlphaColor(Color.LightYellow, alpha), 0.8f, 0.499999f);
            //生命值
            SPGame.GlobalSprite.Write("生命值", this.exactPosition + new Vector2(15, 280), ColorHelper.AlphaColor(Color.PaleVioletRed, alpha), 0.8f,0.499999f);
            // Shown as current and maximum joined by a slash, so 35 and 50 read "35 / 50"; MP
            // below uses the same form.
            SPGame.GlobalSprite.Write(character.Health.ToString()+" / "+character.MaxHealth, this.exactPosition + new Vector2(150, 280), ColorHelper.AlphaColor(Color.PaleVioletRed, alpha), 0.8f, 0.499999f);
            //魔力
            SPGame.GlobalSprite.Write("魔    力", this.exactPosition + new Vector2(15, 340), ColorHelper.AlphaColor(Color.LightGreen, alpha), 0.8f,0.499999f);
            SPGame.GlobalSprite.Write(character.MP.ToString()+" / "+character.MaxMP, this.exactPosition + new Vector2(150, 340), ColorHelper.AlphaColor(Color.LightGreen, alpha), 0.8f, 0.499999f);

            //绘制攻击菜单
            for (int i = 0; i < this.numOfContent; i++)
            {
                //绘制条目背景
                this.contentBackground.RenderOnScreen((int)this.exactPosition.X + 350, (int)this.exactPosition.Y+80*i,
                    this.alphaColor,0.49999f);

                //绘制条目入口
                SPGame.GlobalSprite.Write(this.weaponList[i].Name,this.exactPosition + new Vector2(372, 80 * i + 7),ColorHelper.AlphaColor(Color.SaddleBrown,alpha),0.5f,0.499999f);
                // The name is drawn a second time, 2 px up and to the left in a lighter colour,
                // over the brown copy to give a shadow.
                SPGame.GlobalSprite.Write(this.weaponList[i].Name, this.exactPosition + new Vector2(370, 80 * i + 5), ColorHelper.AlphaColor(Color.LightYellow, alpha),0.5f,0.4999999f);
                //武器属性
                switch(this.weaponList[i].Type)
                {
                    // Each weapon row is 80 px tall, starting at the panel's top; for i = 2 the
                    // type label sits at (171 + 500, 147 + 170) = (671, 317).
                    case WeaponType.offense :
                        SPGame.GlobalSprite.Write("进攻专用", this.exactPosition + new Vector2(500, 80 * i + 10), ColorHelper.AlphaColor(Color.Red, alpha), 0.5f,0.499999f);
                        break;
                    case WeaponType.counter:
                        SPGame.GlobalSprite.Write("防守专用", this.exactPosition + new Vector2(500, 80 * i + 10), ColorHelper.AlphaColor(Color.Green, alpha), 0.5f,0.499999f);
                        break;
                    case WeaponType.normal:
                        // Normal weapons use the same brown as the other text; only offense and
                        // counter get red or green.
                        SPGame.GlobalSprite.Write("普通攻击", this.exactPosition + new Vector2(500, 80 * i + 10), ColorHelper.AlphaColor(Color.SaddleBrown, alpha), 0.5f,0.499999f);
                        break;
                    // A weapon type not listed gets no label.
                    default :
                        break;
                }
                // Every row gets exactly one range label at x + 600, chosen by IsRemote.
                if(this.weaponList[i].IsRemote)
                {
                    SPGame.GlobalSprite.Write("远程", this.exactPosition + new Vector2(600, 80 * i + 10), ColorHelper.AlphaColor(Color.SkyBlue, alpha), 0.5f,0.499999f);
                }
                else
                {
                    SPGame.GlobalSprite.Write("近战", this.exactPosition + new Vector2(600, 80 * i + 10), ColorHelper.AlphaColor(Color.LightGreen, alpha), 0.5f,0.499999f);
                }
                // The second line of a row, at y + 40, puts power, cost and range under the name,
                // type and range labels, at x 370, 500 and 600.
                SPGame.GlobalSprite.Write("攻击力："+this.weaponList[i].Power.ToString(), this.exactPosition + new Vector2(370, 80 * i + 40), ColorHelper.AlphaColor(Color.SaddleBrown, alpha), 0.5f, 0.499999f);
                SPGame.GlobalSprite.Write("消耗：" + this.weaponList[i].Cost.ToString(), this.exactPosition + new Vector2(500, 80 * i + 40), ColorHelper.AlphaColor(Color.SaddleBrown, alpha), 0.5f, 0.499999f);
                SPGame.GlobalSprite.Write("范围：" + this.weaponList[i].MaxRange.ToString(), this.exactPosition + new Vector2(600, 80 * i + 40), ColorHelper.AlphaColor(Color.SaddleBrown, alpha), 0.5f, 0.499999f);
            }
            //绘制中间的分隔线
            this.midLine.RenderOnScreen((int)this.exactPosition.X+345, (int)this.exactPosition.Y-1,
                   this.alphaColor,0.499999f);

        }

    }
}
