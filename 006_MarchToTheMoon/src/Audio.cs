using System.Collections.Generic;
using FlatRedBall;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Media;

namespace MarchToTheMoon
{
    /// <summary>
    /// The game's sounds by name (content/audio/sfx/NAME.wav, loaded once and kept) and its music
    /// (content/audio/music/SONG.ogg), one song at a time, repeating.
    /// </summary>
    public class Audio
    {
        public enum SongName { Title, Act1, Act2, Act3, Act4 }

        static readonly string[] MenuSounds = { "click", "accept", "back", "error" };
        static readonly string[] GameplaySounds =
        {
            "hit", "hurt_1", "hurt_2", "hurt_3", "hurt_4", "boss_1", "boss_2", "boss_3", "boss_4", "low_hp_1", "low_hp_2",
            "low_mp_1", "low_mp_2", "died_1", "died_2", "eat_1", "eat_2", "rune_1", "rune_2", "dash", "explosion",
            "gun_shot", "gun_hit", "laser", "healing"
        };

        Dictionary<string, SoundEffect> mSounds;

        /// <summary>The song playing, or null before any.</summary>
        public SongName? CurrentSong { get; private set; }

        public void Initialize()
        {
            mSounds = new Dictionary<string, SoundEffect>();
        }

        /// <summary>Loads the menu sounds.</summary>
        public void LoadFirst()
        {
            foreach (string name in MenuSounds) Load(name);
        }

        /// <summary>Loads the sounds of play.</summary>
        public void LoadSecond()
        {
            foreach (string name in GameplaySounds) Load(name);
        }

        SoundEffect Load(string name)
        {
            SoundEffect sound;
            if (!mSounds.TryGetValue(name, out sound))
            {
                sound = FlatRedBallServices.Load<SoundEffect>("content/audio/sfx/" + name + ".wav", FlatRedBallServices.GlobalContentManager);
                mSounds[name] = sound;
            }
            return sound;
        }

        public void AddSFX(string name)
        {
            Load(name).Play();
        }

        /// <summary>Starts the song unless it is already playing; a song whose file is not there stays silent.</summary>
        public void PlayMusic(SongName song)
        {
            if (CurrentSong == song)
            {
                return;
            }
            CurrentSong = song;
            Song music = FlatRedBallServices.Load<Song>("content/audio/music/" + song.ToString().ToLowerInvariant() + ".ogg", FlatRedBallServices.GlobalContentManager);
            if (music != null)
            {
                MediaPlayer.Play(music);
            }
        }
    }
}
