/*
 * Game object with empty Update and SetBoundingCircle, so it has no per-frame behaviour or
 * collision-shape refresh of its own.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace RedSector
{
    public class Nature : BaseGameObject
    {
        public Nature()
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
