using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace RedSector.Particles
{
    // Small puff of smoke where a laser hits
    class ExplosionSmoke_Small_ParticleSystem : ParticleSystem
    {
        /// <summary>
        /// Like the explosion smoke, with smaller, fewer and shorter-lived particles.
        /// </summary>
        public ExplosionSmoke_Small_ParticleSystem(Game game, int howManyEffects)
            : base(game, howManyEffects)
        { }


        protected override void InitializeConstants()
        {
            minInitialSpeed = 1;
            maxInitialSpeed = 10;

            minAcceleration = -1;
            maxAcceleration = -3;

            minLifetime = 0.5f;
            maxLifetime = 1;

            minScale = 0.05f;
            maxScale = 0.2f;

            minNumParticles = 3;
            maxNumParticles = 6;

            minRotationSpeed = -MathHelper.PiOver4;
            maxRotationSpeed = MathHelper.PiOver4;

            // Blending
            spriteBlendMode = BlendState.NonPremultiplied;

            // Smoke should be drawn behind explosion
            DrawOrder = 100;
        }
    }
}
