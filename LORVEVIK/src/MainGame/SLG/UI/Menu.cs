/*
 * Adds a selection cursor to SLGUI. MoveUp and MoveDown keep currentIndex within 0 to numOfContent
 * − 1 and raise a moving flag that Update clears once more than 150 ms have passed.
 */
using LORVEVIK.Helper;
using LORVEVIK.Graphics;
using Microsoft.Xna.Framework;

namespace LORVEVIK.MainGame.SLG.UI
{
    public abstract class Menu:SLGUI
    {
        protected const float moveIntervalMS = 150;

        protected float width;
        protected float height;

        protected Vector2 position;
        protected int maxContent;
        protected int numOfContent;
        protected int currentIndex;

        protected double timePassed;
        protected bool moving;

        public bool Moving
        {
            get { return moving; }
        }

        public Menu()
            : base()
        {
            
        }

        public void MoveUp()
        {
            // Nothing happens at the top. Each successful move restarts the 150 ms moving window.
            if (currentIndex > 0)
            {
                currentIndex--;
                this.moving = true;
                this.timePassed = 0;
            }
        }

        public void MoveDown()
        {
            // With numOfContent at 0 or 1, the index never moves down.
            if (currentIndex < numOfContent - 1)
            {
                currentIndex++;
                this.moving = true;
                this.timePassed = 0;
            }
        }

        public void Reset()
        {
            currentIndex = 0;
        }

        /// <summary>
        /// This hides SLGUI.Update rather than overriding it, so a call through an SLGUI reference
        /// skips the moving timer.
        /// </summary>
        public new void Update(SLGStage stage)
        {
            base.Update(stage);

            
            if (moving)
            {
                timePassed += TimeHelper.ElapsedGameTimeMs;
                // The test is strict, so the flag is cleared on the first update after the total
                // goes above 150 ms.
                if (timePassed > moveIntervalMS)
                    moving = false;
            }

        }

        public new virtual void Draw(SLGStage stage)
        {
            base.Draw(stage);
        }
    }
}
