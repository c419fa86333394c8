/*
 * Exposes each localization term used from script as a static string property. Every getter passes
 * a fixed key, spelled like the property name, to I2 Localization's
 * LocalizationManager.GetTranslation and returns the result. Nothing is cached, so each read looks
 * the term up again, and text read after a language change comes from the new language. Renaming a
 * property does not move its term, while editing the quoted key changes which term is looked up.
 * The property name and the key are kept in step only by hand.
 */
namespace I2.Loc
{
    public static class ScriptLocalization
    {
        /// <summary>
        /// The loading tooltips form a run numbered 1 to 11 with no gaps. A tip chosen by number
        /// must stay inside that range; for example, tip 3 reads the term tooltip_loading_scene_3,
        /// and no twelfth property exists.
        /// </summary>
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

        /// <summary>
        /// Notification and message terms mostly start with notifi_ or msg_, with
        /// ms_notifi_finish_event as the one ms_ key. The prefix is part of the term name, so it
        /// must match the source text exactly.
        /// </summary>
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

        /// <summary>
        /// Six invite outcomes each have their own term: user offline, already invited, user busy,
        /// server maintenance, duplicate invite and timeout. Each outcome therefore maps to a
        /// separate getter, not to one shared text.
        /// </summary>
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

        public static string claimed_reward
        {
            get { return LocalizationManager.GetTranslation("claimed_reward"); }
        }

        public static string complete
        {
            get { return LocalizationManager.GetTranslation("complete"); }
        }

        /// <summary>
        /// day and days are separate terms, and this class does not choose between them. The caller
        /// picks singular or plural, for example day for 1 and days for 3. month_plural further
        /// down has no singular counterpart here.
        /// </summary>
        public static string day
        {
            get { return LocalizationManager.GetTranslation("day"); }
        }

        public static string days
        {
            get { return LocalizationManager.GetTranslation("days"); }
        }

        public static string end_in
        {
            get { return LocalizationManager.GetTranslation("end_in"); }
        }

        public static string gold
        {
            get { return LocalizationManager.GetTranslation("gold"); }
        }

        public static string highest_wave
        {
            get { return LocalizationManager.GetTranslation("highest_wave"); }
        }

        public static string life
        {
            get { return LocalizationManager.GetTranslation("life"); }
        }

        public static string ms_notifi_finish_event
        {
            get { return LocalizationManager.GetTranslation("ms_notifi_finish_event"); }
        }

        public static string msg_ban_for_1_day
        {
            get { return LocalizationManager.GetTranslation("msg_ban_for_1_day"); }
        }

        /// <summary>
        /// Several terms read like the start of a phrase, such as end_in, open_in and
        /// msg_event_will_end_in. Since these getters take no arguments, any time or count shown
        /// with them has to be joined or formatted outside this class.
        /// </summary>
        public static string msg_event_will_end_in
        {
            get { return LocalizationManager.GetTranslation("msg_event_will_end_in"); }
        }

        public static string msg_extra_level_have_to_use
        {
            get { return LocalizationManager.GetTranslation("msg_extra_level_have_to_use"); }
        }

        public static string msg_force_update
        {
            get { return LocalizationManager.GetTranslation("msg_force_update"); }
        }

        public static string msg_not_started_yet
        {
            get { return LocalizationManager.GetTranslation("msg_not_started_yet"); }
        }

        public static string msg_server_maintain
        {
            get { return LocalizationManager.GetTranslation("msg_server_maintain"); }
        }

        public static string msg_unlock_by_level
        {
            get { return LocalizationManager.GetTranslation("msg_unlock_by_level"); }
        }

        public static string notifi_ads_not_available
        {
            get { return LocalizationManager.GetTranslation("notifi_ads_not_available"); }
        }

        /// <summary>
        /// Connection failure and a missing network are two distinct terms,
        /// notifi_failed_to_connect and notifi_network_not_found, so the two cases can show
        /// different text.
        /// </summary>
        public static string notifi_failed_to_connect
        {
            get { return LocalizationManager.GetTranslation("notifi_failed_to_connect"); }
        }

        public static string notifi_get_gold_infinity_pack
        {
            get { return LocalizationManager.GetTranslation("notifi_get_gold_infinity_pack"); }
        }

        public static string notifi_network_not_found
        {
            get { return LocalizationManager.GetTranslation("notifi_network_not_found"); }
        }

        public static string notifi_pvp_coming_soon
        {
            get { return LocalizationManager.GetTranslation("notifi_pvp_coming_soon"); }
        }

        public static string notifi_pvp_disconnect_server
        {
            get { return LocalizationManager.GetTranslation("notifi_pvp_disconnect_server"); }
        }

        public static string notifi_pvp_more_gold
        {
            get { return LocalizationManager.GetTranslation("notifi_pvp_more_gold"); }
        }

        public static string open_in
        {
            get { return LocalizationManager.GetTranslation("open_in"); }
        }

        public static string power_up
        {
            get { return LocalizationManager.GetTranslation("power_up"); }
        }

        /// <summary>
        /// rank is a single general term, separate from the six grade terms rank_c to rank_sss
        /// further down.
        /// </summary>
        public static string rank
        {
            get { return LocalizationManager.GetTranslation("rank"); }
        }

        public static string start
        {
            get { return LocalizationManager.GetTranslation("start"); }
        }

        public static string ticket
        {
            get { return LocalizationManager.GetTranslation("ticket"); }
        }

        public static string vip_daily_rewards
        {
            get { return LocalizationManager.GetTranslation("vip_daily_rewards"); }
        }

        public static string win_rate
        {
            get { return LocalizationManager.GetTranslation("win_rate"); }
        }

        /// <summary>
        /// Royalty pack terms use two stems, royalty_pack in title_reward_from_royalty_pack and the
        /// msg_royalty_pack_ keys, and royal_pack in the royal_pack_ keys. Keys are looked up
        /// exactly as written, so each stem names its own set of terms.
        /// </summary>
        public static string title_reward_from_royalty_pack
        {
            get { return LocalizationManager.GetTranslation("title_reward_from_royalty_pack"); }
        }

        public static string royal_pack_month_title
        {
            get { return LocalizationManager.GetTranslation("royal_pack_month_title"); }
        }

        public static string msg_item_sold_out
        {
            get { return LocalizationManager.GetTranslation("msg_item_sold_out"); }
        }

        /// <summary>
        /// gem is declared far from gold. Property order means nothing to the lookup, which goes by
        /// key alone.
        /// </summary>
        public static string gem
        {
            get { return LocalizationManager.GetTranslation("gem"); }
        }

        /// <summary>
        /// Notifi_HaveReceived_ChangeKey and purchaseToGetVip break the lower-case underscore
        /// pattern of the other keys. Each is passed exactly as written, and whether a differently
        /// cased term would match is decided by LocalizationManager, not by this class.
        /// </summary>
        public static string Notifi_HaveReceived_ChangeKey
        {
            get { return LocalizationManager.GetTranslation("Notifi_HaveReceived_ChangeKey"); }
        }

        public static string royal_pack_revive_cost
        {
            get { return LocalizationManager.GetTranslation("royal_pack_revive_cost"); }
        }

        public static string royal_pack_percent_gold_level
        {
            get { return LocalizationManager.GetTranslation("royal_pack_percent_gold_level"); }
        }

        public static string royal_pack_gold_daily
        {
            get { return LocalizationManager.GetTranslation("royal_pack_gold_daily"); }
        }

        public static string royal_pack_gem_daily
        {
            get { return LocalizationManager.GetTranslation("royal_pack_gem_daily"); }
        }

        public static string royal_pack_extra_aircraft_skill
        {
            get { return LocalizationManager.GetTranslation("royal_pack_extra_aircraft_skill"); }
        }

        public static string purchaseToGetVip
        {
            get { return LocalizationManager.GetTranslation("purchaseToGetVip"); }
        }

        /// <summary>
        /// Restoring purchases has a success term and a failure term. These getters only supply the
        /// text; they report no result themselves.
        /// </summary>
        public static string notifi_purchases_restored_success
        {
            get { return LocalizationManager.GetTranslation("notifi_purchases_restored_success"); }
        }

        public static string notifi_purchases_restored_failed
        {
            get { return LocalizationManager.GetTranslation("notifi_purchases_restored_failed"); }
        }

        public static string msg_royalty_pack_is_trial
        {
            get { return LocalizationManager.GetTranslation("msg_royalty_pack_is_trial"); }
        }

        public static string msg_royalty_pack_is_subscribed
        {
            get { return LocalizationManager.GetTranslation("msg_royalty_pack_is_subscribed"); }
        }

        public static string msg_reach_max_vip
        {
            get { return LocalizationManager.GetTranslation("msg_reach_max_vip"); }
        }

        public static string msg_more_point_to_vip
        {
            get { return LocalizationManager.GetTranslation("msg_more_point_to_vip"); }
        }

        public static string msg_item_not_in_shop
        {
            get { return LocalizationManager.GetTranslation("msg_item_not_in_shop"); }
        }

        public static string month_plural
        {
            get { return LocalizationManager.GetTranslation("month_plural"); }
        }

        /// <summary>
        /// The request and donation terms cover a full request, a duplicate, not enough quota, a
        /// request no longer available, not enough cards, and donating to oneself. you_request and
        /// name_request are declared among them.
        /// </summary>
        public static string msg_request_fully
        {
            get { return LocalizationManager.GetTranslation("msg_request_fully"); }
        }

        public static string msg_request_duplicate
        {
            get { return LocalizationManager.GetTranslation("msg_request_duplicate"); }
        }

        public static string you_request
        {
            get { return LocalizationManager.GetTranslation("you_request"); }
        }

        /// <summary>
        /// The six grade terms use the same suffixes as the skill_rank_ and activevalue_rank_
        /// columns of WingSheet and WingmanSheet, so one suffix names both a column and its display
        /// term. For example, ss pairs rank_ss with skill_rank_ss and activevalue_rank_ss.
        /// </summary>
        public static string rank_c
        {
            get { return LocalizationManager.GetTranslation("rank_c"); }
        }

        public static string rank_b
        {
            get { return LocalizationManager.GetTranslation("rank_b"); }
        }

        public static string rank_a
        {
            get { return LocalizationManager.GetTranslation("rank_a"); }
        }

        public static string rank_s
        {
            get { return LocalizationManager.GetTranslation("rank_s"); }
        }

        public static string rank_ss
        {
            get { return LocalizationManager.GetTranslation("rank_ss"); }
        }

        public static string rank_sss
        {
            get { return LocalizationManager.GetTranslation("rank_sss"); }
        }

        public static string name_request
        {
            get { return LocalizationManager.GetTranslation("name_request"); }
        }

        public static string msg_request_not_enough_quota
        {
            get { return LocalizationManager.GetTranslation("msg_request_not_enough_quota"); }
        }

        public static string msg_request_no_longer_available
        {
            get { return LocalizationManager.GetTranslation("msg_request_no_longer_available"); }
        }

        public static string msg_not_enough_card
        {
            get { return LocalizationManager.GetTranslation("msg_not_enough_card"); }
        }

        public static string msg_cant_donate_yourself
        {
            get { return LocalizationManager.GetTranslation("msg_cant_donate_yourself"); }
        }
    }
}
