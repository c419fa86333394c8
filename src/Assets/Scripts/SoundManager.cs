namespace TCore
{
    public static class SoundManager
    {
        public static string SoundPlaying { get; private set; }

        public static void PlayShowPopup()
        {
            SoundPlaying = "ShowPopup";
        }
    }
}
