/*
 * Configures the fiery core of an explosion: 10 to 20 additively blended sparks per burst, drawn
 * at order 200 above the smoke. After the base setup, each spark gets an acceleration that opposes
 * its launch velocity, so it slows down over its life.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace RedSector.Particles
{
    class ExplosionParticleSystem : ParticleSystem
    {
        public ExplosionParticleSystem(Game game, int howManyEffects)
            : base(game, howManyEffects)
        {
        }

        // Initialize the constants
        protected override void InitializeConstants()
        {
            minInitialSpeed = 4.0f;
            maxInitialSpeed = 50.0f;

            // Left at zero because InitializeParticle overwrites each particle's acceleration
            // after the base setup.
            minAcceleration = 0.0f;
            maxAcceleration = 0.0f;

            minLifetime = 0.5f;
            maxLifetime = 1.0f;

            minScale = 0.1f;
            maxScale = 0.3f;

            minNumParticles = 10;
            maxNumParticles = 20;

            minRotationSpeed = -MathHelper.PiOver4;
            maxRotationSpeed = MathHelper.PiOver4;

            // Blending
            spriteBlendMode = BlendState.Additive;
            DrawOrder = 200;
        }

        // Initializes the particles
        protected override void InitializeParticle(Particle p, Vector2 where)
        {
            base.InitializeParticle(p, where);
            // a = -v / lifetime: a particle launched at 30 with a 0.75 s life gets -40, which
            // under constant acceleration brings it to rest just as it expires.
            p.acceleration = -p.velocity / p.lifetime;
        }
    }
}
