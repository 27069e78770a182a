/*
 * Checks enemy commands, firing, enemy bullets, ramming and the hero's death timer on ships built
 * by hand rather than by a zone. The hero's position, sizes, speed, hit points and enemy list are
 * static, so HeroAt sets them on the type. Every update gets a GameTime with zero elapsed time,
 * yet ships still move, so the steps counted here are per Update call.
 */
using System.Linq;
using Microsoft.Xna.Framework;
using Xunit;

namespace RedSector.Tests
{
    /// <summary>
    /// The rules of the hero and the enemy ships, on ships set up as the zones set them up.
    /// </summary>
    public class ShipTests
    {
        /// <summary>
        /// Zero elapsed and zero total time.
        /// </summary>
        static readonly GameTime frame = new GameTime();

        /// <summary>
        /// Sets the hero's static position, a 128 by 128 sprite at half scale, its top speed and
        /// the bullet length, and only then its bounding circle.
        /// </summary>
        static Hero HeroAt(Vector2 position)
        {
            Hero hero = new Hero(Play.Game);
            Hero.position = position;
            Hero.spriteWidth = 128;
            Hero.spriteHeight = 128;
            Hero.spriteScale = 0.5f;
            Hero.maxSpeed = 7.68f;
            Bullet.length = 16;
            hero.SetBoundingCircle();
            return hero;
        }

        /// <summary>
        /// An enemy of the given type with the same sprite size and scale as the hero, its bounding
        /// circle set after them.
        /// </summary>
        static Enemy ShipAt(EnemyTypeEnum type, Vector2 position)
        {
            Enemy enemy = new Enemy(type);
            enemy.position = position;
            enemy.spriteWidth = 128;
            enemy.spriteHeight = 128;
            enemy.spriteScale = 0.5f;
            enemy.SetBoundingCircle();
            return enemy;
        }

        /// <summary>
        /// The enemy's current command, read from its private state field as the name of its value.
        /// </summary>
        static string Command(Enemy enemy)
        {
            return Play.Field<object>(enemy, "state").ToString();
        }

        /// <summary>
        /// Runs one update and reports whether any of the enemy's bullets became live.
        /// </summary>
        static bool Fires(Enemy enemy)
        {
            enemy.Update(frame);
            return enemy.bullets.Any(b => b.alive);
        }

        [Fact]
        public void HitPoints_TheFirstValueWrittenSetsTheMaximum()
        {
            BaseGameObject ship = new BaseGameObject();
            // The first value, 10, becomes the maximum and the later 7 changes only the current
            // value; once it reaches 0, the next write, 4, sets the maximum again.
            ship.HitPoints = 10;
            ship.HitPoints = 7;
            Assert.Equal(10, ship.MaxHitPoints);
            Assert.Equal(7, ship.HitPoints);

            ship.HitPoints = 0;
            ship.HitPoints = 4;
            Assert.Equal(4, ship.MaxHitPoints);
        }

        [Fact]
        public void Patrol_SwapsEndsOnArrival()
        {
            // The hero is far away at 5000,5000, so the drone keeps patrolling between 100,100 and
            // 100,40.
            HeroAt(new Vector2(5000, 5000));
            Enemy drone = ShipAt(EnemyTypeEnum.Drone, new Vector2(100, 100));
            drone.Patrol(new Vector2(100, 40));

            for (int i = 0; i < 2000 && !drone.moveComplete; i++)
            {
                drone.Update(frame);
            }
            Assert.True(drone.moveComplete);
            // After arriving, one more update turns the drone back toward its starting point while
            // it stays on Patrol.
            drone.Update(frame);

            Assert.Equal(new Vector2(100, 100), Play.Field<Vector2>(drone, "destPosition"));
            Assert.Equal("Patrol", Command(drone));
        }

        [Fact]
        public void PatrolAndCaution_TurnToAttackInRangeAndChaseTheHero()
        {
            HeroAt(new Vector2(500, 500));
            Enemy patrol = ShipAt(EnemyTypeEnum.Drone, new Vector2(500, 1200));
            patrol.Patrol(new Vector2(500, 2000));
            Enemy cautious = ShipAt(EnemyTypeEnum.Dragonfly, new Vector2(500, 1200));
            cautious.MoveWithCaution(cautious.position);

            // At 700 pixels from the hero both keep their commands; at 500 both switch to Attack,
            // and after 100 updates the attacking drone has closed in above Y 1000.
            patrol.Update(frame);
            cautious.Update(frame);
            Assert.Equal("Patrol", Command(patrol));
            Assert.Equal("MoveWithCaution", Command(cautious));

            patrol.position = cautious.position = new Vector2(500, 1000);
            patrol.Update(frame);
            cautious.Update(frame);
            Assert.Equal("Attack", Command(patrol));
            Assert.Equal("Attack", Command(cautious));

            for (int i = 0; i < 100; i++)
            {
                patrol.Update(frame);
            }
            Assert.True(patrol.position.Y < 1000);
        }

        [Fact]
        public void Evade_RunsAwayFromTheHero()
        {
            // The generator starts 100 pixels left of the hero and after 150 updates must be more
            // than 50 further left.
            HeroAt(new Vector2(600, 500));
            Enemy generator = ShipAt(EnemyTypeEnum.Generator, new Vector2(500, 500));
            generator.Evade();

            for (int i = 0; i < 150; i++)
            {
                generator.Update(frame);
            }

            Assert.True(generator.position.X < 450);
        }

        [Fact]
        public void Firing_OnlyInRangeAndNotWhileMovingEvadingAtZeroShieldOrAsAGenerator()
        {
            HeroAt(new Vector2(500, 200));
            Vector2 inRange = new Vector2(500, 600);

            // A drone 400 pixels below the hero fires in its first update; at 700 it does not.
            Assert.True(Fires(ShipAt(EnemyTypeEnum.Drone, inRange)));
            Assert.False(Fires(ShipAt(EnemyTypeEnum.Drone, new Vector2(500, 900))));

            Enemy moving = ShipAt(EnemyTypeEnum.Drone, inRange);
            // A drone with a move order, one told to evade and any generator hold fire even in
            // range.
            moving.Move(new Vector2(500, 700));
            Assert.False(Fires(moving));

            Enemy evading = ShipAt(EnemyTypeEnum.Drone, inRange);
            evading.Evade();
            Assert.False(Fires(evading));

            Assert.False(Fires(ShipAt(EnemyTypeEnum.Generator, inRange)));

            // With the hero's static hit points at 0, no drone fires.
            Hero.hitPoints = 0;
            Assert.False(Fires(ShipAt(EnemyTypeEnum.Drone, inRange)));
        }

        [Fact]
        public void EnemyBullets_CostTheHeroFiveUnlessInvincible()
        {
            HeroAt(new Vector2(500, 500));
            Enemy generator = ShipAt(EnemyTypeEnum.Generator, new Vector2(500, 300));
            // A generator does not fire, but its bullets are still checked in its update, so one
            // set live on the hero dies there and takes 5, leaving 645.
            Bullet shot = generator.bullets[0];

            shot.alive = true;
            shot.position = Hero.position;
            generator.Update(frame);
            Assert.False(shot.alive);
            Assert.Equal(645, Hero.hitPoints);

            // While invincible, the bullet still dies but costs nothing.
            Hero.invincible = true;
            shot.alive = true;
            shot.position = Hero.position;
            generator.Update(frame);
            Assert.False(shot.alive);
            Assert.Equal(645, Hero.hitPoints);
        }

        [Fact]
        public void Ramming_TheFasterShipSetsTheCostForBoth()
        {
            Hero hero = HeroAt(new Vector2(500, 500));
            Enemy drone = ShipAt(EnemyTypeEnum.Drone, new Vector2(500, 460));
            // The drone, 40 pixels above, must be in the hero's enemy list for the hero's update
            // to find the ram.
            Hero.enemies.Add(drone);

            // The hero at 3 deals (int)(3 * 3 / 2) = 4 to both, and knocks the drone to its speed.
            Hero.speed = 3;
            hero.Update(frame);
            // The 4 leaves 650 - 4 = 646 for the hero and 15 - 4 = 11 for the drone.
            Assert.Equal(646, Hero.hitPoints);
            Assert.Equal(11, drone.HitPoints);
            Assert.Equal(3, drone.speed);

            // A drone at 4 deals 8 to both, and the hero takes its speed.
            Hero.speed = 0;
            drone.speed = 4;
            drone.position = Hero.position - new Vector2(0, 40);
            drone.SetBoundingCircle();
            hero.Update(frame);
            // The 8 leaves 646 - 8 = 638 for the hero and 11 - 8 = 3 for the drone.
            Assert.Equal(638, Hero.hitPoints);
            Assert.Equal(3, drone.HitPoints);
            Assert.Equal(4, Hero.speed);

            // A ram that kills pays the bounty.
            Hero.speed = 0;
            drone.position = Hero.position - new Vector2(0, 40);
            drone.SetBoundingCircle();
            // The drone has 3 left, so this third ram kills it and adds the 500 bounty.
            hero.Update(frame);
            Assert.False(drone.alive);
            Assert.Equal(500, Hero.score);
        }

        [Fact]
        public void DeadHero_SetsHeroDiedWhenTheTimerRunsOut()
        {
            Hero hero = HeroAt(new Vector2(500, 500));
            Hero.hitPoints = 0;

            // 300 updates at zero elapsed time leave the flag clear and the 301st sets it, so the
            // timer counts updates.
            for (int i = 0; i < 300; i++)
            {
                hero.Update(frame);
            }
            Assert.False(Hero.heroDied);
            hero.Update(frame);
            Assert.True(Hero.heroDied);
        }
    }
}
