/*
 * Checks each job the player can do, end to end, by driving the shared game through Play: taps and
 * holds feed keys, frames advance it, and private fields are read by name to see the active
 * screen, sound states and ship values. Most tests begin with Play.Restart or Play.EnterZone1, so
 * each starts from a fresh start screen whatever the test before it left behind. The hero's fields
 * are static, so the tests read and set them on the Hero type itself. Render returns a whole frame
 * row by row, so pixel x,y sits at index y * 1024 + x.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using RedSector.Particles;
using Xunit;

namespace RedSector.Tests
{
    /// <summary>
    /// One test for each job of the game, played through the real game with the keyboard.
    /// </summary>
    public class JobTests
    {
        /// <summary>
        /// Reads the zone's current background track instance by field name; each call reads the
        /// field anew, so after a track change it gives the instance then in the field.
        /// </summary>
        static SoundEffectInstance ZoneTrack(ActionScreen zone)
        {
            return Play.Field<SoundEffectInstance>(zone, "m_CurBackgroundTrackInstance");
        }

        /// <summary>
        /// One of the zone's sound-effect instances by its place in the list; the tests expect
        /// index 0 to play once the zone is entered, 1 after a kill and 2 after a warp in.
        /// </summary>
        static SoundEffectInstance ZoneSfx(ActionScreen zone, int index)
        {
            return Play.Field<List<SoundEffectInstance>>(zone, "m_lstSFXInstances")[index];
        }

        /// <summary>
        /// The pause screen's music instance, which the tests also expect to play while the
        /// game-over screen is shown.
        /// </summary>
        static SoundEffectInstance PauseMusic()
        {
            return Play.Field<SoundEffectInstance>(Play.Screen("pauseScreen"), "m_curBackgroundInstance");
        }

        [Fact]
        public void Start_ShowsTheFullScreenMenuWithPlayGameInRedAndLoopsTheTitleMusic()
        {
            Play.Restart();

            // The game should run full screen with a 1024 by 768 back buffer, the same size Render
            // draws at.
            Assert.True(Play.Field<GraphicsDeviceManager>(Play.Game, "graphics").IsFullScreen);
            Assert.Equal(1024, Play.Game.GraphicsDevice.PresentationParameters.BackBufferWidth);
            Assert.Equal(768, Play.Game.GraphicsDevice.PresentationParameters.BackBufferHeight);
            StartScreen start = (StartScreen)Play.Active;
            Assert.True(start.Visible);
            Assert.Equal(0, start.SelectedIndex);
            // The title music is the start screen's private instance, and it must be both playing
            // and set to loop.
            SoundEffectInstance music = Play.Field<SoundEffectInstance>(start, "m_BackgroundTrackInstance");
            Assert.Equal(SoundState.Playing, music.State);
            Assert.True(music.IsLooped);

            Color[] pixels = Play.Render();
            // Pixel 0 is the top-left corner, where the backdrop colour is expected; red, for the
            // highlighted entry, and black must both appear somewhere in the frame.
            Assert.Equal(new Color(200, 200, 210), pixels[0]);
            Assert.Contains(Color.Red, pixels);
            Assert.Contains(Color.Black, pixels);
        }

        [Fact]
        public void MenuMoves_DownAndUpMoveTheHighlightAndWrapAtBothEnds()
        {
            Play.Restart();
            StartScreen start = (StartScreen)Play.Active;

            // Down from 0 gives 1, two Ups go from 1 to 0 and then wrap to 3, the last entry, and
            // a Down from 3 wraps back to 0.
            Play.Tap(Keys.Down);
            Assert.Equal(1, start.SelectedIndex);
            Play.Tap(Keys.Up, Keys.Up);
            Assert.Equal(3, start.SelectedIndex);
            Play.Tap(Keys.Down);
            Assert.Equal(0, start.SelectedIndex);
        }

        [Fact]
        public void HowToPlay_EnterShowsItsImageAndEscapeGoesBack()
        {
            Play.Restart();
            GameScreen start = Play.Active;

            // Entry 1 is HOW TO PLAY; Enter there hides the start screen and makes the how-to-play
            // screen the active one.
            Play.Tap(Keys.Down, Keys.Enter);
            GameScreen howToPlay = Play.Screen("howtoplay");
            Assert.Same(howToPlay, Play.Active);
            Assert.True(howToPlay.Visible);
            Assert.False(start.Visible);
            // Every pixel must be the image's single colour, so nothing of the start screen may be
            // drawn under it.
            Assert.All(Play.Render(), pixel => Assert.Equal(new Color(180, 210, 240), pixel));

            Play.Tap(Keys.Escape);
            Assert.Same(start, Play.Active);
            Assert.True(start.Visible);
        }

        [Fact]
        public void Credits_EnterShowsItsImageAndSpaceGoesBack()
        {
            Play.Restart();

            // Entry 2 opens the credits.
            Play.Tap(Keys.Down, Keys.Down, Keys.Enter);
            GameScreen credits = Play.Screen("credits");
            Assert.Same(credits, Play.Active);
            // Index 1024 * 768 - 1 is the bottom-right pixel.
            Assert.Equal(new Color(200, 230, 200), Play.Render()[1024 * 768 - 1]);

            Play.Tap(Keys.Space);
            Assert.Same(Play.Screen("startScreen"), Play.Active);
        }

        [Fact]
        public void Exit_EnterOnExitEndsTheProgram()
        {
            Play.Restart();
            // The platform object counts exit requests in a private field; Enter on the exit entry
            // should raise that count by exactly one.
            object platform = Play.Field<object>(Play.Game, "Platform");
            int exits = Play.Field<int>(platform, "_isExiting");

            // Up from entry 0 wraps to the last entry, the exit.
            Play.Tap(Keys.Up, Keys.Enter);

            Assert.Equal(exits + 1, Play.Field<int>(platform, "_isExiting"));
        }

        [Fact]
        public void FlyZone1_TheHeroStartsMidZoneAndFliesWithTheViewAndTheZoneMusicPlays()
        {
            ActionScreen zone1 = Play.EnterZone1();

            Assert.Same(Play.Screen("zone1"), zone1);
            Assert.True(zone1.Visible);
            Assert.Equal(new Vector2(2048, 1536), Hero.position);
            Assert.Equal(SoundState.Playing, ZoneTrack(zone1).State);
            Assert.Equal(SoundState.Playing, ZoneSfx(zone1, 0).State);

            // Holding Right and then Up moves the hero, and the view rectangle must follow so that
            // its centre X equals the hero's X cut to an int.
            Play.Hold(Keys.Right, 31);
            Play.Hold(Keys.Up, 20);
            Assert.True(Hero.position.X > 2048);
            Assert.Equal((int)Hero.position.X, Play.Field<Rectangle>(zone1, "m_selRect").Center.X);

            // The next track starts when one ends, after the third the first again.
            int track = Play.Field<int>(zone1, "m_nCurrentTrack");
            // Stopping the current track makes the zone start the next one on the next frame; with
            // three tracks, track 2 goes to (2 + 1) % 3 = 0.
            ZoneTrack(zone1).Stop();
            Play.Frames(1);
            Assert.Equal((track + 1) % 3, Play.Field<int>(zone1, "m_nCurrentTrack"));
            Assert.Equal(SoundState.Playing, ZoneTrack(zone1).State);
        }

        [Fact]
        public void Fight_LasersCostAShipFiveAndTheKillPaysItsBountyAndExplodes()
        {
            ActionScreen zone1 = Play.EnterZone1();
            // Takes a drone and places it 200 pixels above the hero, where the laser fired with
            // Space is expected to reach it within 12 frames.
            Enemy drone = Hero.enemies.First(e => e.m_EnemyType == EnemyTypeEnum.Drone);
            drone.position = Hero.position - new Vector2(0, 200);

            Play.Tap(Keys.Space);
            Play.Frames(12);
            // One laser costs 5, so the drone went from 15 to 10, and the hit must also start a
            // small smoke puff.
            Assert.Equal(10, drone.HitPoints);
            Assert.Contains(Hero.smoke_small.particles, p => p.Active);

            // At 5 left, the second hit brings the drone to 0, which must kill it, drop it from
            // the hero's enemy list, raise the score to 500 and start the explosion, the smoke and
            // sound effect 1.
            drone.HitPoints = 5;
            drone.position = Hero.position - new Vector2(0, 200);
            Play.Tap(Keys.Space);
            Play.Frames(12);
            Assert.False(drone.alive);
            Assert.DoesNotContain(drone, Hero.enemies);
            Assert.Equal(500, Hero.score);
            Assert.Contains(Hero.explosion.particles, p => p.Active);
            Assert.Contains(Hero.smoke.particles, p => p.Active);
            Assert.Equal(SoundState.Playing, ZoneSfx(zone1, 1).State);
            // The enemies' explosion event is static: of all the zones built by the runs before
            // this one, only one screen answers it.
            Delegate enemySound = (Delegate)typeof(Enemy).GetField("PlayExplosionSFX", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
            Assert.Single(enemySound.GetInvocationList());

            // A flash a quarter through its life (fade 0.75) shows three quarters of its colour
            // over the zone at pixel 300,600, not its colour brightened by what lies beneath.
            foreach (Particle p in Hero.explosion.particles.Concat(Hero.smoke.particles).Concat(Hero.smoke_small.particles))
            {
                // Setting a particle's time to its lifetime ends it, since a particle is live only
                // while its time is under its lifetime, so the next render shows the zone alone.
                p.timeSinceStart = p.lifetime;
            }
            // The colour of pixel 300,600 with no particles, the colour the flash is blended over.
            Color under = Play.Render()[600 * 1024 + 300];
            Rectangle view = Play.Field<Rectangle>(zone1, "m_selRect");
            Particle flash = Hero.explosion.particles[0];
            // Places one particle on that pixel: with the view's centre drawn at screen 512,384,
            // 512 - 212 = 300 and 384 + 216 = 600.
            flash.position = new Vector2(view.Center.X - 212, view.Center.Y + 216);
            flash.lifetime = 1;
            // A lifetime of 1 with 0.25 gone leaves 1 - 0.25 / 1 = 0.75.
            flash.timeSinceStart = 0.25f;
            flash.scale = 0.5f;
            Color[] fire = new Color[1];
            // Reads the explosion texture's texel at 64,64 as the flash colour expected on that
            // pixel.
            Play.Field<Texture2D>(zone1, "m_sptExplosion").GetData(0, new Rectangle(64, 64, 1, 1), fire, 0, 1);
            Color over = Play.Render()[600 * 1024 + 300];
            // The expected colour is under * 0.25 + fire * 0.75, an ordinary alpha blend; the
            // three channels together may differ from it by a length of at most 0.02, to allow for
            // rounding.
            Assert.InRange((over.ToVector3() - Vector3.Lerp(under.ToVector3(), fire[0].ToVector3(), 0.75f)).Length(), 0, 0.02f);
        }

        [Fact]
        public void WarpToZone2_AClearedZoneOpensAWarpholeThatTakesTheHeroToZone2()
        {
            Play.EnterZone1();
            // Zone 2 is looked up before the warp, so the test can check that this very screen
            // becomes the active one.
            ActionScreen zone2 = (ActionScreen)Play.Screen("zone2");

            Play.ClearZoneAndWarp(zone2);

            Assert.Same(zone2, Play.Active);
            Assert.True(zone2.Visible);
            Assert.False(Play.Screen("zone1").Visible);
            Assert.Equal(SoundState.Playing, ZoneSfx(zone2, 2).State);
            // Two frames after arriving, the warphole scale is expected between 4 and just under
            // 5.
            Play.Frames(2);
            float scale = Play.Field<float>(zone2, "m_fWarpholeScale");
            Assert.InRange(scale, 4f, 4.99f);
        }

        [Fact]
        public void Win_ClearingZone2AndWarpingShowsTheWinScreenAndEnterGoesToAFreshStart()
        {
            GameScreen oldZone1 = Play.EnterZone1();
            // Zone 2 is cleared the same way; warping out of it leads to the win screen rather
            // than to another zone.
            Play.ClearZoneAndWarp(Play.Screen("zone2"));
            GameScreen won = Play.Screen("gameWon");

            Play.ClearZoneAndWarp(won);

            Assert.Same(won, Play.Active);
            Assert.Equal(SoundState.Playing, Play.Field<SoundEffectInstance>(Play.Game, "m_musWinMusicInstance").State);
            Assert.Equal(SoundState.Playing, Play.Field<SoundEffectInstance>(Play.Game, "m_sfxWinDialogInstance").State);

            // Enter on the win screen returns to the start screen, stops the win music and
            // rebuilds zone 1: a new instance, with its 15 enemies again.
            Play.Tap(Keys.Enter);
            Assert.Same(Play.Screen("startScreen"), Play.Active);
            Assert.Equal(SoundState.Stopped, Play.Field<SoundEffectInstance>(Play.Game, "m_musWinMusicInstance").State);
            Assert.NotSame(oldZone1, Play.Screen("zone1"));
            Assert.Equal(15, Play.Field<List<Enemy>>(Play.Screen("zone1"), "m_lstEnemies").Count);
        }

        [Fact]
        public void GameOver_TheLastShieldLostExplodesTheHeroAndLeadsToTheGameOverScreen()
        {
            Play.EnterZone1();
            // With 5 hit points left, a single enemy bullet, costing 5, brings the hero to 0.
            Hero.hitPoints = 5;
            // The first enemy's first bullet is made live on the hero's spot with no velocity, so
            // the next frame's check finds the hit at once.
            Bullet shot = Hero.enemies[0].bullets[0];
            shot.alive = true;
            shot.position = Hero.position;
            shot.velocity = Vector2.Zero;

            Play.Frames(1);
            Assert.Equal(0, Hero.hitPoints);
            Assert.Contains(Hero.explosion.particles, p => p.Active);

            GameScreen gameOver = Play.Screen("gameOver");
            // The hero explodes first and the game-over screen follows later, so the test waits up
            // to 400 frames for it.
            Play.FramesUntil(gameOver, 400);
            Assert.Same(gameOver, Play.Active);
            Assert.Equal(SoundState.Playing, PauseMusic().State);

            Play.Tap(Keys.Escape);
            Assert.Same(Play.Screen("startScreen"), Play.Active);
            Assert.Equal(SoundState.Stopped, PauseMusic().State);
            // Leaving the game-over screen must also clear the hero's died flag for the next run.
            Assert.False(Hero.heroDied);
        }

        [Fact]
        public void Pause_StopsTheZoneTogglesInvincibilityResumesAndEndsTheGame()
        {
            ActionScreen zone1 = Play.EnterZone1();
            // Moving first gives the hero speed, so after the resume its position must change
            // within one frame.
            Play.Hold(Keys.Up, 20);

            Play.Tap(Keys.Escape);
            GameScreen pause = Play.Screen("pauseScreen");
            Assert.Same(pause, Play.Active);
            // Pausing disables the zone but keeps it visible, drawn under the pause screen by its
            // lower draw order; its track pauses while the pause music plays.
            Assert.False(zone1.Enabled);
            Assert.True(zone1.Visible);
            Assert.True(pause.DrawOrder > zone1.DrawOrder);
            Assert.Equal(SoundState.Paused, ZoneTrack(zone1).State);
            Assert.Equal(SoundState.Playing, PauseMusic().State);
            Vector2 stopped = Hero.position;
            // With the zone disabled, ten frames must not move the hero.
            Play.Frames(10);
            Assert.Equal(stopped, Hero.position);

            // Entry 1 of the pause menu toggles invincibility; a second Enter on it toggles it
            // back off.
            Play.Tap(Keys.Down, Keys.Enter);
            Assert.True(Hero.invincible);
            Play.Tap(Keys.Enter);
            Assert.False(Hero.invincible);

            // Up to entry 0 resumes: the zone is enabled again, its track plays and the pause
            // music stops.
            Play.Tap(Keys.Up, Keys.Enter);
            Assert.Same(zone1, Play.Active);
            Assert.True(zone1.Enabled);
            Assert.Equal(SoundState.Playing, ZoneTrack(zone1).State);
            Assert.Equal(SoundState.Stopped, PauseMusic().State);
            Play.Frames(1);
            Assert.NotEqual(stopped, Hero.position);

            // The pause highlight was on entry 0 after the Up, so two Downs reach entry 2, which
            // ends the game: the pause screen hides, the start screen returns and zone 1 is
            // replaced.
            Play.Tap(Keys.Escape);
            Play.Tap(Keys.Down, Keys.Down, Keys.Enter);
            Assert.Same(Play.Screen("startScreen"), Play.Active);
            Assert.False(pause.Visible);
            Assert.NotSame(zone1, Play.Screen("zone1"));

            // END GAME from zone 2 starts the next run on a fresh zone 1 too.
            zone1 = Play.EnterZone1();
            Play.ClearZoneAndWarp(Play.Screen("zone2"));
            Play.Tap(Keys.Escape);
            Play.Tap(Keys.Down, Keys.Down, Keys.Enter);
            // Enter on the start screen's first entry plays again; the active zone must be a new
            // zone 1 with 15 enemies, not the one this run began with.
            Play.Tap(Keys.Enter);
            Assert.NotSame(zone1, Play.Active);
            Assert.Equal(15, Play.Field<List<Enemy>>(Play.Active, "m_lstEnemies").Count);
        }
    }
}
