/*
 * Draws the mission-objectives panel of a strategy stage: a background, a heading, a victory line
 * built from the stage's key enemies and a defeat line built from its key players. Fading is
 * handled by the Menu base class through its Update and Draw; this class only reads the resulting
 * state and transitionPosition, skipping its own drawing while Hidden. LoadContent must run before
 * Draw because the background is drawn without a null check.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using LORVEVIK.Graphics;
using LORVEVIK.Helper;
using LORVEVIK.Screen;
using LORVEVIK.Manager;

namespace LORVEVIK.MainGame.SLG.UI
{
    class MissionMenu : Menu
    {
        protected Vector2 exactPosition;

        protected TextureSP menuBackground;
        public MissionMenu()
            : base()
        {
            maxContent = 0;
            position = Vector2.Zero;
            // Anchor for all text: headings are offset from it, and the condition lines are
            // centered at X = 512 at Y + 100 (247) and Y + 290 (437).
            exactPosition = new Vector2(171, 147);
            transitionOnTime = TimeSpan.FromSeconds(0.2f);
            transitionOffTime = TimeSpan.FromSeconds(0.2f);
            ConstructMenu();
        }

        public void ConstructMenu()
        {
            
        }

        public void LoadContent()
        {
            menuBackground = new TextureSP(SPGame.GlobalSprite, "vsbackground");
        }

        public void Update(SLGStage stage)
        {
            base.Update(stage);
        }

        public void Draw(SLGStage stage)
        {
            base.Draw(stage);

            if (state == UIState.Hidden)
                return;

            // Unlike the dialogs, the fade here is linear: at transitionPosition 0.25 alpha is
            // 0.75.
            float alpha = 1.0f - transitionPosition;

            Color alphaColor = new Color(alpha, alpha, alpha, alpha);

            menuBackground.RenderOnScreen(0, 0, alphaColor, 0.49999f);
            SPGame.GlobalSprite.Write("任务目标", exactPosition + new Vector2(-5, -95), alphaColor, 1.5f, 0.4999999f);

            SPGame.GlobalSprite.Write("任务目标", exactPosition + new Vector2(0, -90), ColorHelper.AlphaColor(Color.SaddleBrown, alpha), 1.5f, 0.499999f);

            SPGame.GlobalSprite.Write("胜利条件", exactPosition + new Vector2(20, 10), ColorHelper.AlphaColor(Color.SaddleBrown, alpha), 1.0f, 0.4999999f);

            // The single-enemy check comes first, so a stage whose only enemy is key shows that
            // enemy's name rather than the all-enemies text; with no key enemies and no enemies at
            // all the counts match and the second branch is chosen.
            if (stage.KeyEnemies.Count == 1)
            {
                SPGame.GlobalSprite.WriteCentered("击退" + stage.KeyEnemies[0].Name, new Vector2(512, exactPosition.Y + 100), alphaColor, 1.0f, 0.4999999f);
               
            }
            else if (stage.KeyEnemies.Count == stage.Enemies.Count)
            {
                SPGame.GlobalSprite.WriteCentered("敌方全灭", new Vector2(512, exactPosition.Y + 100), alphaColor, 1.0f, 0.4999999f);
            }
            else
            {
                // Joins names with the ideographic comma and drops the trailing one, e.g. A, B, C
                // becomes A、B、C; with no key enemies but some enemies, only the prefix is drawn.
                string enemyNames = "";
                foreach (SLGEnemy enemy in stage.KeyEnemies)
                {
                    enemyNames += enemy.Name + "、";
                }

                if (enemyNames.Length > 0)
                    enemyNames = enemyNames.Remove(enemyNames.Length - 1);

                SPGame.GlobalSprite.WriteCentered("击退" + enemyNames, new Vector2(512, exactPosition.Y + 100), alphaColor, 1.0f, 0.4999999f);
            }

            SPGame.GlobalSprite.Write("失败条件", exactPosition + new Vector2(20, 200), ColorHelper.AlphaColor(Color.SaddleBrown, alpha), 1.0f, 0.4999999f);
            // Same three cases as the victory line, applied to KeyPlayers against Players, with
            // the suffix placed after the names.
            if (stage.KeyPlayers.Count == 1)
            {
                SPGame.GlobalSprite.WriteCentered(stage.KeyPlayers[0].Name + "阵亡", new Vector2(512, exactPosition.Y + 290), alphaColor, 1.0f, 0.4999999f);
            }
            else if (stage.KeyPlayers.Count == stage.Players.Count)
            {
                SPGame.GlobalSprite.WriteCentered("我方全灭", new Vector2(512, exactPosition.Y + 290), alphaColor, 1.0f, 0.4999999f);
            }
            else
            {
                string playerNames = "";
                foreach (SLGPlayer player in stage.KeyPlayers)
                {
                    playerNames += player.Name + "、";
                }

                if (playerNames.Length > 0)
                    playerNames = playerNames.Remove(playerNames.Length - 1);

                SPGame.GlobalSprite.WriteCentered(playerNames + "阵亡", new Vector2(512, exactPosition.Y + 290), alphaColor, 1.0f, 0.4999999f);
            }
        }
    }
}
