/*
 * Shared enumerations that tag game objects and set weapon and barrier tiers, enemy kinds, cache
 * contents, and the music locations and playback actions that the sound code switches on.
 */
using Microsoft.Xna.Framework;

namespace RedSector
{
    public enum GameObjectTypeEnum
    {
        Ship,
        Nature,
        Projectile,
        Cache
    }

    public enum PrimaryWeaponsTypeEnum
    {
        None,
        MassDriverLevel1,
        MassDriverLevel2,
        PlasmaLevel1,
        PlasmaLevel2,
        PointLaserLevel1,
        PointLaserLevel2
    }

    public enum SecondaryWeaponsTypeEnum
    {
        None,
        DumbMissiles,
        HeatSeekerMissiles
    }

    public enum EnemyTypeEnum
    {
        MiniFighter,
        Generator,
        Drone,
        Dragonfly,
        /// <summary>
        /// Hero treats Boss differently on death: it spawns two explosions offset on either side of
        /// the enemy instead of one at its centre.
        /// </summary>
        Boss
    }

    public enum SpecialWeaponsTypeEnum
    {
        None,
        EMP,
        MissileBarrier,
        TractorBeam,
        CloakingDevice
    }

    public enum BarrierTypeEnum
    {
        None,
        Level1,
        Level2,
        Level3,
        Level4
    }

    public enum CacheTypeEnum
    {
        PrimaryWeapons,
        SecondaryWeapons,
        RepairKit,
        Reward
    }

    /// <summary>
    /// PauseScreen.ChangeTrackPlayState maps each member to one SoundEffectInstance call: Play,
    /// Pause, Resume or Stop.
    /// </summary>
    public enum MusicActionStateEnum
    {
        Start,
        Pause,
        Resume,
        Stop
    }

    /// <summary>
    /// Paired with SoundEffectTypeEnum, this forms the key PauseScreen passes to
    /// SoundManager.GetSoundObjectList to pick menu effects and pause music.
    /// </summary>
    public enum MusicLocationEnum
    {
        MenuScreen,
        CharacterSelectScreen,
        Zone1,
        Zone2,
        Pause,
        Cinema,
        EndCredits
    }

    public enum SoundEffectTypeEnum
    {
        Music,
        Effect
    }
}
