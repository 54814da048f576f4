/*
 * Models one laser fired by a Shooter, with a timeline counted from its creation. For
 * continuedTimeNo ms only a narrow warning sprite is drawn. For the next continuedTime ms a scaled
 * wide beam is drawn and tested against the player, and after that Update returns true. Each
 * Update moves the beam to the shooter's source position and steps its angle by degreeDelta, and
 * Draw uses that same origin and angle. Collision uses a point-to-segment distance: a wide band
 * gives grace and power, and a narrow band calls HitPlayer.
 */
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using LORVEVIK.Graphics;
using LORVEVIK.Helper;
using LORVEVIK.Manager;

namespace LORVEVIK.MainGame.Bullet
{
    public class Laser
    {
        /// <summary>
        /// Length of the active beam: Draw puts the sprite's centre height*scale/2 along the beam
        /// from origin, e.g. 1024 at scale 1.
        /// </summary>
        protected const double height = 2048;
        protected const double noScale = 0.1;

        protected Shooter currentShooter;
        protected Rectangle rect;

        protected TextureSP narrowLaserTexture;         //细线，专指laser
        protected TextureSP wideLaserTexture;           //混合，已知为单值域乘积，使用时共用值域
        /// <summary>
        /// Angle in radians, as it is passed to Math.Cos and Math.Sin; Update adds degreeDelta to
        /// it at most once per 10 ms.
        /// </summary>
        protected double degree, degreeDelta;
        protected Vector2 origin;
        protected Vector2 endOrigin;
        protected int No;
        /// <summary>
        /// Delay in ms from creation before the beam becomes active; during it only the warning
        /// sprite is shown and no collision is tested.
        /// </summary>
        protected double continuedTimeNo;
        /// <summary>
        /// Game time in ms at construction; every phase boundary is bornTimeNo + continuedTimeNo,
        /// plus continuedTime for the end.
        /// </summary>
        protected double bornTimeNo;
        protected double continuedTime;
        protected double bornTime;
        protected Vector2 entryPosition;
        protected double scale;

        public Vector2 AbsolutePosition
        {
            get
            {
                // Converts entryPosition from game coordinates, where y points up around the
                // barrage centre, to screen coordinates by flipping y and adding CenterPosition.
                return new Vector2(entryPosition.X + currentShooter.currentBarrage.CenterPosition.X, entryPosition.Y * (-1) + currentShooter.currentBarrage.CenterPosition.Y);
            }
        }


        protected double lastUpdateTimeMs;                                               //计数器数值
        protected TextureSP laserTexture;                                                //质点图片
        protected double width;

        protected AnimatedTexture graceTex = new AnimatedTexture(SPGame.GlobalSprite, "stars", 2, 4, 16);
        /// <summary>
        /// Starting at -1000 lets the first grace count as soon as game time is positive, and keeps
        /// the sparkle, which shows for 500 ms after a grace, hidden at the start.
        /// </summary>
        protected double lastGraceTimeMs = -1000;

        public Laser(Shooter shooter, Vector2 ori, double deg, double degDelta, double time, double timeNo, String pic, int no, double sca)                    //构造函数
        {
            currentShooter = shooter;
            origin = ori;

            degree = deg;
            degreeDelta = degDelta;
            continuedTime = time;
            continuedTimeNo = timeNo;
            narrowLaserTexture = new TextureSP(SPGame.GlobalSprite, "narrow" + pic);
            wideLaserTexture = new TextureSP(SPGame.GlobalSprite, "wide" + pic);
            // Sets the base collision half-width; any other pic name leaves width at 0, so grace
            // then needs a distance of at most 14 and a hit needs a distance of 0.
            if (pic == "Laser") width = 10;
            else if (pic == "Beam" || pic == "pBeam" || pic == "RedBeam") width = 15;

            No = no;
            scale = sca;
            bornTimeNo = LORVEVIK.Helper.TimeHelper.TotalGameTimeMs;

            laserTexture = new TextureSP(SPGame.GlobalSprite, "laser"); ;        //暂时只用laser
        }

        public void Change(double degreeDel,int no)
        {
            // Only lasers whose No matches react, so the same call can go to many lasers and
            // retarget just one group.
            if (No != no)
                return;
            degreeDelta = degreeDel;
        }
        public void HitPlayer()
        {
            if (Player.lives <= 0)
            {
                return;
            }
            // Ignores hits within 1000 ms of the previous one, the same span that is passed to
            // StartNewPlayer.
            if (TimeHelper.TotalGameTimeMs - currentShooter.currentBarrage.currentStage.CurrentPlayer.hitTimeMs < 1000)
            {
                return;
            }
            // Costs a life, lowers HP by bossDiff/planeCelerity, records where the hit happened
            // and cuts power to a third, e.g. 9 to 3.
            Player.lives--;
            currentShooter.currentBarrage.currentStage.CurrentPlayer.planeHP -= currentShooter.currentBarrage.currentStage.bossDiff / currentShooter.currentBarrage.currentStage.CurrentPlayer.planeCelerity;
            currentShooter.currentBarrage.currentStage.CurrentPlayer.hitPosition = new Vector2(Player.position.X, Player.position.Y);
            currentShooter.currentBarrage.currentStage.CurrentPlayer.StartNewPlayer(1000);
            currentShooter.currentBarrage.currentStage.CurrentPlayer.hitTimeMs = TimeHelper.TotalGameTimeMs;
            Player.powerNum /= 3;
        }

        /// <summary>
        /// 2D cross product of (p1 - p0) and (p2 - p0), which is twice the signed area of triangle
        /// p0 p1 p2.
        /// </summary>
        protected double xmult(double x1, double y1, double x2, double y2, double x0, double y0)
        {
            return (x1 - x0) * (y2 - y0) - (x2 - x0) * (y1 - y0);
        }


        protected double area_triangle(double x1, double y1, double x2, double y2, double x3, double y3)
        {
            return Math.Abs(xmult(x1, y1, x2, y2, x3, y3)) / 2;
        }

        /// <summary>
        /// Distance from point e to the segment p1-p2, not to the infinite line. Example: p1 (0,0),
        /// p2 (10,0), e (13,4) give c = 10, a ≈ 13.6, b = 5 and height 4; bac = 13 &gt; c, so the
        /// foot lies past p2 and the result is the nearer endpoint distance, 5.
        /// </summary>
        protected double dis_ptoline(double x1, double y1, double x2, double y2, double ex, double ey)
        {
            double area;
            double r, a, b, c, bac, bae;
            c = Math.Sqrt((x2 - x1) * (x2 - x1) + (y2 - y1) * (y2 - y1));
            b = Math.Sqrt((x2 - ex) * (x2 - ex) + (y2 - ey) * (y2 - ey)); // 点e到点2的距离
            a = Math.Sqrt((x1 - ex) * (x1 - ex) + (y1 - ey) * (y1 - ey)); // 点e到点1的距离

            // Despite its name, area holds the triangle's height over p1p2, which is the
            // perpendicular distance to the line.
            area = area_triangle(x1, y1, x2, y2, ex, ey) * 2 / c;    // 三角形p1p2e的面积×2再除以直线长度

            // bac and bae are the lengths of e's projection measured from p1 and from p2; if
            // either is longer than the segment, the foot of the perpendicular lies outside it.
            bac = Math.Sqrt(a * a - area * area);
            bae = Math.Sqrt(b * b - area * area);
            if (bac > c || bae > c) // 钝角，此时与线段端点的距离r为到端点的最短距离
            {
                if (a > b)
                    r = b;
                else
                    r = a;
            }
            else    // 锐角，此时与线段端点的距离r为高度
                r = area;
            return r;
        }
        public bool Update()
        {
            // Collision runs only while the player is neither invulnerable nor bombing and the
            // beam is in its active phase.
            if (!Player.IsGod && !currentShooter.currentBarrage.currentStage.CurrentPlayer.isbomb && TimeHelper.TotalGameTimeMs > bornTimeNo + continuedTimeNo && TimeHelper.TotalGameTimeMs < bornTimeNo + continuedTimeNo + continuedTime)
            {
                // Walks from origin along the beam in 800-unit steps until it passes the play area
                // plus a 50 margin, so the segment's far end lies off-screen and the segment
                // stands in for a ray.
                double lineX = origin.X;
                double lineY = origin.Y;
                while (lineX <= currentShooter.currentBarrage.MaxXPosition + 50 && lineY <= currentShooter.currentBarrage.MaxYPosition + 50 && lineX >= -currentShooter.currentBarrage.MaxXPosition - 50 && lineY >= -currentShooter.currentBarrage.MaxYPosition - 50)
                {
                    lineX = lineX + 800 * Math.Cos(degree);
                    lineY = lineY + 800 * Math.Sin(degree);
                }
                // Grace counts at most once per second per laser, within scale*width + 14 of the
                // beam; e.g. width 10 at scale 1 gives 24.
                if (TimeHelper.TotalGameTimeMs - lastGraceTimeMs > 1000)
                {
                    if (dis_ptoline(origin.X, origin.Y, lineX, lineY, Player.position.X, Player.position.Y) <= scale * width + 14)
                    {
                        Player.graceNum++;
                        lastGraceTimeMs = LORVEVIK.Helper.TimeHelper.TotalGameTimeMs;

                        if (Player.powerNum < Player.powerFullNum)
                        {
                            Player.powerNum++;
                        }
                    }
                }
                // The hit band is half the scaled width, e.g. 5 for width 10 at scale 1, so it
                // always lies inside the grace band.
                if (dis_ptoline(origin.X, origin.Y, lineX, lineY, Player.position.X, Player.position.Y) <= scale * width / 2)
                {
                    HitPlayer();
                }
            }
            // Once expired, frees the sparkle and returns true so the caller can drop the laser;
            // origin and angle are no longer updated.
            if (TimeHelper.TotalGameTimeMs > bornTimeNo + continuedTimeNo + continuedTime)
            {
                graceTex.Remove();
                return true;
            }
            // The beam follows the shooter on every update, including during the warning phase.
            origin = currentShooter.sourcePosition;

            // The angle moves one step per update that comes more than 10 ms after the last step,
            // not in proportion to elapsed time, so turning per second depends on how often Update
            // runs.
            if (TimeHelper.TotalGameTimeMs - lastUpdateTimeMs > 10)  //受夹角变化速度的影响
            {
                degree += degreeDelta;

                lastUpdateTimeMs = TimeHelper.TotalGameTimeMs;
            }
            return false;
        }
        public void Draw()
        {
            // Draws a sparkle at the player's screen position for 500 ms after each grace.
            if (TimeHelper.TotalGameTimeMs - lastGraceTimeMs < 500)
            {
                graceTex.ARenderCentered(Player.position.X + currentShooter.currentBarrage.currentStage.CenterPosition.X, Player.position.Y * (-1) + currentShooter.currentBarrage.currentStage.CenterPosition.Y);
            }

            // Warning phase: narrow sprite at unit scale, centred 1024 along the beam.
            if (TimeHelper.TotalGameTimeMs < bornTimeNo + continuedTimeNo)
            {
                entryPosition.X = (float)(origin.X + 1024 * Math.Cos(degree));
                entryPosition.Y = (float)(origin.Y + 1024 * Math.Sin(degree));
                // Rotation is negated because screen y runs opposite to game y.
                narrowLaserTexture.RenderCenteredWithRotation(AbsolutePosition.X, AbsolutePosition.Y, 1f, (float)(-degree));
            }
            else if (TimeHelper.TotalGameTimeMs < bornTimeNo + continuedTimeNo + continuedTime)
            {
                // Active phase: the centre moves half of height*scale out, so a sprite of length
                // height at this scale starts at origin.
                entryPosition.X = (float)(origin.X + height * scale / 2 * Math.Cos(degree));
                entryPosition.Y = (float)(origin.Y + height * scale / 2 * Math.Sin(degree));
                

                wideLaserTexture.RenderCenteredWithRotation(AbsolutePosition.X, AbsolutePosition.Y, (float)(scale), (float)(-degree));
            }
        }
    }
}
