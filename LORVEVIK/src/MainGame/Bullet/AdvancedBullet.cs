/*
 * A script-driven bullet that stores its position relative to its barrage's centre, with Y
 * pointing up, and moves in polar form: each movement step adds speed along degree (radians), then
 * adds speedDelta to speed and degreeDelta to degree. The constructor reads collision shape sizes
 * from the texture name. Update picks the matching test (rotated rectangle, circle, ellipse by
 * foci or two-triangle diamond) and uses it both for a graze against a point near the player and
 * for a hit on the player's centre. Update returns true when the bullet should be dropped, either
 * because a bomb cleared it or because it left the screen; Draw renders the bullet and the graze
 * stars.
 */
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using LORVEVIK;
using LORVEVIK.Graphics;
using LORVEVIK.Helper;
using LORVEVIK.Manager;

namespace LORVEVIK.MainGame.Bullet
{
    public class AdvancedBullet
    {
        protected Shooter currentShooter;
        protected Vector2 position;
        protected Rectangle rect;
        protected TextureSP bulletTexture;
        
        /// <summary>
        /// Radians for degree and degreeDelta, since they feed Math.Cos, Math.Sin and Math.Atan2;
        /// speed is distance per movement step, not per millisecond.
        /// </summary>
        protected double speed, speedDelta, degree, degreeDelta;
        /// <summary>
        /// Starts at 0, so the first Update normally moves the bullet at once.
        /// </summary>
        protected double lastUpdateTime;
        protected double BornTimeMs;

        /// <summary>
        /// Radius of the ring around the player on which the graze point sits; see Update.
        /// </summary>
        protected double graceDistance = 14;
        protected AnimatedTexture graceTex = new AnimatedTexture(SPGame.GlobalSprite, "stars", 2, 4, 16);
        
        /// <summary>
        /// Group number: the change methods ignore calls whose no differs, so one call can steer
        /// only part of a barrage.
        /// </summary>
        protected int No;

        protected string Texture;

        /// <summary>
        /// Shape sizes, with only some set per texture: a is the ellipse's semi-major axis and c
        /// its centre-to-focus distance, r a circle radius, wid and hei a rectangle's full width
        /// and height, ha and hb a diamond's half-length and half-width.
        /// </summary>
        protected double a, c, r,wid,hei,ha,hb;
        /// <summary>
        /// The graze point and its bearing from the player, recomputed on each Update.
        /// </summary>
        protected double graceX, graceY, graceDegree;
        /// <summary>
        /// Once set, every graze test in Update is skipped, so Update grants grace for a bullet at
        /// most once.
        /// </summary>
        protected bool ifGrace;
        /// <summary>
        /// Draw shows the star animation for 500 ms after this time.
        /// </summary>
        protected double graceTimeMs;

        /// <summary>
        /// Aims at the player's current position: degree becomes the bearing from this bullet to
        /// Player.position. Example: a bullet at (10, 10) and the player at (0, 0) give Atan2(-10,
        /// -10) = -3π/4.
        /// </summary>
        public void snipeChange(double spd, double speeda, double degreea, int no)
        {
            if(no != No)
            {
                return;
            }
            speed = spd;


            degree = (float)Math.Atan2((Player.position.Y - position.Y),(Player.position.X - position.X));
            speedDelta = speeda;
            degreeDelta = degreea;
        }

        /// <summary>
        /// Sets an absolute heading, unlike relChange.
        /// </summary>
        public void bulletChange(double spd,double deg,  double speeda, double degreea, int no)
        {
            if(no != No)
            {
                return;
            }
            speed = spd;
            degree = deg;
            speedDelta = speeda;
            degreeDelta = degreea;
        }

        /// <summary>
        /// Turns by pdeg relative to the current heading; speed and both deltas are replaced
        /// outright.
        /// </summary>
        public void relChange(double spd,double pdeg,double speeda,double degreea,int no)
        {
            if(no != No)
            {
                return;
            }
            speed = spd;
            degree += pdeg;
            speedDelta = speeda;
            degreeDelta = degreea;
        }
        /// <summary>
        /// Screen position: the barrage centre plus the offset, with Y negated because bullet space
        /// points up. Example: position (10, 20) with centre (300, 400) gives (310, 380).
        /// </summary>
        public Vector2 AbsolutePosition
        {
            get
            {

                return new Vector2(position.X + currentShooter.currentBarrage.CenterPosition.X,
                     -position.Y + currentShooter.currentBarrage.CenterPosition.Y);
            }
        }

        /// <summary>
        /// Textures not named below leave every shape field at zero. Update has its own constants
        /// for SmallRoundBullet and BigRoundBullet, and any other unnamed texture matches no
        /// collision branch.
        /// </summary>
        public AdvancedBullet(Shooter source, Vector2 pos, float spd,float deg, float spda, float dega, int no,string texture)
        {
            currentShooter = source;
            position = pos;
            speed = spd;
            degree = deg;
            speedDelta = spda;
            degreeDelta = dega;
            No = no;
            Texture = texture;
            bulletTexture = new TextureSP(SPGame.GlobalSprite, texture);
            BornTimeMs = TimeHelper.TotalGameTimeMs;
            
            if(texture == "ellipseB")
            {
                // With a and c set, the semi-minor axis is sqrt(a² − c²): here a = 9.5 and c² =
                // 74.25, which gives 4, so the ellipse is 19 long and 8 wide.
                c = Math.Pow(148.5 / 2, 0.5);
                a = 19.0 / 2;
            }
            if (texture == "th6635" || texture == "th66352" || texture == "th66353" || texture == "th66354" || texture == "th66355"|| texture =="gunbullet_normal")
            {
                // a = 16 and c² = 220 give a semi-minor axis of sqrt(256 − 220) = 6, which is a 32
                // by 12 ellipse.
                c = Math.Pow(220.0, 0.5);
                a = 32.0 / 2;
            }
            if (texture == "gunbullet_small")
            {
                // Half the size of the block above: a = 8, c² = 55, semi-minor axis 3.
                c = Math.Pow(220.0/4, 0.5);
                a = 32.0 / 4;
            }
            if (texture == "QBRedDiamond" || texture == "QBBlueDiamond" || texture == "QBYellowDiamond" || texture == "QBPinkDiamond" || texture == "QBPurpleDiamond")
            {
                ha = 11;
                hb = 5;
            }
            if (texture == "QBRedDot" || texture == "QBBlueDot" || texture == "QBYellowDot" || texture == "QBPinkDot" || texture == "QBPurpleDot")
            {
                r = 3;
            }
            if (texture == "QBRedEllipse" || texture == "QBBlueEllipse" || texture == "QBYellowEllipse" || texture == "QBPinkEllipse" || texture == "QBPurpleEllipse")
            {
                // a = 15 and c² = 176 give a semi-minor axis of sqrt(225 − 176) = 7.
                c = Math.Pow(352.0 / 2, 0.5);
                a = 30.0 / 2;
            }
            if (texture == "QBRedRound" || texture == "QBBlueRound" || texture == "QBYellowRound" || texture == "QBPinkRound" || texture == "QBPurpleRound")
            {
                r = 11;
            }
            // The first three cases repeat values that the if blocks above already set, so the
            // result for those names is unchanged.
            switch(texture)
            {
                case "QBPinkRound":
                    r = 11;
                    break;
                case "QBRedDiamond":
                    ha = 11;
                    hb = 5;
                    break;
                case "QBYellowEllipse":
                    c = Math.Pow(352.0 / 2, 0.5);
                    a = 30.0 / 2;
                    break;
                case "yellowball":
                    r = 45.0/4;
                    break;
                case "yellowballsmall":
                    r = 45.0 / 8;
                    break;
                case "arrow2":
                    r = 3;
                    break;
                case "RectBullet":
                    wid = 20;
                    hei = 10;
                    break;
                case "blade":
                    wid = 60;
                    hei = 5;
                    break;
                case "rhBullet":
                    ha = 6;
                    hb = 3.5;
                    break;
                case "bluediamondsmall":
                    ha = 8;
                    hb = 4;
                    break;
                case "bluediamond":
                    ha = 32;
                    hb = 16;
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Does nothing when no lives remain or when less than 1000 ms have passed since the
        /// previous hit, which gives an invulnerability window. Otherwise it takes a life, cuts
        /// planeHP by bossDiff divided by planeCelerity, records where the hit happened, restarts
        /// the player with 1000, stamps the hit time that the window check reads, and divides power
        /// by 3.
        /// </summary>
        public void HitPlayer()
        {
            if (Player.lives == 0)
            {
                return;
            }

            if(TimeHelper.TotalGameTimeMs - currentShooter.currentBarrage.currentStage
                .CurrentPlayer.hitTimeMs < 1000)
            {
                return;
            }
            Player.lives --;
            currentShooter.currentBarrage.currentStage
                .CurrentPlayer.planeHP -= currentShooter.currentBarrage.currentStage
                                              .bossDiff / currentShooter.currentBarrage.currentStage
                    .CurrentPlayer.planeCelerity;
             
            currentShooter.currentBarrage.currentStage
                .CurrentPlayer.hitPosition = new Vector2(Player.position.X, Player.position.Y);
            currentShooter.currentBarrage.currentStage
                .CurrentPlayer.StartNewPlayer(1000);
            currentShooter.currentBarrage.currentStage
                .CurrentPlayer.hitTimeMs = TimeHelper.TotalGameTimeMs;

            Player.powerNum /= 3;
            MusicManager.Play(MusicManager.Sounds.die);
        }

        /// <summary>
        /// Counts a graze and adds one power, stopping at powerFullNum. Setting ifGrace and
        /// graceTimeMs blocks further grazes by this bullet and starts the star animation in Draw.
        /// </summary>
        public void GraceBullet()
        {
            Player.graceNum ++;
            MusicManager.Play(MusicManager.Sounds.grace);

            ifGrace = true;
            graceTimeMs = TimeHelper.TotalGameTimeMs;

            if(Player.powerNum < Player.powerFullNum)
            {
                Player.powerNum ++;
            }
        }
        /// <summary>
        /// Collision runs before movement, so the tests use the position from before this frame's
        /// step.
        /// </summary>
        public bool Update()
        {
            if (currentShooter.currentBarrage.currentStage
                .CurrentPlayer.isbomb)
            {
                // While a bomb is active, bullets near the player are removed instead of tested. A
                // squared distance under 1000 is a radius of about 31.6 for Type1, and under
                // 100000 about 316 for Type2; other player types clear nothing here.
                switch(currentShooter.currentBarrage.currentStage.CurrentPlayer.playerType)
                {
                    case PlayerType.Type1:
                        double dis1 = 1000;
                        if(Math.Pow((position.X - Player.position.X),2) + Math.Pow((position.Y-Player.position.Y),2) < dis1)
                        {
                            // Both removal paths call this before returning true.
                            graceTex.Remove();
                            return true;
                        }
                        break;
                    case PlayerType.Type2:
                        double dis2 = 100000;
                        if(Math.Pow((position.X - Player.position.X),2) + Math.Pow((position.Y-Player.position.Y),2) < dis2)
                        {
                            graceTex.Remove();
                            return true;
                        }
                        break;

                }
            }

            
            // The graze point lies graceDistance from the player in the bullet's direction, so a
            // bullet grazes when its shape reaches within 14 units of the player's centre.
            // Example: the player at (0, 0) and the bullet at (100, 0) put the point at (14, 0).
            graceDegree = Math.Atan2(position.Y - Player.position.Y,position.X - Player.position.X);
            graceX = (graceDistance) * Math.Cos(graceDegree) + Player.position.X;
            graceY = (graceDistance) * Math.Sin(graceDegree) + Player.position.Y;
            

            // No hit and no graze while the player is invulnerable or bombing.
            if (!Player.IsGod && !currentShooter.currentBarrage.currentStage
                .CurrentPlayer.isbomb)
            {
                // Rotated rectangle: the test point is turned by −degree about the bullet centre
                // and then compared with half the width and half the height. Example: blade (60 by
                // 5) at the origin heading π/2, player at (0, 20): the angle is π/2 − π/2 = 0, so
                // X1 = 20 and Y1 = 0, which is inside.
                if((Texture == "blade" || Texture == "RectBullet"))
                {
                    double X1,Y1;
                    if (!ifGrace)
                    {
                        double dis = Math.Pow(Math.Pow(graceX - position.X, 2) + Math.Pow(graceY - position.Y, 2), 0.5);
                        double angle = Math.Atan2(graceY - position.Y, graceX - position.X);
                        angle -= degree;
                        X1 = Math.Cos(angle) * dis;
                        Y1 = Math.Sin(angle) * dis;
                        if(X1 >= -wid / 2 && X1 <= wid / 2 && Y1 >= -hei / 2 && Y1 <= hei / 2)
                        {
                            GraceBullet();
                        }
                    }
                    double dis1 = Math.Pow(Math.Pow(Player.position.X - position.X, 2) + Math.Pow(Player.position.Y - position.Y, 2), 0.5);
                    double angle1 = Math.Atan2(Player.position.Y - position.Y, Player.position.X - position.X);
                    angle1 -= degree;
                    X1 = Math.Cos(angle1) * dis1;
                    Y1 = Math.Sin(angle1) * dis1;
                    if (X1 >= -wid / 2 && X1 <= wid / 2 && Y1 >= -hei / 2 && Y1 <= hei / 2)
                    {
                        HitPlayer();
                    }
                }
                // A circle of radius r from the constructor; a point exactly on the edge counts.
                if (Texture == "yellowball" ||Texture == "yellowballsmall"|| Texture == "arrow2" || Texture == "QBRedRound" || Texture == "QBBlueRound" || Texture == "QBYellowRound" || Texture == "QBPinkRound" || Texture == "QBPurpleRound")
                {
                    if (!ifGrace && Math.Pow((graceX - position.X), 2) + Math.Pow((graceY - position.Y), 2) <= r * r)
                    {
                        GraceBullet();
                    }
                    if (Math.Pow((Player.position.X - position.X), 2) + Math.Pow((Player.position.Y - position.Y), 2) <= r * r)
                    {
                        HitPlayer();
                    }
                }
                // Fixed squared radius 25, a circle of radius 5.
                if (Texture == "SmallRoundBullet")
                {
                    if (!ifGrace && Math.Pow((graceX - position.X), 2) + Math.Pow((graceY - position.Y), 2) <= 25)
                    {
                        GraceBullet();
                    }
                    if (Math.Pow((Player.position.X - position.X), 2) + Math.Pow((Player.position.Y - position.Y), 2) <= 25)
                    {
                        HitPlayer();
                    }
                }
                // Fixed squared radius 81, a circle of radius 9.
                if (Texture == "BigRoundBullet")
                {
                    if (!ifGrace && Math.Pow((graceX - position.X), 2) + Math.Pow((graceY - position.Y), 2) <= 81)
                    {
                        GraceBullet();
                    }

                    if (Math.Pow((Player.position.X - position.X), 2) + Math.Pow((Player.position.Y - position.Y), 2) <= 81)
                    {
                        HitPlayer();
                    }
                }
                // Squared radius 10, about 3.16; the graze test includes the boundary and the hit
                // test does not. This if starts an else-if chain, so a texture reaches at most one
                // of these three shapes, while the blocks above it are independent.
                if (Texture == "th2662" || Texture == "th26622" || Texture == "th26623" || Texture == "th26624" || Texture =="sharpbullet" || Texture == "QBRedDot" || Texture == "QBBlueDot" || Texture == "QBYellowDot" || Texture == "QBPinkDot" || Texture == "QBPurpleDot")
                {
                    if (!ifGrace && Math.Pow(graceX - position.X, 2) + Math.Pow(graceY - position.Y, 2) <= 10)
                    {
                        GraceBullet();
                    }
                    if (Math.Pow(Player.position.X - position.X, 2) + Math.Pow(Player.position.Y - position.Y, 2) < 10)
                    {
                        HitPlayer();
                    }
                }
                else if(Texture == "gunbullet_small" || Texture == "gunbullet_normal" || Texture == "th6635" || Texture == "ellipseB" || Texture == "th66352" || Texture == "th66353" || Texture == "th66354" || Texture == "th66355" || Texture == "QBRedEllipse" || Texture == "QBBlueEllipse" || Texture == "QBYellowEllipse" || Texture == "QBPinkEllipse" || Texture == "QBPurpleEllipse")
                {
                    double p11, p12, p21, p22;
                    // The foci sit c ahead of and behind the centre along the heading, and a point
                    // is inside when its distances to them sum to less than 2a. Example for th6635
                    // at the origin, heading 0: the point (0, 6) is 16 from each focus, so the sum
                    // is 32, which is not below 2a = 32, and the semi-minor edge falls just
                    // outside.
                    p11 = c * Math.Cos(degree) + position.X;
                    p12 = c * Math.Sin(degree) + position.Y;

                    p21 = position.X - c * Math.Cos(degree);
                    p22 = position.Y - c * Math.Sin(degree);
                    if (!ifGrace && Math.Pow(Math.Pow(graceX - p11, 2) + Math.Pow(graceY - p12, 2), 0.5) + Math.Pow(Math.Pow(graceX - p21, 2) + Math.Pow(graceY - p22, 2), 0.5) < a * 2)
                    {
                        GraceBullet();
                    }

                    if (Math.Pow(Math.Pow(Player.position.X - p11, 2) + Math.Pow(Player.position.Y - p12, 2), 0.5) + Math.Pow(Math.Pow(Player.position.X - p21, 2) + Math.Pow(Player.position.Y - p22, 2), 0.5) < a * 2)
                    {
                        HitPlayer();
                    }
                }
                else if (Texture == "rhBullet" || Texture == "bluediamond" || Texture == "bluediamondsmall" || Texture == "QBRedDiamond" || Texture == "QBBlueDiamond" || Texture == "QBYellowDiamond" || Texture == "QBPinkDiamond" || Texture == "QBPurpleDiamond")
                {
                    // The diamond is split into two triangles. They share the side-vertex edge
                    // (x2,y2)-(x3,y3), and one has its tip at +ha and the other at -ha. A point is
                    // inside a triangle when it is on the same side of each edge as the opposite
                    // vertex. Each edge is k*x - d*y + b = 0, with k its rise and d its run, so a
                    // vertical edge needs no division.
                    double x1, y1, x2, y2, x3, y3, x4, y4, k1, k2, k3, d1, d2, d3, b1, b2, b3, px, py;
                    bool playerInside = false;
                    bool graceInside = false;

                    px = Player.position.X;
                    py = Player.position.Y;

                    // Tip at ha along the heading and side vertices at ±hb across it. Example:
                    // bluediamond at the origin with heading 0 gives (32, 0), (0, 16) and (0,
                    // −16).
                    x1 = ha * Math.Cos(degree) + position.X;
                    y1 = ha * Math.Sin(degree) + position.Y;
                    x2 = -hb * Math.Sin(degree) + position.X;
                    y2 = hb * Math.Cos(degree) + position.Y;
                    x3 = hb * Math.Sin(degree) + position.X;
                    y3 = -hb * Math.Cos(degree) + position.Y;


                    k1 = y2 - y1;
                    k3 = y3 - y2;
                    k2 = y1 - y3;
                    d1 = x2 - x1;
                    d3 = x3 - x2;
                    d2 = x1 - x3;

                    b1 = d1 * y1 - k1 * x1;
                    b2 = d3 * y2 - k3 * x2;
                    b3 = d2 * y3 - k2 * x3;

                    // Each product is positive only when the point and the opposite vertex are
                    // strictly on the same side of an edge, so a point on an edge counts as
                    // outside.
                    if ((!ifGrace) && (k1 * x3 - d1 * y3 + b1) * (k1 * graceX - d1 * graceY + b1) > 0 && (k3 * x1 - d3 * y1 + b2) * (k3 * graceX - d3 * graceY + b2) > 0 && (k2 * x2 - d2 * y2 + b3) * (k2 * graceX - d2 * graceY + b3) > 0)
                    {
                        graceInside = true;

                    }
                    if ((k1 * x3 - d1 * y3 + b1) * (k1 * px - d1 * py + b1) > 0 && (k3 * x1 - d3 * y1 + b2) * (k3 * px - d3 * py + b2) > 0 && (k2 * x2 - d2 * y2 + b3) * (k2 * px - d2 * py + b3) > 0)
                    {
                        playerInside = true;

                    }
                    // Only the tip moves, to −ha; the side vertices are reused for the second
                    // triangle.
                    x1 = -ha * Math.Cos(degree) + position.X;
                    y1 = -ha * Math.Sin(degree) + position.Y;
                    k1 = y2 - y1;
                    k3 = y3 - y2;
                    k2 = y1 - y3;
                    d1 = x2 - x1;
                    d3 = x3 - x2;
                    d2 = x1 - x3;
                    b1 = d1 * y1 - k1 * x1;
                    b2 = d3 * y2 - k3 * x2;
                    b3 = d2 * y3 - k2 * x3;
                    if ((!ifGrace) && (k1 * x3 - d1 * y3 + b1) * (k1 * graceX - d1 * graceY + b1) > 0 && (k3 * x1 - d3 * y1 + b2) * (k3 * graceX - d3 * graceY + b2) > 0 && (k2 * x2 - d2 * y2 + b3) * (k2 * graceX - d2 * graceY + b3) > 0)
                    {
                        graceInside = true;
                    }
                    if ((k1 * x3 - d1 * y3 + b1) * (k1 * px - d1 * py + b1) > 0 && (k3 * x1 - d3 * y1 + b2) * (k3 * px - d3 * py + b2) > 0 && (k2 * x2 - d2 * y2 + b3) * (k2 * px - d2 * py + b3) > 0)
                    {
                        playerInside = true;
                    }
                    if (!ifGrace)
                    {
                        if (graceInside)
                        {
                            GraceBullet();
                        }
                    }
                    if (playerInside)
                    {
                        HitPlayer();
                    }
                }
            }

            // Moves at most once per 10 ms of game time, so speed is per step. The deltas are
            // applied after the move, so the first step uses the starting speed and heading.
            // Example: speed 2, speedDelta 0.5, heading 0 move X by 2, then 2.5, then 3.
            if (TimeHelper.TotalGameTimeMs - lastUpdateTime > 10)
            {
                position.Y += (float)Math.Sin((float)this.degree) * (float)speed;
                position.X += (float)Math.Cos((float)this.degree) * (float)speed;

                lastUpdateTime = TimeHelper.TotalGameTimeMs;
                speed += speedDelta;
                degree += degreeDelta;
                


            }
            
            //if move out of screen,remove
            if (position.X > currentShooter.currentBarrage.MaxXPosition + 50 || position.Y > currentShooter.currentBarrage.MaxYPosition + 50 || position.X < - currentShooter.currentBarrage.MaxXPosition - 50 || position.Y < - currentShooter.currentBarrage.MaxYPosition - 50)
            {
                // The removal margin is 50 beyond ±MaxXPosition and ±MaxYPosition, because bullet
                // space is centred on the barrage.
                graceTex.Remove();
                return true;
            }
            return false;
        }

        public void Draw()
        {
            // The stars follow the player for 500 ms after the last graze. They are placed on
            // screen with the stage's CenterPosition and Y negated, as in AbsolutePosition.
            if (TimeHelper.TotalGameTimeMs - graceTimeMs < 500)
            {
                graceTex.ARenderCentered(Player.position.X + currentShooter.currentBarrage.currentStage.CenterPosition.X,
                    -Player.position.Y + currentShooter.currentBarrage.currentStage.CenterPosition.Y);

            }

            // Rotation is −degree because Y is flipped between bullet space and the screen.
            bulletTexture.RenderCenteredWithRotation(AbsolutePosition.X,AbsolutePosition.Y,1.0f,(float)(-degree));
        }
    }
}
