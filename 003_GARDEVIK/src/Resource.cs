#pragma warning disable 1591

namespace GARDEVIK
{
	[System.CodeDom.Compiler.GeneratedCodeAttribute("Xamarin.Android.Build.Tasks", "1.0.0.0")]
	public class Resource
	{
		static Resource()
		{
			global::Android.Runtime.ResourceIdManager.UpdateIdValues();
		}

		public static void UpdateIdValues()
		{
			global::Gcm.Client.Resource.String.library_name = global::GARDEVIK.Resource.String.library_name;

			global::AndroidHUD.Resource.Attribute.ahBarColor = global::GARDEVIK.Resource.Attribute.ahBarColor;
			global::AndroidHUD.Resource.Attribute.ahBarLength = global::GARDEVIK.Resource.Attribute.ahBarLength;
			global::AndroidHUD.Resource.Attribute.ahBarWidth = global::GARDEVIK.Resource.Attribute.ahBarWidth;
			global::AndroidHUD.Resource.Attribute.ahCircleColor = global::GARDEVIK.Resource.Attribute.ahCircleColor;
			global::AndroidHUD.Resource.Attribute.ahDelayMillis = global::GARDEVIK.Resource.Attribute.ahDelayMillis;
			global::AndroidHUD.Resource.Attribute.ahRadius = global::GARDEVIK.Resource.Attribute.ahRadius;
			global::AndroidHUD.Resource.Attribute.ahRimColor = global::GARDEVIK.Resource.Attribute.ahRimColor;
			global::AndroidHUD.Resource.Attribute.ahRimWidth = global::GARDEVIK.Resource.Attribute.ahRimWidth;
			global::AndroidHUD.Resource.Attribute.ahSpinSpeed = global::GARDEVIK.Resource.Attribute.ahSpinSpeed;
			global::AndroidHUD.Resource.Attribute.ahText = global::GARDEVIK.Resource.Attribute.ahText;
			global::AndroidHUD.Resource.Attribute.ahTextColor = global::GARDEVIK.Resource.Attribute.ahTextColor;
			global::AndroidHUD.Resource.Attribute.ahTextSize = global::GARDEVIK.Resource.Attribute.ahTextSize;

			global::AndroidHUD.Resource.Drawable.ic_errorstatus = global::GARDEVIK.Resource.Drawable.ic_errorstatus;
			global::AndroidHUD.Resource.Drawable.ic_successstatus = global::GARDEVIK.Resource.Drawable.ic_successstatus;
			global::AndroidHUD.Resource.Drawable.roundedbg = global::GARDEVIK.Resource.Drawable.roundedbg;
			global::AndroidHUD.Resource.Drawable.roundedbgdark = global::GARDEVIK.Resource.Drawable.roundedbgdark;
			global::AndroidHUD.Resource.Id.loadingImage = global::GARDEVIK.Resource.Id.loadingImage;
			global::AndroidHUD.Resource.Id.loadingProgressBar = global::GARDEVIK.Resource.Id.loadingProgressBar;
			global::AndroidHUD.Resource.Id.loadingProgressWheel = global::GARDEVIK.Resource.Id.loadingProgressWheel;
			global::AndroidHUD.Resource.Id.textViewStatus = global::GARDEVIK.Resource.Id.textViewStatus;
			global::AndroidHUD.Resource.Layout.loading = global::GARDEVIK.Resource.Layout.loading;
			global::AndroidHUD.Resource.Layout.loadingimage = global::GARDEVIK.Resource.Layout.loadingimage;
			global::AndroidHUD.Resource.Layout.loadingprogress = global::GARDEVIK.Resource.Layout.loadingprogress;
			global::AndroidHUD.Resource.String.library_name = global::GARDEVIK.Resource.String.library_name;
			global::AndroidHUD.Resource.Styleable.ProgressWheel = global::GARDEVIK.Resource.Styleable.ProgressWheel;
			global::AndroidHUD.Resource.Styleable.ProgressWheel_ahBarColor = global::GARDEVIK.Resource.Styleable.ProgressWheel_ahBarColor;
			global::AndroidHUD.Resource.Styleable.ProgressWheel_ahBarLength = global::GARDEVIK.Resource.Styleable.ProgressWheel_ahBarLength;
			global::AndroidHUD.Resource.Styleable.ProgressWheel_ahBarWidth = global::GARDEVIK.Resource.Styleable.ProgressWheel_ahBarWidth;
			global::AndroidHUD.Resource.Styleable.ProgressWheel_ahCircleColor = global::GARDEVIK.Resource.Styleable.ProgressWheel_ahCircleColor;
			global::AndroidHUD.Resource.Styleable.ProgressWheel_ahDelayMillis = global::GARDEVIK.Resource.Styleable.ProgressWheel_ahDelayMillis;
			global::AndroidHUD.Resource.Styleable.ProgressWheel_ahRadius = global::GARDEVIK.Resource.Styleable.ProgressWheel_ahRadius;
			global::AndroidHUD.Resource.Styleable.ProgressWheel_ahRimColor = global::GARDEVIK.Resource.Styleable.ProgressWheel_ahRimColor;
			global::AndroidHUD.Resource.Styleable.ProgressWheel_ahRimWidth = global::GARDEVIK.Resource.Styleable.ProgressWheel_ahRimWidth;
			global::AndroidHUD.Resource.Styleable.ProgressWheel_ahSpinSpeed = global::GARDEVIK.Resource.Styleable.ProgressWheel_ahSpinSpeed;
			global::AndroidHUD.Resource.Styleable.ProgressWheel_ahText = global::GARDEVIK.Resource.Styleable.ProgressWheel_ahText;
			global::AndroidHUD.Resource.Styleable.ProgressWheel_ahTextColor = global::GARDEVIK.Resource.Styleable.ProgressWheel_ahTextColor;
			global::AndroidHUD.Resource.Styleable.ProgressWheel_ahTextSize = global::GARDEVIK.Resource.Styleable.ProgressWheel_ahTextSize;

		}

		public class Animation
		{

			// aapt resource value: 0x7f040000
			public const int abc_fade_in = 2130968576;

			// aapt resource value: 0x7f040001
			public const int abc_fade_out = 2130968577;

			// aapt resource value: 0x7f040002
			public const int abc_slide_in_bottom = 2130968578;

			// aapt resource value: 0x7f040003
			public const int abc_slide_in_top = 2130968579;

			// aapt resource value: 0x7f040004
			public const int abc_slide_out_bottom = 2130968580;

			// aapt resource value: 0x7f040005
			public const int abc_slide_out_top = 2130968581;

			// aapt resource value: 0x7f040006
			public const int slide_in_from_right = 2130968582;

			// aapt resource value: 0x7f040007
			public const int slide_out_to_right = 2130968583;

			// aapt resource value: 0x7f040008
			public const int enter = 2130968584;

			// aapt resource value: 0x7f040009
			public const int exit = 2130968585;

			static Animation() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}

			private Animation() {
			}
		}

		public class Animator
		{

			// aapt resource value: 0x7f050000
			public const int slide_in_from_right = 2131034112;

			// aapt resource value: 0x7f050001
			public const int slide_out_to_right = 2131034113;

			static Animator() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}

			private Animator() {
			}
		}

		public class Attribute
		{

			// aapt resource value: 0x7f010040
			public const int actionBarDivider = 2130772032;

			// aapt resource value: 0x7f010041
			public const int actionBarItemBackground = 2130772033;

			// aapt resource value: 0x7f01003f
			public const int actionBarSize = 2130772031;

			// aapt resource value: 0x7f01003d
			public const int actionBarSplitStyle = 2130772029;

			// aapt resource value: 0x7f01003c
			public const int actionBarStyle = 2130772028;

			// aapt resource value: 0x7f010039
			public const int actionBarTabBarStyle = 2130772025;

			// aapt resource value: 0x7f010038
			public const int actionBarTabStyle = 2130772024;

			// aapt resource value: 0x7f01003a
			public const int actionBarTabTextStyle = 2130772026;

			// aapt resource value: 0x7f01003e
			public const int actionBarWidgetTheme = 2130772030;

			// aapt resource value: 0x7f010047
			public const int actionButtonStyle = 2130772039;

			// aapt resource value: 0x7f010078
			public const int actionDropDownStyle = 2130772088;

			// aapt resource value: 0x7f01007f
			public const int actionLayout = 2130772095;

			// aapt resource value: 0x7f010042
			public const int actionMenuTextAppearance = 2130772034;

			// aapt resource value: 0x7f010043
			public const int actionMenuTextColor = 2130772035;

			// aapt resource value: 0x7f01006d
			public const int actionModeBackground = 2130772077;

			// aapt resource value: 0x7f01006c
			public const int actionModeCloseButtonStyle = 2130772076;

			// aapt resource value: 0x7f01006f
			public const int actionModeCloseDrawable = 2130772079;

			// aapt resource value: 0x7f010071
			public const int actionModeCopyDrawable = 2130772081;

			// aapt resource value: 0x7f010070
			public const int actionModeCutDrawable = 2130772080;

			// aapt resource value: 0x7f010075
			public const int actionModeFindDrawable = 2130772085;

			// aapt resource value: 0x7f010072
			public const int actionModePasteDrawable = 2130772082;

			// aapt resource value: 0x7f010077
			public const int actionModePopupWindowStyle = 2130772087;

			// aapt resource value: 0x7f010073
			public const int actionModeSelectAllDrawable = 2130772083;

			// aapt resource value: 0x7f010074
			public const int actionModeShareDrawable = 2130772084;

			// aapt resource value: 0x7f01006e
			public const int actionModeSplitBackground = 2130772078;

			// aapt resource value: 0x7f01006b
			public const int actionModeStyle = 2130772075;

			// aapt resource value: 0x7f010076
			public const int actionModeWebSearchDrawable = 2130772086;

			// aapt resource value: 0x7f01003b
			public const int actionOverflowButtonStyle = 2130772027;

			// aapt resource value: 0x7f010081
			public const int actionProviderClass = 2130772097;

			// aapt resource value: 0x7f010080
			public const int actionViewClass = 2130772096;

			// aapt resource value: 0x7f01009d
			public const int activityChooserViewStyle = 2130772125;

			// aapt resource value: 0x7f010011
			public const int adSize = 2130771985;

			// aapt resource value: 0x7f010012
			public const int adSizes = 2130771986;

			// aapt resource value: 0x7f010013
			public const int adUnitId = 2130771987;

			// aapt resource value: 0x7f0100a2
			public const int ahBarColor = 2130772130;

			// aapt resource value: 0x7f0100aa
			public const int ahBarLength = 2130772138;

			// aapt resource value: 0x7f0100a9
			public const int ahBarWidth = 2130772137;

			// aapt resource value: 0x7f0100a7
			public const int ahCircleColor = 2130772135;

			// aapt resource value: 0x7f0100a6
			public const int ahDelayMillis = 2130772134;

			// aapt resource value: 0x7f0100a8
			public const int ahRadius = 2130772136;

			// aapt resource value: 0x7f0100a3
			public const int ahRimColor = 2130772131;

			// aapt resource value: 0x7f0100a4
			public const int ahRimWidth = 2130772132;

			// aapt resource value: 0x7f0100a5
			public const int ahSpinSpeed = 2130772133;

			// aapt resource value: 0x7f01009f
			public const int ahText = 2130772127;

			// aapt resource value: 0x7f0100a0
			public const int ahTextColor = 2130772128;

			// aapt resource value: 0x7f0100a1
			public const int ahTextSize = 2130772129;

			// aapt resource value: 0x7f010004
			public const int alignmentMode = 2130771972;

			// aapt resource value: 0x7f010060
			public const int background = 2130772064;

			// aapt resource value: 0x7f010062
			public const int backgroundSplit = 2130772066;

			// aapt resource value: 0x7f010061
			public const int backgroundStacked = 2130772065;

			// aapt resource value: 0x7f010049
			public const int buttonBarButtonStyle = 2130772041;

			// aapt resource value: 0x7f010048
			public const int buttonBarStyle = 2130772040;

			// aapt resource value: 0x7f010029
			public const int buyButtonAppearance = 2130772009;

			// aapt resource value: 0x7f010026
			public const int buyButtonHeight = 2130772006;

			// aapt resource value: 0x7f010028
			public const int buyButtonText = 2130772008;

			// aapt resource value: 0x7f010027
			public const int buyButtonWidth = 2130772007;

			// aapt resource value: 0x7f010015
			public const int cameraBearing = 2130771989;

			// aapt resource value: 0x7f010016
			public const int cameraTargetLat = 2130771990;

			// aapt resource value: 0x7f010017
			public const int cameraTargetLng = 2130771991;

			// aapt resource value: 0x7f010018
			public const int cameraTilt = 2130771992;

			// aapt resource value: 0x7f010019
			public const int cameraZoom = 2130771993;

			// aapt resource value: 0x7f010002
			public const int columnCount = 2130771970;

			// aapt resource value: 0x7f010006
			public const int columnOrderPreserved = 2130771974;

			// aapt resource value: 0x7f010063
			public const int customNavigationLayout = 2130772067;

			// aapt resource value: 0x7f010085
			public const int disableChildrenWhenDisabled = 2130772101;

			// aapt resource value: 0x7f010059
			public const int displayOptions = 2130772057;

			// aapt resource value: 0x7f01005f
			public const int divider = 2130772063;

			// aapt resource value: 0x7f01004c
			public const int dividerHorizontal = 2130772044;

			// aapt resource value: 0x7f010087
			public const int dividerPadding = 2130772103;

			// aapt resource value: 0x7f01004b
			public const int dividerVertical = 2130772043;

			// aapt resource value: 0x7f010052
			public const int dropDownListViewStyle = 2130772050;

			// aapt resource value: 0x7f010079
			public const int dropdownListPreferredItemHeight = 2130772089;

			// aapt resource value: 0x7f010023
			public const int environment = 2130772003;

			// aapt resource value: 0x7f01009c
			public const int expandActivityOverflowButtonDrawable = 2130772124;

			// aapt resource value: 0x7f01000c
			public const int externalRouteEnabledDrawable = 2130771980;

			// aapt resource value: 0x7f010025
			public const int fragmentMode = 2130772005;

			// aapt resource value: 0x7f010024
			public const int fragmentStyle = 2130772004;

			// aapt resource value: 0x7f010057
			public const int height = 2130772055;

			// aapt resource value: 0x7f010044
			public const int homeAsUpIndicator = 2130772036;

			// aapt resource value: 0x7f010064
			public const int homeLayout = 2130772068;

			// aapt resource value: 0x7f01005d
			public const int icon = 2130772061;

			// aapt resource value: 0x7f01008b
			public const int iconifiedByDefault = 2130772107;

			// aapt resource value: 0x7f010066
			public const int indeterminateProgressStyle = 2130772070;

			// aapt resource value: 0x7f01009b
			public const int initialActivityCount = 2130772123;

			// aapt resource value: 0x7f01008a
			public const int isLightTheme = 2130772106;

			// aapt resource value: 0x7f010068
			public const int itemPadding = 2130772072;

			// aapt resource value: 0x7f010009
			public const int layout_column = 2130771977;

			// aapt resource value: 0x7f01000a
			public const int layout_columnSpan = 2130771978;

			// aapt resource value: 0x7f01000b
			public const int layout_gravity = 2130771979;

			// aapt resource value: 0x7f010007
			public const int layout_row = 2130771975;

			// aapt resource value: 0x7f010008
			public const int layout_rowSpan = 2130771976;

			// aapt resource value: 0x7f01007d
			public const int listChoiceBackgroundIndicator = 2130772093;

			// aapt resource value: 0x7f010053
			public const int listPopupWindowStyle = 2130772051;

			// aapt resource value: 0x7f01004d
			public const int listPreferredItemHeight = 2130772045;

			// aapt resource value: 0x7f01004f
			public const int listPreferredItemHeightLarge = 2130772047;

			// aapt resource value: 0x7f01004e
			public const int listPreferredItemHeightSmall = 2130772046;

			// aapt resource value: 0x7f010050
			public const int listPreferredItemPaddingLeft = 2130772048;

			// aapt resource value: 0x7f010051
			public const int listPreferredItemPaddingRight = 2130772049;

			// aapt resource value: 0x7f01005e
			public const int logo = 2130772062;

			// aapt resource value: 0x7f010014
			public const int mapType = 2130771988;

			// aapt resource value: 0x7f01002c
			public const int maskedWalletDetailsBackground = 2130772012;

			// aapt resource value: 0x7f01002e
			public const int maskedWalletDetailsButtonBackground = 2130772014;

			// aapt resource value: 0x7f01002d
			public const int maskedWalletDetailsButtonTextAppearance = 2130772013;

			// aapt resource value: 0x7f01002b
			public const int maskedWalletDetailsHeaderTextAppearance = 2130772011;

			// aapt resource value: 0x7f010030
			public const int maskedWalletDetailsLogoImageType = 2130772016;

			// aapt resource value: 0x7f01002f
			public const int maskedWalletDetailsLogoTextColor = 2130772015;

			// aapt resource value: 0x7f01002a
			public const int maskedWalletDetailsTextAppearance = 2130772010;

			// aapt resource value: 0x7f01000d
			public const int mediaRouteButtonStyle = 2130771981;

			// aapt resource value: 0x7f01000f
			public const int mediaRouteConnectingDrawable = 2130771983;

			// aapt resource value: 0x7f01000e
			public const int mediaRouteOffDrawable = 2130771982;

			// aapt resource value: 0x7f010010
			public const int mediaRouteOnDrawable = 2130771984;

			// aapt resource value: 0x7f010058
			public const int navigationMode = 2130772056;

			// aapt resource value: 0x7f010000
			public const int orientation = 2130771968;

			// aapt resource value: 0x7f01006a
			public const int paddingEnd = 2130772074;

			// aapt resource value: 0x7f010069
			public const int paddingStart = 2130772073;

			// aapt resource value: 0x7f01007c
			public const int panelMenuListTheme = 2130772092;

			// aapt resource value: 0x7f01007b
			public const int panelMenuListWidth = 2130772091;

			// aapt resource value: 0x7f01007a
			public const int popupMenuStyle = 2130772090;

			// aapt resource value: 0x7f010084
			public const int popupPromptView = 2130772100;

			// aapt resource value: 0x7f010067
			public const int progressBarPadding = 2130772071;

			// aapt resource value: 0x7f010065
			public const int progressBarStyle = 2130772069;

			// aapt resource value: 0x7f010082
			public const int prompt = 2130772098;

			// aapt resource value: 0x7f01008c
			public const int queryHint = 2130772108;

			// aapt resource value: 0x7f010001
			public const int rowCount = 2130771969;

			// aapt resource value: 0x7f010005
			public const int rowOrderPreserved = 2130771973;

			// aapt resource value: 0x7f01008d
			public const int searchDropdownBackground = 2130772109;

			// aapt resource value: 0x7f010096
			public const int searchResultListItemHeight = 2130772118;

			// aapt resource value: 0x7f01009a
			public const int searchViewAutoCompleteTextView = 2130772122;

			// aapt resource value: 0x7f01008e
			public const int searchViewCloseIcon = 2130772110;

			// aapt resource value: 0x7f010092
			public const int searchViewEditQuery = 2130772114;

			// aapt resource value: 0x7f010093
			public const int searchViewEditQueryBackground = 2130772115;

			// aapt resource value: 0x7f01008f
			public const int searchViewGoIcon = 2130772111;

			// aapt resource value: 0x7f010090
			public const int searchViewSearchIcon = 2130772112;

			// aapt resource value: 0x7f010094
			public const int searchViewTextField = 2130772116;

			// aapt resource value: 0x7f010095
			public const int searchViewTextFieldRight = 2130772117;

			// aapt resource value: 0x7f010091
			public const int searchViewVoiceIcon = 2130772113;

			// aapt resource value: 0x7f01004a
			public const int selectableItemBackground = 2130772042;

			// aapt resource value: 0x7f01007e
			public const int showAsAction = 2130772094;

			// aapt resource value: 0x7f010086
			public const int showDividers = 2130772102;

			// aapt resource value: 0x7f010089
			public const int spinnerDropDownItemStyle = 2130772105;

			// aapt resource value: 0x7f010083
			public const int spinnerMode = 2130772099;

			// aapt resource value: 0x7f010088
			public const int spinnerStyle = 2130772104;

			// aapt resource value: 0x7f01005a
			public const int subtitle = 2130772058;

			// aapt resource value: 0x7f01005c
			public const int subtitleTextStyle = 2130772060;

			// aapt resource value: 0x7f01009e
			public const int textAllCaps = 2130772126;

			// aapt resource value: 0x7f010045
			public const int textAppearanceLargePopupMenu = 2130772037;

			// aapt resource value: 0x7f010054
			public const int textAppearanceListItem = 2130772052;

			// aapt resource value: 0x7f010055
			public const int textAppearanceListItemSmall = 2130772053;

			// aapt resource value: 0x7f010098
			public const int textAppearanceSearchResultSubtitle = 2130772120;

			// aapt resource value: 0x7f010097
			public const int textAppearanceSearchResultTitle = 2130772119;

			// aapt resource value: 0x7f010046
			public const int textAppearanceSmallPopupMenu = 2130772038;

			// aapt resource value: 0x7f010099
			public const int textColorSearchUrl = 2130772121;

			// aapt resource value: 0x7f010022
			public const int theme = 2130772002;

			// aapt resource value: 0x7f010056
			public const int title = 2130772054;

			// aapt resource value: 0x7f01005b
			public const int titleTextStyle = 2130772059;

			// aapt resource value: 0x7f01001a
			public const int uiCompass = 2130771994;

			// aapt resource value: 0x7f01001b
			public const int uiRotateGestures = 2130771995;

			// aapt resource value: 0x7f01001c
			public const int uiScrollGestures = 2130771996;

			// aapt resource value: 0x7f01001d
			public const int uiTiltGestures = 2130771997;

			// aapt resource value: 0x7f01001e
			public const int uiZoomControls = 2130771998;

			// aapt resource value: 0x7f01001f
			public const int uiZoomGestures = 2130771999;

			// aapt resource value: 0x7f010003
			public const int useDefaultMargins = 2130771971;

			// aapt resource value: 0x7f010020
			public const int useViewLifecycle = 2130772000;

			// aapt resource value: 0x7f010031
			public const int windowActionBar = 2130772017;

			// aapt resource value: 0x7f010032
			public const int windowActionBarOverlay = 2130772018;

			// aapt resource value: 0x7f010037
			public const int windowFixedHeightMajor = 2130772023;

			// aapt resource value: 0x7f010035
			public const int windowFixedHeightMinor = 2130772021;

			// aapt resource value: 0x7f010034
			public const int windowFixedWidthMajor = 2130772020;

			// aapt resource value: 0x7f010036
			public const int windowFixedWidthMinor = 2130772022;

			// aapt resource value: 0x7f010033
			public const int windowSplitActionBar = 2130772019;

			// aapt resource value: 0x7f010021
			public const int zOrderOnTop = 2130772001;

			static Attribute() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}

			private Attribute() {
			}
		}

		public class Boolean
		{

			// aapt resource value: 0x7f0d0000
			public const int abc_action_bar_embed_tabs_pre_jb = 2131558400;

			// aapt resource value: 0x7f0d0001
			public const int abc_action_bar_expanded_action_views_exclusive = 2131558401;

			// aapt resource value: 0x7f0d0005
			public const int abc_config_actionMenuItemAllCaps = 2131558405;

			// aapt resource value: 0x7f0d0004
			public const int abc_config_allowActionMenuItemTextWithIcon = 2131558404;

			// aapt resource value: 0x7f0d0003
			public const int abc_config_showMenuShortcutsWhenKeyboardPresent = 2131558403;

			// aapt resource value: 0x7f0d0002
			public const int abc_split_action_bar_is_narrow = 2131558402;

			static Boolean() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}

			private Boolean() {
			}
		}

		public class Color
		{

			// aapt resource value: 0x7f0b003b
			public const int abc_search_url_text_holo = 2131427387;

			// aapt resource value: 0x7f0b0017
			public const int abc_search_url_text_normal = 2131427351;

			// aapt resource value: 0x7f0b0019
			public const int abc_search_url_text_pressed = 2131427353;

			// aapt resource value: 0x7f0b0018
			public const int abc_search_url_text_selected = 2131427352;

			// aapt resource value: 0x7f0b001c
			public const int actionbar_background = 2131427356;

			// aapt resource value: 0x7f0b0032
			public const int actionbutton_background = 2131427378;

			// aapt resource value: 0x7f0b0038
			public const int actionbutton_background_darkgray = 2131427384;

			// aapt resource value: 0x7f0b0036
			public const int actionbutton_background_gray = 2131427382;

			// aapt resource value: 0x7f0b0039
			public const int actionbutton_background_green = 2131427385;

			// aapt resource value: 0x7f0b0034
			public const int actionbutton_background_light = 2131427380;

			// aapt resource value: 0x7f0b0033
			public const int actionbutton_text = 2131427379;

			// aapt resource value: 0x7f0b0037
			public const int actionbutton_text_gray = 2131427383;

			// aapt resource value: 0x7f0b0035
			public const int actionbutton_text_light = 2131427381;

			// aapt resource value: 0x7f0b001b
			public const int background = 2131427355;

			// aapt resource value: 0x7f0b001a
			public const int background_color = 2131427354;

			// aapt resource value: 0x7f0b0009
			public const int common_action_bar_splitter = 2131427337;

			// aapt resource value: 0x7f0b0000
			public const int common_signin_btn_dark_text_default = 2131427328;

			// aapt resource value: 0x7f0b0002
			public const int common_signin_btn_dark_text_disabled = 2131427330;

			// aapt resource value: 0x7f0b0003
			public const int common_signin_btn_dark_text_focused = 2131427331;

			// aapt resource value: 0x7f0b0001
			public const int common_signin_btn_dark_text_pressed = 2131427329;

			// aapt resource value: 0x7f0b0008
			public const int common_signin_btn_default_background = 2131427336;

			// aapt resource value: 0x7f0b0004
			public const int common_signin_btn_light_text_default = 2131427332;

			// aapt resource value: 0x7f0b0006
			public const int common_signin_btn_light_text_disabled = 2131427334;

			// aapt resource value: 0x7f0b0007
			public const int common_signin_btn_light_text_focused = 2131427335;

			// aapt resource value: 0x7f0b0005
			public const int common_signin_btn_light_text_pressed = 2131427333;

			// aapt resource value: 0x7f0b003c
			public const int common_signin_btn_text_dark = 2131427388;

			// aapt resource value: 0x7f0b003d
			public const int common_signin_btn_text_light = 2131427389;

			// aapt resource value: 0x7f0b002b
			public const int devidercolor = 2131427371;

			// aapt resource value: 0x7f0b0022
			public const int homework_times = 2131427362;

			// aapt resource value: 0x7f0b001d
			public const int list_background = 2131427357;

			// aapt resource value: 0x7f0b001e
			public const int listitem_background = 2131427358;

			// aapt resource value: 0x7f0b0021
			public const int listitem_divider_bottom = 2131427361;

			// aapt resource value: 0x7f0b0020
			public const int listitem_divider_middle = 2131427360;

			// aapt resource value: 0x7f0b001f
			public const int listitem_divider_top = 2131427359;

			// aapt resource value: 0x7f0b002d
			public const int listtextdark = 2131427373;

			// aapt resource value: 0x7f0b002c
			public const int listtextlight = 2131427372;

			// aapt resource value: 0x7f0b0031
			public const int noroutesmessage = 2131427377;

			// aapt resource value: 0x7f0b0026
			public const int road_a_background = 2131427366;

			// aapt resource value: 0x7f0b0027
			public const int road_n_background = 2131427367;

			// aapt resource value: 0x7f0b0025
			public const int route_time_background_delayed = 2131427365;

			// aapt resource value: 0x7f0b0024
			public const int route_time_background_no_delay = 2131427364;

			// aapt resource value: 0x7f0b0023
			public const int route_time_background_not_loaded = 2131427363;

			// aapt resource value: 0x7f0b002e
			public const int routelinecolor = 2131427374;

			// aapt resource value: 0x7f0b0030
			public const int routetextdelayed = 2131427376;

			// aapt resource value: 0x7f0b0029
			public const int tabdark = 2131427369;

			// aapt resource value: 0x7f0b0028
			public const int tabmedium = 2131427368;

			// aapt resource value: 0x7f0b002a
			public const int tabtransparent = 2131427370;

			// aapt resource value: 0x7f0b002f
			public const int trajectlinecolor = 2131427375;

			// aapt resource value: 0x7f0b003a
			public const int gardevik_green_soft = 2131427386;

			// aapt resource value: 0x7f0b000f
			public const int wallet_bright_foreground_disabled_holo_light = 2131427343;

			// aapt resource value: 0x7f0b000a
			public const int wallet_bright_foreground_holo_dark = 2131427338;

			// aapt resource value: 0x7f0b0010
			public const int wallet_bright_foreground_holo_light = 2131427344;

			// aapt resource value: 0x7f0b000c
			public const int wallet_dim_foreground_disabled_holo_dark = 2131427340;

			// aapt resource value: 0x7f0b000b
			public const int wallet_dim_foreground_holo_dark = 2131427339;

			// aapt resource value: 0x7f0b000e
			public const int wallet_dim_foreground_inverse_disabled_holo_dark = 2131427342;

			// aapt resource value: 0x7f0b000d
			public const int wallet_dim_foreground_inverse_holo_dark = 2131427341;

			// aapt resource value: 0x7f0b0014
			public const int wallet_highlighted_text_holo_dark = 2131427348;

			// aapt resource value: 0x7f0b0013
			public const int wallet_highlighted_text_holo_light = 2131427347;

			// aapt resource value: 0x7f0b0012
			public const int wallet_hint_foreground_holo_dark = 2131427346;

			// aapt resource value: 0x7f0b0011
			public const int wallet_hint_foreground_holo_light = 2131427345;

			// aapt resource value: 0x7f0b0015
			public const int wallet_holo_blue_light = 2131427349;

			// aapt resource value: 0x7f0b0016
			public const int wallet_link_text_light = 2131427350;

			// aapt resource value: 0x7f0b003e
			public const int wallet_primary_text_holo_light = 2131427390;

			// aapt resource value: 0x7f0b003f
			public const int wallet_secondary_text_holo_dark = 2131427391;

			// aapt resource value: 0x7f0b0040
			public const int appcolor = 2131427392;

			// aapt resource value: 0x7f0b0041
			public const int base_orange = 2131427393;

			// aapt resource value: 0x7f0b0042
			public const int base_violet = 2131427394;

			// aapt resource value: 0x7f0b0043
			public const int list_item_delete_button_background = 2131427395;

			// aapt resource value: 0x7f0b0044
			public const int list_item_delete_button_text = 2131427396;

			// aapt resource value: 0x7f0b0045
			public const int onroutetrip_ovinformation_delayed = 2131427397;

			static Color() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}

			private Color() {
			}
		}

		public class Dimension
		{

			// aapt resource value: 0x7f080003
			public const int abc_action_bar_default_height = 2131230723;

			// aapt resource value: 0x7f080004
			public const int abc_action_bar_icon_vertical_padding = 2131230724;

			// aapt resource value: 0x7f08000b
			public const int abc_action_bar_progress_bar_size = 2131230731;

			// aapt resource value: 0x7f08000a
			public const int abc_action_bar_stacked_max_height = 2131230730;

			// aapt resource value: 0x7f080002
			public const int abc_action_bar_stacked_tab_max_width = 2131230722;

			// aapt resource value: 0x7f080008
			public const int abc_action_bar_subtitle_bottom_margin = 2131230728;

			// aapt resource value: 0x7f080006
			public const int abc_action_bar_subtitle_text_size = 2131230726;

			// aapt resource value: 0x7f080007
			public const int abc_action_bar_subtitle_top_margin = 2131230727;

			// aapt resource value: 0x7f080005
			public const int abc_action_bar_title_text_size = 2131230725;

			// aapt resource value: 0x7f080009
			public const int abc_action_button_min_width = 2131230729;

			// aapt resource value: 0x7f080001
			public const int abc_config_prefDialogWidth = 2131230721;

			// aapt resource value: 0x7f080011
			public const int abc_dropdownitem_icon_width = 2131230737;

			// aapt resource value: 0x7f08000f
			public const int abc_dropdownitem_text_padding_left = 2131230735;

			// aapt resource value: 0x7f080010
			public const int abc_dropdownitem_text_padding_right = 2131230736;

			// aapt resource value: 0x7f08000c
			public const int abc_panel_menu_list_width = 2131230732;

			// aapt resource value: 0x7f08000e
			public const int abc_search_view_preferred_width = 2131230734;

			// aapt resource value: 0x7f08000d
			public const int abc_search_view_text_min_width = 2131230733;

			// aapt resource value: 0x7f080017
			public const int corner_radius = 2131230743;

			// aapt resource value: 0x7f080000
			public const int default_gap = 2131230720;

			// aapt resource value: 0x7f080014
			public const int dialog_fixed_height_major = 2131230740;

			// aapt resource value: 0x7f080015
			public const int dialog_fixed_height_minor = 2131230741;

			// aapt resource value: 0x7f080012
			public const int dialog_fixed_width_major = 2131230738;

			// aapt resource value: 0x7f080013
			public const int dialog_fixed_width_minor = 2131230739;

			// aapt resource value: 0x7f080016
			public const int homework_times = 2131230742;

			// aapt resource value: 0x7f08001d
			public const int onroute_button_height = 2131230749;

			// aapt resource value: 0x7f080019
			public const int tab_space = 2131230745;

			// aapt resource value: 0x7f08001b
			public const int tab_space_bottom_line = 2131230747;

			// aapt resource value: 0x7f08001a
			public const int tab_space_plus1 = 2131230746;

			// aapt resource value: 0x7f080018
			public const int tab_space_top = 2131230744;

			// aapt resource value: 0x7f08001c
			public const int tab_space_unselected_top = 2131230748;

			static Dimension() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}

			private Dimension() {
			}
		}

		public class Drawable
		{

			// aapt resource value: 0x7f020000
			public const int abc_ab_bottom_solid_dark_holo = 2130837504;

			// aapt resource value: 0x7f020001
			public const int abc_ab_bottom_solid_light_holo = 2130837505;

			// aapt resource value: 0x7f020002
			public const int abc_ab_bottom_transparent_dark_holo = 2130837506;

			// aapt resource value: 0x7f020003
			public const int abc_ab_bottom_transparent_light_holo = 2130837507;

			// aapt resource value: 0x7f020004
			public const int abc_ab_share_pack_holo_dark = 2130837508;

			// aapt resource value: 0x7f020005
			public const int abc_ab_share_pack_holo_light = 2130837509;

			// aapt resource value: 0x7f020006
			public const int abc_ab_solid_dark_holo = 2130837510;

			// aapt resource value: 0x7f020007
			public const int abc_ab_solid_light_holo = 2130837511;

			// aapt resource value: 0x7f020008
			public const int abc_ab_stacked_solid_dark_holo = 2130837512;

			// aapt resource value: 0x7f020009
			public const int abc_ab_stacked_solid_light_holo = 2130837513;

			// aapt resource value: 0x7f02000a
			public const int abc_ab_stacked_transparent_dark_holo = 2130837514;

			// aapt resource value: 0x7f02000b
			public const int abc_ab_stacked_transparent_light_holo = 2130837515;

			// aapt resource value: 0x7f02000c
			public const int abc_ab_transparent_dark_holo = 2130837516;

			// aapt resource value: 0x7f02000d
			public const int abc_ab_transparent_light_holo = 2130837517;

			// aapt resource value: 0x7f02000e
			public const int abc_cab_background_bottom_holo_dark = 2130837518;

			// aapt resource value: 0x7f02000f
			public const int abc_cab_background_bottom_holo_light = 2130837519;

			// aapt resource value: 0x7f020010
			public const int abc_cab_background_top_holo_dark = 2130837520;

			// aapt resource value: 0x7f020011
			public const int abc_cab_background_top_holo_light = 2130837521;

			// aapt resource value: 0x7f020012
			public const int abc_ic_ab_back_holo_dark = 2130837522;

			// aapt resource value: 0x7f020013
			public const int abc_ic_ab_back_holo_light = 2130837523;

			// aapt resource value: 0x7f020014
			public const int abc_ic_cab_done_holo_dark = 2130837524;

			// aapt resource value: 0x7f020015
			public const int abc_ic_cab_done_holo_light = 2130837525;

			// aapt resource value: 0x7f020016
			public const int abc_ic_clear = 2130837526;

			// aapt resource value: 0x7f020017
			public const int abc_ic_clear_disabled = 2130837527;

			// aapt resource value: 0x7f020018
			public const int abc_ic_clear_holo_light = 2130837528;

			// aapt resource value: 0x7f020019
			public const int abc_ic_clear_normal = 2130837529;

			// aapt resource value: 0x7f02001a
			public const int abc_ic_clear_search_api_disabled_holo_light = 2130837530;

			// aapt resource value: 0x7f02001b
			public const int abc_ic_clear_search_api_holo_light = 2130837531;

			// aapt resource value: 0x7f02001c
			public const int abc_ic_commit_search_api_holo_dark = 2130837532;

			// aapt resource value: 0x7f02001d
			public const int abc_ic_commit_search_api_holo_light = 2130837533;

			// aapt resource value: 0x7f02001e
			public const int abc_ic_go = 2130837534;

			// aapt resource value: 0x7f02001f
			public const int abc_ic_go_search_api_holo_light = 2130837535;

			// aapt resource value: 0x7f020020
			public const int abc_ic_menu_moreoverflow_normal_holo_dark = 2130837536;

			// aapt resource value: 0x7f020021
			public const int abc_ic_menu_moreoverflow_normal_holo_light = 2130837537;

			// aapt resource value: 0x7f020022
			public const int abc_ic_menu_share_holo_dark = 2130837538;

			// aapt resource value: 0x7f020023
			public const int abc_ic_menu_share_holo_light = 2130837539;

			// aapt resource value: 0x7f020024
			public const int abc_ic_search = 2130837540;

			// aapt resource value: 0x7f020025
			public const int abc_ic_search_api_holo_light = 2130837541;

			// aapt resource value: 0x7f020026
			public const int abc_ic_voice_search = 2130837542;

			// aapt resource value: 0x7f020027
			public const int abc_ic_voice_search_api_holo_light = 2130837543;

			// aapt resource value: 0x7f020028
			public const int abc_item_background_holo_dark = 2130837544;

			// aapt resource value: 0x7f020029
			public const int abc_item_background_holo_light = 2130837545;

			// aapt resource value: 0x7f02002a
			public const int abc_list_divider_holo_dark = 2130837546;

			// aapt resource value: 0x7f02002b
			public const int abc_list_divider_holo_light = 2130837547;

			// aapt resource value: 0x7f02002c
			public const int abc_list_focused_holo = 2130837548;

			// aapt resource value: 0x7f02002d
			public const int abc_list_longpressed_holo = 2130837549;

			// aapt resource value: 0x7f02002e
			public const int abc_list_pressed_holo_dark = 2130837550;

			// aapt resource value: 0x7f02002f
			public const int abc_list_pressed_holo_light = 2130837551;

			// aapt resource value: 0x7f020030
			public const int abc_list_selector_background_transition_holo_dark = 2130837552;

			// aapt resource value: 0x7f020031
			public const int abc_list_selector_background_transition_holo_light = 2130837553;

			// aapt resource value: 0x7f020032
			public const int abc_list_selector_disabled_holo_dark = 2130837554;

			// aapt resource value: 0x7f020033
			public const int abc_list_selector_disabled_holo_light = 2130837555;

			// aapt resource value: 0x7f020034
			public const int abc_list_selector_holo_dark = 2130837556;

			// aapt resource value: 0x7f020035
			public const int abc_list_selector_holo_light = 2130837557;

			// aapt resource value: 0x7f020036
			public const int abc_menu_dropdown_panel_holo_dark = 2130837558;

			// aapt resource value: 0x7f020037
			public const int abc_menu_dropdown_panel_holo_light = 2130837559;

			// aapt resource value: 0x7f020038
			public const int abc_menu_hardkey_panel_holo_dark = 2130837560;

			// aapt resource value: 0x7f020039
			public const int abc_menu_hardkey_panel_holo_light = 2130837561;

			// aapt resource value: 0x7f02003a
			public const int abc_search_dropdown_dark = 2130837562;

			// aapt resource value: 0x7f02003b
			public const int abc_search_dropdown_light = 2130837563;

			// aapt resource value: 0x7f02003c
			public const int abc_spinner_ab_default_holo_dark = 2130837564;

			// aapt resource value: 0x7f02003d
			public const int abc_spinner_ab_default_holo_light = 2130837565;

			// aapt resource value: 0x7f02003e
			public const int abc_spinner_ab_disabled_holo_dark = 2130837566;

			// aapt resource value: 0x7f02003f
			public const int abc_spinner_ab_disabled_holo_light = 2130837567;

			// aapt resource value: 0x7f020040
			public const int abc_spinner_ab_focused_holo_dark = 2130837568;

			// aapt resource value: 0x7f020041
			public const int abc_spinner_ab_focused_holo_light = 2130837569;

			// aapt resource value: 0x7f020042
			public const int abc_spinner_ab_holo_dark = 2130837570;

			// aapt resource value: 0x7f020043
			public const int abc_spinner_ab_holo_light = 2130837571;

			// aapt resource value: 0x7f020044
			public const int abc_spinner_ab_pressed_holo_dark = 2130837572;

			// aapt resource value: 0x7f020045
			public const int abc_spinner_ab_pressed_holo_light = 2130837573;

			// aapt resource value: 0x7f020046
			public const int abc_tab_indicator_ab_holo = 2130837574;

			// aapt resource value: 0x7f020047
			public const int abc_tab_selected_focused_holo = 2130837575;

			// aapt resource value: 0x7f020048
			public const int abc_tab_selected_holo = 2130837576;

			// aapt resource value: 0x7f020049
			public const int abc_tab_selected_pressed_holo = 2130837577;

			// aapt resource value: 0x7f02004a
			public const int abc_tab_unselected_pressed_holo = 2130837578;

			// aapt resource value: 0x7f02004b
			public const int abc_textfield_search_default_holo_dark = 2130837579;

			// aapt resource value: 0x7f02004c
			public const int abc_textfield_search_default_holo_light = 2130837580;

			// aapt resource value: 0x7f02004d
			public const int abc_textfield_search_right_default_holo_dark = 2130837581;

			// aapt resource value: 0x7f02004e
			public const int abc_textfield_search_right_default_holo_light = 2130837582;

			// aapt resource value: 0x7f02004f
			public const int abc_textfield_search_right_selected_holo_dark = 2130837583;

			// aapt resource value: 0x7f020050
			public const int abc_textfield_search_right_selected_holo_light = 2130837584;

			// aapt resource value: 0x7f020051
			public const int abc_textfield_search_selected_holo_dark = 2130837585;

			// aapt resource value: 0x7f020052
			public const int abc_textfield_search_selected_holo_light = 2130837586;

			// aapt resource value: 0x7f020053
			public const int abc_textfield_searchview_holo_dark = 2130837587;

			// aapt resource value: 0x7f020054
			public const int abc_textfield_searchview_holo_light = 2130837588;

			// aapt resource value: 0x7f020055
			public const int abc_textfield_searchview_right_holo_dark = 2130837589;

			// aapt resource value: 0x7f020056
			public const int abc_textfield_searchview_right_holo_light = 2130837590;

			// aapt resource value: 0x7f020057
			public const int actionbar_background = 2130837591;

			// aapt resource value: 0x7f020058
			public const int bar_blue = 2130837592;

			// aapt resource value: 0x7f020059
			public const int btnAdd = 2130837593;

			// aapt resource value: 0x7f02005a
			public const int btnInfo = 2130837594;

			// aapt resource value: 0x7f02005b
			public const int btnReload = 2130837595;

			// aapt resource value: 0x7f02005c
			public const int btnThuiswerkadvies = 2130837596;

			// aapt resource value: 0x7f02005d
			public const int bullet_bell = 2130837597;

			// aapt resource value: 0x7f02005e
			public const int button_blue = 2130837598;

			// aapt resource value: 0x7f02005f
			public const int checkmark = 2130837599;

			// aapt resource value: 0x7f020060
			public const int circle_gray = 2130837600;

			// aapt resource value: 0x7f020061
			public const int circle_green = 2130837601;

			// aapt resource value: 0x7f020062
			public const int common_signin_btn_icon_dark = 2130837602;

			// aapt resource value: 0x7f020063
			public const int common_signin_btn_icon_disabled_dark = 2130837603;

			// aapt resource value: 0x7f020064
			public const int common_signin_btn_icon_disabled_focus_dark = 2130837604;

			// aapt resource value: 0x7f020065
			public const int common_signin_btn_icon_disabled_focus_light = 2130837605;

			// aapt resource value: 0x7f020066
			public const int common_signin_btn_icon_disabled_light = 2130837606;

			// aapt resource value: 0x7f020067
			public const int common_signin_btn_icon_focus_dark = 2130837607;

			// aapt resource value: 0x7f020068
			public const int common_signin_btn_icon_focus_light = 2130837608;

			// aapt resource value: 0x7f020069
			public const int common_signin_btn_icon_light = 2130837609;

			// aapt resource value: 0x7f02006a
			public const int common_signin_btn_icon_normal_dark = 2130837610;

			// aapt resource value: 0x7f02006b
			public const int common_signin_btn_icon_normal_light = 2130837611;

			// aapt resource value: 0x7f02006c
			public const int common_signin_btn_icon_pressed_dark = 2130837612;

			// aapt resource value: 0x7f02006d
			public const int common_signin_btn_icon_pressed_light = 2130837613;

			// aapt resource value: 0x7f02006e
			public const int common_signin_btn_text_dark = 2130837614;

			// aapt resource value: 0x7f02006f
			public const int common_signin_btn_text_disabled_dark = 2130837615;

			// aapt resource value: 0x7f020070
			public const int common_signin_btn_text_disabled_focus_dark = 2130837616;

			// aapt resource value: 0x7f020071
			public const int common_signin_btn_text_disabled_focus_light = 2130837617;

			// aapt resource value: 0x7f020072
			public const int common_signin_btn_text_disabled_light = 2130837618;

			// aapt resource value: 0x7f020073
			public const int common_signin_btn_text_focus_dark = 2130837619;

			// aapt resource value: 0x7f020074
			public const int common_signin_btn_text_focus_light = 2130837620;

			// aapt resource value: 0x7f020075
			public const int common_signin_btn_text_light = 2130837621;

			// aapt resource value: 0x7f020076
			public const int common_signin_btn_text_normal_dark = 2130837622;

			// aapt resource value: 0x7f020077
			public const int common_signin_btn_text_normal_light = 2130837623;

			// aapt resource value: 0x7f020078
			public const int common_signin_btn_text_pressed_dark = 2130837624;

			// aapt resource value: 0x7f020079
			public const int common_signin_btn_text_pressed_light = 2130837625;

			// aapt resource value: 0x7f02007a
			public const int home_normal = 2130837626;

			// aapt resource value: 0x7f02007b
			public const int home_selected = 2130837627;

			// aapt resource value: 0x7f02007c
			public const int house = 2130837628;

			// aapt resource value: 0x7f02007d
			public const int ic_errorstatus = 2130837629;

			// aapt resource value: 0x7f02007e
			public const int ic_plusone_medium_off_client = 2130837630;

			// aapt resource value: 0x7f02007f
			public const int ic_plusone_small_off_client = 2130837631;

			// aapt resource value: 0x7f020080
			public const int ic_plusone_standard_off_client = 2130837632;

			// aapt resource value: 0x7f020081
			public const int ic_plusone_tall_off_client = 2130837633;

			// aapt resource value: 0x7f020082
			public const int ic_successstatus = 2130837634;

			// aapt resource value: 0x7f020083
			public const int icon = 2130837635;

			// aapt resource value: 0x7f020084
			public const int icon_alert = 2130837636;

			// aapt resource value: 0x7f020085
			public const int icon_alert_active = 2130837637;

			// aapt resource value: 0x7f020086
			public const int icon_arrow_right = 2130837638;

			// aapt resource value: 0x7f020087
			public const int icon_camera_pin = 2130837639;

			// aapt resource value: 0x7f020088
			public const int icon_speedlimit = 2130837640;

			// aapt resource value: 0x7f020089
			public const int icon_star = 2130837641;

			// aapt resource value: 0x7f02008a
			public const int icon_star_active = 2130837642;

			// aapt resource value: 0x7f02008b
			public const int icon_traject_drive = 2130837643;

			// aapt resource value: 0x7f02008c
			public const int icon_traject_settings = 2130837644;

			// aapt resource value: 0x7f02008d
			public const int iconSettings_normal = 2130837645;

			// aapt resource value: 0x7f02008e
			public const int iconSettings_selected = 2130837646;

			// aapt resource value: 0x7f02008f
			public const int info = 2130837647;

			// aapt resource value: 0x7f020090
			public const int map_normal = 2130837648;

			// aapt resource value: 0x7f020091
			public const int map_selected = 2130837649;

			// aapt resource value: 0x7f020092
			public const int messages_normal = 2130837650;

			// aapt resource value: 0x7f020093
			public const int messages_selected = 2130837651;

			// aapt resource value: 0x7f020094
			public const int MessageType_File = 2130837652;

			// aapt resource value: 0x7f020095
			public const int MessageType_Gevaar = 2130837653;

			// aapt resource value: 0x7f020096
			public const int MessageType_Ongeval = 2130837654;

			// aapt resource value: 0x7f020097
			public const int MessageType_Pechgeval = 2130837655;

			// aapt resource value: 0x7f020098
			public const int MessageType_Wegafsluiting = 2130837656;

			// aapt resource value: 0x7f020099
			public const int MessageType_WerkInUitvoering = 2130837657;

			// aapt resource value: 0x7f02009a
			public const int mr_ic_audio_vol = 2130837658;

			// aapt resource value: 0x7f02009b
			public const int mr_ic_media_route_connecting_holo_dark = 2130837659;

			// aapt resource value: 0x7f02009c
			public const int mr_ic_media_route_connecting_holo_light = 2130837660;

			// aapt resource value: 0x7f02009d
			public const int mr_ic_media_route_disabled_holo_dark = 2130837661;

			// aapt resource value: 0x7f02009e
			public const int mr_ic_media_route_disabled_holo_light = 2130837662;

			// aapt resource value: 0x7f02009f
			public const int mr_ic_media_route_holo_dark = 2130837663;

			// aapt resource value: 0x7f0200a0
			public const int mr_ic_media_route_holo_light = 2130837664;

			// aapt resource value: 0x7f0200a1
			public const int mr_ic_media_route_off_holo_dark = 2130837665;

			// aapt resource value: 0x7f0200a2
			public const int mr_ic_media_route_off_holo_light = 2130837666;

			// aapt resource value: 0x7f0200a3
			public const int mr_ic_media_route_on_0_holo_dark = 2130837667;

			// aapt resource value: 0x7f0200a4
			public const int mr_ic_media_route_on_0_holo_light = 2130837668;

			// aapt resource value: 0x7f0200a5
			public const int mr_ic_media_route_on_1_holo_dark = 2130837669;

			// aapt resource value: 0x7f0200a6
			public const int mr_ic_media_route_on_1_holo_light = 2130837670;

			// aapt resource value: 0x7f0200a7
			public const int mr_ic_media_route_on_2_holo_dark = 2130837671;

			// aapt resource value: 0x7f0200a8
			public const int mr_ic_media_route_on_2_holo_light = 2130837672;

			// aapt resource value: 0x7f0200a9
			public const int mr_ic_media_route_on_holo_dark = 2130837673;

			// aapt resource value: 0x7f0200aa
			public const int mr_ic_media_route_on_holo_light = 2130837674;

			// aapt resource value: 0x7f0200ab
			public const int myroutes_normal = 2130837675;

			// aapt resource value: 0x7f0200ac
			public const int myroutes_selected = 2130837676;

			// aapt resource value: 0x7f0200ad
			public const int onroute_vidmessage_indicator = 2130837677;

			// aapt resource value: 0x7f0200ae
			public const int powered_by_google_dark = 2130837678;

			// aapt resource value: 0x7f0200af
			public const int powered_by_google_light = 2130837679;

			// aapt resource value: 0x7f0200b0
			public const int progressbar_green = 2130837680;

			// aapt resource value: 0x7f0200b1
			public const int progressbar_red = 2130837681;

			// aapt resource value: 0x7f0200b2
			public const int progressbar_yellow = 2130837682;

			// aapt resource value: 0x7f0200b3
			public const int roundedbg = 2130837683;

			// aapt resource value: 0x7f0200b4
			public const int roundedbgdark = 2130837684;

			// aapt resource value: 0x7f0200b5
			public const int search_normal = 2130837685;

			// aapt resource value: 0x7f0200b6
			public const int search_selected = 2130837686;

			// aapt resource value: 0x7f0200b7
			public const int splash_groen = 2130837687;

			// aapt resource value: 0x7f0200b8
			public const int splash_rood = 2130837688;

			// aapt resource value: 0x7f0200b9
			public const int tab_focus = 2130837689;

			// aapt resource value: 0x7f0200ba
			public const int tab_indicator = 2130837690;

			// aapt resource value: 0x7f0200bb
			public const int tab_mapview = 2130837691;

			// aapt resource value: 0x7f0200bc
			public const int tab_messages = 2130837692;

			// aapt resource value: 0x7f0200bd
			public const int tab_myroutes = 2130837693;

			// aapt resource value: 0x7f0200be
			public const int tab_selected = 2130837694;

			// aapt resource value: 0x7f0200bf
			public const int tab_settings = 2130837695;

			// aapt resource value: 0x7f0200c0
			public const int tab_unselected = 2130837696;

			// aapt resource value: 0x7f0200c1
			public const int target = 2130837697;

			// aapt resource value: 0x7f0200c2
			public const int gardevik_btn_check_off_holo_light = 2130837698;

			// aapt resource value: 0x7f0200c3
			public const int gardevik_btn_check_on_holo_light = 2130837699;

			// aapt resource value: 0x7f0200c4
			public const int vidmessage_default = 2130837700;

			// aapt resource value: 0x7f0200c5
			public const int vidmessage_evenementen = 2130837701;

			// aapt resource value: 0x7f0200c6
			public const int vidmessage_file = 2130837702;

			// aapt resource value: 0x7f0200c7
			public const int vidmessage_gesloten_verklaringen = 2130837703;

			// aapt resource value: 0x7f0200c8
			public const int vidmessage_incident = 2130837704;

			// aapt resource value: 0x7f0200c9
			public const int vidmessage_omrij_adviezen = 2130837705;

			// aapt resource value: 0x7f0200ca
			public const int vidmessage_ongevallen = 2130837706;

			// aapt resource value: 0x7f0200cb
			public const int vidmessage_rijbaanafsluitingen = 2130837707;

			// aapt resource value: 0x7f0200cc
			public const int vidmessage_spookrijders = 2130837708;

			// aapt resource value: 0x7f0200cd
			public const int vidmessage_strookbeperkingen = 2130837709;

			// aapt resource value: 0x7f0200ce
			public const int vidmessage_verkeersmanagement_info = 2130837710;

			// aapt resource value: 0x7f0200cf
			public const int vidmessage_wegwerkzaamheden = 2130837711;

			// aapt resource value: 0x7f0200d0
			public const int vidmessage_wegwerkzaamheden_actueel = 2130837712;

			// aapt resource value: 0x7f0200d1
			public const int vidmessage_wegwerkzaamheden_verwacht = 2130837713;

			// aapt resource value: 0x7f0200d2
			public const int work = 2130837714;

			// aapt resource value: 0x7f0200d3
			public const int MapTabIcon = 2130837715;

			// aapt resource value: 0x7f0200d4
			public const int MessagesTabIcon = 2130837716;

			// aapt resource value: 0x7f0200d5
			public const int RoundedBlue = 2130837717;

			// aapt resource value: 0x7f0200d6
			public const int RoutesTabIcon = 2130837718;

			// aapt resource value: 0x7f0200d7
			public const int SettingsTabIcon = 2130837719;

			// aapt resource value: 0x7f0200d8
			public const int ShapeGeldGabWitBorder = 2130837720;

			// aapt resource value: 0x7f0200d9
			public const int ShapeGeldGabWithBorderBlue = 2130837721;

			// aapt resource value: 0x7f0200da
			public const int Splash = 2130837722;

			// aapt resource value: 0x7f0200db
			public const int alert_18_off = 2130837723;

			// aapt resource value: 0x7f0200dc
			public const int alert_on_18 = 2130837724;

			// aapt resource value: 0x7f0200dd
			public const int arrow = 2130837725;

			// aapt resource value: 0x7f0200de
			public const int camera_dark = 2130837726;

			// aapt resource value: 0x7f0200df
			public const int favorite_18 = 2130837727;

			// aapt resource value: 0x7f0200e0
			public const int favorite_18_empty = 2130837728;

			// aapt resource value: 0x7f0200e1
			public const int onroute_evaluation_radio_state_off = 2130837729;

			// aapt resource value: 0x7f0200e2
			public const int onroute_evaluation_radio_state_on = 2130837730;

			// aapt resource value: 0x7f0200e3
			public const int onroutetrip_maxspeed = 2130837731;

			// aapt resource value: 0x7f0200e4
			public const int pin = 2130837732;

			// aapt resource value: 0x7f0200e5
			public const int play_32 = 2130837733;

			// aapt resource value: 0x7f0200e6
			public const int plus = 2130837734;

			// aapt resource value: 0x7f0200e7
			public const int refresh = 2130837735;

			// aapt resource value: 0x7f0200e8
			public const int settings_32 = 2130837736;

			// aapt resource value: 0x7f0200e9
			public const int woningiconfinal800x800transparantvoorflats = 2130837737;

			static Drawable() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}

			private Drawable() {
			}
		}

		public class Id
		{

			// aapt resource value: 0x7f07003f
			public const int action_bar = 2131165247;

			// aapt resource value: 0x7f070038
			public const int action_bar_activity_content = 2131165240;

			// aapt resource value: 0x7f07003e
			public const int action_bar_container = 2131165246;

			// aapt resource value: 0x7f070042
			public const int action_bar_overlay_layout = 2131165250;

			// aapt resource value: 0x7f07003d
			public const int action_bar_root = 2131165245;

			// aapt resource value: 0x7f070046
			public const int action_bar_subtitle = 2131165254;

			// aapt resource value: 0x7f070045
			public const int action_bar_title = 2131165253;

			// aapt resource value: 0x7f070040
			public const int action_context_bar = 2131165248;

			// aapt resource value: 0x7f070039
			public const int action_menu_divider = 2131165241;

			// aapt resource value: 0x7f07003a
			public const int action_menu_presenter = 2131165242;

			// aapt resource value: 0x7f070047
			public const int action_mode_close_button = 2131165255;

			// aapt resource value: 0x7f070048
			public const int activity_chooser_view_content = 2131165256;

			// aapt resource value: 0x7f070002
			public const int alignBounds = 2131165186;

			// aapt resource value: 0x7f070003
			public const int alignMargins = 2131165187;

			// aapt resource value: 0x7f070030
			public const int always = 2131165232;

			// aapt resource value: 0x7f070035
			public const int beginning = 2131165237;

			// aapt resource value: 0x7f070022
			public const int book_now = 2131165218;

			// aapt resource value: 0x7f070005
			public const int bottom = 2131165189;

			// aapt resource value: 0x7f070072
			public const int btnExtensionBuy = 2131165298;

			// aapt resource value: 0x7f070073
			public const int btnExtensionRestore = 2131165299;

			// aapt resource value: 0x7f0700f2
			public const int btnSwitchExtra1 = 2131165426;

			// aapt resource value: 0x7f0700ea
			public const int btnTopLeft = 2131165418;

			// aapt resource value: 0x7f0700ee
			public const int btnTopRight = 2131165422;

			// aapt resource value: 0x7f0700e5
			public const int buttonBarItemLeft = 2131165413;

			// aapt resource value: 0x7f0700e7
			public const int buttonBarItemRight = 2131165415;

			// aapt resource value: 0x7f07008a
			public const int buttonClose = 2131165322;

			// aapt resource value: 0x7f0700d9
			public const int buttonForgetPassword = 2131165401;

			// aapt resource value: 0x7f0700d7
			public const int buttonLogin = 2131165399;

			// aapt resource value: 0x7f070074
			public const int buttonLogout = 2131165300;

			// aapt resource value: 0x7f070088
			public const int buttonNext = 2131165320;

			// aapt resource value: 0x7f0700b0
			public const int buttonNo = 2131165360;

			// aapt resource value: 0x7f070093
			public const int buttonOV = 2131165331;

			// aapt resource value: 0x7f0700d8
			public const int buttonRegister = 2131165400;

			// aapt resource value: 0x7f070084
			public const int buttonSave = 2131165316;

			// aapt resource value: 0x7f0700f1
			public const int buttonSendLogs = 2131165425;

			// aapt resource value: 0x7f070087
			public const int buttonSkip = 2131165319;

			// aapt resource value: 0x7f0700ac
			public const int buttonStop = 2131165356;

			// aapt resource value: 0x7f0700b1
			public const int buttonYes = 2131165361;

			// aapt resource value: 0x7f0700e3
			public const int button_accept = 2131165411;

			// aapt resource value: 0x7f0700e1
			public const int button_view_agreement = 2131165409;

			// aapt resource value: 0x7f07001c
			public const int buyButton = 2131165212;

			// aapt resource value: 0x7f070021
			public const int buy_now = 2131165217;

			// aapt resource value: 0x7f070020
			public const int buy_with_google = 2131165216;

			// aapt resource value: 0x7f07000c
			public const int center = 2131165196;

			// aapt resource value: 0x7f07000a
			public const int center_horizontal = 2131165194;

			// aapt resource value: 0x7f070008
			public const int center_vertical = 2131165192;

			// aapt resource value: 0x7f0700c0
			public const int checkBoxActive = 2131165376;

			// aapt resource value: 0x7f0700e0
			public const int checkBoxTermsAndConditions = 2131165408;

			// aapt resource value: 0x7f070050
			public const int checkbox = 2131165264;

			// aapt resource value: 0x7f070023
			public const int classic = 2131165219;

			// aapt resource value: 0x7f07000f
			public const int clip_horizontal = 2131165199;

			// aapt resource value: 0x7f07000e
			public const int clip_vertical = 2131165198;

			// aapt resource value: 0x7f070032
			public const int collapseActionView = 2131165234;

			// aapt resource value: 0x7f07004b
			public const int default_activity_button = 2131165259;

			// aapt resource value: 0x7f070033
			public const int dialog = 2131165235;

			// aapt resource value: 0x7f07002d
			public const int disableHome = 2131165229;

			// aapt resource value: 0x7f070034
			public const int dropdown = 2131165236;

			// aapt resource value: 0x7f070079
			public const int editText = 2131165305;

			// aapt resource value: 0x7f0700d1
			public const int editTextName = 2131165393;

			// aapt resource value: 0x7f0700b2
			public const int editTextRouteName = 2131165362;

			// aapt resource value: 0x7f0700d4
			public const int editTextUserEmail = 2131165396;

			// aapt resource value: 0x7f0700dc
			public const int editTextUserEmail1 = 2131165404;

			// aapt resource value: 0x7f0700dd
			public const int editTextUserEmail2 = 2131165405;

			// aapt resource value: 0x7f0700db
			public const int editTextUserName = 2131165403;

			// aapt resource value: 0x7f0700d5
			public const int editTextUserPassword = 2131165397;

			// aapt resource value: 0x7f0700de
			public const int editTextUserPassword1 = 2131165406;

			// aapt resource value: 0x7f0700df
			public const int editTextUserPassword2 = 2131165407;

			// aapt resource value: 0x7f070053
			public const int edit_query = 2131165267;

			// aapt resource value: 0x7f070011
			public const int end = 2131165201;

			// aapt resource value: 0x7f070049
			public const int expand_activities_button = 2131165257;

			// aapt resource value: 0x7f07004f
			public const int expanded_menu = 2131165263;

			// aapt resource value: 0x7f07000d
			public const int fill = 2131165197;

			// aapt resource value: 0x7f07000b
			public const int fill_horizontal = 2131165195;

			// aapt resource value: 0x7f070009
			public const int fill_vertical = 2131165193;

			// aapt resource value: 0x7f070099
			public const int frameLayout1 = 2131165337;

			// aapt resource value: 0x7f070080
			public const int frameLayoutContent = 2131165312;

			// aapt resource value: 0x7f070063
			public const int frameLayoutFragment = 2131165283;

			// aapt resource value: 0x7f07007a
			public const int frameLayoutList = 2131165306;

			// aapt resource value: 0x7f070024
			public const int grayscale = 2131165220;

			// aapt resource value: 0x7f0700a3
			public const int gridViewMessages = 2131165347;

			// aapt resource value: 0x7f070017
			public const int holo_dark = 2131165207;

			// aapt resource value: 0x7f070018
			public const int holo_light = 2131165208;

			// aapt resource value: 0x7f070037
			public const int home = 2131165239;

			// aapt resource value: 0x7f07002a
			public const int homeAsUp = 2131165226;

			// aapt resource value: 0x7f070000
			public const int horizontal = 2131165184;

			// aapt resource value: 0x7f070016
			public const int hybrid = 2131165206;

			// aapt resource value: 0x7f07004d
			public const int icon = 2131165261;

			// aapt resource value: 0x7f07002f
			public const int ifRoom = 2131165231;

			// aapt resource value: 0x7f07004a
			public const int image = 2131165258;

			// aapt resource value: 0x7f070112
			public const int imageButtonAlertSettings = 2131165458;

			// aapt resource value: 0x7f070111
			public const int imageButtonFavorite = 2131165457;

			// aapt resource value: 0x7f070113
			public const int imageButtonSettings = 2131165459;

			// aapt resource value: 0x7f070114
			public const int imageButtonTripStart = 2131165460;

			// aapt resource value: 0x7f0700b4
			public const int imageHome = 2131165364;

			// aapt resource value: 0x7f07007d
			public const int imageView = 2131165309;

			// aapt resource value: 0x7f0700fd
			public const int imageViewIndicator = 2131165437;

			// aapt resource value: 0x7f07011b
			public const int imageViewSign = 2131165467;

			// aapt resource value: 0x7f070083
			public const int imageViewTarget = 2131165315;

			// aapt resource value: 0x7f0700be
			public const int imageWork = 2131165374;

			// aapt resource value: 0x7f0700bd
			public const int imgBtnThuiswerkAdviesInfo = 2131165373;

			// aapt resource value: 0x7f0700eb
			public const int imgBtnTopLeft = 2131165419;

			// aapt resource value: 0x7f0700ef
			public const int imgBtnTopRight = 2131165423;

			// aapt resource value: 0x7f0700e8
			public const int imgButtonTopRight = 2131165416;

			// aapt resource value: 0x7f07009a
			public const int imgMaxSpeed = 2131165338;

			// aapt resource value: 0x7f070075
			public const int inc_blue = 2131165301;

			// aapt resource value: 0x7f07005f
			public const int inc_top = 2131165279;

			// aapt resource value: 0x7f070066
			public const int layoutDelayMins = 2131165286;

			// aapt resource value: 0x7f070071
			public const int layoutExtensionButton = 2131165297;

			// aapt resource value: 0x7f07006f
			public const int layoutExtensionDescription = 2131165295;

			// aapt resource value: 0x7f0700a4
			public const int layoutMessage = 2131165348;

			// aapt resource value: 0x7f0700a5
			public const int layoutMessageTitle = 2131165349;

			// aapt resource value: 0x7f0700a2
			public const int layoutMessages = 2131165346;

			// aapt resource value: 0x7f070006
			public const int left = 2131165190;

			// aapt resource value: 0x7f070089
			public const int linearLayout = 2131165321;

			// aapt resource value: 0x7f070062
			public const int linearLayout1 = 2131165282;

			// aapt resource value: 0x7f0700bb
			public const int linearLayout2 = 2131165371;

			// aapt resource value: 0x7f0700ed
			public const int linearLayout3 = 2131165421;

			// aapt resource value: 0x7f070110
			public const int linearLayoutActionButtons = 2131165456;

			// aapt resource value: 0x7f0700bf
			public const int linearLayoutActive = 2131165375;

			// aapt resource value: 0x7f0700a9
			public const int linearLayoutAlternatives = 2131165353;

			// aapt resource value: 0x7f0700f8
			public const int linearLayoutBackground = 2131165432;

			// aapt resource value: 0x7f070086
			public const int linearLayoutButtons = 2131165318;

			// aapt resource value: 0x7f070107
			public const int linearLayoutConten = 2131165447;

			// aapt resource value: 0x7f070078
			public const int linearLayoutContent = 2131165304;

			// aapt resource value: 0x7f0700c2
			public const int linearLayoutDays = 2131165378;

			// aapt resource value: 0x7f07009f
			public const int linearLayoutDelayTime = 2131165343;

			// aapt resource value: 0x7f0700ad
			public const int linearLayoutDescription = 2131165357;

			// aapt resource value: 0x7f070097
			public const int linearLayoutDetails = 2131165335;

			// aapt resource value: 0x7f0700da
			public const int linearLayoutFields = 2131165402;

			// aapt resource value: 0x7f070061
			public const int linearLayoutFragment = 2131165281;

			// aapt resource value: 0x7f0700b3
			public const int linearLayoutHomeWork = 2131165363;

			// aapt resource value: 0x7f070085
			public const int linearLayoutList = 2131165317;

			// aapt resource value: 0x7f0700d6
			public const int linearLayoutLoginButtons = 2131165398;

			// aapt resource value: 0x7f0700d3
			public const int linearLayoutLoginFields = 2131165395;

			// aapt resource value: 0x7f0700fa
			public const int linearLayoutMap = 2131165434;

			// aapt resource value: 0x7f0700cb
			public const int linearLayoutMaxDelay = 2131165387;

			// aapt resource value: 0x7f070098
			public const int linearLayoutMaxSpeed = 2131165336;

			// aapt resource value: 0x7f070094
			public const int linearLayoutName = 2131165332;

			// aapt resource value: 0x7f070108
			public const int linearLayoutNameLine = 2131165448;

			// aapt resource value: 0x7f070069
			public const int linearLayoutNotifications = 2131165289;

			// aapt resource value: 0x7f0700ae
			public const int linearLayoutQuestion = 2131165358;

			// aapt resource value: 0x7f07006c
			public const int linearLayoutRegion = 2131165292;

			// aapt resource value: 0x7f07009c
			public const int linearLayoutRemainingTime = 2131165340;

			// aapt resource value: 0x7f070102
			public const int linearLayoutRouteAlternative = 2131165442;

			// aapt resource value: 0x7f070100
			public const int linearLayoutRouteFavorite = 2131165440;

			// aapt resource value: 0x7f0700c1
			public const int linearLayoutSettings = 2131165377;

			// aapt resource value: 0x7f07011a
			public const int linearLayoutSign = 2131165466;

			// aapt resource value: 0x7f0700ce
			public const int linearLayoutSound = 2131165390;

			// aapt resource value: 0x7f070120
			public const int linearLayoutTabContent = 2131165472;

			// aapt resource value: 0x7f0700c5
			public const int linearLayoutTimeFrom = 2131165381;

			// aapt resource value: 0x7f0700c8
			public const int linearLayoutTimeTo = 2131165384;

			// aapt resource value: 0x7f070090
			public const int linearLayoutTotalDelayTime = 2131165328;

			// aapt resource value: 0x7f07008d
			public const int linearLayoutTotalTravelTime = 2131165325;

			// aapt resource value: 0x7f07010c
			public const int linearLayoutTravelDelay = 2131165452;

			// aapt resource value: 0x7f07010d
			public const int linearLayoutTravelDistance = 2131165453;

			// aapt resource value: 0x7f070109
			public const int linearLayoutTravelTime = 2131165449;

			// aapt resource value: 0x7f070116
			public const int linearText = 2131165462;

			// aapt resource value: 0x7f070115
			public const int listItemGardevikMessage = 2131165461;

			// aapt resource value: 0x7f070026
			public const int listMode = 2131165222;

			// aapt resource value: 0x7f070077
			public const int listView = 2131165303;

			// aapt resource value: 0x7f0700ab
			public const int listViewAlternatives = 2131165355;

			// aapt resource value: 0x7f070076
			public const int listViewMyRouteSettings = 2131165302;

			// aapt resource value: 0x7f07004c
			public const int list_item = 2131165260;

			// aapt resource value: 0x7f07011e
			public const int loadingImage = 2131165470;

			// aapt resource value: 0x7f07011c
			public const int loadingProgressBar = 2131165468;

			// aapt resource value: 0x7f07011f
			public const int loadingProgressWheel = 2131165471;

			// aapt resource value: 0x7f07001e
			public const int match_parent = 2131165214;

			// aapt resource value: 0x7f070124
			public const int media_route_control_frame = 2131165476;

			// aapt resource value: 0x7f070125
			public const int media_route_disconnect_button = 2131165477;

			// aapt resource value: 0x7f070121
			public const int media_route_list = 2131165473;

			// aapt resource value: 0x7f070122
			public const int media_route_volume_layout = 2131165474;

			// aapt resource value: 0x7f070123
			public const int media_route_volume_slider = 2131165475;

			// aapt resource value: 0x7f070036
			public const int middle = 2131165238;

			// aapt resource value: 0x7f070025
			public const int monochrome = 2131165221;

			// aapt resource value: 0x7f07002e
			public const int never = 2131165230;

			// aapt resource value: 0x7f070012
			public const int none = 2131165202;

			// aapt resource value: 0x7f070013
			public const int normal = 2131165203;

			// aapt resource value: 0x7f070019
			public const int production = 2131165209;

			// aapt resource value: 0x7f07007b
			public const int progressBar = 2131165307;

			// aapt resource value: 0x7f0700b8
			public const int progressBarGreen = 2131165368;

			// aapt resource value: 0x7f0700ba
			public const int progressBarRed = 2131165370;

			// aapt resource value: 0x7f0700b9
			public const int progressBarYellow = 2131165369;

			// aapt resource value: 0x7f07003b
			public const int progress_circular = 2131165243;

			// aapt resource value: 0x7f07003c
			public const int progress_horizontal = 2131165244;

			// aapt resource value: 0x7f070052
			public const int radio = 2131165266;

			// aapt resource value: 0x7f070060
			public const int relativeLayout1 = 2131165280;

			// aapt resource value: 0x7f0700e4
			public const int relativeLayoutBar = 2131165412;

			// aapt resource value: 0x7f070065
			public const int relativeLayoutContent = 2131165285;

			// aapt resource value: 0x7f07007c
			public const int relativeLayoutImage = 2131165308;

			// aapt resource value: 0x7f070081
			public const int relativeLayoutMap = 2131165313;

			// aapt resource value: 0x7f070082
			public const int relativeLayoutTarget = 2131165314;

			// aapt resource value: 0x7f070007
			public const int right = 2131165191;

			// aapt resource value: 0x7f07001a
			public const int sandbox = 2131165210;

			// aapt resource value: 0x7f070014
			public const int satellite = 2131165204;

			// aapt resource value: 0x7f070064
			public const int scrollView = 2131165284;

			// aapt resource value: 0x7f0700d2
			public const int scrollView1 = 2131165394;

			// aapt resource value: 0x7f070055
			public const int search_badge = 2131165269;

			// aapt resource value: 0x7f070054
			public const int search_bar = 2131165268;

			// aapt resource value: 0x7f070056
			public const int search_button = 2131165270;

			// aapt resource value: 0x7f07005b
			public const int search_close_btn = 2131165275;

			// aapt resource value: 0x7f070057
			public const int search_edit_frame = 2131165271;

			// aapt resource value: 0x7f07005d
			public const int search_go_btn = 2131165277;

			// aapt resource value: 0x7f070058
			public const int search_mag_icon = 2131165272;

			// aapt resource value: 0x7f070059
			public const int search_plate = 2131165273;

			// aapt resource value: 0x7f07005a
			public const int search_src_text = 2131165274;

			// aapt resource value: 0x7f07005e
			public const int search_voice_btn = 2131165278;

			// aapt resource value: 0x7f07001d
			public const int selectionDetails = 2131165213;

			// aapt resource value: 0x7f070051
			public const int shortcut = 2131165265;

			// aapt resource value: 0x7f07002c
			public const int showCustom = 2131165228;

			// aapt resource value: 0x7f070029
			public const int showHome = 2131165225;

			// aapt resource value: 0x7f07002b
			public const int showTitle = 2131165227;

			// aapt resource value: 0x7f070041
			public const int split_action_bar = 2131165249;

			// aapt resource value: 0x7f070010
			public const int start = 2131165200;

			// aapt resource value: 0x7f07001b
			public const int strict_sandbox = 2131165211;

			// aapt resource value: 0x7f07005c
			public const int submit_area = 2131165276;

			// aapt resource value: 0x7f070027
			public const int tabMode = 2131165223;

			// aapt resource value: 0x7f070015
			public const int terrain = 2131165205;

			// aapt resource value: 0x7f0700e6
			public const int textBarPageTitle = 2131165414;

			// aapt resource value: 0x7f0700f9
			public const int textView = 2131165433;

			// aapt resource value: 0x7f0700f0
			public const int textView1 = 2131165424;

			// aapt resource value: 0x7f0700f7
			public const int textView2 = 2131165431;

			// aapt resource value: 0x7f070105
			public const int textViewAlternativeDescription = 2131165445;

			// aapt resource value: 0x7f070104
			public const int textViewAlternativeRouteName = 2131165444;

			// aapt resource value: 0x7f070106
			public const int textViewAlternativeTravelTime = 2131165446;

			// aapt resource value: 0x7f0700aa
			public const int textViewAlternatives = 2131165354;

			// aapt resource value: 0x7f0700c3
			public const int textViewDaysTitle = 2131165379;

			// aapt resource value: 0x7f0700c4
			public const int textViewDaysValue = 2131165380;

			// aapt resource value: 0x7f0700fc
			public const int textViewDelayTime = 2131165436;

			// aapt resource value: 0x7f0700a0
			public const int textViewDelayTitle = 2131165344;

			// aapt resource value: 0x7f0700a1
			public const int textViewDelayValue = 2131165345;

			// aapt resource value: 0x7f07007f
			public const int textViewDescription = 2131165311;

			// aapt resource value: 0x7f07010e
			public const int textViewDistanceTitle = 2131165454;

			// aapt resource value: 0x7f07010f
			public const int textViewDistanceValue = 2131165455;

			// aapt resource value: 0x7f0700ff
			public const int textViewExtra = 2131165439;

			// aapt resource value: 0x7f0700cc
			public const int textViewMaxDelayTitle = 2131165388;

			// aapt resource value: 0x7f0700cd
			public const int textViewMaxDelayValue = 2131165389;

			// aapt resource value: 0x7f07009b
			public const int textViewMaxSpeed = 2131165339;

			// aapt resource value: 0x7f0700a8
			public const int textViewMessageText = 2131165352;

			// aapt resource value: 0x7f0700a7
			public const int textViewMessageTime = 2131165351;

			// aapt resource value: 0x7f0700a6
			public const int textViewMessageTitle = 2131165350;

			// aapt resource value: 0x7f07007e
			public const int textViewName = 2131165310;

			// aapt resource value: 0x7f0700af
			public const int textViewQuestion = 2131165359;

			// aapt resource value: 0x7f07006d
			public const int textViewRegionTitle = 2131165293;

			// aapt resource value: 0x7f07006e
			public const int textViewRegionValue = 2131165294;

			// aapt resource value: 0x7f07009d
			public const int textViewRemaining = 2131165341;

			// aapt resource value: 0x7f07009e
			public const int textViewRemainingTime = 2131165342;

			// aapt resource value: 0x7f070103
			public const int textViewRouteAlternativeTitle = 2131165443;

			// aapt resource value: 0x7f070101
			public const int textViewRouteDescription = 2131165441;

			// aapt resource value: 0x7f070095
			public const int textViewRouteName = 2131165333;

			// aapt resource value: 0x7f0700cf
			public const int textViewSoundTitle = 2131165391;

			// aapt resource value: 0x7f0700d0
			public const int textViewSoundValue = 2131165392;

			// aapt resource value: 0x7f07011d
			public const int textViewStatus = 2131165469;

			// aapt resource value: 0x7f0700fe
			public const int textViewTime = 2131165438;

			// aapt resource value: 0x7f0700c6
			public const int textViewTimeFromTitle = 2131165382;

			// aapt resource value: 0x7f0700c7
			public const int textViewTimeFromValue = 2131165383;

			// aapt resource value: 0x7f0700c9
			public const int textViewTimeToTitle = 2131165385;

			// aapt resource value: 0x7f0700ca
			public const int textViewTimeToValue = 2131165386;

			// aapt resource value: 0x7f0700f5
			public const int textViewTitle = 2131165429;

			// aapt resource value: 0x7f070091
			public const int textViewTotalDelayTimeTitle = 2131165329;

			// aapt resource value: 0x7f070092
			public const int textViewTotalDelayTimeValue = 2131165330;

			// aapt resource value: 0x7f07008e
			public const int textViewTotalTravelTimeTitle = 2131165326;

			// aapt resource value: 0x7f07008f
			public const int textViewTotalTravelTimeValue = 2131165327;

			// aapt resource value: 0x7f070096
			public const int textViewTrajectName = 2131165334;

			// aapt resource value: 0x7f07008b
			public const int textViewTrajectNameTitle = 2131165323;

			// aapt resource value: 0x7f07008c
			public const int textViewTrajectNameValue = 2131165324;

			// aapt resource value: 0x7f0700fb
			public const int textViewTravelTime = 2131165435;

			// aapt resource value: 0x7f07010a
			public const int textViewTravelTimeTitle = 2131165450;

			// aapt resource value: 0x7f07010b
			public const int textViewTravelTimeValue = 2131165451;

			// aapt resource value: 0x7f0700f6
			public const int textViewValue = 2131165430;

			// aapt resource value: 0x7f0700f3
			public const int textViewVersion = 2131165427;

			// aapt resource value: 0x7f0700b7
			public const int textviewDelayTimeFull = 2131165367;

			// aapt resource value: 0x7f0700b6
			public const int textviewDelayTimeHalf = 2131165366;

			// aapt resource value: 0x7f0700b5
			public const int textviewDelayTimeZero = 2131165365;

			// aapt resource value: 0x7f0700bc
			public const int textviewHomeWorkAdvice = 2131165372;

			// aapt resource value: 0x7f070117
			public const int textviewRoad = 2131165463;

			// aapt resource value: 0x7f070119
			public const int textviewSubtitle = 2131165465;

			// aapt resource value: 0x7f070118
			public const int textviewTitle = 2131165464;

			// aapt resource value: 0x7f07004e
			public const int title = 2131165262;

			// aapt resource value: 0x7f07006b
			public const int toggleNotifications = 2131165291;

			// aapt resource value: 0x7f070004
			public const int top = 2131165188;

			// aapt resource value: 0x7f0700e9
			public const int topBar = 2131165417;

			// aapt resource value: 0x7f070043
			public const int top_action_bar = 2131165251;

			// aapt resource value: 0x7f070067
			public const int txtAcceptedDelay = 2131165287;

			// aapt resource value: 0x7f070068
			public const int txtAcceptedDelayValue = 2131165288;

			// aapt resource value: 0x7f0700f4
			public const int txtDeviceUid = 2131165428;

			// aapt resource value: 0x7f070070
			public const int txtExtensionDescription = 2131165296;

			// aapt resource value: 0x7f07006a
			public const int txtNotifications = 2131165290;

			// aapt resource value: 0x7f0700ec
			public const int txtTopTitle = 2131165420;

			// aapt resource value: 0x7f070044
			public const int up = 2131165252;

			// aapt resource value: 0x7f070028
			public const int useLogo = 2131165224;

			// aapt resource value: 0x7f070001
			public const int vertical = 2131165185;

			// aapt resource value: 0x7f0700e2
			public const int webView = 2131165410;

			// aapt resource value: 0x7f070031
			public const int withText = 2131165233;

			// aapt resource value: 0x7f07001f
			public const int wrap_content = 2131165215;

			// aapt resource value: 0x7f070126
			public const int adLayout = 2131165478;

			// aapt resource value: 0x7f070127
			public const int btnAccept = 2131165479;

			// aapt resource value: 0x7f070128
			public const int btnAlertSettings = 2131165480;

			// aapt resource value: 0x7f070129
			public const int btnClose = 2131165481;

			// aapt resource value: 0x7f07012a
			public const int btnFavorite = 2131165482;

			// aapt resource value: 0x7f07012b
			public const int btnNext = 2131165483;

			// aapt resource value: 0x7f07012c
			public const int btnNo = 2131165484;

			// aapt resource value: 0x7f07012d
			public const int btnOvInformation = 2131165485;

			// aapt resource value: 0x7f07012e
			public const int btnSave = 2131165486;

			// aapt resource value: 0x7f07012f
			public const int btnSendLogs = 2131165487;

			// aapt resource value: 0x7f070130
			public const int btnSettings = 2131165488;

			// aapt resource value: 0x7f070131
			public const int btnSkip = 2131165489;

			// aapt resource value: 0x7f070132
			public const int btnStop = 2131165490;

			// aapt resource value: 0x7f070133
			public const int btnTripStart = 2131165491;

			// aapt resource value: 0x7f070134
			public const int btnYes = 2131165492;

			// aapt resource value: 0x7f070135
			public const int button_login = 2131165493;

			// aapt resource value: 0x7f070136
			public const int button_passwordforget = 2131165494;

			// aapt resource value: 0x7f070137
			public const int button_register = 2131165495;

			// aapt resource value: 0x7f070138
			public const int button_viewagreement = 2131165496;

			// aapt resource value: 0x7f070139
			public const int check_box_termsandconditions = 2131165497;

			// aapt resource value: 0x7f07013a
			public const int container = 2131165498;

			// aapt resource value: 0x7f07013b
			public const int container_body = 2131165499;

			// aapt resource value: 0x7f07013c
			public const int editTextMaxDelay = 2131165500;

			// aapt resource value: 0x7f07013d
			public const int editTextTimeFrom = 2131165501;

			// aapt resource value: 0x7f07013e
			public const int editTextTimeTo = 2131165502;

			// aapt resource value: 0x7f07013f
			public const int edit_text_useremail = 2131165503;

			// aapt resource value: 0x7f070140
			public const int edit_text_useremail1 = 2131165504;

			// aapt resource value: 0x7f070141
			public const int edit_text_useremail2 = 2131165505;

			// aapt resource value: 0x7f070142
			public const int edit_text_username = 2131165506;

			// aapt resource value: 0x7f070143
			public const int edit_text_userpassword = 2131165507;

			// aapt resource value: 0x7f070144
			public const int edit_text_userpassword1 = 2131165508;

			// aapt resource value: 0x7f070145
			public const int edit_text_userpassword2 = 2131165509;

			// aapt resource value: 0x7f070146
			public const int gridMessages = 2131165510;

			// aapt resource value: 0x7f070147
			public const int imageTab = 2131165511;

			// aapt resource value: 0x7f070148
			public const int image_button_traject_list = 2131165512;

			// aapt resource value: 0x7f070149
			public const int imgAccessory = 2131165513;

			// aapt resource value: 0x7f07014a
			public const int imgIndicator = 2131165514;

			// aapt resource value: 0x7f07014b
			public const int imgSign = 2131165515;

			// aapt resource value: 0x7f07014c
			public const int imgView = 2131165516;

			// aapt resource value: 0x7f07014d
			public const int layoutAlternativeTraject = 2131165517;

			// aapt resource value: 0x7f07014e
			public const int layoutBackground = 2131165518;

			// aapt resource value: 0x7f07014f
			public const int layoutFavoriteTraject = 2131165519;

			// aapt resource value: 0x7f070150
			public const int layoutMap = 2131165520;

			// aapt resource value: 0x7f070151
			public const int layoutMaxSpeed = 2131165521;

			// aapt resource value: 0x7f070152
			public const int layoutSign = 2131165522;

			// aapt resource value: 0x7f070153
			public const int layout_topbar = 2131165523;

			// aapt resource value: 0x7f070154
			public const int layout_topbar_button_left = 2131165524;

			// aapt resource value: 0x7f070155
			public const int layout_topbar_button_right = 2131165525;

			// aapt resource value: 0x7f070156
			public const int layout_topbar_imagebutton_left = 2131165526;

			// aapt resource value: 0x7f070157
			public const int layout_topbar_imagebutton_right = 2131165527;

			// aapt resource value: 0x7f070158
			public const int layout_topbar_title = 2131165528;

			// aapt resource value: 0x7f070159
			public const int lblAlternativeDescription = 2131165529;

			// aapt resource value: 0x7f07015a
			public const int lblAlternativeName = 2131165530;

			// aapt resource value: 0x7f07015b
			public const int lblAlternativeTravelTime = 2131165531;

			// aapt resource value: 0x7f07015c
			public const int lblDelayTime = 2131165532;

			// aapt resource value: 0x7f07015d
			public const int lblDelayTimeFull = 2131165533;

			// aapt resource value: 0x7f07015e
			public const int lblDelayTimeHalf = 2131165534;

			// aapt resource value: 0x7f07015f
			public const int lblDelayTimeValue = 2131165535;

			// aapt resource value: 0x7f070160
			public const int lblDelayValue = 2131165536;

			// aapt resource value: 0x7f070161
			public const int lblDescription = 2131165537;

			// aapt resource value: 0x7f070162
			public const int lblDistanceValue = 2131165538;

			// aapt resource value: 0x7f070163
			public const int lblLocation = 2131165539;

			// aapt resource value: 0x7f070164
			public const int lblMaxSpeed = 2131165540;

			// aapt resource value: 0x7f070165
			public const int lblMessageText = 2131165541;

			// aapt resource value: 0x7f070166
			public const int lblMessageTime = 2131165542;

			// aapt resource value: 0x7f070167
			public const int lblMessageTitle = 2131165543;

			// aapt resource value: 0x7f070168
			public const int lblName = 2131165544;

			// aapt resource value: 0x7f070169
			public const int lblRemainingTimeValue = 2131165545;

			// aapt resource value: 0x7f07016a
			public const int lblRoad = 2131165546;

			// aapt resource value: 0x7f07016b
			public const int lblRouteDescription = 2131165547;

			// aapt resource value: 0x7f07016c
			public const int lblRouteName = 2131165548;

			// aapt resource value: 0x7f07016d
			public const int lblRouteTravelTime = 2131165549;

			// aapt resource value: 0x7f07016e
			public const int lblSubTitle = 2131165550;

			// aapt resource value: 0x7f07016f
			public const int lblText = 2131165551;

			// aapt resource value: 0x7f070170
			public const int lblText1 = 2131165552;

			// aapt resource value: 0x7f070171
			public const int lblText2 = 2131165553;

			// aapt resource value: 0x7f070172
			public const int lblTime = 2131165554;

			// aapt resource value: 0x7f070173
			public const int lblTitle = 2131165555;

			// aapt resource value: 0x7f070174
			public const int lblTotalDelayTimeValue = 2131165556;

			// aapt resource value: 0x7f070175
			public const int lblTotalTravelTimeValue = 2131165557;

			// aapt resource value: 0x7f070176
			public const int lblTrajectName = 2131165558;

			// aapt resource value: 0x7f070177
			public const int lblTravelTime = 2131165559;

			// aapt resource value: 0x7f070178
			public const int lblTravelTimeValue = 2131165560;

			// aapt resource value: 0x7f070179
			public const int lblValue = 2131165561;

			// aapt resource value: 0x7f07017a
			public const int listview = 2131165562;

			// aapt resource value: 0x7f07017b
			public const int map_container = 2131165563;

			// aapt resource value: 0x7f07017c
			public const int map_view = 2131165564;

			// aapt resource value: 0x7f07017d
			public const int pb = 2131165565;

			// aapt resource value: 0x7f07017e
			public const int tbName = 2131165566;

			// aapt resource value: 0x7f07017f
			public const int tbRouteName = 2131165567;

			// aapt resource value: 0x7f070180
			public const int tbSearch = 2131165568;

			// aapt resource value: 0x7f070181
			public const int tbText = 2131165569;

			// aapt resource value: 0x7f070182
			public const int textVersion = 2131165570;

			// aapt resource value: 0x7f070183
			public const int top_bar_title = 2131165571;

			// aapt resource value: 0x7f070184
			public const int tvTab = 2131165572;

			// aapt resource value: 0x7f070185
			public const int webBrowser = 2131165573;

			static Id() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}

			private Id() {
			}
		}

		public class Integer
		{

			// aapt resource value: 0x7f0c0001
			public const int abc_max_action_buttons = 2131492865;

			// aapt resource value: 0x7f0c0000
			public const int google_play_services_version = 2131492864;

			static Integer() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}

			private Integer() {
			}
		}

		public class Layout
		{

			// aapt resource value: 0x7f030000
			public const int abc_action_bar_decor = 2130903040;

			// aapt resource value: 0x7f030001
			public const int abc_action_bar_decor_include = 2130903041;

			// aapt resource value: 0x7f030002
			public const int abc_action_bar_decor_overlay = 2130903042;

			// aapt resource value: 0x7f030003
			public const int abc_action_bar_home = 2130903043;

			// aapt resource value: 0x7f030004
			public const int abc_action_bar_tab = 2130903044;

			// aapt resource value: 0x7f030005
			public const int abc_action_bar_tabbar = 2130903045;

			// aapt resource value: 0x7f030006
			public const int abc_action_bar_title_item = 2130903046;

			// aapt resource value: 0x7f030007
			public const int abc_action_bar_view_list_nav_layout = 2130903047;

			// aapt resource value: 0x7f030008
			public const int abc_action_menu_item_layout = 2130903048;

			// aapt resource value: 0x7f030009
			public const int abc_action_menu_layout = 2130903049;

			// aapt resource value: 0x7f03000a
			public const int abc_action_mode_bar = 2130903050;

			// aapt resource value: 0x7f03000b
			public const int abc_action_mode_close_item = 2130903051;

			// aapt resource value: 0x7f03000c
			public const int abc_activity_chooser_view = 2130903052;

			// aapt resource value: 0x7f03000d
			public const int abc_activity_chooser_view_include = 2130903053;

			// aapt resource value: 0x7f03000e
			public const int abc_activity_chooser_view_list_item = 2130903054;

			// aapt resource value: 0x7f03000f
			public const int abc_expanded_menu_layout = 2130903055;

			// aapt resource value: 0x7f030010
			public const int abc_list_menu_item_checkbox = 2130903056;

			// aapt resource value: 0x7f030011
			public const int abc_list_menu_item_icon = 2130903057;

			// aapt resource value: 0x7f030012
			public const int abc_list_menu_item_layout = 2130903058;

			// aapt resource value: 0x7f030013
			public const int abc_list_menu_item_radio = 2130903059;

			// aapt resource value: 0x7f030014
			public const int abc_popup_menu_item_layout = 2130903060;

			// aapt resource value: 0x7f030015
			public const int abc_search_dropdown_item_icons_2line = 2130903061;

			// aapt resource value: 0x7f030016
			public const int abc_search_view = 2130903062;

			// aapt resource value: 0x7f030017
			public const int abc_simple_decor = 2130903063;

			// aapt resource value: 0x7f030018
			public const int activity_mapview = 2130903064;

			// aapt resource value: 0x7f030019
			public const int activity_on_route = 2130903065;

			// aapt resource value: 0x7f03001a
			public const int activity_routes = 2130903066;

			// aapt resource value: 0x7f03001b
			public const int activity_settings = 2130903067;

			// aapt resource value: 0x7f03001c
			public const int activity_traject_settings = 2130903068;

			// aapt resource value: 0x7f03001d
			public const int activity_user_regionselect = 2130903069;

			// aapt resource value: 0x7f03001e
			public const int activity_vidmessages = 2130903070;

			// aapt resource value: 0x7f03001f
			public const int fragment_address_search = 2130903071;

			// aapt resource value: 0x7f030020
			public const int fragment_camera_viewer = 2130903072;

			// aapt resource value: 0x7f030021
			public const int fragment_listview = 2130903073;

			// aapt resource value: 0x7f030022
			public const int fragment_map_point_select = 2130903074;

			// aapt resource value: 0x7f030023
			public const int fragment_onroute_evaluation = 2130903075;

			// aapt resource value: 0x7f030024
			public const int fragment_onroute_ov_information = 2130903076;

			// aapt resource value: 0x7f030025
			public const int fragment_onroute_summary = 2130903077;

			// aapt resource value: 0x7f030026
			public const int fragment_onroute_trip = 2130903078;

			// aapt resource value: 0x7f030027
			public const int fragment_onroute_welcome = 2130903079;

			// aapt resource value: 0x7f030028
			public const int fragment_route_details = 2130903080;

			// aapt resource value: 0x7f030029
			public const int fragment_routes = 2130903081;

			// aapt resource value: 0x7f03002a
			public const int fragment_traject_alert_settings = 2130903082;

			// aapt resource value: 0x7f03002b
			public const int fragment_traject_settings = 2130903083;

			// aapt resource value: 0x7f03002c
			public const int fragment_user_login = 2130903084;

			// aapt resource value: 0x7f03002d
			public const int fragment_user_register = 2130903085;

			// aapt resource value: 0x7f03002e
			public const int fragment_useragreement = 2130903086;

			// aapt resource value: 0x7f03002f
			public const int inc_blue_bar = 2130903087;

			// aapt resource value: 0x7f030030
			public const int inc_top_bar = 2130903088;

			// aapt resource value: 0x7f030031
			public const int inc_top_bar_nobuttons = 2130903089;

			// aapt resource value: 0x7f030032
			public const int InfoScreen = 2130903090;

			// aapt resource value: 0x7f030033
			public const int listitem_action = 2130903091;

			// aapt resource value: 0x7f030034
			public const int listitem_address_search = 2130903092;

			// aapt resource value: 0x7f030035
			public const int listitem_button = 2130903093;

			// aapt resource value: 0x7f030036
			public const int listitem_checkbox = 2130903094;

			// aapt resource value: 0x7f030037
			public const int listitem_evaluation_answer = 2130903095;

			// aapt resource value: 0x7f030038
			public const int listitem_evaluation_question = 2130903096;

			// aapt resource value: 0x7f030039
			public const int listitem_mapview = 2130903097;

			// aapt resource value: 0x7f03003a
			public const int listitem_message = 2130903098;

			// aapt resource value: 0x7f03003b
			public const int listitem_onroute_trip_traject = 2130903099;

			// aapt resource value: 0x7f03003c
			public const int listitem_onroute_vidmessage = 2130903100;

			// aapt resource value: 0x7f03003d
			public const int listitem_ovlocation_destination = 2130903101;

			// aapt resource value: 0x7f03003e
			public const int listitem_ovlocation_header = 2130903102;

			// aapt resource value: 0x7f03003f
			public const int listitem_ovmessage = 2130903103;

			// aapt resource value: 0x7f030040
			public const int listitem_route = 2130903104;

			// aapt resource value: 0x7f030041
			public const int listitem_textfield = 2130903105;

			// aapt resource value: 0x7f030042
			public const int listitem_traject = 2130903106;

			// aapt resource value: 0x7f030043
			public const int listitem_gardevik_message = 2130903107;

			// aapt resource value: 0x7f030044
			public const int loading = 2130903108;

			// aapt resource value: 0x7f030045
			public const int loadingimage = 2130903109;

			// aapt resource value: 0x7f030046
			public const int loadingprogress = 2130903110;

			// aapt resource value: 0x7f030047
			public const int Main = 2130903111;

			// aapt resource value: 0x7f030048
			public const int mr_media_route_chooser_dialog = 2130903112;

			// aapt resource value: 0x7f030049
			public const int mr_media_route_controller_dialog = 2130903113;

			// aapt resource value: 0x7f03004a
			public const int mr_media_route_list_item = 2130903114;

			// aapt resource value: 0x7f03004b
			public const int support_simple_spinner_dropdown_item = 2130903115;

			// aapt resource value: 0x7f03004c
			public const int tab_indicator = 2130903116;

			// aapt resource value: 0x7f03004d
			public const int VideoPlayer = 2130903117;

			// aapt resource value: 0x7f03004e
			public const int AddressSelect = 2130903118;

			// aapt resource value: 0x7f03004f
			public const int EvaluationAnswer = 2130903119;

			// aapt resource value: 0x7f030050
			public const int EvaluationQuestion = 2130903120;

			// aapt resource value: 0x7f030051
			public const int FragmentAddressSearch = 2130903121;

			// aapt resource value: 0x7f030052
			public const int FragmentRouteDetails = 2130903122;

			// aapt resource value: 0x7f030053
			public const int ListItemAddressSearch = 2130903123;

			// aapt resource value: 0x7f030054
			public const int ListItemMap = 2130903124;

			// aapt resource value: 0x7f030055
			public const int ListItemTraject = 2130903125;

			// aapt resource value: 0x7f030056
			public const int ListItem_OVMessage = 2130903126;

			// aapt resource value: 0x7f030057
			public const int ListItem_OnRouteGardevikMessage = 2130903127;

			// aapt resource value: 0x7f030058
			public const int MapForMVIDFull = 2130903128;

			// aapt resource value: 0x7f030059
			public const int OnRouteEvaluation = 2130903129;

			// aapt resource value: 0x7f03005a
			public const int OnRouteOvInformation = 2130903130;

			// aapt resource value: 0x7f03005b
			public const int OnRouteSummary = 2130903131;

			// aapt resource value: 0x7f03005c
			public const int OnRouteTrip = 2130903132;

			// aapt resource value: 0x7f03005d
			public const int OnRouteTripTraject = 2130903133;

			// aapt resource value: 0x7f03005e
			public const int OvLocationDestination = 2130903134;

			// aapt resource value: 0x7f03005f
			public const int OvLocationHeader = 2130903135;

			// aapt resource value: 0x7f030060
			public const int PlacesSearch = 2130903136;

			// aapt resource value: 0x7f030061
			public const int RouteListItem = 2130903137;

			// aapt resource value: 0x7f030062
			public const int RoutesContainer = 2130903138;

			// aapt resource value: 0x7f030063
			public const int UserAgreement = 2130903139;

			// aapt resource value: 0x7f030064
			public const int UserRegionSelect = 2130903140;

			// aapt resource value: 0x7f030065
			public const int cameraviewer = 2130903141;

			// aapt resource value: 0x7f030066
			public const int customtab = 2130903142;

			// aapt resource value: 0x7f030067
			public const int fragment_home = 2130903143;

			// aapt resource value: 0x7f030068
			public const int item_action = 2130903144;

			// aapt resource value: 0x7f030069
			public const int item_button = 2130903145;

			// aapt resource value: 0x7f03006a
			public const int item_gardevik_message = 2130903146;

			// aapt resource value: 0x7f03006b
			public const int item_message = 2130903147;

			// aapt resource value: 0x7f03006c
			public const int item_textfield = 2130903148;

			// aapt resource value: 0x7f03006d
			public const int layout_taskc_bar = 2130903149;

			// aapt resource value: 0x7f03006e
			public const int mappointselect = 2130903150;

			// aapt resource value: 0x7f03006f
			public const int onroute_welcome = 2130903151;

			// aapt resource value: 0x7f030070
			public const int routes = 2130903152;

			// aapt resource value: 0x7f030071
			public const int trajectalert_days = 2130903153;

			// aapt resource value: 0x7f030072
			public const int userlogin = 2130903154;

			// aapt resource value: 0x7f030073
			public const int userregister = 2130903155;

			static Layout() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}

			private Layout() {
			}
		}

		public class Raw
		{

			// aapt resource value: 0x7f060000
			public const int car_brake = 2131099648;

			// aapt resource value: 0x7f060001
			public const int car_horn_twice = 2131099649;

			// aapt resource value: 0x7f060002
			public const int passing_car = 2131099650;

			// aapt resource value: 0x7f060003
			public const int routedb = 2131099651;

			// aapt resource value: 0x7f060004
			public const int gardevik_tune = 2131099652;

			static Raw() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}

			private Raw() {
			}
		}

		public class String
		{

			// aapt resource value: 0x7f09002e
			public const int ApplicationName = 2131296302;

			// aapt resource value: 0x7f09002d
			public const int Hello = 2131296301;

			// aapt resource value: 0x7f090021
			public const int abc_action_bar_home_description = 2131296289;

			// aapt resource value: 0x7f090022
			public const int abc_action_bar_up_description = 2131296290;

			// aapt resource value: 0x7f090023
			public const int abc_action_menu_overflow_description = 2131296291;

			// aapt resource value: 0x7f090020
			public const int abc_action_mode_done = 2131296288;

			// aapt resource value: 0x7f09002a
			public const int abc_activity_chooser_view_see_all = 2131296298;

			// aapt resource value: 0x7f090029
			public const int abc_activitychooserview_choose_application = 2131296297;

			// aapt resource value: 0x7f090026
			public const int abc_searchview_description_clear = 2131296294;

			// aapt resource value: 0x7f090025
			public const int abc_searchview_description_query = 2131296293;

			// aapt resource value: 0x7f090024
			public const int abc_searchview_description_search = 2131296292;

			// aapt resource value: 0x7f090027
			public const int abc_searchview_description_submit = 2131296295;

			// aapt resource value: 0x7f090028
			public const int abc_searchview_description_voice = 2131296296;

			// aapt resource value: 0x7f09002b
			public const int abc_shareactionprovider_share_with_application = 2131296299;

			// aapt resource value: 0x7f09002c
			public const int abc_shareactionprovider_share_with = 2131296300;

			// aapt resource value: 0x7f090038
			public const int aborted = 2131296312;

			// aapt resource value: 0x7f0900a5
			public const int addressselect_address_clear = 2131296421;

			// aapt resource value: 0x7f0900a2
			public const int addressselect_address_contact = 2131296418;

			// aapt resource value: 0x7f0900a4
			public const int addressselect_address_current_location = 2131296420;

			// aapt resource value: 0x7f0900a3
			public const int addressselect_address_map_point = 2131296419;

			// aapt resource value: 0x7f0900a0
			public const int addressselect_address_search = 2131296416;

			// aapt resource value: 0x7f0900a1
			public const int addressselect_address_search_places = 2131296417;

			// aapt resource value: 0x7f0900a8
			public const int addressselect_current_location_address_failed = 2131296424;

			// aapt resource value: 0x7f0900a7
			public const int addressselect_current_location_bad_accuracy = 2131296423;

			// aapt resource value: 0x7f0900a6
			public const int addressselect_current_location_no_location = 2131296422;

			// aapt resource value: 0x7f090042
			public const int app_name = 2131296322;

			// aapt resource value: 0x7f090032
			public const int cancel = 2131296306;

			// aapt resource value: 0x7f09003a
			public const int check_values = 2131296314;

			// aapt resource value: 0x7f090011
			public const int common_google_play_services_enable_button = 2131296273;

			// aapt resource value: 0x7f090010
			public const int common_google_play_services_enable_text = 2131296272;

			// aapt resource value: 0x7f09000f
			public const int common_google_play_services_enable_title = 2131296271;

			// aapt resource value: 0x7f09000a
			public const int common_google_play_services_error_notification_requested_by_msg = 2131296266;

			// aapt resource value: 0x7f09000e
			public const int common_google_play_services_install_button = 2131296270;

			// aapt resource value: 0x7f09000c
			public const int common_google_play_services_install_text_phone = 2131296268;

			// aapt resource value: 0x7f09000d
			public const int common_google_play_services_install_text_tablet = 2131296269;

			// aapt resource value: 0x7f09000b
			public const int common_google_play_services_install_title = 2131296267;

			// aapt resource value: 0x7f090017
			public const int common_google_play_services_invalid_account_text = 2131296279;

			// aapt resource value: 0x7f090016
			public const int common_google_play_services_invalid_account_title = 2131296278;

			// aapt resource value: 0x7f090009
			public const int common_google_play_services_needs_enabling_title = 2131296265;

			// aapt resource value: 0x7f090015
			public const int common_google_play_services_network_error_text = 2131296277;

			// aapt resource value: 0x7f090014
			public const int common_google_play_services_network_error_title = 2131296276;

			// aapt resource value: 0x7f090007
			public const int common_google_play_services_notification_needs_installation_title = 2131296263;

			// aapt resource value: 0x7f090008
			public const int common_google_play_services_notification_needs_update_title = 2131296264;

			// aapt resource value: 0x7f090006
			public const int common_google_play_services_notification_ticker = 2131296262;

			// aapt resource value: 0x7f090018
			public const int common_google_play_services_unknown_issue = 2131296280;

			// aapt resource value: 0x7f09001b
			public const int common_google_play_services_unsupported_date_text = 2131296283;

			// aapt resource value: 0x7f09001a
			public const int common_google_play_services_unsupported_text = 2131296282;

			// aapt resource value: 0x7f090019
			public const int common_google_play_services_unsupported_title = 2131296281;

			// aapt resource value: 0x7f09001c
			public const int common_google_play_services_update_button = 2131296284;

			// aapt resource value: 0x7f090013
			public const int common_google_play_services_update_text = 2131296275;

			// aapt resource value: 0x7f090012
			public const int common_google_play_services_update_title = 2131296274;

			// aapt resource value: 0x7f09001d
			public const int common_signin_button_text = 2131296285;

			// aapt resource value: 0x7f09001e
			public const int common_signin_button_text_long = 2131296286;

			// aapt resource value: 0x7f090036
			public const int completed = 2131296310;

			// aapt resource value: 0x7f090039
			public const int confirm = 2131296313;

			// aapt resource value: 0x7f09004d
			public const int extension_bought_button = 2131296333;

			// aapt resource value: 0x7f09004e
			public const int extension_bought_success_button = 2131296334;

			// aapt resource value: 0x7f09004b
			public const int extension_buy_button = 2131296331;

			// aapt resource value: 0x7f090048
			public const int extension_description = 2131296328;

			// aapt resource value: 0x7f090049
			public const int extension_description_bought = 2131296329;

			// aapt resource value: 0x7f09004a
			public const int extension_loading = 2131296330;

			// aapt resource value: 0x7f09004c
			public const int extension_restore_button = 2131296332;

			// aapt resource value: 0x7f09004f
			public const int extension_unavailable_button = 2131296335;

			// aapt resource value: 0x7f090037
			public const int failed = 2131296311;

			// aapt resource value: 0x7f090035
			public const int finished = 2131296309;

			// aapt resource value: 0x7f09002f
			public const int library_name = 2131296303;

			// aapt resource value: 0x7f0900a9
			public const int mappointselect_geocoding_failed = 2131296425;

			// aapt resource value: 0x7f090002
			public const int mr_media_route_button_content_description = 2131296258;

			// aapt resource value: 0x7f090003
			public const int mr_media_route_chooser_title = 2131296259;

			// aapt resource value: 0x7f090004
			public const int mr_media_route_chooser_searching = 2131296260;

			// aapt resource value: 0x7f090005
			public const int mr_media_route_controller_disconnect = 2131296261;

			// aapt resource value: 0x7f090000
			public const int mr_system_route_name = 2131296256;

			// aapt resource value: 0x7f090001
			public const int mr_user_route_category_name = 2131296257;

			// aapt resource value: 0x7f09003d
			public const int myroutes_loading_traffic_information = 2131296317;

			// aapt resource value: 0x7f090034
			public const int no = 2131296308;

			// aapt resource value: 0x7f090040
			public const int nointernetalert = 2131296320;

			// aapt resource value: 0x7f090047
			public const int noroutesmessage = 2131296327;

			// aapt resource value: 0x7f090030
			public const int ok = 2131296304;

			// aapt resource value: 0x7f0900bb
			public const int onroute_evaluation_send_failed = 2131296443;

			// aapt resource value: 0x7f0900b9
			public const int onroute_trip_stop_confirm_message = 2131296441;

			// aapt resource value: 0x7f0900b8
			public const int onroute_trip_stop_confirm_title = 2131296440;

			// aapt resource value: 0x7f0900ba
			public const int onroute_trip_stop_failed = 2131296442;

			// aapt resource value: 0x7f0900b5
			public const int onroute_welcome_description = 2131296437;

			// aapt resource value: 0x7f0900b6
			public const int onroute_welcome_question = 2131296438;

			// aapt resource value: 0x7f0900b7
			public const int onroute_welcome_start_failed = 2131296439;

			// aapt resource value: 0x7f090041
			public const int please_wait = 2131296321;

			// aapt resource value: 0x7f09003c
			public const int press_again_to_close = 2131296316;

			// aapt resource value: 0x7f090053
			public const int purchase_cancelled = 2131296339;

			// aapt resource value: 0x7f090052
			public const int purchase_failed = 2131296338;

			// aapt resource value: 0x7f090051
			public const int purchase_restored = 2131296337;

			// aapt resource value: 0x7f090050
			public const int purchase_success = 2131296336;

			// aapt resource value: 0x7f090031
			public const int retry = 2131296305;

			// aapt resource value: 0x7f090073
			public const int routedetails_already_favorite_message = 2131296371;

			// aapt resource value: 0x7f090072
			public const int routedetails_already_favorite_title = 2131296370;

			// aapt resource value: 0x7f09006d
			public const int routedetails_delete_confirm_message = 2131296365;

			// aapt resource value: 0x7f09006c
			public const int routedetails_delete_confirm_title = 2131296364;

			// aapt resource value: 0x7f09006e
			public const int routedetails_delete_failed = 2131296366;

			// aapt resource value: 0x7f090076
			public const int routedetails_invalid_route_name = 2131296374;

			// aapt resource value: 0x7f09006f
			public const int routedetails_save_failed = 2131296367;

			// aapt resource value: 0x7f090075
			public const int routedetails_switch_favorige_message = 2131296373;

			// aapt resource value: 0x7f090074
			public const int routedetails_switch_favorige_title = 2131296372;

			// aapt resource value: 0x7f090071
			public const int routedetails_switch_homework_message = 2131296369;

			// aapt resource value: 0x7f090070
			public const int routedetails_switch_homework_title = 2131296368;

			// aapt resource value: 0x7f090054
			public const int routeoverview_update_failed = 2131296340;

			// aapt resource value: 0x7f09006b
			public const int routes_delay_description_delayed = 2131296363;

			// aapt resource value: 0x7f09006a
			public const int routes_delay_description_no_delay = 2131296362;

			// aapt resource value: 0x7f090059
			public const int routes_homework_delay_alert_failed = 2131296345;

			// aapt resource value: 0x7f090058
			public const int routes_homework_delay_alert_success = 2131296344;

			// aapt resource value: 0x7f090057
			public const int routes_homework_max_delay_passed = 2131296343;

			// aapt resource value: 0x7f09003e
			public const int routes_no_routes_configured = 2131296318;

			// aapt resource value: 0x7f09003f
			public const int routes_not_logged_in = 2131296319;

			// aapt resource value: 0x7f090056
			public const int routes_v1upgrade_message = 2131296342;

			// aapt resource value: 0x7f090055
			public const int routes_v1upgrade_title = 2131296341;

			// aapt resource value: 0x7f09003b
			public const int saved = 2131296315;

			// aapt resource value: 0x7f0900b3
			public const int settings_billingservice_not_connected_warning = 2131296435;

			// aapt resource value: 0x7f0900b4
			public const int settings_buy_extension = 2131296436;

			// aapt resource value: 0x7f0900ad
			public const int settings_title = 2131296429;

			// aapt resource value: 0x7f0900b1
			public const int settings_user_invalid_delay_minutes = 2131296433;

			// aapt resource value: 0x7f0900af
			public const int settings_user_logout_confirm_message = 2131296431;

			// aapt resource value: 0x7f0900ae
			public const int settings_user_logout_confirm_title = 2131296430;

			// aapt resource value: 0x7f0900b0
			public const int settings_user_logout_success = 2131296432;

			// aapt resource value: 0x7f0900b2
			public const int settings_user_region_save_failed = 2131296434;

			// aapt resource value: 0x7f090044
			public const int tab_mapview = 2131296324;

			// aapt resource value: 0x7f090045
			public const int tab_messages = 2131296325;

			// aapt resource value: 0x7f090043
			public const int tab_myroutes = 2131296323;

			// aapt resource value: 0x7f090046
			public const int tab_settings = 2131296326;

			// aapt resource value: 0x7f090085
			public const int trajectalert_days_all = 2131296389;

			// aapt resource value: 0x7f090086
			public const int trajectalert_days_weekdays = 2131296390;

			// aapt resource value: 0x7f090087
			public const int trajectalert_days_weekend = 2131296391;

			// aapt resource value: 0x7f090088
			public const int trajectalert_days_none = 2131296392;

			// aapt resource value: 0x7f090089
			public const int trajectalert_days_monday = 2131296393;

			// aapt resource value: 0x7f09008a
			public const int trajectalert_days_tuesday = 2131296394;

			// aapt resource value: 0x7f09008b
			public const int trajectalert_days_wednesday = 2131296395;

			// aapt resource value: 0x7f09008c
			public const int trajectalert_days_thursday = 2131296396;

			// aapt resource value: 0x7f09008d
			public const int trajectalert_days_friday = 2131296397;

			// aapt resource value: 0x7f09008e
			public const int trajectalert_days_saturday = 2131296398;

			// aapt resource value: 0x7f09008f
			public const int trajectalert_days_sunday = 2131296399;

			// aapt resource value: 0x7f090090
			public const int trajectalert_days_monday_short = 2131296400;

			// aapt resource value: 0x7f090091
			public const int trajectalert_days_tuesday_short = 2131296401;

			// aapt resource value: 0x7f090092
			public const int trajectalert_days_wednesday_short = 2131296402;

			// aapt resource value: 0x7f090093
			public const int trajectalert_days_thursday_short = 2131296403;

			// aapt resource value: 0x7f090094
			public const int trajectalert_days_friday_short = 2131296404;

			// aapt resource value: 0x7f090095
			public const int trajectalert_days_saturday_short = 2131296405;

			// aapt resource value: 0x7f090096
			public const int trajectalert_days_sunday_short = 2131296406;

			// aapt resource value: 0x7f090097
			public const int trajectalert_invalid_endtime = 2131296407;

			// aapt resource value: 0x7f090099
			public const int trajectalert_save_failed = 2131296409;

			// aapt resource value: 0x7f090098
			public const int trajectalert_save_success = 2131296408;

			// aapt resource value: 0x7f09009a
			public const int trajectalert_sound_none = 2131296410;

			// aapt resource value: 0x7f09009b
			public const int trajectalert_sound_default = 2131296411;

			// aapt resource value: 0x7f09009c
			public const int trajectalert_sound_car_horn_twice = 2131296412;

			// aapt resource value: 0x7f09009d
			public const int trajectalert_sound_gardevik_tune = 2131296413;

			// aapt resource value: 0x7f09009e
			public const int trajectalert_sound_car_brake = 2131296414;

			// aapt resource value: 0x7f09009f
			public const int trajectalert_sound_passing_car = 2131296415;

			// aapt resource value: 0x7f09007b
			public const int trajectsettings_address_from = 2131296379;

			// aapt resource value: 0x7f09007d
			public const int trajectsettings_address_to = 2131296381;

			// aapt resource value: 0x7f09007c
			public const int trajectsettings_address_via = 2131296380;

			// aapt resource value: 0x7f090081
			public const int trajectsettings_invalid_endpoint = 2131296385;

			// aapt resource value: 0x7f09007f
			public const int trajectsettings_invalid_name = 2131296383;

			// aapt resource value: 0x7f090080
			public const int trajectsettings_invalid_startpoint = 2131296384;

			// aapt resource value: 0x7f090077
			public const int trajectsettings_new_route = 2131296375;

			// aapt resource value: 0x7f090078
			public const int trajectsettings_new_traject = 2131296376;

			// aapt resource value: 0x7f090079
			public const int trajectsettings_route_name = 2131296377;

			// aapt resource value: 0x7f09007e
			public const int trajectsettings_save = 2131296382;

			// aapt resource value: 0x7f090084
			public const int trajectsettings_save_failed = 2131296388;

			// aapt resource value: 0x7f090083
			public const int trajectsettings_saved = 2131296387;

			// aapt resource value: 0x7f090082
			public const int trajectsettings_saving = 2131296386;

			// aapt resource value: 0x7f09007a
			public const int trajectsettings_traject_name = 2131296378;

			// aapt resource value: 0x7f090066
			public const int useragreement_button_accept = 2131296358;

			// aapt resource value: 0x7f090065
			public const int useragreement_text = 2131296357;

			// aapt resource value: 0x7f090064
			public const int useragreement_title = 2131296356;

			// aapt resource value: 0x7f09005c
			public const int userlogin_failed = 2131296348;

			// aapt resource value: 0x7f09005b
			public const int userlogin_invalid_email = 2131296347;

			// aapt resource value: 0x7f09005a
			public const int userlogin_invalid_field_title = 2131296346;

			// aapt resource value: 0x7f09005d
			public const int userlogin_success = 2131296349;

			// aapt resource value: 0x7f090067
			public const int userprofile_logout_confirm = 2131296359;

			// aapt resource value: 0x7f090069
			public const int userprofile_logout_failed = 2131296361;

			// aapt resource value: 0x7f090068
			public const int userprofile_logout_success = 2131296360;

			// aapt resource value: 0x7f090062
			public const int userregister_failed = 2131296354;

			// aapt resource value: 0x7f09005f
			public const int userregister_invalid_email = 2131296351;

			// aapt resource value: 0x7f09005e
			public const int userregister_invalid_name = 2131296350;

			// aapt resource value: 0x7f090060
			public const int userregister_invalid_password = 2131296352;

			// aapt resource value: 0x7f090061
			public const int userregister_invalid_terms_conditions = 2131296353;

			// aapt resource value: 0x7f090063
			public const int userregister_success = 2131296355;

			// aapt resource value: 0x7f0900ac
			public const int vidmessages_load_failed = 2131296428;

			// aapt resource value: 0x7f0900aa
			public const int vidmessages_popup_close = 2131296426;

			// aapt resource value: 0x7f0900ab
			public const int vidmessages_popup_show_map = 2131296427;

			// aapt resource value: 0x7f09001f
			public const int wallet_buy_button_place_holder = 2131296287;

			// aapt resource value: 0x7f090033
			public const int yes = 2131296307;

			// aapt resource value: 0x7f0900bc
			public const int AbortCaption = 2131296444;

			// aapt resource value: 0x7f0900bd
			public const int AlertAlreadyDefaultRouteMessage = 2131296445;

			// aapt resource value: 0x7f0900be
			public const int AlertAlreadyDefaultRouteTitle = 2131296446;

			// aapt resource value: 0x7f0900bf
			public const int AlertCancel = 2131296447;

			// aapt resource value: 0x7f0900c0
			public const int AlertChangeMyRouteMessage = 2131296448;

			// aapt resource value: 0x7f0900c1
			public const int AlertChangeMyRouteTitle = 2131296449;

			// aapt resource value: 0x7f0900c2
			public const int AlertClose = 2131296450;

			// aapt resource value: 0x7f0900c3
			public const int AlertCompletedAndFailed = 2131296451;

			// aapt resource value: 0x7f0900c4
			public const int AlertError = 2131296452;

			// aapt resource value: 0x7f0900c5
			public const int AlertErrorOccured = 2131296453;

			// aapt resource value: 0x7f0900c6
			public const int AlertHomeWorkRouteAlreadyExists = 2131296454;

			// aapt resource value: 0x7f0900c7
			public const int AlertMissingValue = 2131296455;

			// aapt resource value: 0x7f0900c8
			public const int AlertRetry = 2131296456;

			// aapt resource value: 0x7f0900c9
			public const int AlertRouteDeleteMessage = 2131296457;

			// aapt resource value: 0x7f0900ca
			public const int AlertRouteNameRequired = 2131296458;

			// aapt resource value: 0x7f0900cb
			public const int AlertSetHomeWorkRoute = 2131296459;

			// aapt resource value: 0x7f0900cc
			public const int AlertSettingsWereSaved = 2131296460;

			// aapt resource value: 0x7f0900cd
			public const int AlertToBeSureTitle = 2131296461;

			// aapt resource value: 0x7f0900ce
			public const int AlertYes = 2131296462;

			// aapt resource value: 0x7f0900cf
			public const int ChangesDetectedCaption = 2131296463;

			// aapt resource value: 0x7f0900d0
			public const int ErrorCaption = 2131296464;

			// aapt resource value: 0x7f0900d1
			public const int Gebruikersnaam = 2131296465;

			// aapt resource value: 0x7f0900d2
			public const int IncorrectEmailMessage = 2131296466;

			// aapt resource value: 0x7f0900d3
			public const int MessageCaption = 2131296467;

			// aapt resource value: 0x7f0900d4
			public const int NoCaption = 2131296468;

			// aapt resource value: 0x7f0900d5
			public const int NotLoggedInCaption = 2131296469;

			// aapt resource value: 0x7f0900d6
			public const int OkCaption = 2131296470;

			// aapt resource value: 0x7f0900d7
			public const int RetryCaption = 2131296471;

			// aapt resource value: 0x7f0900d8
			public const int RevokeV1RequestCaption = 2131296472;

			// aapt resource value: 0x7f0900d9
			public const int RoutesNotFound = 2131296473;

			// aapt resource value: 0x7f0900da
			public const int ThuiswerkResultErstatus = 2131296474;

			// aapt resource value: 0x7f0900db
			public const int TrajectDelayAlertSubscriptionFailed = 2131296475;

			// aapt resource value: 0x7f0900dc
			public const int TrajectDelayAlertSubscriptionSucces = 2131296476;

			// aapt resource value: 0x7f0900dd
			public const int UnknownErrorCaption = 2131296477;

			// aapt resource value: 0x7f0900de
			public const int UserLoginResultFail = 2131296478;

			// aapt resource value: 0x7f0900df
			public const int UserLoginResultSuccess = 2131296479;

			// aapt resource value: 0x7f0900e0
			public const int UserRegisterCaption = 2131296480;

			// aapt resource value: 0x7f0900e1
			public const int UserRegisterFail = 2131296481;

			// aapt resource value: 0x7f0900e2
			public const int UserRegisterFaultyAgreement = 2131296482;

			// aapt resource value: 0x7f0900e3
			public const int UserRegisterFaultyEmail = 2131296483;

			// aapt resource value: 0x7f0900e4
			public const int UserRegisterFaultyName = 2131296484;

			// aapt resource value: 0x7f0900e5
			public const int UserRegisterFaultyPassword = 2131296485;

			// aapt resource value: 0x7f0900e6
			public const int UserRegisterSuccess = 2131296486;

			// aapt resource value: 0x7f0900e7
			public const int YesCaption = 2131296487;

			// aapt resource value: 0x7f0900e8
			public const int alert_cancel = 2131296488;

			// aapt resource value: 0x7f0900e9
			public const int alert_no = 2131296489;

			// aapt resource value: 0x7f0900ea
			public const int alert_ok = 2131296490;

			// aapt resource value: 0x7f0900eb
			public const int alert_retry = 2131296491;

			// aapt resource value: 0x7f0900ec
			public const int alert_yes = 2131296492;

			// aapt resource value: 0x7f0900ed
			public const int algemene_voorwaarden = 2131296493;

			// aapt resource value: 0x7f0900ee
			public const int app_internal_error_title = 2131296494;

			// aapt resource value: 0x7f0900ef
			public const int button_cancel = 2131296495;

			// aapt resource value: 0x7f0900f0
			public const int button_continue = 2131296496;

			// aapt resource value: 0x7f0900f1
			public const int button_ok = 2131296497;

			// aapt resource value: 0x7f0900f2
			public const int button_retry = 2131296498;

			// aapt resource value: 0x7f0900f3
			public const int cas_clear_location_title = 2131296499;

			// aapt resource value: 0x7f0900f4
			public const int cas_current_location_error_google = 2131296500;

			// aapt resource value: 0x7f0900f5
			public const int cas_current_location_error_gps_only_message = 2131296501;

			// aapt resource value: 0x7f0900f6
			public const int cas_current_location_error_no_address = 2131296502;

			// aapt resource value: 0x7f0900f7
			public const int cas_current_location_error_no_gps_message = 2131296503;

			// aapt resource value: 0x7f0900f8
			public const int cas_current_location_title = 2131296504;

			// aapt resource value: 0x7f0900f9
			public const int cas_search_address_title = 2131296505;

			// aapt resource value: 0x7f0900fa
			public const int cas_search_places_title = 2131296506;

			// aapt resource value: 0x7f0900fb
			public const int cas_select_contact_title = 2131296507;

			// aapt resource value: 0x7f0900fc
			public const int cas_select_map_title = 2131296508;

			// aapt resource value: 0x7f0900fd
			public const int delay_in_min = 2131296509;

			// aapt resource value: 0x7f0900fe
			public const int generic_fout = 2131296510;

			// aapt resource value: 0x7f0900ff
			public const int hud_saving = 2131296511;

			// aapt resource value: 0x7f090100
			public const int map = 2131296512;

			// aapt resource value: 0x7f090101
			public const int message_save_error = 2131296513;

			// aapt resource value: 0x7f090102
			public const int messages = 2131296514;

			// aapt resource value: 0x7f090103
			public const int mss_no_contact_found_in_phone = 2131296515;

			// aapt resource value: 0x7f090104
			public const int no_delay_and_ignore = 2131296516;

			// aapt resource value: 0x7f090105
			public const int onroute_evaluation_send_failed_errormessage = 2131296517;

			// aapt resource value: 0x7f090106
			public const int onroute_navigation_finish_failed_alert_message = 2131296518;

			// aapt resource value: 0x7f090107
			public const int onroute_routefailed = 2131296519;

			// aapt resource value: 0x7f090108
			public const int onroute_stop_failed = 2131296520;

			// aapt resource value: 0x7f090109
			public const int onroute_stop_message = 2131296521;

			// aapt resource value: 0x7f09010a
			public const int onroute_stop_title = 2131296522;

			// aapt resource value: 0x7f09010b
			public const int onroutetrip_stopalert_message = 2131296523;

			// aapt resource value: 0x7f09010c
			public const int onroutetrip_stopalert_title = 2131296524;

			// aapt resource value: 0x7f09010d
			public const int pleaseWait = 2131296525;

			// aapt resource value: 0x7f09010e
			public const int route_navigation_settings_from_error = 2131296526;

			// aapt resource value: 0x7f09010f
			public const int route_navigation_settings_from_title = 2131296527;

			// aapt resource value: 0x7f090110
			public const int route_navigation_settings_stop_title = 2131296528;

			// aapt resource value: 0x7f090111
			public const int route_navigation_settings_to_error = 2131296529;

			// aapt resource value: 0x7f090112
			public const int route_navigation_settings_to_title = 2131296530;

			// aapt resource value: 0x7f090113
			public const int route_traject_settings_name_error = 2131296531;

			// aapt resource value: 0x7f090114
			public const int route_traject_settings_save_error = 2131296532;

			// aapt resource value: 0x7f090115
			public const int route_traject_settings_save_success = 2131296533;

			// aapt resource value: 0x7f090116
			public const int routes = 2131296534;

			// aapt resource value: 0x7f090117
			public const int settings = 2131296535;

			// aapt resource value: 0x7f090118
			public const int settings_delay_save_error = 2131296536;

			// aapt resource value: 0x7f090119
			public const int settings_extension_not_found = 2131296537;

			// aapt resource value: 0x7f09011a
			public const int settings_not_logged_in = 2131296538;

			// aapt resource value: 0x7f09011c
			public const int title_route_traject_settings = 2131296540;

			// aapt resource value: 0x7f09011d
			public const int title_save_error = 2131296541;

			// aapt resource value: 0x7f09011e
			public const int trajectalert_invalid_delay = 2131296542;

			// aapt resource value: 0x7f09011f
			public const int trajectalert_invalid_time = 2131296543;

			// aapt resource value: 0x7f090120
			public const int trajectalert_title = 2131296544;

			// aapt resource value: 0x7f090121
			public const int vidmessages_none = 2131296545;

			// aapt resource value: 0x7f090122
			public const int infoscreen_send_logs = 2131296546;

			// aapt resource value: 0x7f090123
			public const int infoscreen_switch_extra1 = 2131296547;

			// aapt resource value: 0x7f090124
			public const int onroute_evaluation_skip = 2131296548;

			// aapt resource value: 0x7f090125
			public const int onroute_next = 2131296549;

			// aapt resource value: 0x7f090126
			public const int onroutesummary_ov_information = 2131296550;

			// aapt resource value: 0x7f090127
			public const int onroutetrip_stop = 2131296551;

			// aapt resource value: 0x7f090128
			public const int settings_region = 2131296552;

			// aapt resource value: 0x7f090129
			public const int settings_max_delay = 2131296553;

			// aapt resource value: 0x7f09012a
			public const int settings_save = 2131296554;

			// aapt resource value: 0x7f09012b
			public const int settings_logout = 2131296555;

			// aapt resource value: 0x7f09012c
			public const int vidmessages_title = 2131296556;

			// aapt resource value: 0x7f09012d
			public const int trajectalert_active = 2131296557;

			// aapt resource value: 0x7f09012e
			public const int trajectalert_time_from = 2131296558;

			// aapt resource value: 0x7f09012f
			public const int trajectalert_time_to = 2131296559;

			// aapt resource value: 0x7f090130
			public const int trajectalert_days = 2131296560;

			// aapt resource value: 0x7f090131
			public const int trajectalert_max_delay = 2131296561;

			// aapt resource value: 0x7f090132
			public const int trajectalert_sound = 2131296562;

			// aapt resource value: 0x7f090133
			public const int trajectalert_save = 2131296563;

			// aapt resource value: 0x7f090134
			public const int userlogin_login = 2131296564;

			// aapt resource value: 0x7f090135
			public const int userlogin_register = 2131296565;

			// aapt resource value: 0x7f090136
			public const int userlogin_passwordforget = 2131296566;

			// aapt resource value: 0x7f090137
			public const int userregister_accept_terms = 2131296567;

			static String() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}

			private String() {
			}
		}

		public class Style
		{

			// aapt resource value: 0x7f0a0098
			public const int BaseTopBar = 2131361944;

			// aapt resource value: 0x7f0a0099
			public const int ButtonText = 2131361945;

			// aapt resource value: 0x7f0a009a
			public const int ButtonTextBlack = 2131361946;

			// aapt resource value: 0x7f0a009c
			public const int MyApp_EditTextStyle = 2131361948;

			// aapt resource value: 0x7f0a009b
			public const int PageTitle = 2131361947;

			// aapt resource value: 0x7f0a006c
			public const int TextAppearance_AppCompat_Base_CompactMenu_Dialog = 2131361900;

			// aapt resource value: 0x7f0a0076
			public const int TextAppearance_AppCompat_Base_SearchResult = 2131361910;

			// aapt resource value: 0x7f0a0078
			public const int TextAppearance_AppCompat_Base_SearchResult_Subtitle = 2131361912;

			// aapt resource value: 0x7f0a0077
			public const int TextAppearance_AppCompat_Base_SearchResult_Title = 2131361911;

			// aapt resource value: 0x7f0a0072
			public const int TextAppearance_AppCompat_Base_Widget_PopupMenu_Large = 2131361906;

			// aapt resource value: 0x7f0a0073
			public const int TextAppearance_AppCompat_Base_Widget_PopupMenu_Small = 2131361907;

			// aapt resource value: 0x7f0a0079
			public const int TextAppearance_AppCompat_Light_Base_SearchResult = 2131361913;

			// aapt resource value: 0x7f0a007b
			public const int TextAppearance_AppCompat_Light_Base_SearchResult_Subtitle = 2131361915;

			// aapt resource value: 0x7f0a007a
			public const int TextAppearance_AppCompat_Light_Base_SearchResult_Title = 2131361914;

			// aapt resource value: 0x7f0a0074
			public const int TextAppearance_AppCompat_Light_Base_Widget_PopupMenu_Large = 2131361908;

			// aapt resource value: 0x7f0a0075
			public const int TextAppearance_AppCompat_Light_Base_Widget_PopupMenu_Small = 2131361909;

			// aapt resource value: 0x7f0a003e
			public const int TextAppearance_AppCompat_Light_SearchResult_Subtitle = 2131361854;

			// aapt resource value: 0x7f0a003d
			public const int TextAppearance_AppCompat_Light_SearchResult_Title = 2131361853;

			// aapt resource value: 0x7f0a0039
			public const int TextAppearance_AppCompat_Light_Widget_PopupMenu_Large = 2131361849;

			// aapt resource value: 0x7f0a003a
			public const int TextAppearance_AppCompat_Light_Widget_PopupMenu_Small = 2131361850;

			// aapt resource value: 0x7f0a003c
			public const int TextAppearance_AppCompat_SearchResult_Subtitle = 2131361852;

			// aapt resource value: 0x7f0a003b
			public const int TextAppearance_AppCompat_SearchResult_Title = 2131361851;

			// aapt resource value: 0x7f0a0023
			public const int TextAppearance_AppCompat_Widget_ActionBar_Menu = 2131361827;

			// aapt resource value: 0x7f0a000f
			public const int TextAppearance_AppCompat_Widget_ActionBar_Subtitle = 2131361807;

			// aapt resource value: 0x7f0a0011
			public const int TextAppearance_AppCompat_Widget_ActionBar_Subtitle_Inverse = 2131361809;

			// aapt resource value: 0x7f0a000e
			public const int TextAppearance_AppCompat_Widget_ActionBar_Title = 2131361806;

			// aapt resource value: 0x7f0a0010
			public const int TextAppearance_AppCompat_Widget_ActionBar_Title_Inverse = 2131361808;

			// aapt resource value: 0x7f0a0027
			public const int TextAppearance_AppCompat_Widget_ActionMode_Subtitle = 2131361831;

			// aapt resource value: 0x7f0a0029
			public const int TextAppearance_AppCompat_Widget_ActionMode_Subtitle_Inverse = 2131361833;

			// aapt resource value: 0x7f0a0026
			public const int TextAppearance_AppCompat_Widget_ActionMode_Title = 2131361830;

			// aapt resource value: 0x7f0a0028
			public const int TextAppearance_AppCompat_Widget_ActionMode_Title_Inverse = 2131361832;

			// aapt resource value: 0x7f0a005d
			public const int TextAppearance_AppCompat_Widget_Base_ActionBar_Menu = 2131361885;

			// aapt resource value: 0x7f0a005f
			public const int TextAppearance_AppCompat_Widget_Base_ActionBar_Subtitle = 2131361887;

			// aapt resource value: 0x7f0a0061
			public const int TextAppearance_AppCompat_Widget_Base_ActionBar_Subtitle_Inverse = 2131361889;

			// aapt resource value: 0x7f0a005e
			public const int TextAppearance_AppCompat_Widget_Base_ActionBar_Title = 2131361886;

			// aapt resource value: 0x7f0a0060
			public const int TextAppearance_AppCompat_Widget_Base_ActionBar_Title_Inverse = 2131361888;

			// aapt resource value: 0x7f0a005a
			public const int TextAppearance_AppCompat_Widget_Base_ActionMode_Subtitle = 2131361882;

			// aapt resource value: 0x7f0a005c
			public const int TextAppearance_AppCompat_Widget_Base_ActionMode_Subtitle_Inverse = 2131361884;

			// aapt resource value: 0x7f0a0059
			public const int TextAppearance_AppCompat_Widget_Base_ActionMode_Title = 2131361881;

			// aapt resource value: 0x7f0a005b
			public const int TextAppearance_AppCompat_Widget_Base_ActionMode_Title_Inverse = 2131361883;

			// aapt resource value: 0x7f0a006a
			public const int TextAppearance_AppCompat_Widget_Base_DropDownItem = 2131361898;

			// aapt resource value: 0x7f0a002a
			public const int TextAppearance_AppCompat_Widget_DropDownItem = 2131361834;

			// aapt resource value: 0x7f0a0037
			public const int TextAppearance_AppCompat_Widget_PopupMenu_Large = 2131361847;

			// aapt resource value: 0x7f0a0038
			public const int TextAppearance_AppCompat_Widget_PopupMenu_Small = 2131361848;

			// aapt resource value: 0x7f0a006b
			public const int TextAppearance_Widget_AppCompat_Base_ExpandedMenu_Item = 2131361899;

			// aapt resource value: 0x7f0a0031
			public const int TextAppearance_Widget_AppCompat_ExpandedMenu_Item = 2131361841;

			// aapt resource value: 0x7f0a0080
			public const int Theme_AppCompat = 2131361920;

			// aapt resource value: 0x7f0a008c
			public const int Theme_AppCompat_Base_CompactMenu = 2131361932;

			// aapt resource value: 0x7f0a008d
			public const int Theme_AppCompat_Base_CompactMenu_Dialog = 2131361933;

			// aapt resource value: 0x7f0a0085
			public const int Theme_AppCompat_CompactMenu = 2131361925;

			// aapt resource value: 0x7f0a0086
			public const int Theme_AppCompat_CompactMenu_Dialog = 2131361926;

			// aapt resource value: 0x7f0a0083
			public const int Theme_AppCompat_DialogWhenLarge = 2131361923;

			// aapt resource value: 0x7f0a0081
			public const int Theme_AppCompat_Light = 2131361921;

			// aapt resource value: 0x7f0a0082
			public const int Theme_AppCompat_Light_DarkActionBar = 2131361922;

			// aapt resource value: 0x7f0a0084
			public const int Theme_AppCompat_Light_DialogWhenLarge = 2131361924;

			// aapt resource value: 0x7f0a0087
			public const int Theme_Base = 2131361927;

			// aapt resource value: 0x7f0a0089
			public const int Theme_Base_AppCompat = 2131361929;

			// aapt resource value: 0x7f0a0090
			public const int Theme_Base_AppCompat_Dialog_FixedSize = 2131361936;

			// aapt resource value: 0x7f0a0091
			public const int Theme_Base_AppCompat_Dialog_Light_FixedSize = 2131361937;

			// aapt resource value: 0x7f0a008e
			public const int Theme_Base_AppCompat_DialogWhenLarge = 2131361934;

			// aapt resource value: 0x7f0a0092
			public const int Theme_Base_AppCompat_DialogWhenLarge_Base = 2131361938;

			// aapt resource value: 0x7f0a008a
			public const int Theme_Base_AppCompat_Light = 2131361930;

			// aapt resource value: 0x7f0a008b
			public const int Theme_Base_AppCompat_Light_DarkActionBar = 2131361931;

			// aapt resource value: 0x7f0a008f
			public const int Theme_Base_AppCompat_Light_DialogWhenLarge = 2131361935;

			// aapt resource value: 0x7f0a0093
			public const int Theme_Base_AppCompat_Light_DialogWhenLarge_Base = 2131361939;

			// aapt resource value: 0x7f0a0088
			public const int Theme_Base_Light = 2131361928;

			// aapt resource value: 0x7f0a0004
			public const int Theme_IAPTheme = 2131361796;

			// aapt resource value: 0x7f0a0002
			public const int Theme_MediaRouter = 2131361794;

			// aapt resource value: 0x7f0a0003
			public const int Theme_MediaRouter_Light = 2131361795;

			// aapt resource value: 0x7f0a0096
			public const int Theme_Splash = 2131361942;

			// aapt resource value: 0x7f0a0094
			public const int Theme_GARDEVIK = 2131361940;

			// aapt resource value: 0x7f0a0095
			public const int Theme_GARDEVIK_NoTitle = 2131361941;

			// aapt resource value: 0x7f0a0007
			public const int WalletFragmentDefaultButtonTextAppearance = 2131361799;

			// aapt resource value: 0x7f0a0006
			public const int WalletFragmentDefaultDetailsHeaderTextAppearance = 2131361798;

			// aapt resource value: 0x7f0a0005
			public const int WalletFragmentDefaultDetailsTextAppearance = 2131361797;

			// aapt resource value: 0x7f0a0008
			public const int WalletFragmentDefaultStyle = 2131361800;

			// aapt resource value: 0x7f0a0009
			public const int Widget_AppCompat_ActionBar = 2131361801;

			// aapt resource value: 0x7f0a000b
			public const int Widget_AppCompat_ActionBar_Solid = 2131361803;

			// aapt resource value: 0x7f0a001a
			public const int Widget_AppCompat_ActionBar_TabBar = 2131361818;

			// aapt resource value: 0x7f0a0020
			public const int Widget_AppCompat_ActionBar_TabText = 2131361824;

			// aapt resource value: 0x7f0a001d
			public const int Widget_AppCompat_ActionBar_TabView = 2131361821;

			// aapt resource value: 0x7f0a0014
			public const int Widget_AppCompat_ActionButton = 2131361812;

			// aapt resource value: 0x7f0a0016
			public const int Widget_AppCompat_ActionButton_CloseMode = 2131361814;

			// aapt resource value: 0x7f0a0018
			public const int Widget_AppCompat_ActionButton_Overflow = 2131361816;

			// aapt resource value: 0x7f0a0024
			public const int Widget_AppCompat_ActionMode = 2131361828;

			// aapt resource value: 0x7f0a0041
			public const int Widget_AppCompat_ActivityChooserView = 2131361857;

			// aapt resource value: 0x7f0a003f
			public const int Widget_AppCompat_AutoCompleteTextView = 2131361855;

			// aapt resource value: 0x7f0a0043
			public const int Widget_AppCompat_Base_ActionBar = 2131361859;

			// aapt resource value: 0x7f0a0045
			public const int Widget_AppCompat_Base_ActionBar_Solid = 2131361861;

			// aapt resource value: 0x7f0a004e
			public const int Widget_AppCompat_Base_ActionBar_TabBar = 2131361870;

			// aapt resource value: 0x7f0a0054
			public const int Widget_AppCompat_Base_ActionBar_TabText = 2131361876;

			// aapt resource value: 0x7f0a0051
			public const int Widget_AppCompat_Base_ActionBar_TabView = 2131361873;

			// aapt resource value: 0x7f0a0048
			public const int Widget_AppCompat_Base_ActionButton = 2131361864;

			// aapt resource value: 0x7f0a004a
			public const int Widget_AppCompat_Base_ActionButton_CloseMode = 2131361866;

			// aapt resource value: 0x7f0a004c
			public const int Widget_AppCompat_Base_ActionButton_Overflow = 2131361868;

			// aapt resource value: 0x7f0a0057
			public const int Widget_AppCompat_Base_ActionMode = 2131361879;

			// aapt resource value: 0x7f0a007e
			public const int Widget_AppCompat_Base_ActivityChooserView = 2131361918;

			// aapt resource value: 0x7f0a007c
			public const int Widget_AppCompat_Base_AutoCompleteTextView = 2131361916;

			// aapt resource value: 0x7f0a0066
			public const int Widget_AppCompat_Base_DropDownItem_Spinner = 2131361894;

			// aapt resource value: 0x7f0a006e
			public const int Widget_AppCompat_Base_ListPopupWindow = 2131361902;

			// aapt resource value: 0x7f0a0068
			public const int Widget_AppCompat_Base_ListView_DropDown = 2131361896;

			// aapt resource value: 0x7f0a006d
			public const int Widget_AppCompat_Base_ListView_Menu = 2131361901;

			// aapt resource value: 0x7f0a0070
			public const int Widget_AppCompat_Base_PopupMenu = 2131361904;

			// aapt resource value: 0x7f0a0063
			public const int Widget_AppCompat_Base_ProgressBar = 2131361891;

			// aapt resource value: 0x7f0a0062
			public const int Widget_AppCompat_Base_ProgressBar_Horizontal = 2131361890;

			// aapt resource value: 0x7f0a0064
			public const int Widget_AppCompat_Base_Spinner = 2131361892;

			// aapt resource value: 0x7f0a002d
			public const int Widget_AppCompat_DropDownItem_Spinner = 2131361837;

			// aapt resource value: 0x7f0a000a
			public const int Widget_AppCompat_Light_ActionBar = 2131361802;

			// aapt resource value: 0x7f0a000c
			public const int Widget_AppCompat_Light_ActionBar_Solid = 2131361804;

			// aapt resource value: 0x7f0a000d
			public const int Widget_AppCompat_Light_ActionBar_Solid_Inverse = 2131361805;

			// aapt resource value: 0x7f0a001b
			public const int Widget_AppCompat_Light_ActionBar_TabBar = 2131361819;

			// aapt resource value: 0x7f0a001c
			public const int Widget_AppCompat_Light_ActionBar_TabBar_Inverse = 2131361820;

			// aapt resource value: 0x7f0a0021
			public const int Widget_AppCompat_Light_ActionBar_TabText = 2131361825;

			// aapt resource value: 0x7f0a0022
			public const int Widget_AppCompat_Light_ActionBar_TabText_Inverse = 2131361826;

			// aapt resource value: 0x7f0a001e
			public const int Widget_AppCompat_Light_ActionBar_TabView = 2131361822;

			// aapt resource value: 0x7f0a001f
			public const int Widget_AppCompat_Light_ActionBar_TabView_Inverse = 2131361823;

			// aapt resource value: 0x7f0a0015
			public const int Widget_AppCompat_Light_ActionButton = 2131361813;

			// aapt resource value: 0x7f0a0017
			public const int Widget_AppCompat_Light_ActionButton_CloseMode = 2131361815;

			// aapt resource value: 0x7f0a0019
			public const int Widget_AppCompat_Light_ActionButton_Overflow = 2131361817;

			// aapt resource value: 0x7f0a0025
			public const int Widget_AppCompat_Light_ActionMode_Inverse = 2131361829;

			// aapt resource value: 0x7f0a0042
			public const int Widget_AppCompat_Light_ActivityChooserView = 2131361858;

			// aapt resource value: 0x7f0a0040
			public const int Widget_AppCompat_Light_AutoCompleteTextView = 2131361856;

			// aapt resource value: 0x7f0a0044
			public const int Widget_AppCompat_Light_Base_ActionBar = 2131361860;

			// aapt resource value: 0x7f0a0046
			public const int Widget_AppCompat_Light_Base_ActionBar_Solid = 2131361862;

			// aapt resource value: 0x7f0a0047
			public const int Widget_AppCompat_Light_Base_ActionBar_Solid_Inverse = 2131361863;

			// aapt resource value: 0x7f0a004f
			public const int Widget_AppCompat_Light_Base_ActionBar_TabBar = 2131361871;

			// aapt resource value: 0x7f0a0050
			public const int Widget_AppCompat_Light_Base_ActionBar_TabBar_Inverse = 2131361872;

			// aapt resource value: 0x7f0a0055
			public const int Widget_AppCompat_Light_Base_ActionBar_TabText = 2131361877;

			// aapt resource value: 0x7f0a0056
			public const int Widget_AppCompat_Light_Base_ActionBar_TabText_Inverse = 2131361878;

			// aapt resource value: 0x7f0a0052
			public const int Widget_AppCompat_Light_Base_ActionBar_TabView = 2131361874;

			// aapt resource value: 0x7f0a0053
			public const int Widget_AppCompat_Light_Base_ActionBar_TabView_Inverse = 2131361875;

			// aapt resource value: 0x7f0a0049
			public const int Widget_AppCompat_Light_Base_ActionButton = 2131361865;

			// aapt resource value: 0x7f0a004b
			public const int Widget_AppCompat_Light_Base_ActionButton_CloseMode = 2131361867;

			// aapt resource value: 0x7f0a004d
			public const int Widget_AppCompat_Light_Base_ActionButton_Overflow = 2131361869;

			// aapt resource value: 0x7f0a0058
			public const int Widget_AppCompat_Light_Base_ActionMode_Inverse = 2131361880;

			// aapt resource value: 0x7f0a007f
			public const int Widget_AppCompat_Light_Base_ActivityChooserView = 2131361919;

			// aapt resource value: 0x7f0a007d
			public const int Widget_AppCompat_Light_Base_AutoCompleteTextView = 2131361917;

			// aapt resource value: 0x7f0a0067
			public const int Widget_AppCompat_Light_Base_DropDownItem_Spinner = 2131361895;

			// aapt resource value: 0x7f0a006f
			public const int Widget_AppCompat_Light_Base_ListPopupWindow = 2131361903;

			// aapt resource value: 0x7f0a0069
			public const int Widget_AppCompat_Light_Base_ListView_DropDown = 2131361897;

			// aapt resource value: 0x7f0a0071
			public const int Widget_AppCompat_Light_Base_PopupMenu = 2131361905;

			// aapt resource value: 0x7f0a0065
			public const int Widget_AppCompat_Light_Base_Spinner = 2131361893;

			// aapt resource value: 0x7f0a002e
			public const int Widget_AppCompat_Light_DropDownItem_Spinner = 2131361838;

			// aapt resource value: 0x7f0a0033
			public const int Widget_AppCompat_Light_ListPopupWindow = 2131361843;

			// aapt resource value: 0x7f0a0030
			public const int Widget_AppCompat_Light_ListView_DropDown = 2131361840;

			// aapt resource value: 0x7f0a0035
			public const int Widget_AppCompat_Light_PopupMenu = 2131361845;

			// aapt resource value: 0x7f0a002c
			public const int Widget_AppCompat_Light_Spinner_DropDown_ActionBar = 2131361836;

			// aapt resource value: 0x7f0a0032
			public const int Widget_AppCompat_ListPopupWindow = 2131361842;

			// aapt resource value: 0x7f0a002f
			public const int Widget_AppCompat_ListView_DropDown = 2131361839;

			// aapt resource value: 0x7f0a0036
			public const int Widget_AppCompat_ListView_Menu = 2131361846;

			// aapt resource value: 0x7f0a0034
			public const int Widget_AppCompat_PopupMenu = 2131361844;

			// aapt resource value: 0x7f0a0013
			public const int Widget_AppCompat_ProgressBar = 2131361811;

			// aapt resource value: 0x7f0a0012
			public const int Widget_AppCompat_ProgressBar_Horizontal = 2131361810;

			// aapt resource value: 0x7f0a002b
			public const int Widget_AppCompat_Spinner_DropDown_ActionBar = 2131361835;

			// aapt resource value: 0x7f0a0001
			public const int Widget_MediaRouter_Light_MediaRouteButton = 2131361793;

			// aapt resource value: 0x7f0a0000
			public const int Widget_MediaRouter_MediaRouteButton = 2131361792;

			// aapt resource value: 0x7f0a0097
			public const int Widget_GARDEVIK_ActionBar = 2131361943;

			// aapt resource value: 0x7f0a009d
			public const int Widget_GARDEVIK_ActionButton = 2131361949;

			// aapt resource value: 0x7f0a00a0
			public const int Widget_GARDEVIK_ActionButton_darkgray = 2131361952;

			// aapt resource value: 0x7f0a009f
			public const int Widget_GARDEVIK_ActionButton_gray = 2131361951;

			// aapt resource value: 0x7f0a00a1
			public const int Widget_GARDEVIK_ActionButton_green = 2131361953;

			// aapt resource value: 0x7f0a009e
			public const int Widget_GARDEVIK_ActionButton_light = 2131361950;

			// aapt resource value: 0x7f0a00a3
			public const int Widget_GARDEVIK_CheckBox = 2131361955;

			// aapt resource value: 0x7f0a00a2
			public const int Widget_GARDEVIK_EditText = 2131361954;

			// aapt resource value: 0x7f0a00a4
			public const int Widget_GARDEVIK_TextView = 2131361956;

			// aapt resource value: 0x7f0a00a5
			public const int Widget_GARDEVIK_TextView_Value = 2131361957;

			static Style() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}

			private Style() {
			}
		}
		
		public class Styleable
		{
			
			public static int[] ActionBar = new int[] {
				2130772054,
				2130772055,
				2130772056,
				2130772057,
				2130772058,
				2130772059,
				2130772060,
				2130772061,
				2130772062,
				2130772063,
				2130772064,
				2130772065,
				2130772066,
				2130772067,
				2130772068,
				2130772069,
				2130772070,
				2130772071,
				2130772072};
			
			// aapt resource value: 10
			public const int ActionBar_background = 10;
			
			// aapt resource value: 12
			public const int ActionBar_backgroundSplit = 12;
			
			// aapt resource value: 11
			public const int ActionBar_backgroundStacked = 11;
			
			// aapt resource value: 13
			public const int ActionBar_customNavigationLayout = 13;
			
			// aapt resource value: 3
			public const int ActionBar_displayOptions = 3;
			
			// aapt resource value: 9
			public const int ActionBar_divider = 9;
			
			// aapt resource value: 1
			public const int ActionBar_height = 1;
			
			// aapt resource value: 14
			public const int ActionBar_homeLayout = 14;
			
			// aapt resource value: 7
			public const int ActionBar_icon = 7;
			
			// aapt resource value: 16
			public const int ActionBar_indeterminateProgressStyle = 16;
			
			// aapt resource value: 18
			public const int ActionBar_itemPadding = 18;
			
			// aapt resource value: 8
			public const int ActionBar_logo = 8;
			
			// aapt resource value: 2
			public const int ActionBar_navigationMode = 2;
			
			// aapt resource value: 17
			public const int ActionBar_progressBarPadding = 17;
			
			// aapt resource value: 15
			public const int ActionBar_progressBarStyle = 15;
			
			// aapt resource value: 4
			public const int ActionBar_subtitle = 4;
			
			// aapt resource value: 6
			public const int ActionBar_subtitleTextStyle = 6;
			
			// aapt resource value: 0
			public const int ActionBar_title = 0;
			
			// aapt resource value: 5
			public const int ActionBar_titleTextStyle = 5;
			
			public static int[] ActionBarLayout = new int[] {
				16842931};
			
			// aapt resource value: 0
			public const int ActionBarLayout_android_layout_gravity = 0;
			
			public static int[] ActionBarWindow = new int[] {
				2130772017,
				2130772018,
				2130772019,
				2130772020,
				2130772021,
				2130772022,
				2130772023};
			
			// aapt resource value: 0
			public const int ActionBarWindow_windowActionBar = 0;
			
			// aapt resource value: 1
			public const int ActionBarWindow_windowActionBarOverlay = 1;
			
			// aapt resource value: 6
			public const int ActionBarWindow_windowFixedHeightMajor = 6;
			
			// aapt resource value: 4
			public const int ActionBarWindow_windowFixedHeightMinor = 4;
			
			// aapt resource value: 3
			public const int ActionBarWindow_windowFixedWidthMajor = 3;
			
			// aapt resource value: 5
			public const int ActionBarWindow_windowFixedWidthMinor = 5;
			
			// aapt resource value: 2
			public const int ActionBarWindow_windowSplitActionBar = 2;
			
			public static int[] ActionMenuItemView = new int[] {
				16843071};
			
			// aapt resource value: 0
			public const int ActionMenuItemView_android_minWidth = 0;
			
			public static int[] ActionMenuView;
			
			public static int[] ActionMode = new int[] {
				2130772055,
				2130772059,
				2130772060,
				2130772064,
				2130772066};
			
			// aapt resource value: 3
			public const int ActionMode_background = 3;
			
			// aapt resource value: 4
			public const int ActionMode_backgroundSplit = 4;
			
			// aapt resource value: 0
			public const int ActionMode_height = 0;
			
			// aapt resource value: 2
			public const int ActionMode_subtitleTextStyle = 2;
			
			// aapt resource value: 1
			public const int ActionMode_titleTextStyle = 1;
			
			public static int[] ActivityChooserView = new int[] {
				2130772123,
				2130772124};
			
			// aapt resource value: 1
			public const int ActivityChooserView_expandActivityOverflowButtonDrawable = 1;
			
			// aapt resource value: 0
			public const int ActivityChooserView_initialActivityCount = 0;
			
			public static int[] AdsAttrs = new int[] {
				2130771985,
				2130771986,
				2130771987};
			
			// aapt resource value: 0
			public const int AdsAttrs_adSize = 0;
			
			// aapt resource value: 1
			public const int AdsAttrs_adSizes = 1;
			
			// aapt resource value: 2
			public const int AdsAttrs_adUnitId = 2;
			
			public static int[] CompatTextView = new int[] {
				2130772126};
			
			// aapt resource value: 0
			public const int CompatTextView_textAllCaps = 0;
			
			public static int[] GridLayout = new int[] {
				2130771968,
				2130771969,
				2130771970,
				2130771971,
				2130771972,
				2130771973,
				2130771974};
			
			// aapt resource value: 4
			public const int GridLayout_alignmentMode = 4;
			
			// aapt resource value: 2
			public const int GridLayout_columnCount = 2;
			
			// aapt resource value: 6
			public const int GridLayout_columnOrderPreserved = 6;
			
			// aapt resource value: 0
			public const int GridLayout_orientation = 0;
			
			// aapt resource value: 1
			public const int GridLayout_rowCount = 1;
			
			// aapt resource value: 5
			public const int GridLayout_rowOrderPreserved = 5;
			
			// aapt resource value: 3
			public const int GridLayout_useDefaultMargins = 3;
			
			public static int[] GridLayout_Layout = new int[] {
				16842996,
				16842997,
				16842998,
				16842999,
				16843000,
				16843001,
				16843002,
				2130771975,
				2130771976,
				2130771977,
				2130771978,
				2130771979};
			
			// aapt resource value: 1
			public const int GridLayout_Layout_android_layout_height = 1;
			
			// aapt resource value: 2
			public const int GridLayout_Layout_android_layout_margin = 2;
			
			// aapt resource value: 6
			public const int GridLayout_Layout_android_layout_marginBottom = 6;
			
			// aapt resource value: 3
			public const int GridLayout_Layout_android_layout_marginLeft = 3;
			
			// aapt resource value: 5
			public const int GridLayout_Layout_android_layout_marginRight = 5;
			
			// aapt resource value: 4
			public const int GridLayout_Layout_android_layout_marginTop = 4;
			
			// aapt resource value: 0
			public const int GridLayout_Layout_android_layout_width = 0;
			
			// aapt resource value: 9
			public const int GridLayout_Layout_layout_column = 9;
			
			// aapt resource value: 10
			public const int GridLayout_Layout_layout_columnSpan = 10;
			
			// aapt resource value: 11
			public const int GridLayout_Layout_layout_gravity = 11;
			
			// aapt resource value: 7
			public const int GridLayout_Layout_layout_row = 7;
			
			// aapt resource value: 8
			public const int GridLayout_Layout_layout_rowSpan = 8;
			
			public static int[] LinearLayoutICS = new int[] {
				2130772063,
				2130772102,
				2130772103};
			
			// aapt resource value: 0
			public const int LinearLayoutICS_divider = 0;
			
			// aapt resource value: 2
			public const int LinearLayoutICS_dividerPadding = 2;
			
			// aapt resource value: 1
			public const int LinearLayoutICS_showDividers = 1;
			
			public static int[] MapAttrs = new int[] {
				2130771988,
				2130771989,
				2130771990,
				2130771991,
				2130771992,
				2130771993,
				2130771994,
				2130771995,
				2130771996,
				2130771997,
				2130771998,
				2130771999,
				2130772000,
				2130772001};
			
			// aapt resource value: 1
			public const int MapAttrs_cameraBearing = 1;
			
			// aapt resource value: 2
			public const int MapAttrs_cameraTargetLat = 2;
			
			// aapt resource value: 3
			public const int MapAttrs_cameraTargetLng = 3;
			
			// aapt resource value: 4
			public const int MapAttrs_cameraTilt = 4;
			
			// aapt resource value: 5
			public const int MapAttrs_cameraZoom = 5;
			
			// aapt resource value: 0
			public const int MapAttrs_mapType = 0;
			
			// aapt resource value: 6
			public const int MapAttrs_uiCompass = 6;
			
			// aapt resource value: 7
			public const int MapAttrs_uiRotateGestures = 7;
			
			// aapt resource value: 8
			public const int MapAttrs_uiScrollGestures = 8;
			
			// aapt resource value: 9
			public const int MapAttrs_uiTiltGestures = 9;
			
			// aapt resource value: 10
			public const int MapAttrs_uiZoomControls = 10;
			
			// aapt resource value: 11
			public const int MapAttrs_uiZoomGestures = 11;
			
			// aapt resource value: 12
			public const int MapAttrs_useViewLifecycle = 12;
			
			// aapt resource value: 13
			public const int MapAttrs_zOrderOnTop = 13;
			
			public static int[] MediaRouteButton = new int[] {
				16843071,
				16843072,
				2130771980};
			
			// aapt resource value: 1
			public const int MediaRouteButton_android_minHeight = 1;
			
			// aapt resource value: 0
			public const int MediaRouteButton_android_minWidth = 0;

			// aapt resource value: 2
			public const int MediaRouteButton_externalRouteEnabledDrawable = 2;
			
			public static int[] MenuGroup = new int[] {
						16842766,
						16842960,
						16843156,
						16843230,
						16843231,
						16843232};
			
			// aapt resource value: 5
			public const int MenuGroup_android_checkableBehavior = 5;
			
			// aapt resource value: 0
			public const int MenuGroup_android_enabled = 0;
			
			// aapt resource value: 1
			public const int MenuGroup_android_id = 1;

			// aapt resource value: 3
			public const int MenuGroup_android_menuCategory = 3;
			
			// aapt resource value: 4
			public const int MenuGroup_android_orderInCategory = 4;
			
			// aapt resource value: 2
			public const int MenuGroup_android_visible = 2;
			
			public static int[] MenuItem = new int[] {
						16842754,
						16842766,
						16842960,
						16843014,
						16843156,
						16843230,
						16843231,
						16843233,
						16843234,
						16843235,
						16843236,
						16843237,
						16843375,
						2130772094,
						2130772095,
						2130772096,
						2130772097};
			
			// aapt resource value: 14
			public const int MenuItem_actionLayout = 14;
			
			// aapt resource value: 16
			public const int MenuItem_actionProviderClass = 16;
			
			// aapt resource value: 15
			public const int MenuItem_actionViewClass = 15;
			
			// aapt resource value: 9
			public const int MenuItem_android_alphabeticShortcut = 9;
			
			// aapt resource value: 11
			public const int MenuItem_android_checkable = 11;
			
			// aapt resource value: 3
			public const int MenuItem_android_checked = 3;
			
			// aapt resource value: 1
			public const int MenuItem_android_enabled = 1;
			
			// aapt resource value: 0
			public const int MenuItem_android_icon = 0;
			
			// aapt resource value: 2
			public const int MenuItem_android_id = 2;
			
			// aapt resource value: 5
			public const int MenuItem_android_menuCategory = 5;
			
			// aapt resource value: 10
			public const int MenuItem_android_numericShortcut = 10;
			
			// aapt resource value: 12
			public const int MenuItem_android_onClick = 12;
			
			// aapt resource value: 6
			public const int MenuItem_android_orderInCategory = 6;
			
			// aapt resource value: 7
			public const int MenuItem_android_title = 7;
			
			// aapt resource value: 8
			public const int MenuItem_android_titleCondensed = 8;
			
			// aapt resource value: 4
			public const int MenuItem_android_visible = 4;
			
			// aapt resource value: 13
			public const int MenuItem_showAsAction = 13;
			
			public static int[] MenuView = new int[] {
						16842926,
						16843052,
						16843053,
						16843054,
						16843055,
						16843056,
						16843057,
						16843829};
			
			// aapt resource value: 4
			public const int MenuView_android_headerBackground = 4;
			
			// aapt resource value: 2
			public const int MenuView_android_horizontalDivider = 2;
			
			// aapt resource value: 5
			public const int MenuView_android_itemBackground = 5;
			
			// aapt resource value: 6
			public const int MenuView_android_itemIconDisabledAlpha = 6;
			
			// aapt resource value: 1
			public const int MenuView_android_itemTextAppearance = 1;
			
			// aapt resource value: 7
			public const int MenuView_android_preserveIconSpacing = 7;
			
			// aapt resource value: 3
			public const int MenuView_android_verticalDivider = 3;
			
			// aapt resource value: 0
			public const int MenuView_android_windowAnimationStyle = 0;
			
			public static int[] ProgressWheel = new int[] {
						2130772127,
						2130772128,
						2130772129,
						2130772130,
						2130772131,
						2130772132,
						2130772133,
						2130772134,
						2130772135,
						2130772136,
						2130772137,
						2130772138};
			
			// aapt resource value: 3
			public const int ProgressWheel_ahBarColor = 3;
			
			// aapt resource value: 11
			public const int ProgressWheel_ahBarLength = 11;
			
			// aapt resource value: 10
			public const int ProgressWheel_ahBarWidth = 10;
			
			// aapt resource value: 8
			public const int ProgressWheel_ahCircleColor = 8;
			
			// aapt resource value: 7
			public const int ProgressWheel_ahDelayMillis = 7;
			
			// aapt resource value: 9
			public const int ProgressWheel_ahRadius = 9;
			
			// aapt resource value: 4
			public const int ProgressWheel_ahRimColor = 4;
			
			// aapt resource value: 5
			public const int ProgressWheel_ahRimWidth = 5;
			
			// aapt resource value: 6
			public const int ProgressWheel_ahSpinSpeed = 6;
			
			// aapt resource value: 0
			public const int ProgressWheel_ahText = 0;
			
			// aapt resource value: 1
			public const int ProgressWheel_ahTextColor = 1;
			
			// aapt resource value: 2
			public const int ProgressWheel_ahTextSize = 2;
			
			public static int[] SearchView = new int[] {
			
			16843039,
			16843296,
			16843364,
			2130772107,
			2130772108};
			
			// aapt resource value: 0
			public const int SearchView_android_maxWidth = 0;
			
			// aapt resource value: 2
			public const int SearchView_android_imeOptions = 2;
			
			// aapt resource value: 1
			public const int SearchView_android_inputType = 1;
			
			// aapt resource value: 3
			public const int SearchView_iconifiedByDefault = 3;
			
			// aapt resource value: 4
			public const int SearchView_queryHint = 4;
			
			public static int[] Spinner = new int[] {
			
			16842927,
			16843125,
			16843126,
			16843362,
			16843436,
			16843437,
			2130772098,
			2130772099,
			2130772100,
			2130772101};
			
			// aapt resource value: 4
			public const int Spinner_android_dropDownHorizontalOffset = 4;
			
			// aapt resource value: 1
			public const int Spinner_android_dropDownSelector = 1;
			
			// aapt resource value: 5
			public const int Spinner_android_dropDownVerticalOffset = 5;
			
			// aapt resource value: 3
			public const int Spinner_android_dropDownWidth = 3;
			
			// aapt resource value: 0
			public const int Spinner_android_gravity = 0;
			
			// aapt resource value: 2
			public const int Spinner_android_popupBackground = 2;
			
			// aapt resource value: 9
			public const int Spinner_disableChildrenWhenDisabled = 9;
			
			// aapt resource value: 8
			public const int Spinner_popupPromptView = 8;
			
			// aapt resource value: 6
			public const int Spinner_prompt = 6;
			
			// aapt resource value: 7
			public const int Spinner_spinnerMode = 7;
			
			public static int[] Theme = new int[] {
			
			2130772088,
			2130772089,
			2130772090,
			2130772091,
			2130772092,
			2130772093};
			
			// aapt resource value: 0
			public const int Theme_actionDropDownStyle = 0;
			
			// aapt resource value: 1
			public const int Theme_dropdownListPreferredItemHeight = 1;
			
			// aapt resource value: 5
			public const int Theme_listChoiceBackgroundIndicator = 5;
			
			// aapt resource value: 4
			public const int Theme_panelMenuListTheme = 4;
			
			// aapt resource value: 3
			public const int Theme_panelMenuListWidth = 3;
			
			// aapt resource value: 2
			public const int Theme_popupMenuStyle = 2;
			
			public static int[] View = new int[] {

						16842970,
						2130772073,
						2130772074};
			
			// aapt resource value: 0
			public const int View_android_focusable = 0;
			
			// aapt resource value: 2
			public const int View_paddingEnd = 2;
			
			// aapt resource value: 1
			public const int View_paddingStart = 1;
			
			public static int[] WalletFragmentOptions = new int[] {
						2130772002,
						2130772003,
						2130772004,
						2130772005};
			
			// aapt resource value: 1
			public const int WalletFragmentOptions_environment = 1;
			
			// aapt resource value: 3
			public const int WalletFragmentOptions_fragmentMode = 3;
			
			// aapt resource value: 2
			public const int WalletFragmentOptions_fragmentStyle = 2;
			
			// aapt resource value: 0
			public const int WalletFragmentOptions_theme = 0;
			
			public static int[] WalletFragmentStyle = new int[] {
						2130772006,
						2130772007,
						2130772008,
						2130772009,
						2130772010,
						2130772011,
						2130772012,
						2130772013,
						2130772014,
						2130772015,
						2130772016};
			
			// aapt resource value: 3
			public const int WalletFragmentStyle_buyButtonAppearance = 3;
			
			// aapt resource value: 0
			public const int WalletFragmentStyle_buyButtonHeight = 0;
			
			// aapt resource value: 2
			public const int WalletFragmentStyle_buyButtonText = 2;
			
			// aapt resource value: 1
			public const int WalletFragmentStyle_buyButtonWidth = 1;
			
			// aapt resource value: 6
			public const int WalletFragmentStyle_maskedWalletDetailsBackground = 6;
			
			// aapt resource value: 8
			public const int WalletFragmentStyle_maskedWalletDetailsButtonBackground = 8;
			
			// aapt resource value: 7
			public const int WalletFragmentStyle_maskedWalletDetailsButtonTextAppearance = 7;
			
			// aapt resource value: 5
			public const int WalletFragmentStyle_maskedWalletDetailsHeaderTextAppearance = 5;
			
			// aapt resource value: 10
			public const int WalletFragmentStyle_maskedWalletDetailsLogoImageType = 10;
			
			// aapt resource value: 9
			public const int WalletFragmentStyle_maskedWalletDetailsLogoTextColor = 9;
			
			// aapt resource value: 4
			public const int WalletFragmentStyle_maskedWalletDetailsTextAppearance = 4;

			static Styleable()
			{
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}

			private Styleable()
			{
			}
		}
	}
}
#pragma warning restore 1591
