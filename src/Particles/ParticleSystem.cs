using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace RedSector.Particles
{
    /// <summary>
    /// Keeps a fixed pool of particles, starts bursts of them and moves the live ones. Room is
    /// made for howManyEffects bursts of the largest size; when the pool is spent, no more start.
    /// </summary>
    public abstract class ParticleSystem : DrawableGameComponent
    {
        static Random random = new Random();

        // The pool, drawn by the screen that shows the particles.
        public Particle[] particles;
        Queue<Particle> freeParticles;

        // Centre of the particle texture, set by the screen that draws it.
        public Vector2 origin;

        #region Constants set by InitializeConstants
        protected float minInitialSpeed;
        protected float maxInitialSpeed;
        protected float minAcceleration;
        protected float maxAcceleration;
        protected float minLifetime;
        protected float maxLifetime;
        protected float minScale;
        protected float maxScale;
        protected int minNumParticles;
        protected int maxNumParticles;
        protected float minRotationSpeed;
        protected float maxRotationSpeed;
        protected BlendState spriteBlendMode;
        #endregion

        protected ParticleSystem(Game game, int howManyEffects)
            : base(game)
        {
            InitializeConstants();

            particles = new Particle[howManyEffects * maxNumParticles];
            freeParticles = new Queue<Particle>(particles.Length);
            for (int i = 0; i < particles.Length; i++)
            {
                particles[i] = new Particle();
                freeParticles.Enqueue(particles[i]);
            }
        }

        protected abstract void InitializeConstants();

        /// <summary>
        /// Starts between minNumParticles and maxNumParticles particles at where.
        /// </summary>
        public void AddParticles(Vector2 where)
        {
            int numParticles = random.Next(minNumParticles, maxNumParticles + 1);
            for (int i = 0; i < numParticles && freeParticles.Count > 0; i++)
            {
                InitializeParticle(freeParticles.Dequeue(), where);
            }
        }

        /// <summary>
        /// Sends the particle off from where in a random direction, with its speed, acceleration
        /// along that direction, lifetime, scale and rotation speed each between its min and max.
        /// </summary>
        protected virtual void InitializeParticle(Particle p, Vector2 where)
        {
            float angle = RandomBetween(0, MathHelper.TwoPi);
            Vector2 direction = new Vector2((float)Math.Cos(angle), (float)Math.Sin(angle));

            p.position = where;
            p.velocity = direction * RandomBetween(minInitialSpeed, maxInitialSpeed);
            p.acceleration = direction * RandomBetween(minAcceleration, maxAcceleration);
            p.lifetime = RandomBetween(minLifetime, maxLifetime);
            p.scale = RandomBetween(minScale, maxScale);
            p.rotationSpeed = RandomBetween(minRotationSpeed, maxRotationSpeed);
            p.rotation = 0;
            p.timeSinceStart = 0;
        }

        /// <summary>
        /// Moves the live particles by the elapsed seconds and returns the dead ones to the pool.
        /// </summary>
        public override void Update(GameTime gameTime)
        {
            float dt = (float)gameTime.ElapsedGameTime.TotalSeconds;

            foreach (Particle p in particles)
            {
                if (p.Active)
                {
                    p.velocity += p.acceleration * dt;
                    p.position += p.velocity * dt;
                    p.rotation += p.rotationSpeed * dt;
                    p.timeSinceStart += dt;

                    if (!p.Active)
                    {
                        freeParticles.Enqueue(p);
                    }
                }
            }

            base.Update(gameTime);
        }

        static float RandomBetween(float min, float max)
        {
            return min + (float)random.NextDouble() * (max - min);
        }
    }
}
