// Stand-in for Master Audio: nothing is heard here; each call writes what would be heard as a line.
namespace DarkTonic.MasterAudio;

public static class MasterAudio
{
    public static void StartPlaylist(string playlistName)
    {
        UnityEngine.Debug.Log("Playlist " + playlistName);
    }

    public static void StopAllPlaylists()
    {
        UnityEngine.Debug.Log("Playlists stopped");
    }

    public static void PlaySound(string sType, float volumePercentage = 1, float? pitch = null, float delaySoundTime = 0)
    {
        UnityEngine.Debug.Log("Sound " + sType + (delaySoundTime > 0 ? " in " + delaySoundTime + " s" : ""));
    }
}
