namespace I2.Loc
{
    public static class ScriptLocalization
    {
        public static string tooltip_loading_scene_1
        {
            get { return LocalizationManager.GetTranslation("tooltip_loading_scene_1"); }
        }

        public static string tooltip_loading_scene_2
        {
            get { return LocalizationManager.GetTranslation("tooltip_loading_scene_2"); }
        }

        public static string tooltip_loading_scene_3
        {
            get { return LocalizationManager.GetTranslation("tooltip_loading_scene_3"); }
        }

        public static string tooltip_loading_scene_4
        {
            get { return LocalizationManager.GetTranslation("tooltip_loading_scene_4"); }
        }

        public static string tooltip_loading_scene_5
        {
            get { return LocalizationManager.GetTranslation("tooltip_loading_scene_5"); }
        }

        public static string tooltip_loading_scene_6
        {
            get { return LocalizationManager.GetTranslation("tooltip_loading_scene_6"); }
        }

        public static string tooltip_loading_scene_7
        {
            get { return LocalizationManager.GetTranslation("tooltip_loading_scene_7"); }
        }

        public static string tooltip_loading_scene_8
        {
            get { return LocalizationManager.GetTranslation("tooltip_loading_scene_8"); }
        }

        public static string tooltip_loading_scene_9
        {
            get { return LocalizationManager.GetTranslation("tooltip_loading_scene_9"); }
        }

        public static string tooltip_loading_scene_10
        {
            get { return LocalizationManager.GetTranslation("tooltip_loading_scene_10"); }
        }

        public static string tooltip_loading_scene_11
        {
            get { return LocalizationManager.GetTranslation("tooltip_loading_scene_11"); }
        }

        public static string notifi_unlock_aircraft_first
        {
            get { return LocalizationManager.GetTranslation("notifi_unlock_aircraft_first"); }
        }

        public static string boss_time
        {
            get { return LocalizationManager.GetTranslation("boss_time"); }
        }

        public static string msg_use_another_aircraft
        {
            get { return LocalizationManager.GetTranslation("msg_use_another_aircraft"); }
        }

        public static string msg_invite_user_offline
        {
            get { return LocalizationManager.GetTranslation("msg_invite_user_offline"); }
        }

        public static string msg_you_have_invited_to_friend
        {
            get { return LocalizationManager.GetTranslation("msg_you_have_invited_to_friend"); }
        }

        public static string msg_invite_user_busy
        {
            get { return LocalizationManager.GetTranslation("msg_invite_user_busy"); }
        }

        public static string msg_invite_server_maintain
        {
            get { return LocalizationManager.GetTranslation("msg_invite_server_maintain"); }
        }

        public static string msg_invite_duplicate_invite
        {
            get { return LocalizationManager.GetTranslation("msg_invite_duplicate_invite"); }
        }

        public static string msg_invite_timeout
        {
            get { return LocalizationManager.GetTranslation("msg_invite_timeout"); }
        }
    }
}
