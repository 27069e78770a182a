/*
 * Shows one image stretched over the whole window; Draw paints it before base.Draw, so anything
 * base.Draw renders lands on top of it.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Graphics;

namespace RedSector
{
    class CreditsScreen : GameScreen
    {
        Texture2D image;
        Rectangle imageRectangle;
        public CreditsScreen(Game game, SpriteBatch spriteBatch, Texture2D image) : base(game, spriteBatch)
        {
            this.image = image;
            // Sized once from the window's client area, so a later resize is not picked up.
            imageRectangle = new Rectangle(0, 0, Game.Window.ClientBounds.Width, Game.Window.ClientBounds.Height);
        }
        public override void Update(GameTime gameTime)
        {
            base.Update(gameTime);
        }
        public override void Draw(GameTime gameTime)
        {
            spriteBatch.Draw(image, imageRectangle, Color.White);

            base.Draw(gameTime);
        }
    }
}
