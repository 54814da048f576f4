/*
 * Plays a sprite-sheet animation cut into a grid of equal cells and queues the current cell for
 * drawing. Each constructor records the grid, turns the FPS into seconds per frame and adds the
 * instance to the given SpriteManager's animes collection. All but the Texture2D overload load the
 * texture by file name. UpdateFrame must be called with elapsed seconds to move the frame index,
 * SourceRectangle turns that index into a cell, and the ARender methods pass this texture and that
 * cell (or a caller's rectangle) to the manager. Play, Pause, Stop and Remove only change the
 * paused, frame and removal state that UpdateFrame reads.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using LORVEVIK.Manager;


namespace LORVEVIK.Graphics
{
    public class AnimatedTexture : TextureSP
    {
        /// <summary>
        /// Number of frames the index cycles through. The grid constructors use rows × columns,
        /// while the others take it as given, so it may cover fewer cells than the grid has.
        /// </summary>
        private int frameCount;
        /// <summary>
        /// Seconds per frame, 1 / FPS. An FPS of 0 gives float infinity, so the frame then never
        /// advances.
        /// </summary>
        private float timePerFrame;
        private int frame;
        /// <summary>
        /// Seconds collected toward the next frame change, carried over between calls.
        /// </summary>
        private float totalElapsed;
        private bool paused;
        /// <summary>
        /// 行
        /// </summary>
        private int row;
        /// <summary>
        /// 列
        /// </summary>
        private int column;

        /// <summary>
        /// Once Remove sets this it stays set, and UpdateFrame then returns true on every call.
        /// </summary>
        protected bool toBeRemoved = false;

        public float rotation = 0;
        public float depth = 0;

        public override int Width
        {
            // Per-cell width by integer division of the full texture width. For example, a
            // 256-pixel sheet with 4 columns gives 64, and any remainder is dropped.
            get { return internalTexture.Width / column; }
        }

        public override int Height
        {
            get { return internalTexture.Height / row; }
        }

        public float scale = 1.0f;
        public Vector2 origin = Vector2.Zero;
                
        public AnimatedTexture(SpriteManager setManager, string setFilename, int setRow, int setColumn, int setFPS, Vector2 setOrigin, float setRotation, float setScale, float setDepth)
        {
            texFilename = setFilename;
            row = setRow;
            column = setColumn;
            frameCount = row * column;
            timePerFrame = 1f / setFPS;
            manager = setManager;
            toBeRemoved = false;
            frame = 0;
            totalElapsed = 0;
            paused = false;
            LoadContent();

            // Read after LoadContent because Width and Height divide the loaded texture's size.
            // Only this constructor stores the per-cell size in texWidth and texHeight.
            texWidth = Width;
            texHeight = Height;

            origin = setOrigin;
            rotation = setRotation;
            scale = setScale;
            depth = setDepth;

            manager.animes.Add(this);
        }
        public AnimatedTexture(SpriteManager setManager, string setFilename, int setRow, int setColumn, int setFPS)
        {
            texFilename = setFilename;
            row = setRow;
            column = setColumn;
            frameCount = row * column;
            timePerFrame = 1f/setFPS;
            manager = setManager;
            frame = 0;
            totalElapsed = 0;
            paused = false;
            LoadContent();

            manager.animes.Add(this);
        }
        public AnimatedTexture(SpriteManager setManager, string setFilename, int setRow, int setColumn, int setFrame, int setFPS)
        {
            texFilename = setFilename;
            row = setRow;
            column = setColumn;
            frameCount = setFrame;
            timePerFrame = 1f / setFPS;
            manager = setManager;
            frame = 0;
            totalElapsed = 0;
            paused = false;
            LoadContent();

            manager.animes.Add(this);
        }
        /// <summary>
        /// Uses the given Texture2D directly and skips LoadContent, so no file name is recorded.
        /// </summary>
        public AnimatedTexture(SpriteManager setManager, Texture2D setTex, int setRow, int setColumn, int setFrame, int setFPS)
        {
            internalTexture = setTex;
            row = setRow;
            column = setColumn;
            frameCount = setFrame;
            timePerFrame = 1f / setFPS;
            manager = setManager;
            frame = 0;
            totalElapsed = 0;
            paused = false;

            manager.animes.Add(this);
        }
        /// <summary>
        /// 更新帧
        /// </summary>
        /// <param name="elapsed">距上次更新的时间</param>
        /// <returns>是否已经要被去除了</returns>
        public bool UpdateFrame(float elapsed)
        {
            // Removal is checked before pause, so a removed animation reports true even though
            // Remove also pauses it.
            if (toBeRemoved)
                return true;

            if (paused)
                return false;

            // At most one frame is advanced per call and the excess time is kept. At 10 FPS (0.1 s
            // per frame), an elapsed of 0.25 moves one frame and leaves 0.15, which advances again
            // on the next call. An exact 0.1 does not advance, because the test is strict.
            totalElapsed += elapsed;
            if (totalElapsed > timePerFrame)
            {
                frame++;
                // Wraps back to 0 after the last frame. A frameCount of 0 would make this modulo
                // throw DivideByZeroException.
                frame = frame % frameCount;
                totalElapsed -= timePerFrame;
            }
            return false;
        }

        public override Rectangle SourceRectangle
        {
            get
            {
                // Cells are numbered row by row. With 4 columns, frame 6 is column 6 % 4 = 2 and
                // row 6 / 4 = 1, so its cell starts at (2 × Width, Height).
                return new Rectangle((frame % column) * Width, (frame / column) * Height, Width, Height);
            }
        }

        public void DrawFrame(SpriteBatch batch, Vector2 screenPos)
        {
            DrawFrame(batch, frame, screenPos);
        }
        public void DrawFrame(SpriteBatch batch, int frame, Vector2 screenPos)
        {
            // This overload slices the texture into frameCount equal strips side by side at full
            // texture height rather than using the row/column grid. It draws directly with the
            // instance's rotation, origin, scale and depth instead of going through the manager.
            int FrameWidth = this.internalTexture.Width / this.frameCount;
            Rectangle sourcerect = new Rectangle(FrameWidth * frame, 0, FrameWidth, this.internalTexture.Height);

            batch.Draw(internalTexture, screenPos, sourcerect, Color.White, rotation, origin, scale, SpriteEffects.None, depth);
        }

        public void ARenderOnScreen(Rectangle rect, SpriteManager manager)
        {
            // Queues through the manager passed in, not the stored one.
            manager.AddSpriteToRender(this, rect, SourceRectangle);
        }

        public void ARenderOnScreen(Point pos)
        {
            // The destination is one cell's size at pos, so the frame is drawn unscaled.
            manager.AddSpriteToRender(this, new Rectangle(pos.X, pos.Y, Width, Height), SourceRectangle);
        }
        public void ARenderOnScreen(Point pos, float depth)
        {
            manager.AddSpriteToRender(this, new Rectangle(pos.X, pos.Y, Width, Height), SourceRectangle, depth);
        }
        public void ARenderOnScreen(Rectangle rect, Color color)
        {
            manager.AddSpriteToRender(this, rect, SourceRectangle, color);
        }
        

        public void ARenderOnScreen(Rectangle rect, Color color, float alphaValue)
        {
            // The alpha is folded into the colour before queuing, instead of being passed
            // separately.
            manager.AddSpriteToRender(this, rect, SourceRectangle, LORVEVIK.Helper.ColorHelper.ApplyAlphaToColor(color, alphaValue));
        }
        public void ARenderOnScreen(Rectangle rect, Color color, BlendState blendState)
        {
            manager.AddSpriteToRender(this, rect, SourceRectangle, color, blendState);
        }

        public void ARenderCentered(Vector2 pos)
        {
            manager.AddSpriteToRenderCentered(this, pos);
        }
        public void ARenderCentered(Vector2 pos, Color color)
        {
            manager.AddSpriteToRenderCentered(this, pos, color);
        }
        public void ARenderCentered(float x, float y)
        {
            manager.AddSpriteToRenderCentered(this, x, y);
        }
        public void ARenderCentered(float x, float y, float scale)
        {
            manager.AddSpriteToRenderCentered(this, x, y, scale);
        }

        public void ARenderCentered(float x, float y, float scale, float depth)
        {
            manager.AddSpriteToRenderCentered(this, x, y, scale, depth);
        }

        public void ARenderCentered(float x, float y, float scale, Color color)
        {
            manager.AddSpriteToRenderCentered(this, x, y, scale, color);
        }

        public void ARenderOnScreenWithRotation(Rectangle rect, Rectangle sourceRect, float rotation, Vector2 rotationPoint)
        {
            // Takes an explicit source rectangle, so the current frame is ignored here.
            manager.AddSpriteToRender(this, rect, sourceRect, rotation, rotationPoint);
        }

        public void ARenderCenteredWithRotation(float x, float y, float scale, float rotation, Vector2 rotationPoint)
        {
            manager.AddSpriteToRenderCentered(this, x, y, scale, rotation, rotationPoint);
        }

        public void ARenderCenteredWithRotation(float x, float y, float scale, float rotation)
        {
            // Rotates about the same point (x, y) that the sprite is centred on.
            manager.AddSpriteToRenderCentered(this, x, y, scale, rotation, new Vector2(x, y));
        }

        public void ARenderCentered(float x, float y, float scale, Color color, float rotation, Vector2 rotationPoint, SpriteEffects effect, float depth, BlendState blendState)
        {
            manager.AddSpriteToRenderCentered(this, x, y, scale, color, rotation, rotationPoint, effect, depth, blendState);
        }

        public bool ToBeRemoved
        {
            get
            {
                return toBeRemoved;
            }
        }

        public void Remove()
        {
            this.Stop();
            // Stops first, so the animation is paused and back at frame 0 when flagged.
            this.toBeRemoved = true;
        }

        public bool IsPaused
        {
            get { return paused; }
        }

        public void Reset()
        {
            // Leaves paused unchanged, so a playing animation simply restarts from frame 0.
            frame = 0;
            totalElapsed = 0;
        }

        public void Stop()
        {
            this.Pause();
            this.Reset();
        }

        public void Play()
        {
            paused = false;
        }

        public void Pause()
        {
            paused = true;
        }
    }
}
