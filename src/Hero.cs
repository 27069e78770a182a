/*
 * Player ship steered with the arrow keys and fired with the space bar, with most of its state
 * kept in static fields that other screens read and set; PauseScreen, for example, toggles
 * invincible. Each Update reads the keyboard, turns and throttles the ship and moves it. It then
 * resolves at most one ramming collision with an enemy, and advances the bullets from a fixed
 * pool, testing each against the enemies. Last, it prunes dead enemies and ticks the three
 * particle systems. Kills add the enemy's bounty to score and raise PlayExplosionSFX, and once hit
 * points reach zero a countdown runs before heroDied is set.
 */
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
using RedSector.Particles;

namespace RedSector
{
    public class Hero : BaseShip
    {
        // Raised when a ship explodes
        public event EventHandler PlayExplosionSFX;

        /// <summary>
        /// Pool size; FireBullet reuses dead slots, so at most 30 bullets are in flight, and
        /// pressing space while all 30 are alive does nothing.
        /// </summary>
        private static readonly int maxBullets = 30;
        /// <summary>
        /// Updates left after death: it starts at 300 and drops once per Update while hitPoints
        /// &lt;= 0, so heroDied turns true on the 301st such update, when timer reaches -1.
        /// </summary>
        public static int timer;

        public static bool heroDied;

        /// <summary>
        /// When true, collisions still damage enemies but never reduce hitPoints; PauseScreen shows
        /// it as ON or OFF.
        /// </summary>
        public static bool invincible;

        public Bullet[] bullets;
        public static Vector2 position;
        /// <summary>
        /// These three size values feed SetBoundingCircle; the constructor does not reset them, so
        /// they keep whatever was last assigned (0 by default).
        /// </summary>
        public static int spriteWidth;
        public static int spriteHeight;
        public static float spriteScale;
        /// <summary>
        /// Bullets whose truncated position leaves this 1024x768 rectangle are retired.
        /// </summary>
        public static Rectangle viewport;

        public static List<Enemy> enemies;

        public static Vector2 velocity;
        public static float rotationAngle;

        public static float speed;
        public static float maxSpeed;
        public static Circle boundingCircle;

        public static int score;
        /// <summary>
        /// Update checks and decrements this static copy, not the inherited HitPoints property,
        /// although the constructor sets both to 650.
        /// </summary>
        public static int hitPoints;

        /// <summary>
        /// Kept between frames so Space fires only on the frame it goes down.
        /// </summary>
        public static KeyboardState previousKeyboardState;

        /// <summary>
        /// Dead enemies are collected here and removed after both loops, because removing from
        /// enemies while a foreach walks it would throw InvalidOperationException.
        /// </summary>
        List<Enemy> m_lstEnemyRemoval = new List<Enemy>();

       
          // Particle stuff
        public static ParticleSystem explosion;
        public static ParticleSystem smoke;
        /// <summary>
        /// Used only for bullet impacts; kills use the larger smoke and explosion systems.
        /// </summary>
        public static ParticleSystem smoke_small;

        /// <summary>
        /// Every static field is reassigned here, so creating a new Hero resets score, position,
        /// enemies and the death countdown for everything that reads them.
        /// </summary>
        public Hero(Game game)
        {
            timer = 300;
            m_nHitPoints = 0;
            heroDied = false;
            invincible = false;
            enemies = new List<Enemy>();
            score = 0;
            position = Vector2.Zero;
            velocity = Vector2.Zero;
            rotationAngle = 0;
            speed = 0;
            maxSpeed = 1.0f;
            boundingCircle = new Circle(Vector2.Zero, 0);
            viewport = new Rectangle(0, 0, 1024, 768);
            bullets = new Bullet[maxBullets];
            for (int i = 0; i < maxBullets; ++i)
            {
                bullets[i] = new Bullet();
            }

            explosion = new ExplosionParticleSystem(game, 1);
            smoke = new ExplosionSmokeParticleSystem(game, 1);
            smoke_small = new ExplosionSmoke_Small_ParticleSystem(game, 1);
            hitPoints = HitPoints = 650;
        }

        // Directs shot from the shooter and direction
        public void FireBullet()
        {
            // Takes the first dead bullet in array order and stops; the bullet starts at the
            // ship's position and angle.
            foreach (Bullet B in bullets)
            {
                if (B.alive == false)
                {
                    B.alive = true;
                    B.position = position;
                    B.rotationAngle = rotationAngle;
                    // A quarter turn is added to match the ship's heading math, and Update
                    // subtracts the velocity, so at rotationAngle 0 the velocity is (0, 20) and
                    // the bullet moves 20 pixels up per frame.
                    float angle = B.rotationAngle + MathHelper.PiOver2;
                    B.velocity = new Vector2((float)Math.Cos(angle), (float)Math.Sin(angle));
                    B.velocity *= 20;
                    break;
                }
            }
        } 

        public override void Update(GameTime gameTime)
        {
            KeyboardState keyState = Keyboard.GetState();

            //Check the space bar to see if the player wants to fire.
            if (keyState.IsKeyDown(Keys.Space) && previousKeyboardState.IsKeyUp(Keys.Space))
            {
                FireBullet();
            }

            // Turning is 0.05 rad per frame, wrapped so rotationAngle stays in [0, 2π).
            if (keyState.IsKeyDown(Keys.Right))
            {
                rotationAngle += 0.05f;
                if (rotationAngle >= MathHelper.TwoPi)
                {
                    rotationAngle -= MathHelper.TwoPi;
                }
            }
            if (keyState.IsKeyDown(Keys.Left))
            {
                rotationAngle -= 0.05f;
                if (rotationAngle < 0)
                {
                    rotationAngle += MathHelper.TwoPi;
                }
            }
            if (keyState.IsKeyDown(Keys.Up))
            {
                // Up accelerates by 0.05 to at most maxSpeed (1.0); Down brakes twice as fast and
                // clamps at 0, so the ship never reverses.
                speed += 0.05f;
                if (speed > maxSpeed)
                {
                    speed = maxSpeed;
                }
            }
            if (keyState.IsKeyDown(Keys.Down))
            {
                speed -= 0.1f;
                if (speed < 0)
                {
                    speed = 0;
                }
            }

            // Stored only after the Space test; storing it first would make the press check always
            // see the key as already down.
            previousKeyboardState = keyState;

            float headingAngle = rotationAngle + MathHelper.PiOver2;
            velocity.X = (float)Math.Cos(headingAngle) * speed;
            velocity.Y = (float)Math.Sin(headingAngle) * speed;

            // Subtracting the velocity means angle 0 gives velocity (0, speed) and moves the ship
            // up the screen.
            position -= velocity;

            // Rebuilt after moving so the collision test below uses this frame's position.
            SetBoundingCircle();

            base.Update(gameTime);

            // While dead, collision handling is skipped and only the countdown runs; bullets and
            // particles still update below.
            if(hitPoints <= 0)
            {
                --timer;
                if (timer < 0)
                {
                     heroDied = true;
                }
            }
            else
            {
                foreach (Enemy E in enemies)
                {
                    if (E.alive)
                    {
                        if (boundingCircle.Intersects(E.BoundingCircle))
                        {
                            // The faster ship decides the impact: both sides take (int)(speed²/2)
                            // damage. At the hero's maxSpeed of 1.0 this is (int)0.5 = 0.
                            if (speed > E.speed)
                            {
                                int damage = (int)(speed * speed / 2);
                                if(!invincible)
                                    hitPoints -= damage;
                                E.HitPoints -= damage;

                                // Knock the enemy away.
                                E.speed = speed;
                                if (E.speed > E.maxSpeed)
                                {
                                    E.speed = E.maxSpeed;
                                }
                            }
                            else
                            {
                                int damage = (int)(E.speed * E.speed / 2);
                                if(!invincible)
                                    hitPoints -= damage;
                                E.HitPoints -= damage;

                                // Knockback.
                                speed = E.speed;
                                if (speed > maxSpeed)
                                {
                                    speed = maxSpeed;
                                }
                            }

                            // This runs once, because later Updates with hitPoints <= 0 no longer
                            // enter this loop.
                            if (hitPoints <= 0)
                            {
                                // Displays explosion
                                smoke.AddParticles(position);
                                explosion.AddParticles(position);

                                // Invoke if not null
                                if (PlayExplosionSFX != null)
                                    PlayExplosionSFX(null, new EventArgs());
                            }

                            if (E.HitPoints <= 0)
                            {
                                if (E.m_EnemyType == EnemyTypeEnum.Boss)
                                {
                                    // Explodes both sides of the boss
                                    float headingY = -(float)Math.Cos(E.rotationAngle);
                                    // Builds a unit vector from the boss's rotation; the square
                                    // root drops the sign of its sine, so the boss's angle gives X's.
                                    Vector2 Left = new Vector2((float)Math.Sqrt(1 - Math.Pow(headingY, 2.0)), headingY);

                                    if (E.rotationAngle > Math.PI)
                                        Left.X = Left.X * -1;

                                    // Net result: Left = 50·(sin a, cos a) and Right is its
                                    // negation, both added to the boss position; for angle 0 the
                                    // offsets are (0, 50) and (0, -50).
                                    Left.Y = Left.Y * -1;
                                    Left.Normalize();

                                    Left = Left * new Vector2(50, 50);

                                    Vector2 Right = new Vector2(Left.X * -1, Left.Y * -1);

                                    // Adds the position to the vector
                                    Left += E.position ;
                                    Right += E.position;

                                    // Displays smoke
                                    smoke.AddParticles(Left);
                                    explosion.AddParticles(Left);

                                    // Displays smoke
                                    smoke.AddParticles(Right);
                                    explosion.AddParticles(Right);
                                }
                                else
                                {
                                    smoke.AddParticles(E.position);
                                    explosion.AddParticles(E.position);
                                }

                                // Invoke if not null
                                if (PlayExplosionSFX != null)
                                    PlayExplosionSFX(null, new EventArgs());

                                // Only marked dead here; it leaves enemies when a later pass over
                                // the list reaches it and queues it for removal.
                                E.alive = false;
                                score += E.BountyAmount;
                                break;
                            }

                            // Since the enemy hasn't been killed, it must divert away.
                            int leftRight = -1;
                            Vector2 diff = E.position - position;
                            diff.Normalize();
                            diff = diff * new Vector2(-1.0f, -1.0f);
                            if (diff.X < 0)
                            {
                                leftRight = 1;
                            }
                            rotationAngle = (float)Math.Acos(leftRight * diff.Y);
                            if (leftRight > 0)
                            {
                                rotationAngle += MathHelper.Pi;
                            }
                            // Acos returns a value in [0, π], so adding π can reach exactly 2π;
                            // this wraps it back to 0.
                            if (rotationAngle >= MathHelper.TwoPi)
                            {
                                rotationAngle -= MathHelper.TwoPi;
                            }

                            // The enemy is turned half a circle from the hero's new angle, so the
                            // two face opposite ways.
                            E.rotationAngle = rotationAngle + MathHelper.Pi;
                            if (E.rotationAngle >= MathHelper.TwoPi)
                            {
                                E.rotationAngle -= MathHelper.TwoPi;
                            }
                            // Only the first intersecting live enemy is handled each frame.
                            break;
                        }
                    }
                    else
                    {
                           // Remove the enemies that are dead
                        m_lstEnemyRemoval.Add(E);
                    }
                }
            }

            foreach (Bullet B in bullets)
            {
                if (B.alive)
                {
                    B.position -= B.velocity;
                    // The position is truncated to int before the containment test.
                    if (!viewport.Contains((int)B.position.X, (int)B.position.Y))
                    {
                        B.alive = false;
                        continue;
                    }

                    foreach (Enemy E in enemies)
                    {
                        if (E.alive)
                        {
                            // Only the bullet's tip() is tested against the enemy's circle, and
                            // each hit costs the enemy 5 hit points.
                            if (E.BoundingCircle.Intersects(B.tip()))
                            {
                                B.alive = false;
                                smoke_small.AddParticles(E.position);

                                E.HitPoints -= 5;
                                if (E.HitPoints <= 0)
                                {
                                    if (E.m_EnemyType == EnemyTypeEnum.Boss)
                                    {
                                                     // Explodes both sides of the boss

                                         // The Y part of the boss heading
                                        float headingY = -(float)Math.Cos(E.rotationAngle);

                                        // Gets the left vector of the boss
                                        Vector2 Left = new Vector2((float)Math.Sqrt(1 - Math.Pow(headingY, 2.0)), headingY);

                                       if (E.rotationAngle > Math.PI)
                                            Left.X = Left.X * -1;
         
                                        Left.Y = Left.Y * -1;
                                        Left.Normalize();
                                        Left = Left * new Vector2(50, 50);

                                        Vector2 Right = new Vector2(Left.X * -1, Left.Y * -1);

                                            // Adds the positions to the vector
                                        Left += E.position;
                                        Right += E.position;

                                            // Displays explosions on right and left
                                        smoke.AddParticles(Left);
                                        explosion.AddParticles(Left);

                                        smoke.AddParticles(Right);
                                        explosion.AddParticles(Right);
                                    }
                                    else
                                    {
                                        smoke.AddParticles(E.position);
                                        explosion.AddParticles(E.position);
                                    }

                                        // Invoke if not null
                                    if (PlayExplosionSFX != null)
                                        PlayExplosionSFX(null, new EventArgs());

                                    E.alive = false;
                                    score += E.BountyAmount;
                                }
                                // A bullet is spent on the first enemy it touches, even if that
                                // enemy survives.
                                break;
                            }
                        }
                        else
                        {
                                   // Remove the enemies that are dead
                            m_lstEnemyRemoval.Add(E);
                        }
                    }
                }
            }

            // The same dead enemy can be queued several times, once by the collision loop and once
            // per live bullet, and the Contains check skips the repeats.
            foreach (Enemy E in m_lstEnemyRemoval)
            {
                if (enemies.Contains(E))
                {
                    enemies.Remove(E);
                }
            }

            m_lstEnemyRemoval.Clear();

            // Ticked every frame, including after death, so explosions finish animating during the
            // countdown.
            explosion.Update(gameTime);
            smoke.Update(gameTime);
            smoke_small.Update(gameTime);

        }

        public override void SetBoundingCircle()
        {
            // The radius is half the mean of width and height, times the scale: a 64x32 sprite at
            // scale 1 gives (96/2)·0.5 = 24.
            float radius = (spriteHeight + spriteWidth) / 2.0f;
            radius = radius * spriteScale * 0.5f;
            boundingCircle = new Circle(position, radius);
        }
    }
}
