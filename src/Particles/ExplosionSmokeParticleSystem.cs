/*
 * Configures the slower smoke left behind by an explosion: 5 to 10 particles per burst, each
 * living one to two seconds, blended with non-premultiplied alpha. Hero adds it at the same points
 * as the explosion system, and it uses the base particle setup unchanged.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace RedSector.Particles
{
    // Smoke that follows after the explosion
    class ExplosionSmokeParticleSystem : ParticleSystem
    {
        
        public ExplosionSmokeParticleSystem(Game game, int howManyEffects)
            : base(game, howManyEffects)
        { }


        protected override void InitializeConstants()
        {
            minInitialSpeed = 2;
            maxInitialSpeed = 20;

            // The range is written from -1 down to -5, so the minimum here is the larger number.
            minAcceleration = -1;
            maxAcceleration = -5;

            minLifetime = 1;
            maxLifetime = 2;

            minScale = 0.1f;
            maxScale = 0.5f;

            minNumParticles = 5;
            maxNumParticles = 10;

            minRotationSpeed = -MathHelper.PiOver4;
            maxRotationSpeed = MathHelper.PiOver4;

            // Blending
            spriteBlendMode = BlendState.NonPremultiplied;

            // Smoke should be drawn behind explosion
            DrawOrder = 100;
        }
    }
}
