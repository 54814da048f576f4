using System;
using System.Linq;

using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Content;

using System.IO;



namespace LORVEVIK.Graphics
{
    /// <summary>
    /// Class for loading and using textures. Also referred as Sprite Texture, because textures are mainly used as sprites.
    /// </summary>
    public class TextureSP : IDisposable
    {
        protected const string AddExtensionIfNoneGiven = "png";

        protected Manager.SpriteManager manager;

        // Texture
        protected string texFilename = "";
        public string Filename
        {
            get { return texFilename; }
        }

        protected int texWidth, texHeight;
        public virtual int Width { get { return texWidth; } }
        public virtual int Height { get { return texHeight; } }

        /// <summary>
        /// Gets the source rectangle of this Texture. Refers to the whole texture.
        /// </summary>
        public virtual Rectangle SourceRectangle
        {
            // A new rectangle is built on every call from the current size, so it follows any
            // later change to texWidth or texHeight.
            get { return new Rectangle(0, 0, texWidth, texHeight); }
        }

        /// <summary>
        /// Stays Vector2.Zero until CalcHalfPixelSize runs.
        /// </summary>
        private Vector2 precalculatedHalfPixelSize = Vector2.Zero;

        /// <summary>
        /// Provides you with Vector(1 / width / 2, 1 / height / 2) of this texture.
        /// Useful for offsetting the texture:
        /// texelCenter = new Vector2(0.5f / width, 0.5f / height)
        /// </summary>
        public Vector2 HalfPixelSize
        {
            get { return precalculatedHalfPixelSize; }
        }

        /// <summary>
        /// Called after the texture was loaded or set. Used to calculate half pixel size to provide it with maximum performance.
        /// </summary>
        protected void CalcHalfPixelSize()
        {
            // pre-calculate this to increase performance in some cases (we don't cache the new Vector2 instance if we want to get .HalfPixelSize)
            precalculatedHalfPixelSize = new Vector2(1.0f / texWidth / 2.0f, 1.0f / texHeight / 2.0f);
        }

        protected Texture2D internalTexture;
        public virtual Texture2D XnaTexture
        {
            get { return internalTexture; }
        }

        /// <summary>
        /// Starts true, so Valid depends only on internalTexture until a load fails or the object
        /// is disposed.
        /// </summary>
        protected bool loaded = true;
        public virtual bool Valid
        {
            get { return loaded && internalTexture != null; }
        }

        /// <summary>
        /// True when the texture came from the content pipeline, whose cache shares it with every
        /// sprite of that name; the content manager disposes it, not this sprite.
        /// </summary>
        protected bool fromContent;

        protected string error = "";

        // Additional Texture Information
        protected bool hasAlpha = true;
        public bool HasAlphaPixels { get { return hasAlpha; } }

        

        #region Constructors


        public TextureSP(Manager.SpriteManager setManager, string setFilename)
        {
            manager = setManager;

            // Null and empty names are both rejected before any loading is attempted.
            if (String.IsNullOrEmpty(setFilename))
                throw new ArgumentNullException ("setFilename", "Unable to create texture without valid filename.");

            texFilename = setFilename;
            texFilename = LORVEVIK.Helper.StringHelper.ExtractFilename(texFilename, isCase: true);

            LoadContent();
        }


        /// <summary>
        /// For subclasses. It leaves loaded true but the texture null, so Valid is false until a
        /// subclass sets internalTexture.
        /// </summary>
        protected TextureSP()
        {
        }


        /// <summary>
        /// The given texture is owned from here on: Dispose disposes it. hasAlpha and the sizes
        /// follow the same rules as LoadContent.
        /// </summary>
        public TextureSP(LORVEVIK.Manager.SpriteManager setManager, Texture2D tex)
        {
            manager = setManager;
            internalTexture = tex;
            texWidth = internalTexture.Width;
            texHeight = internalTexture.Height;
            hasAlpha = internalTexture.Format == SurfaceFormat.Dxt5 || internalTexture.Format == SurfaceFormat.Dxt3 || internalTexture.Format.ToString().StartsWith("A");
            loaded = true;
            CalcHalfPixelSize();
        }


        #endregion // end of constructors


        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// loaded becomes false even when called with disposing false, so Valid is false after any
        /// dispose.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (internalTexture != null && !fromContent)
                {
                    internalTexture.Dispose();
                }

                // Cleared so Valid turns false and a later Dispose does not dispose the texture
                // twice.
                internalTexture = null;
            }

            loaded = false;
        }


        /// <summary>
        /// Tries to load the content and sets 'loaded' to match this attempt.
        /// </summary>
        protected void LoadContent()
        {
            string texturePath = System.IO.Path.Combine("Images", texFilename);

            try
            {
                // First attempt goes through the content pipeline with the name as given, so a
                // name that already has an extension is looked up with that extension included.
                internalTexture = SPGame.Content.Load<Texture2D>(texturePath);
                fromContent = true;
                texWidth = internalTexture.Width;
                texHeight = internalTexture.Height;
                // Only Dxt5, Dxt3 and formats whose name starts with "A" count as having alpha.
                // Any other format, including Color, sets hasAlpha to false.
                hasAlpha = internalTexture.Format == SurfaceFormat.Dxt5 || internalTexture.Format == SurfaceFormat.Dxt3 || internalTexture.Format.ToString().StartsWith("A");
                loaded = true;
                CalcHalfPixelSize();
            }
            catch (Exception ex)
            {
                // Any failure from the pipeline lands here. A missing extension gets ".png"
                // appended, and texFilename keeps that suffix, so Filename reports it from now on.
                if (AddExtensionIfNoneGiven.Length > 0 && LORVEVIK.Helper.StringHelper.GetExtension(texFilename).Length == 0)
                {
                    texFilename += "." + AddExtensionIfNoneGiven;
                }

                // also try in my own content directory
                texturePath = "Content/Images/" + texFilename;
                // File.Exists resolves the path against the current working directory, while the
                // stream below is opened through TitleContainer.
                if (File.Exists(texturePath))
                {
                    // The stream is only needed while FromStream decodes it. The using block
                    // closes it before the texture is used.
                    using (Stream stream = TitleContainer.OpenStream(texturePath))
                    {
                        // An exception thrown by this fallback is not caught here and leaves
                        // LoadContent, and with it the constructor.
                        internalTexture = Texture2D.FromStream(SPGame.Device, stream);
                    }
                    texWidth = internalTexture.Width;
                    texHeight = internalTexture.Height;
                    hasAlpha = internalTexture.Format == SurfaceFormat.Dxt5 || internalTexture.Format == SurfaceFormat.Dxt3 || internalTexture.Format.ToString().StartsWith("A");
                    loaded = true;
                    CalcHalfPixelSize();
                }
                else
                {
                    // The pipeline exception is only logged when the file fallback also finds
                    // nothing.
                    Helper.LogHelper.Write("Failed to load texture " + texturePath + ", will use empty texture! Error: " + ex.ToString());

                    // Valid is false from here on even though internalTexture is set. Width,
                    // Height and HalfPixelSize keep their previous values, because
                    // CalcHalfPixelSize is not called on this path.
                    loaded = false;
                    internalTexture = new Texture2D(SPGame.Device, 16, 16, false, SurfaceFormat.Dxt1);
                }
            }
        }


        /// <summary>
        /// Draws this Texture on the Screen. 
        /// You can cut out pixels from the original Texture.
        /// </summary>
        public void RenderOnScreen(Rectangle rect, Rectangle sourceRect)
        {
            manager.AddSpriteToRender(this, rect, sourceRect);
        } // End of Method RenderOnScreen


        /// <summary>
        /// Draws this Texture on the Screen at the given depth. 
        /// You can cut out pixels from the original Texture.
        /// </summary>
        public void RenderOnScreen(Rectangle rect, Rectangle sourceRect, float depth)
        {
            // Fills in white, no rotation, no effects and alpha blending, so depth is the only
            // thing that differs from a plain draw.
            RenderOnScreen(rect, sourceRect, Color.White, 0, Vector2.Zero, SpriteEffects.None, depth, BlendState.AlphaBlend);  // RotationPoint SpriteEffects
        } // End of Method RenderOnScreen


        /// <summary>
        /// Draws this Texture on the Screen.
        /// You can cut out pixels from the original Texture and set color, rotation, effects, depth and blending.
        /// </summary>
        public void RenderOnScreen(Rectangle rect, Rectangle sourceRect, Color color, float rotation, Vector2 rotationPoint,
            SpriteEffects effect, float depth, BlendState blendState)
        {
            manager.AddSpriteToRender(this, rect, sourceRect, color, rotation, rotationPoint, effect, depth, blendState);
        }



        /// <summary>
        /// Draws the whole texture at the given position with its own size.
        /// </summary>
        /// <param name="X"></param>
        /// <param name="Y"></param>        
        /// <param name="color"></param>
        /// <param name="depth"></param>
        public void RenderOnScreen(int X, int Y, Color color, float depth)
        {
            // The destination keeps the texture's own size, so the whole texture is drawn unscaled
            // at X, Y.
            RenderOnScreen(new Rectangle(X, Y, texWidth, texHeight), new Rectangle(0, 0, texWidth, texHeight), color, 0, Vector2.Zero, SpriteEffects.None, depth, BlendState.AlphaBlend);
        }


        public void RenderOnScreen(Rectangle rect, int pixelX, int pixelY, int pixelWidth, int pixelHeight)
        {
            manager.AddSpriteToRender(this, rect, new Rectangle(pixelX, pixelY, pixelWidth, pixelHeight));
        }


        /// <summary>
        /// Draws the whole texture at the given position with its own size.
        /// </summary>
        /// <param name="pos"></param>
        public void RenderOnScreen(Point pos)
        {
            manager.AddSpriteToRender(this, new Rectangle(pos.X, pos.Y, texWidth, texHeight), new Rectangle(0, 0, texWidth, texHeight));
        }


        /// <summary>
        /// Draws the whole texture at the given position with its own size.
        /// </summary>
        /// <param name="X"></param>
        /// <param name="Y"></param>        
        /// <param name="color"></param>
        public void RenderOnScreen(int X, int Y, Color color)
        {
            manager.AddSpriteToRender(this, new Rectangle(X, Y, texWidth, texHeight), new Rectangle(0, 0, texWidth, texHeight), color);
        }


        /// <summary>
        /// Draws the whole texture at the given position with its own size.
        /// </summary>
        /// <param name="X"></param>
        /// <param name="Y"></param>        
        public void RenderOnScreen(int X, int Y)
        {
            manager.AddSpriteToRender(this, new Rectangle(X, Y, texWidth, texHeight), new Rectangle(0, 0, texWidth, texHeight));
        }


        /// <summary>
        /// Draws the whole texture at the given position with its own size and the given depth.
        /// </summary>
        public void RenderOnScreen(int X, int Y, float depth)
        {
            RenderOnScreen(new Rectangle(X, Y, texWidth, texHeight), new Rectangle(0, 0, texWidth, texHeight), Color.White, 0, Vector2.Zero, SpriteEffects.None, depth, BlendState.AlphaBlend);
        }


        /// <summary>
        /// Renders this texture the given size.
        /// </summary>
        /// <param name="renderRect">The destination on screen</param>
        public void RenderOnScreen(Rectangle renderRect)
        {
            // The whole texture is stretched to fit renderRect.
            manager.AddSpriteToRender(this, renderRect, SourceRectangle);
        }


        /// <summary>
        /// Renders this texture the given size.
        /// </summary>
        /// <param name="renderRect">The destination on screen</param>
        public void RenderOnScreen(Rectangle renderRect, float depth)
        {
            manager.AddSpriteToRender(this, renderRect, SourceRectangle, depth);
        }


        /// <summary>
        /// Draws this Texture on the Screen. 
        /// You can cut out pixels from the original Texture.
        /// </summary>
        public void RenderOnScreen(Rectangle rect, Rectangle sourceRect, Color color)
        {
            manager.AddSpriteToRender(this, rect, sourceRect, color);
        } // End of Method RenderOnScreen


        /// <summary>
        /// Draws this Texture on the Screen. 
        /// You can cut out pixels from the original Texture and inject a certain alpha value.
        /// </summary>
        public void RenderOnScreen(Rectangle rect, Rectangle sourceRect, Color color, float alphaValue)
        {
            manager.AddSpriteToRender(this, rect, sourceRect, LORVEVIK.Helper.ColorHelper.ApplyAlphaToColor(color, alphaValue));
        } // End of Method RenderOnScreen


        /// <summary>
        /// Draws this Texture on the Screen. 
        /// You can cut out pixels from the original Texture and choose the blend state.
        /// </summary>
        public void RenderOnScreen(Rectangle rect, Rectangle sourceRect, Color color, BlendState blendState)
        {
            manager.AddSpriteToRender(this, rect, sourceRect, color, blendState);
        } // End of Method RenderOnScreen



        public void RenderCentered(Vector2 pos)
        {
            manager.AddSpriteToRenderCentered(this, pos);
        }


        public void RenderCentered(Vector2 pos, Color color)
        {
            manager.AddSpriteToRenderCentered(this, pos, color);
        }


        public void RenderCentered(float x, float y)
        {
            manager.AddSpriteToRenderCentered(this, x, y);
        }


        public void RenderCentered(float x, float y, float scale)
        {
            manager.AddSpriteToRenderCentered(this, x, y, scale);
        }

        
        public void RenderCentered(float x, float y, float scale, float depth)
        {
            manager.AddSpriteToRenderCentered(this, x, y, scale, depth);
        }


        public void RenderCentered(float x, float y, float scale, Color color)
        {
            manager.AddSpriteToRenderCentered(this, x, y, scale, color);
        }


        public void RenderOnScreenWithRotation(Rectangle rect, Rectangle sourceRect, float rotation, Vector2 rotationPoint)
        {
            manager.AddSpriteToRender(this, rect, sourceRect, rotation, rotationPoint);
        }


        public void RenderCenteredWithRotation(float x, float y, float scale, float rotation, Vector2 rotationPoint)
        {
            manager.AddSpriteToRenderCentered(this, x, y, scale, rotation, rotationPoint);
        }


        public void RenderCenteredWithRotation(float x, float y, float scale, float rotation)
        {
            // Turns the top-left position into the centre and rotates around the texture's middle.
            // Example: Width 64 at scale 2 moves x by 64, with origin x 32. Width / 2 is integer
            // division, so an odd width of 65 also gives 32.
            manager.AddSpriteToRenderCentered(this, x + (Width / 2 * scale), y + (Height / 2 * scale), scale, rotation, new Vector2(Width / 2, Height / 2));
        }

        #region Additional Helper Methods

        public override string ToString()
        {
            return "Texture(filename=" + texFilename + ", width=" + texWidth + ", height=" + texHeight + ", xnaTexture=" + (internalTexture != null ? "valid" : "null") +
                ", hasAlpha=" + hasAlpha + ")";
        }

        #endregion // end of additional helper methods
    } // End of Class TextureSP
} // End of Namespace
