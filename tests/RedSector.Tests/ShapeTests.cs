/*
 * Checks Circle's overlap tests against rectangles, circles and points, where touching counts as
 * meeting, and where Bullet.tip lands for several headings.
 */
using System;
using Microsoft.Xna.Framework;
using Xunit;

namespace RedSector.Tests
{
    /// <summary>
    /// The collision shapes that every hit, ram and warp rests on.
    /// </summary>
    public class ShapeTests
    {
        [Fact]
        public void Circle_MeetsRectanglesCirclesAndPointsUpToItsEdge()
        {
            Rectangle view = new Rectangle(0, 0, 100, 100);
            // A circle at -10,50 with radius 20 reaches x = 10, inside the rectangle; centred at
            // -30, it reaches only x = -10.
            Assert.True(new Circle(new Vector2(50, 50), 1).Intersects(view));
            Assert.True(new Circle(new Vector2(-10, 50), 20).Intersects(view));
            Assert.False(new Circle(new Vector2(-30, 50), 20).Intersects(view));

            Circle circle = new Circle(Vector2.Zero, 3);
            // Radii 3 and 4 sum to 7, so centres 7 apart touch and meet while 7.1 apart do not; a
            // point at distance 3 lies on the edge and counts.
            Assert.True(circle.Intersects(new Circle(new Vector2(7, 0), 4)));
            Assert.False(circle.Intersects(new Circle(new Vector2(7.1f, 0), 4)));

            Assert.True(circle.Intersects(new Vector2(0, 3)));
            Assert.False(circle.Intersects(new Vector2(0, 3.1f)));
        }

        [Fact]
        public void BulletTip_LiesHalfALengthAheadAlongTheHeading()
        {
            // Bullet.length is static; at 10 the tip lies 5 from the centre, at angle 0 toward
            // smaller Y and at PiOver2 toward larger X.
            Bullet.length = 10;
            Bullet bullet = new Bullet();
            bullet.position = new Vector2(100, 100);

            bullet.rotationAngle = 0;
            Assert.Equal(new Vector2(100, 95), bullet.tip());
            bullet.rotationAngle = MathHelper.PiOver2;
            Assert.Equal(new Vector2(105, 100), bullet.tip());
            // At 3 PiOver2 float sine and cosine are not exact, so the tip is compared to three
            // decimals.
            bullet.rotationAngle = 3 * MathHelper.PiOver2;
            Vector2 left = bullet.tip();
            Assert.Equal(95, left.X, 3);
            Assert.Equal(100, left.Y, 3);
        }
    }
}
