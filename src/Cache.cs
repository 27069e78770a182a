/*
 * Game object whose Update and SetBoundingCircle do nothing, so it neither moves nor recomputes
 * its bounding circle by itself.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace RedSector
{
    public class Cache : BaseGameObject
    {
        public Cache()
        {
            
        }

        public override void Update(GameTime gameTime)
        {
        }
        public override void SetBoundingCircle()
        {
        }
    }
}
