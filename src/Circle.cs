using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using System;
using System.Linq;

namespace RedSector
{
    /// <summary>
    /// The Circle struct defined here is an aid to perform intersection tests with. 
    /// In the game we can use the intersection test for collision detection. 
    /// More complicated models will require more circles. 
    /// One of the biggest problems in video games is that objects can collide or pass 
    /// through each other. The objects are usually not mathematical objects like circles and rectangles. 
    /// However, with a little algebra, you can approximate them in a very convincing manner 
    /// using circles and rectangles.
    /// </summary>
    public class Circle
    {
        #region Fields
        /// <summary>
        /// The position of the circle's origin.
        /// </summary>
        public Vector2 position;
        /// <summary>
        /// The radius of the circle.
        /// </summary>
        public float radius;
        #endregion
        #region Constructor

        /// <summary>
        /// Creates a new instance of the circle.
        /// </summary>
        /// <param name="_position">The position of the origin in world space.</param>
        /// <param name="_radius">The radius of the circle.</param>
        public Circle(Vector2 _position, float _radius)
        {
            //set the position and radius
            position = _position;
            radius = _radius;
        }
        #endregion

        /// <summary>
        /// This method checks if a rectangle and our circle are intersecting. The technique is fairly straightforward: 
        /// first we check to see if the origin of the circle is contained in the rectangle. If this is true, 
        /// we immediately return true. The reason we do this is because if the origin is inside the rectangle, 
        /// we know the two objects are intersecting and do not need to perform the rest of the calculations.
        /// </summary>
        /// <param name="rec">The rectangle to test intersection with.</param>
        /// <returns>Whether the circle intersected the rectangle.</returns>
        public bool Intersects(Rectangle rec)
        {
            //if the rectangle contains the position, return true
            if (rec.Contains((int)position.X, (int)position.Y))
                return true;

            //capture bounds of the rectangle in single variables for faster access later
            float bottom = rec.Bottom;
            float top = rec.Top;
            float right = rec.Right;
            float left = rec.Left;

            //return true if the circle's bounds cross the rectangle's bounds on every side.
            return crossLowerBound(bottom) &&
            crossUpperBound(top) &&
            crossRightBound(right) &&
            crossLeftBound(left);
        }
        /// <summary>
        /// This method checks if our circle is intersecting another circle. 
        /// To do this we use the length of the line from each origin. 
        /// If the distance is less than or equal to the combined radii, we have an intersection.
        /// </summary>
        /// <param name="cir">The other circle.</param>
        /// <returns>Whether the circles intersected or not.</returns>
        public bool Intersects(Circle cir)
        {
            // Touching counts as intersecting, because the test uses <=. For example, radii 3 and
            // 4 with centers 7 apart do intersect.
            return ((cir.position - position).Length() <= cir.radius + radius);
        }

        /// <summary>
        /// This method checks if a point has intersected our circle. This is done by getting the length 
        /// of the line from the point to our origin and then checking if the distance is less than 
        /// or equal to the radius.
        /// </summary>
        /// <param name="point">Vector2 containing the position of the point.</param>
        /// <returns>Whether the point and the circle intersected or not.</returns>
        public bool Intersects(Vector2 point)
        {
            // A point exactly on the edge is treated as inside.
            return ((point - position).Length() <= radius);
        }

        /// <summary>
        /// This method is overridden to return a string representation of the circle.
        /// </summary>
        /// <returns>The string representation of the circle.</returns>
        public override string ToString()
        {
            return "{X:" + position.X + ", Y:" + position.Y + ", r:" + radius + "}";
        }

        #region Private Methods
        /// <summary>
        /// Helper function to determine if we've crossed the lower bound of a rectangle.
        /// </summary>
        /// <param name="Y">The rectangle's lower bound.</param>
        /// <returns>True if we've crossed the lower bound, false otherwise.</returns>
        private bool crossLowerBound(float Y)
        {
            // The comparison is strict, so a circle that only touches this side does not count as
            // crossing it.
            return (Y > position.Y - radius);
        }

        /// <summary>
        /// Helper function to determine if we've crossed the upper bound of a rectangle.
        /// </summary>
        /// <param name="Y">The rectangle's upper bound.</param>
        /// <returns>True if we've crossed the upper bound, false otherwise.</returns>
        private bool crossUpperBound(float Y)
        {
            return (Y < position.Y + radius);
        }

        /// <summary>
        /// Helper function to determine if we've crossed the right bound of a rectangle.
        /// </summary>
        /// <param name="X">The rectangle's right bound.</param>
        /// <returns>True if we've crossed the right bound, false otherwise.</returns>
        private bool crossRightBound(float X)
        {
            return (X > position.X - radius);
        }

        /// <summary>
        /// Helper function to determine if we've crossed the left bound of a rectangle.
        /// </summary>
        /// <param name="X">The rectangle's left bound.</param>
        /// <returns>True if we've crossed the left bound, false otherwise.</returns>
        private bool crossLeftBound(float X)
        {
            return (X < position.X + radius);
        }
        #endregion
    }
}
