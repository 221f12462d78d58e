#pragma warning disable 1591

namespace Zenriria.Droid {
	
	
	/// <summary>
	///  Auto-generated, do not change. Used to access resources from C# code
	/// </summary>
	public partial class Resource {
		
		public partial class Dimension {
			
			// aapt resource value: 0x7f050000
			public const int abc_action_bar_content_inset_material = 2131165184;
			
			// aapt resource value: 0x7f050001
			public const int abc_action_bar_content_inset_with_nav = 2131165185;
			
			// aapt resource value: 0x7f050002
			public const int abc_action_bar_default_height_material = 2131165186;
			
			// aapt resource value: 0x7f050003
			public const int abc_action_bar_default_padding_end_material = 2131165187;
			
			// aapt resource value: 0x7f050004
			public const int abc_action_bar_default_padding_start_material = 2131165188;
			
			// aapt resource value: 0x7f050005
			public const int abc_action_bar_elevation_material = 2131165189;
			
			// aapt resource value: 0x7f050006
			public const int abc_action_bar_icon_vertical_padding_material = 2131165190;
			
			// aapt resource value: 0x7f050007
			public const int abc_action_bar_overflow_padding_end_material = 2131165191;
			
			// aapt resource value: 0x7f050008
			public const int abc_action_bar_overflow_padding_start_material = 2131165192;
			
			// aapt resource value: 0x7f050009
			public const int abc_action_bar_stacked_max_height = 2131165193;
			
			// aapt resource value: 0x7f05000a
			public const int abc_action_bar_stacked_tab_max_width = 2131165194;
			
			// aapt resource value: 0x7f05000b
			public const int abc_action_bar_subtitle_bottom_margin_material = 2131165195;
			
			// aapt resource value: 0x7f05000c
			public const int abc_action_bar_subtitle_top_margin_material = 2131165196;
			
			// aapt resource value: 0x7f05000d
			public const int abc_action_button_min_height_material = 2131165197;
			
			// aapt resource value: 0x7f05000e
			public const int abc_action_button_min_width_material = 2131165198;
			
			// aapt resource value: 0x7f05000f
			public const int abc_action_button_min_width_overflow_material = 2131165199;
			
			// aapt resource value: 0x7f050010
			public const int abc_alert_dialog_button_bar_height = 2131165200;
			
			// aapt resource value: 0x7f050011
			public const int abc_alert_dialog_button_dimen = 2131165201;
			
			// aapt resource value: 0x7f050012
			public const int abc_button_inset_horizontal_material = 2131165202;
			
			// aapt resource value: 0x7f050013
			public const int abc_button_inset_vertical_material = 2131165203;
			
			// aapt resource value: 0x7f050014
			public const int abc_button_padding_horizontal_material = 2131165204;
			
			// aapt resource value: 0x7f050015
			public const int abc_button_padding_vertical_material = 2131165205;
			
			// aapt resource value: 0x7f050016
			public const int abc_cascading_menus_min_smallest_width = 2131165206;
			
			// aapt resource value: 0x7f050017
			public const int abc_config_prefDialogWidth = 2131165207;
			
			// aapt resource value: 0x7f050018
			public const int abc_control_corner_material = 2131165208;
			
			// aapt resource value: 0x7f050019
			public const int abc_control_inset_material = 2131165209;
			
			// aapt resource value: 0x7f05001a
			public const int abc_control_padding_material = 2131165210;
			
			// aapt resource value: 0x7f05001b
			public const int abc_dialog_corner_radius_material = 2131165211;
			
			// aapt resource value: 0x7f05001c
			public const int abc_dialog_fixed_height_major = 2131165212;
			
			// aapt resource value: 0x7f05001d
			public const int abc_dialog_fixed_height_minor = 2131165213;
			
			// aapt resource value: 0x7f05001e
			public const int abc_dialog_fixed_width_major = 2131165214;
			
			// aapt resource value: 0x7f05001f
			public const int abc_dialog_fixed_width_minor = 2131165215;
			
			// aapt resource value: 0x7f050020
			public const int abc_dialog_list_padding_bottom_no_buttons = 2131165216;
			
			// aapt resource value: 0x7f050021
			public const int abc_dialog_list_padding_top_no_title = 2131165217;
			
			// aapt resource value: 0x7f050022
			public const int abc_dialog_min_width_major = 2131165218;
			
			// aapt resource value: 0x7f050023
			public const int abc_dialog_min_width_minor = 2131165219;
			
			// aapt resource value: 0x7f050024
			public const int abc_dialog_padding_material = 2131165220;
			
			// aapt resource value: 0x7f050025
			public const int abc_dialog_padding_top_material = 2131165221;
			
			// aapt resource value: 0x7f050026
			public const int abc_dialog_title_divider_material = 2131165222;
			
			// aapt resource value: 0x7f050027
			public const int abc_disabled_alpha_material_dark = 2131165223;
			
			// aapt resource value: 0x7f050028
			public const int abc_disabled_alpha_material_light = 2131165224;
			
			// aapt resource value: 0x7f050029
			public const int abc_dropdownitem_icon_width = 2131165225;
			
			// aapt resource value: 0x7f05002a
			public const int abc_dropdownitem_text_padding_left = 2131165226;
			
			// aapt resource value: 0x7f05002b
			public const int abc_dropdownitem_text_padding_right = 2131165227;
			
			// aapt resource value: 0x7f05002c
			public const int abc_edit_text_inset_bottom_material = 2131165228;
			
			// aapt resource value: 0x7f05002d
			public const int abc_edit_text_inset_horizontal_material = 2131165229;
			
			// aapt resource value: 0x7f05002e
			public const int abc_edit_text_inset_top_material = 2131165230;
			
			// aapt resource value: 0x7f05002f
			public const int abc_floating_window_z = 2131165231;
			
			// aapt resource value: 0x7f050030
			public const int abc_list_item_height_large_material = 2131165232;
			
			// aapt resource value: 0x7f050031
			public const int abc_list_item_height_material = 2131165233;
			
			// aapt resource value: 0x7f050032
			public const int abc_list_item_height_small_material = 2131165234;
			
			// aapt resource value: 0x7f050033
			public const int abc_list_item_padding_horizontal_material = 2131165235;
			
			// aapt resource value: 0x7f050034
			public const int abc_panel_menu_list_width = 2131165236;
			
			// aapt resource value: 0x7f050035
			public const int abc_progress_bar_height_material = 2131165237;
			
			// aapt resource value: 0x7f050036
			public const int abc_search_view_preferred_height = 2131165238;
			
			// aapt resource value: 0x7f050037
			public const int abc_search_view_preferred_width = 2131165239;
			
			// aapt resource value: 0x7f050038
			public const int abc_seekbar_track_background_height_material = 2131165240;
			
			// aapt resource value: 0x7f050039
			public const int abc_seekbar_track_progress_height_material = 2131165241;
			
			// aapt resource value: 0x7f05003a
			public const int abc_select_dialog_padding_start_material = 2131165242;
			
			// aapt resource value: 0x7f05003b
			public const int abc_star_big = 2131165243;
			
			// aapt resource value: 0x7f05003c
			public const int abc_star_medium = 2131165244;
			
			// aapt resource value: 0x7f05003d
			public const int abc_star_small = 2131165245;
			
			// aapt resource value: 0x7f05003e
			public const int abc_switch_padding = 2131165246;
			
			// aapt resource value: 0x7f05003f
			public const int abc_text_size_body_1_material = 2131165247;
			
			// aapt resource value: 0x7f050040
			public const int abc_text_size_body_2_material = 2131165248;
			
			// aapt resource value: 0x7f050041
			public const int abc_text_size_button_material = 2131165249;
			
			// aapt resource value: 0x7f050042
			public const int abc_text_size_caption_material = 2131165250;
			
			// aapt resource value: 0x7f050043
			public const int abc_text_size_display_1_material = 2131165251;
			
			// aapt resource value: 0x7f050044
			public const int abc_text_size_display_2_material = 2131165252;
			
			// aapt resource value: 0x7f050045
			public const int abc_text_size_display_3_material = 2131165253;
			
			// aapt resource value: 0x7f050046
			public const int abc_text_size_display_4_material = 2131165254;
			
			// aapt resource value: 0x7f050047
			public const int abc_text_size_headline_material = 2131165255;
			
			// aapt resource value: 0x7f050048
			public const int abc_text_size_large_material = 2131165256;
			
			// aapt resource value: 0x7f050049
			public const int abc_text_size_medium_material = 2131165257;
			
			// aapt resource value: 0x7f05004a
			public const int abc_text_size_menu_header_material = 2131165258;
			
			// aapt resource value: 0x7f05004b
			public const int abc_text_size_menu_material = 2131165259;
			
			// aapt resource value: 0x7f05004c
			public const int abc_text_size_small_material = 2131165260;
			
			// aapt resource value: 0x7f05004d
			public const int abc_text_size_subhead_material = 2131165261;
			
			// aapt resource value: 0x7f05004e
			public const int abc_text_size_subtitle_material_toolbar = 2131165262;
			
			// aapt resource value: 0x7f05004f
			public const int abc_text_size_title_material = 2131165263;
			
			// aapt resource value: 0x7f050050
			public const int abc_text_size_title_material_toolbar = 2131165264;
			
			// aapt resource value: 0x7f050051
			public const int appcompat_dialog_background_inset = 2131165265;
			
			// aapt resource value: 0x7f050052
			public const int bb_height = 2131165266;
			
			// aapt resource value: 0x7f050053
			public const int browser_actions_context_menu_max_width = 2131165267;
			
			// aapt resource value: 0x7f050054
			public const int browser_actions_context_menu_min_padding = 2131165268;
			
			// aapt resource value: 0x7f050055
			public const int button_height_large = 2131165269;
			
			// aapt resource value: 0x7f050056
			public const int button_height_medium = 2131165270;
			
			// aapt resource value: 0x7f050057
			public const int button_height_small = 2131165271;
			
			// aapt resource value: 0x7f050058
			public const int button_height_xsmall = 2131165272;
			
			// aapt resource value: 0x7f050059
			public const int button_height_xxsmall = 2131165273;
			
			// aapt resource value: 0x7f05005a
			public const int button_height_xxxsmall = 2131165274;
			
			// aapt resource value: 0x7f05005c
			public const int calendar_header_events_max_rows = 2131165276;
			
			// aapt resource value: 0x7f05005b
			public const int calendar_header_event_height = 2131165275;
			
			// aapt resource value: 0x7f05005d
			public const int calendar_header_height = 2131165277;
			
			// aapt resource value: 0x7f05005e
			public const int calendar_hours_width = 2131165278;
			
			// aapt resource value: 0x7f05005f
			public const int cardview_compat_inset_shadow = 2131165279;
			
			// aapt resource value: 0x7f050060
			public const int cardview_default_elevation = 2131165280;
			
			// aapt resource value: 0x7f050061
			public const int cardview_default_radius = 2131165281;
			
			// aapt resource value: 0x7f050062
			public const int clock_face_margin_start = 2131165282;
			
			// aapt resource value: 0x7f050063
			public const int compat_button_inset_horizontal_material = 2131165283;
			
			// aapt resource value: 0x7f050064
			public const int compat_button_inset_vertical_material = 2131165284;
			
			// aapt resource value: 0x7f050065
			public const int compat_button_padding_horizontal_material = 2131165285;
			
			// aapt resource value: 0x7f050066
			public const int compat_button_padding_vertical_material = 2131165286;
			
			// aapt resource value: 0x7f050067
			public const int compat_control_corner_material = 2131165287;
			
			// aapt resource value: 0x7f050068
			public const int compat_notification_large_icon_max_height = 2131165288;
			
			// aapt resource value: 0x7f050069
			public const int compat_notification_large_icon_max_width = 2131165289;
			
			// aapt resource value: 0x7f05006b
			public const int default_space = 2131165291;
			
			// aapt resource value: 0x7f05006a
			public const int def_drawer_elevation = 2131165290;
			
			// aapt resource value: 0x7f05006c
			public const int design_appbar_elevation = 2131165292;
			
			// aapt resource value: 0x7f05006d
			public const int design_bottom_navigation_active_item_max_width = 2131165293;
			
			// aapt resource value: 0x7f05006e
			public const int design_bottom_navigation_active_item_min_width = 2131165294;
			
			// aapt resource value: 0x7f05006f
			public const int design_bottom_navigation_active_text_size = 2131165295;
			
			// aapt resource value: 0x7f050070
			public const int design_bottom_navigation_elevation = 2131165296;
			
			// aapt resource value: 0x7f050071
			public const int design_bottom_navigation_height = 2131165297;
			
			// aapt resource value: 0x7f050072
			public const int design_bottom_navigation_icon_size = 2131165298;
			
			// aapt resource value: 0x7f050073
			public const int design_bottom_navigation_item_max_width = 2131165299;
			
			// aapt resource value: 0x7f050074
			public const int design_bottom_navigation_item_min_width = 2131165300;
			
			// aapt resource value: 0x7f050075
			public const int design_bottom_navigation_label_padding = 2131165301;
			
			// aapt resource value: 0x7f050076
			public const int design_bottom_navigation_margin = 2131165302;
			
			// aapt resource value: 0x7f050077
			public const int design_bottom_navigation_shadow_height = 2131165303;
			
			// aapt resource value: 0x7f050078
			public const int design_bottom_navigation_text_size = 2131165304;
			
			// aapt resource value: 0x7f050079
			public const int design_bottom_sheet_elevation = 2131165305;
			
			// aapt resource value: 0x7f05007a
			public const int design_bottom_sheet_modal_elevation = 2131165306;
			
			// aapt resource value: 0x7f05007b
			public const int design_bottom_sheet_peek_height_min = 2131165307;
			
			// aapt resource value: 0x7f05007c
			public const int design_fab_border_width = 2131165308;
			
			// aapt resource value: 0x7f05007d
			public const int design_fab_elevation = 2131165309;
			
			// aapt resource value: 0x7f05007e
			public const int design_fab_image_size = 2131165310;
			
			// aapt resource value: 0x7f05007f
			public const int design_fab_size_mini = 2131165311;
			
			// aapt resource value: 0x7f050080
			public const int design_fab_size_normal = 2131165312;
			
			// aapt resource value: 0x7f050081
			public const int design_fab_translation_z_hovered_focused = 2131165313;
			
			// aapt resource value: 0x7f050082
			public const int design_fab_translation_z_pressed = 2131165314;
			
			// aapt resource value: 0x7f050083
			public const int design_navigation_elevation = 2131165315;
			
			// aapt resource value: 0x7f050084
			public const int design_navigation_icon_padding = 2131165316;
			
			// aapt resource value: 0x7f050085
			public const int design_navigation_icon_size = 2131165317;
			
			// aapt resource value: 0x7f050086
			public const int design_navigation_item_horizontal_padding = 2131165318;
			
			// aapt resource value: 0x7f050087
			public const int design_navigation_item_icon_padding = 2131165319;
			
			// aapt resource value: 0x7f050088
			public const int design_navigation_item_vertical_padding = 2131165320;
			
			// aapt resource value: 0x7f050089
			public const int design_navigation_max_width = 2131165321;
			
			// aapt resource value: 0x7f05008a
			public const int design_navigation_padding_bottom = 2131165322;
			
			// aapt resource value: 0x7f05008b
			public const int design_navigation_separator_vertical_padding = 2131165323;
			
			// aapt resource value: 0x7f05008c
			public const int design_snackbar_action_inline_max_width = 2131165324;
			
			// aapt resource value: 0x7f05008d
			public const int design_snackbar_action_text_color_alpha = 2131165325;
			
			// aapt resource value: 0x7f05008e
			public const int design_snackbar_background_corner_radius = 2131165326;
			
			// aapt resource value: 0x7f05008f
			public const int design_snackbar_elevation = 2131165327;
			
			// aapt resource value: 0x7f050090
			public const int design_snackbar_extra_spacing_horizontal = 2131165328;
			
			// aapt resource value: 0x7f050091
			public const int design_snackbar_max_width = 2131165329;
			
			// aapt resource value: 0x7f050092
			public const int design_snackbar_min_width = 2131165330;
			
			// aapt resource value: 0x7f050093
			public const int design_snackbar_padding_horizontal = 2131165331;
			
			// aapt resource value: 0x7f050094
			public const int design_snackbar_padding_vertical = 2131165332;
			
			// aapt resource value: 0x7f050095
			public const int design_snackbar_padding_vertical_2lines = 2131165333;
			
			// aapt resource value: 0x7f050096
			public const int design_snackbar_text_size = 2131165334;
			
			// aapt resource value: 0x7f050097
			public const int design_tab_max_width = 2131165335;
			
			// aapt resource value: 0x7f050098
			public const int design_tab_scrollable_min_width = 2131165336;
			
			// aapt resource value: 0x7f050099
			public const int design_tab_text_size = 2131165337;
			
			// aapt resource value: 0x7f05009a
			public const int design_tab_text_size_2line = 2131165338;
			
			// aapt resource value: 0x7f05009b
			public const int design_textinput_caption_translate_y = 2131165339;
			
			// aapt resource value: 0x7f05009c
			public const int disabled_alpha_material_dark = 2131165340;
			
			// aapt resource value: 0x7f05009d
			public const int disabled_alpha_material_light = 2131165341;
			
			// aapt resource value: 0x7f05009e
			public const int drawer_width = 2131165342;
			
			// aapt resource value: 0x7f05009f
			public const int event_manage_header_margin = 2131165343;
			
			// aapt resource value: 0x7f0500a0
			public const int event_manage_indicator_height = 2131165344;
			
			// aapt resource value: 0x7f0500a1
			public const int fastscroll_default_thickness = 2131165345;
			
			// aapt resource value: 0x7f0500a2
			public const int fastscroll_margin = 2131165346;
			
			// aapt resource value: 0x7f0500a3
			public const int fastscroll_minimum_range = 2131165347;
			
			// aapt resource value: 0x7f0500a4
			public const int highlight_alpha_material_colored = 2131165348;
			
			// aapt resource value: 0x7f0500a5
			public const int highlight_alpha_material_dark = 2131165349;
			
			// aapt resource value: 0x7f0500a6
			public const int highlight_alpha_material_light = 2131165350;
			
			// aapt resource value: 0x7f0500a7
			public const int hint_alpha_material_dark = 2131165351;
			
			// aapt resource value: 0x7f0500a8
			public const int hint_alpha_material_light = 2131165352;
			
			// aapt resource value: 0x7f0500a9
			public const int hint_pressed_alpha_material_dark = 2131165353;
			
			// aapt resource value: 0x7f0500aa
			public const int hint_pressed_alpha_material_light = 2131165354;
			
			// aapt resource value: 0x7f0500ab
			public const int item_touch_helper_max_drag_scroll_per_frame = 2131165355;
			
			// aapt resource value: 0x7f0500ac
			public const int item_touch_helper_swipe_escape_max_velocity = 2131165356;
			
			// aapt resource value: 0x7f0500ad
			public const int item_touch_helper_swipe_escape_velocity = 2131165357;
			
			// aapt resource value: 0x7f0500ae
			public const int m3_alert_dialog_action_bottom_padding = 2131165358;
			
			// aapt resource value: 0x7f0500af
			public const int m3_alert_dialog_action_top_padding = 2131165359;
			
			// aapt resource value: 0x7f0500b0
			public const int m3_alert_dialog_corner_size = 2131165360;
			
			// aapt resource value: 0x7f0500b1
			public const int m3_alert_dialog_elevation = 2131165361;
			
			// aapt resource value: 0x7f0500b2
			public const int m3_alert_dialog_icon_margin = 2131165362;
			
			// aapt resource value: 0x7f0500b3
			public const int m3_alert_dialog_icon_size = 2131165363;
			
			// aapt resource value: 0x7f0500b4
			public const int m3_alert_dialog_title_bottom_margin = 2131165364;
			
			// aapt resource value: 0x7f0500b5
			public const int m3_appbar_expanded_title_margin_bottom = 2131165365;
			
			// aapt resource value: 0x7f0500b6
			public const int m3_appbar_expanded_title_margin_horizontal = 2131165366;
			
			// aapt resource value: 0x7f0500b7
			public const int m3_appbar_scrim_height_trigger = 2131165367;
			
			// aapt resource value: 0x7f0500b8
			public const int m3_appbar_scrim_height_trigger_large = 2131165368;
			
			// aapt resource value: 0x7f0500b9
			public const int m3_appbar_scrim_height_trigger_medium = 2131165369;
			
			// aapt resource value: 0x7f0500ba
			public const int m3_appbar_size_compact = 2131165370;
			
			// aapt resource value: 0x7f0500bb
			public const int m3_appbar_size_large = 2131165371;
			
			// aapt resource value: 0x7f0500bc
			public const int m3_appbar_size_medium = 2131165372;
			
			// aapt resource value: 0x7f0500bd
			public const int m3_badge_horizontal_offset = 2131165373;
			
			// aapt resource value: 0x7f0500be
			public const int m3_badge_offset = 2131165374;
			
			// aapt resource value: 0x7f0500bf
			public const int m3_badge_size = 2131165375;
			
			// aapt resource value: 0x7f0500c0
			public const int m3_badge_vertical_offset = 2131165376;
			
			// aapt resource value: 0x7f0500c1
			public const int m3_badge_with_text_horizontal_offset = 2131165377;
			
			// aapt resource value: 0x7f0500c2
			public const int m3_badge_with_text_offset = 2131165378;
			
			// aapt resource value: 0x7f0500c3
			public const int m3_badge_with_text_size = 2131165379;
			
			// aapt resource value: 0x7f0500c4
			public const int m3_badge_with_text_vertical_offset = 2131165380;
			
			// aapt resource value: 0x7f0500ce
			public const int m3_bottomappbar_fab_cradle_margin = 2131165390;
			
			// aapt resource value: 0x7f0500cf
			public const int m3_bottomappbar_fab_cradle_rounded_corner_radius = 2131165391;
			
			// aapt resource value: 0x7f0500d0
			public const int m3_bottomappbar_fab_cradle_vertical_offset = 2131165392;
			
			// aapt resource value: 0x7f0500d1
			public const int m3_bottomappbar_fab_end_margin = 2131165393;
			
			// aapt resource value: 0x7f0500d2
			public const int m3_bottomappbar_height = 2131165394;
			
			// aapt resource value: 0x7f0500d3
			public const int m3_bottomappbar_horizontal_padding = 2131165395;
			
			// aapt resource value: 0x7f0500c5
			public const int m3_bottom_nav_item_active_indicator_height = 2131165381;
			
			// aapt resource value: 0x7f0500c6
			public const int m3_bottom_nav_item_active_indicator_margin_horizontal = 2131165382;
			
			// aapt resource value: 0x7f0500c7
			public const int m3_bottom_nav_item_active_indicator_width = 2131165383;
			
			// aapt resource value: 0x7f0500c8
			public const int m3_bottom_nav_item_padding_bottom = 2131165384;
			
			// aapt resource value: 0x7f0500c9
			public const int m3_bottom_nav_item_padding_top = 2131165385;
			
			// aapt resource value: 0x7f0500ca
			public const int m3_bottom_nav_min_height = 2131165386;
			
			// aapt resource value: 0x7f0500cb
			public const int m3_bottom_sheet_drag_handle_bottom_padding = 2131165387;
			
			// aapt resource value: 0x7f0500cc
			public const int m3_bottom_sheet_elevation = 2131165388;
			
			// aapt resource value: 0x7f0500cd
			public const int m3_bottom_sheet_modal_elevation = 2131165389;
			
			// aapt resource value: 0x7f0500d4
			public const int m3_btn_dialog_btn_min_width = 2131165396;
			
			// aapt resource value: 0x7f0500d5
			public const int m3_btn_dialog_btn_spacing = 2131165397;
			
			// aapt resource value: 0x7f0500d6
			public const int m3_btn_disabled_elevation = 2131165398;
			
			// aapt resource value: 0x7f0500d7
			public const int m3_btn_disabled_translation_z = 2131165399;
			
			// aapt resource value: 0x7f0500d8
			public const int m3_btn_elevated_btn_elevation = 2131165400;
			
			// aapt resource value: 0x7f0500d9
			public const int m3_btn_elevation = 2131165401;
			
			// aapt resource value: 0x7f0500da
			public const int m3_btn_icon_btn_padding_left = 2131165402;
			
			// aapt resource value: 0x7f0500db
			public const int m3_btn_icon_btn_padding_right = 2131165403;
			
			// aapt resource value: 0x7f0500dc
			public const int m3_btn_icon_only_default_padding = 2131165404;
			
			// aapt resource value: 0x7f0500dd
			public const int m3_btn_icon_only_default_size = 2131165405;
			
			// aapt resource value: 0x7f0500de
			public const int m3_btn_icon_only_icon_padding = 2131165406;
			
			// aapt resource value: 0x7f0500df
			public const int m3_btn_icon_only_min_width = 2131165407;
			
			// aapt resource value: 0x7f0500e0
			public const int m3_btn_inset = 2131165408;
			
			// aapt resource value: 0x7f0500e1
			public const int m3_btn_max_width = 2131165409;
			
			// aapt resource value: 0x7f0500e2
			public const int m3_btn_padding_bottom = 2131165410;
			
			// aapt resource value: 0x7f0500e3
			public const int m3_btn_padding_left = 2131165411;
			
			// aapt resource value: 0x7f0500e4
			public const int m3_btn_padding_right = 2131165412;
			
			// aapt resource value: 0x7f0500e5
			public const int m3_btn_padding_top = 2131165413;
			
			// aapt resource value: 0x7f0500e6
			public const int m3_btn_stroke_size = 2131165414;
			
			// aapt resource value: 0x7f0500e7
			public const int m3_btn_text_btn_icon_padding_left = 2131165415;
			
			// aapt resource value: 0x7f0500e8
			public const int m3_btn_text_btn_icon_padding_right = 2131165416;
			
			// aapt resource value: 0x7f0500e9
			public const int m3_btn_text_btn_padding_left = 2131165417;
			
			// aapt resource value: 0x7f0500ea
			public const int m3_btn_text_btn_padding_right = 2131165418;
			
			// aapt resource value: 0x7f0500eb
			public const int m3_btn_translation_z_base = 2131165419;
			
			// aapt resource value: 0x7f0500ec
			public const int m3_btn_translation_z_hovered = 2131165420;
			
			// aapt resource value: 0x7f0500ed
			public const int m3_card_disabled_z = 2131165421;
			
			// aapt resource value: 0x7f0500ee
			public const int m3_card_dragged_z = 2131165422;
			
			// aapt resource value: 0x7f0500ef
			public const int m3_card_elevated_disabled_z = 2131165423;
			
			// aapt resource value: 0x7f0500f0
			public const int m3_card_elevated_dragged_z = 2131165424;
			
			// aapt resource value: 0x7f0500f1
			public const int m3_card_elevated_elevation = 2131165425;
			
			// aapt resource value: 0x7f0500f2
			public const int m3_card_elevated_hovered_z = 2131165426;
			
			// aapt resource value: 0x7f0500f3
			public const int m3_card_elevation = 2131165427;
			
			// aapt resource value: 0x7f0500f4
			public const int m3_card_hovered_z = 2131165428;
			
			// aapt resource value: 0x7f0500f5
			public const int m3_card_stroke_width = 2131165429;
			
			// aapt resource value: 0x7f0500f6
			public const int m3_carousel_debug_keyline_width = 2131165430;
			
			// aapt resource value: 0x7f0500f7
			public const int m3_carousel_extra_small_item_size = 2131165431;
			
			// aapt resource value: 0x7f0500f8
			public const int m3_carousel_gone_size = 2131165432;
			
			// aapt resource value: 0x7f0500f9
			public const int m3_carousel_small_item_default_corner_size = 2131165433;
			
			// aapt resource value: 0x7f0500fa
			public const int m3_carousel_small_item_size_max = 2131165434;
			
			// aapt resource value: 0x7f0500fb
			public const int m3_carousel_small_item_size_min = 2131165435;
			
			// aapt resource value: 0x7f0500fc
			public const int m3_chip_checked_hovered_translation_z = 2131165436;
			
			// aapt resource value: 0x7f0500fd
			public const int m3_chip_corner_size = 2131165437;
			
			// aapt resource value: 0x7f0500fe
			public const int m3_chip_disabled_translation_z = 2131165438;
			
			// aapt resource value: 0x7f0500ff
			public const int m3_chip_dragged_translation_z = 2131165439;
			
			// aapt resource value: 0x7f050100
			public const int m3_chip_elevated_elevation = 2131165440;
			
			// aapt resource value: 0x7f050101
			public const int m3_chip_hovered_translation_z = 2131165441;
			
			// aapt resource value: 0x7f050102
			public const int m3_chip_icon_size = 2131165442;
			
			// aapt resource value: 0x7f050103
			public const int m3_comp_assist_chip_container_height = 2131165443;
			
			// aapt resource value: 0x7f050104
			public const int m3_comp_assist_chip_elevated_container_elevation = 2131165444;
			
			// aapt resource value: 0x7f050105
			public const int m3_comp_assist_chip_flat_container_elevation = 2131165445;
			
			// aapt resource value: 0x7f050106
			public const int m3_comp_assist_chip_flat_outline_width = 2131165446;
			
			// aapt resource value: 0x7f050107
			public const int m3_comp_assist_chip_with_icon_icon_size = 2131165447;
			
			// aapt resource value: 0x7f050108
			public const int m3_comp_badge_large_size = 2131165448;
			
			// aapt resource value: 0x7f050109
			public const int m3_comp_badge_size = 2131165449;
			
			// aapt resource value: 0x7f05010a
			public const int m3_comp_bottom_app_bar_container_elevation = 2131165450;
			
			// aapt resource value: 0x7f05010b
			public const int m3_comp_bottom_app_bar_container_height = 2131165451;
			
			// aapt resource value: 0x7f05010c
			public const int m3_comp_checkbox_selected_disabled_container_opacity = 2131165452;
			
			// aapt resource value: 0x7f05010d
			public const int m3_comp_circular_progress_indicator_active_indicator_width = 2131165453;
			
			// aapt resource value: 0x7f05010e
			public const int m3_comp_divider_thickness = 2131165454;
			
			// aapt resource value: 0x7f05010f
			public const int m3_comp_elevated_button_container_elevation = 2131165455;
			
			// aapt resource value: 0x7f050110
			public const int m3_comp_elevated_button_disabled_container_elevation = 2131165456;
			
			// aapt resource value: 0x7f050111
			public const int m3_comp_elevated_card_container_elevation = 2131165457;
			
			// aapt resource value: 0x7f050112
			public const int m3_comp_elevated_card_icon_size = 2131165458;
			
			// aapt resource value: 0x7f050113
			public const int m3_comp_extended_fab_primary_container_elevation = 2131165459;
			
			// aapt resource value: 0x7f050114
			public const int m3_comp_extended_fab_primary_container_height = 2131165460;
			
			// aapt resource value: 0x7f050115
			public const int m3_comp_extended_fab_primary_focus_container_elevation = 2131165461;
			
			// aapt resource value: 0x7f050116
			public const int m3_comp_extended_fab_primary_focus_state_layer_opacity = 2131165462;
			
			// aapt resource value: 0x7f050117
			public const int m3_comp_extended_fab_primary_hover_container_elevation = 2131165463;
			
			// aapt resource value: 0x7f050118
			public const int m3_comp_extended_fab_primary_hover_state_layer_opacity = 2131165464;
			
			// aapt resource value: 0x7f050119
			public const int m3_comp_extended_fab_primary_icon_size = 2131165465;
			
			// aapt resource value: 0x7f05011a
			public const int m3_comp_extended_fab_primary_pressed_container_elevation = 2131165466;
			
			// aapt resource value: 0x7f05011b
			public const int m3_comp_extended_fab_primary_pressed_state_layer_opacity = 2131165467;
			
			// aapt resource value: 0x7f05011c
			public const int m3_comp_fab_primary_container_elevation = 2131165468;
			
			// aapt resource value: 0x7f05011d
			public const int m3_comp_fab_primary_container_height = 2131165469;
			
			// aapt resource value: 0x7f05011e
			public const int m3_comp_fab_primary_focus_state_layer_opacity = 2131165470;
			
			// aapt resource value: 0x7f05011f
			public const int m3_comp_fab_primary_hover_container_elevation = 2131165471;
			
			// aapt resource value: 0x7f050120
			public const int m3_comp_fab_primary_hover_state_layer_opacity = 2131165472;
			
			// aapt resource value: 0x7f050121
			public const int m3_comp_fab_primary_icon_size = 2131165473;
			
			// aapt resource value: 0x7f050122
			public const int m3_comp_fab_primary_large_container_height = 2131165474;
			
			// aapt resource value: 0x7f050123
			public const int m3_comp_fab_primary_large_icon_size = 2131165475;
			
			// aapt resource value: 0x7f050124
			public const int m3_comp_fab_primary_pressed_container_elevation = 2131165476;
			
			// aapt resource value: 0x7f050125
			public const int m3_comp_fab_primary_pressed_state_layer_opacity = 2131165477;
			
			// aapt resource value: 0x7f050126
			public const int m3_comp_fab_primary_small_container_height = 2131165478;
			
			// aapt resource value: 0x7f050127
			public const int m3_comp_fab_primary_small_icon_size = 2131165479;
			
			// aapt resource value: 0x7f050128
			public const int m3_comp_filled_autocomplete_menu_container_elevation = 2131165480;
			
			// aapt resource value: 0x7f050129
			public const int m3_comp_filled_button_container_elevation = 2131165481;
			
			// aapt resource value: 0x7f05012a
			public const int m3_comp_filled_button_with_icon_icon_size = 2131165482;
			
			// aapt resource value: 0x7f05012b
			public const int m3_comp_filled_card_container_elevation = 2131165483;
			
			// aapt resource value: 0x7f05012c
			public const int m3_comp_filled_card_dragged_state_layer_opacity = 2131165484;
			
			// aapt resource value: 0x7f05012d
			public const int m3_comp_filled_card_focus_state_layer_opacity = 2131165485;
			
			// aapt resource value: 0x7f05012e
			public const int m3_comp_filled_card_hover_state_layer_opacity = 2131165486;
			
			// aapt resource value: 0x7f05012f
			public const int m3_comp_filled_card_icon_size = 2131165487;
			
			// aapt resource value: 0x7f050130
			public const int m3_comp_filled_card_pressed_state_layer_opacity = 2131165488;
			
			// aapt resource value: 0x7f050131
			public const int m3_comp_filled_text_field_disabled_active_indicator_opacity = 2131165489;
			
			// aapt resource value: 0x7f050132
			public const int m3_comp_filter_chip_container_height = 2131165490;
			
			// aapt resource value: 0x7f050133
			public const int m3_comp_filter_chip_elevated_container_elevation = 2131165491;
			
			// aapt resource value: 0x7f050134
			public const int m3_comp_filter_chip_flat_container_elevation = 2131165492;
			
			// aapt resource value: 0x7f050135
			public const int m3_comp_filter_chip_flat_unselected_outline_width = 2131165493;
			
			// aapt resource value: 0x7f050136
			public const int m3_comp_filter_chip_with_icon_icon_size = 2131165494;
			
			// aapt resource value: 0x7f050137
			public const int m3_comp_input_chip_container_elevation = 2131165495;
			
			// aapt resource value: 0x7f050138
			public const int m3_comp_input_chip_container_height = 2131165496;
			
			// aapt resource value: 0x7f050139
			public const int m3_comp_input_chip_unselected_outline_width = 2131165497;
			
			// aapt resource value: 0x7f05013a
			public const int m3_comp_input_chip_with_avatar_avatar_size = 2131165498;
			
			// aapt resource value: 0x7f05013b
			public const int m3_comp_input_chip_with_leading_icon_leading_icon_size = 2131165499;
			
			// aapt resource value: 0x7f05013c
			public const int m3_comp_linear_progress_indicator_active_indicator_height = 2131165500;
			
			// aapt resource value: 0x7f05013d
			public const int m3_comp_menu_container_elevation = 2131165501;
			
			// aapt resource value: 0x7f05013e
			public const int m3_comp_navigation_bar_active_indicator_height = 2131165502;
			
			// aapt resource value: 0x7f05013f
			public const int m3_comp_navigation_bar_active_indicator_width = 2131165503;
			
			// aapt resource value: 0x7f050140
			public const int m3_comp_navigation_bar_container_elevation = 2131165504;
			
			// aapt resource value: 0x7f050141
			public const int m3_comp_navigation_bar_container_height = 2131165505;
			
			// aapt resource value: 0x7f050142
			public const int m3_comp_navigation_bar_focus_state_layer_opacity = 2131165506;
			
			// aapt resource value: 0x7f050143
			public const int m3_comp_navigation_bar_hover_state_layer_opacity = 2131165507;
			
			// aapt resource value: 0x7f050144
			public const int m3_comp_navigation_bar_icon_size = 2131165508;
			
			// aapt resource value: 0x7f050145
			public const int m3_comp_navigation_bar_pressed_state_layer_opacity = 2131165509;
			
			// aapt resource value: 0x7f050146
			public const int m3_comp_navigation_drawer_container_width = 2131165510;
			
			// aapt resource value: 0x7f050147
			public const int m3_comp_navigation_drawer_focus_state_layer_opacity = 2131165511;
			
			// aapt resource value: 0x7f050148
			public const int m3_comp_navigation_drawer_hover_state_layer_opacity = 2131165512;
			
			// aapt resource value: 0x7f050149
			public const int m3_comp_navigation_drawer_icon_size = 2131165513;
			
			// aapt resource value: 0x7f05014a
			public const int m3_comp_navigation_drawer_modal_container_elevation = 2131165514;
			
			// aapt resource value: 0x7f05014b
			public const int m3_comp_navigation_drawer_pressed_state_layer_opacity = 2131165515;
			
			// aapt resource value: 0x7f05014c
			public const int m3_comp_navigation_drawer_standard_container_elevation = 2131165516;
			
			// aapt resource value: 0x7f05014d
			public const int m3_comp_navigation_rail_active_indicator_height = 2131165517;
			
			// aapt resource value: 0x7f05014e
			public const int m3_comp_navigation_rail_active_indicator_width = 2131165518;
			
			// aapt resource value: 0x7f05014f
			public const int m3_comp_navigation_rail_container_elevation = 2131165519;
			
			// aapt resource value: 0x7f050150
			public const int m3_comp_navigation_rail_container_width = 2131165520;
			
			// aapt resource value: 0x7f050151
			public const int m3_comp_navigation_rail_icon_size = 2131165521;
			
			// aapt resource value: 0x7f050152
			public const int m3_comp_outlined_autocomplete_menu_container_elevation = 2131165522;
			
			// aapt resource value: 0x7f050153
			public const int m3_comp_outlined_button_disabled_outline_opacity = 2131165523;
			
			// aapt resource value: 0x7f050154
			public const int m3_comp_outlined_button_outline_width = 2131165524;
			
			// aapt resource value: 0x7f050155
			public const int m3_comp_outlined_card_container_elevation = 2131165525;
			
			// aapt resource value: 0x7f050156
			public const int m3_comp_outlined_card_disabled_outline_opacity = 2131165526;
			
			// aapt resource value: 0x7f050157
			public const int m3_comp_outlined_card_icon_size = 2131165527;
			
			// aapt resource value: 0x7f050158
			public const int m3_comp_outlined_card_outline_width = 2131165528;
			
			// aapt resource value: 0x7f050159
			public const int m3_comp_outlined_icon_button_unselected_outline_width = 2131165529;
			
			// aapt resource value: 0x7f05015a
			public const int m3_comp_outlined_text_field_disabled_input_text_opacity = 2131165530;
			
			// aapt resource value: 0x7f05015b
			public const int m3_comp_outlined_text_field_disabled_label_text_opacity = 2131165531;
			
			// aapt resource value: 0x7f05015c
			public const int m3_comp_outlined_text_field_disabled_supporting_text_opacity = 2131165532;
			
			// aapt resource value: 0x7f05015d
			public const int m3_comp_outlined_text_field_focus_outline_width = 2131165533;
			
			// aapt resource value: 0x7f05015e
			public const int m3_comp_outlined_text_field_outline_width = 2131165534;
			
			// aapt resource value: 0x7f05015f
			public const int m3_comp_primary_navigation_tab_active_focus_state_layer_opacity = 2131165535;
			
			// aapt resource value: 0x7f050160
			public const int m3_comp_primary_navigation_tab_active_hover_state_layer_opacity = 2131165536;
			
			// aapt resource value: 0x7f050161
			public const int m3_comp_primary_navigation_tab_active_indicator_height = 2131165537;
			
			// aapt resource value: 0x7f050162
			public const int m3_comp_primary_navigation_tab_active_pressed_state_layer_opacity = 2131165538;
			
			// aapt resource value: 0x7f050163
			public const int m3_comp_primary_navigation_tab_divider_height = 2131165539;
			
			// aapt resource value: 0x7f050164
			public const int m3_comp_primary_navigation_tab_inactive_focus_state_layer_opacity = 2131165540;
			
			// aapt resource value: 0x7f050165
			public const int m3_comp_primary_navigation_tab_inactive_hover_state_layer_opacity = 2131165541;
			
			// aapt resource value: 0x7f050166
			public const int m3_comp_primary_navigation_tab_inactive_pressed_state_layer_opacity = 2131165542;
			
			// aapt resource value: 0x7f050167
			public const int m3_comp_primary_navigation_tab_with_icon_icon_size = 2131165543;
			
			// aapt resource value: 0x7f050168
			public const int m3_comp_radio_button_disabled_selected_icon_opacity = 2131165544;
			
			// aapt resource value: 0x7f050169
			public const int m3_comp_radio_button_disabled_unselected_icon_opacity = 2131165545;
			
			// aapt resource value: 0x7f05016a
			public const int m3_comp_radio_button_selected_focus_state_layer_opacity = 2131165546;
			
			// aapt resource value: 0x7f05016b
			public const int m3_comp_radio_button_selected_hover_state_layer_opacity = 2131165547;
			
			// aapt resource value: 0x7f05016c
			public const int m3_comp_radio_button_selected_pressed_state_layer_opacity = 2131165548;
			
			// aapt resource value: 0x7f05016d
			public const int m3_comp_radio_button_unselected_focus_state_layer_opacity = 2131165549;
			
			// aapt resource value: 0x7f05016e
			public const int m3_comp_radio_button_unselected_hover_state_layer_opacity = 2131165550;
			
			// aapt resource value: 0x7f05016f
			public const int m3_comp_radio_button_unselected_pressed_state_layer_opacity = 2131165551;
			
			// aapt resource value: 0x7f050170
			public const int m3_comp_search_bar_avatar_size = 2131165552;
			
			// aapt resource value: 0x7f050171
			public const int m3_comp_search_bar_container_elevation = 2131165553;
			
			// aapt resource value: 0x7f050172
			public const int m3_comp_search_bar_container_height = 2131165554;
			
			// aapt resource value: 0x7f050173
			public const int m3_comp_search_bar_hover_state_layer_opacity = 2131165555;
			
			// aapt resource value: 0x7f050174
			public const int m3_comp_search_bar_pressed_state_layer_opacity = 2131165556;
			
			// aapt resource value: 0x7f050175
			public const int m3_comp_search_view_container_elevation = 2131165557;
			
			// aapt resource value: 0x7f050176
			public const int m3_comp_search_view_docked_header_container_height = 2131165558;
			
			// aapt resource value: 0x7f050177
			public const int m3_comp_search_view_full_screen_header_container_height = 2131165559;
			
			// aapt resource value: 0x7f050178
			public const int m3_comp_secondary_navigation_tab_active_indicator_height = 2131165560;
			
			// aapt resource value: 0x7f050179
			public const int m3_comp_secondary_navigation_tab_focus_state_layer_opacity = 2131165561;
			
			// aapt resource value: 0x7f05017a
			public const int m3_comp_secondary_navigation_tab_hover_state_layer_opacity = 2131165562;
			
			// aapt resource value: 0x7f05017b
			public const int m3_comp_secondary_navigation_tab_pressed_state_layer_opacity = 2131165563;
			
			// aapt resource value: 0x7f05017c
			public const int m3_comp_sheet_bottom_docked_modal_container_elevation = 2131165564;
			
			// aapt resource value: 0x7f05017d
			public const int m3_comp_sheet_bottom_docked_standard_container_elevation = 2131165565;
			
			// aapt resource value: 0x7f05017e
			public const int m3_comp_sheet_side_docked_container_width = 2131165566;
			
			// aapt resource value: 0x7f05017f
			public const int m3_comp_sheet_side_docked_modal_container_elevation = 2131165567;
			
			// aapt resource value: 0x7f050180
			public const int m3_comp_sheet_side_docked_standard_container_elevation = 2131165568;
			
			// aapt resource value: 0x7f050181
			public const int m3_comp_slider_disabled_active_track_opacity = 2131165569;
			
			// aapt resource value: 0x7f050182
			public const int m3_comp_slider_disabled_handle_opacity = 2131165570;
			
			// aapt resource value: 0x7f050183
			public const int m3_comp_slider_disabled_inactive_track_opacity = 2131165571;
			
			// aapt resource value: 0x7f050184
			public const int m3_comp_slider_inactive_track_height = 2131165572;
			
			// aapt resource value: 0x7f050185
			public const int m3_comp_snackbar_container_elevation = 2131165573;
			
			// aapt resource value: 0x7f050186
			public const int m3_comp_suggestion_chip_container_height = 2131165574;
			
			// aapt resource value: 0x7f050187
			public const int m3_comp_suggestion_chip_elevated_container_elevation = 2131165575;
			
			// aapt resource value: 0x7f050188
			public const int m3_comp_suggestion_chip_flat_container_elevation = 2131165576;
			
			// aapt resource value: 0x7f050189
			public const int m3_comp_suggestion_chip_flat_outline_width = 2131165577;
			
			// aapt resource value: 0x7f05018a
			public const int m3_comp_suggestion_chip_with_leading_icon_leading_icon_size = 2131165578;
			
			// aapt resource value: 0x7f05018b
			public const int m3_comp_switch_disabled_selected_handle_opacity = 2131165579;
			
			// aapt resource value: 0x7f05018c
			public const int m3_comp_switch_disabled_selected_icon_opacity = 2131165580;
			
			// aapt resource value: 0x7f05018d
			public const int m3_comp_switch_disabled_track_opacity = 2131165581;
			
			// aapt resource value: 0x7f05018e
			public const int m3_comp_switch_disabled_unselected_handle_opacity = 2131165582;
			
			// aapt resource value: 0x7f05018f
			public const int m3_comp_switch_disabled_unselected_icon_opacity = 2131165583;
			
			// aapt resource value: 0x7f050190
			public const int m3_comp_switch_selected_focus_state_layer_opacity = 2131165584;
			
			// aapt resource value: 0x7f050191
			public const int m3_comp_switch_selected_hover_state_layer_opacity = 2131165585;
			
			// aapt resource value: 0x7f050192
			public const int m3_comp_switch_selected_pressed_state_layer_opacity = 2131165586;
			
			// aapt resource value: 0x7f050193
			public const int m3_comp_switch_track_height = 2131165587;
			
			// aapt resource value: 0x7f050194
			public const int m3_comp_switch_track_width = 2131165588;
			
			// aapt resource value: 0x7f050195
			public const int m3_comp_switch_unselected_focus_state_layer_opacity = 2131165589;
			
			// aapt resource value: 0x7f050196
			public const int m3_comp_switch_unselected_hover_state_layer_opacity = 2131165590;
			
			// aapt resource value: 0x7f050197
			public const int m3_comp_switch_unselected_pressed_state_layer_opacity = 2131165591;
			
			// aapt resource value: 0x7f050198
			public const int m3_comp_text_button_focus_state_layer_opacity = 2131165592;
			
			// aapt resource value: 0x7f050199
			public const int m3_comp_text_button_hover_state_layer_opacity = 2131165593;
			
			// aapt resource value: 0x7f05019a
			public const int m3_comp_text_button_pressed_state_layer_opacity = 2131165594;
			
			// aapt resource value: 0x7f05019b
			public const int m3_comp_time_input_time_input_field_focus_outline_width = 2131165595;
			
			// aapt resource value: 0x7f05019c
			public const int m3_comp_time_picker_container_elevation = 2131165596;
			
			// aapt resource value: 0x7f05019d
			public const int m3_comp_time_picker_period_selector_focus_state_layer_opacity = 2131165597;
			
			// aapt resource value: 0x7f05019e
			public const int m3_comp_time_picker_period_selector_hover_state_layer_opacity = 2131165598;
			
			// aapt resource value: 0x7f05019f
			public const int m3_comp_time_picker_period_selector_outline_width = 2131165599;
			
			// aapt resource value: 0x7f0501a0
			public const int m3_comp_time_picker_period_selector_pressed_state_layer_opacity = 2131165600;
			
			// aapt resource value: 0x7f0501a1
			public const int m3_comp_time_picker_time_selector_focus_state_layer_opacity = 2131165601;
			
			// aapt resource value: 0x7f0501a2
			public const int m3_comp_time_picker_time_selector_hover_state_layer_opacity = 2131165602;
			
			// aapt resource value: 0x7f0501a3
			public const int m3_comp_time_picker_time_selector_pressed_state_layer_opacity = 2131165603;
			
			// aapt resource value: 0x7f0501a4
			public const int m3_comp_top_app_bar_large_container_height = 2131165604;
			
			// aapt resource value: 0x7f0501a5
			public const int m3_comp_top_app_bar_medium_container_height = 2131165605;
			
			// aapt resource value: 0x7f0501a6
			public const int m3_comp_top_app_bar_small_container_elevation = 2131165606;
			
			// aapt resource value: 0x7f0501a7
			public const int m3_comp_top_app_bar_small_container_height = 2131165607;
			
			// aapt resource value: 0x7f0501a8
			public const int m3_comp_top_app_bar_small_on_scroll_container_elevation = 2131165608;
			
			// aapt resource value: 0x7f0501a9
			public const int m3_datepicker_elevation = 2131165609;
			
			// aapt resource value: 0x7f0501aa
			public const int m3_divider_heavy_thickness = 2131165610;
			
			// aapt resource value: 0x7f0501ab
			public const int m3_extended_fab_bottom_padding = 2131165611;
			
			// aapt resource value: 0x7f0501ac
			public const int m3_extended_fab_end_padding = 2131165612;
			
			// aapt resource value: 0x7f0501ad
			public const int m3_extended_fab_icon_padding = 2131165613;
			
			// aapt resource value: 0x7f0501ae
			public const int m3_extended_fab_min_height = 2131165614;
			
			// aapt resource value: 0x7f0501af
			public const int m3_extended_fab_start_padding = 2131165615;
			
			// aapt resource value: 0x7f0501b0
			public const int m3_extended_fab_top_padding = 2131165616;
			
			// aapt resource value: 0x7f0501b1
			public const int m3_fab_border_width = 2131165617;
			
			// aapt resource value: 0x7f0501b2
			public const int m3_fab_corner_size = 2131165618;
			
			// aapt resource value: 0x7f0501b3
			public const int m3_fab_translation_z_hovered_focused = 2131165619;
			
			// aapt resource value: 0x7f0501b4
			public const int m3_fab_translation_z_pressed = 2131165620;
			
			// aapt resource value: 0x7f0501b5
			public const int m3_large_fab_max_image_size = 2131165621;
			
			// aapt resource value: 0x7f0501b6
			public const int m3_large_fab_size = 2131165622;
			
			// aapt resource value: 0x7f0501b7
			public const int m3_menu_elevation = 2131165623;
			
			// aapt resource value: 0x7f0501b8
			public const int m3_navigation_drawer_layout_corner_size = 2131165624;
			
			// aapt resource value: 0x7f0501b9
			public const int m3_navigation_item_horizontal_padding = 2131165625;
			
			// aapt resource value: 0x7f0501ba
			public const int m3_navigation_item_icon_padding = 2131165626;
			
			// aapt resource value: 0x7f0501bb
			public const int m3_navigation_item_shape_inset_bottom = 2131165627;
			
			// aapt resource value: 0x7f0501bc
			public const int m3_navigation_item_shape_inset_end = 2131165628;
			
			// aapt resource value: 0x7f0501bd
			public const int m3_navigation_item_shape_inset_start = 2131165629;
			
			// aapt resource value: 0x7f0501be
			public const int m3_navigation_item_shape_inset_top = 2131165630;
			
			// aapt resource value: 0x7f0501bf
			public const int m3_navigation_item_vertical_padding = 2131165631;
			
			// aapt resource value: 0x7f0501c0
			public const int m3_navigation_menu_divider_horizontal_padding = 2131165632;
			
			// aapt resource value: 0x7f0501c1
			public const int m3_navigation_menu_headline_horizontal_padding = 2131165633;
			
			// aapt resource value: 0x7f0501c2
			public const int m3_navigation_rail_default_width = 2131165634;
			
			// aapt resource value: 0x7f0501c3
			public const int m3_navigation_rail_elevation = 2131165635;
			
			// aapt resource value: 0x7f0501c4
			public const int m3_navigation_rail_icon_size = 2131165636;
			
			// aapt resource value: 0x7f0501c5
			public const int m3_navigation_rail_item_active_indicator_height = 2131165637;
			
			// aapt resource value: 0x7f0501c6
			public const int m3_navigation_rail_item_active_indicator_margin_horizontal = 2131165638;
			
			// aapt resource value: 0x7f0501c7
			public const int m3_navigation_rail_item_active_indicator_width = 2131165639;
			
			// aapt resource value: 0x7f0501c8
			public const int m3_navigation_rail_item_min_height = 2131165640;
			
			// aapt resource value: 0x7f0501c9
			public const int m3_navigation_rail_item_padding_bottom = 2131165641;
			
			// aapt resource value: 0x7f0501ca
			public const int m3_navigation_rail_item_padding_top = 2131165642;
			
			// aapt resource value: 0x7f0501cb
			public const int m3_ripple_default_alpha = 2131165643;
			
			// aapt resource value: 0x7f0501cc
			public const int m3_ripple_focused_alpha = 2131165644;
			
			// aapt resource value: 0x7f0501cd
			public const int m3_ripple_hovered_alpha = 2131165645;
			
			// aapt resource value: 0x7f0501ce
			public const int m3_ripple_pressed_alpha = 2131165646;
			
			// aapt resource value: 0x7f0501cf
			public const int m3_ripple_selectable_pressed_alpha = 2131165647;
			
			// aapt resource value: 0x7f0501d0
			public const int m3_searchbar_elevation = 2131165648;
			
			// aapt resource value: 0x7f0501d1
			public const int m3_searchbar_height = 2131165649;
			
			// aapt resource value: 0x7f0501d2
			public const int m3_searchbar_margin_horizontal = 2131165650;
			
			// aapt resource value: 0x7f0501d3
			public const int m3_searchbar_margin_vertical = 2131165651;
			
			// aapt resource value: 0x7f0501d4
			public const int m3_searchbar_outlined_stroke_width = 2131165652;
			
			// aapt resource value: 0x7f0501d5
			public const int m3_searchbar_padding_start = 2131165653;
			
			// aapt resource value: 0x7f0501d6
			public const int m3_searchbar_text_margin_start_no_navigation_icon = 2131165654;
			
			// aapt resource value: 0x7f0501d7
			public const int m3_searchbar_text_size = 2131165655;
			
			// aapt resource value: 0x7f0501d8
			public const int m3_searchview_divider_size = 2131165656;
			
			// aapt resource value: 0x7f0501d9
			public const int m3_searchview_elevation = 2131165657;
			
			// aapt resource value: 0x7f0501da
			public const int m3_searchview_height = 2131165658;
			
			// aapt resource value: 0x7f0501db
			public const int m3_side_sheet_margin_detached = 2131165659;
			
			// aapt resource value: 0x7f0501dc
			public const int m3_side_sheet_modal_elevation = 2131165660;
			
			// aapt resource value: 0x7f0501dd
			public const int m3_side_sheet_standard_elevation = 2131165661;
			
			// aapt resource value: 0x7f0501de
			public const int m3_side_sheet_width = 2131165662;
			
			// aapt resource value: 0x7f0501df
			public const int m3_simple_item_color_hovered_alpha = 2131165663;
			
			// aapt resource value: 0x7f0501e0
			public const int m3_simple_item_color_selected_alpha = 2131165664;
			
			// aapt resource value: 0x7f0501e1
			public const int m3_slider_inactive_track_height = 2131165665;
			
			// aapt resource value: 0x7f0501e2
			public const int m3_slider_thumb_elevation = 2131165666;
			
			// aapt resource value: 0x7f0501e3
			public const int m3_small_fab_max_image_size = 2131165667;
			
			// aapt resource value: 0x7f0501e4
			public const int m3_small_fab_size = 2131165668;
			
			// aapt resource value: 0x7f0501e5
			public const int m3_snackbar_action_text_color_alpha = 2131165669;
			
			// aapt resource value: 0x7f0501e6
			public const int m3_snackbar_margin = 2131165670;
			
			// aapt resource value: 0x7f0501e7
			public const int m3_sys_elevation_level0 = 2131165671;
			
			// aapt resource value: 0x7f0501e8
			public const int m3_sys_elevation_level1 = 2131165672;
			
			// aapt resource value: 0x7f0501e9
			public const int m3_sys_elevation_level2 = 2131165673;
			
			// aapt resource value: 0x7f0501ea
			public const int m3_sys_elevation_level3 = 2131165674;
			
			// aapt resource value: 0x7f0501eb
			public const int m3_sys_elevation_level4 = 2131165675;
			
			// aapt resource value: 0x7f0501ec
			public const int m3_sys_elevation_level5 = 2131165676;
			
			// aapt resource value: 0x7f0501ed
			public const int m3_sys_motion_easing_emphasized_accelerate_control_x1 = 2131165677;
			
			// aapt resource value: 0x7f0501ee
			public const int m3_sys_motion_easing_emphasized_accelerate_control_x2 = 2131165678;
			
			// aapt resource value: 0x7f0501ef
			public const int m3_sys_motion_easing_emphasized_accelerate_control_y1 = 2131165679;
			
			// aapt resource value: 0x7f0501f0
			public const int m3_sys_motion_easing_emphasized_accelerate_control_y2 = 2131165680;
			
			// aapt resource value: 0x7f0501f1
			public const int m3_sys_motion_easing_emphasized_decelerate_control_x1 = 2131165681;
			
			// aapt resource value: 0x7f0501f2
			public const int m3_sys_motion_easing_emphasized_decelerate_control_x2 = 2131165682;
			
			// aapt resource value: 0x7f0501f3
			public const int m3_sys_motion_easing_emphasized_decelerate_control_y1 = 2131165683;
			
			// aapt resource value: 0x7f0501f4
			public const int m3_sys_motion_easing_emphasized_decelerate_control_y2 = 2131165684;
			
			// aapt resource value: 0x7f0501f5
			public const int m3_sys_motion_easing_legacy_accelerate_control_x1 = 2131165685;
			
			// aapt resource value: 0x7f0501f6
			public const int m3_sys_motion_easing_legacy_accelerate_control_x2 = 2131165686;
			
			// aapt resource value: 0x7f0501f7
			public const int m3_sys_motion_easing_legacy_accelerate_control_y1 = 2131165687;
			
			// aapt resource value: 0x7f0501f8
			public const int m3_sys_motion_easing_legacy_accelerate_control_y2 = 2131165688;
			
			// aapt resource value: 0x7f0501f9
			public const int m3_sys_motion_easing_legacy_control_x1 = 2131165689;
			
			// aapt resource value: 0x7f0501fa
			public const int m3_sys_motion_easing_legacy_control_x2 = 2131165690;
			
			// aapt resource value: 0x7f0501fb
			public const int m3_sys_motion_easing_legacy_control_y1 = 2131165691;
			
			// aapt resource value: 0x7f0501fc
			public const int m3_sys_motion_easing_legacy_control_y2 = 2131165692;
			
			// aapt resource value: 0x7f0501fd
			public const int m3_sys_motion_easing_legacy_decelerate_control_x1 = 2131165693;
			
			// aapt resource value: 0x7f0501fe
			public const int m3_sys_motion_easing_legacy_decelerate_control_x2 = 2131165694;
			
			// aapt resource value: 0x7f0501ff
			public const int m3_sys_motion_easing_legacy_decelerate_control_y1 = 2131165695;
			
			// aapt resource value: 0x7f050200
			public const int m3_sys_motion_easing_legacy_decelerate_control_y2 = 2131165696;
			
			// aapt resource value: 0x7f050201
			public const int m3_sys_motion_easing_linear_control_x1 = 2131165697;
			
			// aapt resource value: 0x7f050202
			public const int m3_sys_motion_easing_linear_control_x2 = 2131165698;
			
			// aapt resource value: 0x7f050203
			public const int m3_sys_motion_easing_linear_control_y1 = 2131165699;
			
			// aapt resource value: 0x7f050204
			public const int m3_sys_motion_easing_linear_control_y2 = 2131165700;
			
			// aapt resource value: 0x7f050205
			public const int m3_sys_motion_easing_standard_accelerate_control_x1 = 2131165701;
			
			// aapt resource value: 0x7f050206
			public const int m3_sys_motion_easing_standard_accelerate_control_x2 = 2131165702;
			
			// aapt resource value: 0x7f050207
			public const int m3_sys_motion_easing_standard_accelerate_control_y1 = 2131165703;
			
			// aapt resource value: 0x7f050208
			public const int m3_sys_motion_easing_standard_accelerate_control_y2 = 2131165704;
			
			// aapt resource value: 0x7f050209
			public const int m3_sys_motion_easing_standard_control_x1 = 2131165705;
			
			// aapt resource value: 0x7f05020a
			public const int m3_sys_motion_easing_standard_control_x2 = 2131165706;
			
			// aapt resource value: 0x7f05020b
			public const int m3_sys_motion_easing_standard_control_y1 = 2131165707;
			
			// aapt resource value: 0x7f05020c
			public const int m3_sys_motion_easing_standard_control_y2 = 2131165708;
			
			// aapt resource value: 0x7f05020d
			public const int m3_sys_motion_easing_standard_decelerate_control_x1 = 2131165709;
			
			// aapt resource value: 0x7f05020e
			public const int m3_sys_motion_easing_standard_decelerate_control_x2 = 2131165710;
			
			// aapt resource value: 0x7f05020f
			public const int m3_sys_motion_easing_standard_decelerate_control_y1 = 2131165711;
			
			// aapt resource value: 0x7f050210
			public const int m3_sys_motion_easing_standard_decelerate_control_y2 = 2131165712;
			
			// aapt resource value: 0x7f050211
			public const int m3_sys_state_dragged_state_layer_opacity = 2131165713;
			
			// aapt resource value: 0x7f050212
			public const int m3_sys_state_focus_state_layer_opacity = 2131165714;
			
			// aapt resource value: 0x7f050213
			public const int m3_sys_state_hover_state_layer_opacity = 2131165715;
			
			// aapt resource value: 0x7f050214
			public const int m3_sys_state_pressed_state_layer_opacity = 2131165716;
			
			// aapt resource value: 0x7f050215
			public const int m3_timepicker_display_stroke_width = 2131165717;
			
			// aapt resource value: 0x7f050216
			public const int m3_timepicker_window_elevation = 2131165718;
			
			// aapt resource value: 0x7f050217
			public const int m3_toolbar_text_size_title = 2131165719;
			
			// aapt resource value: 0x7f050218
			public const int material_bottom_sheet_max_width = 2131165720;
			
			// aapt resource value: 0x7f050219
			public const int material_clock_display_height = 2131165721;
			
			// aapt resource value: 0x7f05021a
			public const int material_clock_display_padding = 2131165722;
			
			// aapt resource value: 0x7f05021b
			public const int material_clock_display_width = 2131165723;
			
			// aapt resource value: 0x7f05021c
			public const int material_clock_face_margin_top = 2131165724;
			
			// aapt resource value: 0x7f05021d
			public const int material_clock_hand_center_dot_radius = 2131165725;
			
			// aapt resource value: 0x7f05021e
			public const int material_clock_hand_padding = 2131165726;
			
			// aapt resource value: 0x7f05021f
			public const int material_clock_hand_stroke_width = 2131165727;
			
			// aapt resource value: 0x7f050220
			public const int material_clock_number_text_size = 2131165728;
			
			// aapt resource value: 0x7f050221
			public const int material_clock_period_toggle_height = 2131165729;
			
			// aapt resource value: 0x7f050222
			public const int material_clock_period_toggle_horizontal_gap = 2131165730;
			
			// aapt resource value: 0x7f050223
			public const int material_clock_period_toggle_vertical_gap = 2131165731;
			
			// aapt resource value: 0x7f050224
			public const int material_clock_period_toggle_width = 2131165732;
			
			// aapt resource value: 0x7f050225
			public const int material_clock_size = 2131165733;
			
			// aapt resource value: 0x7f050226
			public const int material_cursor_inset = 2131165734;
			
			// aapt resource value: 0x7f050227
			public const int material_cursor_width = 2131165735;
			
			// aapt resource value: 0x7f050228
			public const int material_divider_thickness = 2131165736;
			
			// aapt resource value: 0x7f050229
			public const int material_emphasis_disabled = 2131165737;
			
			// aapt resource value: 0x7f05022a
			public const int material_emphasis_disabled_background = 2131165738;
			
			// aapt resource value: 0x7f05022b
			public const int material_emphasis_high_type = 2131165739;
			
			// aapt resource value: 0x7f05022c
			public const int material_emphasis_medium = 2131165740;
			
			// aapt resource value: 0x7f05022d
			public const int material_filled_edittext_font_1_3_padding_bottom = 2131165741;
			
			// aapt resource value: 0x7f05022e
			public const int material_filled_edittext_font_1_3_padding_top = 2131165742;
			
			// aapt resource value: 0x7f05022f
			public const int material_filled_edittext_font_2_0_padding_bottom = 2131165743;
			
			// aapt resource value: 0x7f050230
			public const int material_filled_edittext_font_2_0_padding_top = 2131165744;
			
			// aapt resource value: 0x7f050231
			public const int material_font_1_3_box_collapsed_padding_top = 2131165745;
			
			// aapt resource value: 0x7f050232
			public const int material_font_2_0_box_collapsed_padding_top = 2131165746;
			
			// aapt resource value: 0x7f050233
			public const int material_helper_text_default_padding_top = 2131165747;
			
			// aapt resource value: 0x7f050234
			public const int material_helper_text_font_1_3_padding_horizontal = 2131165748;
			
			// aapt resource value: 0x7f050235
			public const int material_helper_text_font_1_3_padding_top = 2131165749;
			
			// aapt resource value: 0x7f050236
			public const int material_input_text_to_prefix_suffix_padding = 2131165750;
			
			// aapt resource value: 0x7f050237
			public const int material_textinput_default_width = 2131165751;
			
			// aapt resource value: 0x7f050238
			public const int material_textinput_max_width = 2131165752;
			
			// aapt resource value: 0x7f050239
			public const int material_textinput_min_width = 2131165753;
			
			// aapt resource value: 0x7f05023a
			public const int material_time_picker_minimum_screen_height = 2131165754;
			
			// aapt resource value: 0x7f05023b
			public const int material_time_picker_minimum_screen_width = 2131165755;
			
			// aapt resource value: 0x7f05023c
			public const int material_timepicker_dialog_buttons_margin_top = 2131165756;
			
			// aapt resource value: 0x7f05023d
			public const int message_minHeight = 2131165757;
			
			// aapt resource value: 0x7f05023e
			public const int mtrl_alert_dialog_background_inset_bottom = 2131165758;
			
			// aapt resource value: 0x7f05023f
			public const int mtrl_alert_dialog_background_inset_end = 2131165759;
			
			// aapt resource value: 0x7f050240
			public const int mtrl_alert_dialog_background_inset_start = 2131165760;
			
			// aapt resource value: 0x7f050241
			public const int mtrl_alert_dialog_background_inset_top = 2131165761;
			
			// aapt resource value: 0x7f050242
			public const int mtrl_alert_dialog_picker_background_inset = 2131165762;
			
			// aapt resource value: 0x7f050243
			public const int mtrl_badge_horizontal_edge_offset = 2131165763;
			
			// aapt resource value: 0x7f050244
			public const int mtrl_badge_long_text_horizontal_padding = 2131165764;
			
			// aapt resource value: 0x7f050245
			public const int mtrl_badge_size = 2131165765;
			
			// aapt resource value: 0x7f050246
			public const int mtrl_badge_text_horizontal_edge_offset = 2131165766;
			
			// aapt resource value: 0x7f050247
			public const int mtrl_badge_text_size = 2131165767;
			
			// aapt resource value: 0x7f050248
			public const int mtrl_badge_toolbar_action_menu_item_horizontal_offset = 2131165768;
			
			// aapt resource value: 0x7f050249
			public const int mtrl_badge_toolbar_action_menu_item_vertical_offset = 2131165769;
			
			// aapt resource value: 0x7f05024a
			public const int mtrl_badge_with_text_size = 2131165770;
			
			// aapt resource value: 0x7f05024b
			public const int mtrl_bottomappbar_fabOffsetEndMode = 2131165771;
			
			// aapt resource value: 0x7f05024c
			public const int mtrl_bottomappbar_fab_bottom_margin = 2131165772;
			
			// aapt resource value: 0x7f05024d
			public const int mtrl_bottomappbar_fab_cradle_margin = 2131165773;
			
			// aapt resource value: 0x7f05024e
			public const int mtrl_bottomappbar_fab_cradle_rounded_corner_radius = 2131165774;
			
			// aapt resource value: 0x7f05024f
			public const int mtrl_bottomappbar_fab_cradle_vertical_offset = 2131165775;
			
			// aapt resource value: 0x7f050250
			public const int mtrl_bottomappbar_height = 2131165776;
			
			// aapt resource value: 0x7f050251
			public const int mtrl_btn_corner_radius = 2131165777;
			
			// aapt resource value: 0x7f050252
			public const int mtrl_btn_dialog_btn_min_width = 2131165778;
			
			// aapt resource value: 0x7f050253
			public const int mtrl_btn_disabled_elevation = 2131165779;
			
			// aapt resource value: 0x7f050254
			public const int mtrl_btn_disabled_z = 2131165780;
			
			// aapt resource value: 0x7f050255
			public const int mtrl_btn_elevation = 2131165781;
			
			// aapt resource value: 0x7f050256
			public const int mtrl_btn_focused_z = 2131165782;
			
			// aapt resource value: 0x7f050257
			public const int mtrl_btn_hovered_z = 2131165783;
			
			// aapt resource value: 0x7f050258
			public const int mtrl_btn_icon_btn_padding_left = 2131165784;
			
			// aapt resource value: 0x7f050259
			public const int mtrl_btn_icon_padding = 2131165785;
			
			// aapt resource value: 0x7f05025a
			public const int mtrl_btn_inset = 2131165786;
			
			// aapt resource value: 0x7f05025b
			public const int mtrl_btn_letter_spacing = 2131165787;
			
			// aapt resource value: 0x7f05025c
			public const int mtrl_btn_max_width = 2131165788;
			
			// aapt resource value: 0x7f05025d
			public const int mtrl_btn_padding_bottom = 2131165789;
			
			// aapt resource value: 0x7f05025e
			public const int mtrl_btn_padding_left = 2131165790;
			
			// aapt resource value: 0x7f05025f
			public const int mtrl_btn_padding_right = 2131165791;
			
			// aapt resource value: 0x7f050260
			public const int mtrl_btn_padding_top = 2131165792;
			
			// aapt resource value: 0x7f050261
			public const int mtrl_btn_pressed_z = 2131165793;
			
			// aapt resource value: 0x7f050262
			public const int mtrl_btn_snackbar_margin_horizontal = 2131165794;
			
			// aapt resource value: 0x7f050263
			public const int mtrl_btn_stroke_size = 2131165795;
			
			// aapt resource value: 0x7f050264
			public const int mtrl_btn_text_btn_icon_padding = 2131165796;
			
			// aapt resource value: 0x7f050265
			public const int mtrl_btn_text_btn_padding_left = 2131165797;
			
			// aapt resource value: 0x7f050266
			public const int mtrl_btn_text_btn_padding_right = 2131165798;
			
			// aapt resource value: 0x7f050267
			public const int mtrl_btn_text_size = 2131165799;
			
			// aapt resource value: 0x7f050268
			public const int mtrl_btn_z = 2131165800;
			
			// aapt resource value: 0x7f050269
			public const int mtrl_calendar_action_confirm_button_min_width = 2131165801;
			
			// aapt resource value: 0x7f05026a
			public const int mtrl_calendar_action_height = 2131165802;
			
			// aapt resource value: 0x7f05026b
			public const int mtrl_calendar_action_padding = 2131165803;
			
			// aapt resource value: 0x7f05026c
			public const int mtrl_calendar_bottom_padding = 2131165804;
			
			// aapt resource value: 0x7f05026d
			public const int mtrl_calendar_content_padding = 2131165805;
			
			// aapt resource value: 0x7f050274
			public const int mtrl_calendar_days_of_week_height = 2131165812;
			
			// aapt resource value: 0x7f05026e
			public const int mtrl_calendar_day_corner = 2131165806;
			
			// aapt resource value: 0x7f05026f
			public const int mtrl_calendar_day_height = 2131165807;
			
			// aapt resource value: 0x7f050270
			public const int mtrl_calendar_day_horizontal_padding = 2131165808;
			
			// aapt resource value: 0x7f050271
			public const int mtrl_calendar_day_today_stroke = 2131165809;
			
			// aapt resource value: 0x7f050272
			public const int mtrl_calendar_day_vertical_padding = 2131165810;
			
			// aapt resource value: 0x7f050273
			public const int mtrl_calendar_day_width = 2131165811;
			
			// aapt resource value: 0x7f050275
			public const int mtrl_calendar_dialog_background_inset = 2131165813;
			
			// aapt resource value: 0x7f050276
			public const int mtrl_calendar_header_content_padding = 2131165814;
			
			// aapt resource value: 0x7f050277
			public const int mtrl_calendar_header_content_padding_fullscreen = 2131165815;
			
			// aapt resource value: 0x7f050278
			public const int mtrl_calendar_header_divider_thickness = 2131165816;
			
			// aapt resource value: 0x7f050279
			public const int mtrl_calendar_header_height = 2131165817;
			
			// aapt resource value: 0x7f05027a
			public const int mtrl_calendar_header_height_fullscreen = 2131165818;
			
			// aapt resource value: 0x7f05027b
			public const int mtrl_calendar_header_selection_line_height = 2131165819;
			
			// aapt resource value: 0x7f05027c
			public const int mtrl_calendar_header_text_padding = 2131165820;
			
			// aapt resource value: 0x7f05027d
			public const int mtrl_calendar_header_toggle_margin_bottom = 2131165821;
			
			// aapt resource value: 0x7f05027e
			public const int mtrl_calendar_header_toggle_margin_top = 2131165822;
			
			// aapt resource value: 0x7f05027f
			public const int mtrl_calendar_landscape_header_width = 2131165823;
			
			// aapt resource value: 0x7f050280
			public const int mtrl_calendar_maximum_default_fullscreen_minor_axis = 2131165824;
			
			// aapt resource value: 0x7f050281
			public const int mtrl_calendar_month_horizontal_padding = 2131165825;
			
			// aapt resource value: 0x7f050282
			public const int mtrl_calendar_month_vertical_padding = 2131165826;
			
			// aapt resource value: 0x7f050283
			public const int mtrl_calendar_navigation_bottom_padding = 2131165827;
			
			// aapt resource value: 0x7f050284
			public const int mtrl_calendar_navigation_height = 2131165828;
			
			// aapt resource value: 0x7f050285
			public const int mtrl_calendar_navigation_top_padding = 2131165829;
			
			// aapt resource value: 0x7f050286
			public const int mtrl_calendar_pre_l_text_clip_padding = 2131165830;
			
			// aapt resource value: 0x7f050287
			public const int mtrl_calendar_selection_baseline_to_top_fullscreen = 2131165831;
			
			// aapt resource value: 0x7f050288
			public const int mtrl_calendar_selection_text_baseline_to_bottom = 2131165832;
			
			// aapt resource value: 0x7f050289
			public const int mtrl_calendar_selection_text_baseline_to_bottom_fullscreen = 2131165833;
			
			// aapt resource value: 0x7f05028a
			public const int mtrl_calendar_selection_text_baseline_to_top = 2131165834;
			
			// aapt resource value: 0x7f05028b
			public const int mtrl_calendar_text_input_padding_top = 2131165835;
			
			// aapt resource value: 0x7f05028c
			public const int mtrl_calendar_title_baseline_to_top = 2131165836;
			
			// aapt resource value: 0x7f05028d
			public const int mtrl_calendar_title_baseline_to_top_fullscreen = 2131165837;
			
			// aapt resource value: 0x7f05028e
			public const int mtrl_calendar_year_corner = 2131165838;
			
			// aapt resource value: 0x7f05028f
			public const int mtrl_calendar_year_height = 2131165839;
			
			// aapt resource value: 0x7f050290
			public const int mtrl_calendar_year_horizontal_padding = 2131165840;
			
			// aapt resource value: 0x7f050291
			public const int mtrl_calendar_year_vertical_padding = 2131165841;
			
			// aapt resource value: 0x7f050292
			public const int mtrl_calendar_year_width = 2131165842;
			
			// aapt resource value: 0x7f050293
			public const int mtrl_card_checked_icon_margin = 2131165843;
			
			// aapt resource value: 0x7f050294
			public const int mtrl_card_checked_icon_size = 2131165844;
			
			// aapt resource value: 0x7f050295
			public const int mtrl_card_corner_radius = 2131165845;
			
			// aapt resource value: 0x7f050296
			public const int mtrl_card_dragged_z = 2131165846;
			
			// aapt resource value: 0x7f050297
			public const int mtrl_card_elevation = 2131165847;
			
			// aapt resource value: 0x7f050298
			public const int mtrl_card_spacing = 2131165848;
			
			// aapt resource value: 0x7f050299
			public const int mtrl_chip_pressed_translation_z = 2131165849;
			
			// aapt resource value: 0x7f05029a
			public const int mtrl_chip_text_size = 2131165850;
			
			// aapt resource value: 0x7f05029b
			public const int mtrl_exposed_dropdown_menu_popup_elevation = 2131165851;
			
			// aapt resource value: 0x7f05029c
			public const int mtrl_exposed_dropdown_menu_popup_vertical_offset = 2131165852;
			
			// aapt resource value: 0x7f05029d
			public const int mtrl_exposed_dropdown_menu_popup_vertical_padding = 2131165853;
			
			// aapt resource value: 0x7f05029e
			public const int mtrl_extended_fab_bottom_padding = 2131165854;
			
			// aapt resource value: 0x7f05029f
			public const int mtrl_extended_fab_disabled_elevation = 2131165855;
			
			// aapt resource value: 0x7f0502a0
			public const int mtrl_extended_fab_disabled_translation_z = 2131165856;
			
			// aapt resource value: 0x7f0502a1
			public const int mtrl_extended_fab_elevation = 2131165857;
			
			// aapt resource value: 0x7f0502a2
			public const int mtrl_extended_fab_end_padding = 2131165858;
			
			// aapt resource value: 0x7f0502a3
			public const int mtrl_extended_fab_end_padding_icon = 2131165859;
			
			// aapt resource value: 0x7f0502a4
			public const int mtrl_extended_fab_icon_size = 2131165860;
			
			// aapt resource value: 0x7f0502a5
			public const int mtrl_extended_fab_icon_text_spacing = 2131165861;
			
			// aapt resource value: 0x7f0502a6
			public const int mtrl_extended_fab_min_height = 2131165862;
			
			// aapt resource value: 0x7f0502a7
			public const int mtrl_extended_fab_min_width = 2131165863;
			
			// aapt resource value: 0x7f0502a8
			public const int mtrl_extended_fab_start_padding = 2131165864;
			
			// aapt resource value: 0x7f0502a9
			public const int mtrl_extended_fab_start_padding_icon = 2131165865;
			
			// aapt resource value: 0x7f0502aa
			public const int mtrl_extended_fab_top_padding = 2131165866;
			
			// aapt resource value: 0x7f0502ab
			public const int mtrl_extended_fab_translation_z_base = 2131165867;
			
			// aapt resource value: 0x7f0502ac
			public const int mtrl_extended_fab_translation_z_hovered_focused = 2131165868;
			
			// aapt resource value: 0x7f0502ad
			public const int mtrl_extended_fab_translation_z_pressed = 2131165869;
			
			// aapt resource value: 0x7f0502ae
			public const int mtrl_fab_elevation = 2131165870;
			
			// aapt resource value: 0x7f0502af
			public const int mtrl_fab_min_touch_target = 2131165871;
			
			// aapt resource value: 0x7f0502b0
			public const int mtrl_fab_translation_z_hovered_focused = 2131165872;
			
			// aapt resource value: 0x7f0502b1
			public const int mtrl_fab_translation_z_pressed = 2131165873;
			
			// aapt resource value: 0x7f0502b2
			public const int mtrl_high_ripple_default_alpha = 2131165874;
			
			// aapt resource value: 0x7f0502b3
			public const int mtrl_high_ripple_focused_alpha = 2131165875;
			
			// aapt resource value: 0x7f0502b4
			public const int mtrl_high_ripple_hovered_alpha = 2131165876;
			
			// aapt resource value: 0x7f0502b5
			public const int mtrl_high_ripple_pressed_alpha = 2131165877;
			
			// aapt resource value: 0x7f0502b6
			public const int mtrl_low_ripple_default_alpha = 2131165878;
			
			// aapt resource value: 0x7f0502b7
			public const int mtrl_low_ripple_focused_alpha = 2131165879;
			
			// aapt resource value: 0x7f0502b8
			public const int mtrl_low_ripple_hovered_alpha = 2131165880;
			
			// aapt resource value: 0x7f0502b9
			public const int mtrl_low_ripple_pressed_alpha = 2131165881;
			
			// aapt resource value: 0x7f0502ba
			public const int mtrl_min_touch_target_size = 2131165882;
			
			// aapt resource value: 0x7f0502bb
			public const int mtrl_navigation_bar_item_default_icon_size = 2131165883;
			
			// aapt resource value: 0x7f0502bc
			public const int mtrl_navigation_bar_item_default_margin = 2131165884;
			
			// aapt resource value: 0x7f0502bd
			public const int mtrl_navigation_elevation = 2131165885;
			
			// aapt resource value: 0x7f0502be
			public const int mtrl_navigation_item_horizontal_padding = 2131165886;
			
			// aapt resource value: 0x7f0502bf
			public const int mtrl_navigation_item_icon_padding = 2131165887;
			
			// aapt resource value: 0x7f0502c0
			public const int mtrl_navigation_item_icon_size = 2131165888;
			
			// aapt resource value: 0x7f0502c1
			public const int mtrl_navigation_item_shape_horizontal_margin = 2131165889;
			
			// aapt resource value: 0x7f0502c2
			public const int mtrl_navigation_item_shape_vertical_margin = 2131165890;
			
			// aapt resource value: 0x7f0502c3
			public const int mtrl_navigation_rail_active_text_size = 2131165891;
			
			// aapt resource value: 0x7f0502c4
			public const int mtrl_navigation_rail_compact_width = 2131165892;
			
			// aapt resource value: 0x7f0502c5
			public const int mtrl_navigation_rail_default_width = 2131165893;
			
			// aapt resource value: 0x7f0502c6
			public const int mtrl_navigation_rail_elevation = 2131165894;
			
			// aapt resource value: 0x7f0502c7
			public const int mtrl_navigation_rail_icon_margin = 2131165895;
			
			// aapt resource value: 0x7f0502c8
			public const int mtrl_navigation_rail_icon_size = 2131165896;
			
			// aapt resource value: 0x7f0502c9
			public const int mtrl_navigation_rail_margin = 2131165897;
			
			// aapt resource value: 0x7f0502ca
			public const int mtrl_navigation_rail_text_bottom_margin = 2131165898;
			
			// aapt resource value: 0x7f0502cb
			public const int mtrl_navigation_rail_text_size = 2131165899;
			
			// aapt resource value: 0x7f0502cc
			public const int mtrl_progress_circular_inset = 2131165900;
			
			// aapt resource value: 0x7f0502cd
			public const int mtrl_progress_circular_inset_extra_small = 2131165901;
			
			// aapt resource value: 0x7f0502ce
			public const int mtrl_progress_circular_inset_medium = 2131165902;
			
			// aapt resource value: 0x7f0502cf
			public const int mtrl_progress_circular_inset_small = 2131165903;
			
			// aapt resource value: 0x7f0502d0
			public const int mtrl_progress_circular_radius = 2131165904;
			
			// aapt resource value: 0x7f0502d1
			public const int mtrl_progress_circular_size = 2131165905;
			
			// aapt resource value: 0x7f0502d2
			public const int mtrl_progress_circular_size_extra_small = 2131165906;
			
			// aapt resource value: 0x7f0502d3
			public const int mtrl_progress_circular_size_medium = 2131165907;
			
			// aapt resource value: 0x7f0502d4
			public const int mtrl_progress_circular_size_small = 2131165908;
			
			// aapt resource value: 0x7f0502d5
			public const int mtrl_progress_circular_track_thickness_extra_small = 2131165909;
			
			// aapt resource value: 0x7f0502d6
			public const int mtrl_progress_circular_track_thickness_medium = 2131165910;
			
			// aapt resource value: 0x7f0502d7
			public const int mtrl_progress_circular_track_thickness_small = 2131165911;
			
			// aapt resource value: 0x7f0502d8
			public const int mtrl_progress_indicator_full_rounded_corner_radius = 2131165912;
			
			// aapt resource value: 0x7f0502d9
			public const int mtrl_progress_track_thickness = 2131165913;
			
			// aapt resource value: 0x7f0502da
			public const int mtrl_shape_corner_size_large_component = 2131165914;
			
			// aapt resource value: 0x7f0502db
			public const int mtrl_shape_corner_size_medium_component = 2131165915;
			
			// aapt resource value: 0x7f0502dc
			public const int mtrl_shape_corner_size_small_component = 2131165916;
			
			// aapt resource value: 0x7f0502dd
			public const int mtrl_slider_halo_radius = 2131165917;
			
			// aapt resource value: 0x7f0502de
			public const int mtrl_slider_label_padding = 2131165918;
			
			// aapt resource value: 0x7f0502df
			public const int mtrl_slider_label_radius = 2131165919;
			
			// aapt resource value: 0x7f0502e0
			public const int mtrl_slider_label_square_side = 2131165920;
			
			// aapt resource value: 0x7f0502e1
			public const int mtrl_slider_thumb_elevation = 2131165921;
			
			// aapt resource value: 0x7f0502e2
			public const int mtrl_slider_thumb_radius = 2131165922;
			
			// aapt resource value: 0x7f0502e3
			public const int mtrl_slider_tick_radius = 2131165923;
			
			// aapt resource value: 0x7f0502e4
			public const int mtrl_slider_track_height = 2131165924;
			
			// aapt resource value: 0x7f0502e5
			public const int mtrl_slider_track_side_padding = 2131165925;
			
			// aapt resource value: 0x7f0502e6
			public const int mtrl_slider_widget_height = 2131165926;
			
			// aapt resource value: 0x7f0502e7
			public const int mtrl_snackbar_action_text_color_alpha = 2131165927;
			
			// aapt resource value: 0x7f0502e8
			public const int mtrl_snackbar_background_corner_radius = 2131165928;
			
			// aapt resource value: 0x7f0502e9
			public const int mtrl_snackbar_background_overlay_color_alpha = 2131165929;
			
			// aapt resource value: 0x7f0502ea
			public const int mtrl_snackbar_margin = 2131165930;
			
			// aapt resource value: 0x7f0502eb
			public const int mtrl_snackbar_message_margin_horizontal = 2131165931;
			
			// aapt resource value: 0x7f0502ec
			public const int mtrl_snackbar_padding_horizontal = 2131165932;
			
			// aapt resource value: 0x7f0502ed
			public const int mtrl_switch_text_padding = 2131165933;
			
			// aapt resource value: 0x7f0502ee
			public const int mtrl_switch_thumb_elevation = 2131165934;
			
			// aapt resource value: 0x7f0502ef
			public const int mtrl_switch_thumb_size = 2131165935;
			
			// aapt resource value: 0x7f0502f0
			public const int mtrl_switch_track_height = 2131165936;
			
			// aapt resource value: 0x7f0502f1
			public const int mtrl_switch_track_width = 2131165937;
			
			// aapt resource value: 0x7f0502f2
			public const int mtrl_textinput_box_corner_radius_medium = 2131165938;
			
			// aapt resource value: 0x7f0502f3
			public const int mtrl_textinput_box_corner_radius_small = 2131165939;
			
			// aapt resource value: 0x7f0502f4
			public const int mtrl_textinput_box_label_cutout_padding = 2131165940;
			
			// aapt resource value: 0x7f0502f5
			public const int mtrl_textinput_box_stroke_width_default = 2131165941;
			
			// aapt resource value: 0x7f0502f6
			public const int mtrl_textinput_box_stroke_width_focused = 2131165942;
			
			// aapt resource value: 0x7f0502f7
			public const int mtrl_textinput_counter_margin_start = 2131165943;
			
			// aapt resource value: 0x7f0502f8
			public const int mtrl_textinput_end_icon_margin_start = 2131165944;
			
			// aapt resource value: 0x7f0502f9
			public const int mtrl_textinput_outline_box_expanded_padding = 2131165945;
			
			// aapt resource value: 0x7f0502fa
			public const int mtrl_textinput_start_icon_margin_end = 2131165946;
			
			// aapt resource value: 0x7f0502fb
			public const int mtrl_toolbar_default_height = 2131165947;
			
			// aapt resource value: 0x7f0502fc
			public const int mtrl_tooltip_arrowSize = 2131165948;
			
			// aapt resource value: 0x7f0502fd
			public const int mtrl_tooltip_cornerSize = 2131165949;
			
			// aapt resource value: 0x7f0502fe
			public const int mtrl_tooltip_minHeight = 2131165950;
			
			// aapt resource value: 0x7f0502ff
			public const int mtrl_tooltip_minWidth = 2131165951;
			
			// aapt resource value: 0x7f050300
			public const int mtrl_tooltip_padding = 2131165952;
			
			// aapt resource value: 0x7f050301
			public const int mtrl_transition_shared_axis_slide_distance = 2131165953;
			
			// aapt resource value: 0x7f050302
			public const int notification_action_icon_size = 2131165954;
			
			// aapt resource value: 0x7f050303
			public const int notification_action_text_size = 2131165955;
			
			// aapt resource value: 0x7f050304
			public const int notification_big_circle_margin = 2131165956;
			
			// aapt resource value: 0x7f050305
			public const int notification_content_margin_start = 2131165957;
			
			// aapt resource value: 0x7f050306
			public const int notification_large_icon_height = 2131165958;
			
			// aapt resource value: 0x7f050307
			public const int notification_large_icon_width = 2131165959;
			
			// aapt resource value: 0x7f050308
			public const int notification_main_column_padding_top = 2131165960;
			
			// aapt resource value: 0x7f050309
			public const int notification_media_narrow_margin = 2131165961;
			
			// aapt resource value: 0x7f05030a
			public const int notification_right_icon_size = 2131165962;
			
			// aapt resource value: 0x7f05030b
			public const int notification_right_side_padding_top = 2131165963;
			
			// aapt resource value: 0x7f05030c
			public const int notification_small_icon_background_padding = 2131165964;
			
			// aapt resource value: 0x7f05030d
			public const int notification_small_icon_size_as_large = 2131165965;
			
			// aapt resource value: 0x7f05030e
			public const int notification_subtext_size = 2131165966;
			
			// aapt resource value: 0x7f05030f
			public const int notification_top_pad = 2131165967;
			
			// aapt resource value: 0x7f050310
			public const int notification_top_pad_large_text = 2131165968;
			
			// aapt resource value: 0x7f050311
			public const int preference_dropdown_padding_start = 2131165969;
			
			// aapt resource value: 0x7f050312
			public const int preference_icon_minWidth = 2131165970;
			
			// aapt resource value: 0x7f050313
			public const int preference_seekbar_padding_horizontal = 2131165971;
			
			// aapt resource value: 0x7f050314
			public const int preference_seekbar_padding_vertical = 2131165972;
			
			// aapt resource value: 0x7f050315
			public const int preference_seekbar_value_minWidth = 2131165973;
			
			// aapt resource value: 0x7f050316
			public const int side_margin = 2131165974;
			
			// aapt resource value: 0x7f050317
			public const int side_margin_chat_end = 2131165975;
			
			// aapt resource value: 0x7f050318
			public const int side_margin_chat_start = 2131165976;
			
			// aapt resource value: 0x7f050319
			public const int text_large = 2131165977;
			
			// aapt resource value: 0x7f05031a
			public const int text_medium = 2131165978;
			
			// aapt resource value: 0x7f05031b
			public const int text_share = 2131165979;
			
			// aapt resource value: 0x7f05031c
			public const int text_small = 2131165980;
			
			// aapt resource value: 0x7f05031d
			public const int text_xlarge = 2131165981;
			
			// aapt resource value: 0x7f05031e
			public const int text_xsmall = 2131165982;
			
			// aapt resource value: 0x7f05031f
			public const int text_xxlarge = 2131165983;
			
			// aapt resource value: 0x7f050320
			public const int text_xxsmall = 2131165984;
			
			// aapt resource value: 0x7f050321
			public const int text_xxxlarge = 2131165985;
			
			// aapt resource value: 0x7f050322
			public const int text_xxxsmall = 2131165986;
			
			// aapt resource value: 0x7f050323
			public const int text_xxxxsmall = 2131165987;
			
			// aapt resource value: 0x7f050324
			public const int text_xxxxxsmall = 2131165988;
			
			// aapt resource value: 0x7f050325
			public const int tooltip_corner_radius = 2131165989;
			
			// aapt resource value: 0x7f050326
			public const int tooltip_horizontal_padding = 2131165990;
			
			// aapt resource value: 0x7f050327
			public const int tooltip_margin = 2131165991;
			
			// aapt resource value: 0x7f050328
			public const int tooltip_precise_anchor_extra_offset = 2131165992;
			
			// aapt resource value: 0x7f050329
			public const int tooltip_precise_anchor_threshold = 2131165993;
			
			// aapt resource value: 0x7f05032a
			public const int tooltip_vertical_padding = 2131165994;
			
			// aapt resource value: 0x7f05032b
			public const int tooltip_y_offset_non_touch = 2131165995;
			
			// aapt resource value: 0x7f05032c
			public const int tooltip_y_offset_touch = 2131165996;
		}
	}
}
#pragma warning restore 1591
