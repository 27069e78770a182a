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
        /// <summary>
        /// The center is read but not stored, so this call leaves the bounding circle unchanged.
        /// </summary>
        public override void SetBoundingCircle()
        {
            Vector2 center = m_BoundingCircle.Center;
        }
    }
}
