namespace TCore
{
    public static class SoundManager
    {
        public static string SoundPlaying { get; private set; }

        public static void PlayShowPopup()
        {
            SoundPlaying = "ShowPopup";
        }

        public static void SoundBullet_Enemy()
        {
            SoundPlaying = "Bullet_Enemy";
        }
    }
}
