/*
 * Bundles a SoundEffect, one SoundEffectInstance and a type tag into a mutable holder; the
 * constructor stores all three as given, without checks.
 */
using Microsoft.Xna.Framework.Audio;

namespace RedSector
{
    public class SoundObject
    {
        private SoundEffectTypeEnum m_SoundType;
        private SoundEffect m_Sound;
        /// <summary>
        /// An instance can be stopped, looped or have its volume changed, which the effect's own
        /// Play() does not allow once started.
        /// </summary>
        private SoundEffectInstance m_SoundEffectInstance;
        public SoundEffectTypeEnum SoundType
        {
            get { return m_SoundType; }
            set { m_SoundType = value; }
        }
        public SoundEffect Sound
        {
            get { return m_Sound; }
            set { m_Sound = value; }
        }
        public SoundEffectInstance SoundInstance
        {
            get { return m_SoundEffectInstance; }
            set { m_SoundEffectInstance = value; }
        }

        public SoundObject(SoundEffect _effect, SoundEffectInstance _instance, SoundEffectTypeEnum _type)
        {
            m_Sound = _effect;
            m_SoundEffectInstance = _instance;
            m_SoundType = _type;
        }
    }
}
