/*
 * Draws a full-window image beneath a four-item MenuComponent whose navigation sounds come from
 * the sound manager's MenuScreen effects, and keeps a looping background track playing. The
 * track's instance must be supplied through SetBackgroundMusic before the first Update, which
 * reads its state every frame.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Graphics;
using RedSector.Managers;

namespace RedSector
{
    class StartScreen : GameScreen
    {
        MenuComponent menuComponent;
        Texture2D image;
        Rectangle imageRectangle;
        SoundEffect m_BackgroundTrack;
        SoundEffectInstance m_BackgroundTrackInstance;
        SoundManager m_SoundManager;
        public int SelectedIndex
        {
            get { return menuComponent.SelectedIndex; }
            set { menuComponent.SelectedIndex = value; }
        }
        public StartScreen(Game game, SpriteBatch spriteBatch, SpriteFont spriteFont, Texture2D image, SoundManager soundManager): base(game, spriteBatch)
        {
            // Leading spaces shift the shorter labels right, since MenuComponent draws every item
            // from the same left edge.
            string[] menuItems = { "  PLAY GAME", "HOW TO PLAY", "    CREDITS", "        EXIT" };

            // The MenuScreen effect list must already be registered, or the lookup throws here.
            menuComponent = new MenuComponent(game, spriteBatch, spriteFont, menuItems, soundManager.GetSoundObjectList(MusicLocationEnum.MenuScreen,SoundEffectTypeEnum.Effect));
            Components.Add(menuComponent);

            this.image = image;
            imageRectangle = new Rectangle(0, 0, Game.Window.ClientBounds.Width, Game.Window.ClientBounds.Height);
            m_SoundManager = soundManager;
        }
        public override void Update(GameTime gameTime)
        {
            base.Update(gameTime);
            // A stopped track is restarted at 0.75 volume and looped, so after StopBackgroundMusic
            // the next Update on this screen starts it again.
            if (m_BackgroundTrackInstance.State == SoundState.Stopped)
            {
                m_BackgroundTrackInstance.Volume = 0.75f;
                if (m_BackgroundTrackInstance.IsLooped == false)
                {
                    m_BackgroundTrackInstance.IsLooped = true;
                }
                m_BackgroundTrackInstance.Play();
            }
        }



        public override void Draw(GameTime gameTime)
        {
            spriteBatch.Draw(image, imageRectangle, Color.White);

            base.Draw(gameTime);
        }

        public void SetBackgroundMusic(SoundEffect _effect, SoundEffectInstance _effectInstance)
        {
            m_BackgroundTrack = _effect;
            m_BackgroundTrackInstance = _effectInstance;
        }

        public void StopBackgroundMusic()
        {
            // Only a playing track is stopped; a paused one is left as it is.
            if (m_BackgroundTrackInstance.State == SoundState.Playing)
            {
                m_BackgroundTrackInstance.Stop();
            }
        }
    }
}
