using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
using RedSector.Particles;
using RedSector.Managers;

namespace RedSector
{
    class ActionScreen : GameScreen
    {
        Rectangle m_selRect = new Rectangle(0, 1000, 1024, 768);                // Selection rectangle

        Hero m_HeroShip;											            // Player object

        List<Enemy> m_lstEnemies = new List<Enemy>();                           // List of enemy objects

        List<Nature> m_lstNature = new List<Nature>();							// List of nature objects

        KeyboardState keyboardState;											// Current keyboard state
        KeyboardState oldKeyboardState;                                         // Last keyboard state


        /// <summary>
        /// Measured in Update calls.
        /// </summary>
        private const int waitTime = 500;										// How long to wait between each generator spawn

        int m_nWorldMinX;														// Left edge of the world
        int m_nWorldMinY;														// Top edge of the world
        int m_nWorldMaxX;														// Right edge of the world
        int m_nWorldMaxY;														// Bottom edge of the world
        int generateTimer;                                                      // Counter in charge of making each generator spawn in order

        public static float prevWarpAngle;                                      // Current angle of warphole
        public static bool warpIn;                                              // True if warping into a warphole
        public static bool objectiveComplete;                                   // True if the objective was completed
        public static bool makeSwitch;                                          // True if switch screen flag was thrown
        static EventHandler enemyExplosionSFX;                                  // The newest screen's handler on the enemies' explosion event

        float m_fWarpholeScale;													// Current scale of the warphole
        float m_fWarpholeRotation;												// Current rotation angle of the warphole
       
        // Things being drawn here
        Vector2 m_vecHeroOrigin;                                                // Hero sprite origin     
        Vector2 m_vecBulletOrigin;                                              // Bullet(laser) sprite origin   
        Vector2 m_vecDroneOrigin;                                               // Drone sprite origin   
        Vector2 m_vecDropshipOrigin;                                            // Dropship origin  
        Vector2 m_vecBabyshipOrigin;                                            // Miniship origin  
        Vector2 m_vecDragonflyOrigin;                                           // Dragonfly origin  
        Vector2 m_vecBossOrigin;                                                // Boss origin  
        Vector2 m_vecWarpholeOrigin;                                            // Warphole origin  

        GraphicsDeviceManager m_Graphics;										// Handles graphics device
        SpriteBatch m_SpriteBatch;												// Spritebatch

        private Vector2 m_vecHeroScreenPos;                                     // Player position (draw relative, within the viewport)

        private Vector2 m_vecWarpholePos;										// Warphole position

        private Vector2 m_vecMessagePos;                                        // Position on screen to display popup messages ("Warphohle detected", etc)

        private Circle m_cirWarpholeBound;										// Object Warpholes cast when they should be on the screen
        Circle m_cirWarp;														// Bounding object for the warphole

        private Texture2D[] m_sptHero;											// Hero's sprite
        private Texture2D[] m_sptDrone;											// Drone sprite
        private Texture2D[] m_sptDropship;										// Dropship sprite
        private Texture2D[] m_sptBabyship;										// Miniship sprite
        private Texture2D[] m_sptDragonfly;										// Dragonfly sprite
        private Texture2D[] m_sptBoss;											// Boss sprite

        Texture2D m_sptWarphole;												// Warphole sprite
        private Texture2D m_sptZoneBackground;									// Action Zone 1 background
        private Texture2D m_sptLaser2;											// Hero's laser
        private Texture2D m_sptExplosion;										// Ship explosion particle sprite
        private Texture2D m_sptSmoke;											// Ship smoke trail particle sprite

        Rectangle m_rectViewPort;												// Rectangle to hold the current viewport bounds

        SpriteFont m_fontHitPoints;												// Font to display hit points
        SpriteFont m_fontScore;                                                 // Font to display scores

        Vector2 m_vecHitPointPos;												// Position in viewport to display hit points
        Vector2 m_vecScorePos;                                                  // Position in viewport to display scores

        SoundManager m_SoundManager;                                                   // The Game's sound manager
        SoundEffect m_CurBackgroundTrack;                                       // The current background track
        SoundEffectInstance m_CurBackgroundTrackInstance;                       // The current background track in terms of a soundeffectinstance
        List<SoundObject> m_lstBackgroundTracks;                                // List of background tracks

        List<SoundEffectInstance> m_lstSFXInstances;                            // List of sound effect instances

        /// <summary>
        /// Must not exceed the number of Zone1 music tracks returned by the sound manager.
        /// </summary>
        int m_nNumberOfTracks = 3;												// Hardcoded max number of tracks in the current action zone
        int m_nCurrentTrack;                                                    // Current track index

        // Constructor
        public ActionScreen(Game game,
                             SpriteBatch spriteBatch,
                             SpriteFont spriteFont,
                             List<Texture2D> content,
                             List<Enemy> enemies,
                             SoundManager _sounds)
            : base(game, spriteBatch)
        {
            // These flags are static and shared across screen instances, so each new level must
            // clear them or a finished objective would carry into it.
            objectiveComplete = false;
            makeSwitch = false;
            generateTimer = waitTime;

            // Initializes all the hero and enemy sprites
            m_sptHero = new Texture2D[3];
            m_sptDrone = new Texture2D[3];
            m_sptDropship = new Texture2D[3];
            m_sptBabyship = new Texture2D[3];
            m_sptDragonfly = new Texture2D[3];
            m_sptBoss = new Texture2D[3];

            // Must run before any code below that reads texture sizes, because every sprite field
            // is filled here.
            LoadContent(content);

            // Rectangle that holds the actionscreen viewport bounds
            m_selRect = new Rectangle(0, 1000, 1024, 768);

            // Position to display the hero sprite
            m_vecHeroScreenPos = new Vector2(m_selRect.Width / 2, m_selRect.Height / 2);

            // Positon on the screen to display popup messages ("Warphohle detected", etc)
            m_vecMessagePos = new Vector2((m_selRect.Width / 3.0f) - 50, (m_selRect.Height * 0.875f) + 50);

            // The rectangle that acts as the viewport
            m_rectViewPort = new Rectangle(0, 0, base.Game.Window.ClientBounds.Width,
                                                           base.Game.Window.ClientBounds.Height);

            // Action zone boundaries
            m_nWorldMinX = 0;
            m_nWorldMinY = 0;
            m_nWorldMaxX = m_sptZoneBackground.Width;
            // Bottom limit is the background height minus one view height; for a 3000-pixel-tall
            // background this gives 2232.
            m_nWorldMaxY = m_sptZoneBackground.Height - m_selRect.Height;

            // Initialize warphole scale and rotation
            m_fWarpholeScale = 0;
            m_fWarpholeRotation = 0;

            // Initialize sprite origins
            m_vecHeroOrigin.X = m_sptHero[0].Width / 2;
            m_vecHeroOrigin.Y = m_sptHero[0].Height / 2;

            m_vecBulletOrigin.X = m_sptLaser2.Width / 2;
            m_vecBulletOrigin.Y = m_sptLaser2.Height / 2;

            m_vecWarpholeOrigin.X = m_sptWarphole.Width / 2;
            m_vecWarpholeOrigin.Y = m_sptWarphole.Height / 2;

            m_vecDroneOrigin.X = m_sptDrone[0].Width / 2;
            m_vecDroneOrigin.Y = m_sptDrone[0].Height / 2;

            m_vecDropshipOrigin.X = m_sptDropship[0].Width / 2;
            m_vecDropshipOrigin.Y = m_sptDropship[0].Height / 2;

            m_vecBabyshipOrigin.X = m_sptBabyship[0].Width / 2;
            m_vecBabyshipOrigin.Y = m_sptBabyship[0].Height / 2;

            m_vecDragonflyOrigin.X = m_sptDragonfly[0].Width / 2;
            m_vecDragonflyOrigin.Y = m_sptDragonfly[0].Height / 2;

            m_vecBossOrigin.X = m_sptBoss[0].Width / 2;
            m_vecBossOrigin.Y = m_sptBoss[0].Height / 2;

            // Info on the hero ship object
            m_HeroShip = new Hero(game);
            Hero.position.X = m_sptZoneBackground.Width / 2f;    // Set x coordinate in the middle of the zone 
            Hero.position.Y = m_sptZoneBackground.Height / 2f;   // Set y coordinate in the middle of the zone
            m_vecWarpholePos = new Vector2(m_sptZoneBackground.Width / 2f, m_sptZoneBackground.Height / 2f);  // Middle of zone
            Hero.spriteWidth = m_sptHero[0].Width;      // Set width of hero's sprite
            Hero.spriteHeight = m_sptHero[0].Height;    // Set height of hero's sprite
            Hero.spriteScale = 0.5f;                    // Set the scale of the hero's sprite
            // Max speed scales with the zone's height, so a taller background gives a faster hero.
            Hero.maxSpeed = m_sptZoneBackground.Height / 400f;   // Set max speed of the hero
            Hero.previousKeyboardState = Keyboard.GetState();   // Initialize the previous keyboard state variable

            // Info on hero's weapon
            Bullet.length = m_sptLaser2.Height / 2f;			// Set the length of a bullet/laser object

            // Set up UI and other elements associated with the hero
            Hero.explosion.origin.X = m_sptExplosion.Width / 2;
            Hero.explosion.origin.Y = m_sptExplosion.Height / 2;
            Hero.smoke.origin.X = m_sptSmoke.Width / 2;
            Hero.smoke.origin.Y = m_sptSmoke.Height / 2;
            Hero.smoke_small.origin.X = m_sptSmoke.Width / 2;
            Hero.smoke_small.origin.Y = m_sptSmoke.Height / 2;

            // Initialize boundaries(radii) of 'Warpohle' and warphole object (logic)
            m_cirWarpholeBound = new Circle(m_vecWarpholePos, 0);
            m_cirWarp = new Circle(m_vecWarpholePos, 0);

            // Initialize list of enemies and give to hero object
            Hero.enemies = m_lstEnemies = enemies;

            /************************
             * SOUND AND MUSIC INIT *
              ************************/
            m_SoundManager = _sounds;
            m_lstBackgroundTracks = m_SoundManager.GetSoundObjectList(MusicLocationEnum.Zone1, SoundEffectTypeEnum.Music);
            // m_nCurrentTrack starts at 0, so play begins with the first Zone1 music track. The
            // list must hold at least m_nNumberOfTracks entries or the track loop in Update will
            // index out of range.
            m_CurBackgroundTrack = m_lstBackgroundTracks[m_nCurrentTrack].Sound;
            m_CurBackgroundTrackInstance = m_lstBackgroundTracks[m_nCurrentTrack].SoundInstance;

            // Initialize background sfx instances
            List<SoundObject> lstSfxSounds = _sounds.GetSoundObjectList(MusicLocationEnum.Zone1, SoundEffectTypeEnum.Effect);
            m_lstSFXInstances = new List<SoundEffectInstance>();
            // SFX list order matters: the Zone1 effects come first, then Zone2. Index 0, 1 and 2
            // are used directly by the explosion handler and PlayActionSFX.
            foreach (SoundObject sound in lstSfxSounds)
            {
                m_lstSFXInstances.Add(sound.SoundInstance);
            }
            lstSfxSounds = _sounds.GetSoundObjectList(MusicLocationEnum.Zone2, SoundEffectTypeEnum.Effect);
            foreach (SoundObject sound in lstSfxSounds)
            {
                m_lstSFXInstances.Add(sound.SoundInstance);
            }

            // Initialize fonts, font sprites, locations, etc
            m_fontHitPoints = spriteFont;
            m_fontScore = spriteFont;
            m_vecHitPointPos = new Vector2(10, 0);
            m_vecScorePos = new Vector2(10, 40);
            
            // Setup player explosion SFX
            m_HeroShip.PlayExplosionSFX += new EventHandler(m_HeroShip_PlayExplosionSFX);
            // Enemy.PlayExplosionSFX is a static event, so the handler of the screen built before
            // this one is removed first; otherwise every screen ever built would stay reachable.
            Enemy.PlayExplosionSFX -= enemyExplosionSFX;
            enemyExplosionSFX = new EventHandler(m_HeroShip_PlayExplosionSFX);
            Enemy.PlayExplosionSFX += enemyExplosionSFX;
        }

        // Play explosion sfx when hero's ship is destroyed
        protected void m_HeroShip_PlayExplosionSFX(object sender, EventArgs e)
        {
            // Index 1 is assumed to be the explosion effect, based on how the effect lists are
            // concatenated in the constructor.
            m_lstSFXInstances[1].Play();
        }

        // Method to update the screen
        public override void Update(GameTime gameTime)
        {
            // Generate new enemies
            generateTimer--;
            if (generateTimer < 0)
            {
                generateTimer = waitTime;
                // New fighters are gathered in a separate list because adding to m_lstEnemies
                // while iterating over it with foreach would throw.
                List<Enemy> newFighters = new List<Enemy>();
                // Loop through all enemies
                foreach (Enemy gen in m_lstEnemies)
                {
                    // Find generators
                    if (gen.m_EnemyType == EnemyTypeEnum.Generator)
                    {
                        Enemy spawn = new Enemy(EnemyTypeEnum.MiniFighter); // Generate minifighter
                        // Vector2 is a struct, so the spawn gets its own copy of the generator's
                        // position.
                        spawn.position = gen.position;                      // Same location as generator
                        spawn.spriteWidth = m_sptBabyship[0].Width;         // Same size as all other minifighters
                        spawn.spriteHeight = m_sptBabyship[0].Height;     
                        spawn.spriteScale = 0.75f;
                        spawn.Attack();
                        newFighters.Add(spawn);                             // Add it to local list
                    }
                }
                foreach (Enemy e in newFighters)                            // Add the minifighters from local list to main list
                {
                    // Spawns are inserted at the front of the list, ahead of existing enemies, in
                    // reverse order of collection.
                    m_lstEnemies.Insert(0, e);
                }
            }

            // Get current keyboard state
            keyboardState = Keyboard.GetState();

            // Update hero object
            Hero.enemies = m_lstEnemies;    // Give the enemy list to the hero (so the bullets can detect intersections with enemy bounding circles)
            m_HeroShip.Update(gameTime);    // Update hero ship (handles input and all other updates for the hero object)

            // Update list of enemies
            m_lstEnemies = Hero.enemies;    // Get updated list of enemies from hero object
            foreach (Enemy e in m_lstEnemies)    // Loop through each enemy
            {
                e.Update(gameTime);             // Update
            }
            // Generators keep adding fighters, so the objective completes only after every
            // generator and every fighter is gone.
            if (m_lstEnemies.Count == 0)        // Check if the objective was complete
            {
                objectiveComplete = true;
            }

            // Boundary clamping runs before the view is computed, so the camera follows the
            // clamped position.
            CheckBoundaryHit();         // Check if hero or any enemies hit the boudaries
            CheckViewportHit();         // Check if hero or any enemies hit the viewport (viewport is the screen)

            // Music Loop
            if (m_CurBackgroundTrackInstance.State == SoundState.Stopped)   // If track is finished
            {
                m_nCurrentTrack++;                                          // Change index to next track
                if (m_nCurrentTrack == m_nNumberOfTracks)                   // Check if max is reached
                {
                    m_nCurrentTrack = 0;                                    // Loop back to beginning
                }
                m_CurBackgroundTrack = m_lstBackgroundTracks[m_nCurrentTrack].Sound;                    // Get track at new index
                m_CurBackgroundTrackInstance = m_lstBackgroundTracks[m_nCurrentTrack].SoundInstance;    // Get new instance
                m_CurBackgroundTrackInstance.Play();
            }


            // Update the warphole fade logic
            if (objectiveComplete)
            {
                // The warphole grows until the hero's bounding circle touches its inner core
                // circle; after that the entry sequence runs.
                if (!Hero.boundingCircle.Intersects(m_cirWarp))
                {
                    // Increase the size of the warphole object if; 
                    //      the player is approaching, and the warphole is not yet at max scale
                    m_fWarpholeScale += .01f;
                    if (m_fWarpholeScale > .5f)
                    {
                        m_fWarpholeScale = .5f;
                    }

                    // Scale the radius of the boundary(logic) circle according to the warphole scale
                    m_cirWarpholeBound.radius = (m_sptWarphole.Height + m_sptWarphole.Width) / 2f;          // Approximating a circular radius (width/height are about the same)
                    m_cirWarpholeBound.radius *= m_fWarpholeScale * .5f;                                    // Half of current scale
                    // The entry trigger is only a sixth of the bound radius, so the hero has to
                    // fly close to the centre.
                    m_cirWarp.radius = m_cirWarpholeBound.radius / 6;                                       // 1/6 the size of the drawn warphole
                }
                else
                {
                    // If the player is entering the warphole
                    Hero.speed = 0;                 // Stop hero from going faster, and keep pointing towards the warphole
                    m_fWarpholeScale += .05f;       // Increase warphole's size at a faster rate
                    // Growing by 0.05 per update from 0.5 to 5 takes about 90 updates before the
                    // level switch flag is raised.
                    if (m_fWarpholeScale > 5)       // Stop increasing the warphole's size when it completly overlaps the screen
                    {
                        makeSwitch = true;          // Throw MakeSwitch flag (this class/program will switch to the black hole level)
                        m_fWarpholeScale = 5;       
                        // Stored in a static field so the next screen can continue the spin
                        // seamlessly through warpIn.
                        prevWarpAngle = m_fWarpholeRotation;    // Store current warphole's rotation to be used when new warphole on the other side says goodbye
                    }
                }

                // Rotate the warphole
                m_fWarpholeRotation -= .1f;
                // Keeps the rotation angle within 0 to 2π as it decreases by 0.1 each update.
                if (m_fWarpholeRotation < 0)
                {
                    m_fWarpholeRotation += MathHelper.TwoPi;
                }
            }
            else if (m_fWarpholeScale > 0)      // Start the warphole fade logic
            {
                // Update rotation
                m_fWarpholeRotation -= .1f;
                if (m_fWarpholeRotation < 0)
                {
                    m_fWarpholeRotation += MathHelper.TwoPi;
                }

                // Decrease scale
                m_fWarpholeScale -= .05f;
                if (m_fWarpholeScale < 0)
                {
                    m_fWarpholeScale = 0;
                }
            }

            // Only used between level switches
            if (warpIn)
            {
                // Starts the new level with a screen-filling warphole at the previous angle, which
                // then shrinks through the branch above. This is handled after the objective
                // logic, so it takes effect on the next update.
                warpIn = false;
                m_fWarpholeScale = 5;
                m_fWarpholeRotation = prevWarpAngle - .1f;
            }

            base.Update(gameTime);

            oldKeyboardState = keyboardState;       // Update previous keyboard state
        }

        public void CheckViewportHit()      // Check for the viewport's edges
        {
            // The view rectangle is centred on the hero's world position; for a hero at (2000,
            // 1500) it starts at (1488, 1116). The border checks below override this near the zone
            // edges.
            m_selRect.X = (int)Hero.position.X - (m_selRect.Width / 2);         // Get position to draw viewport from 
            m_selRect.Y = (int)Hero.position.Y - (m_selRect.Height / 2);        

            m_vecHeroScreenPos.X = m_selRect.Width / 2;         // Get position to draw hero 
            m_vecHeroScreenPos.Y = m_selRect.Height / 2;       

            // Left border
            if (Hero.position.X <= m_selRect.Width / 2)
            {
                m_selRect.X = 0;
                m_vecHeroScreenPos.X = Hero.position.X;
            }
            // Right border
            if (Hero.position.X >= m_sptZoneBackground.Width - m_selRect.Width / 2)
            {
                m_selRect.X = m_sptZoneBackground.Width - m_selRect.Width;
                // Converts world X to screen X when the view is pinned to the right edge: world X
                // minus the view's left edge (zone width minus view width).
                m_vecHeroScreenPos.X = Hero.position.X + m_selRect.Width - m_sptZoneBackground.Width;
            }
            // Top border
            if (Hero.position.Y <= m_selRect.Height / 2)
            {
                m_selRect.Y = 0;
                m_vecHeroScreenPos.Y = Hero.position.Y;
            }
            // Bottom border
            if (Hero.position.Y >= m_sptZoneBackground.Height - m_selRect.Height / 2)
            {
                m_selRect.Y = m_sptZoneBackground.Height - m_selRect.Height;
                m_vecHeroScreenPos.Y = Hero.position.Y + m_selRect.Height - m_sptZoneBackground.Height;
            }

            // Hero receives the final view rectangle after edge clamping, so this must run after
            // the hero has moved this frame.
            Hero.viewport = m_selRect;      // Give the hero the current viewport (it's also the camera's placement object)

        }

        // Check if object hit/passed the boundaries and stop them from going off screen
        public void CheckBoundaryHit()
        {
            // Check edges for hero
            if (Hero.position.X <= 0)
            {
                Hero.position.X = 0;
                if (Hero.velocity.X <= 0)
                {
                    Hero.velocity.X = 0;
                }
            }
            if (Hero.position.X >= m_sptZoneBackground.Width)
            {
                Hero.position.X = m_sptZoneBackground.Width;
                if (Hero.velocity.X >= 0)
                {
                    Hero.velocity.X = 0;
                }
            }
            if (Hero.position.Y <= 0)
            {
                Hero.position.Y = 0;
                if (Hero.velocity.Y <= 0)
                {
                    Hero.velocity.Y = 0;
                }
            }
            if (Hero.position.Y >= m_sptZoneBackground.Height)
            {
                Hero.position.Y = m_sptZoneBackground.Height;
                if (Hero.velocity.Y >= 0)
                {
                    Hero.velocity.Y = 0;
                }
            }

            // Check edges for enemies
            foreach (Enemy e in m_lstEnemies)
            {
                if (e.positionX <= 0)
                {
                    e.positionX = 0;
                    if (e.velocity.X <= 0)
                    {
                        e.velocity.X = 0;
                    }
                }
                if (e.positionX >= m_sptZoneBackground.Width)
                {
                    e.positionX = m_sptZoneBackground.Width;
                    if (e.velocity.X >= 0)
                    {
                        e.velocity.X = 0;
                    }
                }
                if (e.positionY <= 0)
                {
                    e.positionY = 0;
                    if (e.velocity.Y <= 0)
                    {
                        e.velocity.Y = 0;
                    }
                }
                if (e.positionY >= m_sptZoneBackground.Height)
                {
                    e.positionY = m_sptZoneBackground.Height;
                    if (e.velocity.Y >= 0)
                    {
                        e.velocity.Y = 0;
                    }
                }
                
            }
            

        }

        // Method to draw/render different elements
        public override void Draw(GameTime gameTime)
        {
            // Zone background
            spriteBatch.Draw(m_sptZoneBackground, m_rectViewPort, m_selRect, Color.White);

            // Smoke for hero's ship
            foreach (Particle smokeParticle in Hero.smoke_small.particles)
            {
                if (smokeParticle.Active)
                {
                    // Normalized lifetime runs from 0 to 1 over the particle's life; the fade
                    // curve 4t(1-t) is 0 at birth, peaks at 1 halfway (t = 0.5 gives 4*0.5*0.5 =
                    // 1) and returns to 0 at death, so particles fade in and out.
                    float normalizedLifetime = smokeParticle.timeSinceStart / smokeParticle.lifetime;
                    float fade = 4 * normalizedLifetime * (1 - normalizedLifetime); 
                    // Particles grow from 75% of their base scale at birth to 100% at the end of
                    // their lifetime.
                    float scale = smokeParticle.scale * (0.75f + 0.25f * normalizedLifetime);
                    Color color = new Color(new Vector4(1, 1, 1, fade));
                    ///position
                    Vector2 position = new Vector2(smokeParticle.position.X - m_selRect.Center.X + 512,
                        smokeParticle.position.Y - m_selRect.Center.Y + 384);

                    spriteBatch.Draw(m_sptSmoke, position, null, color, smokeParticle.rotation,
                                        Hero.smoke.origin, scale, SpriteEffects.None, 0);
                }
            }
            foreach (Particle smokeParticle in Hero.smoke.particles)
            {
                if (smokeParticle.Active)
                {
                    float normalizedLifetime = smokeParticle.timeSinceStart / smokeParticle.lifetime;
                    float fade = 4 * normalizedLifetime * (1 - normalizedLifetime);
                    float scale = smokeParticle.scale * (0.75f + 0.25f * normalizedLifetime);
                    Color color = new Color(new Vector4(1, 1, 1, fade));
                    ///position
                    Vector2 position = new Vector2(smokeParticle.position.X - m_selRect.Center.X + 512,
                        smokeParticle.position.Y - m_selRect.Center.Y + 384);

                    spriteBatch.Draw(m_sptSmoke, position, null, color, smokeParticle.rotation,
                                        Hero.smoke.origin, scale, SpriteEffects.None, 0);
                }
            }
            // Hero ship explosion particles
            foreach (Particle explosionParticle in Hero.explosion.particles)
            {
                if (explosionParticle.Active)
                {
                    float normalizedLifetime = explosionParticle.timeSinceStart / explosionParticle.lifetime;

                    float fade = 4 * normalizedLifetime * (1 - normalizedLifetime);
                    float scale = explosionParticle.scale * (0.75f + 0.25f * normalizedLifetime);

                    Color color = new Color(new Vector4(1, 1, 1, fade));
                    ///position
                    Vector2 position = new Vector2(explosionParticle.position.X - m_selRect.Center.X + 512,
                        explosionParticle.position.Y - m_selRect.Center.Y + 384);

                    spriteBatch.Draw(m_sptExplosion, position, null, color, explosionParticle.rotation, 
                                        Hero.explosion.origin, scale, SpriteEffects.None, 0);
                }   
            }

            // Hero's bullets
            foreach (Bullet bullet in m_HeroShip.bullets)        
            {
                if (bullet.alive == true)        //If the bullet is shown, shoot it
                {
                    Vector2 vecBullet = new Vector2(bullet.position.X - m_selRect.Center.X + 512, 
                                                    bullet.position.Y - m_selRect.Center.Y + 384);
                    spriteBatch.Draw(m_sptLaser2,
                       vecBullet, null,
                        Color.White, bullet.rotationAngle, m_vecBulletOrigin, .5f, SpriteEffects.None, 0);
                }
            }

            // Hero's bullets, second pass
            foreach (Bullet heroBullet in m_HeroShip.bullets)
            {
                if (heroBullet.alive)
                {
                    Vector2 vecHeroBullet = new Vector2(heroBullet.position.X - m_selRect.Center.X + 512,
                                                        heroBullet.position.Y - m_selRect.Center.Y + 384);
                    spriteBatch.Draw(m_sptLaser2,
                        vecHeroBullet, null,
                        Color.White, heroBullet.rotationAngle, m_vecBulletOrigin, .5f, SpriteEffects.None, 0);
                }
            }

            // Hero's ship
            if (Hero.hitPoints > m_HeroShip.MaxHitPoints * 2f / 3f)
            {
                spriteBatch.Draw(m_sptHero[0], m_vecHeroScreenPos, null,
                    Color.White, Hero.rotationAngle, m_vecHeroOrigin, Hero.spriteScale, SpriteEffects.None, 0);
            }
            else if (Hero.hitPoints > m_HeroShip.MaxHitPoints / 3f)
            {
                spriteBatch.Draw(m_sptHero[1], m_vecHeroScreenPos, null,
                    Color.White, Hero.rotationAngle, m_vecHeroOrigin, Hero.spriteScale, SpriteEffects.None, 0);
            }
            else if (Hero.hitPoints > 0)
            {
                spriteBatch.Draw(m_sptHero[2], m_vecHeroScreenPos, null,
                    Color.White, Hero.rotationAngle, m_vecHeroOrigin, Hero.spriteScale, SpriteEffects.None, 0);
            }

            // Draw warphole if it is inside the viewport
            if (m_cirWarpholeBound.Intersects(m_selRect))
            {
                Vector2 vecWarp = new Vector2(m_vecWarpholePos.X - m_selRect.Center.X + 512, 
                                              m_vecWarpholePos.Y - m_selRect.Center.Y + 384);
                spriteBatch.Draw(m_sptWarphole, vecWarp, null, Color.White, 
                                    m_fWarpholeRotation, m_vecWarpholeOrigin, m_fWarpholeScale, SpriteEffects.None, 0);
            }

            // Loop through enemies
            foreach (Enemy enemy in m_lstEnemies)
            {
                // Show the beams around an enemy ship if they're in the viewport
                foreach (Bullet bullet in enemy.bullets)
                {
                    if (bullet.alive == true)        //If the bullet is shown, shoot it
                    {
                        Vector2 vecBullet = new Vector2(bullet.position.X - m_selRect.Center.X + 512,
                                                        bullet.position.Y - m_selRect.Center.Y + 384);
                        spriteBatch.Draw(m_sptLaser2,
                            vecBullet, null,
                             Color.White, bullet.rotationAngle, m_vecBulletOrigin, .5f, SpriteEffects.None, 0);
                    }
                }

                // Show the enemies
                if (enemy.BoundingCircle.Intersects(m_selRect))
                {
                    Vector2 vecSpritePos = new Vector2(enemy.position.X - m_selRect.Center.X + 512,
                                                       enemy.position.Y - m_selRect.Center.Y + 384);

                    // Show the drone enemy gradually showing its damage
                    if (enemy.m_EnemyType == EnemyTypeEnum.Drone)           
                    {
                        if (enemy.HitPoints > enemy.MaxHitPoints * 2f / 3f)     // Full health
                        {
                            spriteBatch.Draw(m_sptDrone[0], vecSpritePos, null,
                                Color.White, enemy.rotationAngle, m_vecDroneOrigin, enemy.spriteScale, SpriteEffects.None, 0);
                        }
                        else if (enemy.HitPoints > enemy.MaxHitPoints / 3f)     // A little damage
                        {
                            spriteBatch.Draw(m_sptDrone[1], vecSpritePos, null,
                                Color.White, enemy.rotationAngle, m_vecDroneOrigin, enemy.spriteScale, SpriteEffects.None, 0);
                        }
                        else                                                    // Heavy damage
                        {
                            spriteBatch.Draw(m_sptDrone[2], vecSpritePos, null,
                                Color.White, enemy.rotationAngle, m_vecDroneOrigin, enemy.spriteScale, SpriteEffects.None, 0);
                        }
                    }

                    // Show the generator enemy gradually showing its damage
                    else if (enemy.m_EnemyType == EnemyTypeEnum.Generator)      
                    {
                        if (enemy.HitPoints > enemy.MaxHitPoints * 2f / 3f)     // Full health
                        {
                            spriteBatch.Draw(m_sptDropship[0], vecSpritePos, null,
                                Color.White, enemy.rotationAngle, m_vecDropshipOrigin, enemy.spriteScale, SpriteEffects.None, 0);
                        }
                        else if (enemy.HitPoints > enemy.MaxHitPoints / 3f)     // A little damage
                        {
                            spriteBatch.Draw(m_sptDropship[1], vecSpritePos, null,
                                Color.White, enemy.rotationAngle, m_vecDropshipOrigin, enemy.spriteScale, SpriteEffects.None, 0);
                        }
                        else                                                    // Heavy damage
                        {
                            spriteBatch.Draw(m_sptDropship[2], vecSpritePos, null,
                                Color.White, enemy.rotationAngle, m_vecDropshipOrigin, enemy.spriteScale, SpriteEffects.None, 0);
                        }
                    }

                    // Show the miniship enemy gradually showing its damage
                    else if (enemy.m_EnemyType == EnemyTypeEnum.MiniFighter)
                    {
                        // Minifighters have only two damage sprites, so the threshold is half of
                        // max hit points.
                        if (enemy.HitPoints > enemy.MaxHitPoints / 2f)          // Full health
                        {
                            spriteBatch.Draw(m_sptBabyship[0], vecSpritePos, null,
                                Color.White, enemy.rotationAngle, m_vecBabyshipOrigin, enemy.spriteScale, SpriteEffects.None, 0);
                        }
                        else                                                    // Half life left
                        {
                            spriteBatch.Draw(m_sptBabyship[1], vecSpritePos, null,
                                Color.White, enemy.rotationAngle, m_vecBabyshipOrigin, enemy.spriteScale, SpriteEffects.None, 0);
                        }
                    }

                    // Show the dragonfly enemy gradually showing its damage
                    else if (enemy.m_EnemyType == EnemyTypeEnum.Dragonfly)
                    {
                        if (enemy.HitPoints > enemy.MaxHitPoints * 2f / 3f)     // Full health
                        {
                            spriteBatch.Draw(m_sptDragonfly[0], vecSpritePos, null,
                                Color.White, enemy.rotationAngle, m_vecDragonflyOrigin, enemy.spriteScale, SpriteEffects.None, 0);
                        }
                        else if (enemy.HitPoints > enemy.MaxHitPoints / 3f)     // A little damage
                        {
                            spriteBatch.Draw(m_sptDragonfly[1], vecSpritePos, null,
                                Color.White, enemy.rotationAngle, m_vecDragonflyOrigin, enemy.spriteScale, SpriteEffects.None, 0);
                        }
                        else                                                    // Heavy damage
                        {
                            spriteBatch.Draw(m_sptDragonfly[2], vecSpritePos, null,
                                Color.White, enemy.rotationAngle, m_vecDragonflyOrigin, enemy.spriteScale, SpriteEffects.None, 0);
                        }
                    }

                    // Show the boss enemy gradually showing its damage
                    else if (enemy.m_EnemyType == EnemyTypeEnum.Boss)
                    {
                        if (enemy.HitPoints > enemy.MaxHitPoints * 2f / 3f)     // Full health
                        {
                            spriteBatch.Draw(m_sptBoss[0], vecSpritePos, null,
                                Color.White, enemy.rotationAngle, m_vecBossOrigin, enemy.spriteScale, SpriteEffects.None, 0);
                        }
                        else if (enemy.HitPoints > enemy.MaxHitPoints / 3f)     // A little damage
                        {
                            spriteBatch.Draw(m_sptBoss[1], vecSpritePos, null,
                                Color.White, enemy.rotationAngle, m_vecBossOrigin, enemy.spriteScale, SpriteEffects.None, 0);
                        }
                        else                                                    // Heavy damage
                        {
                            spriteBatch.Draw(m_sptBoss[2], vecSpritePos, null,
                                Color.White, enemy.rotationAngle, m_vecBossOrigin, enemy.spriteScale, SpriteEffects.None, 0);
                        }
                    }
                }
            }
            // The shield bar width equals the raw hit point value in pixels. It is drawn by
            // stretching the laser texture.
            Rectangle hitPoints = new Rectangle((int)m_vecHitPointPos.X + 180,
                                                (int)m_vecHitPointPos.Y + 10,
                                                Hero.hitPoints, 20);

            //Draw hitpoints and score to screen
            spriteBatch.DrawString(m_fontHitPoints, "Shield:", m_vecHitPointPos, Color.Gold);
            spriteBatch.Draw(m_sptLaser2, hitPoints, Color.Gold);
            spriteBatch.DrawString(m_fontScore, "Score: " + Hero.score, m_vecScorePos, Color.Gold);

            if (objectiveComplete)
            {
                spriteBatch.DrawString(m_fontScore, "Warphole Detected", m_vecMessagePos, Color.Gold);
            }

            base.Draw(gameTime);
        }

        // Sound Methods

        public void StartBackgroundMusicTracks()
        {
            m_CurBackgroundTrackInstance.Play();
        }

        public void PauseBackgroundMusicTrack()
        {
            m_CurBackgroundTrackInstance.Pause();
        }

        public void ResumeBackgroundMusicTrack()
        {
            m_CurBackgroundTrackInstance.Resume();
        }

        public void StopBackgroundMusicTracks()
        {
            m_CurBackgroundTrackInstance.Stop();
        }

        /// <summary>
        /// Only Zone1 and Zone2 play anything; any other location is ignored.
        /// </summary>
        public void PlayActionSFX(MusicLocationEnum location)
        {
            if (location == MusicLocationEnum.Zone1)
            {
                m_lstSFXInstances[0].Play();
            }
            else if (location == MusicLocationEnum.Zone2)
            {
                m_lstSFXInstances[2].Play();
            }
        }

        public void PauseCurrentSFX()
        {
            foreach (SoundEffectInstance sound in m_lstSFXInstances)
            {
                if (sound.State == SoundState.Playing)
                {
                    sound.Pause();
                }
            }
        }

        public void ResumeCurrentSFX()
        {
            foreach (SoundEffectInstance sound in m_lstSFXInstances)
            {
                if (sound.State == SoundState.Paused)
                {
                    sound.Resume();
                }
            }
        }

        public void StopCurrentSFX()
        {
            foreach (SoundEffectInstance sound in m_lstSFXInstances)
            {
                sound.Stop();
            }
        }

        /// <summary>
        /// Fixed index layout: the caller must supply at least 22 textures in exactly this order.
        /// Minifighters use only two damage sprites, so m_sptBabyship[2] stays null.
        /// </summary>
        private void LoadContent(List<Texture2D> content)
        {
            m_sptZoneBackground = content[0];
            m_sptWarphole = content[1];
            m_sptLaser2 = content[2];
            m_sptHero[0] = content[3];
            m_sptHero[1] = content[4];
            m_sptHero[2] = content[5];
            m_sptDrone[0] = content[6];
            m_sptDrone[1] = content[7];
            m_sptDrone[2] = content[8];
            m_sptDropship[0] = content[9];
            m_sptDropship[1] = content[10];
            m_sptDropship[2] = content[11];
            m_sptBabyship[0] = content[12];
            m_sptBabyship[1] = content[13];
            m_sptDragonfly[0] = content[14];
            m_sptDragonfly[1] = content[15];
            m_sptDragonfly[2] = content[16];
            m_sptBoss[0] = content[17];
            m_sptBoss[1] = content[18];
            m_sptBoss[2] = content[19];
            m_sptExplosion = content[20];
            m_sptSmoke = content[21];
        }
    }          
}
