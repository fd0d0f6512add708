/*
 * Plays a list of songs in rotation and plays sound effects, under shared static state: the
 * enabled flag, the two volumes, and the song list and index held with it. UpdatePlayback starts
 * the next song when asked to, or when nothing is playing. It loads every song on its first run.
 * PlaySong plays a single song outside the rotation. Volumes are kept as whole steps from 1 to 10
 * and become fractions from 0.1 to 1.0 when applied.
 */
using System;
using FlatRedBall;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Media;

/// <summary>
/// Plays the songs in turn while enabled, plays sound effects, and holds the music and effects
/// volumes (1 to 10).
/// </summary>
internal sealed partial class MusicPlaylist
{
    static bool enabled;
    static int musicVolume = 10;
    static int effectsVolume = 10;

    static void UpdatePlayback(object sender, EventArgs e)
    {
        UpdatePlayback(false);
    }

    /// <summary>When enabled and nothing plays (or when started), the next song of the list plays.</summary>
    static void UpdatePlayback(bool start)
    {
        // With start false, a song that is playing or paused blocks the call. With start true, the
        // next song replaces whatever is playing.
        if (!enabled || (!start && MediaPlayer.State != MediaState.Stopped))
        {
            return;
        }
        // Songs load only once, through the global content manager, in the order of songNames, so
        // index positions match the names.
        if (!loaded)
        {
            foreach (string name in songNames)
            {
                songs.Add(FlatRedBallServices.Load<Song>(name, FlatRedBallServices.GlobalContentManager));
            }
            loaded = true;
        }
        Play(songs[currentSong]);
        // The index wraps around. With 3 songs, after index 2 plays it returns to 0.
        currentSong = (currentSong + 1) % songs.Count;
    }

    static void Play(Song song)
    {
        if (song != null)
        {
            MediaPlayer.Play(song);
        }
    }

    public static void SetEnabled(bool value)
    {
        enabled = value;
        if (!enabled)
        {
            // Disabling stops the current song. Enabling does not start one, because
            // UpdatePlayback has to run again for that.
            MediaPlayer.Stop();
        }
    }

    public static void PlaySong(string name)
    {
        if (enabled)
        {
            // currentSong is left alone, so once this song stops, the next UpdatePlayback carries
            // on with the rotation where it was.
            Play(FlatRedBallServices.Load<Song>(name, FlatRedBallServices.GlobalContentManager));
        }
    }

    public static void PlaySound(string name)
    {
        // Effects play whether or not music is enabled. A volume of 7 is passed as 0.7, with pitch
        // 0 and pan 0.
        FlatRedBallServices.Load<SoundEffect>(name, FlatRedBallServices.GlobalContentManager).Play(effectsVolume / 10f, 0, 0);
    }

    public static int GetMusicVolume() { return musicVolume; }
    public static int GetEffectsVolume() { return effectsVolume; }

    /// <summary>A value outside 1 to 10 is refused.</summary>
    public static void SetMusicVolume(int value)
    {
        // A refused value leaves both the stored volume and the player volume unchanged.
        if (value < 1 || value > 10) return;
        musicVolume = value;
        // For example, a volume of 4 sets the player to 0.4.
        MediaPlayer.Volume = value / 10f;
    }

    public static void SetEffectsVolume(int value)
    {
        if (value < 1 || value > 10) return;
        // The value is only stored. PlaySound applies it to each effect as it plays.
        effectsVolume = value;
    }

    public static void SetVolumes(int music, int effects)
    {
        // Each value is checked on its own, so a refused music value still lets a valid effects
        // value through.
        SetMusicVolume(music);
        SetEffectsVolume(effects);
    }
}
