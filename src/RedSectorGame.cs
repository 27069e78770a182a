/*
 * Runs the game's screen state machine: LoadScreenContent builds every screen, sound entry and
 * enemy list once, and Update then moves activeScreen between the start menu, the two action
 * zones, the pause menu and the four picture screens. Each Update reads the keyboard, runs the
 * branch for whichever screen is active, lets the components update, then saves the keyboard state
 * so KeyPressed can detect release edges on the next frame. Zone state passes between this class
 * and the screens through static flags on Hero and ActionScreen. Returning to the menu rebuilds
 * the zone screens from freshly built enemy lists so a new run starts over.
 */
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using RedSector.Managers;

namespace RedSector
{
    /// <summary>
    /// This is the main type for your game
    /// </summary>
    public class RedSectorGame : Microsoft.Xna.Framework.Game
    {
        /// <summary>
        /// Owns the back buffer settings; it must be created in the constructor, before the device
        /// exists.
        /// </summary>
        GraphicsDeviceManager graphics;
        SoundManager m_SoundManager;
        SpriteBatch spriteBatch;
        /// <summary>
        /// Current and previous frame snapshots; KeyPressed compares them, so oldKeyboardState must
        /// be updated once per Update, at its end.
        /// </summary>
        KeyboardState keyboardState, oldKeyboardState;
        /// <summary>
        /// The screen that receives input handling in Update; the if/else chain compares it by
        /// reference against each screen field.
        /// </summary>
        GameScreen activeScreen;
        StartScreen startScreen;
        /// <summary>
        /// The zone being played, either zone1 or zone2, kept apart from activeScreen so the pause
        /// menu knows which zone to resume.
        /// </summary>
        GameScreen curZone;
        ActionScreen zone1, zone2;
        PauseScreen pauseScreen;
        CreditsScreen howtoplay, credits, gameOver, gameWon;
        /// <summary>
        /// Textures shared by the zone screens and read by index when sizing enemies, so the load
        /// order in LoadScreenContent fixes what each index means.
        /// </summary>
        List<Texture2D> zone1Content = new List<Texture2D>();
        List<Texture2D> zone2Content = new List<Texture2D>();
        List<Enemy> zone1Enemies = new List<Enemy>();
        List<Enemy> zone2Enemies = new List<Enemy>();
        SpriteFont font;
        SoundEffect m_musWinMusic;
        SoundEffect m_sfxWinDialog;
        SoundEffectInstance m_musWinMusicInstance;
        SoundEffectInstance m_sfxWinDialogInstance;

        /// <summary>
        /// Asks for a fullscreen 1024 by 768 back buffer and creates the sound manager that every
        /// screen later receives.
        /// </summary>
        public RedSectorGame()
        {
            graphics = new GraphicsDeviceManager(this);
            graphics.PreferredBackBufferWidth = 1024;
            graphics.PreferredBackBufferHeight = 768;
            graphics.IsFullScreen = true;
            Content.RootDirectory = "Content";

            m_SoundManager = new SoundManager();
        }

        /// <summary>
        /// Allows the game to perform any initialization it needs to before starting to run.
        /// This is where it can query for any required services and load any non-graphic
        /// related content.  Calling base.Initialize will enumerate through any components
        /// and initialize them as well.
        /// </summary>
        protected override void Initialize()
        {
            base.Initialize();
        }

        /// <summary>
        /// LoadContent will be called once per game and is the place to load
        /// all of your content.
        /// </summary>
        protected override void LoadContent()
        {
            // Create a new SpriteBatch, which can be used to draw textures.
            spriteBatch = new SpriteBatch(GraphicsDevice);

            // Runs after the SpriteBatch exists, because every screen built there is handed this
            // batch.
            LoadScreenContent();
        }

        /// <summary>
        /// UnloadContent will be called once per game and is the place to unload
        /// all content.
        /// </summary>
        protected override void UnloadContent()
        {
        }

        /// <summary>
        /// Compares the current keyState to the old keyState to determine
        /// if a button was just pressed all the way down and  then let go
        /// </summary>
        /// <param name="theKey">Key to look for on the keyboard</param>
        /// <returns>true if this key as pressed and released since the last update</returns>
        bool KeyPressed(Keys theKey)
        {
            // True only on the frame a key goes from down to up, so holding Enter triggers one
            // action, on release.
            return keyboardState.IsKeyUp(theKey) && oldKeyboardState.IsKeyDown(theKey);
        }

        /// <summary>
        /// Allows the game to run logic such as updating the world,
        /// checking for collisions, gathering input, and playing audio.
        /// </summary>
        /// <param name="gameTime">Provides a snapshot of timing values.</param>
        protected override void Update(GameTime gameTime)
        {
            // Read before any branch so every KeyPressed call in this frame sees the same
            // snapshot.
            keyboardState = Keyboard.GetState();

            // Allows the game to exit
            if (GamePad.GetState(PlayerIndex.One).Buttons.Back == ButtonState.Pressed)
                this.Exit();
            // Exactly one branch runs per frame, chosen by which screen is active, so a screen
            // change takes effect on the next Update.
            if(activeScreen == startScreen)
            {
                if (KeyPressed(Keys.Enter) == true)
                {
                    // SelectedIndex values 0 to 3 follow the start menu order; any other value
                    // does nothing.
                    if (startScreen.SelectedIndex == 0) // Play
                    {
                        startScreen.StopBackgroundMusic();
                        activeScreen.Hide();
                        // curZone is set before activeScreen so the zone branch below matches on
                        // later frames.
                        curZone = zone1;
                        activeScreen = curZone;
                        zone1.StartBackgroundMusicTracks();
                        zone1.PlayActionSFX(MusicLocationEnum.Zone1);
                        activeScreen.Show();
                    }
                    else if (startScreen.SelectedIndex == 1) // How to play
                    {
                        activeScreen.Hide();
                        activeScreen = howtoplay;
                        activeScreen.Show();
                    }
                    else if (startScreen.SelectedIndex == 2) // Credits
                    {
                        activeScreen.Hide();
                        activeScreen = credits;
                        activeScreen.Show();
                    }
                    else if (startScreen.SelectedIndex == 3) // Exit
                    {
                        this.Exit();
                    }
                }
            }
            else if(activeScreen == curZone)
            {
                // A hero death has priority over a zone switch and the pause keys in the same
                // frame.
                if(Hero.heroDied)
                {
                    activeScreen.Hide();
                    activeScreen = gameOver;
                    activeScreen.Show();
                    // The Pause music entry also plays behind the game over picture; the
                    // picture-screen branch stops it when the player leaves.
                    pauseScreen.ChangeTrackPlayState(MusicActionStateEnum.Start);
                }
                else if(ActionScreen.makeSwitch)
                {
                    // Both static flags are cleared first so this switch happens once and the next
                    // zone does not start already complete.
                    ActionScreen.makeSwitch = false;
                    ActionScreen.objectiveComplete = false;
                    activeScreen.Hide();
                    // From zone1 the game moves to zone2 with warpIn set; from zone2 the game is
                    // won, the zone music stops and the looped win music plays with the
                    // congratulation line.
                    if (activeScreen == zone1)
                    {
                        ActionScreen.warpIn = true;
                        curZone = zone2;
                        activeScreen = curZone;
                        zone2.PlayActionSFX(MusicLocationEnum.Zone2);
                    }
                    else
                    {
                        activeScreen.Hide();
                        activeScreen = gameWon;
                        activeScreen.Show();
                        zone2.StopBackgroundMusicTracks();
                        m_musWinMusicInstance.Play();
                        m_sfxWinDialogInstance.Play();
                    }
                    // Shows whichever screen was picked above, either zone2 or the win screen.
                    activeScreen.Show();
                }
                else if (KeyPressed(Keys.Escape) == true || KeyPressed(Keys.Pause) == true)
                {
                    // The zone is only disabled, not hidden, so it stops updating while the pause
                    // screen is shown over it; its music and current effect are paused rather than
                    // stopped so Resume can continue them.
                    zone1.StartBackgroundMusicTracks();
                    zone1.PauseBackgroundMusicTrack();
                    zone1.PauseCurrentSFX();
                    pauseScreen.ChangeTrackPlayState(MusicActionStateEnum.Start);
                    // Disabling is undone by Show on resume; activeScreen then points at the pause
                    // screen while curZone keeps the zone.
                    activeScreen.Enabled = false;
                    activeScreen = pauseScreen;
                    activeScreen.Show();
                }
            }
            else if(activeScreen == pauseScreen)
            {
                if (KeyPressed(Keys.Enter) == true)
                {
                    // Resume stops the pause music, resumes the zone sounds and shows curZone
                    // again, which re-enables it.
                    if (pauseScreen.SelectedIndex == 0) // Resume
                    {
                        pauseScreen.ChangeTrackPlayState(MusicActionStateEnum.Stop);
                        zone1.StartBackgroundMusicTracks();
                        zone1.ResumeBackgroundMusicTrack();
                        zone1.ResumeCurrentSFX();
                        activeScreen.Hide();
                        activeScreen = curZone;
                        activeScreen.Show();
                    }
                    else if (pauseScreen.SelectedIndex == 1) // God Mode
                    {
                        // Flips the static invincibility flag and stays on the pause menu, so
                        // pressing Enter again switches it back.
                        if (Hero.invincible == true)
                        {
                            Hero.invincible = false;
                        }
                        else
                        {
                            Hero.invincible = true;
                        }
                    }
                    else if (pauseScreen.SelectedIndex == 2) // Back To Menu
                    {
                        zone1.StopBackgroundMusicTracks();
                        zone1.StopCurrentSFX();

                        pauseScreen.ChangeTrackPlayState(MusicActionStateEnum.Stop);
                        // zone1 is always rebuilt, as on the end-screen path, and zone2 too when
                        // play reached it, so the next run starts on a fresh zone1.
                        curZone.Hide();
                        // Resets the cursor so the pause menu opens on Resume next time.
                        pauseScreen.SelectedIndex = 0;
                        {
                            // The old screen is taken out of Components before the shared enemy
                            // list is cleared and refilled, so only the new screen is updated and
                            // drawn.
                            Components.Remove(zone1);
                            BuildZone1Enemies();
                            zone1 = new ActionScreen(this, spriteBatch, font, zone1Content, zone1Enemies, m_SoundManager);
                            Components.Add(zone1);
                            zone1.Hide();
                        }
                        // curZone keeps its old reference here; the Play branch assigns zone1 to
                        // it before a zone is used again.
                        if (curZone == zone2)
                        {
                            Components.Remove(zone2);
                            BuildZone2Enemies();
                            zone2 = new ActionScreen(this, spriteBatch, font, zone2Content, zone2Enemies, m_SoundManager);
                            Components.Add(zone2);
                            zone2.Hide();
                        }
                        // Reset to 1 on each return to the menu, as in the picture-screen branch.
                        pauseScreen.DrawOrder = 1;
                        activeScreen.Hide();
                        activeScreen = startScreen;
                        activeScreen.Show();
                    }
                }
            }
            else if(activeScreen == howtoplay || activeScreen == credits || activeScreen == gameOver || activeScreen == gameWon)
            {
                // Runs every frame while a picture screen is up, so zone music left over from play
                // stays silent.
                zone1.StopBackgroundMusicTracks();
                zone1.StopCurrentSFX();

                if (KeyPressed(Keys.Escape) == true || KeyPressed(Keys.Enter) == true || KeyPressed(Keys.Space) == true)
                {
                    // Each win sound is stopped only while playing, which covers leaving how to
                    // play or credits when no win sound was started.
                    if (m_musWinMusicInstance.State == SoundState.Playing)
                    {
                        m_musWinMusicInstance.Stop();
                    }
                    if (m_sfxWinDialogInstance.State == SoundState.Playing)
                    {
                        m_sfxWinDialogInstance.Stop();
                    }

                    pauseScreen.ChangeTrackPlayState(MusicActionStateEnum.Stop);

                    Hero hero = new Hero(this);

                    // Same rebuild as the pause menu's Back To Menu path, so a new game after game
                    // over or a win starts with full enemy lists.
                    Components.Remove(zone1);
                    BuildZone1Enemies();
                    zone1 = new ActionScreen(this, spriteBatch, font, zone1Content, zone1Enemies, m_SoundManager);
                    Components.Add(zone1);
                    zone1.Hide();

                    // Only when play reached zone2 is that zone rebuilt and curZone pointed back
                    // at zone1.
                    if (curZone == zone2)
                    {
                        curZone = zone1;
                        Components.Remove(zone2);
                        BuildZone2Enemies();
                        zone2 = new ActionScreen(this, spriteBatch, font, zone2Content, zone2Enemies, m_SoundManager);
                        Components.Add(zone2);
                        zone2.Hide();
                    }
                    pauseScreen.DrawOrder = 1;
                    activeScreen.Hide();
                    activeScreen = startScreen;
                    activeScreen.Show();
                }
            }

            // Screen components update after the state changes above, so a screen shown this frame
            // already gets its first Update.
            base.Update(gameTime);

            // Saved last so next frame's KeyPressed compares against this frame's keys.
            oldKeyboardState = keyboardState;
        }

        /// <summary>
        /// This is called when the game should draw itself.
        /// </summary>
        /// <param name="gameTime">Provides a snapshot of timing values.</param>
        protected override void Draw(GameTime gameTime)
        {
            // Cleared every frame before the components draw over it; any area a screen leaves
            // uncovered shows this colour.
            GraphicsDevice.Clear(Color.CornflowerBlue);
            // A single sprite batch wraps base.Draw, so every drawable component draws inside this
            // one Begin/End pair. XNA 3.1's AlphaBlend blended colours that are not premultiplied.
            spriteBatch.Begin(SpriteSortMode.Deferred, BlendState.NonPremultiplied);
            base.Draw(gameTime);
            spriteBatch.End();
        }

        void LoadScreenContent()
        {
            // The title music effect and its instance are registered under MenuScreen and also
            // handed to the start screen at the end of this setup.
            SoundEffect effect = Content.Load<SoundEffect>("Music\\RedSectorTitleMusic");
            SoundEffectInstance effectInstance = effect.CreateInstance();
            SoundObject menuMusicObject = new SoundObject(effect, effectInstance, SoundEffectTypeEnum.Music);
            List<SoundObject> listOfSounds = new List<SoundObject>();
            listOfSounds.Add(menuMusicObject);
            m_SoundManager.AddMusicLocationEntry(MusicLocationEnum.MenuScreen, listOfSounds);

            // The menu change sound is registered with a null instance, unlike the music entries
            // that each get their own instance.
            SoundEffect mainScreenSFXEffect = Content.Load<SoundEffect>("SFX\\menuitemchange");
            menuMusicObject = new SoundObject(mainScreenSFXEffect, null, SoundEffectTypeEnum.Effect);
            listOfSounds.Clear();
            listOfSounds.Add(menuMusicObject);
            m_SoundManager.AddSFXLocationEntry(MusicLocationEnum.MenuScreen, listOfSounds);

            // The font is loaded before any screen because the start, zone and pause screens take
            // it in their constructors.
            font = Content.Load<SpriteFont>("menufont");
            startScreen = new StartScreen(this, spriteBatch, font, Content.Load<Texture2D>("startbackground"), m_SoundManager);
            Components.Add(startScreen);
            startScreen.Hide();

            // The start screen gets the same instance that was registered with the sound manager.
            startScreen.SetBackgroundMusic(effect, effectInstance);

            // Gameplay Screens
            zone1Content.Add(Content.Load<Texture2D>("Levels\\Z1BkgroundHIREZ"));
            zone1Content.Add(Content.Load<Texture2D>("Sprites\\warphole"));
            zone1Content.Add(Content.Load<Texture2D>("Sprites\\Laser2"));
            zone1Content.Add(Content.Load<Texture2D>("Sprites\\HEROSHIPSCALE"));
            zone1Content.Add(Content.Load<Texture2D>("Sprites\\HEROSHIPSCALE_D-1"));
            zone1Content.Add(Content.Load<Texture2D>("Sprites\\HEROSHIPSCALE_D-2"));
            zone1Content.Add(Content.Load<Texture2D>("Sprites\\DRONESCALE"));
            zone1Content.Add(Content.Load<Texture2D>("Sprites\\DRONESCALE_D-1"));
            zone1Content.Add(Content.Load<Texture2D>("Sprites\\DRONESCALE_D-2"));
            zone1Content.Add(Content.Load<Texture2D>("Sprites\\Dropship"));
            zone1Content.Add(Content.Load<Texture2D>("Sprites\\Dropship_D-1"));
            zone1Content.Add(Content.Load<Texture2D>("Sprites\\Dropship_D-2"));
            zone1Content.Add(Content.Load<Texture2D>("Sprites\\babyenemyship"));
            zone1Content.Add(Content.Load<Texture2D>("Sprites\\babyenemyship_D-1"));
            zone1Content.Add(Content.Load<Texture2D>("Sprites\\ENEMY1SCALE"));
            zone1Content.Add(Content.Load<Texture2D>("Sprites\\ENEMY1SCALE_D-1"));
            zone1Content.Add(Content.Load<Texture2D>("Sprites\\ENEMY1SCALE_D-2"));
            zone1Content.Add(Content.Load<Texture2D>("Sprites\\Bossfix"));
            zone1Content.Add(Content.Load<Texture2D>("Sprites\\Bossfix_D-1"));
            zone1Content.Add(Content.Load<Texture2D>("Sprites\\Bossfix_D-2"));
            zone1Content.Add(Content.Load<Texture2D>("Sprites\\explosion"));
            zone1Content.Add(Content.Load<Texture2D>("Sprites\\smoke"));

            // A copy of the list holds the same texture objects, so zone2 shares every sprite and
            // only index 0, the background, is replaced; this is why BuildZone2Enemies can size
            // enemies from zone1Content.
            zone2Content = new List<Texture2D>(zone1Content);
            zone2Content[0] = Content.Load<Texture2D>("Levels\\Z2BkgroundHIREZ");

            // Three music tracks go into one Zone1 list, each with its own instance so they can be
            // controlled apart.
            SoundEffect z1MusicEffect = Content.Load<SoundEffect>("Music\\Menace");
            SoundEffectInstance z1MusicInstance = z1MusicEffect.CreateInstance();
            SoundObject z1SoundObject = new SoundObject(z1MusicEffect, z1MusicInstance, SoundEffectTypeEnum.Music);
            List<SoundObject> z1MusicList = new List<SoundObject>();
            z1MusicList.Add(z1SoundObject);
            z1MusicEffect = Content.Load<SoundEffect>("Music\\Dark Melee");
            z1MusicInstance = z1MusicEffect.CreateInstance();
            z1SoundObject = new SoundObject(z1MusicEffect, z1MusicInstance, SoundEffectTypeEnum.Music);
            z1MusicList.Add(z1SoundObject);
            z1MusicEffect = Content.Load<SoundEffect>("Music\\Call To Arms");
            z1MusicInstance = z1MusicEffect.CreateInstance();
            z1SoundObject = new SoundObject(z1MusicEffect, z1MusicInstance, SoundEffectTypeEnum.Music);
            z1MusicList.Add(z1SoundObject);
            m_SoundManager.AddMusicLocationEntry(MusicLocationEnum.Zone1, z1MusicList);

            // SFX Init
            List<SoundObject> sfxCollection = new List<SoundObject>();
            // The Zone1 list holds the zone1 instructions and the explosion effect; the same list
            // object then gets the zone2 instructions and is registered again under Zone2.
            SoundEffect sfxEffect = Content.Load<SoundEffect>("SFX\\zone1instructions");
            SoundEffectInstance sfxEffectInstance = sfxEffect.CreateInstance();
            SoundObject instructionsAudio = new SoundObject(sfxEffect, sfxEffectInstance, SoundEffectTypeEnum.Effect);
            sfxCollection.Add(instructionsAudio);

            sfxEffect = Content.Load<SoundEffect>("SFX\\explosion");
            sfxEffectInstance = sfxEffect.CreateInstance();
            SoundObject deadEnemyAudio = new SoundObject(sfxEffect, sfxEffectInstance, SoundEffectTypeEnum.Effect);
            sfxCollection.Add(deadEnemyAudio);

            m_SoundManager.AddSFXLocationEntry(MusicLocationEnum.Zone1, sfxCollection);

            sfxEffect = Content.Load<SoundEffect>("SFX\\zone2instructions");
            sfxEffectInstance = sfxEffect.CreateInstance();
            SoundObject secondInstructionAudio = new SoundObject(sfxEffect, sfxEffectInstance, SoundEffectTypeEnum.Effect);
            sfxCollection.Add(secondInstructionAudio);
            m_SoundManager.AddSFXLocationEntry(MusicLocationEnum.Zone2, sfxCollection);

            SoundEffect pauseMusicEffect = Content.Load<SoundEffect>("Music\\Pulse");
            SoundEffectInstance pauseMusicInstance = pauseMusicEffect.CreateInstance();
            // Looped so the pause music keeps playing for as long as the pause or game over screen
            // is shown.
            pauseMusicInstance.IsLooped = true;
            SoundObject pauseMusicObject = new SoundObject(pauseMusicEffect, pauseMusicInstance, SoundEffectTypeEnum.Music);
            List<SoundObject> pauseMusicList = new List<SoundObject>();
            pauseMusicList.Add(pauseMusicObject);
            m_SoundManager.AddMusicLocationEntry(MusicLocationEnum.Pause, pauseMusicList);

            m_musWinMusic = Content.Load<SoundEffect>("Music\\Serenity From Chaos");
            m_musWinMusicInstance = m_musWinMusic.CreateInstance();
            // The win music loops until a key leaves the win screen; the congratulation line is
            // not looped and plays once.
            m_musWinMusicInstance.IsLooped = true;

            m_sfxWinDialog = Content.Load<SoundEffect>("SFX\\win_congratulations");
            m_sfxWinDialogInstance = m_sfxWinDialog.CreateInstance();

            // Enemy lists are built only after zone1Content is filled, because sizing reads
            // textures by index.
            BuildZone1Enemies();
            zone1 = new ActionScreen(this, spriteBatch, font, zone1Content, zone1Enemies, m_SoundManager);
            Components.Add(zone1);
            zone1.Hide();

            BuildZone2Enemies();
            zone2 = new ActionScreen(this, spriteBatch, font, zone2Content, zone2Enemies, m_SoundManager);
            Components.Add(zone2);
            zone2.Hide();

            // Each remaining screen is added to Components and hidden at once; only the start
            // screen is shown at the end.
            pauseScreen = new PauseScreen(this, spriteBatch, font, Content.Load<Texture2D>("Sprites\\Laser2"), m_SoundManager);
            Components.Add(pauseScreen);
            pauseScreen.Hide();

            howtoplay = new CreditsScreen(this, spriteBatch, Content.Load<Texture2D>("howtoplay"));
            Components.Add(howtoplay);
            howtoplay.Hide();

            credits = new CreditsScreen(this, spriteBatch, Content.Load<Texture2D>("credits"));
            Components.Add(credits);
            credits.Hide();

            gameOver = new CreditsScreen(this, spriteBatch, Content.Load<Texture2D>("GameoverScreen"));
            Components.Add(gameOver);
            gameOver.Hide();

            gameWon = new CreditsScreen(this, spriteBatch, Content.Load<Texture2D>("WinScreen"));
            Components.Add(gameWon);
            gameWon.Hide();

            // The start screen is set active last, once every other screen it can lead to exists.
            activeScreen = startScreen;
            activeScreen.Show();
        }

        /// <summary>
        /// Creates all of the enemies for the first zone and adds them
        /// to the active enemy list for the zone
        /// </summary>
        private void BuildZone1Enemies()
        {
            // The list is cleared, not replaced, so the same list object is reused on every
            // rebuild.
            zone1Enemies.Clear();

            // Drones and generators are gathered apart so each group can be set up on its own and
            // then added, drones first.
            List<Enemy> drones = new List<Enemy>();
            List<Enemy> generators = new List<Enemy>();

            //DRONES
            Enemy drone = new Enemy(EnemyTypeEnum.Drone);
            drone.position = new Vector2(30, 30);
            drones.Add(drone);

            drone = new Enemy(EnemyTypeEnum.Drone);
            drone.position = new Vector2(4066, 30);
            drones.Add(drone);

            drone = new Enemy(EnemyTypeEnum.Drone);
            drone.position = new Vector2(4066, 3042);
            drones.Add(drone);

            drone = new Enemy(EnemyTypeEnum.Drone);
            drone.position = new Vector2(30, 3042);
            drones.Add(drone);

            drone = new Enemy(EnemyTypeEnum.Drone);
            drone.position = new Vector2(1024, 768);
            drones.Add(drone);

            drone = new Enemy(EnemyTypeEnum.Drone);
            drone.position = new Vector2(3072, 768);
            drones.Add(drone);

            drone = new Enemy(EnemyTypeEnum.Drone);
            drone.position = new Vector2(3072, 2304);
            drones.Add(drone);

            drone = new Enemy(EnemyTypeEnum.Drone);
            drone.position = new Vector2(1024, 2304);
            drones.Add(drone);

            drone = new Enemy(EnemyTypeEnum.Drone);
            drone.position = new Vector2(1447, 935);
            drones.Add(drone);

            drone = new Enemy(EnemyTypeEnum.Drone);
            drone.position = new Vector2(1365, 1024);
            drones.Add(drone);

            drone = new Enemy(EnemyTypeEnum.Drone);
            drone.position = new Vector2(1365, 2560);
            drones.Add(drone);

            drone = new Enemy(EnemyTypeEnum.Drone);
            drone.position = new Vector2(2730, 1536);
            drones.Add(drone);

            //GENERATORS
            Enemy generator = new Enemy(EnemyTypeEnum.Generator);
            generator.position = new Vector2(1365, 1024);
            generators.Add(generator);

            generator = new Enemy(EnemyTypeEnum.Generator);
            generator.position = new Vector2(2730, 1024);
            generators.Add(generator);

            generator = new Enemy(EnemyTypeEnum.Generator);
            generator.position = new Vector2(2048, 2048);
            generators.Add(generator);

            // Index 6 is the DRONESCALE texture in the load order, drawn at half scale.
            foreach (Enemy temp in drones)
            {
                temp.spriteWidth = zone1Content[6].Width;
                temp.spriteHeight = zone1Content[6].Height;
                temp.spriteScale = 0.5f;
            }
            // The twelve drones form three rings of four; each drone patrols toward the next
            // drone's start and the fourth back to the first. For i = 4: drone 4 heads to (3072,
            // 768), drone 5 to (3072, 2304), drone 6 to (1024, 2304) and drone 7 back to (1024,
            // 768). A drone count other than twelve would leave drones without a target or index
            // past the list.
            for (int i = 0; i < 12; i += 4)
            {
                for (int j = 0; j < 4; j++)
                {
                    if (j < 3)
                        drones[i + j].Patrol(drones[i + j + 1].position);
                    else
                        drones[i + j].Patrol(drones[i].position);
                }
            }
            // Generators are set to evade and use index 9, the Dropship texture, at full scale.
            foreach (Enemy temp in generators)
            {
                temp.Evade();
                temp.spriteWidth = zone1Content[9].Width;
                temp.spriteHeight = zone1Content[9].Height;
                temp.spriteScale = 1f;
            }
            zone1Enemies.AddRange(drones);
            zone1Enemies.AddRange(generators);
        }

        /// <summary>
        /// Creates all of the enemy objects in the dragonfly zone and adds them
        /// to the active enemy list for the zone
        /// </summary>
        private void BuildZone2Enemies()
        {
            // Cleared and refilled like the zone1 list, so repeated rebuilds never stack enemies.
            zone2Enemies.Clear();

            List<Enemy> dragonflies = new List<Enemy>();
            List<Enemy> generators = new List<Enemy>();
            Enemy boss = new Enemy(EnemyTypeEnum.Boss);

            //setup dragonflies
            Enemy dragonfly = new Enemy(EnemyTypeEnum.Dragonfly);
            dragonfly.position = new Vector2(2398, 70);
            dragonflies.Add(dragonfly);

            dragonfly = new Enemy(EnemyTypeEnum.Dragonfly);
            dragonfly.position = new Vector2(1698, 70);
            dragonflies.Add(dragonfly);

            dragonfly = new Enemy(EnemyTypeEnum.Dragonfly);
            dragonfly.position = new Vector2(2398, 850);
            dragonflies.Add(dragonfly);

            dragonfly = new Enemy(EnemyTypeEnum.Dragonfly);
            dragonfly.position = new Vector2(1698, 850);
            dragonflies.Add(dragonfly);

            dragonfly = new Enemy(EnemyTypeEnum.Dragonfly);
            dragonfly.position = new Vector2(2048, 750);
            dragonflies.Add(dragonfly);

            Enemy generator = new Enemy(EnemyTypeEnum.Generator);
            generator.position = new Vector2(1024, 2048);
            generators.Add(generator);

            generator = new Enemy(EnemyTypeEnum.Generator);
            generator.position = new Vector2(2048, 2048);
            generators.Add(generator);

            boss.position = new Vector2(2048, 70);

            // Dragonflies use index 14, the ENEMY1SCALE texture, at half scale, and are each given
            // their own start position as the point to move around.
            foreach (Enemy temp in dragonflies)
            {
                temp.spriteWidth = zone1Content[14].Width;
                temp.spriteHeight = zone1Content[14].Height;
                temp.spriteScale = 0.5f;
                temp.MoveWithCaution(temp.position);
            }
            foreach (Enemy temp in generators)
            {
                temp.Evade();
                temp.spriteWidth = zone1Content[9].Width;
                temp.spriteHeight = zone1Content[9].Height;
                temp.spriteScale = 1f;
            }
            // The boss uses index 17, the Bossfix texture, at 0.375 scale; it was placed at (2048,
            // 70) above.
            boss.spriteWidth = zone1Content[17].Width;
            boss.spriteHeight = zone1Content[17].Height;
            boss.spriteScale = 0.375f;

            // Added in order dragonflies, generators, then the boss, so the boss is always the
            // last entry.
            zone2Enemies.AddRange(dragonflies);
            zone2Enemies.AddRange(generators);
            zone2Enemies.Add(boss);
        }
    }
}
