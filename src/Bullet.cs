/*
 * Holds one bullet's position, velocity, heading and in-use flag, and finds its tip: the point
 * half a shared bullet length ahead of its centre along the heading, which Enemy tests against the
 * hero's bounding circle.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

namespace RedSector
{
    public class Bullet
    {
        /// <summary>
        /// Shared by every bullet; if left at zero, tip() returns the centre itself.
        /// </summary>
        public static float length;

        public Vector2 position;
        public Vector2 velocity;
        public float rotationAngle;
        public bool alive;

        public Bullet()
        {
            position = Vector2.Zero;
            velocity = Vector2.Zero;
            rotationAngle = 0;
            alive = false;
        }

        // Calculate the tip location for a bullet
        public Vector2 tip()
        {
            // Calculate where bullet's tip is located.
            float headingY = -1f * (float)Math.Cos(rotationAngle);
            // Builds the unit heading (sin a, -cos a); the square root gives |sin a|, so the next
            // step restores the sign. Angle 0 gives (0, -1), up the screen, and π/2 gives (1, 0).
            Vector2 direction = new Vector2((float)Math.Sqrt(1 - headingY * headingY), headingY);
            if (rotationAngle > (float)Math.PI)
            {
                direction.X *= -1;
            }
            // Normalize vector
            direction.Normalize();
            // multiply by 1/2 of the length of a bullet
            direction.X *= length / 2;
            direction.Y *= length / 2;
            return (position + direction);
        }
    }
}
