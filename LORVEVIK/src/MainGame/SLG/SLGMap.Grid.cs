/*
 * Keeps a grid map, drawn from four textures, scrolled so that the selected cell (the box) stays
 * at a fixed screen point. GetAbsolutePosition turns grid coordinates into map-image pixels.
 * ResetSrcRect and ResetDesRect use the box's pixel position to find the visible image region and
 * where it lands on screen, and posOffset holds the difference between them. MoveTo starts a timed
 * step that Update advances each frame, and LoadMap or Rebuild must create the textures before any
 * reset or Draw, since both read mapImage1's size.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using LORVEVIK.Helper;
using LORVEVIK.Graphics;
using LORVEVIK.Manager;

namespace LORVEVIK.MainGame.SLG
{
	[Serializable]
	public partial class SLGMap
	{
        #region Static Definitions

        /// <summary>
        /// Length of one step in milliseconds; once timePassed reaches it, Update snaps the box to
        /// its target.
        /// </summary>
        private const double moveIntervalMs = 150;

        #endregion

		#region Non Serialized Objects

        [NonSerialized]
        private TextureSP mapImage1;
        [NonSerialized]
        private TextureSP mapImage2;
        [NonSerialized]
        private TextureSP mapImage3;
        [NonSerialized]
        private TextureSP mapImage4;

        #endregion

        #region Main Objects

        /// <summary>
        /// Cell states indexed [x, y], allocated at a fixed 50 by 50 whatever numberOfRow and
        /// numberOfColumn are.
        /// </summary>
        protected MapState[,] map;

		#endregion

		#region Data Members

		protected Vector2 origin;
		protected int numberOfRow, numberOfColumn;
		protected double gridWidth, gridHeight;
		protected double angleAlpha, angleBeta;

		protected Rectangle srcRect, desRect;
		protected Vector2 posOffset;

        protected string assetName;

        //moving control
        protected Vector2 boxPosition;
        protected Vector2 boxDesPos;
        /// <summary>
        /// Screen pixel where the box's cell is kept; posOffset works out to this minus the box's
        /// projected position, truncated to integers.
        /// </summary>
        protected Vector2 boxOffset;
        protected bool moving;
        protected bool doubleSpeed; 
        protected double timePassed;
        protected Vector2 speed;

		#endregion

		#region Properties
		public Vector2 Origin
		{
			get
			{
				return origin;
			}
		}

		public int NumberOfRow
		{
			get
			{
				return numberOfRow;
			}
		}

		public int NumberOfColumn
		{
			get
			{
				return numberOfColumn;
			}
		}

        public MapState[,] Map
        {
            get
            {
                return map;
            }
        }

        public Vector2 BoxPosition
        {
            set
            {
                // Out-of-range values are ignored and the old position is kept. Only X in
                // 0..numberOfRow-1 and Y in 0..numberOfColumn-1 are accepted, as in MoveTo.
                if (value.X >= 0 && value.X < numberOfRow &&
                    value.Y >= 0 && value.Y < numberOfColumn)
                    boxPosition = value;
            }
            get
            {
                return boxPosition;
            }
        }

        public bool Moving
        {
            get
            {
                return moving;
            }
        }

        public Vector2 PosOffset
        {
            get
            {
                return posOffset;
            }
        }

		#endregion

		#region Constructor
		public SLGMap()
		{
            map = new MapState[50, 50];
            moving = false;
		}

        /// <summary>
        /// Recreates the four textures, which are not serialized and so are null after
        /// deserialization, using the global sprite manager instead of the one passed to LoadMap.
        /// </summary>
        public void Rebuild()
        {
            mapImage1 = new TextureSP(SPGame.GlobalSprite, assetName + "_1");
            mapImage2 = new TextureSP(SPGame.GlobalSprite, assetName + "_2");
            mapImage3 = new TextureSP(SPGame.GlobalSprite, assetName + "_3");
            mapImage4 = new TextureSP(SPGame.GlobalSprite, assetName + "_4");
        }

		public void LoadMap(Vector2 origin, int numberOfRow, int numberOfColumn,
			double gridWidth, double gridHeight, double angleAlpha, double angleBeta,
			SpriteManager setManager, String assetName, Vector2 boxPosition, 
            Vector2 boxOffset)
		{
            this.assetName = assetName;
			this.origin = origin;
			this.numberOfRow = numberOfRow;
			this.numberOfColumn = numberOfColumn;
			this.gridWidth = gridWidth;
			this.gridHeight = gridHeight;
			this.angleAlpha = angleAlpha;
			this.angleBeta = angleBeta;

			mapImage1 = new TextureSP(setManager, assetName + "_1");
            mapImage2 = new TextureSP(setManager, assetName + "_2");
            mapImage3 = new TextureSP(setManager, assetName + "_3");
            mapImage4 = new TextureSP(setManager, assetName + "_4");

            this.boxPosition = boxPosition;
            this.boxOffset = boxOffset;
            
            // ResetDesRect copies srcRect's size, so the source rectangle must be computed first.
            ResetSrcRect();
            ResetDesRect();

            posOffset = new Vector2((float)(desRect.X - srcRect.X),
                                    (float)(desRect.Y - srcRect.Y));
		}

		#endregion

		#region Methods

		/// <summary>
		/// X steps gridWidth along angleBeta and Y steps gridHeight along angleAlpha - angleBeta,
		/// with screen Y pointing down. With angleBeta 0 and angleAlpha π/2, cell (2,3) maps to
		/// origin + (2*gridWidth, 3*gridHeight), and the fractional positions Update uses mid-step
		/// fall between cells.
		/// </summary>
		public Vector2 GetAbsolutePosition(Vector2 position)
		{
			Vector2 result = new Vector2(0.0f, 0.0f);
			result.X = (float)(position.Y * gridHeight * Math.Cos(angleAlpha - angleBeta)
				+ position.X * gridWidth * Math.Cos(angleBeta));
			result.Y = (float)((position.Y * gridHeight * Math.Sin(angleAlpha - angleBeta)
				- position.X * gridWidth * Math.Sin(angleBeta)));

			return origin + result;
		}

        /// <summary>
        /// The rectangles are recomputed even when the setter rejects the position, which leaves
        /// them as they were.
        /// </summary>
        public void SetBoxPosition(Vector2 newBoxPos)
        {
            BoxPosition = newBoxPos;
            ResetSrcRect();
            ResetDesRect();

            posOffset = new Vector2((float)(desRect.X - srcRect.X),
                                    (float)(desRect.Y - srcRect.Y));
        }

        protected void ResetSrcRect()
        {
            // trans is the map-image pixel at the screen's top-left: the box's pixel position
            // minus where the box sits on screen.
            Microsoft.Xna.Framework.Vector2 trans = GetAbsolutePosition(boxPosition) - boxOffset;
                
            srcRect.X = Math.Max(0, (int)trans.X);
            srcRect.Y = Math.Max(0, (int)trans.Y);
            // The width shrinks when the map starts right of the screen edge or the image ends
            // before the screen does. With RealWidth 800 and trans.X -100 it is 700; with an image
            // 1000 wide and trans.X 500 it is 500.
            srcRect.Width = Math.Min(SPGame.RealWidth + (int)trans.X,
                Math.Min(mapImage1.Width - (int)trans.X, SPGame.RealWidth));
            srcRect.Height = Math.Min(SPGame.RealHeight + (int)trans.Y,
                Math.Min(mapImage1.Height - (int)trans.Y, SPGame.RealHeight));
        }

        protected void ResetDesRect()
        {
            // A negative source offset here becomes a positive screen start. For trans.X -100 in
            // ResetSrcRect, desRect.X is 100 and srcRect.X is 0; for 200, they are 0 and 200.
            Vector2 trans = boxOffset - GetAbsolutePosition(boxPosition);
            

            desRect.X = Math.Max(0, (int)trans.X);
            desRect.Y = Math.Max(0, (int)trans.Y);
            desRect.Width = srcRect.Width;
            desRect.Height = srcRect.Height;
        }

		public void SetMapState(int x, int y, MapState setState)
		{
            // Indices outside 0..49 throw IndexOutOfRangeException from the array itself.
            map[x, y] = setState;
		}

		public void MoveTo(Vector2 direction, bool doubleSpeed)
		{
			// Double speed starts the clock at 75 ms, leaving half the interval, and halves the
			// divisor so the whole direction is still covered; normally, direction (1,0) moves
			// 1/150 cell per ms over 150 ms.
			moving = true; timePassed = (doubleSpeed) ? 75 : 0;
			speed.X = (doubleSpeed) ? direction.X * (1.0f / 75.0f) : direction.X * (1.0f / 150.0f);
			speed.Y = (doubleSpeed) ? direction.Y * (1.0f / 75.0f) : direction.Y * (1.0f / 150.0f);
			boxDesPos = boxPosition + direction;

			// A target off the grid cancels the step, and boxPosition stays where it was.
			if (boxDesPos.X < 0 || boxDesPos.Y < 0 ||
				boxDesPos.X >= numberOfRow || boxDesPos.Y >= numberOfColumn)
				moving = false;
		}

		public void Update()
		{
			if (moving)
			{
				timePassed += TimeHelper.ElapsedGameTimeMs;

				if (timePassed < moveIntervalMs)
				{
					boxPosition += speed * (float)TimeHelper.ElapsedGameTimeMs;
				}
				else
				{
					// Assigning the target exactly removes drift from the float increments; the
					// last frame's partial motion is replaced by this snap.
					boxPosition = boxDesPos;
					moving = false;
				}

				// Refreshed every moving frame so Draw scrolls with the box.
				ResetSrcRect();
				ResetDesRect();

                posOffset = new Vector2((float)(desRect.X - srcRect.X),
                                        (float)(desRect.Y - srcRect.Y));
			}
		}

		public void Draw()
		{
            // The textures tile the map two by two, each placed one mapImage1 width or height from
            // the first, all shifted by desRect - srcRect.
            mapImage1.RenderOnScreen(desRect.X - srcRect.X, desRect.Y - srcRect.Y, 0.4f);
            mapImage2.RenderOnScreen(desRect.X - srcRect.X + mapImage1.Width, desRect.Y - srcRect.Y, 0.4f);
            mapImage3.RenderOnScreen(desRect.X - srcRect.X, desRect.Y - srcRect.Y + mapImage1.Height, 0.4f);
            mapImage4.RenderOnScreen(desRect.X - srcRect.X + mapImage1.Width, desRect.Y - srcRect.Y + mapImage1.Height, 0.4f);
		}
		#endregion
	}
}
