/*
 * Queues sprites and text during a frame and draws them all in one flush, using the XNA Framework
 * SpriteBatch API. Each Add or Write call wraps its arguments in an IRender item and appends it to
 * the per-instance sprites list. Positions are given in a RealWidth×RealHeight space. Draw calls
 * DrawSprites, which sorts the queue into up to five SpriteBatch passes by blend state and depth.
 * Each item scales itself to Width×Height while rendering, and the queue is then emptied. The font
 * list, content manager and batch are static and so shared by every instance, while Update
 * separately advances and prunes the animes list.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Content;

using LORVEVIK.Graphics;

namespace LORVEVIK.Manager
{
   public class SpriteManager
   {
      /// <summary>
      /// Static, so every instance shares it, and each constructor call appends one more font; the
      /// overloads without a font argument always use fonts[0], the first font loaded.
      /// </summary>
      private static List<SpriteFont> fonts = new List<SpriteFont>();
      /// <summary>
      /// Instance property over the static list; it hands out the shared list itself, so changes
      /// made through it affect every instance and what fonts[0] refers to.
      /// </summary>
      public List<SpriteFont> Fonts { get { return fonts; } }

      /// <summary>
      /// Static and overwritten by each constructor call, so it holds the manager passed to the
      /// most recently constructed instance.
      /// </summary>
      private static ContentManager content;
      public static ContentManager Content { get { return content; } }

      /// <summary>
      /// Shared by all instances; it is null until LoadContent or the first non-empty DrawSprites
      /// creates it, and null again after Dispose.
      /// </summary>
      static SpriteBatch spriteBatch = null;

      /// <summary>
      /// Per-instance draw queue: filled by the Add and Write overloads, emptied at the end of
      /// every DrawSprites call that finds items in it.
      /// </summary>
      private List<SpriteManager.IRender> sprites = new List<IRender>();
      /// <summary>
      /// Only Update touches this list; nothing in this class draws the animations it holds.
      /// </summary>
      public List<AnimatedTexture> animes = new List<AnimatedTexture>();

      /// <summary>
      /// The content manager is stored before the font load because the load goes through the
      /// static Content property.
      /// </summary>
      public SpriteManager( ContentManager setContent ) 
      {
         content = setContent;
         fonts.Add( Content.Load<SpriteFont>( @"SpriteFonts\Microsoft YaHei" ) );
      }

      public void Initialize()
      {
      }

      public void LoadContent()
      {
         // DrawSprites also creates the batch if it is still null, so drawing works even when this
         // was skipped or Dispose ran. A batch made by an earlier call is disposed first.
         if ( spriteBatch != null )
            spriteBatch.Dispose();
         spriteBatch = new SpriteBatch( SPGame.Device );
      }

      /// <summary>
      /// Dispose clears the shared font list, so the default-font Write and WriteCentered overloads
      /// need a fresh constructor call before fonts[0] exists again. The animes list is left as it
      /// is.
      /// </summary>
      public void Dispose()
      {
         sprites.Clear();
         fonts.Clear();

         if ( spriteBatch != null )
            spriteBatch.Dispose();

         // Reset to null so DrawSprites builds a new batch instead of using the disposed one.
         spriteBatch = null;
      }

      /// <summary>
      /// The rectangle spans the whole real coordinate space, so after Render scales it the texture
      /// fills the Width×Height target.
      /// </summary>
      public void AddSpriteToRender( TextureSP texture )
      {
         AddSpriteToRender( texture, new Rectangle( 0, 0, SPGame.RealWidth, SPGame.RealHeight ) );
      }
      /// <summary>
      /// Uses the texture's own source rectangle and a white tint, which leaves the texture's
      /// colours unchanged.
      /// </summary>
      public void AddSpriteToRender( TextureSP texture, Rectangle rect )
      {
         AddSpriteToRender( texture, rect, texture.SourceRectangle, Color.White );
      }
      /// <summary>
      /// A nonzero depth sends the item to the depth-sorted AlphaBlend pass, while depth 0 keeps it
      /// in the submission-ordered pass.
      /// </summary>
      public void AddSpriteToRender( TextureSP texture, Rectangle rect, float depth )
      {
         sprites.Add( new IRender_SpriteToRender( texture, rect, texture.SourceRectangle, Color.White, depth ) );
      }
      public void AddSpriteToRender( TextureSP texture, Rectangle rect, Color color )
      {
         AddSpriteToRender( texture, rect, texture.SourceRectangle, color );
      }
      public void AddSpriteToRender( TextureSP texture, Rectangle rect, Rectangle sourceRect )
      {
         AddSpriteToRender( texture, rect, sourceRect, Color.White );
      }
      /// <summary>
      /// Rotation 0, a zero origin, no effect and AlphaBlend are filled in, so only the depth
      /// decides between the two AlphaBlend passes.
      /// </summary>
      public void AddSpriteToRender( TextureSP texture, Rectangle rect, Rectangle sourceRect, float depth )
      {
         AddSpriteToRender( texture, rect, sourceRect, Color.White, 0, Vector2.Zero, SpriteEffects.None, depth, BlendState.AlphaBlend );
      }
      /// <summary>
      /// Depth stays 0 and the blend state stays AlphaBlend, so the item is drawn in queue order
      /// with the other undepthed items.
      /// </summary>
      public void AddSpriteToRender( TextureSP texture, Rectangle rect, Rectangle sourceRect, Color color )
      {
         sprites.Add( new IRender_SpriteToRender( texture, rect, sourceRect, color ) );
      }
      /// <summary>
      /// The blend state chosen here picks the DrawSprites pass; a value matching none of the five
      /// passes is never drawn.
      /// </summary>
      public void AddSpriteToRender( TextureSP texture, Rectangle rect, Rectangle sourceRect, Color color, BlendState blendState )
      {
         sprites.Add( new IRender_SpriteToRender( texture, rect, sourceRect, color, blendState ) );
      }
      /// <summary>
      /// The constructor used here leaves colour at its White default, depth at 0 and the blend
      /// state at AlphaBlend.
      /// </summary>
      public void AddSpriteToRender(TextureSP texture, Rectangle rect, Rectangle sourceRect, float rotation, Vector2 rotationPoint) {
         sprites.Add(new IRender_SpriteToRender(texture, rect, sourceRect, rotation, rotationPoint));
      }
      public void AddSpriteToRender(TextureSP texture, Rectangle rect, Rectangle sourceRect, Color color, float rotation, Vector2 rotationPoint, SpriteEffects effect, float depth, BlendState blendState)
      {
         sprites.Add(new IRender_SpriteToRender(texture, rect, sourceRect, color, rotation, rotationPoint, effect, depth, blendState));
      }
      /// <summary>
      /// Draws at native size: the destination takes the source rectangle's width and height,
      /// placed with its top-left at (x, y) in real coordinates.
      /// </summary>
      public void AddSpriteToRender( TextureSP texture, int x, int y )
      {
         AddSpriteToRender( texture, new Rectangle( x, y, texture.SourceRectangle.Width, texture.SourceRectangle.Height ) );
      }
      public void AddSpriteToRender( TextureSP texture, int x, int y, Color color )
      {
         AddSpriteToRender( texture, new Rectangle( x, y, texture.SourceRectangle.Width, texture.SourceRectangle.Height ), color );
      }
      /// <summary>
      /// Centres at scale 1 through the float-scale overload.
      /// </summary>
      public void AddSpriteToRenderCentered( TextureSP texture, float x, float y )
      {
         AddSpriteToRenderCentered( texture, x, y, 1f );
      }
      /// <summary>
      /// Example: a 64×32 source at (100, 50) with scale 2 gives the rectangle (36, 18, 128, 64),
      /// that is (100−64, 50−32, 128, 64).
      /// </summary>
      public void AddSpriteToRenderCentered( TextureSP texture, float x, float y, float scale, float depth )
      {
         AddSpriteToRender( texture, new Rectangle( (int)( x - scale * texture.SourceRectangle.Width / 2 ), ( int )( y - scale * texture.SourceRectangle.Height / 2 ), ( int )( scale * texture.SourceRectangle.Width ), ( int )( scale * texture.SourceRectangle.Height ) ), depth );
      }
      /// <summary>
      /// The int casts truncate toward zero, so x = 10 with a width of 25 gives 10 − 12.5 = −2.5,
      /// which becomes −2.
      /// </summary>
      public void AddSpriteToRenderCentered( TextureSP texture, float x, float y, float scale )
      {
         AddSpriteToRender( texture, new Rectangle( ( int )( x - scale * texture.SourceRectangle.Width / 2 ), ( int )( y - scale * texture.SourceRectangle.Height / 2 ), ( int )( scale * texture.SourceRectangle.Width ), ( int )( scale * texture.SourceRectangle.Height ) ) );
      }
      public void AddSpriteToRenderCentered( TextureSP texture, float x, float y, Color color )
      {
         AddSpriteToRenderCentered( texture, x, y, 1f, color );
      }
      public void AddSpriteToRenderCentered( TextureSP texture, float x, float y, float scale, Color color )
      {
         AddSpriteToRender( texture, new Rectangle( ( int )( x - scale * texture.SourceRectangle.Width / 2 ), ( int )( y - scale * texture.SourceRectangle.Height / 2 ), ( int )( scale * texture.SourceRectangle.Width ), ( int )( scale * texture.SourceRectangle.Height ) ), color );
      }
      public void AddSpriteToRenderCentered( TextureSP texture, Vector2 pos )
      {
         AddSpriteToRenderCentered( texture, pos.X, pos.Y );
      }
      public void AddSpriteToRenderCentered( TextureSP texture, Vector2 pos, Color color )
      {
         AddSpriteToRenderCentered( texture, pos.X, pos.Y, color );
      }
      /// <summary>
      /// The same centred rectangle as the other overloads; rotation and rotationPoint pass
      /// straight through to SpriteBatch.Draw, with rotationPoint in source-rectangle pixels.
      /// </summary>
      public void AddSpriteToRenderCentered(TextureSP texture, float x, float y, float scale, float rotation, Vector2 rotationPoint)
      {
         AddSpriteToRender(texture, new Rectangle((int)(x - scale * texture.SourceRectangle.Width / 2), (int)(y - scale * texture.SourceRectangle.Height / 2), (int)(scale * texture.SourceRectangle.Width), (int)(scale * texture.SourceRectangle.Height)), texture.SourceRectangle, rotation, rotationPoint);
      }
      public void AddSpriteToRenderCentered(TextureSP texture, float x, float y, float scale, Color color, float rotation, Vector2 rotationPoint, SpriteEffects effect, float depth, BlendState blendState)
      {
         AddSpriteToRender(texture, new Rectangle((int)(x - scale * texture.SourceRectangle.Width / 2), (int)(y - scale * texture.SourceRectangle.Height / 2), (int)(scale * texture.SourceRectangle.Width), (int)(scale * texture.SourceRectangle.Height)), texture.SourceRectangle, color, rotation, rotationPoint, effect, depth, blendState);
      }
      /// <summary>
      /// The position is the text's top-left in real coordinates; Render scales it later, together
      /// with the scale value.
      /// </summary>
      public void Write( SpriteFont font, string text, Vector2 position, Color color, float rotation, Vector2 origin, float scale, SpriteEffects effect, float depth, BlendState blendState )
      {
         sprites.Add( new IRender_TextToRender( font, text, position, color, rotation, origin, scale, effect,depth, blendState ) );
      }
      public void Write( SpriteFont font, string text, Vector2 position, Color color, float scale, BlendState blendState )
      {
         sprites.Add( new IRender_TextToRender( font, text, position, color, scale, blendState ) );
      }
      /// <summary>
      /// Scale stays 1, depth 0 and the blend state AlphaBlend, so the text joins the
      /// submission-ordered AlphaBlend pass.
      /// </summary>
      public void Write( SpriteFont font, string text, Vector2 position, Color color )
      {
         sprites.Add( new IRender_TextToRender( font, text, position, color ) );
      }
      /// <summary>
      /// Uses fonts[0], the font loaded by the first constructor call.
      /// </summary>
      public void Write( string text, Vector2 position, Color color )
      {
         sprites.Add( new IRender_TextToRender( fonts[ 0 ], text, position, color ) );
      }
      public void Write( string text, Vector2 position, Color color, float depth )
      {
         sprites.Add( new IRender_TextToRender( fonts[ 0 ], text, position, color, depth ) );
      }
      public void Write( string text, Vector2 position, Color color, float scale, float depth )
      {
         sprites.Add( new IRender_TextToRender( fonts[ 0 ], text, position, color, scale, depth ) );
      }
      /// <summary>
      /// Example: text measuring 120×20 at scale 2 around (400, 300) is placed at (280, 280). The
      /// origin and rotation passed on are applied by DrawString on top of this offset.
      /// </summary>
      public void WriteCentered( SpriteFont font, string text, Vector2 position, Color color, float rotation, Vector2 origin, float scale, SpriteEffects effect,float depth, BlendState blendState )
      {
         // MeasureString returns the unscaled size, so it is multiplied by scale to centre the
         // text at its drawn size.
         position -= 0.5f * scale * font.MeasureString( text );

         sprites.Add( new IRender_TextToRender( font, text, position, color, rotation, origin, scale, effect, depth, blendState ) );
      }
      public void WriteCentered( SpriteFont font, string text, Vector2 position, Color color, float scale, BlendState blendState )
      {
         position -= 0.5f * scale * font.MeasureString( text );

         sprites.Add( new IRender_TextToRender( font, text, position, color, scale, blendState ) );
      }
      public void WriteCentered( SpriteFont font, string text, Vector2 position, Color color, float scale, float depth )
      {
         position -= 0.5f * scale * font.MeasureString( text );

         sprites.Add( new IRender_TextToRender( font, text, position, color, scale, depth ) );
      }
      /// <summary>
      /// Without a scale argument the offset uses the unscaled size: 120×20 text around (400, 300)
      /// starts at (340, 290).
      /// </summary>
      public void WriteCentered( SpriteFont font, string text, Vector2 position, Color color )
      {
         position -= 0.5f * font.MeasureString( text );

         sprites.Add( new IRender_TextToRender( font, text, position, color ) );
      }
      /// <summary>
      /// Centred with the default font at scale 1, using the same offset as the overload above.
      /// </summary>
      public void WriteCentered( string text, Vector2 position, Color color )
      {
         position -= 0.5f * fonts[ 0 ].MeasureString( text );

         sprites.Add( new IRender_TextToRender( fonts[ 0 ], text, position, color ) );
      }
      public void WriteCentered( string text, Vector2 position, Color color, float scale, float depth )
      {
         position -= 0.5f * scale * fonts[ 0 ].MeasureString( text );

         sprites.Add( new IRender_TextToRender( fonts[ 0 ], text, position, color, scale, depth ) );
      }
      /// <summary>
      /// Runs up to five passes over the queue, each drawing only the items that match its blend
      /// state and depth rule. The passes draw one after another, so a later pass paints over an
      /// earlier one wherever they overlap.
      /// </summary>
      public void DrawSprites( int width, int height )
      {
         // Returning here means no batch is created and no Begin/End pair runs on frames with
         // nothing queued.
         if ( sprites.Count == 0 )
            return;

         // Builds the batch lazily, which covers a skipped LoadContent or a previous Dispose.
         if ( spriteBatch == null )
            spriteBatch = new SpriteBatch( SPGame.Device );

         if ( sprites.Count > 0 )
         {
            // Marks whether the current pass has called Begin. Begin then runs at most once per
            // pass, End only if Begin ran, and the reset after each End lets the next pass open
            // its own batch.
            bool opened = false;

            for ( int i = 0; i < sprites.Count; i++ )
            {
               IRender sprite = sprites[ i ];

               //Additive
               if ( sprite.blendState == BlendState.Additive )
               {
                  if ( !opened )
                  {
                     opened = true;
                     // BackToFront draws larger depth values first within this pass.
                     spriteBatch.Begin( SpriteSortMode.BackToFront, BlendState.Additive );
                  }

                  sprite.Render( spriteBatch );
               }
            }

            if ( opened )
            {
               spriteBatch.End();
               opened = false;
            }

            for ( int i = 0; i < sprites.Count; i++ )
            {
               IRender sprite = sprites[ i ];

               //AlphaBlend Non Dep
               if ( sprite.blendState == BlendState.AlphaBlend && sprite.depth == 0 )
               {
                  if ( !opened )
                  {
                     opened = true;
                     spriteBatch.Begin( SpriteSortMode.Deferred, BlendState.AlphaBlend );
                  }

                  sprite.Render( spriteBatch );
               }
            }

            if ( opened )
            {
               spriteBatch.End();
               opened = false;
            }

            for ( int i = 0; i < sprites.Count; i++ )
            {
               IRender sprite = sprites[ i ];

               //AlphaBlend Dep
               if ( sprite.blendState == BlendState.AlphaBlend && sprite.depth != 0 )
               {
                  if ( !opened )
                  {
                     opened = true;
                     // Items with a nonzero depth are sorted by depth inside this batch only, a
                     // larger depth drawing over a smaller one. They still draw above every item
                     // from the depth-0 pass.
                     spriteBatch.Begin( SpriteSortMode.FrontToBack, BlendState.AlphaBlend );
                  }

                  sprite.Render( spriteBatch );
               }
            }

            if ( opened )
            {
               spriteBatch.End();
               opened = false;
            }

            for ( int i = 0; i < sprites.Count; i++ )
            {
               IRender sprite = sprites[ i ];

               //Opaque
               if ( sprite.blendState == BlendState.Opaque )
               {
                  if ( !opened )
                  {
                     opened = true;
                     spriteBatch.Begin( SpriteSortMode.FrontToBack, BlendState.Opaque );
                  }

                  sprite.Render( spriteBatch );
               }
            }

            if ( opened )
            {
               spriteBatch.End();
               opened = false;
            }

            for ( int i = 0; i < sprites.Count; i++ )
            {
               IRender sprite = sprites[ i ];

               //NonPremultiplied
               if ( sprite.blendState == BlendState.NonPremultiplied )
               {
                  if ( !opened )
                  {
                     opened = true;
                     spriteBatch.Begin( SpriteSortMode.FrontToBack, BlendState.NonPremultiplied );
                  }

                  sprite.Render( spriteBatch );
               }
            }

            if ( opened )
               spriteBatch.End();

            // Clearing also drops items whose blend state matched no pass, so an unmatched item is
            // discarded without being drawn.
            sprites.Clear();
         }
      }

      /// <summary>
      /// Each call advances every animation by a fixed step of 1/60, regardless of the real frame
      /// time, and removes those whose UpdateFrame returns true.
      /// </summary>
      public void Update()
      {
         for (int i = 0; i < animes.Count(); i++)
            if (animes[i].UpdateFrame(0.016666668f))
            {
               animes.RemoveAt(i);
               // After RemoveAt the next element shifts into slot i. Stepping i back makes the
               // loop check it instead of skipping it; with five items, removing index 2 moves
               // index 3 to 2, which is checked next.
               i--;
            }
      }

      /// <summary>
      /// Flushes this instance's queue using the game's current output size.
      /// </summary>
      public void Draw()
      {
         DrawSprites( SPGame.Width, SPGame.Height );
      }

      /// <summary>
      /// Base of every queued item. Its depth default of 0 and AlphaBlend default put an item in
      /// the undepthed AlphaBlend pass unless a constructor overrides them. A subclass that does
      /// not override Render draws nothing.
      /// </summary>
      public abstract class IRender
      {
         public float depth;
         public virtual void Render( SpriteBatch uiSprites ) {}
         public BlendState blendState = BlendState.AlphaBlend;
      }

      /// <summary>
      /// A queued texture draw; each constructor sets only the fields it takes and leaves the rest
      /// at the defaults declared below.
      /// </summary>
      class IRender_SpriteToRender : IRender
      {
         public TextureSP texture;
         public Rectangle rect;
         public Rectangle sourceRect;
         public Color color = Color.White;
         public float rotation;
         public Vector2 rotationPoint = Vector2.Zero;
         public SpriteEffects effect;

         public IRender_SpriteToRender( TextureSP setTex, Rectangle setRect, Rectangle setSourceRect, Color setColor )
         {
            texture = setTex;
            rect = setRect;
            sourceRect = setSourceRect;
            color = setColor;
         }

         public IRender_SpriteToRender( TextureSP setTex, Rectangle setRect, Rectangle setSourceRect, Color setColor, float setDepth )
         {
            texture = setTex;
            rect = setRect;
            sourceRect = setSourceRect;
            color = setColor;
            depth = setDepth;
         }

         public IRender_SpriteToRender( TextureSP setTex, Rectangle setRect, Rectangle setSourceRect, Color setColor, BlendState setBlendState )
         {
            texture = setTex;
            rect = setRect;
            sourceRect = setSourceRect;
            color = setColor;
            blendState = setBlendState;
         }

         public IRender_SpriteToRender(TextureSP setTex, Rectangle setRect, Rectangle setSourceRect, float setRotation, Vector2 setRotationPoint)
         {
            texture = setTex;
            rect = setRect;
            sourceRect = setSourceRect;
            rotation = setRotation;
            rotationPoint = setRotationPoint;
         }

         public IRender_SpriteToRender( TextureSP setTex, Rectangle setRect, Rectangle setSourceRect, Color setColor, float setRotation, Vector2 setRotationPoint, SpriteEffects setEffect, float setDepth, BlendState setBlendState )
         {
            texture = setTex;
            rect = setRect;
            sourceRect = setSourceRect;
            color = setColor;
            rotation = setRotation;
            rotationPoint = setRotationPoint;
            effect = setEffect;
            depth = setDepth;
            blendState = setBlendState;
         }

         /// <summary>
         /// Render overwrites rect with the scaled value, so each item must render only once;
         /// DrawSprites guarantees this by clearing the queue afterwards.
         /// </summary>
         public override void Render( SpriteBatch uiSprites )
         {
            // A fully transparent tint is skipped before any scaling or draw call.
            if ( color.A == 0 )
               return;
            // Integer maths multiplies before dividing: with RealWidth 800 and Width 1200, X = 101
            // becomes 121200 / 800 = 151, the .5 being truncated.
            rect = new Rectangle( rect.X * SPGame.Width / SPGame.RealWidth, rect.Y * SPGame.Height / SPGame.RealHeight, rect.Width * SPGame.Width / SPGame.RealWidth, rect.Height * SPGame.Height / SPGame.RealHeight );
            uiSprites.Draw( texture.XnaTexture, rect, sourceRect, color, rotation, rotationPoint, effect, depth );
         }
      }

      /// <summary>
      /// A queued string draw; as with sprites, fields a constructor does not take keep their
      /// declared defaults.
      /// </summary>
      class IRender_TextToRender : IRender
      {
         public Vector2 position;
         public float rotation;
         public SpriteEffects effect;
         public SpriteFont font;
         public string text = "";
         public Color color = Color.White;
         public Vector2 origin = Vector2.Zero;
         public float scale = 1.0f;

         public IRender_TextToRender( SpriteFont setFont, string setText, Vector2 setPosition, Color setColor, float setRotation, Vector2 setOrigin, float setScale, SpriteEffects setEffect, float setDepth, BlendState setState )
         {
            font = setFont;
            text = setText;
            position = setPosition;
            color = setColor;
            rotation = setRotation;
            origin = setOrigin;
            scale = setScale;
            effect = setEffect;
            depth = setDepth;
            blendState = setState;
         }

         public IRender_TextToRender( SpriteFont setFont, string setText, Vector2 setPosition, Color setColor, float setScale, BlendState setState )
         {
            font = setFont;
            text = setText;
            position = setPosition;
            color = setColor;
            scale = setScale;
            blendState = setState;
         }

         public IRender_TextToRender( SpriteFont setFont, string setText, Vector2 setPosition, Color setColor )
         {
            font = setFont;
            text = setText;
            position = setPosition;
            color = setColor;
         }

         public IRender_TextToRender( SpriteFont setFont, string setText, Vector2 setPosition, Color setColor, float setDepth )
         {
            font = setFont;
            text = setText;
            position = setPosition;
            color = setColor;
            depth = setDepth;
         }

         public IRender_TextToRender( SpriteFont setFont, string setText, Vector2 setPosition, Color setColor, float setScale, float setDepth )
         {
            font = setFont;
            text = setText;
            position = setPosition;
            color = setColor;
            depth = setDepth;
            scale = setScale;
         }

         public override void Render( SpriteBatch uiSprites )
         {
            // Transparent text is skipped without a DrawString call.
            if ( color.A == 0 )
               return;

            // Only the height ratio scales the text, on both axes: with RealHeight 600 and Height
            // 900, a scale of 1 becomes 1.5.
            scale = scale * SPGame.Height / SPGame.RealHeight;

            // Position is scaled per axis and, like scale, stored back into the item, so each item
            // depends on being rendered just once.
            position.X = position.X * SPGame.Width / SPGame.RealWidth;
            position.Y = position.Y * SPGame.Height / SPGame.RealHeight;
            uiSprites.DrawString( font, text, position, color, rotation, origin, scale, effect, depth );
         }
      }
   }
}
