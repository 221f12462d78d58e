#pragma warning disable 1591

namespace Zenriria.Droid
{
	public partial class Resource
	{
		public partial class Attribute
		{
			// aapt resource value: 0x7f040000
			public const int buttonType = 2130968576;

			// aapt resource value: 0x7f040001
			public const int isRounded = 2130968577;
		}

		public partial class Drawable
		{
			// aapt resource value: 0x7f080000
			public const int accessory_check_mark = 2131230720;

			// aapt resource value: 0x7f080001
			public const int add = 2131230721;

			// aapt resource value: 0x7f080002
			public const int arrow_next = 2131230722;

			// aapt resource value: 0x7f080003
			public const int calendar_column_border = 2131230723;

			// aapt resource value: 0x7f080004
			public const int calendar_emptyview_border = 2131230724;

			// aapt resource value: 0x7f080005
			public const int calendar_header_border = 2131230725;

			// aapt resource value: 0x7f080006
			public const int close = 2131230726;

			// aapt resource value: 0x7f080007
			public const int done = 2131230727;

			// aapt resource value: 0x7f080008
			public const int dtp_forward_arrow_active = 2131230728;

			// aapt resource value: 0x7f080009
			public const int dtp_forward_arrow_inactive = 2131230729;

			// aapt resource value: 0x7f08000a
			public const int dtp_notification_icon = 2131230730;

			// aapt resource value: 0x7f08000b
			public const int finaldateset_multiple_background = 2131230731;

			// aapt resource value: 0x7f08000c
			public const int progressbar_eventdate = 2131230732;

			// aapt resource value: 0x7f08000d
			public const int progressbar_eventdate_picked = 2131230733;

			// aapt resource value: 0x7f08000e
			public const int ripple_dark = 2131230734;

			// aapt resource value: 0x7f08000f
			public const int rounded_left_gray_dark = 2131230735;

			// aapt resource value: 0x7f080010
			public const int rounded_left_green_dark = 2131230736;

			// aapt resource value: 0x7f080011
			public const int rounded_white = 2131230737;

			// aapt resource value: 0x7f080012
			public const int tab_addressbook = 2131230738;

			// aapt resource value: 0x7f080013
			public const int tab_eventlist = 2131230739;

			// aapt resource value: 0x7f080014
			public const int tab_settings = 2131230740;
		}

		public partial class Font
		{
			// aapt resource value: 0x7f090000
			public const int dtpcategories = 2131296256;

			// aapt resource value: 0x7f090001
			public const int dtpfont = 2131296257;

			// aapt resource value: 0x7f090002
			public const int dtpfontmedium = 2131296258;

			// aapt resource value: 0x7f090003
			public const int dtpimages = 2131296259;

			// aapt resource value: 0x7f090004
			public const int locationsearch = 2131296260;

			// aapt resource value: 0x7f090005
			public const int swagger = 2131296261;
		}

		public partial class Id
		{
			public const int OpenRegistrationCBContainer = 2131362678;
			public const int OpenRegistrationCB = 2131362679;
			public const int OpenRegistrationCBLabel = 2131362680;
		}

		public partial class Layout
		{
			public const int fragment_eventstep_general = 2131558600;
			public const int item_eventstep_category = 2131558601;
			public const int item_eventstep_where_suggestion = 2131558602;
			public const int item_eventstep_selected_location = 2131558603;
			public const int item_eventstep_selected_participant = 2131558604;

			// aapt resource value: 0x7f0d0000
			public const int activity_main = 2131558400;

			// aapt resource value: 0x7f0d0001
			public const int bottombar_container = 2131558401;

			// aapt resource value: 0x7f0d0002
			public const int bottombar_tab = 2131558402;

			// aapt resource value: 0x7f0d0003
			public const int container = 2131558403;

			// aapt resource value: 0x7f0d0004
			public const int container_mvxrecyclerview = 2131558404;

			// aapt resource value: 0x7f0d0005
			public const int container_mvxrecyclerview_bottombuttons = 2131558405;

			// aapt resource value: 0x7f0d0006
			public const int container_toolbar = 2131558406;

			// aapt resource value: 0x7f0d0007
			public const int definition_accountpicture = 2131558407;

			// aapt resource value: 0x7f0d0008
			public const int definition_accounttypedescription = 2131558408;

			// aapt resource value: 0x7f0d0009
			public const int definition_adeventlist = 2131558409;

			// aapt resource value: 0x7f0d000a
			public const int definition_advertisement = 2131558410;

			// aapt resource value: 0x7f0d000b
			public const int definition_availability_participant = 2131558411;

			// aapt resource value: 0x7f0d000c
			public const int definition_availability_participant_subscription = 2131558412;

			// aapt resource value: 0x7f0d000d
			public const int definition_bottomdialog_item = 2131558413;

			// aapt resource value: 0x7f0d000e
			public const int definition_button_centered_sidemargin = 2131558414;

			// aapt resource value: 0x7f0d000f
			public const int definition_button_sidemargin = 2131558415;

			// aapt resource value: 0x7f0d0010
			public const int definition_checkbox = 2131558416;

			// aapt resource value: 0x7f0d0011
			public const int definition_contact = 2131558417;

			// aapt resource value: 0x7f0d0012
			public const int definition_defaultrow = 2131558418;

			// aapt resource value: 0x7f0d0013
			public const int definition_dialog_button = 2131558419;

			// aapt resource value: 0x7f0d0014
			public const int definition_dialog_input = 2131558420;

			// aapt resource value: 0x7f0d0015
			public const int definition_dummyfocus = 2131558421;

			// aapt resource value: 0x7f0d0016
			public const int definition_event_header_options = 2131558422;

			// aapt resource value: 0x7f0d0017
			public const int definition_eventdetail_addmessage = 2131558423;

			// aapt resource value: 0x7f0d0018
			public const int definition_eventdetail_chat = 2131558424;

			// aapt resource value: 0x7f0d0019
			public const int definition_eventdetail_chat_their = 2131558425;

			// aapt resource value: 0x7f0d001a
			public const int definition_eventdetail_date = 2131558426;

			// aapt resource value: 0x7f0d001b
			public const int definition_eventdetail_emptysection = 2131558427;

			// aapt resource value: 0x7f0d001c
			public const int definition_eventdetail_finaldateset = 2131558428;

			// aapt resource value: 0x7f0d001d
			public const int definition_eventdetail_location = 2131558429;

			// aapt resource value: 0x7f0d001e
			public const int definition_eventdetail_message = 2131558430;

			// aapt resource value: 0x7f0d001f
			public const int definition_eventdetail_participants = 2131558431;

			// aapt resource value: 0x7f0d0020
			public const int definition_eventdetail_titlecover = 2131558432;

			// aapt resource value: 0x7f0d0021
			public const int definition_eventlistempty = 2131558433;

			// aapt resource value: 0x7f0d0022
			public const int definition_eventlistitem = 2131558434;

			// aapt resource value: 0x7f0d0023
			public const int definition_eventoccurrence = 2131558435;

			// aapt resource value: 0x7f0d0024
			public const int definition_finalize_roster_header = 2131558436;

			// aapt resource value: 0x7f0d0025
			public const int definition_footer = 2131558437;

			// aapt resource value: 0x7f0d0026
			public const int definition_group = 2131558438;

			// aapt resource value: 0x7f0d0027
			public const int definition_header = 2131558439;

			// aapt resource value: 0x7f0d0028
			public const int definition_horizontalborder = 2131558440;

			// aapt resource value: 0x7f0d0029
			public const int definition_horizontalborder_sidemargin = 2131558441;

			// aapt resource value: 0x7f0d002a
			public const int definition_linkrow = 2131558442;

			// aapt resource value: 0x7f0d002b
			public const int definition_loading = 2131558443;

			// aapt resource value: 0x7f0d002c
			public const int definition_noeventoccurrence = 2131558444;

			// aapt resource value: 0x7f0d002d
			public const int definition_permissionnotgranted = 2131558445;

			// aapt resource value: 0x7f0d002e
			public const int definition_plusoptionscheckbox = 2131558446;

			// aapt resource value: 0x7f0d002f
			public const int definition_space = 2131558447;

			// aapt resource value: 0x7f0d0030
			public const int definition_textarea_sidemargin = 2131558448;

			// aapt resource value: 0x7f0d0031
			public const int definition_textfieldrow = 2131558449;

			// aapt resource value: 0x7f0d0032
			public const int fragment_addfromaddressbook = 2131558450;

			// aapt resource value: 0x7f0d0033
			public const int fragment_addressbook = 2131558451;

			// aapt resource value: 0x7f0d0034
			public const int fragment_addtoagenda = 2131558452;

			// aapt resource value: 0x7f0d0035
			public const int fragment_cancel_event = 2131558453;

			// aapt resource value: 0x7f0d0036
			public const int fragment_date_availability = 2131558454;

			// aapt resource value: 0x7f0d0037
			public const int fragment_eventstep_category = 2131558455;

			// aapt resource value: 0x7f0d0038
			public const int fragment_eventstep_date = 2131558456;

			// aapt resource value: 0x7f0d0039
			public const int fragment_eventstep_location = 2131558457;

			// aapt resource value: 0x7f0d003a
			public const int fragment_eventstep_organizer = 2131558458;

			// aapt resource value: 0x7f0d003b
			public const int fragment_eventstep_participant = 2131558459;

			// aapt resource value: 0x7f0d003c
			public const int fragment_eventstep_preview = 2131558460;

			// aapt resource value: 0x7f0d003d
			public const int fragment_eventstep_time = 2131558461;

			// aapt resource value: 0x7f0d003e
			public const int fragment_finalize_event = 2131558462;

			// aapt resource value: 0x7f0d003f
			public const int fragment_finalize_roster = 2131558463;

			// aapt resource value: 0x7f0d0040
			public const int fragment_finalize_sendmessage = 2131558464;

			// aapt resource value: 0x7f0d0041
			public const int fragment_helpdesk = 2131558465;

			// aapt resource value: 0x7f0d0042
			public const int fragment_home = 2131558466;

			// aapt resource value: 0x7f0d0043
			public const int fragment_imagecropper = 2131558467;

			// aapt resource value: 0x7f0d0044
			public const int fragment_login = 2131558468;

			// aapt resource value: 0x7f0d0045
			public const int fragment_login_confirmation = 2131558469;

			// aapt resource value: 0x7f0d0046
			public const int fragment_public_availability_whoareyou = 2131558470;

			// aapt resource value: 0x7f0d0047
			public const int fragment_register = 2131558471;

			// aapt resource value: 0x7f0d0048
			public const int fragment_sendreminder = 2131558472;

			// aapt resource value: 0x7f0d0049
			public const int item_addtoagenda = 2131558473;

			// aapt resource value: 0x7f0d004a
			public const int item_eventstep_date_month = 2131558474;

			// aapt resource value: 0x7f0d004b
			public const int item_eventstep_preview_background = 2131558475;

			// aapt resource value: 0x7f0d004c
			public const int item_eventstep_preview_custom = 2131558476;

			// aapt resource value: 0x7f0d004d
			public const int item_eventstep_search_contact = 2131558477;

			// aapt resource value: 0x7f0d004e
			public const int item_eventstep_search_custom = 2131558478;

			// aapt resource value: 0x7f0d004f
			public const int item_eventstep_share = 2131558479;

			// aapt resource value: 0x7f0d0050
			public const int item_eventstep_where_search = 2131558480;

			// aapt resource value: 0x7f0d0051
			public const int item_home_wizard = 2131558481;

			// aapt resource value: 0x7f0d0052
			public const int item_sendreminder_spinner = 2131558482;

			// aapt resource value: 0x7f0d0053
			public const int item_venuesdetail_image = 2131558483;

			// aapt resource value: 0x7f0d0054
			public const int view_calendar = 2131558484;

			// aapt resource value: 0x7f0d0055
			public const int view_calendar_event = 2131558485;

			// aapt resource value: 0x7f0d0056
			public const int view_calendar_header_allday = 2131558486;

			// aapt resource value: 0x7f0d0057
			public const int view_calendar_header_day = 2131558487;

			// aapt resource value: 0x7f0d0058
			public const int view_calendar_header_event = 2131558488;

			// aapt resource value: 0x7f0d0059
			public const int view_calendar_time_event = 2131558489;

			// aapt resource value: 0x7f0d005a
			public const int view_calendar_timeview_popup = 2131558490;

			// aapt resource value: 0x7f0d005b
			public const int view_columnview = 2131558491;

			// aapt resource value: 0x7f0d005c
			public const int view_dialog = 2131558492;

			// aapt resource value: 0x7f0d005d
			public const int view_location_detail = 2131558493;

			// aapt resource value: 0x7f0d005e
			public const int view_toast = 2131558494;
		}

		public partial class String
		{
			// aapt resource value: 0x7f120000
			public const int __has_added_a_comment_on_the_event____ = 2131886080;

			// aapt resource value: 0x7f120001
			public const int __has_changed_a_comment_on_the_event____ = 2131886081;

			// aapt resource value: 0x7f120002
			public const int __has_changed_the_event____ = 2131886082;

			// aapt resource value: 0x7f120003
			public const int __has_changed_your_availability_for_the_event____ = 2131886083;

			// aapt resource value: 0x7f120004
			public const int __has_changed_your_schedule_for_the_event_____ = 2131886084;

			// aapt resource value: 0x7f120005
			public const int __has_invited_you_to_the_event____ = 2131886085;

			// aapt resource value: 0x7f120006
			public const int __has_responded_to_the_event____ = 2131886086;

			// aapt resource value: 0x7f120007
			public const int __has_scheduled_you_for_the_following_event_____ = 2131886087;

			// aapt resource value: 0x7f120008
			public const int __has_set_a_final_date_for_the_event____ = 2131886088;

			// aapt resource value: 0x7f120009
			public const int __has_unset_the_date_for_the_event____ = 2131886089;

			// aapt resource value: 0x7f12000a
			public const int everyone_has_responded_to_the_event___ = 2131886090;

			// aapt resource value: 0x7f12000b
			public const int the_event____has_been_cancelled = 2131886091;
		}

		public partial class Transition
		{
		}

		public partial class Styleable
		{
			public static int[] dtp_StyledButton = new int[] { 2130968576, 2130968577 };

			// aapt resource value: 0
			public const int dtp_StyledButton_buttonType = 0;

			// aapt resource value: 1
			public const int dtp_StyledButton_isRounded = 1;
		}
	}
}
#pragma warning restore 1591
