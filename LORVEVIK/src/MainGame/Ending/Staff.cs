/*
 * Scrolls a fixed list of credit entries upward over a background and reports when the last one
 * has left the screen. LoadContent loads the background texture and fills contents, so it must run
 * before Draw. Update moves the shared position on each call, and Draw lays out every entry from
 * that same position. Both do nothing while IsStaffDisplay is false, and once Update returns true
 * it keeps returning true.
 */
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using LORVEVIK.Graphics;
using LORVEVIK.Helper;

namespace LORVEVIK.MainGame.Ending
{
    /// <summary>
    /// Scrolling credits: each entry is a title line followed by one or more detail lines, laid out
    /// 300 units apart.
    /// </summary>
    public class Staff
    {
        /// <summary>
        /// Base scroll step per Update call. It is multiplied by speedUp, so the step is 1 normally
        /// and 5 while A is held.
        /// </summary>
        private float rollingSpeed;
        private float speedUp;
        /// <summary>
        /// Vertical gap between entries. Update's end test and Draw's layout both use it, so they
        /// stay in step if it changes.
        /// </summary>
        private float space;
        /// <summary>
        /// Anchor of the first entry's title. Only Y changes, and entry k is drawn at this position
        /// plus 300k in Y.
        /// </summary>
        private Vector2 position;
        /// <summary>
        /// Each inner list is one entry: index 0 is the title and the rest are detail lines. Draw
        /// reads index 0 of every entry, so an entry must never be empty.
        /// </summary>
        private List<List<String>> contents;
        /// <summary>
        /// The class never sets this itself. While it is false, Update returns false without
        /// scrolling and Draw renders nothing.
        /// </summary>
        public bool IsStaffDisplay;
        /// <summary>
        /// Never cleared, so once set the finished result lasts for the life of the object.
        /// </summary>
        private bool finished;

        private TextureSP back;

        public Staff()
        {
            rollingSpeed = 1f;
            speedUp = 1f;
            space = 300f;
            // Starts at Y 800, below the visible area, so the credits scroll in from the bottom.
            position = new Vector2(600f, 800f);
            finished = false;
            contents = new List<List<string>>();
        }

        public void LoadContent()
        {
            back = new TextureSP(SPGame.GlobalSprite, "staffback");
            // Entries are appended, so calling LoadContent twice would list every entry twice. The
            // list built here has 20 entries.
            List<string> single = new List<string>();
            single.Add("策略射击游戏");
            single.Add("《颤抖吧 废怯少女！》");
            contents.Add(single);

            single = new List<string>();
            single.Add("出品社团");
            single.Add("星尘工作组");
            contents.Add(single);

            single = new List<string>();
            single.Add("策划、总监");
            single.Add("青岚");
            contents.Add(single);

            single = new List<string>();
            single.Add("游戏引擎");
            single.Add("青岚");
            contents.Add(single);

            single = new List<string>();
            single.Add("游戏脚本");
            single.Add("青岚");
            contents.Add(single);

            single = new List<string>();
            single.Add("弹幕引擎");
            single.Add("RedRiver");
            contents.Add(single);

            single = new List<string>();
            single.Add("弹幕脚本");
            single.Add("RedRiver");
            contents.Add(single);

            single = new List<string>();
            single.Add("SLG引擎");
            single.Add("Qx.");
            contents.Add(single);

            single = new List<string>();
            single.Add("SLG脚本");
            single.Add("Qx.");
            contents.Add(single);

            single = new List<string>();
            single.Add("整合");
            single.Add("RedRiver");
            contents.Add(single);

            single = new List<string>();
            single.Add("艺术总监");
            single.Add("青岚");
            contents.Add(single);

            single = new List<string>();
            single.Add("界面");
            single.Add("青岚");
            contents.Add(single);

            single = new List<string>();
            single.Add("人物立绘");
            single.Add("青岚");
            contents.Add(single);

            single = new List<string>();
            single.Add("CG、场景");
            single.Add("青岚");
            contents.Add(single);

            single = new List<string>();
            single.Add("各种美工");
            single.Add("青岚");
            contents.Add(single);

            single = new List<string>();
            single.Add("音乐引擎");
            single.Add("林月");
            contents.Add(single);

            single = new List<string>();
            single.Add("音乐、音效");
            single.Add("青岚");
            contents.Add(single);

            single = new List<string>();
            single.Add("BGM01");
            single.Add("《Light Steps》");
            single.Add("原曲：《コネクト》");
            contents.Add(single);

            single = new List<string>();
            single.Add("BGM02");
            single.Add("《Hurt & Joy》");
            single.Add("原曲：《コネクト》");
            contents.Add(single);

            single = new List<string>();
            single.Add("BGM02");
            single.Add("《Hurt & Joy》");
            single.Add("原曲：《コネクト》");
            contents.Add(single);

        }

        /// <summary>
        /// With 20 entries the last one sits 5700 below position, so the end test needs position.Y
        /// below -6000. From the start of 800 that takes 6801 steps of 1, or 1361 steps of 5.
        /// </summary>
        public bool Update()
        {
            if (!IsStaffDisplay) { return false; }
            // Holding A scrolls five times faster.
            if (ControlHelper.IsAPress)
            {
                speedUp = 5;
            }
            else
            {
                speedUp = 1f;
            }
            // Decreasing Y moves the entries up the screen, because screen Y points down.
            position.Y -= rollingSpeed * speedUp;
            // Finishes once the last entry's Y, which is position.Y plus 300 times (count minus
            // 1), passes -300; after that it keeps returning true.
            if ((position + new Vector2(0f, space * (contents.Count - 1))).Y < -300)
            {
                finished = true;
            } 
            return finished;
        }

        public void Draw()
        {
            if (!IsStaffDisplay) { return; }
            // Drawn first at the screen origin each frame. back is null until LoadContent has run.
            back.RenderOnScreen(0, 0, 0.49f);
            // Every entry's place is recomputed from position each frame, so Draw keeps no layout
            // state of its own.
            for (int k = 0; k < contents.Count; k++)
            {
                Vector2 entryPos = position + new Vector2(0f, space * k);
                // Entries far outside the visible range are skipped rather than drawn.
                if (entryPos.Y > 1100 || entryPos.Y < -1000) { continue; }
                SPGame.GlobalSprite.Write(contents[k][0], entryPos, Color.Black, 0.7f, 0.5f);
                for (int j = 1; j < contents[k].Count; j++)
                {
                    // The first detail line sits 50 below the title and is indented by 50; later
                    // lines are indented by 80, 30 apart, starting 50 further down.
                    if (j == 1)
                    {
                        SPGame.GlobalSprite.Write(contents[k][j], entryPos + new Vector2(50f, j * 50), Color.Black, 0.5f);
                    }
                    else
                    {
                        // For j of 2 and 3 this gives offsets of 110 and 140 below the title,
                        // which is 60 and then 30 below the line before.
                        SPGame.GlobalSprite.Write(contents[k][j], entryPos + new Vector2(80f, 50 + j * 30), Color.Black, 0.7f, 0.5f);
                    }
                }
            }
        }
    }
}
