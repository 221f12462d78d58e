#pragma warning disable 1591

namespace Zenriria.Droid {
    
    
    public partial class Resource {
                
                public partial class Id {
            
            public const int accelerate = 2131362083;
            
            public const int accessibility_action_clickable_span = 2131362084;
            
            public const int accessibility_custom_action_0 = 2131362085;
            
            public const int accessibility_custom_action_1 = 2131362086;
            
            public const int accessibility_custom_action_10 = 2131362087;
            
            public const int accessibility_custom_action_11 = 2131362088;
            
            public const int accessibility_custom_action_12 = 2131362089;
            
            public const int accessibility_custom_action_13 = 2131362090;
            
            public const int accessibility_custom_action_14 = 2131362091;
            
            public const int accessibility_custom_action_15 = 2131362092;
            
            public const int accessibility_custom_action_16 = 2131362093;
            
            public const int accessibility_custom_action_17 = 2131362094;
            
            public const int accessibility_custom_action_18 = 2131362095;
            
            public const int accessibility_custom_action_19 = 2131362096;
            
            public const int accessibility_custom_action_2 = 2131362097;
            
            public const int accessibility_custom_action_20 = 2131362098;
            
            public const int accessibility_custom_action_21 = 2131362099;
            
            public const int accessibility_custom_action_22 = 2131362100;
            
            public const int accessibility_custom_action_23 = 2131362101;
            
            public const int accessibility_custom_action_24 = 2131362102;
            
            public const int accessibility_custom_action_25 = 2131362103;
            
            public const int accessibility_custom_action_26 = 2131362104;
            
            public const int accessibility_custom_action_27 = 2131362105;
            
            public const int accessibility_custom_action_28 = 2131362106;
            
            public const int accessibility_custom_action_29 = 2131362107;
            
            public const int accessibility_custom_action_3 = 2131362108;
            
            public const int accessibility_custom_action_30 = 2131362109;
            
            public const int accessibility_custom_action_31 = 2131362110;
            
            public const int accessibility_custom_action_4 = 2131362111;
            
            public const int accessibility_custom_action_5 = 2131362112;
            
            public const int accessibility_custom_action_6 = 2131362113;
            
            public const int accessibility_custom_action_7 = 2131362114;
            
            public const int accessibility_custom_action_8 = 2131362115;
            
            public const int accessibility_custom_action_9 = 2131362116;
            
            public const int AccessoryView = 2131361793;
            
            public const int Action = 2131361794;
            
            public const int action0 = 2131362117;
            
            public const int ActionButton = 2131361795;
            
            public const int actionDown = 2131362118;
            
            public const int actionDownUp = 2131362119;
            
            public const int actions = 2131362138;
            
            public const int actionUp = 2131362120;
            
            public const int action_bar = 2131362121;
            
            public const int action_bar_activity_content = 2131362122;
            
            public const int action_bar_container = 2131362123;
            
            public const int action_bar_root = 2131362124;
            
            public const int action_bar_spinner = 2131362125;
            
            public const int action_bar_subtitle = 2131362126;
            
            public const int action_bar_title = 2131362127;
            
            public const int action_container = 2131362128;
            
            public const int action_context_bar = 2131362129;
            
            public const int action_divider = 2131362130;
            
            public const int action_image = 2131362131;
            
            public const int action_menu_divider = 2131362132;
            
            public const int action_menu_presenter = 2131362133;
            
            public const int action_mode_bar = 2131362134;
            
            public const int action_mode_bar_stub = 2131362135;
            
            public const int action_mode_close_button = 2131362136;
            
            public const int action_text = 2131362137;
            
            public const int activity_chooser_view_content = 2131362139;
            
            public const int add = 2131362140;
            
            public const int AddButton = 2131361796;
            
            public const int AddCustomButton = 2131361797;
            
            public const int AddressBookButton = 2131361802;
            
            public const int AddressContainer = 2131361803;
            
            public const int AddressField = 2131361804;
            
            public const int AddressFieldContainer = 2131361805;
            
            public const int AddressLabel = 2131361806;
            
            public const int AddressTextField = 2131361807;
            
            public const int AddressTextView = 2131361808;
            
            public const int AddToAddressBookCB = 2131361798;
            
            public const int AddToAddressBookCBContainer = 2131361799;
            
            public const int AddToAddressBookCBLabel = 2131361800;
            
            public const int AddToCalendarButton = 2131361801;
            
            public const int adjacent = 2131362141;
            
            public const int adjust_height = 2131362142;
            
            public const int adjust_width = 2131362143;
            
            public const int AdresLabel = 2131361809;
            
            public const int alertTitle = 2131362144;
            
            public const int aligned = 2131362145;
            
            public const int all = 2131362146;
            
            public const int allStates = 2131362147;
            
            public const int ALT = 2131361792;
            
            public const int always = 2131362148;
            
            public const int alwaysAllow = 2131362149;
            
            public const int alwaysDisallow = 2131362150;
            
            public const int androidx_window_activity_scope = 2131362151;
            
            public const int animateToEnd = 2131362152;
            
            public const int animateToStart = 2131362153;
            
            public const int anticipate = 2131362155;
            
            public const int antiClockwise = 2131362154;
            
            public const int arc = 2131362156;
            
            public const int ArrowLeft = 2131361810;
            
            public const int ArrowRight = 2131361811;
            
            public const int asConfigured = 2131362157;
            
            public const int async = 2131362158;
            
            public const int auto = 2131362159;
            
            public const int autoComplete = 2131362160;
            
            public const int autoCompleteToEnd = 2131362161;
            
            public const int autoCompleteToStart = 2131362162;
            
            public const int Avatar = 2131361812;
            
            public const int AvatarView = 2131361813;
            
            public const int AverageRatingContainer = 2131361814;
            
            public const int Background = 2131361824;
            
            public const int barrier = 2131362163;
            
            public const int barrier10 = 2131362164;
            
            public const int barrier11 = 2131362165;
            
            public const int barrier2 = 2131362166;
            
            public const int barrier3 = 2131362167;
            
            public const int barrier4 = 2131362168;
            
            public const int barrier6 = 2131362169;
            
            public const int barrier7 = 2131362170;
            
            public const int barrier8 = 2131362171;
            
            public const int barrier9 = 2131362172;
            
            public const int baseline = 2131362173;
            
            public const int bb_bottom_bar_icon = 2131362174;
            
            public const int bb_bottom_bar_title = 2131362175;
            
            public const int beginning = 2131362177;
            
            public const int beginOnFirstDraw = 2131362176;
            
            public const int bestChoice = 2131362178;
            
            public const int blocking = 2131362179;
            
            public const int bottom = 2131362180;
            
            public const int bottomBar = 2131362181;
            
            public const int bottomBarItemContainer = 2131362182;
            
            public const int bottomBarOuterContainer = 2131362183;
            
            public const int BottomButtons = 2131361825;
            
            public const int bottomToTop = 2131362184;
            
            public const int BOTTOM_END = 2131361815;
            
            public const int bottom_sheet_shadow = 2131362185;
            
            public const int BOTTOM_START = 2131361816;
            
            public const int bounce = 2131362186;
            
            public const int bounceBoth = 2131362187;
            
            public const int bounceEnd = 2131362188;
            
            public const int bounceStart = 2131362189;
            
            public const int browser_actions_header_text = 2131362190;
            
            public const int browser_actions_menu_items = 2131362193;
            
            public const int browser_actions_menu_item_icon = 2131362191;
            
            public const int browser_actions_menu_item_text = 2131362192;
            
            public const int browser_actions_menu_view = 2131362194;
            
            public const int BSKActionButton = 2131361817;
            
            public const int BSKCloseButton = 2131361818;
            
            public const int BSKContainer = 2131361819;
            
            public const int BSKLogoContainer = 2131361820;
            
            public const int BSKPoweredBy = 2131361821;
            
            public const int BSKSponsorImage = 2131361822;
            
            public const int BSKTitle = 2131361823;
            
            public const int btn_add = 2131362195;
            
            public const int BusinessHoursLabel = 2131361826;
            
            public const int Button = 2131361827;
            
            public const int ButtonContainer = 2131361828;
            
            public const int buttonPanel = 2131362196;
            
            public const int ButtonsContainer = 2131361829;
            
            public const int cache_measures = 2131362197;
            
            public const int CalendarColor = 2131361831;
            
            public const int CalendarHeaderView = 2131361832;
            
            public const int CalendarView = 2131361833;
            
            public const int CTRL = 2131361830;
            
            public const int callMeasure = 2131362198;
            
            public const int CancelButton = 2131361834;
            
            public const int cancel_action = 2131362199;
            
            public const int cancel_button = 2131362200;
            
            public const int carryVelocity = 2131362201;
            
            public const int center = 2131362202;
            
            public const int centerCrop = 2131362203;
            
            public const int CenteredButton = 2131361835;
            
            public const int centerInside = 2131362204;
            
            public const int center_horizontal = 2131362205;
            
            public const int center_vertical = 2131362206;
            
            public const int chain = 2131362207;
            
            public const int chain2 = 2131362208;
            
            public const int chains = 2131362209;
            
            public const int ChangeEmailButton = 2131361836;
            
            public const int ChatBox = 2131361837;
            
            public const int CheckBox = 2131361838;
            
            public const int checkbox = 2131362210;
            
            public const int @checked = 2131362211;
            
            public const int chronometer = 2131362212;
            
            public const int circle_center = 2131362213;
            
            public const int clear_text = 2131362214;
            
            public const int clip_horizontal = 2131362215;
            
            public const int clip_vertical = 2131362216;
            
            public const int clockwise = 2131362217;
            
            public const int CloseButton = 2131361839;
            
            public const int closest = 2131362218;
            
            public const int collapseActionView = 2131362219;
            
            public const int column = 2131362220;
            
            public const int ColumnRecycler = 2131361840;
            
            public const int ColumnsScrollView = 2131361841;
            
            public const int column_reverse = 2131362221;
            
            public const int compress = 2131362222;
            
            public const int ConfirmButton = 2131361842;
            
            public const int confirm_button = 2131362223;
            
            public const int constraint = 2131362224;
            
            public const int constraintLayout = 2131362225;
            
            public const int container = 2131362226;
            
            public const int Container = 2131361843;
            
            public const int content = 2131362227;
            
            public const int contentPanel = 2131362228;
            
            public const int contiguous = 2131362229;
            
            public const int continuousVelocity = 2131362230;
            
            public const int coordinator = 2131362231;
            
            public const int CopyButton = 2131361844;
            
            public const int CopyContainer = 2131361845;
            
            public const int cos = 2131362232;
            
            public const int CountContainer = 2131361846;
            
            public const int counterclockwise = 2131362233;
            
            public const int CoverImageView = 2131361847;
            
            public const int cradle = 2131362234;
            
            public const int CreateEventButton = 2131361848;
            
            public const int ctv_label = 2131362235;
            
            public const int currentState = 2131362236;
            
            public const int custom = 2131362237;
            
            public const int customPanel = 2131362238;
            
            public const int cut = 2131362239;
            
            public const int dark = 2131362240;
            
            public const int DateContainer = 2131361849;
            
            public const int DateLabel = 2131361850;
            
            public const int DateSubTitleTextView = 2131361851;
            
            public const int DateTextContainer = 2131361852;
            
            public const int DateTextView = 2131361853;
            
            public const int DateTitleTextView = 2131361854;
            
            public const int date_picker_actions = 2131362241;
            
            public const int DayTextView = 2131361855;
            
            public const int decelerate = 2131362242;
            
            public const int decelerateAndComplete = 2131362243;
            
            public const int decor_content_parent = 2131362244;
            
            public const int Default = 2131361856;
            
            public const int DefaultView = 2131361857;
            
            public const int default_activity_button = 2131362245;
            
            public const int deltaRelative = 2131362246;
            
            public const int dependency_ordering = 2131362247;
            
            public const int DescriptionContainer = 2131361858;
            
            public const int DescriptionLabel = 2131361859;
            
            public const int DescriptionTextField = 2131361860;
            
            public const int DescriptionTextView = 2131361861;
            
            public const int design_bottom_sheet = 2131362248;
            
            public const int design_menu_item_action_area = 2131362249;
            
            public const int design_menu_item_action_area_stub = 2131362250;
            
            public const int design_menu_item_text = 2131362251;
            
            public const int design_navigation_view = 2131362252;
            
            public const int dialog_button = 2131362253;
            
            public const int dimensions = 2131362254;
            
            public const int direct = 2131362255;
            
            public const int disableHome = 2131362256;
            
            public const int disableIntraAutoTransition = 2131362257;
            
            public const int disablePostScroll = 2131362258;
            
            public const int disableScroll = 2131362259;
            
            public const int disjoint = 2131362260;
            
            public const int divider = 2131362261;
            
            public const int dragAnticlockwise = 2131362262;
            
            public const int dragClockwise = 2131362263;
            
            public const int dragDown = 2131362264;
            
            public const int dragEnd = 2131362265;
            
            public const int dragLeft = 2131362266;
            
            public const int dragRight = 2131362267;
            
            public const int dragStart = 2131362268;
            
            public const int dragUp = 2131362269;
            
            public const int dropdown_menu = 2131362270;
            
            public const int Dummy = 2131361862;
            
            public const int DummyFocus = 2131361863;
            
            public const int DummyFocusView = 2131361864;
            
            public const int easeIn = 2131362271;
            
            public const int easeInOut = 2131362272;
            
            public const int easeOut = 2131362273;
            
            public const int east = 2131362274;
            
            public const int edge = 2131362275;
            
            public const int edit_query = 2131362276;
            
            public const int elastic = 2131362277;
            
            public const int EmailContainer = 2131361865;
            
            public const int EmailField = 2131361866;
            
            public const int EmailFieldContainer = 2131361867;
            
            public const int EmailLabel = 2131361868;
            
            public const int EmailSendToTextView = 2131361869;
            
            public const int EmailTextField = 2131361870;
            
            public const int EmailTextFieldContainer = 2131361871;
            
            public const int EmailTextView = 2131361872;
            
            public const int embed = 2131362278;
            
            public const int EmptySectionTextView = 2131361873;
            
            public const int end = 2131362279;
            
            public const int endToStart = 2131362280;
            
            public const int end_padder = 2131362281;
            
            public const int enterAlways = 2131362282;
            
            public const int enterAlwaysCollapsed = 2131362283;
            
            public const int EventFooterContainer = 2131361874;
            
            public const int EventItemContainer = 2131361875;
            
            public const int eventList = 2131362284;
            
            public const int EventsRecycler = 2131361880;
            
            public const int EventTitleLabel = 2131361876;
            
            public const int EventTypeContainer = 2131361877;
            
            public const int EventTypeLabel = 2131361878;
            
            public const int EventTypesView = 2131361879;
            
            public const int exitUntilCollapsed = 2131362285;
            
            public const int expand_activities_button = 2131362286;
            
            public const int expanded_menu = 2131362287;
            
            public const int FAB = 2131361881;
            
            public const int fade = 2131362288;
            
            public const int FeedBackButton = 2131361883;
            
            public const int fill = 2131362289;
            
            public const int fill_horizontal = 2131362290;
            
            public const int fill_vertical = 2131362291;
            
            public const int @filled = 2131362292;
            
            public const int fitCenter = 2131362293;
            
            public const int fitEnd = 2131362294;
            
            public const int fitStart = 2131362295;
            
            public const int fitToContents = 2131362296;
            
            public const int fitXY = 2131362297;
            
            public const int @fixed = 2131362298;
            
            public const int flex_end = 2131362299;
            
            public const int flex_start = 2131362300;
            
            public const int flip = 2131362301;
            
            public const int floating = 2131362302;
            
            public const int forever = 2131362303;
            
            public const int FormalContainer = 2131361884;
            
            public const int FormalDescription = 2131361885;
            
            public const int FormalRadio = 2131361886;
            
            public const int FormalTitle = 2131361887;
            
            public const int fragment_container = 2131362304;
            
            public const int fragment_container_view_tag = 2131362305;
            
            public const int frameLayout = 2131362306;
            
            public const int frost = 2131362307;
            
            public const int fullscreen_header = 2131362308;
            
            public const int FUNCTION = 2131361882;
            
            public const int ghost_view = 2131362309;
            
            public const int ghost_view_holder = 2131362310;
            
            public const int gone = 2131362311;
            
            public const int GradientMaskView = 2131361888;
            
            public const int graph = 2131362312;
            
            public const int graph_wrap = 2131362313;
            
            public const int grouping = 2131362315;
            
            public const int group_divider = 2131362314;
            
            public const int groups = 2131362316;
            
            public const int header_title = 2131362317;
            
            public const int hideable = 2131362318;
            
            public const int HideParticipantsCB = 2131361889;
            
            public const int HideParticipantsCBContainer = 2131361890;
            
            public const int HideParticipantsCBLabel = 2131361891;
            
            public const int home = 2131362319;
            
            public const int homeAsUp = 2131362320;
            
            public const int honorRequest = 2131362321;
            
            public const int horizontal_only = 2131362322;
            
            public const int HoursContainer = 2131361893;
            
            public const int HourScrollView = 2131361892;
            
            public const int hybrid = 2131362323;
            
            public const int icon = 2131362324;
            
            public const int IconLabel = 2131361895;
            
            public const int IconTextView = 2131361896;
            
            public const int icon_frame = 2131362325;
            
            public const int icon_group = 2131362326;
            
            public const int icon_only = 2131362327;
            
            public const int ifRoom = 2131362328;
            
            public const int ignore = 2131362329;
            
            public const int ignoreRequest = 2131362330;
            
            public const int image = 2131362331;
            
            public const int ImageContainer = 2131361897;
            
            public const int ImageContainerView = 2131361898;
            
            public const int ImagesRecyclerView = 2131361900;
            
            public const int imageView = 2131362332;

            public const int IndicatorBar = 2131361901;
            
            public const int imageView2 = 2131362333;
            
            public const int immediateStop = 2131362334;
            
            public const int included = 2131362336;
            
            public const int include_buttons = 2131362335;
            
            public const int indeterminate = 2131362337;
            
            public const int ImageView = 2131361899;
            
            public const int InitialTextView = 2131361902;
            
            public const int InputsTitleLabel = 2131361903;
            
            public const int info = 2131362338;
            
            public const int invisible = 2131362339;
            
            public const int inward = 2131362340;
            
            public const int is_pooling_container_tag = 2131362341;
            
            public const int italic = 2131362342;
            
            public const int item_touch_helper_previous_elevation = 2131362343;
            
            public const int IVImage = 2131361894;
            
            public const int iv_arrowLeft = 2131362344;
            
            public const int iv_arrowRight = 2131362345;
            
            public const int iv_background = 2131362346;
            
            public const int iv_bigImage = 2131362347;
            
            public const int iv_image = 2131362348;
            
            public const int jumpToEnd = 2131362349;
            
            public const int jumpToStart = 2131362350;
            
            public const int Label = 2131361904;
            
            public const int LabelContainer = 2131361905;
            
            public const int labeled = 2131362351;
            
            public const int LabelTextView = 2131361906;
            
            public const int layout = 2131362352;
            
            public const int Left = 2131361907;
            
            public const int left = 2131362353;
            
            public const int LeftButton = 2131361908;
            
            public const int leftToRight = 2131362354;
            
            public const int legacy = 2131362355;
            
            public const int light = 2131362356;
            
            public const int line1 = 2131362357;
            
            public const int line3 = 2131362358;
            
            public const int linear = 2131362359;
            
            public const int linearLayout = 2131362360;
            
            public const int linearLayout1 = 2131362361;
            
            public const int linearLayout2 = 2131362362;
            
            public const int Link = 2131361909;
            
            public const int LinkTextView = 2131361910;
            
            public const int listMode = 2131362363;
            
            public const int list_item = 2131362364;
            
            public const int ll_address = 2131362365;
            
            public const int ll_container = 2131362366;
            
            public const int LoadingIndicator = 2131361911;
            
            public const int LoadingView = 2131361912;
            
            public const int locale = 2131362367;
            
            public const int LocationContainer = 2131361913;
            
            public const int LocationImage = 2131361914;
            
            public const int LocationImageView = 2131361915;
            
            public const int LocationSubTitleTextView = 2131361916;
            
            public const int LocationTitleTextView = 2131361917;
            
            public const int LoginButton = 2131361918;
            
            public const int LoginButtonContainer = 2131361919;
            
            public const int LoginContainer = 2131361920;
            
            public const int LoginEmailTextField = 2131361921;
            
            public const int LoginEmailTextFieldContainer = 2131361922;
            
            public const int LoginPasswordTextField = 2131361923;
            
            public const int LoginPasswordTextFieldContainer = 2131361924;
            
            public const int LoginTitleTextField = 2131361925;
            
            public const int LoginWithEmailButtonContainer = 2131361926;
            
            public const int LoginWithEmailButtonTextView = 2131361927;
            
            public const int LoginWithFacebookButtonContainer = 2131361928;
            
            public const int LoginWithFacebookButtonTextView = 2131361929;
            
            public const int LoginWithGoogleButtonContainer = 2131361930;
            
            public const int LoginWithGoogleButtonTextView = 2131361931;
            
            public const int Logo = 2131361932;
            
            public const int logocontainer = 2131362368;
            
            public const int LogoContainer = 2131361933;
            
            public const int LogoImage = 2131361934;
            
            public const int LogoImageView = 2131361935;
            
            public const int ltr = 2131362369;
            
            public const int m3_side_sheet = 2131362370;
            
            public const int META = 2131361936;
            
            public const int MainLabel = 2131361937;
            
            public const int mapView = 2131362371;
            
            public const int marquee = 2131362372;
            
            public const int masked = 2131362373;
            
            public const int MaskView = 2131361938;
            
            public const int match_constraint = 2131362374;
            
            public const int match_parent = 2131362375;
            
            public const int material_clock_display = 2131362376;
            
            public const int material_clock_display_and_toggle = 2131362377;
            
            public const int material_clock_face = 2131362378;
            
            public const int material_clock_hand = 2131362379;
            
            public const int material_clock_level = 2131362380;
            
            public const int material_clock_period_am_button = 2131362381;
            
            public const int material_clock_period_pm_button = 2131362382;
            
            public const int material_clock_period_toggle = 2131362383;
            
            public const int material_hour_text_input = 2131362384;
            
            public const int material_hour_tv = 2131362385;
            
            public const int material_label = 2131362386;
            
            public const int material_minute_text_input = 2131362387;
            
            public const int material_minute_tv = 2131362388;
            
            public const int material_textinput_timepicker = 2131362389;
            
            public const int material_timepicker_cancel_button = 2131362390;
            
            public const int material_timepicker_container = 2131362391;
            
            public const int material_timepicker_mode_button = 2131362392;
            
            public const int material_timepicker_ok_button = 2131362393;
            
            public const int material_timepicker_view = 2131362394;
            
            public const int material_value_index = 2131362395;
            
            public const int matrix = 2131362396;
            
            public const int MaybeButton = 2131361939;
            
            public const int MaybeCountImage = 2131361940;
            
            public const int MaybeCountTextView = 2131361941;
            
            public const int MaybeResponsesContainer = 2131361942;
            
            public const int MaybeResponsesTextView = 2131361943;
            
            public const int media_actions = 2131362397;
            
            public const int media_controller_compat_view_tag = 2131362398;
            
            public const int message = 2131362399;
            
            public const int MessageContainer = 2131361944;
            
            public const int MessageCountTextView = 2131361945;
            
            public const int MessageTextContainer = 2131361946;
            
            public const int MessageTextField = 2131361947;
            
            public const int MessageTextView = 2131361948;
            
            public const int middle = 2131362400;
            
            public const int mini = 2131362401;
            
            public const int MonthLabel = 2131361949;
            
            public const int MonthTextView = 2131361950;
            
            public const int month_grid = 2131362402;
            
            public const int month_navigation_bar = 2131362403;
            
            public const int month_navigation_fragment_toggle = 2131362404;
            
            public const int month_navigation_next = 2131362405;
            
            public const int month_navigation_previous = 2131362406;
            
            public const int month_title = 2131362407;
            
            public const int MoreInfoButton = 2131361951;
            
            public const int motion_base = 2131362408;
            
            public const int mtrl_anchor_parent = 2131362409;
            
            public const int mtrl_calendar_day_selector_frame = 2131362410;
            
            public const int mtrl_calendar_days_of_week = 2131362411;
            
            public const int mtrl_calendar_frame = 2131362412;
            
            public const int mtrl_calendar_main_pane = 2131362413;
            
            public const int mtrl_calendar_months = 2131362414;
            
            public const int mtrl_calendar_selection_frame = 2131362415;
            
            public const int mtrl_calendar_text_input_frame = 2131362416;
            
            public const int mtrl_calendar_year_selector_frame = 2131362417;
            
            public const int mtrl_card_checked_layer_id = 2131362418;
            
            public const int mtrl_child_content_container = 2131362419;
            
            public const int mtrl_internal_children_alpha_tag = 2131362420;
            
            public const int mtrl_motion_snapshot_view = 2131362421;
            
            public const int mtrl_picker_fullscreen = 2131362422;
            
            public const int mtrl_picker_header = 2131362423;
            
            public const int mtrl_picker_header_selection_text = 2131362424;
            
            public const int mtrl_picker_header_title_and_selection = 2131362425;
            
            public const int mtrl_picker_header_toggle = 2131362426;
            
            public const int mtrl_picker_text_input_date = 2131362427;
            
            public const int mtrl_picker_text_input_range_end = 2131362428;
            
            public const int mtrl_picker_text_input_range_start = 2131362429;
            
            public const int mtrl_picker_title_text = 2131362430;
            
            public const int mtrl_view_tag_bottom_padding = 2131362431;
            
            public const int mv_month = 2131362433;
            
            public const int multiply = 2131362432;
            
            public const int MultipleDateBackgroundImageView = 2131361952;
            
            public const int MultipleDayTextView = 2131361953;
            
            public const int MultipleLocationBackgroundImageView = 2131361954;
            
            public const int MultipleLocationTextView = 2131361955;
            
            public const int MvvmCrossTagId = 2131361956;
            
            public const int MvxBindingTagUnique = 2131361957;
            
            public const int MvxButtonOptionsRecycler = 2131361958;
            
            public const int MvxRecycler = 2131361959;
            
            public const int MvxRecyclerView = 2131361960;
            
            public const int mvx_recycler = 2131362434;
            
            public const int NameContainer = 2131361962;
            
            public const int NameLabel = 2131361963;
            
            public const int NameTextField = 2131361964;
            
            public const int NameTextFieldContainer = 2131361965;
            
            public const int NameTextView = 2131361966;
            
            public const int NO_DEBUG = 2131361961;
            
            public const int navigation_bar_item_active_indicator_view = 2131362435;
            
            public const int navigation_bar_item_icon_container = 2131362436;
            
            public const int navigation_bar_item_icon_view = 2131362437;
            
            public const int navigation_bar_item_labels_group = 2131362438;
            
            public const int navigation_bar_item_large_label_view = 2131362439;
            
            public const int navigation_bar_item_small_label_view = 2131362440;
            
            public const int navigation_header_container = 2131362441;
            
            public const int noScroll = 2131362445;
            
            public const int never = 2131362442;
            
            public const int neverCompleteToEnd = 2131362443;
            
            public const int neverCompleteToStart = 2131362444;
            
            public const int NextButton = 2131361967;
            
            public const int none = 2131362447;
            
            public const int noState = 2131362446;
            
            public const int normal = 2131362448;
            
            public const int north = 2131362449;
            
            public const int NoButton = 2131361968;
            
            public const int NoCountImage = 2131361969;
            
            public const int NoCountTextView = 2131361970;
            
            public const int NoResponsesContainer = 2131361971;
            
            public const int NoResponsesTextView = 2131361972;
            
            public const int notification_background = 2131362450;
            
            public const int notification_main_column = 2131362451;
            
            public const int notification_main_column_container = 2131362452;
            
            public const int nowrap = 2131362453;
            
            public const int OptionsTextView = 2131361973;
            
            public const int OrganizerTextView = 2131361975;
            
            public const int OrLabel = 2131361974;
            
            public const int off = 2131362454;
            
            public const int on = 2131362455;
            
            public const int onInterceptTouchReturnSwipe = 2131362456;
            
            public const int outline = 2131362457;
            
            public const int outward = 2131362458;
            
            public const int OverlayBackground = 2131361976;
            
            public const int overshoot = 2131362459;
            
            public const int packed = 2131362460;
            
            public const int parallax = 2131362461;
            
            public const int parent = 2131362462;
            
            public const int parentPanel = 2131362463;
            
            public const int parentRelative = 2131362464;
            
            public const int parent_matrix = 2131362465;
            
            public const int ParticipantCountTextView = 2131361977;
            
            public const int PasswordRepeatTextField = 2131361978;
            
            public const int PasswordRepeatTextFieldContainer = 2131361979;
            
            public const int PasswordTextField = 2131361980;
            
            public const int PasswordTextFieldContainer = 2131361981;
            
            public const int password_toggle = 2131362466;
            
            public const int path = 2131362467;
            
            public const int pathRelative = 2131362468;
            
            public const int peekHeight = 2131362469;
            
            public const int percent = 2131362470;
            
            public const int PerDateLabel = 2131361982;
            
            public const int PerDateTextField = 2131361983;
            
            public const int PerParticipantLabel = 2131361984;
            
            public const int PerParticipantTextField = 2131361985;
            
            public const int pin = 2131362471;
            
            public const int pooling_container_listener_holder_tag = 2131362472;
            
            public const int position = 2131362473;
            
            public const int postLayout = 2131362474;
            
            public const int PreviewImage = 2131361986;
            
            public const int PreviousButton = 2131361987;
            
            public const int Primary = 2131361988;
            
            public const int ProgressBar = 2131361989;
            
            public const int progressBar = 2131362476;
            
            public const int ProgressBarView = 2131361990;
            
            public const int ProgressContainer = 2131361991;
            
            public const int ProgressTextView = 2131361992;
            
            public const int pressed = 2131362475;
            
            public const int progress_circular = 2131362477;
            
            public const int progress_horizontal = 2131362478;
            
            public const int radio = 2131362479;
            
            public const int ratio = 2131362480;
            
            public const int ReceiveMessageCB = 2131361993;
            
            public const int ReceiveMessageCBContainer = 2131361994;
            
            public const int ReceiveMessageCBLabel = 2131361995;
            
            public const int rectangles = 2131362481;
            
            public const int recycler_view = 2131362482;
            
            public const int RemarkContainer = 2131361996;
            
            public const int RemarkTextView = 2131361997;
            
            public const int ReminderTextView = 2131361998;
            
            public const int RemoveButton = 2131361999;
            
            public const int report_drawn = 2131362483;
            
            public const int ResetPasswordTextView = 2131362000;
            
            public const int ResponsesContainer = 2131362001;
            
            public const int ResponsesTextView = 2131362002;
            
            public const int reverseSawtooth = 2131362484;
            
            public const int right = 2131362485;
            
            public const int Right = 2131362003;
            
            public const int RightButton = 2131362004;
            
            public const int rightToLeft = 2131362486;

            public const int right_icon = 2131362487;

            public const int right_side = 2131362488;

            public const int rl_calendarEntries = 2131362489;

            public const int rl_timeEntries = 2131362490;

            public const int rl_ts_expandview = 2131362491;
            
            public const int rl_ts_wrapper = 2131362492;
            
            public const int RosteredResponsesContainer = 2131362005;
            
            public const int RosteredTextView = 2131362006;
            
            public const int rounded = 2131362493;
            
            public const int row = 2131362494;
            
            public const int row_index_key = 2131362495;
            
            public const int row_reverse = 2131362496;
            
            public const int rtl = 2131362497;
            
            public const int rv_images = 2131362498;
            
            public const int rv_months = 2131362499;
            
            public const int satellite = 2131362500;
            
            public const int save_non_transition_alpha = 2131362501;
            
            public const int save_overlay_view = 2131362502;
            
            public const int sawtooth = 2131362503;
            
            public const int scale = 2131362504;
            
            public const int ScoreLabel = 2131362012;
            
            public const int ScoreTextLabel = 2131362013;
            
            public const int screen = 2131362505;
            
            public const int scroll = 2131362506;
            
            public const int ScrollSpace = 2131362014;
            
            public const int scrollIndicatorDown = 2131362507;
            
            public const int scrollIndicatorUp = 2131362508;
            
            public const int scrollView = 2131362509;
            
            public const int ScrollView = 2131362015;
            
            public const int scrollView2 = 2131362510;
            
            public const int scrollable = 2131362511;
            
            public const int SearchField = 2131362016;
            
            public const int SearchFieldContainer = 2131362017;
            
            public const int SearchItemContainer = 2131362018;
            
            public const int SearchResultContainer = 2131362019;
            
            public const int SearchResultRecycler = 2131362020;
            
            public const int search_badge = 2131362512;
            
            public const int search_bar = 2131362513;
            
            public const int search_bar_text_view = 2131362514;
            
            public const int search_button = 2131362515;
            
            public const int search_close_btn = 2131362516;
            
            public const int search_edit_frame = 2131362517;
            
            public const int search_go_btn = 2131362518;
            
            public const int search_mag_icon = 2131362519;
            
            public const int search_plate = 2131362520;
            
            public const int search_src_text = 2131362521;
            
            public const int search_view_background = 2131362522;
            
            public const int search_view_clear_button = 2131362523;
            
            public const int search_view_content_container = 2131362524;
            
            public const int search_view_divider = 2131362525;
            
            public const int search_view_dummy_toolbar = 2131362526;
            
            public const int search_view_edit_text = 2131362527;
            
            public const int search_view_header_container = 2131362528;
            
            public const int search_view_root = 2131362529;
            
            public const int search_view_scrim = 2131362530;
            
            public const int search_view_search_prefix = 2131362531;
            
            public const int search_view_status_bar_spacer = 2131362532;
            
            public const int search_view_toolbar = 2131362533;
            
            public const int search_view_toolbar_container = 2131362534;
            
            public const int search_voice_btn = 2131362535;
            
            public const int Secondary = 2131362021;
            
            public const int seekbar = 2131362536;
            
            public const int seekbar_value = 2131362537;
            
            public const int select_dialog_listview = 2131362538;
            
            public const int SelectedContactsRecycler = 2131362022;
            
            public const int SelectedLocationRecycler = 2131362023;
            
            public const int selected = 2131362539;
            
            public const int selection_type = 2131362540;
            
            public const int SendButton = 2131362024;
            
            public const int ShareAsLinkLabel = 2131362025;
            
            public const int sharedValueSet = 2131362541;
            
            public const int sharedValueUnset = 2131362542;
            
            public const int ShareFriendsLabel = 2131362026;
            
            public const int ShareLayout = 2131362027;
            
            public const int SHIFT = 2131362007;
            
            public const int SHOW_ALL = 2131362008;
            
            public const int SHOW_PATH = 2131362009;
            
            public const int SHOW_PROGRESS = 2131362010;
            
            public const int shortcut = 2131362543;
            
            public const int showCustom = 2131362544;
            
            public const int showHome = 2131362545;
            
            public const int showTitle = 2131362546;
            
            public const int SignupButton = 2131362028;
            
            public const int SignupButtonContainer = 2131362029;
            
            public const int SignupButtonTextView = 2131362030;
            
            public const int sin = 2131362547;
            
            public const int skipCollapsed = 2131362548;
            
            public const int skipped = 2131362549;
            
            public const int slide = 2131362550;
            
            public const int snackbar_action = 2131362551;
            
            public const int snackbar_text = 2131362552;
            
            public const int snap = 2131362553;
            
            public const int snapMargins = 2131362554;
            
            public const int south = 2131362555;
            
            public const int space_around = 2131362556;
            
            public const int space_between = 2131362557;
            
            public const int space_evenly = 2131362558;
            
            public const int spacer = 2131362559;
            
            public const int special_effects_controller_view_tag = 2131362560;
            
            public const int spinner = 2131362561;
            
            public const int Spinner = 2131362031;
            
            public const int SpinnerContainer = 2131362032;
            
            public const int spline = 2131362562;
            
            public const int split_action_bar = 2131362563;
            
            public const int spread = 2131362564;
            
            public const int spread_inside = 2131362565;
            
            public const int spring = 2131362566;
            
            public const int square = 2131362567;
            
            public const int src_atop = 2131362568;
            
            public const int src_in = 2131362569;
            
            public const int src_over = 2131362570;
            
            public const int standard = 2131362571;
            
            public const int start = 2131362572;
            
            public const int startHorizontal = 2131362573;
            
            public const int startToEnd = 2131362574;
            
            public const int startVertical = 2131362575;
            
            public const int staticLayout = 2131362576;
            
            public const int staticPostLayout = 2131362577;
            
            public const int StatusTextView = 2131362033;
            
            public const int status_bar_latest_event_content = 2131362578;
            
            public const int StepSubTitleTextView = 2131362034;
            
            public const int StepTitleTextView = 2131362035;
            
            public const int stop = 2131362579;
            
            public const int stretch = 2131362580;
            
            public const int SubLabel = 2131362036;
            
            public const int SubLabelTextView = 2131362037;
            
            public const int submenuarrow = 2131362581;
            
            public const int submit_area = 2131362582;
            
            public const int SubTitleTextView = 2131362038;
            
            public const int SuggestionsRecycler = 2131362039;
            
            public const int SuggestionsTitleLabel = 2131362040;
            
            public const int supportScrollUp = 2131362583;
            
            public const int SwipeRefresherView = 2131362041;
            
            public const int switchWidget = 2131362584;
            
            public const int SYM = 2131362011;
            
            public const int tabMode = 2131362585;
            
            public const int TabsView = 2131362046;
            
            public const int tag_accessibility_actions = 2131362586;
            
            public const int tag_accessibility_clickable_spans = 2131362587;
            
            public const int tag_accessibility_heading = 2131362588;
            
            public const int tag_accessibility_pane_title = 2131362589;
            
            public const int tag_on_apply_window_listener = 2131362590;
            
            public const int tag_on_receive_content_listener = 2131362591;
            
            public const int tag_on_receive_content_mime_types = 2131362592;
            
            public const int tag_screen_reader_focusable = 2131362593;
            
            public const int tag_state_description = 2131362594;
            
            public const int tag_transition_group = 2131362595;
            
            public const int tag_unhandled_key_event_manager = 2131362596;
            
            public const int tag_unhandled_key_listeners = 2131362597;
            
            public const int tag_window_insets_animation_callback = 2131362598;
            
            public const int tb_toolbar = 2131362599;
            
            public const int terrain = 2131362600;
            
            public const int text = 2131362601;

            public const int TextContainer = 2131362047;
            
            public const int text2 = 2131362602;
            
            public const int textEnd = 2131362603;
            
            public const int TextField = 2131362048;
            
            public const int TextFieldContainer = 2131362049;
            
            public const int textSpacerNoButtons = 2131362604;
            
            public const int textSpacerNoTitle = 2131362605;
            
            public const int textStart = 2131362606;
            
            public const int textTop = 2131362607;
            
            public const int TextView = 2131362050;
            
            public const int textView2 = 2131362608;
            
            public const int textView3 = 2131362609;
            
            public const int text_input_end_icon = 2131362610;
            
            public const int text_input_error_icon = 2131362611;
            
            public const int text_input_start_icon = 2131362612;
            
            public const int textinput_counter = 2131362613;
            
            public const int textinput_error = 2131362614;
            
            public const int textinput_helper_text = 2131362615;
            
            public const int textinput_placeholder = 2131362616;
            
            public const int textinput_prefix_text = 2131362617;
            
            public const int textinput_suffix_text = 2131362618;
            
            public const int til_address = 2131362619;
            
            public const int til_search = 2131362620;
            
            public const int time = 2131362621;
            
            public const int TimeLabel = 2131362051;
            
            public const int title = 2131362622;
            
            public const int TitleContainer = 2131362052;
            
            public const int titleDividerNoCustom = 2131362623;
            
            public const int TitleLabel = 2131362053;
            
            public const int TitleTextField = 2131362054;
            
            public const int TitleTextView = 2131362055;
            
            public const int title_template = 2131362624;
            
            public const int toggle = 2131362625;
            
            public const int top = 2131362626;
            
            public const int topPanel = 2131362627;
            
            public const int topToBottom = 2131362628;
            
            public const int TOP_END = 2131362042;
            
            public const int TOP_START = 2131362043;
            
            public const int touch_outside = 2131362629;
            
            public const int transitionToEnd = 2131362630;
            
            public const int transitionToStart = 2131362631;
            
            public const int transition_current_scene = 2131362632;
            
            public const int transition_layout_save = 2131362633;
            
            public const int transition_position = 2131362634;
            
            public const int transition_scene_layoutid_cache = 2131362635;
            
            public const int transition_transform = 2131362636;
            
            public const int TransparentDark = 2131362056;
            
            public const int triangle = 2131362637;
            
            public const int TVDescription = 2131362044;
            
            public const int TVTitle = 2131362045;
            
            public const int tv_address = 2131362638;
            
            public const int tv_date = 2131362639;
            
            public const int tv_description = 2131362640;
            
            public const int tv_evn_name = 2131362641;
            
            public const int tv_icon = 2131362642;
            
            public const int tv_label = 2131362643;
            
            public const int tv_message = 2131362644;
            
            public const int tv_name = 2131362645;
            
            public const int tv_responses_yes = 2131362646;
            
            public const int tv_selected = 2131362647;
            
            public const int @unchecked = 2131362648;
            
            public const int uniform = 2131362649;
            
            public const int unlabeled = 2131362650;
            
            public const int up = 2131362651;
            
            public const int TypeRegistrationContainer = 2131362061;
            
            public const int TypeRegistrationDescription = 2131362062;
            
            public const int TypeRegistrationInputs = 2131362063;
            
            public const int TypeRegistrationRadio = 2131362064;
            
            public const int TypeRegistrationTitle = 2131362065;
            
            public const int TypeRosterContainer = 2131362066;
            
            public const int TypeRosterDescription = 2131362067;
            
            public const int TypeRosterRadio = 2131362068;
            
            public const int TypeRosterTitle = 2131362069;
            
            public const int TypeRSVPContainer = 2131362057;
            
            public const int TypeRSVPDescription = 2131362058;
            
            public const int TypeRSVPRadio = 2131362059;
            
            public const int TypeRSVPTitle = 2131362060;
            
            public const int TypeSingleContainer = 2131362070;
            
            public const int TypeSingleDescription = 2131362071;
            
            public const int TypeSingleRadio = 2131362072;
            
            public const int TypeSingleTitle = 2131362073;
            
            public const int useLogo = 2131362652;
            
            public const int vertical_only = 2131362653;
            
            public const int view = 2131362654;
            
            public const int view2 = 2131362655;
            
            public const int view3 = 2131362656;

            public const int view5 = 2131362657;

            public const int view_offset_helper = 2131362658;
            
            public const int view_transition = 2131362659;
            
            public const int view_tree_lifecycle_owner = 2131362660;
            
            public const int view_tree_on_back_pressed_dispatcher_owner = 2131362661;
            
            public const int view_tree_saved_state_registry_owner = 2131362662;
            
            public const int view_tree_view_model_store_owner = 2131362663;
            
            public const int visible = 2131362664;
            
            public const int visible_removing_fragment_view_tag = 2131362665;

            public const int vp_suggestions = 2131362666;
            
            public const int ValueLabel = 2131362074;
            
            public const int ViewsContainer = 2131362075;
            
            public const int WeekDayLabel = 2131362076;
            
            public const int WeekDayNumberLabel = 2131362077;

            public const int west = 2131362667;

            public const int with_icon = 2131362670;

            public const int withinBounds = 2131362671;

            public const int withText = 2131362669;
            
            public const int wide = 2131362668;
            
            public const int wrap = 2131362672;
            
            public const int wrap_content = 2131362673;
            
            public const int wrap_content_constrained = 2131362674;
            
            public const int wrap_reverse = 2131362675;
            
            public const int x_left = 2131362676;
            
            public const int x_right = 2131362677;
            
            public const int YesButton = 2131362078;
            
            public const int YesCountImage = 2131362079;
            
            public const int YesCountTextView = 2131362080;
            
            public const int YesResponsesContainer = 2131362081;
            
            public const int YesResponsesTextView = 2131362082;
        }
    }
}
#pragma warning restore 1591
