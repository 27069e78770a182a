using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace RedSector
{
    /// <summary>
    /// This is the shared state for game entities. Update, Draw and SetBoundingCircle do nothing
    /// unless a subclass overrides them.
    /// </summary>
    public class BaseGameObject
    {
        #region Fields
        // Circle used for collision detection.
        protected Circle m_BoundingCircle;

        // This is the angle of the object
        protected float m_fRotationAngle;

        // Maximum amount of health, hitpoints, this object has.
        protected int m_nMaxHitPoints;

        // Current amount of health or hitpoints for this object.
        protected int m_nHitPoints;

        // Maximum amount of velocity that the object can have.
        protected int m_nMaxVelocity;

        // Current velocity or speed that the object is moving.
        protected int m_nCurVelocity;

        // The amount of acceleration added or removed from the current velocity of the object.
        protected int m_nAcceleration;

        // The amount of rotation applied to this object.
        protected int m_nRotationVelocity;

        // The object's name
        protected string m_strName;

        // The list of items associated with this object.
        protected List<string> m_lstItems;

        // GameObject type
        protected GameObjectTypeEnum m_enumGameObjectType;

        // Where the object is on the screen at any point in time.
        // This is the origin or the center of the bounding circle.
        protected Vector2 m_vecCurrentPosition;

        protected Texture2D m_texSpriteImage;

        //directional motion for the object
        protected float m_fMoveX;
        protected float m_fMoveY;

        protected int m_nBountyAmount;
        #endregion

        #region Properties
        /// <summary>
        /// Read only accessor to get the BoundingCircle of the object
        /// </summary>
        public Circle BoundingCircle
        {
            get { return m_BoundingCircle; }
        }

        /// <summary>
        /// Read only accessor to get the RotationAngle of the object
        /// </summary>
        public float RotationAngle
        {
            get { return m_fRotationAngle; }
        }

        /// <summary>
        /// Read only accessor to get the moveX of the object
        /// </summary>
        public float MoveX
        {
            get { return m_fMoveX; }
        }

        /// <summary>
        /// Read only accessor to get the moveY of the object
        /// </summary>
        public float MoveY
        {
            get { return m_fMoveY; }
        }

        public int HitPoints
        {
            set 
            {
                // The first value written to HitPoints, while the current value is still 0, also
                // becomes MaxHitPoints. After the object drops to 0, the next write redefines the
                // maximum. For example, setting 10 and then 7 gives max 10 and current 7.
                if(m_nHitPoints == 0)
                    m_nMaxHitPoints = value;
                m_nHitPoints = value; 
            }
            get { return m_nHitPoints; }
        }

        public int MaxHitPoints
        {
            get { return m_nMaxHitPoints; }
        }

        public int BountyAmount
        {
            set { m_nBountyAmount = value; }
            get { return m_nBountyAmount; }
        }

        #endregion


        public BaseGameObject()
            : base()
        {
        }

        public virtual void Update(GameTime gameTime)
        {

        }

        public virtual void Draw(GameTime gameTime)
        {

        }

        public virtual void SetBoundingCircle()
        {
        }
    }
}
