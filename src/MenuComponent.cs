/*
 * Draws a vertical list of strings centred in the window, the selected one in red and the rest in
 * black. Up and Down move the selection, wrapping at both ends and playing the first sound of the
 * given list on each move. The constructor measures the block once. Update compares this frame's
 * keyboard with the previous one and saves the current state only after both checks.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using System.Collections.Generic;

namespace RedSector
{
    public class MenuComponent : DrawableGameComponent
    {
        string[] menuItems;
        int selectedIndex;
        Color normal = Color.Black;
        Color hilite = Color.Red;
        KeyboardState keyboardState;
        KeyboardState oldKeyboardState;
        SpriteBatch spriteBatch;
        SpriteFont spriteFont;
        List<SoundObject> m_SoundEffects;
        Vector2 position;
        float width;
        float height;

        /// <summary>
        /// Clamps instead of wrapping: -2 becomes 0, and 9 on a four-item menu becomes 3.
        /// </summary>
        public int SelectedIndex
        {
            get { return selectedIndex; }
            set 
            { 
                selectedIndex = value;
                if (selectedIndex < 0)
                {
                    selectedIndex = 0;
                }
                if (selectedIndex >= menuItems.Length)
                {
                    selectedIndex = menuItems.Length - 1;
                }
            }
        }
        public MenuComponent(Game game, SpriteBatch spriteBatch, SpriteFont spriteFont, string[] menuItems, List<SoundObject> soundFX) : base(game)
        {
            this.spriteBatch = spriteBatch;
            this.spriteFont = spriteFont;
            this.menuItems = menuItems;
            MeasureMenu();

            m_SoundEffects = soundFX;
        }
        private void MeasureMenu()
        {
            height = 0;
            width = 0;

            foreach (string item in menuItems)
            {
                Vector2 size = spriteFont.MeasureString(item);
                if (size.X > width)
                {
                    width = size.X;
                }
                // Each item adds LineSpacing + 5, the same step Draw uses, so the measured height
                // matches what is drawn.
                height += spriteFont.LineSpacing + 5;
            }
            // Centres the block: an 800 × 600 window, a widest item of 200 and four lines of 25
            // give (300, 250).
            position = new Vector2((Game.Window.ClientBounds.Width - width) / 2, (Game.Window.ClientBounds.Height - height) / 2);
        }
        public override void Initialize()
        {
            base.Initialize();
        }
        bool KeyPressed(Keys theKey)
        {
            // True on the frame the key is released, not when it goes down.
            return keyboardState.IsKeyUp(theKey) && oldKeyboardState.IsKeyDown(theKey);
        }
        public override void Update(GameTime gameTime)
        {
            keyboardState = Keyboard.GetState();

            if (KeyPressed(Keys.Down))
            {
                selectedIndex++;
                if (selectedIndex == menuItems.Length)
                {
                    selectedIndex = 0;
                }
                // Needs at least one sound in the list; index 0 is the only one used.
                m_SoundEffects[0].Sound.Play();
            }
            if (KeyPressed(Keys.Up))
            {
                selectedIndex--;
                if (selectedIndex < 0)
                {
                    selectedIndex = menuItems.Length - 1;
                }
                m_SoundEffects[0].Sound.Play();
            }
            base.Update(gameTime);

            oldKeyboardState = keyboardState;            
        }
        public override void Draw(GameTime gameTime)
        {
            base.Draw(gameTime);
            // Every item starts at the block's left edge, so items are left-aligned within it.
            Vector2 location = position;
            Color tint;
            for (int i = 0; i < menuItems.Length; i++)
            {
                if (i == selectedIndex)
                {
                    tint = hilite;
                }
                else
                {
                    tint = normal;
                }

                spriteBatch.DrawString(spriteFont, menuItems[i], location, tint);
                location.Y += spriteFont.LineSpacing + 5;
            }

        }

    }
}
