using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace RedSector
{
    /// <summary>
    /// A screen of the game. Its child components are not in the game's component list, so the
    /// screen updates the enabled ones and draws the visible ones itself. Show and Hide switch the
    /// whole screen on and off.
    /// </summary>
    public abstract class GameScreen : DrawableGameComponent
    {
        List<GameComponent> components = new List<GameComponent>();
        protected SpriteBatch spriteBatch;

        public List<GameComponent> Components
        {
            get { return components; }
        }

        public GameScreen(Game game, SpriteBatch spriteBatch) : base(game)
        {
            this.spriteBatch = spriteBatch;
        }

        public override void Update(GameTime gameTime)
        {
            foreach (GameComponent component in components)
            {
                if (component.Enabled)
                {
                    component.Update(gameTime);
                }
            }
            base.Update(gameTime);
        }

        /// <summary>
        /// Draws inside the sprite batch that the game has already begun.
        /// </summary>
        public override void Draw(GameTime gameTime)
        {
            foreach (GameComponent component in components)
            {
                DrawableGameComponent drawable = component as DrawableGameComponent;
                if (drawable != null && drawable.Visible)
                {
                    drawable.Draw(gameTime);
                }
            }
            base.Draw(gameTime);
        }

        public virtual void Show()
        {
            Visible = true;
            Enabled = true;
        }

        public virtual void Hide()
        {
            Visible = false;
            Enabled = false;
        }
    }
}
