/*
 * Drives zone 1's ActionScreen with repeated Update calls and direct edge checks, then reads its
 * fields by name through Play.Field. Each test rebuilds the zone through FreshZone1 before it sets
 * any Hero state.
 */
using System.Collections.Generic;
using System.Linq;
using Microsoft.Xna.Framework;
using Xunit;

namespace RedSector.Tests
{
    /// <summary>
    /// The rules of an action zone, on the game's own zone 1.
    /// </summary>
    public class ZoneTests
    {
        /// <summary>
        /// A default GameTime carries zero elapsed time, so these tests count Update calls rather
        /// than time.
        /// </summary>
        static readonly GameTime frame = new GameTime();

        static ActionScreen FreshZone1()
        {
            Play.Restart();
            return (ActionScreen)Play.Screen("zone1");
        }

        [Fact]
        public void Generators_DropAMinifighterEvery500Updates()
        {
            ActionScreen zone1 = FreshZone1();
            List<Enemy> enemies = Play.Field<List<Enemy>>(zone1, "m_lstEnemies");
            Hero.invincible = true;

            for (int i = 0; i < 500; i++)
            {
                zone1.Update(frame);
            }
            // No minifighter exists after 500 updates. The 501st update adds three of them, and
            // they sit at the front of the enemy list.
            Assert.DoesNotContain(enemies, e => e.m_EnemyType == EnemyTypeEnum.MiniFighter);

            zone1.Update(frame);
            Assert.Equal(3, enemies.Count(e => e.m_EnemyType == EnemyTypeEnum.MiniFighter));
            Assert.All(enemies.Take(3), e => Assert.Equal(EnemyTypeEnum.MiniFighter, e.m_EnemyType));
        }

        [Fact]
        public void Warphole_OpensOnlyWhenNoShipIsLeftAndTakesOnlyAHeroAtItsCore()
        {
            ActionScreen zone1 = FreshZone1();
            List<Enemy> enemies = Play.Field<List<Enemy>>(zone1, "m_lstEnemies");
            // Placing the hero at (1000, 1000), away from the warphole's core, keeps makeSwitch
            // false once the hole opens.
            Hero.position = new Vector2(1000, 1000);
            foreach (Enemy enemy in enemies.Skip(1))
            {
                enemy.alive = false;
            }

            // The first enemy is still alive, so one update leaves the objective incomplete.
            zone1.Update(frame);
            Assert.False(ActionScreen.objectiveComplete);

            enemies[0].alive = false;
            // After the last ship dies, 200 updates are enough for the objective to complete and
            // for the warphole scale to reach 0.5.
            for (int i = 0; i < 200; i++)
            {
                zone1.Update(frame);
            }
            Assert.True(ActionScreen.objectiveComplete);
            Assert.Equal(0.5f, Play.Field<float>(zone1, "m_fWarpholeScale"));
            Assert.False(ActionScreen.makeSwitch);
        }

        [Fact]
        public void Edges_StopTheHeroAndPinTheView()
        {
            ActionScreen zone1 = FreshZone1();

            // The hero at (-50, 5000) is clamped to (0, 3072).
            Hero.position = new Vector2(-50, 5000);
            zone1.CheckBoundaryHit();
            Assert.Equal(new Vector2(0, 3072), Hero.position);

            // The view pins at y 2304, so the hero appears 3072 - 2304 = 768 pixels down the
            // screen.
            zone1.CheckViewportHit();
            Assert.Equal(new Point(0, 2304), Hero.viewport.Location);
            Assert.Equal(new Vector2(0, 768), Play.Field<Vector2>(zone1, "m_vecHeroScreenPos"));

            // No boundary check runs here, so x stays at 4000. The view pins at x 3072, which
            // leaves the hero at 4000 - 3072 = 928 on screen.
            Hero.position = new Vector2(4000, 100);
            zone1.CheckViewportHit();
            Assert.Equal(new Point(3072, 0), Hero.viewport.Location);
            Assert.Equal(new Vector2(928, 100), Play.Field<Vector2>(zone1, "m_vecHeroScreenPos"));
        }
    }
}
