using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The music tracks by name: Main, MainMenu, Castle, Dungeon, Fight, Grove, Town, Witch.
/// </summary>
public class SoundManager : MonoBehaviour
{
    public Dictionary<string, AudioSource> tracks = new Dictionary<string, AudioSource>();

    /// <summary>
    /// Stops the track named stop and plays the track named play.
    /// </summary>
    public void Stop(string play, string stop)
    {
        tracks[stop].Stop();
        tracks[play].Play();
    }
}
