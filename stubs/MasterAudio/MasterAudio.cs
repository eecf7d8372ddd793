// Plain stand-in of Dark Tonic's Master Audio (sound effects and music playlists): no audio here, nothing is played.
namespace DarkTonic.MasterAudio
{
    public static class MasterAudio
    {
        public static void StartPlaylist(string playlistName)
        {
        }

        public static void PlaySound(string sType)
        {
        }
    }
}
