/*
 * Drives an enemy ship: the constructor sets per-type stats and a 30-bullet pool, the command
 * methods only set a state and destination, and Update does the per-frame work. Update reads
 * Hero's shared fields, adjusts the destination by state and hero distance, turns toward it,
 * accelerates or brakes, and moves. It then advances the bullet pool and applies hits to Hero.
 * Angles run clockwise from 0, which points up the screen, and stay in [0, 2π).
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

namespace RedSector
{
    public class Enemy : BaseShip
    {
        /// <summary>
        /// Raised with a null sender when an enemy bullet leaves the hero at zero or fewer hit
        /// points; being static, one subscription covers every enemy.
        /// </summary>
        public static event EventHandler PlayExplosionSFX;
        const int maxBullets = 30;
        /// <summary>
        /// Distance to the hero inside which enemies fire, Halt turns to face, Evade flees, and
        /// Patrol or MoveWithCaution switch to Attack.
        /// </summary>
        const float attackRange = 600;
        public static bool enemiesDefeated = false;

        /// <summary>
        /// Setting the position also moves the destination there, so Update does not steer the ship
        /// back toward its previous destination.
        /// </summary>
        public Vector2 position {  
            get { return Position; }
            set {  Position = destPosition = value; }
        }
        public float positionX {  
            get { return Position.X; }
            set {  Position.X = destPosition.X = value; }
        }
        public float positionY { 
            get { return Position.Y; } 
            set { Position.Y = destPosition.Y = value; }
        }
        
        public Vector2 velocity;
        public float rotationAngle;
        public float speed;
        public float maxSpeed;

        public Bullet[] bullets;

        public int spriteWidth;
        public int spriteHeight;
        public float spriteScale;
        public bool alive;
        public bool moveComplete;

        // Internal
        double targetAngle;
        /// <summary>
        /// Point the ship steers toward; Attack replaces it with the hero's position every frame.
        /// </summary>
        Vector2 destPosition;
        Vector2 targetDirection;
        Vector2 Position;
        Vector2 oldPosition;
        enum Command { Move, MoveWithCaution, Attack, Patrol, Evade, Halt };
        Command state;
        int bulletDelay;
        public EnemyTypeEnum m_EnemyType;

        public Enemy(EnemyTypeEnum _type)
        {
            this.m_EnemyType = _type;
            InitializeStats();
        }

        private void InitializeStats()
        {
            m_BoundingCircle = new Circle(Vector2.Zero, 0.0f);
            m_nHitPoints = 0;

            Position = new Vector2(100, 100);
            velocity = Vector2.Zero;
            rotationAngle = 0.0f;
            speed = 0;
            spriteHeight = 0;
            spriteWidth = 0;
            spriteScale = 0;
            alive = true;
            moveComplete = false;

            targetAngle = 0;
            destPosition = Position;
            targetDirection = Position;
            oldPosition = Position;

            state = Command.Halt;
            bulletDelay = 0;

            bullets = new Bullet[maxBullets];
            for (int index = 0; index < maxBullets; index++)
            {
                bullets[index] = new Bullet();
            }
            // Per-type stats; any other type keeps maxSpeed 0, so its speed is clamped back to 0
            // every frame.
            switch (m_EnemyType)
            {
                case EnemyTypeEnum.Boss:
                    {
                        maxSpeed = 2;
                        m_strName = m_EnemyType.ToString();
                        m_nBountyAmount = 10000;
                        HitPoints = 300;
                        break;
                    }
                case EnemyTypeEnum.Dragonfly:
                    {
                        maxSpeed = 6;
                        m_strName = m_EnemyType.ToString();
                        m_nBountyAmount = 1500;
                        HitPoints = 30;
                        break;
                    }
                case EnemyTypeEnum.Drone:
                    {
                        maxSpeed = 7;
                        m_strName = m_EnemyType.ToString();
                        m_nBountyAmount = 500;
                        HitPoints = 15;
                        break;
                    }
                case EnemyTypeEnum.Generator:
                    {
                        maxSpeed = 4;
                        m_strName = m_EnemyType.ToString();
                        m_nBountyAmount = 3000;
                        HitPoints = 100;
                        break;
                    }
                case EnemyTypeEnum.MiniFighter:
                    {
                        maxSpeed = 10;
                        m_strName = m_EnemyType.ToString();
                        m_nBountyAmount = 200;
                        HitPoints = 10;
                        break;
                    }
                default: { break; }
            }
        }

     
        /// <summary>
        /// Sets targetAngle to the heading that points at target. For X ≥ 0 it is acos(-Y), so
        /// straight right gives π/2 and straight up gives 0. For X &lt; 0 it is acos(Y) + π, so
        /// straight left gives 3π/2.
        /// </summary>
        private void Aim(Vector2 target)
        {
            // Calculate target direction

            int offset = -1;

            // A target on the enemy's own position has no direction, so the aim stays as it was.
            if (target == Position)
            {
                return;
            }
            targetDirection = target - Position;
            targetDirection.Normalize();

            if (targetDirection.X < 0)
            {
                offset = 1;
            }
            targetAngle = Math.Acos(offset * targetDirection.Y);

            if (offset > 0)
            {
                targetAngle += (float)Math.PI;
            }
        }

        private void Aim()
        {
            // Calculate target direction
            Aim(destPosition);
        }

        /// <summary>
        /// Use this method to move an enemy to a new destination.
        /// </summary>
        public void Move(Vector2 location)
        {
            moveComplete = false;
            state = Command.Move;
            destPosition = location;
        }

        public void MoveWithCaution(Vector2 location)
        {
            moveComplete = false;
            state = Command.MoveWithCaution;
            destPosition = location;
        }

        /// <summary>
        /// Chases the hero; moveComplete is left as it was, since Attack's speed rule ignores it.
        /// </summary>
        public void Attack()
        {
            state = Command.Attack;
        }
        public void Patrol(Vector2 location)
        {
            moveComplete = false;
            state = Command.Patrol;
            oldPosition = position;
            destPosition = location;
        }
        public void Evade()
        {
            state = Command.Evade;
        }
        public void Halt()
        {
            destPosition = Position;
            state = Command.Halt;
        }
        public override void Update(GameTime gameTime)
        {
            Vector2 distance = Hero.position - Position;
            float range = distance.Length();

            // Update Bullet Delay
            if (range > attackRange)
            {
                // Reset to 0 out of range, so the first in-range frame takes it to -1 and fires at
                // once.
                bulletDelay = 0;
            }
            else if ((state != Command.Move) && (state != Command.Evade) && (Hero.hitPoints > 0) && (m_EnemyType != EnemyTypeEnum.Generator))
            {
                // Only reached in range for a living hero, outside Move and Evade, and never for a
                // Generator.
                bulletDelay -=  1;
                if (bulletDelay < 0)
                {
                    FireBullet();
                    // After a shot the counter runs from 49 down to 0 and fires again at -1, so
                    // shots come every 51 updates while in range.
                    bulletDelay = 50;
                }
            }
            // Only the first matching branch runs, so a Patrol that has just arrived skips its
            // range check this frame.
            if (state == Command.Attack)
            {
                destPosition = Hero.position;
            }
            else if ((state == Command.Evade) && (range < attackRange))
            {
                Aim(Hero.position);
                targetDirection *= -1;
                // A point 2 units away from the hero, recomputed each frame, so the ship keeps
                // running.
                destPosition = (Position + (2 * targetDirection));
            }
            else if ((state == Command.Patrol && (moveComplete)))
            {
                moveComplete = false;
                Vector2 tmp = oldPosition;
                oldPosition = destPosition;
                // The point just reached becomes the far end of the route.
                destPosition = tmp;
            }
            else if ((state == Command.Patrol) || (state == Command.MoveWithCaution))
            {
                if (range < attackRange)
                {
                    Attack();
                }
            }
            else if ((state == Command.Halt) && (range < attackRange))
            {
                // A halted ship only turns in place to face the hero; out of range it keeps its
                // last targetAngle.
                Aim(Hero.position);
            }

            if (state != Command.Halt)
            {
                Aim();
            }

            float headingY = -1f * (float)Math.Cos(rotationAngle);
            Vector2 direction = new Vector2((float)Math.Sqrt(1 - headingY * headingY), headingY);
            if (rotationAngle > (float)Math.PI)
            {
                direction.X *= -1;
            }

            // Heading turned a quarter turn clockwise, i.e. the ship's right side: for angle 0,
            // heading (0, -1) gives front (1, 0).
            Vector2 front = new Vector2(-1f * direction.Y, direction.X);

            // Positive when the target is to the ship's right, so it turns clockwise; this takes
            // the shorter way round.
            float dir = targetDirection.X * front.X + targetDirection.Y * front.Y;
            double delta = Math.Abs(targetAngle - rotationAngle);

            // Snaps within 0.05 radians, counting across the 0/2π seam: rotation 6.26 and target
            // 0.01 give delta 6.25 > 2π - 0.05, so it snaps.
            if ((delta < 0.05f) || (delta > (MathHelper.TwoPi - 0.05f)))
            {
                rotationAngle = (float)targetAngle;
            }
            else if (dir < 0)
            {
                rotationAngle -= 0.05f;
                if (rotationAngle < 0)
                {
                    rotationAngle += MathHelper.TwoPi;
                }
            }
            else
            {
                rotationAngle += 0.05f;
                if (rotationAngle >= MathHelper.TwoPi)
                {
                    rotationAngle -= MathHelper.TwoPi;
                }
            }

            if (state == Command.Attack)
            {
                // Keeps a standoff of 300 plus a braking margin of speed² × 10: at speed 6 it
                // accelerates only beyond 360 + 300 = 660 and brakes inside that.
                if (range > ((speed * speed * 10) + 300))
                {
                    speed += 0.05f;
                    if (speed > maxSpeed)
                    {
                        speed = maxSpeed;
                    }
                }
                else
                {
                    speed -= 0.1f;
                    if (speed < 0)
                    {
                        speed = 0;
                    }
                }
            }
            else if (state == Command.Evade)
            {
                if (range < attackRange)
                {
                    speed += 0.05f;
                    if (speed > maxSpeed)
                    {
                        speed = maxSpeed;
                    }
                }
                else
                {
                    speed -= 0.1f;
                    if (speed < 0)
                    {
                        speed = 0;
                    }
                }
            }
            else if (!moveComplete)
            {
                Vector2 move = destPosition - Position;
                float distance2 = move.Length();

                // Accelerates by 0.05 until the remaining distance falls to speed² × 10, then
                // brakes by 0.1 per frame; a Drone at its cap of 7 starts braking 490 units out.
                if (distance2 > (speed * speed * 10))
                {
                    speed += 0.05f;
                    if (speed > maxSpeed)
                    {
                        speed = maxSpeed;
                    }
                }
                else
                {
                    speed -= 0.1f;
                    if (speed < 0)
                    {
                        speed = 0;
                    }
                }
                // Arrival means within half a unit; a plain Move then becomes MoveWithCaution, so
                // firing and the switch to Attack resume.
                if (distance2 < 0.5f)
                {
                    moveComplete = true;
                    if (state == Command.Move)
                    {
                        state = Command.MoveWithCaution;
                    }
                }
            }
            else
            {
                if (speed > 0)
                {
                    speed -= 0.1f;
                    if (speed < 0)
                    {
                        speed = 0;
                    }
                }
            }

            // velocity is (-sin a, cos a) × speed, the reverse of the heading, which is why
            // Position subtracts it to move forward.
            float headingAngle = rotationAngle + MathHelper.PiOver2;
            velocity.X = (float)Math.Cos(headingAngle) * speed;
            velocity.Y = (float)Math.Sin(headingAngle) * speed;

            Position -= velocity;
            SetBoundingCircle();

            if (Hero.hitPoints <= 0)
            {
                // Each enemy's Update decrements this shared timer, so with several enemies it
                // counts down several steps per frame before heroDied is set.
                Hero.timer -=  1;
                if (Hero.timer < 0)
                {
                    Hero.heroDied = true;
                }
            }
            foreach (Bullet b in bullets)
            {
                if (b.alive)
                {
                    b.position -= b.velocity;

                    if (!Hero.viewport.Contains((int)b.position.X, (int)b.position.Y))
                    {
                        b.alive = false;
                    }
                    else if (Hero.boundingCircle.Intersects(b.tip()))
                    {
                        // The hit test uses the bullet's tip, not its centre, against the hero's
                        // bounding circle.
                        b.alive = false;
                        Hero.smoke_small.AddParticles(Hero.position);
                        if (!Hero.invincible)
                        {
                            Hero.hitPoints -= 5;
                        }
                        if (Hero.hitPoints <= 0)
                        {
                            Hero.smoke.AddParticles(Hero.position);
                            Hero.explosion.AddParticles(Hero.position);
                            if (PlayExplosionSFX != null)
                            {
                                PlayExplosionSFX(null, new EventArgs());
                            }
                        }
                        // Ends Update at the first hit, so this enemy's remaining bullets are not
                        // moved this frame.
                        return;
                    }
                }
            }
        }
        /// <summary>
        /// Launches from the first dead slot at the ship's centre and heading, at 20 units per
        /// frame, stored reversed because Update subtracts it; with no free slot nothing fires.
        /// </summary>
        public void FireBullet()
        {
            foreach (Bullet b in bullets)
            {

                if (b.alive == false)
                {
                    b.alive = true;
                    b.position = position;
                    b.rotationAngle = rotationAngle;

                    float headingAngle = b.rotationAngle + MathHelper.PiOver2;
                    b.velocity = new Vector2((float)Math.Cos(headingAngle), (float)Math.Sin(headingAngle));
                    b.velocity *= 20;

                    break;
                }
            }
        }
        /// <summary>
        /// Radius is half the sprite's average side times the scale: 64 × 48 at scale 1 gives (112
        /// / 2) × 0.5 = 28.
        /// </summary>
        public override void SetBoundingCircle()
        {
            float radius = (float)(spriteHeight + spriteWidth) / 2;
            radius *= spriteScale * 0.50f;
            m_BoundingCircle = new Circle(Position, radius);
        }
    }
}
