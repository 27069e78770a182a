using Microsoft.Xna.Framework;

namespace RedSector.Particles
{
    /// <summary>
    /// One particle of a particle system. It is live while its time since start is under its
    /// lifetime.
    /// </summary>
    public class Particle
    {
        public Vector2 position;
        public Vector2 velocity;
        public Vector2 acceleration;
        public float lifetime;
        public float timeSinceStart;
        public float scale;
        public float rotation;
        public float rotationSpeed;

        public bool Active
        {
            get { return timeSinceStart < lifetime; }
        }
    }
}
