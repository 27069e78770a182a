/*
 * Checks that SoundManager returns the exact list registered for a location and sound type, and
 * that the start screen's SelectedIndex setter clamps out-of-range values to its ends.
 */
using System.Collections.Generic;
using RedSector.Managers;
using Xunit;

namespace RedSector.Tests
{
    /// <summary>
    /// The sound lists and the menu index that the screens look up.
    /// </summary>
    public class SoundAndMenuTests
    {
        [Fact]
        public void SoundManager_KeepsListsByLocationAndTypeAndThrowsOnAnUnknownLocation()
        {
            SoundManager sounds = new SoundManager();
            List<SoundObject> music = new List<SoundObject>();
            List<SoundObject> effects = new List<SoundObject>();
            sounds.AddMusicLocationEntry(MusicLocationEnum.Zone1, music);
            sounds.AddSFXLocationEntry(MusicLocationEnum.Zone1, effects);

            Assert.Same(music, sounds.GetSoundObjectList(MusicLocationEnum.Zone1, SoundEffectTypeEnum.Music));
            Assert.Same(effects, sounds.GetSoundObjectList(MusicLocationEnum.Zone1, SoundEffectTypeEnum.Effect));
            // Zone2 was never registered, so looking it up throws KeyNotFoundException.
            Assert.Throws<KeyNotFoundException>(() => sounds.GetSoundObjectList(MusicLocationEnum.Zone2, SoundEffectTypeEnum.Music));
        }

        [Fact]
        public void MenuIndex_ClampsWhenSet()
        {
            Play.Restart();
            StartScreen start = (StartScreen)Play.Active;

            // Values are clamped to 0 through 3, so -3 reads back as 0 and 9 reads back as 3.
            start.SelectedIndex = -3;
            Assert.Equal(0, start.SelectedIndex);
            start.SelectedIndex = 9;
            Assert.Equal(3, start.SelectedIndex);
            // Puts the selection of the shared active screen back on the first entry.
            start.SelectedIndex = 0;
        }
    }
}
