/*
 * Keeps two lookups from a MusicLocationEnum location to its sound list, one for music and one for
 * effects. They are filled through the two Add methods and read back through GetSoundObjectList.
 */
using Microsoft.Xna.Framework.Audio;
using System.Collections.Generic;

namespace RedSector.Managers
{
    public class SoundManager
    {
        private Dictionary<MusicLocationEnum, List<SoundObject>> m_dictMusicLocationMap;
        private Dictionary<MusicLocationEnum, List<SoundObject>> m_dictSoundEffectLocationMap;
        private List<SoundEffect> m_SoundEffectQueue;

        public Dictionary<MusicLocationEnum, List<SoundObject>> MusicLocationMap
        {
            get { return m_dictMusicLocationMap; }
        }

        public SoundManager()
        {
            m_dictMusicLocationMap = new Dictionary<MusicLocationEnum, List<SoundObject>>();
            m_dictSoundEffectLocationMap = new Dictionary<MusicLocationEnum, List<SoundObject>>();
            BuildMusicLocationMap();
        }

        public void LoadContent()
        {
            LoadSoundEffects();
            LoadMusicTracks();
        }

        public void AddMusicLocationEntry(MusicLocationEnum location, List<SoundObject> lstSounds)
        {
            // Dictionary.Add throws if the location already has an entry, so each location can be
            // registered once per map.
            m_dictMusicLocationMap.Add(location, lstSounds);
        }
        public void AddSFXLocationEntry(MusicLocationEnum location, List<SoundObject> lstSounds)
        {
            m_dictSoundEffectLocationMap.Add(location, lstSounds);
        }
        /// <summary>
        /// Returns the stored list itself, not a copy, so changes the caller makes show up in the
        /// map. An unregistered location throws KeyNotFoundException, and a type that is neither
        /// Effect nor Music yields a new empty list.
        /// </summary>
        public List<SoundObject> GetSoundObjectList(MusicLocationEnum location, SoundEffectTypeEnum type)
        {
            List<SoundObject> lstSounds = new List<SoundObject>();
            if (type == SoundEffectTypeEnum.Effect)
            {
                lstSounds = m_dictSoundEffectLocationMap[location];
            }
            else if (type == SoundEffectTypeEnum.Music)
            {
                lstSounds = m_dictMusicLocationMap[location];
            }
            return lstSounds;
        }
        private void BuildMusicLocationMap()
        {
        }
        private void LoadSoundEffects()
        {
        }
        private void LoadMusicTracks()
        {
        }
    }
}
