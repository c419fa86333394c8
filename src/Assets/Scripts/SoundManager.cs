/*
 * Tracks by name the last sound and the last music requested, without playing any audio itself.
 * Each Play call records a name, and each Stop call clears the music only if that exact track is
 * current.
 */
namespace TCore
{
    public static class SoundManager
    {
        public static string SoundPlaying { get; private set; }

        public static string MusicPlaying { get; private set; }

        public static void PlayShowPopup()
        {
            SoundPlaying = "ShowPopup";
        }

        public static void PlayClickButton()
        {
            SoundPlaying = "ClickButton";
        }

        public static void PlayHomeBG()
        {
            MusicPlaying = "HomeBG";
        }

        public static void StopMainBG()
        {
            // Stopping leaves any other track, such as HomeBG, in place.
            if (MusicPlaying == "MainBG")
            {
                MusicPlaying = null;
            }
        }

        public static void StopMain2BG()
        {
            if (MusicPlaying == "Main2BG")
            {
                MusicPlaying = null;
            }
        }

        public static void SoundBullet_Enemy()
        {
            SoundPlaying = "Bullet_Enemy";
        }
    }
}
