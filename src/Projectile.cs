/*
 * Game object whose Update and SetBoundingCircle overrides are empty, leaving its state and
 * bounding circle untouched each frame.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace RedSector
{
    public class Projectile : BaseGameObject
    {
        public Projectile()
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
