/*
 * Pause overlay that draws a backing image, the PAUSED title and a child MenuComponent with three
 * items: resume, an invincibility row and end game. Beside the second item it shows
 * Hero.invincible as ON or OFF, in red while that row is selected. Update adds nothing to the base
 * call, so nothing in this class acts on a chosen item. The pause music comes from the sound
 * manager, and callers control it through ChangeTrackPlayState.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Graphics;
using System;
using Microsoft.Xna.Framework.Input;

namespace RedSector
{
    class PauseScreen : GameScreen
    {
        MenuComponent menuComponent;

        private Texture2D image;
        // Rectangle for the image
        Rectangle imageRectangle;
        // Positioning for the onoff
        Vector2 onoffposition;
        // Positioning for the message seen
        Vector2 pausedposition;
        // Font
        SpriteFont font;

        #region Music

        // Our Background Track
        SoundEffect m_curBackgroundTrack;

        // Used for tracking our background music
        SoundEffectInstance m_curBackgroundInstance;

        #endregion

        
        /// <summary>
        /// Passes straight through to the child menu; index 1 is the invincibility row that Draw
        /// highlights.
        /// </summary>
        public int SelectedIndex
        {
            get { return menuComponent.SelectedIndex; }
            set { menuComponent.SelectedIndex = value; }
        }

        public PauseScreen(Game game, SpriteBatch spriteBatch, SpriteFont spriteFont,
            Texture2D image, RedSector.Managers.SoundManager soundManager)
            : base(game, spriteBatch)
        {

            // Fixed screen positions chosen to sit inside imageRectangle, next to the padded menu
            // text.
            onoffposition = new Vector2(660.0f, 362.5f);

            pausedposition = new Vector2(435.0f, 270.5f);

            font = spriteFont;

            // The trailing spaces on the invincibility item leave room for the ON/OFF word that
            // Draw writes separately at onoffposition.
            String[] menuItems = { "    RESUME GAME",
                                    "INVINCIBILITY:      ",
                                    "        END GAME" };

            // Create the menu component
            menuComponent = new MenuComponent(game, spriteBatch, spriteFont, 
                menuItems, soundManager.GetSoundObjectList(MusicLocationEnum.MenuScreen, SoundEffectTypeEnum.Effect));
            // Registering the menu as a child component lets the base Update and Draw run it.
            Components.Add(menuComponent);

            // Get the image
            this.image = image;

            // Set the rectangles
            imageRectangle = new Rectangle(300, 250, 450, 250);

            // Background Sound
            m_curBackgroundTrack = soundManager.GetSoundObjectList(MusicLocationEnum.Pause, SoundEffectTypeEnum.Music)[0].Sound;
            // Both lines take the first entry of the pause music list, so an empty list would make
            // [0] throw while the screen is being built.
            m_curBackgroundInstance = soundManager.GetSoundObjectList(MusicLocationEnum.Pause, SoundEffectTypeEnum.Music)[0].SoundInstance;
        }

        public override void Update(GameTime gameTime)
        {


            base.Update(gameTime);
        }
        public override void Draw(GameTime gameTime)
        {
            // Draw the image
            spriteBatch.Draw(image, imageRectangle, Color.White);

            // Draw the word Paused
            spriteBatch.DrawString(font, "PAUSED", pausedposition, Color.White);

	        // Pick color for INVINCIBILITY ON string
	        Color c;
	        // Red matches the highlighted invincibility row; otherwise the word is black.
	        if(SelectedIndex == 1)
		        c = Color.Red;
	        else
		        c = Color.Black;
	
	        // Want to make sure player knows whether are ON/OFF
	        if(Hero.invincible)
		        spriteBatch.DrawString(font, "ON", onoffposition, c);
	        else
		        spriteBatch.DrawString(font, "OFF", onoffposition, c);

            base.Draw(gameTime);
        }

        #region Music Tools

        public void ChangeTrackPlayState(MusicActionStateEnum actionState)
        {
            // Each action maps to one SoundEffectInstance call on the pause track; the screen does
            // not track state, so what happens, for example, on Resume before Start depends on the
            // instance.
            switch (actionState)
            {
                case MusicActionStateEnum.Start:
                    m_curBackgroundInstance.Play();
                    break;
                case MusicActionStateEnum.Pause:
                    m_curBackgroundInstance.Pause();
                    break;
                case MusicActionStateEnum.Resume:
                    m_curBackgroundInstance.Resume();
                    break;
                case MusicActionStateEnum.Stop:
                    m_curBackgroundInstance.Stop();
                    break;
            }
        }

        #endregion
    }
}
