/*
 * Draws a status panel for the stage's current character, showing a portrait, name, HP and MP as
 * text and as bars, and the level. The panel appears on the enemy side or the player side,
 * depending on the map state. Update records which side applies, and Draw reads those flags, so
 * Draw reflects the state from the most recent Update. LoadContent must run before Draw, because
 * the textures stay null until then.
 */
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using LORVEVIK.Graphics;

namespace LORVEVIK.MainGame.SLG.UI
{
    public class CharacterState : SLGUI
    {
        /// <summary>
        /// Background and content textures for each side; Draw places them at screen origin (0,0)
        /// and lays the other pieces out relative to a per-side anchor.
        /// </summary>
        protected TextureSP playerStateBackground;
        protected TextureSP enemyStateBackground;
        protected TextureSP playerStateContent;
        protected TextureSP enemyStateContent;

        /// <summary>
        /// Bar textures that Draw crops horizontally to show the current fraction of HP or MP.
        /// </summary>
        protected TextureSP stateHP;
        protected TextureSP stateMP;

        /// <summary>
        /// Both flags are set from the same map state compared against different values, so at most
        /// one is true; when neither is true, Draw renders nothing beyond the base class.
        /// </summary>
        protected bool isEnemy;
        protected bool isPlayer;

        /// <summary>
        /// The two arguments are seconds, converted into the inherited transition on and off
        /// durations.
        /// </summary>
        public CharacterState(float on, float off)
        {
            this.TransitionOnTime = System.TimeSpan.FromSeconds(on);
            this.TransitionOffTime = System.TimeSpan.FromSeconds(off);
        }


        /// <summary>
        /// Looks up each sprite by name in the shared SPGame.GlobalSprite, so these names must
        /// exist there.
        /// </summary>
        public void LoadContent()
        {
            base.LoadContent();

            playerStateBackground = new TextureSP(SPGame.GlobalSprite, "playerstate");
            enemyStateBackground = new TextureSP(SPGame.GlobalSprite, "enemystate");

            playerStateContent = new TextureSP(SPGame.GlobalSprite, "playerstatecontent");
            enemyStateContent = new TextureSP(SPGame.GlobalSprite, "enemystatecontent");

            stateHP = new TextureSP(SPGame.GlobalSprite, "statehp");
            stateMP = new TextureSP(SPGame.GlobalSprite, "statemp");

        }

        /// <summary>
        /// Recomputes the side flags on every call, so the panel follows map state changes on the
        /// next frame.
        /// </summary>
        public void Update(SLGStage stage)
        {
            base.Update(stage);

            if (stage.CurrentMapState == MapState.enemy)
            {
                isEnemy = true;
            }
            else
            {
                isEnemy = false;
            }

            if (stage.CurrentMapState == MapState.player)
            {
                isPlayer = true;
            }
            else
            {
                isPlayer = false;
            }
        }
       
        public void Draw(SLGStage stage)
        {
            base.Draw(stage);

            // The base Draw still runs while hidden, but none of the panel is drawn.
            if (state == UIState.Hidden) return;

            if (isEnemy)
            {
                if (stage.CurrentCharacter != null)
                {
                    // The enemy anchor sits at x 606 and the player anchor at x 20, both at y 588;
                    // every offset below is added to this point.
                    Vector2 stateFixPos = new Vector2(606, 588);
                    // The distinct layer depths order the background, content, portrait and text
                    // relative to one another.
                    enemyStateBackground.RenderOnScreen(0, 0, 0.499f);
                    enemyStateContent.RenderOnScreen(0, 0, 0.499999f);

                    stage.CurrentCharacter.HeadSTex.RenderOnScreen((int)stateFixPos.X + 282, (int)stateFixPos.Y + 3, 0.4999f);
                    SPGame.GlobalSprite.WriteCentered(stage.CurrentCharacter.Name, stateFixPos + new Vector2(340, 135), Color.LightCyan, 0.8f, 0.4999f);

                    SPGame.GlobalSprite.Write(stage.CurrentCharacter.Health.ToString() + " / " + stage.CurrentCharacter.MaxHealth, stateFixPos + new Vector2(120, 23), Color.White, 0.4f, 0.49999f);

                    // The same width is used for both the destination and source rectangles, so
                    // the bar is cropped rather than stretched; for example, Health 30 of 120 with
                    // a 200-pixel texture gives 0.25 × 200 = 50 pixels.
                    stateHP.RenderOnScreen(new Rectangle((int)stateFixPos.X + 065, (int)stateFixPos.Y + 29, (int)((float)stage.CurrentCharacter.Health / (float)stage.CurrentCharacter.MaxHealth * stateHP.Width), stateHP.Height), new Rectangle(0, 0, (int)((float)stage.CurrentCharacter.Health / (float)stage.CurrentCharacter.MaxHealth * stateHP.Width), stateHP.Height), 0.4999f);
                    
                    SPGame.GlobalSprite.Write(stage.CurrentCharacter.MP.ToString() + " / " + stage.CurrentCharacter.MaxMP, stateFixPos + new Vector2(120, 67), Color.White, 0.4f, 0.49999f);
                    // Same cropping as the HP bar, 43 pixels lower, driven by MP over MaxMP.
                    stateMP.RenderOnScreen(new Rectangle((int)stateFixPos.X + 065, (int)stateFixPos.Y + 72, (int)((float)stage.CurrentCharacter.MP / (float)stage.CurrentCharacter.MaxMP * stateMP.Width), stateMP.Height), new Rectangle(0, 0, (int)((float)stage.CurrentCharacter.MP / (float)stage.CurrentCharacter.MaxMP * stateMP.Width), stateMP.Height), 0.4999f);


                    // The level is drawn at full scale in yellow, unlike the 0.4-scale HP and MP
                    // text.
                    SPGame.GlobalSprite.Write(stage.CurrentCharacter.Level.ToString(), stateFixPos + new Vector2(130, 100), Color.Yellow, 1f, 0.4999f);
                }
            }
            else if (isPlayer)
            {
                if (stage.CurrentCharacter != null)
                {
                    // Mirrors the enemy layout: the portrait moves to the left at +3 instead of
                    // +282, and the bars and text move right to +183 and +230.
                    Vector2 stateFixPos = new Vector2(20, 588);
                    playerStateBackground.RenderOnScreen(0, 0, 0.499f);
                    playerStateContent.RenderOnScreen(0, 0, 0.499999f);

                    stage.CurrentCharacter.HeadSTex.RenderOnScreen((int)stateFixPos.X + 3, (int)stateFixPos.Y + 3, 0.4999f);
                    SPGame.GlobalSprite.WriteCentered(stage.CurrentCharacter.Name, stateFixPos + new Vector2(60, 135), Color.LightCyan, 0.8f, 0.4999f);
                    SPGame.GlobalSprite.Write(stage.CurrentCharacter.Health.ToString() + " / " + stage.CurrentCharacter.MaxHealth, stateFixPos + new Vector2(230, 23), Color.White, 0.4f, 0.49999f);

                    stateHP.RenderOnScreen(new Rectangle((int)stateFixPos.X + 183, (int)stateFixPos.Y + 29, (int)((float)stage.CurrentCharacter.Health / (float)stage.CurrentCharacter.MaxHealth * stateHP.Width), stateHP.Height), new Rectangle(0, 0, (int)((float)stage.CurrentCharacter.Health / (float)stage.CurrentCharacter.MaxHealth * stateHP.Width), stateHP.Height), 0.4999f);

                    SPGame.GlobalSprite.Write(stage.CurrentCharacter.MP.ToString() + " / " + stage.CurrentCharacter.MaxMP, stateFixPos + new Vector2(230, 67), Color.White, 0.4f, 0.49999f);
                    stateMP.RenderOnScreen(new Rectangle((int)stateFixPos.X + 183, (int)stateFixPos.Y + 72, (int)((float)stage.CurrentCharacter.MP / (float)stage.CurrentCharacter.MaxMP * stateMP.Width), stateMP.Height), new Rectangle(0, 0, (int)((float)stage.CurrentCharacter.MP / (float)stage.CurrentCharacter.MaxMP * stateMP.Width), stateMP.Height), 0.4999f);
                    // The player's level sits at x offset 200, compared with 130 on the enemy
                    // side.
                    SPGame.GlobalSprite.Write(stage.CurrentCharacter.Level.ToString(), stateFixPos + new Vector2(200, 100), Color.Yellow, 1f, 0.4999f);
                }
            }
        }
    }
}
