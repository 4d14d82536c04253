#pragma warning disable 1591

namespace BradeLia.Droid {
    
    
    /// <summary>
    ///  Resource
    ///</summary>
    public partial class Resource {
        
        public partial class String {
            
            // aapt resource value: 0x7f0f0012
            public const int abc_action_bar_home_description = 2131951634;
            
            // aapt resource value: 0x7f0f0013
            public const int abc_action_bar_up_description = 2131951635;
            
            // aapt resource value: 0x7f0f0014
            public const int abc_action_menu_overflow_description = 2131951636;
            
            // aapt resource value: 0x7f0f0015
            public const int abc_action_mode_done = 2131951637;
            
            // aapt resource value: 0x7f0f0016
            public const int abc_activity_chooser_view_see_all = 2131951638;
            
            // aapt resource value: 0x7f0f0017
            public const int abc_activitychooserview_choose_application = 2131951639;
            
            // aapt resource value: 0x7f0f0018
            public const int abc_capital_off = 2131951640;
            
            // aapt resource value: 0x7f0f0019
            public const int abc_capital_on = 2131951641;
            
            // aapt resource value: 0x7f0f001a
            public const int abc_menu_alt_shortcut_label = 2131951642;
            
            // aapt resource value: 0x7f0f001b
            public const int abc_menu_ctrl_shortcut_label = 2131951643;
            
            // aapt resource value: 0x7f0f001c
            public const int abc_menu_delete_shortcut_label = 2131951644;
            
            // aapt resource value: 0x7f0f001d
            public const int abc_menu_enter_shortcut_label = 2131951645;
            
            // aapt resource value: 0x7f0f001e
            public const int abc_menu_function_shortcut_label = 2131951646;
            
            // aapt resource value: 0x7f0f001f
            public const int abc_menu_meta_shortcut_label = 2131951647;
            
            // aapt resource value: 0x7f0f0020
            public const int abc_menu_shift_shortcut_label = 2131951648;
            
            // aapt resource value: 0x7f0f0021
            public const int abc_menu_space_shortcut_label = 2131951649;
            
            // aapt resource value: 0x7f0f0022
            public const int abc_menu_sym_shortcut_label = 2131951650;
            
            // aapt resource value: 0x7f0f0023
            public const int abc_prepend_shortcut_label = 2131951651;
            
            // aapt resource value: 0x7f0f0024
            public const int abc_search_hint = 2131951652;
            
            // aapt resource value: 0x7f0f0025
            public const int abc_searchview_description_clear = 2131951653;
            
            // aapt resource value: 0x7f0f0026
            public const int abc_searchview_description_query = 2131951654;
            
            // aapt resource value: 0x7f0f0027
            public const int abc_searchview_description_search = 2131951655;
            
            // aapt resource value: 0x7f0f0028
            public const int abc_searchview_description_submit = 2131951656;
            
            // aapt resource value: 0x7f0f0029
            public const int abc_searchview_description_voice = 2131951657;
            
            // aapt resource value: 0x7f0f002a
            public const int abc_shareactionprovider_share_with = 2131951658;
            
            // aapt resource value: 0x7f0f002b
            public const int abc_shareactionprovider_share_with_application = 2131951659;
            
            // aapt resource value: 0x7f0f002c
            public const int abc_toolbar_collapse_description = 2131951660;
            
            // aapt resource value: 0x7f0f002d
            public const int access_login = 2131951661;
            
            // aapt resource value: 0x7f0f002e
            public const int action_settings = 2131951662;
            
            // aapt resource value: 0x7f0f002f
            public const int add_personalid_error = 2131951663;
            
            // aapt resource value: 0x7f0f0030
            public const int add_personalid_error_empty = 2131951664;
            
            // aapt resource value: 0x7f0f0031
            public const int add_supply_list_add_account = 2131951665;
            
            // aapt resource value: 0x7f0f0032
            public const int agree_button = 2131951666;
            
            // aapt resource value: 0x7f0f0033
            public const int app_maintenance_subtitle = 2131951667;
            
            // aapt resource value: 0x7f0f0034
            public const int app_maintenance_title = 2131951668;
            
            // aapt resource value: 0x7f0f0035
            public const int app_name = 2131951669;
            
            // aapt resource value: 0x7f0f0036
            public const int app_update_button = 2131951670;
            
            // aapt resource value: 0x7f0f0037
            public const int app_update_subtitle = 2131951671;
            
            // aapt resource value: 0x7f0f0038
            public const int app_update_title = 2131951672;
            
            // aapt resource value: 0x7f0f0039
            public const int appbar_scrolling_view_behavior = 2131951673;
            
            // aapt resource value: 0x7f0f003a
            public const int authentication_failed_message = 2131951674;
            
            // aapt resource value: 0x7f0f003b
            public const int authentication_failed_message_count = 2131951675;
            
            // aapt resource value: 0x7f0f003c
            public const int automatic_debit_help_conta_desc = 2131951676;
            
            // aapt resource value: 0x7f0f003d
            public const int automatic_debit_help_conta_number = 2131951677;
            
            // aapt resource value: 0x7f0f003e
            public const int automatic_debit_help_conta_subtitle = 2131951678;
            
            // aapt resource value: 0x7f0f003f
            public const int automatic_debit_help_conta_title = 2131951679;
            
            // aapt resource value: 0x7f0f0040
            public const int automatic_debit_registration_info_box_expandable = 2131951680;
            
            // aapt resource value: 0x7f0f0041
            public const int automatic_debit_registration_info_important = 2131951681;
            
            // aapt resource value: 0x7f0f0042
            public const int automatic_debit_toolbar_title = 2131951682;
            
            // aapt resource value: 0x7f0f0043
            public const int automatic_debt_add_data_account_title = 2131951683;
            
            // aapt resource value: 0x7f0f0044
            public const int automatic_debt_add_data_bank_branch = 2131951684;
            
            // aapt resource value: 0x7f0f0045
            public const int automatic_debt_add_data_bank_title = 2131951685;
            
            // aapt resource value: 0x7f0f0046
            public const int automatic_debt_add_data_checking_account = 2131951686;
            
            // aapt resource value: 0x7f0f0047
            public const int automatic_debt_add_data_checking_account_digit = 2131951687;
            
            // aapt resource value: 0x7f0f0048
            public const int automatic_debt_add_data_document = 2131951688;
            
            // aapt resource value: 0x7f0f0049
            public const int automatic_debt_add_data_document_example = 2131951689;
            
            // aapt resource value: 0x7f0f004a
            public const int automatic_debt_add_data_phone = 2131951690;
            
            // aapt resource value: 0x7f0f004b
            public const int automatic_debt_add_data_phone_example = 2131951691;
            
            // aapt resource value: 0x7f0f004c
            public const int automatic_debt_add_info_cad_banco = 2131951692;
            
            // aapt resource value: 0x7f0f004d
            public const int automatic_debt_add_info_footer = 2131951693;
            
            // aapt resource value: 0x7f0f004e
            public const int automatic_debt_add_title = 2131951694;
            
            // aapt resource value: 0x7f0f004f
            public const int automatic_debt_back_to_form = 2131951695;
            
            // aapt resource value: 0x7f0f0050
            public const int automatic_debt_document_cnpj_hint = 2131951696;
            
            // aapt resource value: 0x7f0f0051
            public const int automatic_debt_document_cpf_hint = 2131951697;
            
            // aapt resource value: 0x7f0f0052
            public const int automatic_debt_edit_bank_title_selected = 2131951698;
            
            // aapt resource value: 0x7f0f0053
            public const int automatic_debt_edit_title = 2131951699;
            
            // aapt resource value: 0x7f0f0054
            public const int automatic_debt_exclusion_exclude_dialog = 2131951700;
            
            // aapt resource value: 0x7f0f0055
            public const int automatic_debt_exclusion_page_info_text = 2131951701;
            
            // aapt resource value: 0x7f0f0056
            public const int automatic_debt_exclusion_page_info_title = 2131951702;
            
            // aapt resource value: 0x7f0f0058
            public const int automatic_debt_general_button = 2131951704;
            
            // aapt resource value: 0x7f0f0059
            public const int automatic_debt_general_document_cnpj_error = 2131951705;
            
            // aapt resource value: 0x7f0f005a
            public const int automatic_debt_general_document_cpf_error = 2131951706;
            
            // aapt resource value: 0x7f0f005b
            public const int automatic_debt_general_error_cell_phone = 2131951707;
            
            // aapt resource value: 0x7f0f0057
            public const int automatic_debt_genera_message_error = 2131951703;
            
            // aapt resource value: 0x7f0f005c
            public const int automatic_debt_general_page_info_is_enabled_message = 2131951708;
            
            // aapt resource value: 0x7f0f005d
            public const int automatic_debt_general_page_info_is_enabled_title = 2131951709;
            
            // aapt resource value: 0x7f0f005e
            public const int automatic_debt_general_page_info_text = 2131951710;
            
            // aapt resource value: 0x7f0f005f
            public const int automatic_debt_general_page_info_text_2 = 2131951711;
            
            // aapt resource value: 0x7f0f0060
            public const int automatic_debt_general_page_info_title = 2131951712;
            
            // aapt resource value: 0x7f0f0061
            public const int automatic_debt_general_page_info_title_2 = 2131951713;
            
            // aapt resource value: 0x7f0f0062
            public const int automatic_debt_general_response_protocol = 2131951714;
            
            // aapt resource value: 0x7f0f0063
            public const int automatic_debt_info_benefits = 2131951715;
            
            // aapt resource value: 0x7f0f0064
            public const int automatic_debt_is_account_holder = 2131951716;
            
            // aapt resource value: 0x7f0f0065
            public const int automatic_debt_previews_button_next = 2131951717;
            
            // aapt resource value: 0x7f0f0066
            public const int automatic_debt_previews_info_first = 2131951718;
            
            // aapt resource value: 0x7f0f0067
            public const int automatic_debt_previews_info_options_radio = 2131951719;
            
            // aapt resource value: 0x7f0f0068
            public const int automatic_debt_previews_info_second = 2131951720;
            
            // aapt resource value: 0x7f0f0069
            public const int automatic_debt_register_account_by_email = 2131951721;
            
            // aapt resource value: 0x7f0f006a
            public const int automatic_debt_register_account_holder_name = 2131951722;
            
            // aapt resource value: 0x7f0f006b
            public const int automatic_debt_supplies_edit = 2131951723;
            
            // aapt resource value: 0x7f0f006c
            public const int automatic_debt_supplies_exclude = 2131951724;
            
            // aapt resource value: 0x7f0f006d
            public const int automatic_debt_supplies_register = 2131951725;
            
            // aapt resource value: 0x7f0f006e
            public const int automatic_debt_supplies_title = 2131951726;
            
            // aapt resource value: 0x7f0f006f
            public const int automatic_debt_text_continua = 2131951727;
            
            // aapt resource value: 0x7f0f0070
            public const int automatic_debt_text_info = 2131951728;
            
            // aapt resource value: 0x7f0f0071
            public const int automatic_debt_text_popup = 2131951729;
            
            // aapt resource value: 0x7f0f0072
            public const int automatic_debt_text_popup_ok = 2131951730;
            
            // aapt resource value: 0x7f0f0073
            public const int automatic_debt_text_title = 2131951731;
            
            // aapt resource value: 0x7f0f0074
            public const int automatic_debt_toolbar_title = 2131951732;
            
            // aapt resource value: 0x7f0f0075
            public const int bad_employee_form_address = 2131951733;
            
            // aapt resource value: 0x7f0f0076
            public const int bad_employee_form_address_reference = 2131951734;
            
            // aapt resource value: 0x7f0f0077
            public const int bad_employee_form_car_license_plate = 2131951735;
            
            // aapt resource value: 0x7f0f0078
            public const int bad_employee_form_date = 2131951736;
            
            // aapt resource value: 0x7f0f0079
            public const int bad_employee_form_description = 2131951737;
            
            // aapt resource value: 0x7f0f007a
            public const int bad_employee_form_district = 2131951738;
            
            // aapt resource value: 0x7f0f007b
            public const int bad_employee_form_employee_name = 2131951739;
            
            // aapt resource value: 0x7f0f007c
            public const int bad_employee_form_personal_address = 2131951740;
            
            // aapt resource value: 0x7f0f007d
            public const int bad_employee_form_personal_data_phone = 2131951741;
            
            // aapt resource value: 0x7f0f007e
            public const int bad_employee_form_personal_district = 2131951742;
            
            // aapt resource value: 0x7f0f007f
            public const int bad_employee_form_personal_name = 2131951743;
            
            // aapt resource value: 0x7f0f0080
            public const int bad_employee_form_personal_number = 2131951744;
            
            // aapt resource value: 0x7f0f0081
            public const int bad_employee_form_personal_town = 2131951745;
            
            // aapt resource value: 0x7f0f0082
            public const int bad_employee_form_subject = 2131951746;
            
            // aapt resource value: 0x7f0f0083
            public const int bad_employee_form_title = 2131951747;
            
            // aapt resource value: 0x7f0f0084
            public const int bad_employee_form_town = 2131951748;
            
            // aapt resource value: 0x7f0f0085
            public const int bad_employee_form_upload_picture_alert = 2131951749;
            
            // aapt resource value: 0x7f0f0086
            public const int bad_employee_form_upload_picture_description = 2131951750;
            
            // aapt resource value: 0x7f0f0087
            public const int block_tool_message = 2131951751;
            
            // aapt resource value: 0x7f0f0088
            public const int bottom_sheet_behavior = 2131951752;
            
            // aapt resource value: 0x7f0f0089
            public const int businessregister_app_bar_title = 2131951753;
            
            // aapt resource value: 0x7f0f008a
            public const int businessresgister_dni_input = 2131951754;
            
            // aapt resource value: 0x7f0f008b
            public const int businessresgister_first_name_input = 2131951755;
            
            // aapt resource value: 0x7f0f008c
            public const int businessresgister_last_name_input = 2131951756;
            
            // aapt resource value: 0x7f0f008d
            public const int businessresgister_second_surname_input = 2131951757;
            
            // aapt resource value: 0x7f0f008e
            public const int businessresgister_subtitle_text = 2131951758;
            
            // aapt resource value: 0x7f0f008f
            public const int businessresgister_title_text = 2131951759;
            
            // aapt resource value: 0x7f0f0090
            public const int button_change = 2131951760;
            
            // aapt resource value: 0x7f0f0091
            public const int cancel = 2131951761;
            
            // aapt resource value: 0x7f0f0092
            public const int cant_load_information = 2131951762;
            
            // aapt resource value: 0x7f0f0093
            public const int cbillbutton = 2131951763;
            
            // aapt resource value: 0x7f0f0094
            public const int cbillno = 2131951764;
            
            // aapt resource value: 0x7f0f0095
            public const int cbilltitle = 2131951765;
            
            // aapt resource value: 0x7f0f0096
            public const int cbillyes = 2131951766;
            
            // aapt resource value: 0x7f0f0097
            public const int certificate_ownership_title = 2131951767;
            
            // aapt resource value: 0x7f0f0098
            public const int change = 2131951768;
            
            // aapt resource value: 0x7f0f0099
            public const int change_password_header = 2131951769;
            
            // aapt resource value: 0x7f0f009a
            public const int change_password_hint_text_1 = 2131951770;
            
            // aapt resource value: 0x7f0f009b
            public const int change_password_hint_text_2 = 2131951771;
            
            // aapt resource value: 0x7f0f009c
            public const int change_password_hint_text_3 = 2131951772;
            
            // aapt resource value: 0x7f0f009d
            public const int change_password_required_text_1 = 2131951773;
            
            // aapt resource value: 0x7f0f009e
            public const int change_password_required_text_2 = 2131951774;
            
            // aapt resource value: 0x7f0f009f
            public const int change_password_rule1 = 2131951775;
            
            // aapt resource value: 0x7f0f00a0
            public const int change_password_rule2 = 2131951776;
            
            // aapt resource value: 0x7f0f00a1
            public const int change_password_rule3 = 2131951777;
            
            // aapt resource value: 0x7f0f00a2
            public const int change_password_rule4 = 2131951778;
            
            // aapt resource value: 0x7f0f00a3
            public const int change_password_rule5 = 2131951779;
            
            // aapt resource value: 0x7f0f00a4
            public const int character_counter_content_description = 2131951780;
            
            // aapt resource value: 0x7f0f00a5
            public const int character_counter_overflowed_content_description = 2131951781;
            
            // aapt resource value: 0x7f0f00a6
            public const int character_counter_pattern = 2131951782;
            
            // aapt resource value: 0x7f0f00a7
            public const int chip_text = 2131951783;
            
            // aapt resource value: 0x7f0f00a8
            public const int clear_text_end_icon_content_description = 2131951784;
            
            // aapt resource value: 0x7f0f00a9
            public const int com_google_firebase_crashlytics_mapping_file_id = 2131951785;
            
            // aapt resource value: 0x7f0f00aa
            public const int common_google_play_services_enable_button = 2131951786;
            
            // aapt resource value: 0x7f0f00ab
            public const int common_google_play_services_enable_text = 2131951787;
            
            // aapt resource value: 0x7f0f00ac
            public const int common_google_play_services_enable_title = 2131951788;
            
            // aapt resource value: 0x7f0f00ad
            public const int common_google_play_services_install_button = 2131951789;
            
            // aapt resource value: 0x7f0f00ae
            public const int common_google_play_services_install_text = 2131951790;
            
            // aapt resource value: 0x7f0f00af
            public const int common_google_play_services_install_title = 2131951791;
            
            // aapt resource value: 0x7f0f00b0
            public const int common_google_play_services_notification_channel_name = 2131951792;
            
            // aapt resource value: 0x7f0f00b1
            public const int common_google_play_services_notification_ticker = 2131951793;
            
            // aapt resource value: 0x7f0f00b2
            public const int common_google_play_services_unknown_issue = 2131951794;
            
            // aapt resource value: 0x7f0f00b3
            public const int common_google_play_services_unsupported_text = 2131951795;
            
            // aapt resource value: 0x7f0f00b4
            public const int common_google_play_services_update_button = 2131951796;
            
            // aapt resource value: 0x7f0f00b5
            public const int common_google_play_services_update_text = 2131951797;
            
            // aapt resource value: 0x7f0f00b6
            public const int common_google_play_services_update_title = 2131951798;
            
            // aapt resource value: 0x7f0f00b7
            public const int common_google_play_services_updating_text = 2131951799;
            
            // aapt resource value: 0x7f0f00b8
            public const int common_google_play_services_wear_update_text = 2131951800;
            
            // aapt resource value: 0x7f0f00b9
            public const int common_open_on_phone = 2131951801;
            
            // aapt resource value: 0x7f0f00ba
            public const int common_signin_button_text = 2131951802;
            
            // aapt resource value: 0x7f0f00bb
            public const int common_signin_button_text_long = 2131951803;
            
            // aapt resource value: 0x7f0f00bc
            public const int completion_app_bar_title = 2131951804;
            
            // aapt resource value: 0x7f0f00bd
            public const int completion_consent = 2131951805;
            
            // aapt resource value: 0x7f0f00be
            public const int completion_consent_ex = 2131951806;
            
            // aapt resource value: 0x7f0f00bf
            public const int completion_first_text = 2131951807;
            
            // aapt resource value: 0x7f0f00c0
            public const int completion_secondary_text = 2131951808;
            
            // aapt resource value: 0x7f0f00c1
            public const int connection_error_button = 2131951809;
            
            // aapt resource value: 0x7f0f00c2
            public const int connection_error_message = 2131951810;
            
            // aapt resource value: 0x7f0f00c3
            public const int connection_error_title = 2131951811;
            
            // aapt resource value: 0x7f0f00c4
            public const int copy_toast_msg = 2131951812;
            
            // aapt resource value: 0x7f0f00c5
            public const int deadline_lack_light_back_to_initial_page = 2131951813;
            
            // aapt resource value: 0x7f0f00c6
            public const int deadline_lack_light_get_reconnection = 2131951814;
            
            // aapt resource value: 0x7f0f00c7
            public const int deadline_lack_light_interruption_message = 2131951815;
            
            // aapt resource value: 0x7f0f00c8
            public const int deadline_lack_light_interruption_message_no_date = 2131951816;
            
            // aapt resource value: 0x7f0f00c9
            public const int deadline_lack_light_message = 2131951817;
            
            // aapt resource value: 0x7f0f00ca
            public const int deadline_lack_light_message_lack_light_no_identified = 2131951818;
            
            // aapt resource value: 0x7f0f00cb
            public const int deadline_lack_light_message_suspension = 2131951819;
            
            // aapt resource value: 0x7f0f00cc
            public const int deadline_lack_light_report_lack_light = 2131951820;
            
            // aapt resource value: 0x7f0f00cd
            public const int deadline_lack_light_supplies_subtitle = 2131951821;
            
            // aapt resource value: 0x7f0f00ce
            public const int deadline_lack_light_title = 2131951822;
            
            // aapt resource value: 0x7f0f00cf
            public const int debt_division = 2131951823;
            
            // aapt resource value: 0x7f0f00d0
            public const int debt_division_accept_proposal = 2131951824;
            
            // aapt resource value: 0x7f0f00d1
            public const int debt_division_back = 2131951825;
            
            // aapt resource value: 0x7f0f00d2
            public const int debt_division_button_next = 2131951826;
            
            // aapt resource value: 0x7f0f00d3
            public const int debt_division_edit = 2131951827;
            
            // aapt resource value: 0x7f0f00d4
            public const int debt_division_input = 2131951828;
            
            // aapt resource value: 0x7f0f00d5
            public const int debt_division_quotes = 2131951829;
            
            // aapt resource value: 0x7f0f00d6
            public const int debt_division_result_bank_message = 2131951830;
            
            // aapt resource value: 0x7f0f00d7
            public const int debt_division_result_copy_code_button = 2131951831;
            
            // aapt resource value: 0x7f0f00d8
            public const int debt_division_result_first_link = 2131951832;
            
            // aapt resource value: 0x7f0f00d9
            public const int debt_division_result_message = 2131951833;
            
            // aapt resource value: 0x7f0f00da
            public const int debt_division_result_pix_button = 2131951834;
            
            // aapt resource value: 0x7f0f00db
            public const int debt_division_result_protocol = 2131951835;
            
            // aapt resource value: 0x7f0f00dc
            public const int debt_division_result_qrcode_button = 2131951836;
            
            // aapt resource value: 0x7f0f00dd
            public const int debt_division_result_second_link = 2131951837;
            
            // aapt resource value: 0x7f0f00de
            public const int debt_division_result_title = 2131951838;
            
            // aapt resource value: 0x7f0f00df
            public const int debt_division_select_debt_due_date = 2131951839;
            
            // aapt resource value: 0x7f0f00e0
            public const int debt_division_select_debt_main_text = 2131951840;
            
            // aapt resource value: 0x7f0f00e1
            public const int debt_division_select_debt_month_year = 2131951841;
            
            // aapt resource value: 0x7f0f00e2
            public const int debt_division_select_debt_one_text = 2131951842;
            
            // aapt resource value: 0x7f0f00e3
            public const int debt_division_select_debt_total_debts = 2131951843;
            
            // aapt resource value: 0x7f0f00e4
            public const int debt_division_select_debt_value = 2131951844;
            
            // aapt resource value: 0x7f0f00e5
            public const int debt_division_select_payment_first_method = 2131951845;
            
            // aapt resource value: 0x7f0f00e6
            public const int debt_division_select_payment_main_text = 2131951846;
            
            // aapt resource value: 0x7f0f00e7
            public const int debt_division_select_payment_payment_type = 2131951847;
            
            // aapt resource value: 0x7f0f00e8
            public const int debt_division_select_payment_payment_type_first_option = 2131951848;
            
            // aapt resource value: 0x7f0f00e9
            public const int debt_division_select_payment_payment_type_second_option = 2131951849;
            
            // aapt resource value: 0x7f0f00ea
            public const int debt_division_select_payment_second_method = 2131951850;
            
            // aapt resource value: 0x7f0f00eb
            public const int debt_division_select_payment_total_debts_to_divide = 2131951851;
            
            // aapt resource value: 0x7f0f00ec
            public const int debt_division_select_quote_input_value = 2131951852;
            
            // aapt resource value: 0x7f0f00ed
            public const int debt_division_select_quote_main_text = 2131951853;
            
            // aapt resource value: 0x7f0f00ee
            public const int debt_division_select_quote_max = 2131951854;
            
            // aapt resource value: 0x7f0f00ef
            public const int debt_division_select_quote_min = 2131951855;
            
            // aapt resource value: 0x7f0f00f0
            public const int debt_division_select_quote_min_and_max = 2131951856;
            
            // aapt resource value: 0x7f0f00f1
            public const int debt_division_select_quote_number_of_quotes = 2131951857;
            
            // aapt resource value: 0x7f0f00f2
            public const int debt_division_select_range_quotes = 2131951858;
            
            // aapt resource value: 0x7f0f00f3
            public const int debt_division_simulate_proposal = 2131951859;
            
            // aapt resource value: 0x7f0f00f4
            public const int debt_division_summary_first_body_content = 2131951860;
            
            // aapt resource value: 0x7f0f00f5
            public const int debt_division_summary_main_text = 2131951861;
            
            // aapt resource value: 0x7f0f00f6
            public const int debt_division_summary_other_quotes = 2131951862;
            
            // aapt resource value: 0x7f0f00f7
            public const int debt_division_summary_second_body_content = 2131951863;
            
            // aapt resource value: 0x7f0f00f8
            public const int debt_division_supplies_subtitle = 2131951864;
            
            // aapt resource value: 0x7f0f00f9
            public const int debt_division_total = 2131951865;
            
            // aapt resource value: 0x7f0f00fa
            public const int debt_division_total_negotiable = 2131951866;
            
            // aapt resource value: 0x7f0f00fb
            public const int debt_division_validation_accept_terms_and_cond = 2131951867;
            
            // aapt resource value: 0x7f0f00fc
            public const int debt_division_validation_accept_terms_and_cond_second = 2131951868;
            
            // aapt resource value: 0x7f0f00fd
            public const int debt_division_validation_account_info = 2131951869;
            
            // aapt resource value: 0x7f0f00fe
            public const int debt_division_validation_address = 2131951870;
            
            // aapt resource value: 0x7f0f00ff
            public const int debt_division_validation_amount_to_be_paid_now = 2131951871;
            
            // aapt resource value: 0x7f0f0100
            public const int debt_division_validation_client = 2131951872;
            
            // aapt resource value: 0x7f0f0101
            public const int debt_division_validation_err002_message = 2131951873;
            
            // aapt resource value: 0x7f0f0102
            public const int debt_division_validation_err002_title = 2131951874;
            
            // aapt resource value: 0x7f0f0103
            public const int debt_division_validation_err003_message = 2131951875;
            
            // aapt resource value: 0x7f0f0104
            public const int debt_division_validation_err003_title = 2131951876;
            
            // aapt resource value: 0x7f0f0105
            public const int debt_division_validation_err004_title = 2131951877;
            
            // aapt resource value: 0x7f0f0106
            public const int debt_division_validation_err040_title = 2131951878;
            
            // aapt resource value: 0x7f0f0107
            public const int debt_division_validation_err041_button = 2131951879;
            
            // aapt resource value: 0x7f0f0108
            public const int debt_division_validation_err041_message = 2131951880;
            
            // aapt resource value: 0x7f0f0109
            public const int debt_division_validation_err041_title = 2131951881;
            
            // aapt resource value: 0x7f0f010a
            public const int debt_division_validation_i_accept = 2131951882;
            
            // aapt resource value: 0x7f0f010b
            public const int debt_division_validation_main_text = 2131951883;
            
            // aapt resource value: 0x7f0f010c
            public const int debt_division_validation_negotiation_info = 2131951884;
            
            // aapt resource value: 0x7f0f010d
            public const int debt_division_validation_negotiation_quota = 2131951885;
            
            // aapt resource value: 0x7f0f010e
            public const int debt_division_validation_payment_info = 2131951886;
            
            // aapt resource value: 0x7f0f010f
            public const int debt_division_validation_payment_way = 2131951887;
            
            // aapt resource value: 0x7f0f0110
            public const int debt_division_validation_supply_number = 2131951888;
            
            // aapt resource value: 0x7f0f0111
            public const int debt_division_validation_terms_and_cond = 2131951889;
            
            // aapt resource value: 0x7f0f0112
            public const int debt_division_validation_undefined_data_message = 2131951890;
            
            // aapt resource value: 0x7f0f0113
            public const int debt_division_validation_undefined_data_title = 2131951891;
            
            // aapt resource value: 0x7f0f0114
            public const int debt_division_validation_val169_message = 2131951892;
            
            // aapt resource value: 0x7f0f0115
            public const int debt_division_validation_val169_title = 2131951893;
            
            // aapt resource value: 0x7f0f0116
            public const int debt_division_validation_without_debts_title = 2131951894;
            
            // aapt resource value: 0x7f0f0117
            public const int debt_division_value_error = 2131951895;
            
            // aapt resource value: 0x7f0f0118
            public const int default_access = 2131951896;
            
            // aapt resource value: 0x7f0f0119
            public const int default_address_supply = 2131951897;
            
            // aapt resource value: 0x7f0f011a
            public const int default_agree_button = 2131951898;
            
            // aapt resource value: 0x7f0f011b
            public const int default_cancel_button = 2131951899;
            
            // aapt resource value: 0x7f0f011c
            public const int default_confirm_button = 2131951900;
            
            // aapt resource value: 0x7f0f011d
            public const int default_dismiss_button = 2131951901;
            
            // aapt resource value: 0x7f0f011e
            public const int default_email = 2131951902;
            
            // aapt resource value: 0x7f0f011f
            public const int default_error_button = 2131951903;
            
            // aapt resource value: 0x7f0f0120
            public const int default_error_message = 2131951904;
            
            // aapt resource value: 0x7f0f0121
            public const int default_error_title = 2131951905;
            
            // aapt resource value: 0x7f0f0122
            public const int default_exit_button = 2131951906;
            
            // aapt resource value: 0x7f0f0123
            public const int default_image_description = 2131951907;
            
            // aapt resource value: 0x7f0f0124
            public const int default_label_number = 2131951908;
            
            // aapt resource value: 0x7f0f0125
            public const int default_login_button = 2131951909;
            
            // aapt resource value: 0x7f0f0126
            public const int default_negative_button = 2131951910;
            
            // aapt resource value: 0x7f0f0127
            public const int default_ok_button = 2131951911;
            
            // aapt resource value: 0x7f0f0128
            public const int default_password = 2131951912;
            
            // aapt resource value: 0x7f0f0129
            public const int default_phone = 2131951913;
            
            // aapt resource value: 0x7f0f012a
            public const int default_positive_button = 2131951914;
            
            // aapt resource value: 0x7f0f012b
            public const int default_search_text = 2131951915;
            
            // aapt resource value: 0x7f0f012c
            public const int default_web_client_id = 2131951916;
            
            // aapt resource value: 0x7f0f012d
            public const int delete_profile_button = 2131951917;
            
            // aapt resource value: 0x7f0f012e
            public const int document_cnpj_error = 2131951918;
            
            // aapt resource value: 0x7f0f012f
            public const int document_cnpj_hint = 2131951919;
            
            // aapt resource value: 0x7f0f0130
            public const int document_cpf_error = 2131951920;
            
            // aapt resource value: 0x7f0f0131
            public const int document_cpf_hint = 2131951921;
            
            // aapt resource value: 0x7f0f0132
            public const int document_help = 2131951922;
            
            // aapt resource value: 0x7f0f0133
            public const int documentaddedsuccess = 2131951923;
            
            // aapt resource value: 0x7f0f0134
            public const int donthavelogin = 2131951924;
            
            // aapt resource value: 0x7f0f0135
            public const int email_hint_login = 2131951925;
            
            // aapt resource value: 0x7f0f0136
            public const int enable_fingerprint = 2131951926;
            
            // aapt resource value: 0x7f0f0137
            public const int enroll_fingerprint = 2131951927;
            
            // aapt resource value: 0x7f0f0138
            public const int enroll_fingerprint_no = 2131951928;
            
            // aapt resource value: 0x7f0f0139
            public const int enroll_fingerprint_second = 2131951929;
            
            // aapt resource value: 0x7f0f013a
            public const int enroll_fingerprint_yes = 2131951930;
            
            // aapt resource value: 0x7f0f013b
            public const int eport_no_light_button_send = 2131951931;
            
            // aapt resource value: 0x7f0f013c
            public const int error_auth_login = 2131951932;
            
            // aapt resource value: 0x7f0f013d
            public const int error_auth_login_internet = 2131951933;
            
            // aapt resource value: 0x7f0f013e
            public const int error_auth_login_system_error = 2131951934;
            
            // aapt resource value: 0x7f0f013f
            public const int error_email_login = 2131951935;
            
            // aapt resource value: 0x7f0f0140
            public const int error_icon_content_description = 2131951936;
            
            // aapt resource value: 0x7f0f0141
            public const int error_login = 2131951937;
            
            // aapt resource value: 0x7f0f0142
            public const int error_login_internet = 2131951938;
            
            // aapt resource value: 0x7f0f0143
            public const int error_login_system_error = 2131951939;
            
            // aapt resource value: 0x7f0f0144
            public const int error_network = 2131951940;
            
            // aapt resource value: 0x7f0f0145
            public const int error_no_register_login = 2131951941;
            
            // aapt resource value: 0x7f0f0146
            public const int error_no_register_login_cancel = 2131951942;
            
            // aapt resource value: 0x7f0f0147
            public const int error_no_register_login_regist = 2131951943;
            
            // aapt resource value: 0x7f0f0148
            public const int error_system = 2131951944;
            
            // aapt resource value: 0x7f0f0149
            public const int error_whatsapp_no_installed = 2131951945;
            
            // aapt resource value: 0x7f0f014a
            public const int error_with_data = 2131951946;
            
            // aapt resource value: 0x7f0f014b
            public const int exampletext = 2131951947;
            
            // aapt resource value: 0x7f0f014c
            public const int exception_manager_action = 2131951948;
            
            // aapt resource value: 0x7f0f014d
            public const int exception_manager_description = 2131951949;
            
            // aapt resource value: 0x7f0f014e
            public const int exception_manager_subtitle = 2131951950;
            
            // aapt resource value: 0x7f0f014f
            public const int exception_manager_title = 2131951951;
            
            // aapt resource value: 0x7f0f0150
            public const int exposed_dropdown_menu_content_description = 2131951952;
            
            // aapt resource value: 0x7f0f0151
            public const int fab_transformation_scrim_behavior = 2131951953;
            
            // aapt resource value: 0x7f0f0152
            public const int fab_transformation_sheet_behavior = 2131951954;
            
            // aapt resource value: 0x7f0f0153
            public const int fallback_menu_item_copy_link = 2131951955;
            
            // aapt resource value: 0x7f0f0154
            public const int fallback_menu_item_open_in_browser = 2131951956;
            
            // aapt resource value: 0x7f0f0155
            public const int fallback_menu_item_share_link = 2131951957;
            
            // aapt resource value: 0x7f0f0156
            public const int faq_faq_title = 2131951958;
            
            // aapt resource value: 0x7f0f0157
            public const int faq_phone_title = 2131951959;
            
            // aapt resource value: 0x7f0f0158
            public const int faq_title_box = 2131951960;
            
            // aapt resource value: 0x7f0f0159
            public const int faq_whatsapp_title = 2131951961;
            
            // aapt resource value: 0x7f0f015a
            public const int faqaccess = 2131951962;
            
            // aapt resource value: 0x7f0f015b
            public const int fcm_fallback_notification_channel_label = 2131951963;
            
            // aapt resource value: 0x7f0f015c
            public const int fingerprint_description = 2131951964;
            
            // aapt resource value: 0x7f0f015d
            public const int fingerprint_hint = 2131951965;
            
            // aapt resource value: 0x7f0f015e
            public const int fingerprint_title = 2131951966;
            
            // aapt resource value: 0x7f0f015f
            public const int finish = 2131951967;
            
            // aapt resource value: 0x7f0f0160
            public const int finish_process_exit_button_private = 2131951968;
            
            // aapt resource value: 0x7f0f0161
            public const int finish_process_exit_button_public = 2131951969;
            
            // aapt resource value: 0x7f0f0162
            public const int forgetpassword = 2131951970;
            
            // aapt resource value: 0x7f0f0163
            public const int forgetuser = 2131951971;
            
            // aapt resource value: 0x7f0f0164
            public const int form_generic_address = 2131951972;
            
            // aapt resource value: 0x7f0f0165
            public const int form_generic_city = 2131951973;
            
            // aapt resource value: 0x7f0f0166
            public const int form_generic_count_add_files_toast = 2131951974;
            
            // aapt resource value: 0x7f0f0167
            public const int form_generic_count_selected_files_toast = 2131951975;
            
            // aapt resource value: 0x7f0f0168
            public const int form_generic_error_cell_phone = 2131951976;
            
            // aapt resource value: 0x7f0f0169
            public const int form_generic_error_email = 2131951977;
            
            // aapt resource value: 0x7f0f016a
            public const int form_generic_error_phone = 2131951978;
            
            // aapt resource value: 0x7f0f016b
            public const int form_generic_take_file_list_toast = 2131951979;
            
            // aapt resource value: 0x7f0f016c
            public const int form_generic_take_picture_toast = 2131951980;
            
            // aapt resource value: 0x7f0f016d
            public const int form_generic_take_type_file_toast = 2131951981;
            
            // aapt resource value: 0x7f0f016e
            public const int form_generic_title = 2131951982;
            
            // aapt resource value: 0x7f0f016f
            public const int fraud_form_page1_complement = 2131951983;
            
            // aapt resource value: 0x7f0f0170
            public const int fraud_form_page1_district = 2131951984;
            
            // aapt resource value: 0x7f0f0171
            public const int fraud_form_page1_info = 2131951985;
            
            // aapt resource value: 0x7f0f0172
            public const int fraud_form_page1_number = 2131951986;
            
            // aapt resource value: 0x7f0f0173
            public const int fraud_form_page1_street = 2131951987;
            
            // aapt resource value: 0x7f0f0174
            public const int fraud_form_page1_subtitle = 2131951988;
            
            // aapt resource value: 0x7f0f0175
            public const int fraud_form_page1_title = 2131951989;
            
            // aapt resource value: 0x7f0f0176
            public const int fraud_form_page1_town = 2131951990;
            
            // aapt resource value: 0x7f0f0177
            public const int fraud_form_page2_more_info = 2131951991;
            
            // aapt resource value: 0x7f0f0178
            public const int fraud_form_page2_personal_data_cell_phone = 2131951992;
            
            // aapt resource value: 0x7f0f0179
            public const int fraud_form_page2_personal_data_cell_phone_sample = 2131951993;
            
            // aapt resource value: 0x7f0f017a
            public const int fraud_form_page2_personal_data_name = 2131951994;
            
            // aapt resource value: 0x7f0f017b
            public const int fraud_form_page2_personal_data_title = 2131951995;
            
            // aapt resource value: 0x7f0f017c
            public const int fraud_form_page2_question1 = 2131951996;
            
            // aapt resource value: 0x7f0f017d
            public const int fraud_form_page2_question1_description = 2131951997;
            
            // aapt resource value: 0x7f0f017e
            public const int fraud_form_page2_question1_description_helptext = 2131951998;
            
            // aapt resource value: 0x7f0f017f
            public const int fraud_form_page2_question2 = 2131951999;
            
            // aapt resource value: 0x7f0f0180
            public const int fraud_form_page2_subtitle = 2131952000;
            
            // aapt resource value: 0x7f0f0181
            public const int fraud_form_page2_title = 2131952001;
            
            // aapt resource value: 0x7f0f0182
            public const int fraud_form_page2_upload_picture_description = 2131952002;
            
            // aapt resource value: 0x7f0f0183
            public const int fraud_form_page2_upload_picture_option = 2131952003;
            
            // aapt resource value: 0x7f0f0184
            public const int gcm_defaultSenderId = 2131952004;
            
            // aapt resource value: 0x7f0f0185
            public const int general_title_response = 2131952005;
            
            // aapt resource value: 0x7f0f0186
            public const int go_to_resume = 2131952006;
            
            // aapt resource value: 0x7f0f0187
            public const int google_api_key = 2131952007;
            
            // aapt resource value: 0x7f0f0188
            public const int google_app_id = 2131952008;
            
            // aapt resource value: 0x7f0f0189
            public const int google_crash_reporting_api_key = 2131952009;
            
            // aapt resource value: 0x7f0f018a
            public const int google_maps_key = 2131952010;
            
            // aapt resource value: 0x7f0f018b
            public const int google_storage_bucket = 2131952011;
            
            // aapt resource value: 0x7f0f018c
            public const int hello = 2131952012;
            
            // aapt resource value: 0x7f0f018d
            public const int help_login = 2131952013;
            
            // aapt resource value: 0x7f0f018e
            public const int hide_bottom_view_on_scroll_behavior = 2131952014;
            
            // aapt resource value: 0x7f0f018f
            public const int historical_cosumption_amount = 2131952015;
            
            // aapt resource value: 0x7f0f0190
            public const int historical_cosumption_no_data = 2131952016;
            
            // aapt resource value: 0x7f0f0191
            public const int historical_cosumption_reading = 2131952017;
            
            // aapt resource value: 0x7f0f0192
            public const int historical_cosumption_reading_date = 2131952018;
            
            // aapt resource value: 0x7f0f0193
            public const int historical_cosumption_reference = 2131952019;
            
            // aapt resource value: 0x7f0f0194
            public const int historical_cosumption_title = 2131952020;
            
            // aapt resource value: 0x7f0f0195
            public const int historical_cosumption_toolbar_title = 2131952021;
            
            // aapt resource value: 0x7f0f0196
            public const int historical_invoice_account_choise = 2131952022;
            
            // aapt resource value: 0x7f0f0197
            public const int historical_invoice_account_verification = 2131952023;
            
            // aapt resource value: 0x7f0f0198
            public const int historical_invoice_amount = 2131952024;
            
            // aapt resource value: 0x7f0f0199
            public const int historical_invoice_cancel = 2131952025;
            
            // aapt resource value: 0x7f0f019a
            public const int historical_invoice_cancel_status = 2131952026;
            
            // aapt resource value: 0x7f0f019b
            public const int historical_invoice_code_copied = 2131952027;
            
            // aapt resource value: 0x7f0f019c
            public const int historical_invoice_copy_code = 2131952028;
            
            // aapt resource value: 0x7f0f019d
            public const int historical_invoice_count_fature = 2131952029;
            
            // aapt resource value: 0x7f0f019e
            public const int historical_invoice_detail = 2131952030;
            
            // aapt resource value: 0x7f0f019f
            public const int historical_invoice_detail_reference = 2131952031;
            
            // aapt resource value: 0x7f0f01a0
            public const int historical_invoice_detail_see_pdf = 2131952032;
            
            // aapt resource value: 0x7f0f01a1
            public const int historical_invoice_expiration = 2131952033;
            
            // aapt resource value: 0x7f0f01a2
            public const int historical_invoice_expiration_date = 2131952034;
            
            // aapt resource value: 0x7f0f01a3
            public const int historical_invoice_itau_bank = 2131952035;
            
            // aapt resource value: 0x7f0f01a4
            public const int historical_invoice_no_counts = 2131952036;
            
            // aapt resource value: 0x7f0f01a5
            public const int historical_invoice_paid_status = 2131952037;
            
            // aapt resource value: 0x7f0f01a6
            public const int historical_invoice_pay = 2131952038;
            
            // aapt resource value: 0x7f0f01a7
            public const int historical_invoice_pay_button = 2131952039;
            
            // aapt resource value: 0x7f0f01a8
            public const int historical_invoice_payment_date = 2131952040;
            
            // aapt resource value: 0x7f0f01a9
            public const int historical_invoice_payment_message_alert = 2131952041;
            
            // aapt resource value: 0x7f0f01aa
            public const int historical_invoice_payment_total_value = 2131952042;
            
            // aapt resource value: 0x7f0f01ab
            public const int historical_invoice_pending_status = 2131952043;
            
            // aapt resource value: 0x7f0f01ac
            public const int historical_invoice_reference = 2131952044;
            
            // aapt resource value: 0x7f0f01ad
            public const int historical_invoice_santander_bank = 2131952045;
            
            // aapt resource value: 0x7f0f01ae
            public const int historical_invoice_see_more = 2131952046;
            
            // aapt resource value: 0x7f0f01af
            public const int historical_invoice_select_bank = 2131952047;
            
            // aapt resource value: 0x7f0f01b0
            public const int historical_invoice_select_bank_hint = 2131952048;
            
            // aapt resource value: 0x7f0f01b1
            public const int historical_invoice_status = 2131952049;
            
            // aapt resource value: 0x7f0f01b2
            public const int historical_invoice_toolbar_title = 2131952050;
            
            // aapt resource value: 0x7f0f01b3
            public const int historical_invoice_total_value = 2131952051;
            
            // aapt resource value: 0x7f0f01b4
            public const int historical_invoice_value = 2131952052;
            
            // aapt resource value: 0x7f0f01b5
            public const int historical_invoice_verify = 2131952053;
            
            // aapt resource value: 0x7f0f01b6
            public const int historical_payment_no_items_message = 2131952054;
            
            // aapt resource value: 0x7f0f01b7
            public const int home = 2131952055;
            
            // aapt resource value: 0x7f0f01b8
            public const int how_login_social = 2131952056;
            
            // aapt resource value: 0x7f0f01b9
            public const int how_login_social_title = 2131952057;
            
            // aapt resource value: 0x7f0f01ba
            public const int hpayment_detail_referency = 2131952058;
            
            // aapt resource value: 0x7f0f01bb
            public const int hpayment_detail_value = 2131952059;
            
            // aapt resource value: 0x7f0f01bc
            public const int hpayment_subtitle = 2131952060;
            
            // aapt resource value: 0x7f0f01bd
            public const int hpayment_title = 2131952061;
            
            // aapt resource value: 0x7f0f01be
            public const int hpyament_date_payment = 2131952062;
            
            // aapt resource value: 0x7f0f01bf
            public const int hpyament_detail_expiration = 2131952063;
            
            // aapt resource value: 0x7f0f01c0
            public const int hpyament_detail_label_number = 2131952064;
            
            // aapt resource value: 0x7f0f01c1
            public const int hpyament_detail_title = 2131952065;
            
            // aapt resource value: 0x7f0f01c2
            public const int icon_content_description = 2131952066;
            
            // aapt resource value: 0x7f0f01c3
            public const int if_not_password_end_user = 2131952067;
            
            // aapt resource value: 0x7f0f01c4
            public const int if_not_remember_pwd = 2131952068;
            
            // aapt resource value: 0x7f0f01c5
            public const int if_not_remember_pwd_title = 2131952069;
            
            // aapt resource value: 0x7f0f0000
            public const int I_am_not_receiving_SMS_email_response = 2131951616;
            
            // aapt resource value: 0x7f0f0001
            public const int I_am_not_receiving_SMS_email_titile = 2131951617;
            
            // aapt resource value: 0x7f0f0002
            public const int I_do_not_remember_password = 2131951618;
            
            // aapt resource value: 0x7f0f0003
            public const int I_do_not_remember_user = 2131951619;
            
            // aapt resource value: 0x7f0f0004
            public const int I_forgot_my_password_what_now_response = 2131951620;
            
            // aapt resource value: 0x7f0f0005
            public const int I_forgot_my_password_what_now_title = 2131951621;
            
            // aapt resource value: 0x7f0f01c6
            public const int infologintext = 2131952070;
            
            // aapt resource value: 0x7f0f01c7
            public const int invalid_data = 2131952071;
            
            // aapt resource value: 0x7f0f01c8
            public const int item_view_role_description = 2131952072;
            
            // aapt resource value: 0x7f0f01c9
            public const int kwh = 2131952073;
            
            // aapt resource value: 0x7f0f01ca
            public const int lamp_on_form_light_pole_number = 2131952074;
            
            // aapt resource value: 0x7f0f01cb
            public const int lamp_on_form_more_info_title = 2131952075;
            
            // aapt resource value: 0x7f0f01cc
            public const int lamp_on_form_personal_data_phone = 2131952076;
            
            // aapt resource value: 0x7f0f01cd
            public const int lamp_on_form_personal_data_title = 2131952077;
            
            // aapt resource value: 0x7f0f01ce
            public const int lamp_on_form_security_code_description = 2131952078;
            
            // aapt resource value: 0x7f0f01d3
            public const int lgpd_bank_detail_title = 2131952083;
            
            // aapt resource value: 0x7f0f01d4
            public const int lgpd_email_invoices_details_title = 2131952084;
            
            // aapt resource value: 0x7f0f01d5
            public const int lgpd_my_data_supplies_list = 2131952085;
            
            // aapt resource value: 0x7f0f01d6
            public const int lgpd_social_benefit_details_info = 2131952086;
            
            // aapt resource value: 0x7f0f01d7
            public const int lgpd_social_benefit_details_title = 2131952087;
            
            // aapt resource value: 0x7f0f01d8
            public const int lgpd_vital_customer_details_info = 2131952088;
            
            // aapt resource value: 0x7f0f01d9
            public const int lgpd_vital_customer_details_title = 2131952089;
            
            // aapt resource value: 0x7f0f01cf
            public const int lgpdBankDetailsAccountHint = 2131952079;
            
            // aapt resource value: 0x7f0f01d0
            public const int lgpdBankDetailsAgencyHint = 2131952080;
            
            // aapt resource value: 0x7f0f01d1
            public const int lgpdBankDetailsBankHint = 2131952081;
            
            // aapt resource value: 0x7f0f01d2
            public const int lgpdBankDetailsInfo = 2131952082;
            
            // aapt resource value: 0x7f0f01da
            public const int load_file_select_image = 2131952090;
            
            // aapt resource value: 0x7f0f01db
            public const int login_email = 2131952091;
            
            // aapt resource value: 0x7f0f01dc
            public const int login_email_required = 2131952092;
            
            // aapt resource value: 0x7f0f01dd
            public const int login_excluded = 2131952093;
            
            // aapt resource value: 0x7f0f01de
            public const int login_invalid_data = 2131952094;
            
            // aapt resource value: 0x7f0f01df
            public const int login_invalid_data_text_one = 2131952095;
            
            // aapt resource value: 0x7f0f01e0
            public const int login_password = 2131952096;
            
            // aapt resource value: 0x7f0f01e1
            public const int login_password_required = 2131952097;
            
            // aapt resource value: 0x7f0f01e2
            public const int login_try_again_click = 2131952098;
            
            // aapt resource value: 0x7f0f01e3
            public const int logout = 2131952099;
            
            // aapt resource value: 0x7f0f01e4
            public const int logout_dialog_text = 2131952100;
            
            // aapt resource value: 0x7f0f01e5
            public const int logout_text = 2131952101;
            
            // aapt resource value: 0x7f0f01e6
            public const int mandatory = 2131952102;
            
            // aapt resource value: 0x7f0f01e7
            public const int material_slider_range_end = 2131952103;
            
            // aapt resource value: 0x7f0f01e8
            public const int material_slider_range_start = 2131952104;
            
            // aapt resource value: 0x7f0f01e9
            public const int menu_consumption = 2131952105;
            
            // aapt resource value: 0x7f0f01ea
            public const int menu_emergency = 2131952106;
            
            // aapt resource value: 0x7f0f01eb
            public const int menu_emergency_deadline_lack_light_query = 2131952107;
            
            // aapt resource value: 0x7f0f01ec
            public const int menu_emergency_deadline_lack_light_query_title = 2131952108;
            
            // aapt resource value: 0x7f0f01ed
            public const int menu_payment = 2131952109;
            
            // aapt resource value: 0x7f0f01ee
            public const int menu_payment_automatic_debit = 2131952110;
            
            // aapt resource value: 0x7f0f01ef
            public const int menu_payment_debt_division = 2131952111;
            
            // aapt resource value: 0x7f0f01f0
            public const int menu_payment_payment = 2131952112;
            
            // aapt resource value: 0x7f0f01f1
            public const int menu_payment_report_accident = 2131952113;
            
            // aapt resource value: 0x7f0f01f2
            public const int menu_payment_report_lack_light = 2131952114;
            
            // aapt resource value: 0x7f0f01f3
            public const int menu_payment_report_localization = 2131952115;
            
            // aapt resource value: 0x7f0f01f4
            public const int menu_payment_report_mantention = 2131952116;
            
            // aapt resource value: 0x7f0f01f5
            public const int menu_payment_report_number_instalation = 2131952117;
            
            // aapt resource value: 0x7f0f01f6
            public const int menu_payment_report_rewiring = 2131952118;
            
            // aapt resource value: 0x7f0f01f7
            public const int menu_profile = 2131952119;
            
            // aapt resource value: 0x7f0f01f8
            public const int menu_services = 2131952120;
            
            // aapt resource value: 0x7f0f01f9
            public const int merge_message_popup = 2131952121;
            
            // aapt resource value: 0x7f0f01fa
            public const int merge_message_popup_reverse = 2131952122;
            
            // aapt resource value: 0x7f0f01fb
            public const int merge_text = 2131952123;
            
            // aapt resource value: 0x7f0f01fc
            public const int merge_text2 = 2131952124;
            
            // aapt resource value: 0x7f0f01fd
            public const int merge_text3 = 2131952125;
            
            // aapt resource value: 0x7f0f01fe
            public const int mergeactivty_button = 2131952126;
            
            // aapt resource value: 0x7f0f01ff
            public const int mergeactivty_title = 2131952127;
            
            // aapt resource value: 0x7f0f0200
            public const int message_dialog_unregistered_user = 2131952128;
            
            // aapt resource value: 0x7f0f0201
            public const int message_remove_invoice = 2131952129;
            
            // aapt resource value: 0x7f0f0202
            public const int meter_reading_bold_observation_title = 2131952130;
            
            // aapt resource value: 0x7f0f0203
            public const int meter_reading_dialog_message_reading_high = 2131952131;
            
            // aapt resource value: 0x7f0f0204
            public const int meter_reading_dialog_message_reading_low = 2131952132;
            
            // aapt resource value: 0x7f0f0205
            public const int meter_reading_enter_rate_number = 2131952133;
            
            // aapt resource value: 0x7f0f0206
            public const int meter_reading_error_empty = 2131952134;
            
            // aapt resource value: 0x7f0f0207
            public const int meter_reading_error_not_length = 2131952135;
            
            // aapt resource value: 0x7f0f0208
            public const int meter_reading_error_not_start_0 = 2131952136;
            
            // aapt resource value: 0x7f0f0209
            public const int meter_reading_help_A = 2131952137;
            
            // aapt resource value: 0x7f0f020a
            public const int meter_reading_help_A_text = 2131952138;
            
            // aapt resource value: 0x7f0f020b
            public const int meter_reading_help_B = 2131952139;
            
            // aapt resource value: 0x7f0f020c
            public const int meter_reading_help_B_text = 2131952140;
            
            // aapt resource value: 0x7f0f020d
            public const int meter_reading_help_C = 2131952141;
            
            // aapt resource value: 0x7f0f020e
            public const int meter_reading_help_C_text = 2131952142;
            
            // aapt resource value: 0x7f0f020f
            public const int meter_reading_help_rate_reading = 2131952143;
            
            // aapt resource value: 0x7f0f0210
            public const int meter_reading_help_title = 2131952144;
            
            // aapt resource value: 0x7f0f0211
            public const int meter_reading_less = 2131952145;
            
            // aapt resource value: 0x7f0f0212
            public const int meter_reading_more = 2131952146;
            
            // aapt resource value: 0x7f0f0213
            public const int meter_reading_number_length = 2131952147;
            
            // aapt resource value: 0x7f0f0214
            public const int meter_reading_observation_title = 2131952148;
            
            // aapt resource value: 0x7f0f0215
            public const int meter_reading_out_of_time = 2131952149;
            
            // aapt resource value: 0x7f0f0216
            public const int meter_reading_out_of_time_message = 2131952150;
            
            // aapt resource value: 0x7f0f0217
            public const int meter_reading_protocol = 2131952151;
            
            // aapt resource value: 0x7f0f0218
            public const int meter_reading_rate_energia_consumida = 2131952152;
            
            // aapt resource value: 0x7f0f0219
            public const int meter_reading_rate_energia_injectada = 2131952153;
            
            // aapt resource value: 0x7f0f021a
            public const int meter_reading_rate_fuera_punta = 2131952154;
            
            // aapt resource value: 0x7f0f021b
            public const int meter_reading_rate_hora_punta = 2131952155;
            
            // aapt resource value: 0x7f0f021c
            public const int meter_reading_rate_intermediaria = 2131952156;
            
            // aapt resource value: 0x7f0f021d
            public const int meter_reading_rate_number = 2131952157;
            
            // aapt resource value: 0x7f0f021e
            public const int meter_reading_send = 2131952158;
            
            // aapt resource value: 0x7f0f021f
            public const int meter_reading_succes_message = 2131952159;
            
            // aapt resource value: 0x7f0f0220
            public const int meter_reading_succes_title = 2131952160;
            
            // aapt resource value: 0x7f0f0221
            public const int meter_reading_toolbar_title = 2131952161;
            
            // aapt resource value: 0x7f0f0222
            public const int minha_evvanix_data_login = 2131952162;
            
            // aapt resource value: 0x7f0f0223
            public const int minha_evvanix_logout = 2131952163;
            
            // aapt resource value: 0x7f0f0224
            public const int minha_evvanix_my_data = 2131952164;
            
            // aapt resource value: 0x7f0f0225
            public const int minha_evvanix_my_data_address = 2131952165;
            
            // aapt resource value: 0x7f0f0226
            public const int minha_evvanix_my_data_bank = 2131952166;
            
            // aapt resource value: 0x7f0f0227
            public const int minha_evvanix_my_data_benefits = 2131952167;
            
            // aapt resource value: 0x7f0f0228
            public const int minha_evvanix_my_data_client_vital = 2131952168;
            
            // aapt resource value: 0x7f0f0229
            public const int minha_evvanix_my_data_contact = 2131952169;
            
            // aapt resource value: 0x7f0f022a
            public const int minha_evvanix_my_data_immobile = 2131952170;
            
            // aapt resource value: 0x7f0f022b
            public const int minha_evvanix_my_data_mail = 2131952171;
            
            // aapt resource value: 0x7f0f022c
            public const int minha_evvanix_my_data_report = 2131952172;
            
            // aapt resource value: 0x7f0f022d
            public const int minha_evvanix_my_data_term = 2131952173;
            
            // aapt resource value: 0x7f0f022e
            public const int minha_evvanix_my_data_title = 2131952174;
            
            // aapt resource value: 0x7f0f022f
            public const int missing_fingerprint_permissions = 2131952175;
            
            // aapt resource value: 0x7f0f0230
            public const int more_payment_locations = 2131952176;
            
            // aapt resource value: 0x7f0f0231
            public const int more_payment_services = 2131952177;
            
            // aapt resource value: 0x7f0f0232
            public const int more_payment_title = 2131952178;
            
            // aapt resource value: 0x7f0f0233
            public const int more_services_certificate_ownership = 2131952179;
            
            // aapt resource value: 0x7f0f0006
            public const int MORE_SERVICES_CHANNELS_AGENCY = 2131951622;
            
            // aapt resource value: 0x7f0f0007
            public const int MORE_SERVICES_CHANNELS_CALL_CENTER = 2131951623;
            
            // aapt resource value: 0x7f0f0008
            public const int MORE_SERVICES_CHANNELS_CALL_CENTER_NUMBER = 2131951624;
            
            // aapt resource value: 0x7f0f0009
            public const int MORE_SERVICES_CHANNELS_HEARING_IMPAIRED = 2131951625;
            
            // aapt resource value: 0x7f0f000a
            public const int MORE_SERVICES_CHANNELS_HEARING_IMPAIRED_NUMBER = 2131951626;
            
            // aapt resource value: 0x7f0f000b
            public const int MORE_SERVICES_CHANNELS_OMBUDSMAN = 2131951627;
            
            // aapt resource value: 0x7f0f000c
            public const int MORE_SERVICES_CHANNELS_OMBUDSMAN_NUMBER = 2131951628;
            
            // aapt resource value: 0x7f0f000d
            public const int MORE_SERVICES_CHANNELS_SITE = 2131951629;
            
            // aapt resource value: 0x7f0f000e
            public const int MORE_SERVICES_CHANNELS_WHATSAPP = 2131951630;
            
            // aapt resource value: 0x7f0f000f
            public const int MORE_SERVICES_CHANNELS_WHATSAPP_NUMBER = 2131951631;
            
            // aapt resource value: 0x7f0f0234
            public const int more_services_locations = 2131952180;
            
            // aapt resource value: 0x7f0f0235
            public const int more_services_payment = 2131952181;
            
            // aapt resource value: 0x7f0f0236
            public const int more_services_payment_locations = 2131952182;
            
            // aapt resource value: 0x7f0f0237
            public const int more_services_payment_locations_exit = 2131952183;
            
            // aapt resource value: 0x7f0f0238
            public const int more_services_report_bad_pratice = 2131952184;
            
            // aapt resource value: 0x7f0f0239
            public const int more_services_service_channels = 2131952185;
            
            // aapt resource value: 0x7f0f023a
            public const int more_services_title = 2131952186;
            
            // aapt resource value: 0x7f0f023b
            public const int mtrl_badge_numberless_content_description = 2131952187;
            
            // aapt resource value: 0x7f0f023c
            public const int mtrl_chip_close_icon_content_description = 2131952188;
            
            // aapt resource value: 0x7f0f023d
            public const int mtrl_exceed_max_badge_number_content_description = 2131952189;
            
            // aapt resource value: 0x7f0f023e
            public const int mtrl_exceed_max_badge_number_suffix = 2131952190;
            
            // aapt resource value: 0x7f0f023f
            public const int mtrl_picker_a11y_next_month = 2131952191;
            
            // aapt resource value: 0x7f0f0240
            public const int mtrl_picker_a11y_prev_month = 2131952192;
            
            // aapt resource value: 0x7f0f0241
            public const int mtrl_picker_announce_current_selection = 2131952193;
            
            // aapt resource value: 0x7f0f0242
            public const int mtrl_picker_cancel = 2131952194;
            
            // aapt resource value: 0x7f0f0243
            public const int mtrl_picker_confirm = 2131952195;
            
            // aapt resource value: 0x7f0f0244
            public const int mtrl_picker_date_header_selected = 2131952196;
            
            // aapt resource value: 0x7f0f0245
            public const int mtrl_picker_date_header_title = 2131952197;
            
            // aapt resource value: 0x7f0f0246
            public const int mtrl_picker_date_header_unselected = 2131952198;
            
            // aapt resource value: 0x7f0f0247
            public const int mtrl_picker_day_of_week_column_header = 2131952199;
            
            // aapt resource value: 0x7f0f0248
            public const int mtrl_picker_invalid_format = 2131952200;
            
            // aapt resource value: 0x7f0f0249
            public const int mtrl_picker_invalid_format_example = 2131952201;
            
            // aapt resource value: 0x7f0f024a
            public const int mtrl_picker_invalid_format_use = 2131952202;
            
            // aapt resource value: 0x7f0f024b
            public const int mtrl_picker_invalid_range = 2131952203;
            
            // aapt resource value: 0x7f0f024c
            public const int mtrl_picker_navigate_to_year_description = 2131952204;
            
            // aapt resource value: 0x7f0f024d
            public const int mtrl_picker_out_of_range = 2131952205;
            
            // aapt resource value: 0x7f0f024e
            public const int mtrl_picker_range_header_only_end_selected = 2131952206;
            
            // aapt resource value: 0x7f0f024f
            public const int mtrl_picker_range_header_only_start_selected = 2131952207;
            
            // aapt resource value: 0x7f0f0250
            public const int mtrl_picker_range_header_selected = 2131952208;
            
            // aapt resource value: 0x7f0f0251
            public const int mtrl_picker_range_header_title = 2131952209;
            
            // aapt resource value: 0x7f0f0252
            public const int mtrl_picker_range_header_unselected = 2131952210;
            
            // aapt resource value: 0x7f0f0253
            public const int mtrl_picker_save = 2131952211;
            
            // aapt resource value: 0x7f0f0254
            public const int mtrl_picker_text_input_date_hint = 2131952212;
            
            // aapt resource value: 0x7f0f0255
            public const int mtrl_picker_text_input_date_range_end_hint = 2131952213;
            
            // aapt resource value: 0x7f0f0256
            public const int mtrl_picker_text_input_date_range_start_hint = 2131952214;
            
            // aapt resource value: 0x7f0f0257
            public const int mtrl_picker_text_input_day_abbr = 2131952215;
            
            // aapt resource value: 0x7f0f0258
            public const int mtrl_picker_text_input_month_abbr = 2131952216;
            
            // aapt resource value: 0x7f0f0259
            public const int mtrl_picker_text_input_year_abbr = 2131952217;
            
            // aapt resource value: 0x7f0f025a
            public const int mtrl_picker_toggle_to_calendar_input_mode = 2131952218;
            
            // aapt resource value: 0x7f0f025b
            public const int mtrl_picker_toggle_to_day_selection = 2131952219;
            
            // aapt resource value: 0x7f0f025c
            public const int mtrl_picker_toggle_to_text_input_mode = 2131952220;
            
            // aapt resource value: 0x7f0f025d
            public const int mtrl_picker_toggle_to_year_selection = 2131952221;
            
            // aapt resource value: 0x7f0f025e
            public const int my_contract_address = 2131952222;
            
            // aapt resource value: 0x7f0f025f
            public const int my_contract_check_conjuge = 2131952223;
            
            // aapt resource value: 0x7f0f0260
            public const int my_contract_cpf_cnpj = 2131952224;
            
            // aapt resource value: 0x7f0f0261
            public const int my_contract_cpf_conjuge = 2131952225;
            
            // aapt resource value: 0x7f0f0262
            public const int my_contract_cpf_procurador = 2131952226;
            
            // aapt resource value: 0x7f0f0263
            public const int my_contract_cpf_socio = 2131952227;
            
            // aapt resource value: 0x7f0f0264
            public const int my_contract_info = 2131952228;
            
            // aapt resource value: 0x7f0f0265
            public const int my_contract_info_text = 2131952229;
            
            // aapt resource value: 0x7f0f0266
            public const int my_contract_name = 2131952230;
            
            // aapt resource value: 0x7f0f0267
            public const int my_contract_name_conjuge = 2131952231;
            
            // aapt resource value: 0x7f0f0268
            public const int my_contract_name_date = 2131952232;
            
            // aapt resource value: 0x7f0f0269
            public const int my_contract_name_mother = 2131952233;
            
            // aapt resource value: 0x7f0f026a
            public const int my_contract_name_procurador = 2131952234;
            
            // aapt resource value: 0x7f0f026b
            public const int my_contract_name_procurador_warning = 2131952235;
            
            // aapt resource value: 0x7f0f026c
            public const int my_contract_name_socio = 2131952236;
            
            // aapt resource value: 0x7f0f026d
            public const int my_contract_number_doc = 2131952237;
            
            // aapt resource value: 0x7f0f026e
            public const int my_contract_prompt = 2131952238;
            
            // aapt resource value: 0x7f0f026f
            public const int my_contract_tipo_document = 2131952239;
            
            // aapt resource value: 0x7f0f0270
            public const int my_contract_type_document = 2131952240;
            
            // aapt resource value: 0x7f0f0271
            public const int my_data_billing_address_info = 2131952241;
            
            // aapt resource value: 0x7f0f0272
            public const int my_data_billing_address_subtitle = 2131952242;
            
            // aapt resource value: 0x7f0f0273
            public const int my_data_billing_address_title = 2131952243;
            
            // aapt resource value: 0x7f0f0274
            public const int my_data_contact_info = 2131952244;
            
            // aapt resource value: 0x7f0f0275
            public const int my_data_contact_title = 2131952245;
            
            // aapt resource value: 0x7f0f0276
            public const int my_data_contact_title_info = 2131952246;
            
            // aapt resource value: 0x7f0f0277
            public const int my_data_property_info = 2131952247;
            
            // aapt resource value: 0x7f0f0278
            public const int my_data_property_subtitle = 2131952248;
            
            // aapt resource value: 0x7f0f0279
            public const int my_data_property_title = 2131952249;
            
            // aapt resource value: 0x7f0f027a
            public const int my_data_report_title = 2131952250;
            
            // aapt resource value: 0x7f0f027b
            public const int my_data_term_acordo = 2131952251;
            
            // aapt resource value: 0x7f0f027c
            public const int my_data_term_acordo2 = 2131952252;
            
            // aapt resource value: 0x7f0f027d
            public const int my_data_term_acordo3 = 2131952253;
            
            // aapt resource value: 0x7f0f027e
            public const int my_data_term_autorizo = 2131952254;
            
            // aapt resource value: 0x7f0f027f
            public const int my_data_term_obg = 2131952255;
            
            // aapt resource value: 0x7f0f0280
            public const int my_data_term_subtitle = 2131952256;
            
            // aapt resource value: 0x7f0f0281
            public const int my_data_term_text_email = 2131952257;
            
            // aapt resource value: 0x7f0f0282
            public const int my_data_term_title = 2131952258;
            
            // aapt resource value: 0x7f0f0283
            public const int my_data_term_title_info = 2131952259;
            
            // aapt resource value: 0x7f0f0284
            public const int my_evvanix_add_document = 2131952260;
            
            // aapt resource value: 0x7f0f0285
            public const int my_evvanix_change_password = 2131952261;
            
            // aapt resource value: 0x7f0f0286
            public const int my_evvanix_change_user = 2131952262;
            
            // aapt resource value: 0x7f0f0287
            public const int my_evvanix_edit_perfil = 2131952263;
            
            // aapt resource value: 0x7f0f0288
            public const int my_evvanix_email = 2131952264;
            
            // aapt resource value: 0x7f0f0289
            public const int my_evvanix_logout = 2131952265;
            
            // aapt resource value: 0x7f0f028a
            public const int my_evvanix_my_supplies = 2131952266;
            
            // aapt resource value: 0x7f0f028b
            public const int my_evvanix_notifications = 2131952267;
            
            // aapt resource value: 0x7f0f028c
            public const int my_evvanix_protocol_query = 2131952268;
            
            // aapt resource value: 0x7f0f028d
            public const int my_evvanix_title = 2131952269;
            
            // aapt resource value: 0x7f0f028e
            public const int my_supplies_desc_public_report = 2131952270;
            
            // aapt resource value: 0x7f0f028f
            public const int my_supplies_subtitle = 2131952271;
            
            // aapt resource value: 0x7f0f0290
            public const int my_supplies_title = 2131952272;
            
            // aapt resource value: 0x7f0f0291
            public const int nav_app_bar_navigate_up_description = 2131952273;
            
            // aapt resource value: 0x7f0f0292
            public const int nav_app_bar_open_drawer_description = 2131952274;
            
            // aapt resource value: 0x7f0f0293
            public const int next = 2131952275;
            
            // aapt resource value: 0x7f0f0294
            public const int not_connection_description = 2131952276;
            
            // aapt resource value: 0x7f0f0295
            public const int not_connection_retry_button = 2131952277;
            
            // aapt resource value: 0x7f0f0296
            public const int not_connection_title = 2131952278;
            
            // aapt resource value: 0x7f0f0297
            public const int not_login = 2131952279;
            
            // aapt resource value: 0x7f0f0298
            public const int not_supply_add_supply_button = 2131952280;
            
            // aapt resource value: 0x7f0f0299
            public const int not_supply_description_text = 2131952281;
            
            // aapt resource value: 0x7f0f029a
            public const int not_supply_title_text = 2131952282;
            
            // aapt resource value: 0x7f0f029b
            public const int notifications_alert_button_cancel_message = 2131952283;
            
            // aapt resource value: 0x7f0f029c
            public const int notifications_alert_button_ok_message = 2131952284;
            
            // aapt resource value: 0x7f0f029d
            public const int notifications_alert_message = 2131952285;
            
            // aapt resource value: 0x7f0f029e
            public const int notifications_filter_hint = 2131952286;
            
            // aapt resource value: 0x7f0f029f
            public const int notifications_no_notifications = 2131952287;
            
            // aapt resource value: 0x7f0f02a0
            public const int notifications_not_found_message = 2131952288;
            
            // aapt resource value: 0x7f0f02a1
            public const int notifications_not_result_subtitle = 2131952289;
            
            // aapt resource value: 0x7f0f02a2
            public const int notifications_not_result_title = 2131952290;
            
            // aapt resource value: 0x7f0f02a3
            public const int notifications_toolbar_title = 2131952291;
            
            // aapt resource value: 0x7f0f02a4
            public const int notifications_toolbar_title_remover = 2131952292;
            
            // aapt resource value: 0x7f0f02a5
            public const int observacao = 2131952293;
            
            // aapt resource value: 0x7f0f02a6
            public const int ok = 2131952294;
            
            // aapt resource value: 0x7f0f02a7
            public const int onboarding_message_1 = 2131952295;
            
            // aapt resource value: 0x7f0f02a8
            public const int onboarding_message_2 = 2131952296;
            
            // aapt resource value: 0x7f0f02a9
            public const int onboarding_message_3 = 2131952297;
            
            // aapt resource value: 0x7f0f02aa
            public const int onboarding_title_1 = 2131952298;
            
            // aapt resource value: 0x7f0f02ab
            public const int onboarding_title_2 = 2131952299;
            
            // aapt resource value: 0x7f0f02ac
            public const int onboarding_title_3 = 2131952300;
            
            // aapt resource value: 0x7f0f02ad
            public const int options_already_register_confirm = 2131952301;
            
            // aapt resource value: 0x7f0f02ae
            public const int options_already_register_option1 = 2131952302;
            
            // aapt resource value: 0x7f0f02af
            public const int options_already_register_option2 = 2131952303;
            
            // aapt resource value: 0x7f0f02b0
            public const int options_already_register_option3 = 2131952304;
            
            // aapt resource value: 0x7f0f02b1
            public const int options_already_register_option4 = 2131952305;
            
            // aapt resource value: 0x7f0f02b2
            public const int options_already_register_subtitle = 2131952306;
            
            // aapt resource value: 0x7f0f02b3
            public const int options_already_register_title = 2131952307;
            
            // aapt resource value: 0x7f0f02b4
            public const int options_already_register_title_email = 2131952308;
            
            // aapt resource value: 0x7f0f02b5
            public const int options_already_register_title_phone = 2131952309;
            
            // aapt resource value: 0x7f0f02b6
            public const int otp_text = 2131952310;
            
            // aapt resource value: 0x7f0f02b7
            public const int otp_text_expired = 2131952311;
            
            // aapt resource value: 0x7f0f02b8
            public const int otp_text_new = 2131952312;
            
            // aapt resource value: 0x7f0f02b9
            public const int otp_text_recovery_password = 2131952313;
            
            // aapt resource value: 0x7f0f02ba
            public const int otp_text_resend = 2131952314;
            
            // aapt resource value: 0x7f0f02d6
            public const int passwordrecovery_bottom_text1 = 2131952342;
            
            // aapt resource value: 0x7f0f02d7
            public const int passwordrecovery_bottom_text1a = 2131952343;
            
            // aapt resource value: 0x7f0f02d8
            public const int passwordrecovery_bottom_text2a = 2131952344;
            
            // aapt resource value: 0x7f0f02d9
            public const int passwordrecovery_bottom_text2b = 2131952345;
            
            // aapt resource value: 0x7f0f02bb
            public const int password_changed_successful = 2131952315;
            
            // aapt resource value: 0x7f0f02bc
            public const int password_hint_login = 2131952316;
            
            // aapt resource value: 0x7f0f02bd
            public const int password_notifications_unregistered_user = 2131952317;
            
            // aapt resource value: 0x7f0f02be
            public const int password_notifications_unregistered_user_four = 2131952318;
            
            // aapt resource value: 0x7f0f02bf
            public const int password_notifications_unregistered_user_three = 2131952319;
            
            // aapt resource value: 0x7f0f02c0
            public const int password_notifications_unregistered_user_two = 2131952320;
            
            // aapt resource value: 0x7f0f02c1
            public const int password_recovery = 2131952321;
            
            // aapt resource value: 0x7f0f02c2
            public const int password_recovery_body_text_1 = 2131952322;
            
            // aapt resource value: 0x7f0f02c3
            public const int password_recovery_create_new_password = 2131952323;
            
            // aapt resource value: 0x7f0f02c4
            public const int password_recovery_enter_username_body_text_1 = 2131952324;
            
            // aapt resource value: 0x7f0f02c5
            public const int password_recovery_enter_username_enter_email = 2131952325;
            
            // aapt resource value: 0x7f0f02c6
            public const int password_recovery_header_email = 2131952326;
            
            // aapt resource value: 0x7f0f02c7
            public const int password_recovery_header_email_2 = 2131952327;
            
            // aapt resource value: 0x7f0f02c8
            public const int password_recovery_header_phone = 2131952328;
            
            // aapt resource value: 0x7f0f02c9
            public const int password_recovery_header_phone_2 = 2131952329;
            
            // aapt resource value: 0x7f0f02ca
            public const int password_recovery_i_forgot_my_username = 2131952330;
            
            // aapt resource value: 0x7f0f02cb
            public const int password_recovery_iforgotmyemail = 2131952331;
            
            // aapt resource value: 0x7f0f02cc
            public const int password_recovery_new_password = 2131952332;
            
            // aapt resource value: 0x7f0f02cd
            public const int password_recovery_password_length_validation_text = 2131952333;
            
            // aapt resource value: 0x7f0f02ce
            public const int password_recovery_password_lower_validation_text = 2131952334;
            
            // aapt resource value: 0x7f0f02cf
            public const int password_recovery_password_number_validation_text = 2131952335;
            
            // aapt resource value: 0x7f0f02d0
            public const int password_recovery_password_symbol_validation_text = 2131952336;
            
            // aapt resource value: 0x7f0f02d1
            public const int password_recovery_password_upper_validation_text = 2131952337;
            
            // aapt resource value: 0x7f0f02d2
            public const int password_recovery_repeat_new_password = 2131952338;
            
            // aapt resource value: 0x7f0f02d3
            public const int password_recovery_resend_code = 2131952339;
            
            // aapt resource value: 0x7f0f02d4
            public const int password_recovery_verification_code = 2131952340;
            
            // aapt resource value: 0x7f0f02d5
            public const int password_toggle_content_description = 2131952341;
            
            // aapt resource value: 0x7f0f02da
            public const int path_password_eye = 2131952346;
            
            // aapt resource value: 0x7f0f02db
            public const int path_password_eye_mask_strike_through = 2131952347;
            
            // aapt resource value: 0x7f0f02dc
            public const int path_password_eye_mask_visible = 2131952348;
            
            // aapt resource value: 0x7f0f02dd
            public const int path_password_strike_through = 2131952349;
            
            // aapt resource value: 0x7f0f02de
            public const int payment_app_install_button = 2131952350;
            
            // aapt resource value: 0x7f0f02df
            public const int payment_app_message = 2131952351;
            
            // aapt resource value: 0x7f0f02e0
            public const int payment_dialog_message = 2131952352;
            
            // aapt resource value: 0x7f0f02e1
            public const int payment_dialog_primary_button = 2131952353;
            
            // aapt resource value: 0x7f0f02e2
            public const int payment_fragment_title = 2131952354;
            
            // aapt resource value: 0x7f0f02e3
            public const int payment_invoices_group_failed = 2131952355;
            
            // aapt resource value: 0x7f0f02e4
            public const int payment_list_date = 2131952356;
            
            // aapt resource value: 0x7f0f02e5
            public const int payment_list_item_title = 2131952357;
            
            // aapt resource value: 0x7f0f02e6
            public const int payment_list_pay_link = 2131952358;
            
            // aapt resource value: 0x7f0f02e7
            public const int payment_location_search_action = 2131952359;
            
            // aapt resource value: 0x7f0f02e8
            public const int payment_location_search_subtitle = 2131952360;
            
            // aapt resource value: 0x7f0f02e9
            public const int payment_locations_search_hint = 2131952361;
            
            // aapt resource value: 0x7f0f02ea
            public const int payment_locations_search_title = 2131952362;
            
            // aapt resource value: 0x7f0f02eb
            public const int payment_locations_selector_bairro_hint = 2131952363;
            
            // aapt resource value: 0x7f0f02ec
            public const int payment_locations_selector_category_hint = 2131952364;
            
            // aapt resource value: 0x7f0f02ed
            public const int payment_locations_selector_endereco_hint = 2131952365;
            
            // aapt resource value: 0x7f0f02ee
            public const int payment_locations_selector_hint = 2131952366;
            
            // aapt resource value: 0x7f0f02ef
            public const int payment_locations_title = 2131952367;
            
            // aapt resource value: 0x7f0f02f0
            public const int payment_method_amount_title = 2131952368;
            
            // aapt resource value: 0x7f0f02f1
            public const int payment_method_bank_button = 2131952369;
            
            // aapt resource value: 0x7f0f02f2
            public const int payment_method_copy_code = 2131952370;
            
            // aapt resource value: 0x7f0f02f3
            public const int payment_method_copy_code_button = 2131952371;
            
            // aapt resource value: 0x7f0f02f4
            public const int payment_method_copy_code_message = 2131952372;
            
            // aapt resource value: 0x7f0f02f5
            public const int payment_method_hint = 2131952373;
            
            // aapt resource value: 0x7f0f02f6
            public const int payment_method_pay_button = 2131952374;
            
            // aapt resource value: 0x7f0f02f7
            public const int payment_method_pix_button = 2131952375;
            
            // aapt resource value: 0x7f0f02f8
            public const int payment_method_pix_copy_button_title = 2131952376;
            
            // aapt resource value: 0x7f0f02f9
            public const int payment_method_pix_copy_code_button_instruction = 2131952377;
            
            // aapt resource value: 0x7f0f02fa
            public const int payment_method_pix_instruction_button_colsed = 2131952378;
            
            // aapt resource value: 0x7f0f02fb
            public const int payment_method_pix_instruction_text = 2131952379;
            
            // aapt resource value: 0x7f0f02fc
            public const int payment_method_pix_instruction_title = 2131952380;
            
            // aapt resource value: 0x7f0f02fd
            public const int payment_method_pix_qrcode_button = 2131952381;
            
            // aapt resource value: 0x7f0f02fe
            public const int payment_method_pix_qrcode_text_dialog = 2131952382;
            
            // aapt resource value: 0x7f0f02ff
            public const int payment_method_pix_qrcode_title_dialog = 2131952383;
            
            // aapt resource value: 0x7f0f0300
            public const int payment_method_pix_text_how_payment = 2131952384;
            
            // aapt resource value: 0x7f0f0301
            public const int payment_method_see_more = 2131952385;
            
            // aapt resource value: 0x7f0f0302
            public const int payment_method_selector_title = 2131952386;
            
            // aapt resource value: 0x7f0f0303
            public const int payment_method_title = 2131952387;
            
            // aapt resource value: 0x7f0f0304
            public const int payment_next_button = 2131952388;
            
            // aapt resource value: 0x7f0f0305
            public const int payment_no_debts_button = 2131952389;
            
            // aapt resource value: 0x7f0f0306
            public const int payment_no_debts_message = 2131952390;
            
            // aapt resource value: 0x7f0f0307
            public const int payment_no_debts_title = 2131952391;
            
            // aapt resource value: 0x7f0f0308
            public const int payment_no_debts_to_public_message = 2131952392;
            
            // aapt resource value: 0x7f0f0309
            public const int payment_no_debts_to_public_title = 2131952393;
            
            // aapt resource value: 0x7f0f030a
            public const int payment_open_mapa = 2131952394;
            
            // aapt resource value: 0x7f0f030b
            public const int payment_platform_button = 2131952395;
            
            // aapt resource value: 0x7f0f030c
            public const int payment_platform_message = 2131952396;
            
            // aapt resource value: 0x7f0f030d
            public const int payment_platform_title = 2131952397;
            
            // aapt resource value: 0x7f0f030e
            public const int payment_toolbar_title = 2131952398;
            
            // aapt resource value: 0x7f0f030f
            public const int payment_total_amount_title = 2131952399;
            
            // aapt resource value: 0x7f0f0310
            public const int pdf_protected_message_alert = 2131952400;
            
            // aapt resource value: 0x7f0f0311
            public const int place_autocomplete_clear_button = 2131952401;
            
            // aapt resource value: 0x7f0f0312
            public const int place_autocomplete_search_hint = 2131952402;
            
            // aapt resource value: 0x7f0f0313
            public const int private_contact_ddd = 2131952403;
            
            // aapt resource value: 0x7f0f0314
            public const int private_contact_email = 2131952404;
            
            // aapt resource value: 0x7f0f0315
            public const int private_contact_info = 2131952405;
            
            // aapt resource value: 0x7f0f0316
            public const int private_contact_info2 = 2131952406;
            
            // aapt resource value: 0x7f0f0317
            public const int private_contact_info3 = 2131952407;
            
            // aapt resource value: 0x7f0f0318
            public const int private_contact_info4 = 2131952408;
            
            // aapt resource value: 0x7f0f0319
            public const int private_contact_no = 2131952409;
            
            // aapt resource value: 0x7f0f031a
            public const int private_contact_question = 2131952410;
            
            // aapt resource value: 0x7f0f031b
            public const int private_contact_question2 = 2131952411;
            
            // aapt resource value: 0x7f0f031c
            public const int private_contact_remember = 2131952412;
            
            // aapt resource value: 0x7f0f031d
            public const int private_contact_telefone = 2131952413;
            
            // aapt resource value: 0x7f0f031e
            public const int private_contact_title = 2131952414;
            
            // aapt resource value: 0x7f0f031f
            public const int private_contact_title2 = 2131952415;
            
            // aapt resource value: 0x7f0f0320
            public const int private_contact_title3 = 2131952416;
            
            // aapt resource value: 0x7f0f0321
            public const int private_contact_title_consentimento = 2131952417;
            
            // aapt resource value: 0x7f0f0322
            public const int private_contact_yes = 2131952418;
            
            // aapt resource value: 0x7f0f0323
            public const int profile_adddocument = 2131952419;
            
            // aapt resource value: 0x7f0f0324
            public const int profile_btn_text = 2131952420;
            
            // aapt resource value: 0x7f0f0325
            public const int profile_delete_login = 2131952421;
            
            // aapt resource value: 0x7f0f0326
            public const int profile_descr_txt = 2131952422;
            
            // aapt resource value: 0x7f0f0327
            public const int profile_ej_phone = 2131952423;
            
            // aapt resource value: 0x7f0f0328
            public const int profile_ej_phone_2 = 2131952424;
            
            // aapt resource value: 0x7f0f0329
            public const int profile_field_required = 2131952425;
            
            // aapt resource value: 0x7f0f032a
            public const int profile_last_name = 2131952426;
            
            // aapt resource value: 0x7f0f032b
            public const int profile_mail = 2131952427;
            
            // aapt resource value: 0x7f0f032c
            public const int profile_name = 2131952428;
            
            // aapt resource value: 0x7f0f032d
            public const int profile_optional_phone = 2131952429;
            
            // aapt resource value: 0x7f0f032e
            public const int profile_phone = 2131952430;
            
            // aapt resource value: 0x7f0f032f
            public const int profile_second_last_name = 2131952431;
            
            // aapt resource value: 0x7f0f0330
            public const int profile_second_name = 2131952432;
            
            // aapt resource value: 0x7f0f0331
            public const int profile_update_login = 2131952433;
            
            // aapt resource value: 0x7f0f0332
            public const int profile_users = 2131952434;
            
            // aapt resource value: 0x7f0f0333
            public const int project_id = 2131952435;
            
            // aapt resource value: 0x7f0f0334
            public const int protocol_query_filter_hint_text = 2131952436;
            
            // aapt resource value: 0x7f0f0335
            public const int protocol_query_information_view = 2131952437;
            
            // aapt resource value: 0x7f0f0336
            public const int protocol_query_item_data_in = 2131952438;
            
            // aapt resource value: 0x7f0f0337
            public const int protocol_query_item_reason = 2131952439;
            
            // aapt resource value: 0x7f0f0338
            public const int protocol_query_item_solution_time = 2131952440;
            
            // aapt resource value: 0x7f0f0339
            public const int protocol_query_item_source_channel = 2131952441;
            
            // aapt resource value: 0x7f0f033a
            public const int protocol_query_item_status = 2131952442;
            
            // aapt resource value: 0x7f0f033b
            public const int protocol_query_item_title = 2131952443;
            
            // aapt resource value: 0x7f0f033c
            public const int protocol_query_list_not_found_message = 2131952444;
            
            // aapt resource value: 0x7f0f033d
            public const int protocol_query_list_not_found_title = 2131952445;
            
            // aapt resource value: 0x7f0f033e
            public const int protocol_query_search_more_protocols = 2131952446;
            
            // aapt resource value: 0x7f0f033f
            public const int protocol_query_supply_select = 2131952447;
            
            // aapt resource value: 0x7f0f0340
            public const int public_access_form_cnpj_hint = 2131952448;
            
            // aapt resource value: 0x7f0f0341
            public const int public_access_form_cpf_hint = 2131952449;
            
            // aapt resource value: 0x7f0f0342
            public const int public_access_form_error_supply = 2131952450;
            
            // aapt resource value: 0x7f0f0343
            public const int public_access_form_fragment_description_payment = 2131952451;
            
            // aapt resource value: 0x7f0f0344
            public const int public_access_form_fragment_description_register = 2131952452;
            
            // aapt resource value: 0x7f0f0345
            public const int public_access_form_fragment_description_register_page = 2131952453;
            
            // aapt resource value: 0x7f0f0346
            public const int public_access_form_fragment_description_report = 2131952454;
            
            // aapt resource value: 0x7f0f0347
            public const int public_access_form_fragment_input_text_hint = 2131952455;
            
            // aapt resource value: 0x7f0f0348
            public const int public_access_form_fragment_title_payment = 2131952456;
            
            // aapt resource value: 0x7f0f0349
            public const int public_access_form_fragment_title_register = 2131952457;
            
            // aapt resource value: 0x7f0f034a
            public const int public_access_form_fragment_title_report = 2131952458;
            
            // aapt resource value: 0x7f0f034b
            public const int public_access_form_fragment_toolbar_payment = 2131952459;
            
            // aapt resource value: 0x7f0f034c
            public const int public_access_form_fragment_toolbar_register = 2131952460;
            
            // aapt resource value: 0x7f0f034d
            public const int public_access_form_fragment_toolbar_report = 2131952461;
            
            // aapt resource value: 0x7f0f034e
            public const int public_access_form_help_body_number = 2131952462;
            
            // aapt resource value: 0x7f0f034f
            public const int public_access_form_help_body_number_text = 2131952463;
            
            // aapt resource value: 0x7f0f0350
            public const int public_access_form_help_body_text = 2131952464;
            
            // aapt resource value: 0x7f0f0351
            public const int public_access_form_help_body_title = 2131952465;
            
            // aapt resource value: 0x7f0f0352
            public const int public_access_form_help_title = 2131952466;
            
            // aapt resource value: 0x7f0f0353
            public const int public_access_form_link_supply_search = 2131952467;
            
            // aapt resource value: 0x7f0f0354
            public const int public_access_form_next_button = 2131952468;
            
            // aapt resource value: 0x7f0f0355
            public const int public_access_form_register_CPNJ = 2131952469;
            
            // aapt resource value: 0x7f0f0356
            public const int public_home_bottom_menu_emergency_item = 2131952470;
            
            // aapt resource value: 0x7f0f0357
            public const int public_home_bottom_menu_get_certificate_ownership_item = 2131952471;
            
            // aapt resource value: 0x7f0f0358
            public const int public_home_bottom_menu_get_payment_location_item = 2131952472;
            
            // aapt resource value: 0x7f0f0359
            public const int public_home_bottom_menu_more_services_item = 2131952473;
            
            // aapt resource value: 0x7f0f035a
            public const int public_home_bottom_menu_payment_item = 2131952474;
            
            // aapt resource value: 0x7f0f035b
            public const int public_home_bottom_menu_report_fraud_item = 2131952475;
            
            // aapt resource value: 0x7f0f035c
            public const int public_home_company_login_button = 2131952476;
            
            // aapt resource value: 0x7f0f035d
            public const int public_home_primary_button = 2131952477;
            
            // aapt resource value: 0x7f0f035e
            public const int public_home_secondary_button = 2131952478;
            
            // aapt resource value: 0x7f0f035f
            public const int public_home_subtitle = 2131952479;
            
            // aapt resource value: 0x7f0f0360
            public const int public_home_title = 2131952480;
            
            // aapt resource value: 0x7f0f0361
            public const int public_payment_platform_button = 2131952481;
            
            // aapt resource value: 0x7f0f0362
            public const int public_report_lack_light_dialog = 2131952482;
            
            // aapt resource value: 0x7f0f0363
            public const int public_report_no_light_response_suspension_first2 = 2131952483;
            
            // aapt resource value: 0x7f0f0364
            public const int reconnection_confirmation_question = 2131952484;
            
            // aapt resource value: 0x7f0f0365
            public const int reconnection_data_do_pagamento = 2131952485;
            
            // aapt resource value: 0x7f0f0366
            public const int reconnection_data_do_pagamento_day = 2131952486;
            
            // aapt resource value: 0x7f0f0367
            public const int reconnection_data_do_pagamento_month = 2131952487;
            
            // aapt resource value: 0x7f0f0368
            public const int reconnection_data_do_pagamento_year = 2131952488;
            
            // aapt resource value: 0x7f0f0369
            public const int reconnection_info_first_text = 2131952489;
            
            // aapt resource value: 0x7f0f036a
            public const int reconnection_info_second_text = 2131952490;
            
            // aapt resource value: 0x7f0f036b
            public const int reconnection_main_title = 2131952491;
            
            // aapt resource value: 0x7f0f036c
            public const int reconnection_normal_biphasictype = 2131952492;
            
            // aapt resource value: 0x7f0f036d
            public const int reconnection_normal_monophasictype = 2131952493;
            
            // aapt resource value: 0x7f0f036e
            public const int reconnection_normal_subtitle = 2131952494;
            
            // aapt resource value: 0x7f0f036f
            public const int reconnection_normal_title = 2131952495;
            
            // aapt resource value: 0x7f0f0370
            public const int reconnection_normal_triphasic = 2131952496;
            
            // aapt resource value: 0x7f0f0371
            public const int reconnection_recycler_label = 2131952497;
            
            // aapt resource value: 0x7f0f0372
            public const int reconnection_referency = 2131952498;
            
            // aapt resource value: 0x7f0f0373
            public const int reconnection_request_button = 2131952499;
            
            // aapt resource value: 0x7f0f0374
            public const int reconnection_response_active_body = 2131952500;
            
            // aapt resource value: 0x7f0f0375
            public const int reconnection_response_active_title = 2131952501;
            
            // aapt resource value: 0x7f0f0376
            public const int reconnection_response_existing_body = 2131952502;
            
            // aapt resource value: 0x7f0f0377
            public const int reconnection_response_existing_title = 2131952503;
            
            // aapt resource value: 0x7f0f0378
            public const int reconnection_response_other_body = 2131952504;
            
            // aapt resource value: 0x7f0f0379
            public const int reconnection_response_other_title = 2131952505;
            
            // aapt resource value: 0x7f0f037a
            public const int reconnection_response_succesful_protocol = 2131952506;
            
            // aapt resource value: 0x7f0f037b
            public const int reconnection_response_successful_body = 2131952507;
            
            // aapt resource value: 0x7f0f037c
            public const int reconnection_response_successful_title = 2131952508;
            
            // aapt resource value: 0x7f0f037d
            public const int reconnection_toolbar_title = 2131952509;
            
            // aapt resource value: 0x7f0f037e
            public const int reconnection_type_hint = 2131952510;
            
            // aapt resource value: 0x7f0f037f
            public const int reconnection_urgent_biphasictype = 2131952511;
            
            // aapt resource value: 0x7f0f0380
            public const int reconnection_urgent_monophasictype = 2131952512;
            
            // aapt resource value: 0x7f0f0381
            public const int reconnection_urgent_subtitle = 2131952513;
            
            // aapt resource value: 0x7f0f0382
            public const int reconnection_urgent_title = 2131952514;
            
            // aapt resource value: 0x7f0f0383
            public const int reconnection_urgent_triphasictype = 2131952515;
            
            // aapt resource value: 0x7f0f0384
            public const int recover_password_textview = 2131952516;
            
            // aapt resource value: 0x7f0f0385
            public const int recover_username_alter_login = 2131952517;
            
            // aapt resource value: 0x7f0f0386
            public const int recover_username_cc_error_input = 2131952518;
            
            // aapt resource value: 0x7f0f0387
            public const int recover_username_cc_input = 2131952519;
            
            // aapt resource value: 0x7f0f0388
            public const int recover_username_ce_error_input = 2131952520;
            
            // aapt resource value: 0x7f0f0389
            public const int recover_username_ce_input = 2131952521;
            
            // aapt resource value: 0x7f0f038a
            public const int recover_username_confirm_new_username_hint_email = 2131952522;
            
            // aapt resource value: 0x7f0f038b
            public const int recover_username_confirm_new_username_hint_phone = 2131952523;
            
            // aapt resource value: 0x7f0f038c
            public const int recover_username_cpf_error_input = 2131952524;
            
            // aapt resource value: 0x7f0f038d
            public const int recover_username_cpf_hint = 2131952525;
            
            // aapt resource value: 0x7f0f038e
            public const int recover_username_cpf_unregistered = 2131952526;
            
            // aapt resource value: 0x7f0f038f
            public const int recover_username_cpnj_error_input = 2131952527;
            
            // aapt resource value: 0x7f0f0390
            public const int recover_username_dni_error_input = 2131952528;
            
            // aapt resource value: 0x7f0f0391
            public const int recover_username_dni_input = 2131952529;
            
            // aapt resource value: 0x7f0f0392
            public const int recover_username_dni_spinner = 2131952530;
            
            // aapt resource value: 0x7f0f0393
            public const int recover_username_header = 2131952531;
            
            // aapt resource value: 0x7f0f0394
            public const int recover_username_help = 2131952532;
            
            // aapt resource value: 0x7f0f0395
            public const int recover_username_modify_username = 2131952533;
            
            // aapt resource value: 0x7f0f0396
            public const int recover_username_modify_username_b = 2131952534;
            
            // aapt resource value: 0x7f0f0397
            public const int recover_username_modify_username_c = 2131952535;
            
            // aapt resource value: 0x7f0f0398
            public const int recover_username_new_username_body_email = 2131952536;
            
            // aapt resource value: 0x7f0f0399
            public const int recover_username_new_username_body_phone = 2131952537;
            
            // aapt resource value: 0x7f0f039a
            public const int recover_username_new_username_code = 2131952538;
            
            // aapt resource value: 0x7f0f039b
            public const int recover_username_new_username_header_email = 2131952539;
            
            // aapt resource value: 0x7f0f039c
            public const int recover_username_new_username_header_phone = 2131952540;
            
            // aapt resource value: 0x7f0f039d
            public const int recover_username_new_username_header_phone_or_email = 2131952541;
            
            // aapt resource value: 0x7f0f039e
            public const int recover_username_new_username_hint_confirmphone = 2131952542;
            
            // aapt resource value: 0x7f0f039f
            public const int recover_username_new_username_hint_email = 2131952543;
            
            // aapt resource value: 0x7f0f03a0
            public const int recover_username_new_username_hint_phone = 2131952544;
            
            // aapt resource value: 0x7f0f03a1
            public const int recover_username_new_username_resend_code = 2131952545;
            
            // aapt resource value: 0x7f0f03a2
            public const int recover_username_nit_error_input = 2131952546;
            
            // aapt resource value: 0x7f0f03a3
            public const int recover_username_nit_input = 2131952547;
            
            // aapt resource value: 0x7f0f03a4
            public const int recover_username_nuip_error_input = 2131952548;
            
            // aapt resource value: 0x7f0f03a5
            public const int recover_username_nuip_input = 2131952549;
            
            // aapt resource value: 0x7f0f03a6
            public const int recover_username_pas_error_input = 2131952550;
            
            // aapt resource value: 0x7f0f03a7
            public const int recover_username_pas_input = 2131952551;
            
            // aapt resource value: 0x7f0f03a8
            public const int recover_username_sucess_alter = 2131952552;
            
            // aapt resource value: 0x7f0f03a9
            public const int recover_username_text_security = 2131952553;
            
            // aapt resource value: 0x7f0f03aa
            public const int recover_username_text_security_email = 2131952554;
            
            // aapt resource value: 0x7f0f03ab
            public const int recover_username_text_security_phone = 2131952555;
            
            // aapt resource value: 0x7f0f03ac
            public const int recover_username_to_login_Text = 2131952556;
            
            // aapt resource value: 0x7f0f03ad
            public const int recover_username_to_password_alter = 2131952557;
            
            // aapt resource value: 0x7f0f03ae
            public const int recover_username_verify_header_email = 2131952558;
            
            // aapt resource value: 0x7f0f03af
            public const int recover_username_verify_header_phone = 2131952559;
            
            // aapt resource value: 0x7f0f03b0
            public const int recover_username_verify_resend_code = 2131952560;
            
            // aapt resource value: 0x7f0f03b1
            public const int recover_username_verify_verification_code = 2131952561;
            
            // aapt resource value: 0x7f0f03ca
            public const int registered_user_title = 2131952586;
            
            // aapt resource value: 0x7f0f03b2
            public const int register_agree_text = 2131952562;
            
            // aapt resource value: 0x7f0f03b3
            public const int register_agree_text2 = 2131952563;
            
            // aapt resource value: 0x7f0f03b4
            public const int register_agree_text3 = 2131952564;
            
            // aapt resource value: 0x7f0f03b5
            public const int register_agree_text4 = 2131952565;
            
            // aapt resource value: 0x7f0f03b6
            public const int register_app_bar_title = 2131952566;
            
            // aapt resource value: 0x7f0f03b7
            public const int register_app_bar_title_complete = 2131952567;
            
            // aapt resource value: 0x7f0f03b8
            public const int register_cellphone_hint = 2131952568;
            
            // aapt resource value: 0x7f0f03b9
            public const int register_confirm_text = 2131952569;
            
            // aapt resource value: 0x7f0f03ba
            public const int register_description = 2131952570;
            
            // aapt resource value: 0x7f0f03bb
            public const int register_email = 2131952571;
            
            // aapt resource value: 0x7f0f03bc
            public const int register_error_email = 2131952572;
            
            // aapt resource value: 0x7f0f03bd
            public const int register_finish_text = 2131952573;
            
            // aapt resource value: 0x7f0f03be
            public const int register_finish_text_0 = 2131952574;
            
            // aapt resource value: 0x7f0f03bf
            public const int register_privacy_br_text = 2131952575;
            
            // aapt resource value: 0x7f0f03c0
            public const int register_privacy_text = 2131952576;
            
            // aapt resource value: 0x7f0f03c1
            public const int register_privacy_textone = 2131952577;
            
            // aapt resource value: 0x7f0f03c2
            public const int register_privacy_texttwo = 2131952578;
            
            // aapt resource value: 0x7f0f03c3
            public const int register_terms_and_condition_text = 2131952579;
            
            // aapt resource value: 0x7f0f03c4
            public const int register_title = 2131952580;
            
            // aapt resource value: 0x7f0f03c5
            public const int register_toolbar_title = 2131952581;
            
            // aapt resource value: 0x7f0f03c6
            public const int register_tos_br_text = 2131952582;
            
            // aapt resource value: 0x7f0f03c7
            public const int register_tos_br_textone = 2131952583;
            
            // aapt resource value: 0x7f0f03c8
            public const int register_tos_br_textone2 = 2131952584;
            
            // aapt resource value: 0x7f0f03c9
            public const int register_user_data_title = 2131952585;
            
            // aapt resource value: 0x7f0f03cb
            public const int rename_title_text = 2131952587;
            
            // aapt resource value: 0x7f0f03cc
            public const int report_bad_employee = 2131952588;
            
            // aapt resource value: 0x7f0f03cd
            public const int report_bad_pratice_back_to_initial_page = 2131952589;
            
            // aapt resource value: 0x7f0f03ce
            public const int report_bad_pratice_bad_employee = 2131952590;
            
            // aapt resource value: 0x7f0f03cf
            public const int report_bad_pratice_bad_employee_text_info1 = 2131952591;
            
            // aapt resource value: 0x7f0f03d0
            public const int report_bad_pratice_bad_employee_text_info2 = 2131952592;
            
            // aapt resource value: 0x7f0f03d1
            public const int report_bad_pratice_button_submit = 2131952593;
            
            // aapt resource value: 0x7f0f03d2
            public const int report_bad_pratice_fraud = 2131952594;
            
            // aapt resource value: 0x7f0f03d3
            public const int report_bad_pratice_fraud_text_info1 = 2131952595;
            
            // aapt resource value: 0x7f0f03d4
            public const int report_bad_pratice_fraud_text_info2 = 2131952596;
            
            // aapt resource value: 0x7f0f03d5
            public const int report_bad_pratice_fraud_text_info3 = 2131952597;
            
            // aapt resource value: 0x7f0f03d6
            public const int report_bad_pratice_fraud_text_info4 = 2131952598;
            
            // aapt resource value: 0x7f0f03d7
            public const int report_bad_pratice_lamp_on = 2131952599;
            
            // aapt resource value: 0x7f0f03d8
            public const int report_bad_pratice_lamp_on_text_info = 2131952600;
            
            // aapt resource value: 0x7f0f03d9
            public const int report_bad_pratice_options_title = 2131952601;
            
            // aapt resource value: 0x7f0f03da
            public const int report_bad_pratice_options_type_title = 2131952602;
            
            // aapt resource value: 0x7f0f03db
            public const int report_bad_pratice_page_success_text = 2131952603;
            
            // aapt resource value: 0x7f0f03dc
            public const int report_bad_pratice_page_success_title = 2131952604;
            
            // aapt resource value: 0x7f0f03dd
            public const int report_lack_light_code_error = 2131952605;
            
            // aapt resource value: 0x7f0f03de
            public const int report_lack_light_code_maintenance = 2131952606;
            
            // aapt resource value: 0x7f0f03df
            public const int report_lack_light_code_other = 2131952607;
            
            // aapt resource value: 0x7f0f03e0
            public const int report_lack_light_code_status = 2131952608;
            
            // aapt resource value: 0x7f0f03e1
            public const int report_lack_light_code_success = 2131952609;
            
            // aapt resource value: 0x7f0f03e2
            public const int report_lack_light_code_update = 2131952610;
            
            // aapt resource value: 0x7f0f03e3
            public const int report_lack_light_date_know = 2131952611;
            
            // aapt resource value: 0x7f0f03e4
            public const int report_lack_light_desc_error = 2131952612;
            
            // aapt resource value: 0x7f0f03e5
            public const int report_lack_light_desc_update = 2131952613;
            
            // aapt resource value: 0x7f0f03e6
            public const int report_lack_light_dialog = 2131952614;
            
            // aapt resource value: 0x7f0f03e7
            public const int report_lack_light_dialog_click_area = 2131952615;
            
            // aapt resource value: 0x7f0f03e8
            public const int report_lack_light_dialog_confirm = 2131952616;
            
            // aapt resource value: 0x7f0f03e9
            public const int report_lack_light_reason_code = 2131952617;
            
            // aapt resource value: 0x7f0f03ea
            public const int report_lack_light_title_error = 2131952618;
            
            // aapt resource value: 0x7f0f03eb
            public const int report_lack_light_title_know = 2131952619;
            
            // aapt resource value: 0x7f0f03ec
            public const int report_lack_light_title_update = 2131952620;
            
            // aapt resource value: 0x7f0f03ed
            public const int report_lamp_on = 2131952621;
            
            // aapt resource value: 0x7f0f03ee
            public const int report_no_light_first_name_hint = 2131952622;
            
            // aapt resource value: 0x7f0f03ef
            public const int report_no_light_last_name_hint = 2131952623;
            
            // aapt resource value: 0x7f0f03f0
            public const int report_no_light_observation = 2131952624;
            
            // aapt resource value: 0x7f0f03f1
            public const int report_no_light_personal_data_info = 2131952625;
            
            // aapt resource value: 0x7f0f03f2
            public const int report_no_light_personal_data_subtitle = 2131952626;
            
            // aapt resource value: 0x7f0f03f3
            public const int report_no_light_personal_data_title = 2131952627;
            
            // aapt resource value: 0x7f0f03f4
            public const int report_no_light_phone_error_ddd = 2131952628;
            
            // aapt resource value: 0x7f0f03f5
            public const int report_no_light_phone_error_inital = 2131952629;
            
            // aapt resource value: 0x7f0f03f6
            public const int report_no_light_phone_error_length = 2131952630;
            
            // aapt resource value: 0x7f0f03f7
            public const int report_no_light_phone_error_sequencial = 2131952631;
            
            // aapt resource value: 0x7f0f03f8
            public const int report_no_light_phone_error_zeros = 2131952632;
            
            // aapt resource value: 0x7f0f03f9
            public const int report_no_light_phone_help_text = 2131952633;
            
            // aapt resource value: 0x7f0f03fa
            public const int report_no_light_phone_hint = 2131952634;
            
            // aapt resource value: 0x7f0f03fb
            public const int report_no_light_phone_without_ddd_error_length = 2131952635;
            
            // aapt resource value: 0x7f0f03fc
            public const int report_no_light_prompt = 2131952636;
            
            // aapt resource value: 0x7f0f03fd
            public const int report_no_light_reference = 2131952637;
            
            // aapt resource value: 0x7f0f03fe
            public const int report_no_light_reference_example = 2131952638;
            
            // aapt resource value: 0x7f0f03ff
            public const int report_no_light_response_debit_query = 2131952639;
            
            // aapt resource value: 0x7f0f0400
            public const int report_no_light_response_default_already_exists = 2131952640;
            
            // aapt resource value: 0x7f0f0401
            public const int report_no_light_response_default_first = 2131952641;
            
            // aapt resource value: 0x7f0f0402
            public const int report_no_light_response_default_title = 2131952642;
            
            // aapt resource value: 0x7f0f0403
            public const int report_no_light_response_maintenance_default = 2131952643;
            
            // aapt resource value: 0x7f0f0404
            public const int report_no_light_response_maintenance_first = 2131952644;
            
            // aapt resource value: 0x7f0f0405
            public const int report_no_light_response_maintenance_second = 2131952645;
            
            // aapt resource value: 0x7f0f0406
            public const int report_no_light_response_maintenance_title = 2131952646;
            
            // aapt resource value: 0x7f0f0407
            public const int report_no_light_response_protocol = 2131952647;
            
            // aapt resource value: 0x7f0f0408
            public const int report_no_light_response_success_first = 2131952648;
            
            // aapt resource value: 0x7f0f0409
            public const int report_no_light_response_success_title = 2131952649;
            
            // aapt resource value: 0x7f0f040a
            public const int report_no_light_response_suspension_first = 2131952650;
            
            // aapt resource value: 0x7f0f040b
            public const int report_no_light_response_suspension_first2 = 2131952651;
            
            // aapt resource value: 0x7f0f040c
            public const int report_no_light_response_suspension_title = 2131952652;
            
            // aapt resource value: 0x7f0f040d
            public const int report_no_light_response_suspension_title2 = 2131952653;
            
            // aapt resource value: 0x7f0f040e
            public const int report_no_light_response_update_first = 2131952654;
            
            // aapt resource value: 0x7f0f040f
            public const int report_no_light_response_update_title = 2131952655;
            
            // aapt resource value: 0x7f0f0410
            public const int report_no_light_subtitle = 2131952656;
            
            // aapt resource value: 0x7f0f0411
            public const int report_no_light_subtitle_second = 2131952657;
            
            // aapt resource value: 0x7f0f0412
            public const int report_no_light_success_button = 2131952658;
            
            // aapt resource value: 0x7f0f0413
            public const int report_no_light_suspension_button = 2131952659;
            
            // aapt resource value: 0x7f0f0414
            public const int report_no_light_toolbar_title = 2131952660;
            
            // aapt resource value: 0x7f0f0415
            public const int request_login = 2131952661;
            
            // aapt resource value: 0x7f0f0416
            public const int request_login_company = 2131952662;
            
            // aapt resource value: 0x7f0f0417
            public const int resgister_activation_title = 2131952663;
            
            // aapt resource value: 0x7f0f0418
            public const int resgister_activation_title_phone = 2131952664;
            
            // aapt resource value: 0x7f0f0419
            public const int resgister_cc_error_input = 2131952665;
            
            // aapt resource value: 0x7f0f041a
            public const int resgister_cc_input = 2131952666;
            
            // aapt resource value: 0x7f0f041b
            public const int resgister_cc_spinner = 2131952667;
            
            // aapt resource value: 0x7f0f041c
            public const int resgister_ce_error_input = 2131952668;
            
            // aapt resource value: 0x7f0f041d
            public const int resgister_ce_input = 2131952669;
            
            // aapt resource value: 0x7f0f041e
            public const int resgister_cpf_error_input = 2131952670;
            
            // aapt resource value: 0x7f0f041f
            public const int resgister_cpf_input = 2131952671;
            
            // aapt resource value: 0x7f0f0420
            public const int resgister_cpf_spinner = 2131952672;
            
            // aapt resource value: 0x7f0f0421
            public const int resgister_cpnj_error_input = 2131952673;
            
            // aapt resource value: 0x7f0f0422
            public const int resgister_cpnj_input = 2131952674;
            
            // aapt resource value: 0x7f0f0423
            public const int resgister_cpnj_spinner = 2131952675;
            
            // aapt resource value: 0x7f0f0424
            public const int resgister_create_password_text = 2131952676;
            
            // aapt resource value: 0x7f0f0425
            public const int resgister_dni_error_input = 2131952677;
            
            // aapt resource value: 0x7f0f0426
            public const int resgister_dni_input = 2131952678;
            
            // aapt resource value: 0x7f0f0427
            public const int resgister_dni_spinner = 2131952679;
            
            // aapt resource value: 0x7f0f0428
            public const int resgister_done_button = 2131952680;
            
            // aapt resource value: 0x7f0f0429
            public const int resgister_email_input = 2131952681;
            
            // aapt resource value: 0x7f0f042a
            public const int resgister_first_name_input = 2131952682;
            
            // aapt resource value: 0x7f0f042b
            public const int resgister_last_name_input = 2131952683;
            
            // aapt resource value: 0x7f0f042c
            public const int resgister_mandatory_input = 2131952684;
            
            // aapt resource value: 0x7f0f042d
            public const int resgister_next_button = 2131952685;
            
            // aapt resource value: 0x7f0f042e
            public const int resgister_next_button2 = 2131952686;
            
            // aapt resource value: 0x7f0f042f
            public const int resgister_nit_error_input = 2131952687;
            
            // aapt resource value: 0x7f0f0430
            public const int resgister_nit_input = 2131952688;
            
            // aapt resource value: 0x7f0f0431
            public const int resgister_nit_spinner = 2131952689;
            
            // aapt resource value: 0x7f0f0432
            public const int resgister_not_find_code_text = 2131952690;
            
            // aapt resource value: 0x7f0f0433
            public const int resgister_nuip_error_input = 2131952691;
            
            // aapt resource value: 0x7f0f0434
            public const int resgister_nuip_input = 2131952692;
            
            // aapt resource value: 0x7f0f0435
            public const int resgister_nuip_spinner = 2131952693;
            
            // aapt resource value: 0x7f0f0436
            public const int resgister_pas_error_input = 2131952694;
            
            // aapt resource value: 0x7f0f0437
            public const int resgister_pas_input = 2131952695;
            
            // aapt resource value: 0x7f0f0438
            public const int resgister_password_character_length = 2131952696;
            
            // aapt resource value: 0x7f0f0439
            public const int resgister_password_character_lower = 2131952697;
            
            // aapt resource value: 0x7f0f043a
            public const int resgister_password_character_number = 2131952698;
            
            // aapt resource value: 0x7f0f043b
            public const int resgister_password_character_symbol = 2131952699;
            
            // aapt resource value: 0x7f0f043c
            public const int resgister_password_character_upper = 2131952700;
            
            // aapt resource value: 0x7f0f043d
            public const int resgister_password_input = 2131952701;
            
            // aapt resource value: 0x7f0f043e
            public const int resgister_phone_example_no_prefix_text = 2131952702;
            
            // aapt resource value: 0x7f0f043f
            public const int resgister_phone_example_text = 2131952703;
            
            // aapt resource value: 0x7f0f0440
            public const int resgister_phone_input = 2131952704;
            
            // aapt resource value: 0x7f0f0441
            public const int resgister_phone_inputddd = 2131952705;
            
            // aapt resource value: 0x7f0f0442
            public const int resgister_repeat_password_input = 2131952706;
            
            // aapt resource value: 0x7f0f0443
            public const int resgister_repeat_password_input_senha = 2131952707;
            
            // aapt resource value: 0x7f0f0444
            public const int resgister_resend_code_text = 2131952708;
            
            // aapt resource value: 0x7f0f0445
            public const int resgister_rut_input = 2131952709;
            
            // aapt resource value: 0x7f0f0446
            public const int resgister_subtitle_text = 2131952710;
            
            // aapt resource value: 0x7f0f0447
            public const int resgister_title_text = 2131952711;
            
            // aapt resource value: 0x7f0f0448
            public const int resgister_title_text_b = 2131952712;
            
            // aapt resource value: 0x7f0f0449
            public const int resgister_verification_code_input = 2131952713;
            
            // aapt resource value: 0x7f0f044a
            public const int resume = 2131952714;
            
            // aapt resource value: 0x7f0f044b
            public const int resume_chart_title_text = 2131952715;
            
            // aapt resource value: 0x7f0f044c
            public const int resume_debts_about_my_account = 2131952716;
            
            // aapt resource value: 0x7f0f044d
            public const int resume_debts_amount_example = 2131952717;
            
            // aapt resource value: 0x7f0f044e
            public const int resume_debts_card_billing_period = 2131952718;
            
            // aapt resource value: 0x7f0f044f
            public const int resume_debts_consumption = 2131952719;
            
            // aapt resource value: 0x7f0f0450
            public const int resume_debts_consumption_example = 2131952720;
            
            // aapt resource value: 0x7f0f0451
            public const int resume_debts_cut_date = 2131952721;
            
            // aapt resource value: 0x7f0f0452
            public const int resume_debts_due_date = 2131952722;
            
            // aapt resource value: 0x7f0f0453
            public const int resume_debts_error = 2131952723;
            
            // aapt resource value: 0x7f0f0454
            public const int resume_debts_fees_text = 2131952724;
            
            // aapt resource value: 0x7f0f0455
            public const int resume_debts_generate_code = 2131952725;
            
            // aapt resource value: 0x7f0f0456
            public const int resume_debts_includes_pending_accounts = 2131952726;
            
            // aapt resource value: 0x7f0f0457
            public const int resume_debts_no_debts = 2131952727;
            
            // aapt resource value: 0x7f0f0458
            public const int resume_debts_pay = 2131952728;
            
            // aapt resource value: 0x7f0f0459
            public const int resume_debts_payment_in_progress_text = 2131952729;
            
            // aapt resource value: 0x7f0f045a
            public const int resume_debts_payments = 2131952730;
            
            // aapt resource value: 0x7f0f045b
            public const int resume_debts_reading_date = 2131952731;
            
            // aapt resource value: 0x7f0f045c
            public const int resume_debts_see_invoice = 2131952732;
            
            // aapt resource value: 0x7f0f045d
            public const int resume_debts_total_amount = 2131952733;
            
            // aapt resource value: 0x7f0f045e
            public const int resume_main_view_checking_text = 2131952734;
            
            // aapt resource value: 0x7f0f045f
            public const int resume_main_view_welcome_user = 2131952735;
            
            // aapt resource value: 0x7f0f0460
            public const int resume_other_options_fifth_option = 2131952736;
            
            // aapt resource value: 0x7f0f0461
            public const int resume_other_options_first_option = 2131952737;
            
            // aapt resource value: 0x7f0f0462
            public const int resume_other_options_fourth_option = 2131952738;
            
            // aapt resource value: 0x7f0f0463
            public const int resume_other_options_historical_consumption = 2131952739;
            
            // aapt resource value: 0x7f0f0464
            public const int resume_other_options_second_option = 2131952740;
            
            // aapt resource value: 0x7f0f0465
            public const int resume_other_options_third_option = 2131952741;
            
            // aapt resource value: 0x7f0f0466
            public const int resume_title_text = 2131952742;
            
            // aapt resource value: 0x7f0f0467
            public const int resume_virtual_invoice_suscribe_text = 2131952743;
            
            // aapt resource value: 0x7f0f0468
            public const int retry = 2131952744;
            
            // aapt resource value: 0x7f0f0469
            public const int retry_button = 2131952745;
            
            // aapt resource value: 0x7f0f046a
            public const int retry_description = 2131952746;
            
            // aapt resource value: 0x7f0f046b
            public const int retry_title = 2131952747;
            
            // aapt resource value: 0x7f0f046d
            public const int reversemergeactivty_button = 2131952749;
            
            // aapt resource value: 0x7f0f046c
            public const int reverse_text = 2131952748;
            
            // aapt resource value: 0x7f0f046e
            public const int rooted_device_button = 2131952750;
            
            // aapt resource value: 0x7f0f046f
            public const int rooted_device_message = 2131952751;
            
            // aapt resource value: 0x7f0f0470
            public const int scan_cancelled_by_user = 2131952752;
            
            // aapt resource value: 0x7f0f0471
            public const int search_by_protocol_filter_hint_text = 2131952753;
            
            // aapt resource value: 0x7f0f0472
            public const int search_by_protocol_list_not_found_message = 2131952754;
            
            // aapt resource value: 0x7f0f0473
            public const int search_installation_user_description = 2131952755;
            
            // aapt resource value: 0x7f0f0474
            public const int search_installation_user_fields = 2131952756;
            
            // aapt resource value: 0x7f0f0475
            public const int search_installation_user_title = 2131952757;
            
            // aapt resource value: 0x7f0f0476
            public const int search_menu_title = 2131952758;
            
            // aapt resource value: 0x7f0f0477
            public const int search_supply_security_code_btn_resend = 2131952759;
            
            // aapt resource value: 0x7f0f0478
            public const int search_supply_security_code_btn_resend2 = 2131952760;
            
            // aapt resource value: 0x7f0f0479
            public const int search_supply_security_code_description = 2131952761;
            
            // aapt resource value: 0x7f0f047a
            public const int search_supply_security_code_description_email = 2131952762;
            
            // aapt resource value: 0x7f0f047b
            public const int search_supply_security_code_description_text2 = 2131952763;
            
            // aapt resource value: 0x7f0f047c
            public const int search_supply_security_code_invalid_send = 2131952764;
            
            // aapt resource value: 0x7f0f047d
            public const int search_supply_security_code_new = 2131952765;
            
            // aapt resource value: 0x7f0f047e
            public const int search_supply_security_code_resend = 2131952766;
            
            // aapt resource value: 0x7f0f047f
            public const int search_supply_security_code_resend_text = 2131952767;
            
            // aapt resource value: 0x7f0f0480
            public const int search_supply_security_code_resend_text2 = 2131952768;
            
            // aapt resource value: 0x7f0f0481
            public const int search_supply_security_code_title = 2131952769;
            
            // aapt resource value: 0x7f0f0482
            public const int search_supply_security_code_wrong_code = 2131952770;
            
            // aapt resource value: 0x7f0f0483
            public const int search_supply_update_call = 2131952771;
            
            // aapt resource value: 0x7f0f0484
            public const int search_supply_update_call_center_button = 2131952772;
            
            // aapt resource value: 0x7f0f0485
            public const int search_supply_update_data_desc = 2131952773;
            
            // aapt resource value: 0x7f0f0486
            public const int search_supply_update_data_title = 2131952774;
            
            // aapt resource value: 0x7f0f0487
            public const int search_supply_update_exit_button = 2131952775;
            
            // aapt resource value: 0x7f0f0488
            public const int search_supply_update_register_title_no_contact_data = 2131952776;
            
            // aapt resource value: 0x7f0f0489
            public const int search_supply_update_whatsapp_button = 2131952777;
            
            // aapt resource value: 0x7f0f048a
            public const int search_supply_user_data_help = 2131952778;
            
            // aapt resource value: 0x7f0f048b
            public const int search_supply_user_data_title = 2131952779;
            
            // aapt resource value: 0x7f0f048c
            public const int search_supply_user_hint = 2131952780;
            
            // aapt resource value: 0x7f0f048d
            public const int search_user_data_from_payment_title = 2131952781;
            
            // aapt resource value: 0x7f0f048e
            public const int search_user_data_from_register_title = 2131952782;
            
            // aapt resource value: 0x7f0f048f
            public const int search_user_data_from_report_lack_light_title = 2131952783;
            
            // aapt resource value: 0x7f0f0490
            public const int sign_in = 2131952784;
            
            // aapt resource value: 0x7f0f0491
            public const int sos_home_form_success = 2131952785;
            
            // aapt resource value: 0x7f0f0492
            public const int sos_home_form_success_body = 2131952786;
            
            // aapt resource value: 0x7f0f0493
            public const int status_bar_notification_info_overflow = 2131952787;
            
            // aapt resource value: 0x7f0f0494
            public const int subscribe_invoice_response_body_affiliate_error = 2131952788;
            
            // aapt resource value: 0x7f0f0495
            public const int subscribe_invoice_response_body_exclude_sucess = 2131952789;
            
            // aapt resource value: 0x7f0f0496
            public const int subscribe_invoice_response_title_affiliate = 2131952790;
            
            // aapt resource value: 0x7f0f0497
            public const int subscribe_invoice_response_title_affiliate_error = 2131952791;
            
            // aapt resource value: 0x7f0f0498
            public const int subscribe_invoice_response_title_exclude_sucess = 2131952792;
            
            // aapt resource value: 0x7f0f0499
            public const int subscribe_invoice_response_title_update = 2131952793;
            
            // aapt resource value: 0x7f0f049a
            public const int subscribe_invoice_response_title_update_error = 2131952794;
            
            // aapt resource value: 0x7f0f049b
            public const int subtitle_login = 2131952795;
            
            // aapt resource value: 0x7f0f049c
            public const int subtitle_reconnection_supply = 2131952796;
            
            // aapt resource value: 0x7f0f049d
            public const int sucess_payment_number_protocol_text = 2131952797;
            
            // aapt resource value: 0x7f0f049e
            public const int sucess_payment_thanks_text = 2131952798;
            
            // aapt resource value: 0x7f0f049f
            public const int sucess_payment_title = 2131952799;
            
            // aapt resource value: 0x7f0f04a0
            public const int supply_client_number = 2131952800;
            
            // aapt resource value: 0x7f0f04a1
            public const int supply_number_help = 2131952801;
            
            // aapt resource value: 0x7f0f04a2
            public const int supply_number_hint = 2131952802;
            
            // aapt resource value: 0x7f0f04a3
            public const int supply_number_label = 2131952803;
            
            // aapt resource value: 0x7f0f04a4
            public const int table_header_expiration = 2131952804;
            
            // aapt resource value: 0x7f0f04a5
            public const int table_header_payment = 2131952805;
            
            // aapt resource value: 0x7f0f04a6
            public const int table_header_referency = 2131952806;
            
            // aapt resource value: 0x7f0f04a7
            public const int table_header_value = 2131952807;
            
            // aapt resource value: 0x7f0f04a8
            public const int table_header_view_more = 2131952808;
            
            // aapt resource value: 0x7f0f04a9
            public const int terms_condition_agree_text = 2131952809;
            
            // aapt resource value: 0x7f0f04aa
            public const int terms_condition_app_bar_title_text = 2131952810;
            
            // aapt resource value: 0x7f0f04ab
            public const int terms_condition_disagree_text = 2131952811;
            
            // aapt resource value: 0x7f0f04ac
            public const int terms_condition_text = 2131952812;
            
            // aapt resource value: 0x7f0f04ad
            public const int terms_condition_title_text = 2131952813;
            
            // aapt resource value: 0x7f0f04ae
            public const int test_title = 2131952814;
            
            // aapt resource value: 0x7f0f04af
            public const int teste_clique_aqui = 2131952815;
            
            // aapt resource value: 0x7f0f04b0
            public const int text_dialog_debts_fees = 2131952816;
            
            // aapt resource value: 0x7f0f04b1
            public const int text_with_bold = 2131952817;
            
            // aapt resource value: 0x7f0f04b2
            public const int title_login = 2131952818;
            
            // aapt resource value: 0x7f0f04b3
            public const int title_reconnection = 2131952819;
            
            // aapt resource value: 0x7f0f04b4
            public const int title_toolbar_login = 2131952820;
            
            // aapt resource value: 0x7f0f04b5
            public const int title_toolbar_login_company = 2131952821;
            
            // aapt resource value: 0x7f0f04b6
            public const int titularity_change_form_company_name = 2131952822;
            
            // aapt resource value: 0x7f0f04b7
            public const int titularity_change_form_entity_legal_name = 2131952823;
            
            // aapt resource value: 0x7f0f04b8
            public const int titularity_change_form_entity_legal_name_second = 2131952824;
            
            // aapt resource value: 0x7f0f04b9
            public const int titularity_change_form_entity_legal_title = 2131952825;
            
            // aapt resource value: 0x7f0f04ba
            public const int titularity_change_form_entity_partner_name = 2131952826;
            
            // aapt resource value: 0x7f0f04bb
            public const int titularity_change_form_entity_social_contract = 2131952827;
            
            // aapt resource value: 0x7f0f04bc
            public const int titularity_change_form_first_entity = 2131952828;
            
            // aapt resource value: 0x7f0f04bd
            public const int titularity_change_form_first_physical = 2131952829;
            
            // aapt resource value: 0x7f0f04be
            public const int titularity_change_form_first_title = 2131952830;
            
            // aapt resource value: 0x7f0f04bf
            public const int titularity_change_form_legal_document = 2131952831;
            
            // aapt resource value: 0x7f0f04c0
            public const int titularity_change_form_legal_name = 2131952832;
            
            // aapt resource value: 0x7f0f04c1
            public const int titularity_change_form_legal_person = 2131952833;
            
            // aapt resource value: 0x7f0f04c2
            public const int titularity_change_form_message_succes_number_supply_protocol = 2131952834;
            
            // aapt resource value: 0x7f0f04c3
            public const int titularity_change_form_message_succes_text = 2131952835;
            
            // aapt resource value: 0x7f0f04c4
            public const int titularity_change_form_message_succes_title = 2131952836;
            
            // aapt resource value: 0x7f0f04c5
            public const int titularity_change_form_name = 2131952837;
            
            // aapt resource value: 0x7f0f04c6
            public const int titularity_change_form_physical_activity = 2131952838;
            
            // aapt resource value: 0x7f0f04c7
            public const int titularity_change_form_physical_adult = 2131952839;
            
            // aapt resource value: 0x7f0f04c8
            public const int titularity_change_form_physical_adult_alert = 2131952840;
            
            // aapt resource value: 0x7f0f04c9
            public const int titularity_change_form_physical_birth_date = 2131952841;
            
            // aapt resource value: 0x7f0f04ca
            public const int titularity_change_form_physical_confirm_button = 2131952842;
            
            // aapt resource value: 0x7f0f04cb
            public const int titularity_change_form_physical_document = 2131952843;
            
            // aapt resource value: 0x7f0f04cc
            public const int titularity_change_form_physical_entry_date = 2131952844;
            
            // aapt resource value: 0x7f0f04cd
            public const int titularity_change_form_physical_expedition_date_document = 2131952845;
            
            // aapt resource value: 0x7f0f04ce
            public const int titularity_change_form_physical_legal_attorney_info = 2131952846;
            
            // aapt resource value: 0x7f0f04cf
            public const int titularity_change_form_physical_legal_attorney_info_no_required = 2131952847;
            
            // aapt resource value: 0x7f0f04d0
            public const int titularity_change_form_physical_legal_document_info = 2131952848;
            
            // aapt resource value: 0x7f0f04d1
            public const int titularity_change_form_physical_legal_text = 2131952849;
            
            // aapt resource value: 0x7f0f04d2
            public const int titularity_change_form_physical_mother_name = 2131952850;
            
            // aapt resource value: 0x7f0f04d3
            public const int titularity_change_form_physical_not_exists = 2131952851;
            
            // aapt resource value: 0x7f0f04d4
            public const int titularity_change_form_physical_registration = 2131952852;
            
            // aapt resource value: 0x7f0f04d5
            public const int titularity_change_form_physical_registration_title = 2131952853;
            
            // aapt resource value: 0x7f0f04d6
            public const int titularity_change_form_physical_social = 2131952854;
            
            // aapt resource value: 0x7f0f04d7
            public const int titularity_change_form_physical_term_accept = 2131952855;
            
            // aapt resource value: 0x7f0f04d8
            public const int titularity_change_form_physical_title = 2131952856;
            
            // aapt resource value: 0x7f0f04d9
            public const int titularity_change_form_term_confirm_button = 2131952857;
            
            // aapt resource value: 0x7f0f04da
            public const int titularity_change_form_term_negative_button = 2131952858;
            
            // aapt resource value: 0x7f0f04db
            public const int titularity_change_form_term_text = 2131952859;
            
            // aapt resource value: 0x7f0f04dc
            public const int titularity_change_form_term_title = 2131952860;
            
            // aapt resource value: 0x7f0f04dd
            public const int titularity_change_form_title = 2131952861;
            
            // aapt resource value: 0x7f0f04de
            public const int titularity_change_general_activity_select = 2131952862;
            
            // aapt resource value: 0x7f0f04df
            public const int titularity_change_general_age_error = 2131952863;
            
            // aapt resource value: 0x7f0f04e0
            public const int titularity_change_general_cancel = 2131952864;
            
            // aapt resource value: 0x7f0f04e1
            public const int titularity_change_general_cancel_button = 2131952865;
            
            // aapt resource value: 0x7f0f04e2
            public const int titularity_change_general_choose_an_option = 2131952866;
            
            // aapt resource value: 0x7f0f04e3
            public const int titularity_change_general_cnpj_error = 2131952867;
            
            // aapt resource value: 0x7f0f04e4
            public const int titularity_change_general_confirm = 2131952868;
            
            // aapt resource value: 0x7f0f04e5
            public const int titularity_change_general_confirm_button = 2131952869;
            
            // aapt resource value: 0x7f0f04e6
            public const int titularity_change_general_cpf_error = 2131952870;
            
            // aapt resource value: 0x7f0f04e7
            public const int titularity_change_general_date_error = 2131952871;
            
            // aapt resource value: 0x7f0f04e8
            public const int titularity_change_general_email = 2131952872;
            
            // aapt resource value: 0x7f0f04e9
            public const int titularity_change_general_email_error = 2131952873;
            
            // aapt resource value: 0x7f0f04ea
            public const int titularity_change_general_form_required = 2131952874;
            
            // aapt resource value: 0x7f0f04eb
            public const int titularity_change_general_help_description = 2131952875;
            
            // aapt resource value: 0x7f0f04ec
            public const int titularity_change_general_help_small_description = 2131952876;
            
            // aapt resource value: 0x7f0f04ed
            public const int titularity_change_general_leave_button = 2131952877;
            
            // aapt resource value: 0x7f0f04ee
            public const int titularity_change_general_negative = 2131952878;
            
            // aapt resource value: 0x7f0f04ef
            public const int titularity_change_general_number_photo_document = 2131952879;
            
            // aapt resource value: 0x7f0f04f0
            public const int titularity_change_general_overdue_date = 2131952880;
            
            // aapt resource value: 0x7f0f04f1
            public const int titularity_change_general_overdue_date_help = 2131952881;
            
            // aapt resource value: 0x7f0f04f2
            public const int titularity_change_general_phone = 2131952882;
            
            // aapt resource value: 0x7f0f04f3
            public const int titularity_change_general_phone_error = 2131952883;
            
            // aapt resource value: 0x7f0f04f4
            public const int titularity_change_general_registratin_error = 2131952884;
            
            // aapt resource value: 0x7f0f04f5
            public const int titularity_change_general_select_document = 2131952885;
            
            // aapt resource value: 0x7f0f04f6
            public const int titularity_change_general_take_photo = 2131952886;
            
            // aapt resource value: 0x7f0f04f7
            public const int titularity_change_general_type_photo_document = 2131952887;
            
            // aapt resource value: 0x7f0f04f8
            public const int titularity_change_info_fifth_text = 2131952888;
            
            // aapt resource value: 0x7f0f04f9
            public const int titularity_change_info_fifth_title = 2131952889;
            
            // aapt resource value: 0x7f0f04fa
            public const int titularity_change_info_first_text = 2131952890;
            
            // aapt resource value: 0x7f0f04fb
            public const int titularity_change_info_fourth_title = 2131952891;
            
            // aapt resource value: 0x7f0f04fc
            public const int titularity_change_info_second_text = 2131952892;
            
            // aapt resource value: 0x7f0f04fd
            public const int titularity_change_info_seventh_text = 2131952893;
            
            // aapt resource value: 0x7f0f04fe
            public const int titularity_change_info_seventh_title = 2131952894;
            
            // aapt resource value: 0x7f0f04ff
            public const int titularity_change_info_sixth_text = 2131952895;
            
            // aapt resource value: 0x7f0f0500
            public const int titularity_change_info_sixth_title = 2131952896;
            
            // aapt resource value: 0x7f0f0501
            public const int titularity_change_info_third_text = 2131952897;
            
            // aapt resource value: 0x7f0f0502
            public const int titularity_change_info_title = 2131952898;
            
            // aapt resource value: 0x7f0f0503
            public const int titularity_change_message_error = 2131952899;
            
            // aapt resource value: 0x7f0f0504
            public const int titularity_change_popup_dues_exemption_button = 2131952900;
            
            // aapt resource value: 0x7f0f0505
            public const int titularity_change_popup_dues_responsible_button = 2131952901;
            
            // aapt resource value: 0x7f0f0506
            public const int titularity_change_popup_dues_text = 2131952902;
            
            // aapt resource value: 0x7f0f0507
            public const int titularity_change_popup_exemption = 2131952903;
            
            // aapt resource value: 0x7f0f0508
            public const int titularity_change_popup_exemption_wapp_button = 2131952904;
            
            // aapt resource value: 0x7f0f0509
            public const int titularity_change_popup_info_debit_text = 2131952905;
            
            // aapt resource value: 0x7f0f050a
            public const int titularity_change_popup_responsible_barcode = 2131952906;
            
            // aapt resource value: 0x7f0f050b
            public const int titularity_change_popup_responsible_code_button = 2131952907;
            
            // aapt resource value: 0x7f0f050c
            public const int titularity_change_popup_responsible_code_copied = 2131952908;
            
            // aapt resource value: 0x7f0f050d
            public const int titularity_change_popup_responsible_expiry_date = 2131952909;
            
            // aapt resource value: 0x7f0f050e
            public const int titularity_change_popup_responsible_payed_button = 2131952910;
            
            // aapt resource value: 0x7f0f050f
            public const int titularity_change_popup_responsible_payed_help = 2131952911;
            
            // aapt resource value: 0x7f0f0510
            public const int titularity_change_popup_responsible_payed_search_button = 2131952912;
            
            // aapt resource value: 0x7f0f0511
            public const int titularity_change_popup_responsible_payed_selected_files_text = 2131952913;
            
            // aapt resource value: 0x7f0f0512
            public const int titularity_change_popup_responsible_payed_text = 2131952914;
            
            // aapt resource value: 0x7f0f0513
            public const int titularity_change_popup_responsible_text_invoice = 2131952915;
            
            // aapt resource value: 0x7f0f0514
            public const int titularity_change_popup_responsible_text_invoices = 2131952916;
            
            // aapt resource value: 0x7f0f0515
            public const int titularity_change_popup_responsible_value = 2131952917;
            
            // aapt resource value: 0x7f0f0516
            public const int titularity_change_supply_address = 2131952918;
            
            // aapt resource value: 0x7f0f0517
            public const int titularity_change_supply_address_number = 2131952919;
            
            // aapt resource value: 0x7f0f0518
            public const int titularity_change_supply_address_option = 2131952920;
            
            // aapt resource value: 0x7f0f0519
            public const int titularity_change_supply_city = 2131952921;
            
            // aapt resource value: 0x7f0f051a
            public const int titularity_change_supply_complement = 2131952922;
            
            // aapt resource value: 0x7f0f051b
            public const int titularity_change_supply_district = 2131952923;
            
            // aapt resource value: 0x7f0f051c
            public const int titularity_change_supply_number = 2131952924;
            
            // aapt resource value: 0x7f0f051d
            public const int titularity_change_supply_number_hint = 2131952925;
            
            // aapt resource value: 0x7f0f051e
            public const int titularity_change_supply_number_message_error = 2131952926;
            
            // aapt resource value: 0x7f0f051f
            public const int titularity_change_supply_number_option = 2131952927;
            
            // aapt resource value: 0x7f0f0520
            public const int titularity_change_supply_subtitle = 2131952928;
            
            // aapt resource value: 0x7f0f0521
            public const int titularity_change_supply_title = 2131952929;
            
            // aapt resource value: 0x7f0f0522
            public const int toolbar_login_title = 2131952930;
            
            // aapt resource value: 0x7f0f0523
            public const int total_payment_title = 2131952931;
            
            // aapt resource value: 0x7f0f0524
            public const int use_password = 2131952932;
            
            // aapt resource value: 0x7f0f0525
            public const int username_changed_successful = 2131952933;
            
            // aapt resource value: 0x7f0f0526
            public const int username_recovery_enter_document_body = 2131952934;
            
            // aapt resource value: 0x7f0f0527
            public const int username_recovery_enter_document_header = 2131952935;
            
            // aapt resource value: 0x7f0f0528
            public const int username_recovery_select_username_header = 2131952936;
            
            // aapt resource value: 0x7f0f0529
            public const int username_recovery_title_my_evvanix = 2131952937;
            
            // aapt resource value: 0x7f0f052a
            public const int valid_input_characters = 2131952938;
            
            // aapt resource value: 0x7f0f052b
            public const int view_more = 2131952939;
            
            // aapt resource value: 0x7f0f052c
            public const int virtual_invoice_agree_text = 2131952940;
            
            // aapt resource value: 0x7f0f052d
            public const int virtual_invoice_disagree_text = 2131952941;
            
            // aapt resource value: 0x7f0f052e
            public const int virtual_invoice_edit = 2131952942;
            
            // aapt resource value: 0x7f0f052f
            public const int virtual_invoice_edit_protocol = 2131952943;
            
            // aapt resource value: 0x7f0f0530
            public const int virtual_invoice_edit_title_desc = 2131952944;
            
            // aapt resource value: 0x7f0f0531
            public const int virtual_invoice_edit_title_desc1 = 2131952945;
            
            // aapt resource value: 0x7f0f0532
            public const int virtual_invoice_edit_title_text = 2131952946;
            
            // aapt resource value: 0x7f0f0533
            public const int virtual_invoice_edit_title_text1 = 2131952947;
            
            // aapt resource value: 0x7f0f0534
            public const int virtual_invoice_error_email = 2131952948;
            
            // aapt resource value: 0x7f0f0535
            public const int virtual_invoice_exclude = 2131952949;
            
            // aapt resource value: 0x7f0f0536
            public const int virtual_invoice_exclude_protocol = 2131952950;
            
            // aapt resource value: 0x7f0f0537
            public const int virtual_invoice_exclude_title_desc = 2131952951;
            
            // aapt resource value: 0x7f0f0538
            public const int virtual_invoice_exclude_title_text = 2131952952;
            
            // aapt resource value: 0x7f0f0539
            public const int virtual_invoice_important = 2131952953;
            
            // aapt resource value: 0x7f0f053a
            public const int virtual_invoice_important_footer = 2131952954;
            
            // aapt resource value: 0x7f0f053b
            public const int virtual_invoice_important_info = 2131952955;
            
            // aapt resource value: 0x7f0f053c
            public const int virtual_invoice_important_info1 = 2131952956;
            
            // aapt resource value: 0x7f0f053d
            public const int virtual_invoice_important_info2 = 2131952957;
            
            // aapt resource value: 0x7f0f053e
            public const int virtual_invoice_important_info3 = 2131952958;
            
            // aapt resource value: 0x7f0f053f
            public const int virtual_invoice_list_dialog = 2131952959;
            
            // aapt resource value: 0x7f0f0540
            public const int virtual_invoice_list_title = 2131952960;
            
            // aapt resource value: 0x7f0f0541
            public const int virtual_invoice_register = 2131952961;
            
            // aapt resource value: 0x7f0f0542
            public const int virtual_invoice_register_protocol = 2131952962;
            
            // aapt resource value: 0x7f0f0543
            public const int virtual_invoice_register_title_desc = 2131952963;
            
            // aapt resource value: 0x7f0f0544
            public const int virtual_invoice_register_title_text = 2131952964;
            
            // aapt resource value: 0x7f0f0545
            public const int virtual_invoice_terms = 2131952965;
            
            // aapt resource value: 0x7f0f0547
            public const int virtual_invoice_termsconditions_text = 2131952967;
            
            // aapt resource value: 0x7f0f0546
            public const int virtual_invoice_terms_update = 2131952966;
            
            // aapt resource value: 0x7f0f0548
            public const int virtual_invoice_text_check = 2131952968;
            
            // aapt resource value: 0x7f0f0549
            public const int virtual_invoice_title_edit_text = 2131952969;
            
            // aapt resource value: 0x7f0f054a
            public const int virtual_invoice_title_register_text = 2131952970;
            
            // aapt resource value: 0x7f0f054b
            public const int virtual_invoice_title_register_text_2 = 2131952971;
            
            // aapt resource value: 0x7f0f054c
            public const int virtual_invoice_toolbar_title = 2131952972;
            
            // aapt resource value: 0x7f0f054d
            public const int what_is_correct_pwd = 2131952973;
            
            // aapt resource value: 0x7f0f054e
            public const int what_is_correct_pwd_title = 2131952974;
            
            // aapt resource value: 0x7f0f054f
            public const int what_is_login = 2131952975;
            
            // aapt resource value: 0x7f0f0550
            public const int what_is_login_title = 2131952976;
            
            // aapt resource value: 0x7f0f0010
            public const int Why_do_I_need_to_login_response = 2131951632;
            
            // aapt resource value: 0x7f0f0011
            public const int Why_do_I_need_to_login_title = 2131951633;
            
            // aapt resource value: 0x7f0f0551
            public const int why_is_login = 2131952977;
            
            // aapt resource value: 0x7f0f0552
            public const int why_is_login_title = 2131952978;
        }
    }
}
#pragma warning restore 1591
