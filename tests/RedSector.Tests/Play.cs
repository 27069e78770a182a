using System;
using System.Collections.Generic;
using System.Reflection;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

// The game's state lives partly in statics (Hero, ActionScreen), so the tests take turns.
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace RedSector.Tests
{
    /// <summary>
    /// Runs the one real RedSectorGame of the test run (OpenAL allows one per process) frame by
    /// frame, with the keyboard read from a list that the tests fill.
    /// </summary>
    static class Play
    {
        static readonly List<Keys> keys = new List<Keys>();
        static RedSectorGame game;

        public static RedSectorGame Game
        {
            get
            {
                if (game == null)
                {
                    game = new RedSectorGame();
                    // The platform hands Keyboard its own list as the game is made; this replaces it.
                    typeof(Keyboard).GetMethod("SetKeys", BindingFlags.NonPublic | BindingFlags.Static)
                        .Invoke(null, new object[] { keys });
                    game.IsFixedTimeStep = false;
                    game.InactiveSleepTime = TimeSpan.Zero;
                    game.RunOneFrame();
                }
                return game;
            }
        }

        public static GameScreen Active
        {
            get { return Field<GameScreen>(Game, "activeScreen"); }
        }

        public static GameScreen Screen(string name)
        {
            return Field<GameScreen>(Game, name);
        }

        public static void Frames(int count)
        {
            for (int i = 0; i < count; i++)
            {
                Game.RunOneFrame();
            }
        }

        /// <summary>
        /// Presses and releases each key in turn, a frame down and a frame up.
        /// </summary>
        public static void Tap(params Keys[] sequence)
        {
            foreach (Keys key in sequence)
            {
                keys.Add(key);
                Frames(1);
                keys.Remove(key);
                Frames(1);
            }
        }

        public static void Hold(Keys key, int frames)
        {
            keys.Add(key);
            Frames(frames);
            keys.Remove(key);
        }

        /// <summary>
        /// Runs frames until the given screen is the active one, or the frames run out.
        /// </summary>
        public static void FramesUntil(GameScreen screen, int most)
        {
            for (int i = 0; i < most && Active != screen; i++)
            {
                Frames(1);
            }
        }

        /// <summary>
        /// Back to a fresh start screen through the game's own way out of its end screens, which
        /// rebuilds both zones and the hero.
        /// </summary>
        public static void Restart()
        {
            keys.Clear();
            foreach (GameComponent component in Game.Components)
            {
                GameScreen screen = component as GameScreen;
                if (screen != null)
                {
                    screen.Hide();
                }
            }
            ActionScreen.warpIn = false;
            SetField(Game, "curZone", Screen("zone2"));
            SetField(Game, "activeScreen", Screen("gameOver"));
            Tap(Keys.Escape);
            ((StartScreen)Active).SelectedIndex = 0;
            ((PauseScreen)Screen("pauseScreen")).SelectedIndex = 0;
        }

        /// <summary>
        /// Enters zone 1 from the start screen, as PLAY GAME and Enter do.
        /// </summary>
        public static ActionScreen EnterZone1()
        {
            Restart();
            Tap(Keys.Enter);
            return (ActionScreen)Active;
        }

        /// <summary>
        /// Destroys every ship of the active zone and waits at mid-zone until the warphole takes
        /// the hero.
        /// </summary>
        public static void ClearZoneAndWarp(GameScreen next)
        {
            foreach (Enemy enemy in Hero.enemies)
            {
                enemy.alive = false;
            }
            FramesUntil(next, 300);
        }

        /// <summary>
        /// Draws the game with its own Draw into a window-sized target, and reads it back.
        /// </summary>
        public static Color[] Render()
        {
            GraphicsDevice device = Game.GraphicsDevice;
            using (RenderTarget2D target = new RenderTarget2D(device, 1024, 768))
            {
                device.SetRenderTarget(target);
                typeof(Game).GetMethod("Draw", BindingFlags.NonPublic | BindingFlags.Instance)
                    .Invoke(Game, new object[] { new GameTime() });
                device.SetRenderTarget(null);
                Color[] pixels = new Color[1024 * 768];
                target.GetData(pixels);
                return pixels;
            }
        }

        public static T Field<T>(object owner, string name)
        {
            return (T)FieldOf(owner, name).GetValue(owner);
        }

        public static void SetField(object owner, string name, object value)
        {
            FieldOf(owner, name).SetValue(owner, value);
        }

        static FieldInfo FieldOf(object owner, string name)
        {
            for (Type type = owner.GetType(); type != null; type = type.BaseType)
            {
                FieldInfo field = type.GetField(name, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance);
                if (field != null)
                {
                    return field;
                }
            }
            throw new MissingFieldException(owner.GetType().Name, name);
        }
    }
}
