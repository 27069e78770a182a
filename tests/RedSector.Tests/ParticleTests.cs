/*
 * Checks the particle pools directly, on systems built for the shared game with room for one
 * effect, calling AddParticles and Update by hand.
 */
using System;
using System.Linq;
using Microsoft.Xna.Framework;
using RedSector.Particles;
using Xunit;

namespace RedSector.Tests
{
    /// <summary>
    /// The particle pools behind explosions, smoke and hit puffs.
    /// </summary>
    public class ParticleTests
    {
        /// <summary>
        /// Only the elapsed time matters, since the particle Update reads nothing else.
        /// </summary>
        static GameTime After(double seconds)
        {
            return new GameTime(TimeSpan.Zero, TimeSpan.FromSeconds(seconds));
        }

        [Fact]
        public void Particles_StartAtThePointMoveAndDieAtTheirLifetimeFreeingTheirPlace()
        {
            ExplosionSmokeParticleSystem smoke = new ExplosionSmokeParticleSystem(Play.Game, 1);
            Vector2 where = new Vector2(300, 200);

            // One burst starts 5 to 10 particles, all at the given point.
            smoke.AddParticles(where);
            Particle[] live = smoke.particles.Where(p => p.Active).ToArray();
            Assert.InRange(live.Length, 5, 10);
            Assert.All(live, p => Assert.Equal(where, p.position));

            // After 0.9 s every particle is still live and has moved; 1.2 s more, 2.1 s in all,
            // ends them all and returns them to the pool.
            smoke.Update(After(0.9));
            Assert.All(live, p => Assert.True(p.Active));
            Assert.All(live, p => Assert.NotEqual(where, p.position));

            smoke.Update(After(1.2));
            Assert.DoesNotContain(smoke.particles, p => p.Active);

            // Two bursts of at least 5 each fill the 10-slot pool, so exactly 10 are live.
            smoke.AddParticles(where);
            smoke.AddParticles(where);
            Assert.Equal(10, smoke.particles.Count(p => p.Active));
        }

        [Fact]
        public void Particles_AFullPoolStartsNoMore()
        {
            ExplosionParticleSystem explosion = new ExplosionParticleSystem(Play.Game, 1);

            // Three bursts are expected to ask for more than 20 particles; AddParticles stops once
            // none are free, so all 20 are live.
            explosion.AddParticles(Vector2.Zero);
            explosion.AddParticles(Vector2.Zero);
            explosion.AddParticles(Vector2.Zero);

            Assert.Equal(20, explosion.particles.Length);
            Assert.Equal(20, explosion.particles.Count(p => p.Active));
        }
    }
}
