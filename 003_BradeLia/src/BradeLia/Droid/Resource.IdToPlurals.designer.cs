namespace BradeLia.Droid
{
    /// <summary>
    /// Defines the <see cref="Resource" />
    /// </summary>
    public partial class Resource
    {
        /// <summary>
        /// Defines the <see cref="Id" />
        /// </summary>
        public partial class Id
        {
            /// <summary>
            /// Initializes static members of the <see cref="Id"/> class.
            /// </summary>
            static Id()
            {
                // This hands control to the Xamarin.Android runtime, which rewrites resource
                // identifiers in referenced libraries so they match the values assigned to this
                // app's package. A static constructor runs only once per type, and only when the
                // type is first initialized. Constants are copied into calling code at compile
                // time, so reading one never triggers this constructor. Only a non-constant static
                // member or a reflective access does.
                global::Android.Runtime.ResourceIdManager.UpdateIdValues();
            }

            /// <summary>
            /// Initializes a new instance of the <see cref="Id"/> class.
            /// </summary>
            private Id()
            {
            }
        }

        /// <summary>
        /// Defines the <see cref="Integer" />
        /// </summary>
        public class Integer
        {
            // aapt resource value: 0x7f0c0000
            public const int abc_config_activityDefaultDur = 2131492864;

            // aapt resource value: 0x7f0c0001
            public const int abc_config_activityShortDur = 2131492865;

            // aapt resource value: 0x7f0c0002
            public const int app_bar_elevation_anim_duration = 2131492866;

            // aapt resource value: 0x7f0c0003
            public const int bottom_sheet_slide_duration = 2131492867;

            // aapt resource value: 0x7f0c0004
            public const int cancel_button_image_alpha = 2131492868;

            // aapt resource value: 0x7f0c0005
            public const int config_navAnimTime = 2131492869;

            // aapt resource value: 0x7f0c0006
            public const int config_tooltipAnimTime = 2131492870;

            // aapt resource value: 0x7f0c0007
            public const int design_snackbar_text_max_lines = 2131492871;

            // aapt resource value: 0x7f0c0008
            public const int design_tab_indicator_anim_duration_ms = 2131492872;

            // aapt resource value: 0x7f0c0009
            public const int google_play_services_version = 2131492873;

            // aapt resource value: 0x7f0c000a
            public const int hide_password_duration = 2131492874;

            // aapt resource value: 0x7f0c000b
            public const int mtrl_badge_max_character_count = 2131492875;

            // aapt resource value: 0x7f0c000c
            public const int mtrl_btn_anim_delay_ms = 2131492876;

            // aapt resource value: 0x7f0c000d
            public const int mtrl_btn_anim_duration_ms = 2131492877;

            // aapt resource value: 0x7f0c000e
            public const int mtrl_calendar_header_orientation = 2131492878;

            // aapt resource value: 0x7f0c000f
            public const int mtrl_calendar_selection_text_lines = 2131492879;

            // aapt resource value: 0x7f0c0010
            public const int mtrl_calendar_year_selector_span = 2131492880;

            // aapt resource value: 0x7f0c0011
            public const int mtrl_card_anim_delay_ms = 2131492881;

            // aapt resource value: 0x7f0c0012
            public const int mtrl_card_anim_duration_ms = 2131492882;

            // aapt resource value: 0x7f0c0013
            public const int mtrl_chip_anim_duration = 2131492883;

            // aapt resource value: 0x7f0c0014
            public const int mtrl_tab_indicator_anim_duration_ms = 2131492884;

            // aapt resource value: 0x7f0c0015
            public const int onboarding_circle_indicator_orientation = 2131492885;

            // aapt resource value: 0x7f0c0016
            public const int show_password_duration = 2131492886;

            // aapt resource value: 0x7f0c0017
            public const int status_bar_notification_info_maxnum = 2131492887;

            /// <summary>
            /// Initializes static members of the <see cref="Integer"/> class.
            /// </summary>
            static Integer()
            {
                // Each value follows the Android resource id layout 0xPPTTEEEE: package, type,
                // entry. For example, 0x7f0c0000 is package 0x7f, type 0x0c (integers in this
                // build) and entry 0, which gives 2131492864 in decimal. The next entry,
                // 0x7f0c0001, is 2131492865. The decimal constant and the hex comment above it
                // must always agree, because the runtime looks resources up by that number and
                // never by name. A wrong number silently loads a different resource, or none at
                // all.
                global::Android.Runtime.ResourceIdManager.UpdateIdValues();
            }

            /// <summary>
            /// Initializes a new instance of the <see cref="Integer"/> class.
            /// </summary>
            private Integer()
            {
            }
        }

        /// <summary>
        /// Defines the <see cref="Interpolator" />
        /// </summary>
        public class Interpolator
        {
            // aapt resource value: 0x7f0d0000
            public const int btn_checkbox_checked_mtrl_animation_interpolator_0 = 2131558400;

            // aapt resource value: 0x7f0d0001
            public const int btn_checkbox_checked_mtrl_animation_interpolator_1 = 2131558401;

            // aapt resource value: 0x7f0d0002
            public const int btn_checkbox_unchecked_mtrl_animation_interpolator_0 = 2131558402;

            // aapt resource value: 0x7f0d0003
            public const int btn_checkbox_unchecked_mtrl_animation_interpolator_1 = 2131558403;

            // aapt resource value: 0x7f0d0004
            public const int btn_radio_to_off_mtrl_animation_interpolator_0 = 2131558404;

            // aapt resource value: 0x7f0d0005
            public const int btn_radio_to_on_mtrl_animation_interpolator_0 = 2131558405;

            // aapt resource value: 0x7f0d0006
            public const int fast_out_slow_in = 2131558406;

            // aapt resource value: 0x7f0d0007
            public const int mtrl_fast_out_linear_in = 2131558407;

            // aapt resource value: 0x7f0d0008
            public const int mtrl_fast_out_slow_in = 2131558408;

            // aapt resource value: 0x7f0d0009
            public const int mtrl_linear = 2131558409;

            // aapt resource value: 0x7f0d000a
            public const int mtrl_linear_out_slow_in = 2131558410;

            /// <summary>
            /// Initializes static members of the <see cref="Interpolator"/> class.
            /// </summary>
            static Interpolator()
            {
                // This type uses type byte 0x0d, so its ids start at 0x7f0d0000 = 2131558400 and
                // rise by one per entry, up to 0x7f0d000a = 2131558410. The resource tool assigns
                // the type byte per build from the set of resource types present. Adding or
                // removing a whole resource type in the project can shift every id in this and
                // later classes. This is why the values are regenerated rather than edited by
                // hand.
                global::Android.Runtime.ResourceIdManager.UpdateIdValues();
            }

            /// <summary>
            /// Initializes a new instance of the <see cref="Interpolator"/> class.
            /// </summary>
            private Interpolator()
            {
            }
        }

        /// <summary>
        /// Defines the <see cref="Layout" />
        /// </summary>
        public partial class Layout
        {
            // aapt resource value: 0x7f0e0000
            public const int abc_action_bar_title_item = 2131623936;

            // aapt resource value: 0x7f0e0001
            public const int abc_action_bar_up_container = 2131623937;

            // aapt resource value: 0x7f0e0002
            public const int abc_action_menu_item_layout = 2131623938;

            // aapt resource value: 0x7f0e0003
            public const int abc_action_menu_layout = 2131623939;

            // aapt resource value: 0x7f0e0004
            public const int abc_action_mode_bar = 2131623940;

            // aapt resource value: 0x7f0e0005
            public const int abc_action_mode_close_item_material = 2131623941;

            // aapt resource value: 0x7f0e0006
            public const int abc_activity_chooser_view = 2131623942;

            // aapt resource value: 0x7f0e0007
            public const int abc_activity_chooser_view_list_item = 2131623943;

            // aapt resource value: 0x7f0e0008
            public const int abc_alert_dialog_button_bar_material = 2131623944;

            // aapt resource value: 0x7f0e0009
            public const int abc_alert_dialog_material = 2131623945;

            // aapt resource value: 0x7f0e000a
            public const int abc_alert_dialog_title_material = 2131623946;

            // aapt resource value: 0x7f0e000b
            public const int abc_cascading_menu_item_layout = 2131623947;

            // aapt resource value: 0x7f0e000c
            public const int abc_dialog_title_material = 2131623948;

            // aapt resource value: 0x7f0e000d
            public const int abc_expanded_menu_layout = 2131623949;

            // aapt resource value: 0x7f0e000e
            public const int abc_list_menu_item_checkbox = 2131623950;

            // aapt resource value: 0x7f0e000f
            public const int abc_list_menu_item_icon = 2131623951;

            // aapt resource value: 0x7f0e0010
            public const int abc_list_menu_item_layout = 2131623952;

            // aapt resource value: 0x7f0e0011
            public const int abc_list_menu_item_radio = 2131623953;

            // aapt resource value: 0x7f0e0012
            public const int abc_popup_menu_header_item_layout = 2131623954;

            // aapt resource value: 0x7f0e0013
            public const int abc_popup_menu_item_layout = 2131623955;

            // aapt resource value: 0x7f0e0014
            public const int abc_screen_content_include = 2131623956;

            // aapt resource value: 0x7f0e0015
            public const int abc_screen_simple = 2131623957;

            // aapt resource value: 0x7f0e0016
            public const int abc_screen_simple_overlay_action_mode = 2131623958;

            // aapt resource value: 0x7f0e0017
            public const int abc_screen_toolbar = 2131623959;

            // aapt resource value: 0x7f0e0018
            public const int abc_search_dropdown_item_icons_2line = 2131623960;

            // aapt resource value: 0x7f0e0019
            public const int abc_search_view = 2131623961;

            // aapt resource value: 0x7f0e001a
            public const int abc_select_dialog_material = 2131623962;

            // aapt resource value: 0x7f0e001b
            public const int abc_tooltip = 2131623963;

            // aapt resource value: 0x7f0e001c
            public const int account_merge = 2131623964;

            // aapt resource value: 0x7f0e001d
            public const int activity_main = 2131623965;

            // aapt resource value: 0x7f0e001e
            public const int adddocument_fragment = 2131623966;

            // aapt resource value: 0x7f0e001f
            public const int agree_privacy_condition = 2131623967;

            // aapt resource value: 0x7f0e0020
            public const int agree_terms_and_condition = 2131623968;

            // aapt resource value: 0x7f0e0021
            public const int agree_terms_and_condition_uid = 2131623969;

            // aapt resource value: 0x7f0e0022
            public const int amu_info_window = 2131623970;

            // aapt resource value: 0x7f0e0023
            public const int amu_text_bubble = 2131623971;

            // aapt resource value: 0x7f0e0024
            public const int amu_webview = 2131623972;

            // aapt resource value: 0x7f0e0025
            public const int app_bar = 2131623973;

            // aapt resource value: 0x7f0e0026
            public const int app_maintenance_layout = 2131623974;

            // aapt resource value: 0x7f0e0027
            public const int app_update_layout = 2131623975;

            // aapt resource value: 0x7f0e0028
            public const int automatic_debit_help_fragment_layout = 2131623976;

            // aapt resource value: 0x7f0e0029
            public const int automatic_debit_list_item = 2131623977;

            // aapt resource value: 0x7f0e002a
            public const int automatic_debit_registration_first_step_fragment = 2131623978;

            // aapt resource value: 0x7f0e002b
            public const int automatic_debit_registration_preview_info_fragment = 2131623979;

            // aapt resource value: 0x7f0e002c
            public const int automatic_debit_registration_second_step_fragment = 2131623980;

            // aapt resource value: 0x7f0e002d
            public const int banks_layout = 2131623981;

            // aapt resource value: 0x7f0e002e
            public const int browser_actions_context_menu_page = 2131623982;

            // aapt resource value: 0x7f0e002f
            public const int browser_actions_context_menu_row = 2131623983;

            // aapt resource value: 0x7f0e0030
            public const int certificate_ownership_fragment = 2131623984;

            // aapt resource value: 0x7f0e0031
            public const int changepassword_fragment = 2131623985;

            // aapt resource value: 0x7f0e0032
            public const int changeusername_fragment = 2131623986;

            // aapt resource value: 0x7f0e0033
            public const int changeusernamenewusername_fragment = 2131623987;

            // aapt resource value: 0x7f0e0034
            public const int checkin_fragment = 2131623988;

            // aapt resource value: 0x7f0e0035
            public const int completion_consent_fragment = 2131623989;

            // aapt resource value: 0x7f0e0036
            public const int completion_fragment = 2131623990;

            // aapt resource value: 0x7f0e0037
            public const int custom_dialog = 2131623991;

            // aapt resource value: 0x7f0e0038
            public const int deadline_lack_light_fragment = 2131623992;

            // aapt resource value: 0x7f0e0039
            public const int debt_division_banks_layout = 2131623993;

            // aapt resource value: 0x7f0e003a
            public const int debt_division_step_five_validation_fragment = 2131623994;

            // aapt resource value: 0x7f0e003b
            public const int debt_division_step_four_summary_fragment = 2131623995;

            // aapt resource value: 0x7f0e003c
            public const int debt_division_step_one_select_debts_fragment = 2131623996;

            // aapt resource value: 0x7f0e003d
            public const int debt_division_step_one_select_debts_item_fragment = 2131623997;

            // aapt resource value: 0x7f0e003e
            public const int debt_division_step_three_select_quotes_fragment = 2131623998;

            // aapt resource value: 0x7f0e003f
            public const int debt_division_step_three_select_quotes_item = 2131623999;

            // aapt resource value: 0x7f0e0040
            public const int debt_division_step_three_select_quotes_page_fragment = 2131624000;

            // aapt resource value: 0x7f0e0041
            public const int debt_division_step_two_select_payment_fragment = 2131624001;

            // aapt resource value: 0x7f0e0042
            public const int design_bottom_navigation_item = 2131624002;

            // aapt resource value: 0x7f0e0043
            public const int design_bottom_sheet_dialog = 2131624003;

            // aapt resource value: 0x7f0e0044
            public const int design_layout_snackbar = 2131624004;

            // aapt resource value: 0x7f0e0045
            public const int design_layout_snackbar_include = 2131624005;

            // aapt resource value: 0x7f0e0046
            public const int design_layout_tab_icon = 2131624006;

            // aapt resource value: 0x7f0e0047
            public const int design_layout_tab_text = 2131624007;

            // aapt resource value: 0x7f0e0048
            public const int design_menu_item_action_area = 2131624008;

            // aapt resource value: 0x7f0e0049
            public const int design_navigation_item = 2131624009;

            // aapt resource value: 0x7f0e004a
            public const int design_navigation_item_header = 2131624010;

            // aapt resource value: 0x7f0e004b
            public const int design_navigation_item_separator = 2131624011;

            // aapt resource value: 0x7f0e004c
            public const int design_navigation_item_subheader = 2131624012;

            // aapt resource value: 0x7f0e004d
            public const int design_navigation_menu = 2131624013;

            // aapt resource value: 0x7f0e004e
            public const int design_navigation_menu_item = 2131624014;

            // aapt resource value: 0x7f0e004f
            public const int design_text_input_end_icon = 2131624015;

            // aapt resource value: 0x7f0e0050
            public const int design_text_input_start_icon = 2131624016;

            // aapt resource value: 0x7f0e0051
            public const int dialog_deleteuser = 2131624017;

            // aapt resource value: 0x7f0e0052
            public const int dialog_fingerprint = 2131624018;

            // aapt resource value: 0x7f0e0053
            public const int dialog_generic = 2131624019;

            // aapt resource value: 0x7f0e0054
            public const int dialog_generic_error = 2131624020;

            // aapt resource value: 0x7f0e0055
            public const int dialog_generic_notconnection = 2131624021;

            // aapt resource value: 0x7f0e0056
            public const int dialog_generic_success = 2131624022;

            // aapt resource value: 0x7f0e0057
            public const int dialog_generic_warning = 2131624023;

            // aapt resource value: 0x7f0e0058
            public const int dialog_loading = 2131624024;

            // aapt resource value: 0x7f0e0059
            public const int dialog_message_actiondismiss = 2131624025;

            // aapt resource value: 0x7f0e005a
            public const int dialog_message_actiondismiss_br = 2131624026;

            // aapt resource value: 0x7f0e005b
            public const int dialog_message_not_found_cpf_register = 2131624027;

            // aapt resource value: 0x7f0e005c
            public const int dialog_notifications_debts_fees = 2131624028;

            // aapt resource value: 0x7f0e005d
            public const int dialog_notifications_invalid_data = 2131624029;

            // aapt resource value: 0x7f0e005e
            public const int dialog_notifications_invalid_data_login = 2131624030;

            // aapt resource value: 0x7f0e005f
            public const int dialog_notifications_sucess_user_alter = 2131624031;

            // aapt resource value: 0x7f0e0060
            public const int dialog_notifications_unregistered_user = 2131624032;

            // aapt resource value: 0x7f0e0061
            public const int dialog_scanning_for_fingerprint = 2131624033;

            // aapt resource value: 0x7f0e0062
            public const int dialogTimeOutOtp = 2131624034;

            // aapt resource value: 0x7f0e0063
            public const int document_selector_layout = 2131624035;

            // aapt resource value: 0x7f0e0064
            public const int document_selector_layout_cpf = 2131624036;

            // aapt resource value: 0x7f0e0065
            public const int dropdown_item = 2131624037;

            // aapt resource value: 0x7f0e0066
            public const int editprofile_fragment = 2131624038;

            // aapt resource value: 0x7f0e0067
            public const int emergency_menu_fragment_layout = 2131624039;

            // aapt resource value: 0x7f0e0068
            public const int empty_fragment = 2131624040;

            // aapt resource value: 0x7f0e0069
            public const int error_not_connection = 2131624041;

            // aapt resource value: 0x7f0e006a
            public const int error_retry = 2131624042;

            // aapt resource value: 0x7f0e006b
            public const int error_with_data = 2131624043;

            // aapt resource value: 0x7f0e006c
            public const int faq_layout_main = 2131624044;

            // aapt resource value: 0x7f0e006d
            public const int faq_layout_primary = 2131624045;

            // aapt resource value: 0x7f0e006e
            public const int faq_layout_secondary = 2131624046;

            // aapt resource value: 0x7f0e006f
            public const int finish_process_component_layout = 2131624047;

            // aapt resource value: 0x7f0e0070
            public const int finish_process_primary_button = 2131624048;

            // aapt resource value: 0x7f0e0071
            public const int finish_process_secondary_button = 2131624049;

            // aapt resource value: 0x7f0e0072
            public const int finish_process_text_button = 2131624050;

            // aapt resource value: 0x7f0e0073
            public const int finish_process_textview = 2131624051;

            // aapt resource value: 0x7f0e0074
            public const int finishcheckin_fragment = 2131624052;

            // aapt resource value: 0x7f0e0075
            public const int generic_modal_dialog_layout = 2131624053;

            // aapt resource value: 0x7f0e0076
            public const int historical_consumptions_chart_item = 2131624054;

            // aapt resource value: 0x7f0e0077
            public const int historical_consumptions_fragment = 2131624055;

            // aapt resource value: 0x7f0e0078
            public const int historical_consumptions_item = 2131624056;

            // aapt resource value: 0x7f0e0079
            public const int historical_invoice_detail_layout = 2131624057;

            // aapt resource value: 0x7f0e007a
            public const int historical_invoice_fragment = 2131624058;

            // aapt resource value: 0x7f0e007b
            public const int historical_invoice_item_recycler_layout = 2131624059;

            // aapt resource value: 0x7f0e007c
            public const int historical_payment_detail_fragment = 2131624060;

            // aapt resource value: 0x7f0e007d
            public const int historical_payment_fragment = 2131624061;

            // aapt resource value: 0x7f0e007e
            public const int historical_payment_table_adapter = 2131624062;

            // aapt resource value: 0x7f0e007f
            public const int item_divider = 2131624063;

            // aapt resource value: 0x7f0e0080
            public const int item_divider_vertical = 2131624064;

            // aapt resource value: 0x7f0e0081
            public const int layout_form_response = 2131624065;

            // aapt resource value: 0x7f0e0082
            public const int lgpd_bank_details_fragment = 2131624066;

            // aapt resource value: 0x7f0e0083
            public const int lgpd_bank_details_info_fragment = 2131624067;

            // aapt resource value: 0x7f0e0084
            public const int lgpd_email_invoice_details_fragment = 2131624068;

            // aapt resource value: 0x7f0e0085
            public const int lgpd_social_benefit_details_fragment = 2131624069;

            // aapt resource value: 0x7f0e0086
            public const int lgpd_social_benefit_details_info_fragment = 2131624070;

            // aapt resource value: 0x7f0e0087
            public const int lgpd_vital_customer_details_fragment = 2131624071;

            // aapt resource value: 0x7f0e0088
            public const int lgpd_vital_customer_details_info_fragment = 2131624072;

            // aapt resource value: 0x7f0e0089
            public const int listsupply = 2131624073;

            // aapt resource value: 0x7f0e008a
            public const int loading_white = 2131624074;

            // aapt resource value: 0x7f0e008b
            public const int login_company_fragment = 2131624075;

            // aapt resource value: 0x7f0e008c
            public const int login_user_fragment = 2131624076;

            // aapt resource value: 0x7f0e008d
            public const int merge_fragment = 2131624077;

            // aapt resource value: 0x7f0e008e
            public const int meter_reading_fragment = 2131624078;

            // aapt resource value: 0x7f0e008f
            public const int meter_reading_help_fragment = 2131624079;

            // aapt resource value: 0x7f0e0090
            public const int modal_contact = 2131624080;

            // aapt resource value: 0x7f0e0091
            public const int modal_contact_check_consentimento = 2131624081;

            // aapt resource value: 0x7f0e0092
            public const int modal_contact_check_info = 2131624082;

            // aapt resource value: 0x7f0e0093
            public const int modal_contact_update = 2131624083;

            // aapt resource value: 0x7f0e0094
            public const int more_payment_locations = 2131624084;

            // aapt resource value: 0x7f0e0095
            public const int more_private_payment_locations = 2131624085;

            // aapt resource value: 0x7f0e0096
            public const int more_services_fragment = 2131624086;

            // aapt resource value: 0x7f0e0097
            public const int mtrl_alert_dialog = 2131624087;

            // aapt resource value: 0x7f0e0098
            public const int mtrl_alert_dialog_actions = 2131624088;

            // aapt resource value: 0x7f0e0099
            public const int mtrl_alert_dialog_title = 2131624089;

            // aapt resource value: 0x7f0e009a
            public const int mtrl_alert_select_dialog_item = 2131624090;

            // aapt resource value: 0x7f0e009b
            public const int mtrl_alert_select_dialog_multichoice = 2131624091;

            // aapt resource value: 0x7f0e009c
            public const int mtrl_alert_select_dialog_singlechoice = 2131624092;

            // aapt resource value: 0x7f0e009d
            public const int mtrl_calendar_day = 2131624093;

            // aapt resource value: 0x7f0e009e
            public const int mtrl_calendar_day_of_week = 2131624094;

            // aapt resource value: 0x7f0e009f
            public const int mtrl_calendar_days_of_week = 2131624095;

            // aapt resource value: 0x7f0e00a0
            public const int mtrl_calendar_horizontal = 2131624096;

            // aapt resource value: 0x7f0e00a1
            public const int mtrl_calendar_month = 2131624097;

            // aapt resource value: 0x7f0e00a2
            public const int mtrl_calendar_month_labeled = 2131624098;

            // aapt resource value: 0x7f0e00a3
            public const int mtrl_calendar_month_navigation = 2131624099;

            // aapt resource value: 0x7f0e00a4
            public const int mtrl_calendar_months = 2131624100;

            // aapt resource value: 0x7f0e00a5
            public const int mtrl_calendar_vertical = 2131624101;

            // aapt resource value: 0x7f0e00a6
            public const int mtrl_calendar_year = 2131624102;

            // aapt resource value: 0x7f0e00a7
            public const int mtrl_layout_snackbar = 2131624103;

            // aapt resource value: 0x7f0e00a8
            public const int mtrl_layout_snackbar_include = 2131624104;

            // aapt resource value: 0x7f0e00a9
            public const int mtrl_picker_actions = 2131624105;

            // aapt resource value: 0x7f0e00aa
            public const int mtrl_picker_dialog = 2131624106;

            // aapt resource value: 0x7f0e00ab
            public const int mtrl_picker_fullscreen = 2131624107;

            // aapt resource value: 0x7f0e00ac
            public const int mtrl_picker_header_dialog = 2131624108;

            // aapt resource value: 0x7f0e00ad
            public const int mtrl_picker_header_fullscreen = 2131624109;

            // aapt resource value: 0x7f0e00ae
            public const int mtrl_picker_header_selection_text = 2131624110;

            // aapt resource value: 0x7f0e00af
            public const int mtrl_picker_header_title_text = 2131624111;

            // aapt resource value: 0x7f0e00b0
            public const int mtrl_picker_header_toggle = 2131624112;

            // aapt resource value: 0x7f0e00b1
            public const int mtrl_picker_text_input_date = 2131624113;

            // aapt resource value: 0x7f0e00b2
            public const int mtrl_picker_text_input_date_range = 2131624114;

            // aapt resource value: 0x7f0e00b3
            public const int my_data_billing_address_fragment = 2131624115;

            // aapt resource value: 0x7f0e00b4
            public const int my_data_billing_address_info_fragment = 2131624116;

            // aapt resource value: 0x7f0e00b5
            public const int my_data_contact = 2131624117;

            // aapt resource value: 0x7f0e00b6
            public const int my_data_contact_info = 2131624118;

            // aapt resource value: 0x7f0e00b7
            public const int my_data_contract = 2131624119;

            // aapt resource value: 0x7f0e00b8
            public const int my_data_contract_info = 2131624120;

            // aapt resource value: 0x7f0e00b9
            public const int my_data_generation_report_fragment = 2131624121;

            // aapt resource value: 0x7f0e00ba
            public const int my_data_property = 2131624122;

            // aapt resource value: 0x7f0e00bb
            public const int my_data_property_info = 2131624123;

            // aapt resource value: 0x7f0e00bc
            public const int my_data_term_consent = 2131624124;

            // aapt resource value: 0x7f0e00bd
            public const int my_evvanix_fragment = 2131624125;

            // aapt resource value: 0x7f0e00be
            public const int myenel_mydata_fragment = 2131624126;

            // aapt resource value: 0x7f0e00bf
            public const int notification_action = 2131624127;

            // aapt resource value: 0x7f0e00c0
            public const int notification_action_tombstone = 2131624128;

            // aapt resource value: 0x7f0e00c1
            public const int notification_detail_fragment = 2131624129;

            // aapt resource value: 0x7f0e00c2
            public const int notification_item = 2131624130;

            // aapt resource value: 0x7f0e00c3
            public const int notification_template_custom_big = 2131624131;

            // aapt resource value: 0x7f0e00c4
            public const int notification_template_icon_group = 2131624132;

            // aapt resource value: 0x7f0e00c5
            public const int notification_template_part_chronometer = 2131624133;

            // aapt resource value: 0x7f0e00c6
            public const int notification_template_part_time = 2131624134;

            // aapt resource value: 0x7f0e00c7
            public const int notifications_fragment = 2131624135;

            // aapt resource value: 0x7f0e00c8
            public const int notifications_not_found = 2131624136;

            // aapt resource value: 0x7f0e00c9
            public const int notifications_unregistered_user = 2131624137;

            // aapt resource value: 0x7f0e00ca
            public const int onboarding_item = 2131624138;

            // aapt resource value: 0x7f0e00cb
            public const int onboarding_main_fragment = 2131624139;

            // aapt resource value: 0x7f0e00cc
            public const int options_already_register_fragment = 2131624140;

            // aapt resource value: 0x7f0e00cd
            public const int password_recovery_enterusername_fragment = 2131624141;

            // aapt resource value: 0x7f0e00ce
            public const int password_recovery_fragment = 2131624142;

            // aapt resource value: 0x7f0e00cf
            public const int payment_complete_fragment = 2131624143;

            // aapt resource value: 0x7f0e00d0
            public const int payment_location_marker_info = 2131624144;

            // aapt resource value: 0x7f0e00d1
            public const int payment_location_search_item = 2131624145;

            // aapt resource value: 0x7f0e00d2
            public const int payment_location_searchplaces = 2131624146;

            // aapt resource value: 0x7f0e00d3
            public const int payment_location_selected_category = 2131624147;

            // aapt resource value: 0x7f0e00d4
            public const int payment_locations_fragment = 2131624148;

            // aapt resource value: 0x7f0e00d5
            public const int payment_locations_selector = 2131624149;

            // aapt resource value: 0x7f0e00d6
            public const int payment_menu_fragment_layout = 2131624150;

            // aapt resource value: 0x7f0e00d7
            public const int payment_method_fragment_layout = 2131624151;

            // aapt resource value: 0x7f0e00d8
            public const int payment_pix_fragment = 2131624152;

            // aapt resource value: 0x7f0e00d9
            public const int payment_platform_message_layout = 2131624153;

            // aapt resource value: 0x7f0e00da
            public const int payment_private_zone_fragment = 2131624154;

            // aapt resource value: 0x7f0e00db
            public const int payment_private_zone_item_invoice = 2131624155;

            // aapt resource value: 0x7f0e00dc
            public const int pix_instruction_modal = 2131624156;

            // aapt resource value: 0x7f0e00dd
            public const int place_autocomplete_fragment = 2131624157;

            // aapt resource value: 0x7f0e00de
            public const int place_autocomplete_item_powered_by_google = 2131624158;

            // aapt resource value: 0x7f0e00df
            public const int place_autocomplete_item_prediction = 2131624159;

            // aapt resource value: 0x7f0e00e0
            public const int place_autocomplete_progress = 2131624160;

            // aapt resource value: 0x7f0e00e1
            public const int principal_supply_component_layout = 2131624161;

            // aapt resource value: 0x7f0e00e2
            public const int private_payment_locations_fragment = 2131624162;

            // aapt resource value: 0x7f0e00e3
            public const int private_payment_locations_fragment2 = 2131624163;

            // aapt resource value: 0x7f0e00e4
            public const int protocol_detail_fragment = 2131624164;

            // aapt resource value: 0x7f0e00e5
            public const int protocol_query_fragment = 2131624165;

            // aapt resource value: 0x7f0e00e6
            public const int protocol_query_item_list = 2131624166;

            // aapt resource value: 0x7f0e00e7
            public const int public_access_form_fragment_layout = 2131624167;

            // aapt resource value: 0x7f0e00e8
            public const int public_access_form_help_fragment_layout = 2131624168;

            // aapt resource value: 0x7f0e00e9
            public const int public_home_fragment = 2131624169;

            // aapt resource value: 0x7f0e00ea
            public const int public_payment_locations_fragment = 2131624170;

            // aapt resource value: 0x7f0e00eb
            public const int qr_code_pix_modal = 2131624171;

            // aapt resource value: 0x7f0e00ec
            public const int reconnection_fragment = 2131624172;

            // aapt resource value: 0x7f0e00ed
            public const int reconnection_payment_information = 2131624173;

            // aapt resource value: 0x7f0e00ee
            public const int recover_newusername_fragment = 2131624174;

            // aapt resource value: 0x7f0e00ef
            public const int recover_username_enter_document_fragment = 2131624175;

            // aapt resource value: 0x7f0e00f0
            public const int recover_username_fragment = 2131624176;

            // aapt resource value: 0x7f0e00f1
            public const int rename_supplies_fragment = 2131624177;

            // aapt resource value: 0x7f0e00f2
            public const int report_bad_employee_fragment = 2131624178;

            // aapt resource value: 0x7f0e00f3
            public const int report_bad_pratice_info_fragment = 2131624179;

            // aapt resource value: 0x7f0e00f4
            public const int report_bad_pratice_options_fragment = 2131624180;

            // aapt resource value: 0x7f0e00f5
            public const int report_fraud_fragment = 2131624181;

            // aapt resource value: 0x7f0e00f6
            public const int report_fraud_next_fragment = 2131624182;

            // aapt resource value: 0x7f0e00f7
            public const int report_lamp_on_fragment = 2131624183;

            // aapt resource value: 0x7f0e00f8
            public const int report_no_light_fragment = 2131624184;

            // aapt resource value: 0x7f0e00f9
            public const int report_no_light_personal_data_fragment = 2131624185;

            // aapt resource value: 0x7f0e00fa
            public const int report_no_light_result_layout = 2131624186;

            // aapt resource value: 0x7f0e00fb
            public const int resume_chart = 2131624187;

            // aapt resource value: 0x7f0e00fc
            public const int resume_consent_terms = 2131624188;

            // aapt resource value: 0x7f0e00fd
            public const int resume_debts_fees = 2131624189;

            // aapt resource value: 0x7f0e00fe
            public const int resume_info_debts = 2131624190;

            // aapt resource value: 0x7f0e00ff
            public const int resume_info_user = 2131624191;

            // aapt resource value: 0x7f0e0100
            public const int resume_invoice_suscribe = 2131624192;

            // aapt resource value: 0x7f0e0101
            public const int resume_main_container_fragment = 2131624193;

            // aapt resource value: 0x7f0e0102
            public const int resume_other_options = 2131624194;

            // aapt resource value: 0x7f0e0103
            public const int reversemerge_fragment = 2131624195;

            // aapt resource value: 0x7f0e0104
            public const int search_by_protocol = 2131624196;

            // aapt resource value: 0x7f0e0105
            public const int search_installation_user_stepfour_security_code_layout = 2131624197;

            // aapt resource value: 0x7f0e0106
            public const int search_installation_user_stepone_layout = 2131624198;

            // aapt resource value: 0x7f0e0107
            public const int search_installation_user_stepthree_update_layout = 2131624199;

            // aapt resource value: 0x7f0e0108
            public const int search_installation_userdata_steptwo_item_layout = 2131624200;

            // aapt resource value: 0x7f0e0109
            public const int search_installation_userdata_steptwo_layout = 2131624201;

            // aapt resource value: 0x7f0e010a
            public const int select_dialog_item_material = 2131624202;

            // aapt resource value: 0x7f0e010b
            public const int select_dialog_multichoice_material = 2131624203;

            // aapt resource value: 0x7f0e010c
            public const int select_dialog_singlechoice_material = 2131624204;

            // aapt resource value: 0x7f0e010d
            public const int selectdocument_fragment = 2131624205;

            // aapt resource value: 0x7f0e010e
            public const int service_channels_fragment = 2131624206;

            // aapt resource value: 0x7f0e010f
            public const int service_channels_list_item = 2131624207;

            // aapt resource value: 0x7f0e0110
            public const int sociallogin_fragment = 2131624208;

            // aapt resource value: 0x7f0e0111
            public const int splash_fragment = 2131624209;

            // aapt resource value: 0x7f0e0112
            public const int ssl_exception_fragment = 2131624210;

            // aapt resource value: 0x7f0e0113
            public const int supplies_fragment = 2131624211;

            // aapt resource value: 0x7f0e0114
            public const int supplies_list_item_layout = 2131624212;

            // aapt resource value: 0x7f0e0115
            public const int support_simple_spinner_dropdown_item = 2131624213;

            // aapt resource value: 0x7f0e0116
            public const int terms_and_condition_view_consents = 2131624214;

            // aapt resource value: 0x7f0e0117
            public const int test_action_chip = 2131624215;

            // aapt resource value: 0x7f0e0118
            public const int test_chip_zero_corner_radius = 2131624216;

            // aapt resource value: 0x7f0e0119
            public const int test_design_checkbox = 2131624217;

            // aapt resource value: 0x7f0e011a
            public const int test_design_radiobutton = 2131624218;

            // aapt resource value: 0x7f0e011b
            public const int test_fragment = 2131624219;

            // aapt resource value: 0x7f0e011c
            public const int test_reflow_chipgroup = 2131624220;

            // aapt resource value: 0x7f0e011d
            public const int test_toolbar = 2131624221;

            // aapt resource value: 0x7f0e011e
            public const int test_toolbar_custom_background = 2131624222;

            // aapt resource value: 0x7f0e011f
            public const int test_toolbar_elevation = 2131624223;

            // aapt resource value: 0x7f0e0120
            public const int test_toolbar_surface = 2131624224;

            // aapt resource value: 0x7f0e0121
            public const int text_image_component = 2131624225;

            // aapt resource value: 0x7f0e0122
            public const int text_view_with_line_height_from_appearance = 2131624226;

            // aapt resource value: 0x7f0e0123
            public const int text_view_with_line_height_from_layout = 2131624227;

            // aapt resource value: 0x7f0e0124
            public const int text_view_with_line_height_from_style = 2131624228;

            // aapt resource value: 0x7f0e0125
            public const int text_view_with_theme_line_height = 2131624229;

            // aapt resource value: 0x7f0e0126
            public const int text_view_without_line_height = 2131624230;

            // aapt resource value: 0x7f0e0127
            public const int titularity_change_form_first_step_fragment = 2131624231;

            // aapt resource value: 0x7f0e0128
            public const int titularity_change_form_second_step_fragment = 2131624232;

            // aapt resource value: 0x7f0e0129
            public const int titularity_change_form_third_step_fragment = 2131624233;

            // aapt resource value: 0x7f0e012a
            public const int titularity_change_info_fragment = 2131624234;

            // aapt resource value: 0x7f0e012b
            public const int titularity_change_popup_fragment = 2131624235;

            // aapt resource value: 0x7f0e012c
            public const int titularity_change_supply_fragment = 2131624236;

            // aapt resource value: 0x7f0e012d
            public const int titularity_change_terms_and_conditions_fragment = 2131624237;

            // aapt resource value: 0x7f0e012e
            public const int toolbar_custom_layout = 2131624238;

            // aapt resource value: 0x7f0e012f
            public const int validate_session_fragment = 2131624239;

            // aapt resource value: 0x7f0e0130
            public const int verifycheckin_fragment = 2131624240;

            // aapt resource value: 0x7f0e0131
            public const int verifynewusername_fragment = 2131624241;

            // aapt resource value: 0x7f0e0132
            public const int view_state_component_layout = 2131624242;

            // aapt resource value: 0x7f0e0133
            public const int virtual_invoice_importantinfo = 2131624243;

            // aapt resource value: 0x7f0e0134
            public const int virtual_invoice_list = 2131624244;

            // aapt resource value: 0x7f0e0135
            public const int virtual_invoice_list_item = 2131624245;

            // aapt resource value: 0x7f0e0136
            public const int virtual_invoice_subscribe_fragment = 2131624246;

            // aapt resource value: 0x7f0e0137
            public const int virtual_invoice_termsconditions = 2131624247;

            /// <summary>
            /// Initializes static members of the <see cref="Layout"/> class.
            /// </summary>
            static Layout()
            {
                // The entry numbers run in name order with no gaps, from 0x0000 to 0x0137 (311
                // layouts). Inserting a layout whose name sorts early renumbers every layout after
                // it. Code that stored a layout id outside the process, such as in saved state or
                // preferences, can therefore point at a different layout after a rebuild. The
                // refresh call keeps library copies of these ids in step within one running app
                // only.
                global::Android.Runtime.ResourceIdManager.UpdateIdValues();
            }

            /// <summary>
            /// Initializes a new instance of the <see cref="Layout"/> class.
            /// </summary>
            private Layout()
            {
            }
        }

        /// <summary>
        /// Defines the <see cref="Menu" />
        /// </summary>
        public class Menu
        {
            // aapt resource value: 0x7f0f0000
            public const int bottom_navigation_menu = 2131689472;

            /// <summary>
            /// Initializes static members of the <see cref="Menu"/> class.
            /// </summary>
            static Menu()
            {
                // With a single entry, the only id is 0x7f0f0000 = 2131689472. Entry 0 is still a
                // valid id and does not mean "no resource"; the Android framework treats only the
                // value 0 as an absent resource. Because the constant is inlined into callers,
                // those callers must be recompiled whenever this value changes.
                global::Android.Runtime.ResourceIdManager.UpdateIdValues();
            }

            /// <summary>
            /// Initializes a new instance of the <see cref="Menu"/> class.
            /// </summary>
            private Menu()
            {
            }
        }

        /// <summary>
        /// Defines the <see cref="Mipmap" />
        /// </summary>
        public class Mipmap
        {
            // aapt resource value: 0x7f100000
            public const int ic_evvanix = 2131755008;

            // aapt resource value: 0x7f100001
            public const int ic_evvanix_round = 2131755009;

            /// <summary>
            /// Initializes static members of the <see cref="Mipmap"/> class.
            /// </summary>
            static Mipmap()
            {
                // Type byte 0x10 here gives 0x7f100000 = 2131755008 for the first icon and
                // 2131755009 for the round variant. Calling the same runtime refresh from every
                // nested class means that whichever class is touched first, the library ids are
                // updated before any of its non-constant members are used. Repeated calls from the
                // other classes follow the runtime's own handling of an update that has already
                // run.
                global::Android.Runtime.ResourceIdManager.UpdateIdValues();
            }

            /// <summary>
            /// Initializes a new instance of the <see cref="Mipmap"/> class.
            /// </summary>
            private Mipmap()
            {
            }
        }

        /// <summary>
        /// Defines the <see cref="Plurals" />
        /// </summary>
        public class Plurals
        {
            // aapt resource value: 0x7f120000
            public const int mtrl_badge_content_description = 2131886080;

            /// <summary>
            /// Initializes static members of the <see cref="Plurals"/> class.
            /// </summary>
            static Plurals()
            {
                // Type byte 0x12 gives 0x7f120000 = 2131886080. There is a jump from 0x10 to 0x12,
                // which shows that a resource type between them exists in the build but not in
                // this set of classes. The numbering therefore cannot be reconstructed by counting
                // the classes shown. The private constructor below means this holder, like its
                // siblings, is never instantiated. Its members are used only as static values.
                global::Android.Runtime.ResourceIdManager.UpdateIdValues();
            }

            /// <summary>
            /// Initializes a new instance of the <see cref="Plurals"/> class.
            /// </summary>
            private Plurals()
            {
            }
        }
    }
}
