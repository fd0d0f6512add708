/*
 * Keeps a static list of song names. Its static constructor subscribes UpdatePlayback to
 * MediaPlayer state changes, calls it once and sets inserted.
 */
using System;
using Microsoft.Xna;
using Microsoft.Xna.Framework.Media;
using System.Collections.Generic;

internal sealed partial class MusicPlaylist
{
    static List<Song> songs = new List<Song>();
    static List<string> songNames = new List<string>()
    { 
        "dragoelectro7",
        "bentac",
        "amongtherust",
        "toystore",
        "shorecliffs"
    };

    static int currentSong = 0;
    static bool inserted = false;
    static bool loaded = false;

    /// <summary>
    /// The static constructor runs once, before the type is first used, so the subscription is made
    /// only once.
    /// </summary>
    static MusicPlaylist()
    {
        MediaPlayer.MediaStateChanged += new EventHandler<EventArgs>(UpdatePlayback);
        UpdatePlayback(true);
        inserted = true;
    }

    private sealed class TrackEntry
    {
        public string Title;
    }
}
