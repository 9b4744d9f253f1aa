#pragma warning disable 1591

namespace alsavex
{
	/// <summary>
	///  Resource Manager
	/// </summary>
	[System.CodeDom.Compiler.GeneratedCodeAttribute("Xamarin.Android.Build.Tasks", "1.0.0.0")]
	public partial class Resource
	{
		
		static Resource()
		{
			Android.Runtime.ResourceIdManager.UpdateIdValues();
		}

		public static void UpdateIdValues()
		{
			ZXing.Mobile.Resource.Id.contentFrame = global::alsavex.Resource.Id.contentFrame;
			global::ZXing.Mobile.Resource.Layout.zxingscanneractivitylayout = global::alsavex.Resource.Layout.zxingscanneractivitylayout;
			global::ZXing.Mobile.Resource.Layout.zxingscannerfragmentlayout = global::alsavex.Resource.Layout.zxingscannerfragmentlayout;
            global::ZZDLL.Resource.String.ApplicationName = 2131099649;
            global::ZZDLL.Resource.String.Hello = 2131099648;
		}
		
		public partial class Animation
		{
			
			// aapt resource value: 0x7F040000
			public const int select_address_list_anim = 2130968576;
			
			// aapt resource value: 0x7F040001
			public const int select_address_list_anim_layout = 2130968577;
			
			// aapt resource value: 0x7F040002
			public const int slide_in_from_bottom = 2130968578;
			
			// aapt resource value: 0x7F040003
			public const int slide_in_from_top = 2130968579;
			
			// aapt resource value: 0x7F040004
			public const int slide_out_to_bottom = 2130968580;
			
			// aapt resource value: 0x7F040005
			public const int slide_out_to_top = 2130968581;
			
			static Animation()
			{
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Animation()
			{
			}
		}
		
		public partial class Array
		{
			
			public const int auction_info_titles = 2131361795;
			public const int bargin_funding_info_titles = 2131361794;
			public const int bargin_transation_query_product_id = 2131361799;
			public const int bargin_transation_query_sell_or_buy = 2131361800;
			public const int fix_price_info_titles = 2131361793;
			public const int product_name = 2131361798;
			public const int report_query_titles = 2131361797;
			public const int server_options = 2131361792;
			public const int warehouse_management_info_titles = 2131361796;
			
			static Array()
			{
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Array()
			{
			}
		}
		
		public partial class Attribute
		{
			
			// aapt resource value: 0x7F010026
			public const int border_color = 2130772006;
			
			// aapt resource value: 0x7F010025
			public const int border_width = 2130772005;
			
			// aapt resource value: 0x7F010022
			public const int ptrAdapterViewBackground = 2130772002;
			
			// aapt resource value: 0x7F01000C
			public const int ptrAnimationStyle = 2130771980;
			
			// aapt resource value: 0x7F010006
			public const int ptrDrawable = 2130771974;
			
			// aapt resource value: 0x7F010024
			public const int ptrDrawableBottom = 2130772004;
			
			// aapt resource value: 0x7F010008
			public const int ptrDrawableEnd = 2130771976;
			
			// aapt resource value: 0x7F010007
			public const int ptrDrawableStart = 2130771975;
			
			// aapt resource value: 0x7F010023
			public const int ptrDrawableTop = 2130772003;
			
			// aapt resource value: 0x7F010013
			public const int ptrFriction = 2130771987;
			
			// aapt resource value: 0x7F01000F
			public const int ptrGoogleProgressStyle = 2130771983;
			
			// aapt resource value: 0x7F01000E
			public const int ptrGoogleViewStyle = 2130771982;
			
			// aapt resource value: 0x7F010001
			public const int ptrHeaderBackground = 2130771969;
			
			// aapt resource value: 0x7F010003
			public const int ptrHeaderSubTextColor = 2130771971;
			
			// aapt resource value: 0x7F01000A
			public const int ptrHeaderTextAppearance = 2130771978;
			
			// aapt resource value: 0x7F010002
			public const int ptrHeaderTextColor = 2130771970;
			
			// aapt resource value: 0x7F01001E
			public const int ptrHideRefeshableViewWhileRefreshingDuration = 2130771998;
			
			// aapt resource value: 0x7F01001B
			public const int ptrHideRefeshableViewWhileRefreshingEnabled = 2130771995;
			
			// aapt resource value: 0x7F01000D
			public const int ptrIndicatorStyle = 2130771981;
			
			// aapt resource value: 0x7F010017
			public const int ptrListViewExtrasEnabled = 2130771991;
			
			// aapt resource value: 0x7F010004
			public const int ptrMode = 2130771972;
			
			// aapt resource value: 0x7F010009
			public const int ptrOverScroll = 2130771977;
			
			// aapt resource value: 0x7F010010
			public const int ptrPullLabel = 2130771984;
			
			// aapt resource value: 0x7F010021
			public const int ptrRefeshableViewProgressBarOnCenterHeight = 2130772001;
			
			// aapt resource value: 0x7F010020
			public const int ptrRefeshableViewProgressBarOnCenterWidth = 2130772000;
			
			// aapt resource value: 0x7F010011
			public const int ptrRefreshLabel = 2130771985;
			
			// aapt resource value: 0x7F010000
			public const int ptrRefreshableViewBackground = 2130771968;
			
			// aapt resource value: 0x7F010012
			public const int ptrReleaseLabel = 2130771986;
			
			// aapt resource value: 0x7F010018
			public const int ptrRotateDrawableWhilePulling = 2130771992;
			
			// aapt resource value: 0x7F010016
			public const int ptrScrollingWhileRefreshingEnabled = 2130771990;
			
			// aapt resource value: 0x7F010019
			public const int ptrSetGoogleViewLayoutSizeToActionbarHeight = 2130771993;
			
			// aapt resource value: 0x7F01001D
			public const int ptrShowGoogleStyleViewAnimationDuration = 2130771997;
			
			// aapt resource value: 0x7F01001A
			public const int ptrShowGoogleStyleViewAnimationEnabled = 2130771994;
			
			// aapt resource value: 0x7F010005
			public const int ptrShowIndicator = 2130771973;
			
			// aapt resource value: 0x7F010014
			public const int ptrSmoothScrollDuration = 2130771988;
			
			// aapt resource value: 0x7F010015
			public const int ptrSmoothScrollLongDuration = 2130771989;
			
			// aapt resource value: 0x7F01000B
			public const int ptrSubHeaderTextAppearance = 2130771979;
			
			// aapt resource value: 0x7F01001F
			public const int ptrViewRefeshableViewProgressBarOnCenterWhileRefreshingDuration = 2130771999;
			
			// aapt resource value: 0x7F01001C
			public const int ptrViewRefeshableViewProgressBarOnCenterWhileRefreshingEnabled = 2130771996;
			
			// aapt resource value: 0x7F010027
			public const int radius_rati = 2130772007;
			
			static Attribute()
			{
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Attribute()
			{
			}
		}
		
		public partial class Color
		{
			
			public const int background_color = 2131296256;
			public const int background_color_normal = 2131296257;
			public const int black = 2131296262;
			public const int btn_color1 = 2131296267;
			public const int btn_color2 = 2131296268;
			public const int button = 2131296293;
			public const int button_pressed = 2131296294;
			public const int check_findproduct = 2131296307;
			public const int check_findproduct_txt = 2131296308;
			public const int common_gray = 2131296278;
			public const int content_tab_text = 2131296309;
			public const int detail_gray = 2131296273;
			public const int gray = 2131296283;
			public const int gray_1 = 2131296284;
			public const int gray_2 = 2131296285;
			public const int gray_3 = 2131296286;
			public const int gray_4 = 2131296287;
			public const int gray_5 = 2131296288;
			public const int list_gray = 2131296272;
			public const int list_point_color = 2131296275;
			public const int list_red_1 = 2131296274;
			public const int list_row_bg_pressed_color = 2131296282;
			public const int list_row_txt_color = 2131296271;
			public const int listview_divider = 2131296296;
			public const int loading_text_color = 2131296270;
			public const int main_tab_text_color = 2131296279;
			public const int main_title_backgroupnd = 2131296297;
			public const int main_title_backgroupnd2 = 2131296298;
			public const int main_title_text_color = 2131296265;
			public const int myapp_list_header_text_color = 2131296266;
			public const int product_title1 = 2131296289;
			public const int product_title2 = 2131296290;
			public const int product_title3 = 2131296291;
			public const int product_title4 = 2131296292;
			public const int ptrHeaderTextColor = 2131296295;
			public const int red = 2131296263;
			public const int red_1 = 2131296264;
			public const int reg_link_color = 2131296299;
			public const int scroll_backgroup_1 = 2131296301;
			public const int scroll_backgroup_2 = 2131296302;
			public const int scroll_frame_1 = 2131296300;
			public const int scroll_price_1 = 2131296303;
			public const int scroll_price_2 = 2131296304;
			public const int scroll_price_3 = 2131296305;
			public const int tab_color_normal = 2131296281;
			public const int tab_color_selected = 2131296280;
			public const int tab_findproduct_btn = 2131296310;
			public const int tab_findproduct_txt = 2131296311;
			public const int tab_messagepage_txt = 2131296312;
			public const int tab_myorders_btn = 2131296313;
			public const int tab_myorders_txt = 2131296314;
			public const int tab_selcted_nosele = 2131296277;
			public const int tab_selcted_red = 2131296276;
			public const int transparent = 2131296260;
			public const int transparent0 = 2131296259;
			public const int transparent2 = 2131296261;
			public const int white = 2131296258;
			public const int yellow = 2131296269;
			public const int zz_note_1 = 2131296306;

			static Color()
			{
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Color()
			{
			}
		}
		
		public partial class Dimension
		{
			
			public const int activity_horizontal_margin = 2131230726;
			public const int activity_vertical_margin = 2131230727;
			public const int apply_textview_width = 2131230728;
			public const int bargin_order_product_detail_textview_width = 2131230730;
			public const int button_font_size = 2131230731;
			public const int button_height = 2131230732;
			public const int header_footer_left_right_padding = 2131230723;
			public const int header_footer_top_bottom_padding = 2131230724;
			public const int header_pull_to_refresh_image_padding = 2131230725;
			public const int indicator_corner_radius = 2131230721;
			public const int indicator_internal_padding = 2131230722;
			public const int indicator_right_padding = 2131230720;
			public const int report_textview_width = 2131230729;

			static Dimension()
			{
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Dimension()
			{
			}
		}
		
		public partial class Drawable
		{
			
			// aapt resource value: 0x7F020000
			public const int ad = 2130837504;
			
			// aapt resource value: 0x7F020001
			public const int alert_dialog_icon = 2130837505;
			
			// aapt resource value: 0x7F020002
			public const int arrow_down = 2130837506;
			
			// aapt resource value: 0x7F020003
			public const int arrow_down_2 = 2130837507;
			
			// aapt resource value: 0x7F020004
			public const int arrow_left = 2130837508;
			
			// aapt resource value: 0x7F020005
			public const int arrow_left_2 = 2130837509;
			
			// aapt resource value: 0x7F020006
			public const int arrow_right = 2130837510;
			
			// aapt resource value: 0x7F020007
			public const int arrow_right_2 = 2130837511;
			
			// aapt resource value: 0x7F020008
			public const int arrow_up = 2130837512;
			
			// aapt resource value: 0x7F020009
			public const int arrow_up_2 = 2130837513;
			
			// aapt resource value: 0x7F02000A
			public const int ask_banner = 2130837514;
			
			// aapt resource value: 0x7F02000B
			public const int back = 2130837515;
			
			// aapt resource value: 0x7F02000C
			public const int back_selector = 2130837516;
			
			// aapt resource value: 0x7F02000D
			public const int best_sellers = 2130837517;
			
			// aapt resource value: 0x7F02000E
			public const int boder = 2130837518;
			
			// aapt resource value: 0x7F02000F
			public const int boder_2 = 2130837519;
			
			// aapt resource value: 0x7F020010
			public const int boder_3 = 2130837520;
			
			// aapt resource value: 0x7F020011
			public const int boder_edit = 2130837521;
			
			// aapt resource value: 0x7F020012
			public const int boder_red = 2130837522;
			
			// aapt resource value: 0x7F020013
			public const int boder_search = 2130837523;
			
			// aapt resource value: 0x7F020014
			public const int boder_voice = 2130837524;
			
			// aapt resource value: 0x7F020015
			public const int btn_blue_background_selector = 2130837525;
			
			// aapt resource value: 0x7F020016
			public const int button_login = 2130837526;
			
			// aapt resource value: 0x7F020017
			public const int button_nomal = 2130837527;
			
			// aapt resource value: 0x7F020018
			public const int button_press = 2130837528;
			
			// aapt resource value: 0x7F020019
			public const int button_reg = 2130837529;
			
			// aapt resource value: 0x7F02001A
			public const int category_1_btn = 2130837530;
			
			// aapt resource value: 0x7F02001B
			public const int category_2_btn = 2130837531;
			
			// aapt resource value: 0x7F02001C
			public const int category_3_btn = 2130837532;
			
			// aapt resource value: 0x7F02001D
			public const int category_4_btn = 2130837533;
			
			// aapt resource value: 0x7F02001E
			public const int changepassword_banner = 2130837534;
			
			// aapt resource value: 0x7F02001F
			public const int chat_addmore1 = 2130837535;
			
			// aapt resource value: 0x7F020020
			public const int chat_addmore2 = 2130837536;
			
			// aapt resource value: 0x7F020021
			public const int chat_client = 2130837537;
			
			// aapt resource value: 0x7F020022
			public const int chat_error = 2130837538;
			
			// aapt resource value: 0x7F020023
			public const int chat_face_back = 2130837539;
			
			// aapt resource value: 0x7F020024
			public const int chat_ico1 = 2130837540;
			
			// aapt resource value: 0x7F020025
			public const int chat_ico2 = 2130837541;
			
			// aapt resource value: 0x7F020026
			public const int chat_ico3 = 2130837542;
			
			// aapt resource value: 0x7F020027
			public const int chat_ico4 = 2130837543;
			
			// aapt resource value: 0x7F020028
			public const int chat_ico5 = 2130837544;
			
			// aapt resource value: 0x7F020029
			public const int chat_loading = 2130837545;
			
			// aapt resource value: 0x7F02002A
			public const int chat_msg1 = 2130837546;
			
			// aapt resource value: 0x7F02002B
			public const int chat_msg2 = 2130837547;
			
			// aapt resource value: 0x7F02002C
			public const int chat_msg3 = 2130837548;
			
			// aapt resource value: 0x7F02002D
			public const int chat_msg4 = 2130837549;
			
			// aapt resource value: 0x7F02002E
			public const int chat_msg_from_bg = 2130837550;
			
			// aapt resource value: 0x7F02002F
			public const int chat_msg_to_bg = 2130837551;
			
			// aapt resource value: 0x7F020030
			public const int chat_server = 2130837552;
			
			// aapt resource value: 0x7F020031
			public const int chat_voice1 = 2130837553;
			
			// aapt resource value: 0x7F020032
			public const int chat_voice10 = 2130837554;
			
			// aapt resource value: 0x7F020033
			public const int chat_voice11 = 2130837555;
			
			// aapt resource value: 0x7F020034
			public const int chat_voice12 = 2130837556;
			
			// aapt resource value: 0x7F020035
			public const int chat_voice13 = 2130837557;
			
			// aapt resource value: 0x7F020036
			public const int chat_voice2 = 2130837558;
			
			// aapt resource value: 0x7F020037
			public const int chat_voice_vol1 = 2130837559;
			
			// aapt resource value: 0x7F020038
			public const int chat_voice_vol2 = 2130837560;
			
			// aapt resource value: 0x7F020039
			public const int chat_voice_vol3 = 2130837561;
			
			// aapt resource value: 0x7F02003A
			public const int chat_voice_vol4 = 2130837562;
			
			// aapt resource value: 0x7F02003B
			public const int chat_voice_vol5 = 2130837563;
			
			// aapt resource value: 0x7F02003C
			public const int chat_voice_vol6 = 2130837564;
			
			// aapt resource value: 0x7F02003D
			public const int chat_voice_vol7 = 2130837565;
			
			// aapt resource value: 0x7F02003E
			public const int check_no = 2130837566;
			
			// aapt resource value: 0x7F02003F
			public const int check_yes = 2130837567;
			
			// aapt resource value: 0x7F020040
			public const int content_tab_indicator = 2130837568;
			
			// aapt resource value: 0x7F020041
			public const int control_star1 = 2130837569;
			
			// aapt resource value: 0x7F020042
			public const int control_star2 = 2130837570;
			
			// aapt resource value: 0x7F020043
			public const int control_star3 = 2130837571;
			
			// aapt resource value: 0x7F020044
			public const int default_list_selector = 2130837572;
			
			// aapt resource value: 0x7F020045
			public const int default_ptr_flip = 2130837573;
			
			// aapt resource value: 0x7F020046
			public const int default_ptr_rotate = 2130837574;
			
			// aapt resource value: 0x7F020047
			public const int dh = 2130837575;
			
			// aapt resource value: 0x7F020048
			public const int dotted_line_gray = 2130837576;
			
			// aapt resource value: 0x7F020049
			public const int ebatch = 2130837577;
			
			// aapt resource value: 0x7F02004A
			public const int edit = 2130837578;
			
			// aapt resource value: 0x7F02004B
			public const int email = 2130837579;
			
			// aapt resource value: 0x7F02004C
			public const int error = 2130837580;
			
			// aapt resource value: 0x7F02004D
			public const int Face_0 = 2130837581;
			
			// aapt resource value: 0x7F02004E
			public const int Face_1 = 2130837582;
			
			// aapt resource value: 0x7F02004F
			public const int Face_10 = 2130837583;
			
			// aapt resource value: 0x7F020050
			public const int Face_100 = 2130837584;
			
			// aapt resource value: 0x7F020051
			public const int Face_11 = 2130837585;
			
			// aapt resource value: 0x7F020052
			public const int Face_12 = 2130837586;
			
			// aapt resource value: 0x7F020053
			public const int Face_13 = 2130837587;
			
			// aapt resource value: 0x7F020054
			public const int Face_14 = 2130837588;
			
			// aapt resource value: 0x7F020055
			public const int Face_15 = 2130837589;
			
			// aapt resource value: 0x7F020056
			public const int Face_16 = 2130837590;
			
			// aapt resource value: 0x7F020057
			public const int Face_17 = 2130837591;
			
			// aapt resource value: 0x7F020058
			public const int Face_18 = 2130837592;
			
			// aapt resource value: 0x7F020059
			public const int Face_19 = 2130837593;
			
			// aapt resource value: 0x7F02005A
			public const int Face_2 = 2130837594;
			
			// aapt resource value: 0x7F02005B
			public const int Face_20 = 2130837595;
			
			// aapt resource value: 0x7F02005C
			public const int Face_21 = 2130837596;
			
			// aapt resource value: 0x7F02005D
			public const int Face_22 = 2130837597;
			
			// aapt resource value: 0x7F02005E
			public const int Face_23 = 2130837598;
			
			// aapt resource value: 0x7F02005F
			public const int Face_24 = 2130837599;
			
			// aapt resource value: 0x7F020060
			public const int Face_25 = 2130837600;
			
			// aapt resource value: 0x7F020061
			public const int Face_26 = 2130837601;
			
			// aapt resource value: 0x7F020062
			public const int Face_27 = 2130837602;
			
			// aapt resource value: 0x7F020063
			public const int Face_28 = 2130837603;
			
			// aapt resource value: 0x7F020064
			public const int Face_29 = 2130837604;
			
			// aapt resource value: 0x7F020065
			public const int Face_3 = 2130837605;
			
			// aapt resource value: 0x7F020066
			public const int Face_30 = 2130837606;
			
			// aapt resource value: 0x7F020067
			public const int Face_31 = 2130837607;
			
			// aapt resource value: 0x7F020068
			public const int Face_32 = 2130837608;
			
			// aapt resource value: 0x7F020069
			public const int Face_33 = 2130837609;
			
			// aapt resource value: 0x7F02006A
			public const int Face_34 = 2130837610;
			
			// aapt resource value: 0x7F02006B
			public const int Face_35 = 2130837611;
			
			// aapt resource value: 0x7F02006C
			public const int Face_36 = 2130837612;
			
			// aapt resource value: 0x7F02006D
			public const int Face_37 = 2130837613;
			
			// aapt resource value: 0x7F02006E
			public const int Face_38 = 2130837614;
			
			// aapt resource value: 0x7F02006F
			public const int Face_39 = 2130837615;
			
			// aapt resource value: 0x7F020070
			public const int Face_4 = 2130837616;
			
			// aapt resource value: 0x7F020071
			public const int Face_40 = 2130837617;
			
			// aapt resource value: 0x7F020072
			public const int Face_41 = 2130837618;
			
			// aapt resource value: 0x7F020073
			public const int Face_42 = 2130837619;
			
			// aapt resource value: 0x7F020074
			public const int Face_43 = 2130837620;
			
			// aapt resource value: 0x7F020075
			public const int Face_44 = 2130837621;
			
			// aapt resource value: 0x7F020076
			public const int Face_45 = 2130837622;
			
			// aapt resource value: 0x7F020077
			public const int Face_46 = 2130837623;
			
			// aapt resource value: 0x7F020078
			public const int Face_47 = 2130837624;
			
			// aapt resource value: 0x7F020079
			public const int Face_48 = 2130837625;
			
			// aapt resource value: 0x7F02007A
			public const int Face_49 = 2130837626;
			
			// aapt resource value: 0x7F02007B
			public const int Face_5 = 2130837627;
			
			// aapt resource value: 0x7F02007C
			public const int Face_50 = 2130837628;
			
			// aapt resource value: 0x7F02007D
			public const int Face_51 = 2130837629;
			
			// aapt resource value: 0x7F02007E
			public const int Face_52 = 2130837630;
			
			// aapt resource value: 0x7F02007F
			public const int Face_53 = 2130837631;
			
			// aapt resource value: 0x7F020080
			public const int Face_54 = 2130837632;
			
			// aapt resource value: 0x7F020081
			public const int Face_55 = 2130837633;
			
			// aapt resource value: 0x7F020082
			public const int Face_56 = 2130837634;
			
			// aapt resource value: 0x7F020083
			public const int Face_57 = 2130837635;
			
			// aapt resource value: 0x7F020084
			public const int Face_58 = 2130837636;
			
			// aapt resource value: 0x7F020085
			public const int Face_59 = 2130837637;
			
			// aapt resource value: 0x7F020086
			public const int Face_6 = 2130837638;
			
			// aapt resource value: 0x7F020087
			public const int Face_60 = 2130837639;
			
			// aapt resource value: 0x7F020088
			public const int Face_61 = 2130837640;
			
			// aapt resource value: 0x7F020089
			public const int Face_62 = 2130837641;
			
			// aapt resource value: 0x7F02008A
			public const int Face_63 = 2130837642;
			
			// aapt resource value: 0x7F02008B
			public const int Face_64 = 2130837643;
			
			// aapt resource value: 0x7F02008C
			public const int Face_65 = 2130837644;
			
			// aapt resource value: 0x7F02008D
			public const int Face_66 = 2130837645;
			
			// aapt resource value: 0x7F02008E
			public const int Face_67 = 2130837646;
			
			// aapt resource value: 0x7F02008F
			public const int Face_68 = 2130837647;
			
			// aapt resource value: 0x7F020090
			public const int Face_69 = 2130837648;
			
			// aapt resource value: 0x7F020091
			public const int Face_7 = 2130837649;
			
			// aapt resource value: 0x7F020092
			public const int Face_70 = 2130837650;
			
			// aapt resource value: 0x7F020093
			public const int Face_71 = 2130837651;
			
			// aapt resource value: 0x7F020094
			public const int Face_72 = 2130837652;
			
			// aapt resource value: 0x7F020095
			public const int Face_73 = 2130837653;
			
			// aapt resource value: 0x7F020096
			public const int Face_74 = 2130837654;
			
			// aapt resource value: 0x7F020097
			public const int Face_75 = 2130837655;
			
			// aapt resource value: 0x7F020098
			public const int Face_76 = 2130837656;
			
			// aapt resource value: 0x7F020099
			public const int Face_77 = 2130837657;
			
			// aapt resource value: 0x7F02009A
			public const int Face_78 = 2130837658;
			
			// aapt resource value: 0x7F02009B
			public const int Face_79 = 2130837659;
			
			// aapt resource value: 0x7F02009C
			public const int Face_8 = 2130837660;
			
			// aapt resource value: 0x7F02009D
			public const int Face_80 = 2130837661;
			
			// aapt resource value: 0x7F02009E
			public const int Face_81 = 2130837662;
			
			// aapt resource value: 0x7F02009F
			public const int Face_82 = 2130837663;
			
			// aapt resource value: 0x7F0200A0
			public const int Face_83 = 2130837664;
			
			// aapt resource value: 0x7F0200A1
			public const int Face_84 = 2130837665;
			
			// aapt resource value: 0x7F0200A2
			public const int Face_85 = 2130837666;
			
			// aapt resource value: 0x7F0200A3
			public const int Face_86 = 2130837667;
			
			// aapt resource value: 0x7F0200A4
			public const int Face_87 = 2130837668;
			
			// aapt resource value: 0x7F0200A5
			public const int Face_88 = 2130837669;
			
			// aapt resource value: 0x7F0200A6
			public const int Face_89 = 2130837670;
			
			// aapt resource value: 0x7F0200A7
			public const int Face_9 = 2130837671;
			
			// aapt resource value: 0x7F0200A8
			public const int Face_90 = 2130837672;
			
			// aapt resource value: 0x7F0200A9
			public const int Face_91 = 2130837673;
			
			// aapt resource value: 0x7F0200AA
			public const int Face_92 = 2130837674;
			
			// aapt resource value: 0x7F0200AB
			public const int Face_93 = 2130837675;
			
			// aapt resource value: 0x7F0200AC
			public const int Face_94 = 2130837676;
			
			// aapt resource value: 0x7F0200AD
			public const int Face_95 = 2130837677;
			
			// aapt resource value: 0x7F0200AE
			public const int Face_96 = 2130837678;
			
			// aapt resource value: 0x7F0200AF
			public const int Face_97 = 2130837679;
			
			// aapt resource value: 0x7F0200B0
			public const int Face_98 = 2130837680;
			
			// aapt resource value: 0x7F0200B1
			public const int Face_99 = 2130837681;
			
			// aapt resource value: 0x7F0200B2
			public const int faxian_01 = 2130837682;
			
			// aapt resource value: 0x7F0200B3
			public const int faxian_02 = 2130837683;
			
			// aapt resource value: 0x7F0200B4
			public const int faxian_03 = 2130837684;
			
			// aapt resource value: 0x7F0200B5
			public const int faxian_04 = 2130837685;
			
			// aapt resource value: 0x7F0200B6
			public const int faxian_05 = 2130837686;
			
			// aapt resource value: 0x7F0200B7
			public const int faxian_06 = 2130837687;
			
			// aapt resource value: 0x7F0200B8
			public const int faxian_07 = 2130837688;
			
			// aapt resource value: 0x7F0200B9
			public const int faxian_08 = 2130837689;
			
			// aapt resource value: 0x7F0200BA
			public const int findcategory_line = 2130837690;
			
			// aapt resource value: 0x7F0200BB
			public const int flash = 2130837691;
			
			// aapt resource value: 0x7F0200BC
			public const int flash_backgroup = 2130837692;
			
			// aapt resource value: 0x7F0200BD
			public const int flash_center = 2130837693;
			
			// aapt resource value: 0x7F0200BE
			public const int header_bg = 2130837694;
			
			// aapt resource value: 0x7F0200BF
			public const int hyzx = 2130837695;
			
			// aapt resource value: 0x7F0200C0
			public const int ic_launcher = 2130837696;
			
			// aapt resource value: 0x7F0200C1
			public const int ico = 2130837697;
			
			// aapt resource value: 0x7F0200C2
			public const int ico_help = 2130837698;
			
			// aapt resource value: 0x7F0200C3
			public const int ico_pay_alipay = 2130837699;
			
			// aapt resource value: 0x7F0200C4
			public const int ico_pay_clipay = 2130837700;
			
			// aapt resource value: 0x7F0200C5
			public const int ico_pay_transfer = 2130837701;
			
			// aapt resource value: 0x7F0200C6
			public const int ico_pay_unpay = 2130837702;
			
			// aapt resource value: 0x7F0200C7
			public const int ico_pay_weixin = 2130837703;
			
			// aapt resource value: 0x7F0200C8
			public const int image_get = 2130837704;
			
			// aapt resource value: 0x7F0200C9
			public const int indicator_arrow = 2130837705;
			
			// aapt resource value: 0x7F0200CA
			public const int indicator_bg_bottom = 2130837706;
			
			// aapt resource value: 0x7F0200CB
			public const int indicator_bg_top = 2130837707;
			
			// aapt resource value: 0x7F0200CC
			public const int input_text_bg = 2130837708;
			
			// aapt resource value: 0x7F0200CD
			public const int input_text_bg_s = 2130837709;
			
			// aapt resource value: 0x7F0200CE
			public const int input_text_selector = 2130837710;
			
			// aapt resource value: 0x7F0200CF
			public const int jxs_head_backgroup = 2130837711;
			
			// aapt resource value: 0x7F0200D0
			public const int jxs_head_ico = 2130837712;
			
			// aapt resource value: 0x7F0200D1
			public const int jxs_ico = 2130837713;
			
			// aapt resource value: 0x7F0200D2
			public const int jxs_ico1 = 2130837714;
			
			// aapt resource value: 0x7F0200D3
			public const int jxs_ico10 = 2130837715;
			
			// aapt resource value: 0x7F0200D4
			public const int jxs_ico11 = 2130837716;
			
			// aapt resource value: 0x7F0200D5
			public const int jxs_ico2 = 2130837717;
			
			// aapt resource value: 0x7F0200D6
			public const int jxs_ico3 = 2130837718;
			
			// aapt resource value: 0x7F0200D7
			public const int jxs_ico4 = 2130837719;
			
			// aapt resource value: 0x7F0200D8
			public const int jxs_ico5 = 2130837720;
			
			// aapt resource value: 0x7F0200D9
			public const int jxs_ico6 = 2130837721;
			
			// aapt resource value: 0x7F0200DA
			public const int jxs_ico7 = 2130837722;
			
			// aapt resource value: 0x7F0200DB
			public const int jxs_ico8 = 2130837723;
			
			// aapt resource value: 0x7F0200DC
			public const int jxs_ico9 = 2130837724;
			
			// aapt resource value: 0x7F0200DD
			public const int keyboard_delete = 2130837725;
			
			// aapt resource value: 0x7F0200DE
			public const int layout_btn_selector = 2130837726;
			
			// aapt resource value: 0x7F0200DF
			public const int list_view_divider = 2130837727;
			
			// aapt resource value: 0x7F0200E0
			public const int loading_1 = 2130837728;
			
			// aapt resource value: 0x7F0200E1
			public const int loading_anim = 2130837729;
			
			// aapt resource value: 0x7F0200E2
			public const int loading_anim_large = 2130837730;
			
			// aapt resource value: 0x7F0200E3
			public const int loading_large = 2130837731;
			
			// aapt resource value: 0x7F0200E4
			public const int login_divider = 2130837732;
			
			// aapt resource value: 0x7F0200E5
			public const int login_getvalidcode = 2130837733;
			
			// aapt resource value: 0x7F0200E6
			public const int login_input_bg = 2130837734;
			
			// aapt resource value: 0x7F0200E7
			public const int login_pass = 2130837735;
			
			// aapt resource value: 0x7F0200E8
			public const int login_submit_bg = 2130837736;
			
			// aapt resource value: 0x7F0200E9
			public const int login_user = 2130837737;
			
			// aapt resource value: 0x7F0200EA
			public const int logo = 2130837738;
			
			// aapt resource value: 0x7F0200EB
			public const int logo_1919 = 2130837739;
			
			// aapt resource value: 0x7F0200EC
			public const int logo_ckj = 2130837740;
			
			// aapt resource value: 0x7F0200ED
			public const int logo_feiniu = 2130837741;
			
			// aapt resource value: 0x7F0200EE
			public const int logo_gjw = 2130837742;
			
			// aapt resource value: 0x7F0200EF
			public const int logo_gome = 2130837743;
			
			// aapt resource value: 0x7F0200F0
			public const int logo_ito = 2130837744;
			
			// aapt resource value: 0x7F0200F1
			public const int logo_jd = 2130837745;
			
			// aapt resource value: 0x7F0200F2
			public const int logo_jlf = 2130837746;
			
			// aapt resource value: 0x7F0200F3
			public const int logo_jxw = 2130837747;
			
			// aapt resource value: 0x7F0200F4
			public const int logo_metro = 2130837748;
			
			// aapt resource value: 0x7F0200F5
			public const int logo_os = 2130837749;
			
			// aapt resource value: 0x7F0200F6
			public const int logo_rlm = 2130837750;
			
			// aapt resource value: 0x7F0200F7
			public const int logo_rrl = 2130837751;
			
			// aapt resource value: 0x7F0200F8
			public const int logo_sn = 2130837752;
			
			// aapt resource value: 0x7F0200F9
			public const int logo_tb = 2130837753;
			
			// aapt resource value: 0x7F0200FA
			public const int logo_tm = 2130837754;
			
			// aapt resource value: 0x7F0200FB
			public const int logo_yh = 2130837755;
			
			// aapt resource value: 0x7F0200FC
			public const int logo_yhd = 2130837756;
			
			// aapt resource value: 0x7F0200FD
			public const int logo_ymj = 2130837757;
			
			// aapt resource value: 0x7F0200FE
			public const int logo_zjw = 2130837758;
			
			// aapt resource value: 0x7F0200FF
			public const int main_advert_1 = 2130837759;
			
			// aapt resource value: 0x7F020100
			public const int main_button_focus = 2130837760;
			
			// aapt resource value: 0x7F020101
			public const int main_button_nomal = 2130837761;
			
			// aapt resource value: 0x7F020102
			public const int main_category_1 = 2130837762;
			
			// aapt resource value: 0x7F020103
			public const int main_category_2 = 2130837763;
			
			// aapt resource value: 0x7F020104
			public const int main_category_3 = 2130837764;
			
			// aapt resource value: 0x7F020105
			public const int main_category_4 = 2130837765;
			
			// aapt resource value: 0x7F020106
			public const int main_category_5 = 2130837766;
			
			// aapt resource value: 0x7F020107
			public const int main_category_6 = 2130837767;
			
			// aapt resource value: 0x7F020108
			public const int main_category_7 = 2130837768;
			
			// aapt resource value: 0x7F020109
			public const int main_category_8 = 2130837769;
			
			// aapt resource value: 0x7F02010A
			public const int main_serch_btn = 2130837770;
			
			// aapt resource value: 0x7F02010B
			public const int main_serch_order = 2130837771;
			
			// aapt resource value: 0x7F02010C
			public const int main_sort_1 = 2130837772;
			
			// aapt resource value: 0x7F02010D
			public const int main_sort_2 = 2130837773;
			
			// aapt resource value: 0x7F02010E
			public const int main_sort_3 = 2130837774;
			
			// aapt resource value: 0x7F02010F
			public const int main_sort_4 = 2130837775;
			
			// aapt resource value: 0x7F020110
			public const int main_tab_bg_selector = 2130837776;
			
			// aapt resource value: 0x7F020111
			public const int mark_a = 2130837777;
			
			// aapt resource value: 0x7F020112
			public const int mark_b = 2130837778;
			
			// aapt resource value: 0x7F020113
			public const int mark_c = 2130837779;
			
			// aapt resource value: 0x7F020114
			public const int mark_d = 2130837780;
			
			// aapt resource value: 0x7F020115
			public const int mark_e = 2130837781;
			
			// aapt resource value: 0x7F020116
			public const int mark_empty = 2130837782;
			
			// aapt resource value: 0x7F020117
			public const int mark_f = 2130837783;
			
			// aapt resource value: 0x7F020118
			public const int mark_g = 2130837784;
			
			// aapt resource value: 0x7F020119
			public const int mark_h = 2130837785;
			
			// aapt resource value: 0x7F02011A
			public const int mark_i = 2130837786;
			
			// aapt resource value: 0x7F02011B
			public const int mark_j = 2130837787;
			
			// aapt resource value: 0x7F02011C
			public const int menu_an = 2130837788;
			
			// aapt resource value: 0x7F02011D
			public const int menu_bg = 2130837789;
			
			// aapt resource value: 0x7F02011E
			public const int menu_hite = 2130837790;
			
			// aapt resource value: 0x7F02011F
			public const int menu_home_a = 2130837791;
			
			// aapt resource value: 0x7F020120
			public const int menu_home_b = 2130837792;
			
			// aapt resource value: 0x7F020121
			public const int menu_line = 2130837793;
			
			// aapt resource value: 0x7F020122
			public const int menu_personal_a = 2130837794;
			
			// aapt resource value: 0x7F020123
			public const int menu_personal_b = 2130837795;
			
			// aapt resource value: 0x7F020124
			public const int menu_product_a = 2130837796;
			
			// aapt resource value: 0x7F020125
			public const int menu_product_b = 2130837797;
			
			// aapt resource value: 0x7F020126
			public const int menu_selector = 2130837798;
			
			// aapt resource value: 0x7F020127
			public const int menu_shopingcar_a = 2130837799;
			
			// aapt resource value: 0x7F020128
			public const int menu_shopingcar_b = 2130837800;
			
			// aapt resource value: 0x7F020129
			public const int message = 2130837801;
			
			// aapt resource value: 0x7F02012A
			public const int nothing = 2130837802;
			
			// aapt resource value: 0x7F02012B
			public const int num_add = 2130837803;
			
			// aapt resource value: 0x7F02012C
			public const int num_sub = 2130837804;
			
			// aapt resource value: 0x7F02012D
			public const int ok_ico = 2130837805;
			
			// aapt resource value: 0x7F02012E
			public const int password = 2130837806;
			
			// aapt resource value: 0x7F02012F
			public const int personal_about = 2130837807;
			
			// aapt resource value: 0x7F020130
			public const int personal_address = 2130837808;
			
			// aapt resource value: 0x7F020131
			public const int personal_banner = 2130837809;
			
			// aapt resource value: 0x7F020132
			public const int personal_changepassword = 2130837810;
			
			// aapt resource value: 0x7F020133
			public const int personal_message = 2130837811;
			
			// aapt resource value: 0x7F020134
			public const int personal_orders = 2130837812;
			
			// aapt resource value: 0x7F020135
			public const int personal_orders_comment = 2130837813;
			
			// aapt resource value: 0x7F020136
			public const int personal_orders_pay = 2130837814;
			
			// aapt resource value: 0x7F020137
			public const int personal_orders_rece = 2130837815;
			
			// aapt resource value: 0x7F020138
			public const int personal_orders_send = 2130837816;
			
			// aapt resource value: 0x7F020139
			public const int personal_support = 2130837817;
			
			// aapt resource value: 0x7F02013A
			public const int personal_tel = 2130837818;
			
			// aapt resource value: 0x7F02013B
			public const int personal_userinfo = 2130837819;
			
			// aapt resource value: 0x7F02013C
			public const int phone = 2130837820;
			
			// aapt resource value: 0x7F02013D
			public const int photo_get = 2130837821;
			
			// aapt resource value: 0x7F02013E
			public const int point = 2130837822;
			
			// aapt resource value: 0x7F02013F
			public const int point_red = 2130837823;
			
			// aapt resource value: 0x7F020140
			public const int point_white = 2130837824;
			
			// aapt resource value: 0x7F020141
			public const int product_list_item_bg = 2130837825;
			
			// aapt resource value: 0x7F020142
			public const int progress_bg_holo_light = 2130837826;
			
			// aapt resource value: 0x7F020143
			public const int progress_horizontal_holo_light = 2130837827;
			
			// aapt resource value: 0x7F020144
			public const int progress_horizontal_holo_light_right = 2130837828;
			
			// aapt resource value: 0x7F020145
			public const int progress_indeterminate_horizontal_holo = 2130837829;
			
			// aapt resource value: 0x7F020146
			public const int progress_primary_holo_light = 2130837830;
			
			// aapt resource value: 0x7F020147
			public const int progress_secondary_holo_light = 2130837831;
			
			// aapt resource value: 0x7F020148
			public const int progressbar_blue = 2130837832;
			
			// aapt resource value: 0x7F020149
			public const int progressbar_indeterminate_holo1 = 2130837833;
			
			// aapt resource value: 0x7F02014A
			public const int progressbar_indeterminate_holo2 = 2130837834;
			
			// aapt resource value: 0x7F02014B
			public const int progressbar_indeterminate_holo3 = 2130837835;
			
			// aapt resource value: 0x7F02014C
			public const int progressbar_indeterminate_holo4 = 2130837836;
			
			// aapt resource value: 0x7F02014D
			public const int progressbar_indeterminate_holo5 = 2130837837;
			
			// aapt resource value: 0x7F02014E
			public const int progressbar_indeterminate_holo6 = 2130837838;
			
			// aapt resource value: 0x7F02014F
			public const int progressbar_indeterminate_holo7 = 2130837839;
			
			// aapt resource value: 0x7F020150
			public const int progressbar_indeterminate_holo8 = 2130837840;
			
			// aapt resource value: 0x7F020151
			public const int radiobutton = 2130837841;
			
			// aapt resource value: 0x7F020152
			public const int radiobutton2_selector = 2130837842;
			
			// aapt resource value: 0x7F020153
			public const int radiobutton_s = 2130837843;
			
			// aapt resource value: 0x7F020154
			public const int radiobutton_selector = 2130837844;
			
			// aapt resource value: 0x7F020155
			public const int rating_bar = 2130837845;
			
			// aapt resource value: 0x7F020156
			public const int rb_check = 2130837846;
			
			// aapt resource value: 0x7F020157
			public const int rb_nocheck = 2130837847;
			
			// aapt resource value: 0x7F020158
			public const int register_banner = 2130837848;
			
			// aapt resource value: 0x7F020159
			public const int regvalid = 2130837849;
			
			// aapt resource value: 0x7F02015A
			public const int reload = 2130837850;
			
			// aapt resource value: 0x7F02015B
			public const int scan = 2130837851;
			
			// aapt resource value: 0x7F02015C
			public const int search = 2130837852;
			
			// aapt resource value: 0x7F02015D
			public const int search_button = 2130837853;
			
			// aapt resource value: 0x7F02015E
			public const int search_panel = 2130837854;
			
			// aapt resource value: 0x7F02015F
			public const int selector = 2130837855;
			
			// aapt resource value: 0x7F020160
			public const int selector_button = 2130837856;
			
			// aapt resource value: 0x7F020161
			public const int selector_checkbox = 2130837857;
			
			// aapt resource value: 0x7F020162
			public const int selector_keyboard = 2130837858;
			
			// aapt resource value: 0x7F020163
			public const int selector_search = 2130837859;
			
			// aapt resource value: 0x7F020164
			public const int selector_support_button = 2130837860;
			
			// aapt resource value: 0x7F020165
			public const int selector_supportnot_button = 2130837861;
			
			// aapt resource value: 0x7F020166
			public const int selector_voice_btn = 2130837862;
			
			// aapt resource value: 0x7F020167
			public const int selector_voice_btn_noselect = 2130837863;
			
			// aapt resource value: 0x7F020168
			public const int selector_voice_btn_select = 2130837864;
			
			// aapt resource value: 0x7F020169
			public const int seperate_h = 2130837865;
			
			// aapt resource value: 0x7F02016A
			public const int seperate_v = 2130837866;
			
			// aapt resource value: 0x7F02016B
			public const int set = 2130837867;
			
			// aapt resource value: 0x7F02016C
			public const int shaixuan_close = 2130837868;
			
			// aapt resource value: 0x7F02016D
			public const int shaixuan_open = 2130837869;
			
			// aapt resource value: 0x7F02016E
			public const int share = 2130837870;
			
			// aapt resource value: 0x7F02016F
			public const int share_qq = 2130837871;
			
			// aapt resource value: 0x7F020170
			public const int share_qzone = 2130837872;
			
			// aapt resource value: 0x7F020171
			public const int share_weixin = 2130837873;
			
			// aapt resource value: 0x7F020172
			public const int share_weixinpyq = 2130837874;
			
			// aapt resource value: 0x7F020173
			public const int shopping = 2130837875;
			
			// aapt resource value: 0x7F020174
			public const int sp = 2130837876;
			
			// aapt resource value: 0x7F020175
			public const int spinner_bg = 2130837877;
			
			// aapt resource value: 0x7F020176
			public const int stand_btn_selector = 2130837878;
			
			// aapt resource value: 0x7F020177
			public const int sym_keyboard_left = 2130837879;
			
			// aapt resource value: 0x7F020178
			public const int sym_keyboard_right = 2130837880;
			
			// aapt resource value: 0x7F020179
			public const int sym_keyboard_shift = 2130837881;
			
			// aapt resource value: 0x7F02017A
			public const int sym_keyboard_space = 2130837882;
			
			// aapt resource value: 0x7F02017B
			public const int tab_main_bottom_bg = 2130837883;
			
			// aapt resource value: 0x7F02017C
			public const int tab_main_btn_text = 2130837884;
			
			// aapt resource value: 0x7F02017D
			public const int tab_main_discover_btn = 2130837885;
			
			// aapt resource value: 0x7F02017E
			public const int tab_main_home_btn = 2130837886;
			
			// aapt resource value: 0x7F02017F
			public const int tab_main_personal_btn = 2130837887;
			
			// aapt resource value: 0x7F020180
			public const int tab_main_product_btn = 2130837888;
			
			// aapt resource value: 0x7F020181
			public const int tab_main_shopingcar_btn = 2130837889;
			
			// aapt resource value: 0x7F020182
			public const int tab_market_info = 2130837890;
			
			// aapt resource value: 0x7F020183
			public const int tabmenuline = 2130837891;
			
			// aapt resource value: 0x7F020184
			public const int title_btn1 = 2130837892;
			
			// aapt resource value: 0x7F020185
			public const int title_btn2 = 2130837893;
			
			// aapt resource value: 0x7F020186
			public const int top = 2130837894;
			
			// aapt resource value: 0x7F020187
			public const int top_128 = 2130837895;
			
			// aapt resource value: 0x7F020188
			public const int trade = 2130837896;
			
			// aapt resource value: 0x7F020189
			public const int trash = 2130837897;
			
			// aapt resource value: 0x7F02018A
			public const int twill_bg = 2130837898;
			
			// aapt resource value: 0x7F02018B
			public const int update1 = 2130837899;
			
			// aapt resource value: 0x7F02018C
			public const int update2 = 2130837900;
			
			// aapt resource value: 0x7F02018D
			public const int user = 2130837901;
			
			// aapt resource value: 0x7F02018E
			public const int while_jiantou = 2130837902;
			
			// aapt resource value: 0x7F02018F
			public const int white_dot = 2130837903;
			
			// aapt resource value: 0x7F020190
			public const int white_dot_divider = 2130837904;
			
			// aapt resource value: 0x7F020191
			public const int zs_title = 2130837905;
			
			// aapt resource value: 0x7F020192
			public const int zz_backgroup = 2130837906;
			
			// aapt resource value: 0x7F020193
			public const int zz_img1 = 2130837907;
			
			// aapt resource value: 0x7F020194
			public const int zz_img2 = 2130837908;
			
			// aapt resource value: 0x7F020195
			public const int zz_img3 = 2130837909;
			
			static Drawable()
			{
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Drawable()
			{
			}
		}
		
		public partial class Id
		{
			
			public const int Alcohol_volume = 2131165788;
			public const int RelativeLayout1 = 2131165986;
			public const int Username = 2131165377;
			public const int about = 2131165781;
			public const int activity_image = 2131165234;
			public const int activity_info = 2131165237;
			public const int activity_linerlayout = 2131165233;
			public const int activity_name = 2131165235;
			public const int address_manager = 2131165777;
			public const int area_servers = 2131165779;
			public const int both = 2131165187;
			public const int btn1 = 2131165919;
			public const int btn2 = 2131165920;
			public const int btn3 = 2131165921;
			public const int btn4 = 2131165922;
			public const int btn5 = 2131165923;
			public const int btn6 = 2131165924;
			public const int btn7 = 2131165925;
			public const int btn8 = 2131165926;
			public const int btn9 = 2131165927;
			public const int btn_activity_area = 2131165993;
			public const int btn_add = 2131165248;
			public const int btn_address_mgr = 2131165928;
			public const int btn_ask = 2131165261;
			public const int btn_back = 2131165916;
			public const int btn_brand_zone = 2131165991;
			public const int btn_cancel = 2131165613;
			public const int btn_close = 2131165247;
			public const int btn_comment = 2131165614;
			public const int btn_concern = 2131165962;
			public const int btn_del = 2131165253;
			public const int btn_delete = 2131165961;
			public const int btn_detail = 2131165470;
			public const int btn_detail2 = 2131165472;
			public const int btn_details = 2131165894;
			public const int btn_edit = 2131165252;
			public const int btn_exit = 2131165789;
			public const int btn_find = 2131165403;
			public const int btn_home = 2131165989;
			public const int btn_jrgwc = 2131165888;
			public const int btn_light = 2131166096;
			public const int btn_ljgm = 2131165889;
			public const int btn_login = 2131165231;
			public const int btn_next0 = 2131165214;
			public const int btn_next1 = 2131165223;
			public const int btn_next2 = 2131165228;
			public const int btn_ok = 2131165246;
			public const int btn_other_products = 2131165996;
			public const int btn_pay = 2131165612;
			public const int btn_payed = 2131165611;
			public const int btn_payhelp = 2131165610;
			public const int btn_personal_area = 2131165994;
			public const int btn_register = 2131165502;
			public const int btn_resetpassword = 2131165503;
			public const int btn_send = 2131165304;
			public const int btn_serch = 2131165388;
			public const int btn_series_products = 2131165992;
			public const int btn_update = 2131165211;
			public const int btn_upload = 2131165981;
			public const int btn_view = 2131165710;
			public const int btn_wuliang_products = 2131165995;
			public const int btncancel = 2131166005;
			public const int btnok = 2131166004;
			public const int button1 = 2131165645;
			public const int button2 = 2131166011;
			public const int button3 = 2131166012;
			public const int button_add = 2131165883;
			public const int button_dec = 2131165881;
			public const int cbox_all = 2131165963;
			public const int cbox_ok = 2131165909;
			public const int cbox_selected = 2131165929;
			public const int chk_alipay_flag = 2131165737;
			public const int chk_chat = 2131165576;
			public const int chk_clipay_flag = 2131165932;
			public const int chk_message = 2131165574;
			public const int chk_noopen = 2131165622;
			public const int chk_transfer_flag = 2131165752;
			public const int chk_unpay_flag = 2131165742;
			public const int chk_wxpay_flag = 2131165747;
			public const int comfirm_new_password = 2131165553;
			public const int contentFrame = 2131166039;
			public const int datePicker1 = 2131166000;
			public const int disabled = 2131165184;
			public const int edittext_sl = 2131165882;
			public const int edt_pricefrom = 2131165408;
			public const int edt_priceto = 2131165409;
			public const int email = 2131165787;
			public const int error = 2131166008;
			public const int et_activiate = 2131165227;
			public const int et_backname = 2131165358;
			public const int et_cardno = 2131165355;
			public const int et_cardphone = 2131165371;
			public const int et_certno = 2131165365;
			public const int et_companyname = 2131165971;
			public const int et_content = 2131165620;
			public const int et_cvn = 2131165370;
			public const int et_expiredate = 2131165368;
			public const int et_express_address = 2131165705;
			public const int et_express_code = 2131165500;
			public const int et_express_contact = 2131165703;
			public const int et_express_email = 2131165708;
			public const int et_express_mobile = 2131165707;
			public const int et_express_name = 2131165499;
			public const int et_express_tel = 2131165704;
			public const int et_integral = 2131165676;
			public const int et_invoicetitle = 2131165691;
			public const int et_item1 = 2131165254;
			public const int et_item2 = 2131165255;
			public const int et_item3 = 2131165256;
			public const int et_item4 = 2131165257;
			public const int et_item5 = 2131165258;
			public const int et_mobile = 2131165914;
			public const int et_phone = 2131165913;
			public const int et_smscode = 2131165357;
			public const int et_text = 2131165617;
			public const int et_txt = 2131165298;
			public const int et_username = 2131165364;
			public const int et_validcode = 2131165907;
			public const int etext_address = 2131165244;
			public const int etext_ddbh = 2131165895;
			public const int etext_ddzj = 2131165896;
			public const int etext_ddzt = 2131165903;
			public const int etext_fhfs = 2131165897;
			public const int etext_name = 2131165242;
			public const int etext_phone = 2131165243;
			public const int etext_sfsyjq = 2131165901;
			public const int etext_shrdz = 2131165900;
			public const int etext_shrxm = 2131165899;
			public const int etext_shryb = 2131165902;
			public const int etext_zffs = 2131165898;
			public const int etext_zipcode = 2131165245;
			public const int fl_inner = 2131166016;
			public const int fl_inner_for_google_style = 2131166013;
			public const int footer_image1 = 2131165990;
			public const int frameLayout = 2131165341;
			public const int frameLayout1 = 2131165259;
			public const int frameLayout2 = 2131165384;
			public const int frameLayout3 = 2131165506;
			public const int google = 2131165189;
			public const int gridView = 2131165536;
			public const int gridview = 2131165192;
			public const int gridview_productlist = 2131165397;
			public const int header_layout = 2131165550;
			public const int image = 2131166037;
			public const int imageButton1 = 2131166034;
			public const int imageView1 = 2131165208;
			public const int imageView2 = 2131165425;
			public const int imageView3 = 2131165422;
			public const int imageView4 = 2131165554;
			public const int imageView_main = 2131165792;
			public const int imageview = 2131166028;
			public const int img_ds = 2131165954;
			public const int img_gg = 2131165951;
			public const int img_jg = 2131165948;
			public const int img_ppmc = 2131165945;
			public const int img_product_image = 2131165618;
			public const int include1 = 2131165383;
			public const int iv_add = 2131165884;
			public const int iv_alipay_ico = 2131165740;
			public const int iv_back = 2131165340;
			public const int iv_btn_right = 2131165998;
			public const int iv_but1 = 2131165511;
			public const int iv_but2 = 2131165512;
			public const int iv_but3 = 2131165513;
			public const int iv_but4 = 2131165514;
			public const int iv_clipay_ico = 2131165933;
			public const int iv_collapse1 = 2131165199;
			public const int iv_collapse2 = 2131165592;
			public const int iv_collapse3 = 2131165595;
			public const int iv_dec = 2131165880;
			public const int iv_delete = 2131165967;
			public const int iv_edit = 2131165930;
			public const int iv_expand1 = 2131165200;
			public const int iv_expand2 = 2131165593;
			public const int iv_expand3 = 2131165596;
			public const int iv_f0 = 2131165320;
			public const int iv_f1 = 2131165321;
			public const int iv_f10 = 2131165330;
			public const int iv_f11 = 2131165331;
			public const int iv_f12 = 2131165332;
			public const int iv_f13 = 2131165333;
			public const int iv_f14 = 2131165334;
			public const int iv_f15 = 2131165335;
			public const int iv_f16 = 2131165336;
			public const int iv_f17 = 2131165337;
			public const int iv_f18 = 2131165338;
			public const int iv_f19 = 2131165339;
			public const int iv_f2 = 2131165322;
			public const int iv_f3 = 2131165323;
			public const int iv_f4 = 2131165324;
			public const int iv_f5 = 2131165325;
			public const int iv_f6 = 2131165326;
			public const int iv_f7 = 2131165327;
			public const int iv_f8 = 2131165328;
			public const int iv_f9 = 2131165329;
			public const int iv_face = 2131165300;
			public const int iv_help = 2131165356;
			public const int iv_ico = 2131165578;
			public const int iv_image = 2131165342;
			public const int iv_image_get = 2131165983;
			public const int iv_img = 2131166081;
			public const int iv_jxs = 2131165756;
			public const int iv_login = 2131165501;
			public const int iv_more = 2131165302;
			public const int iv_msgtype = 2131165294;
			public const int iv_ok = 2131165917;
			public const int iv_ok_ = 2131165918;
			public const int iv_pay_ico = 2131165654;
			public const int iv_photo = 2131165982;
			public const int iv_photo1 = 2131165974;
			public const int iv_photo2 = 2131165977;
			public const int iv_photo3 = 2131165980;
			public const int iv_photo_get = 2131165343;
			public const int iv_reload = 2131165421;
			public const int iv_rotate = 2131165984;
			public const int iv_search = 2131165385;
			public const int iv_search_btn = 2131165386;
			public const int iv_service = 2131165887;
			public const int iv_shopping = 2131165546;
			public const int iv_sort_down_1 = 2131165941;
			public const int iv_sort_down_2 = 2131165944;
			public const int iv_sort_up_1 = 2131165940;
			public const int iv_sort_up_2 = 2131165943;
			public const int iv_status = 2131165351;
			public const int iv_transfer_ico = 2131165755;
			public const int iv_unpay_ico = 2131165745;
			public const int iv_user = 2131165344;
			public const int iv_voice_cancel = 2131165286;
			public const int iv_voice_play = 2131165285;
			public const int iv_voice_vol = 2131165287;
			public const int iv_wxpay_ico = 2131165750;
			public const int iview_img = 2131165562;
			public const int keyview_newpasswrod1 = 2131165557;
			public const int keyview_newpasswrod2 = 2131165558;
			public const int keyview_oldpasswrod = 2131165556;
			public const int keyview_passwrod = 2131165504;
			public const int keyview_passwrod1 = 2131165911;
			public const int keyview_passwrod2 = 2131165912;
			public const int layout_1 = 2131165543;
			public const int layout_List = 2131165535;
			public const int layout_ProductBar = 2131165531;
			public const int layout_Selas = 2131165527;
			public const int layout_activity = 2131165380;
			public const int layout_activity1 = 2131165808;
			public const int layout_activity10 = 2131165853;
			public const int layout_activity10_product = 2131165856;
			public const int layout_activity10_remark = 2131165854;
			public const int layout_activity1_product = 2131165811;
			public const int layout_activity1_remark = 2131165809;
			public const int layout_activity2 = 2131165813;
			public const int layout_activity2_product = 2131165816;
			public const int layout_activity2_remark = 2131165814;
			public const int layout_activity3 = 2131165818;
			public const int layout_activity3_product = 2131165821;
			public const int layout_activity3_remark = 2131165819;
			public const int layout_activity4 = 2131165823;
			public const int layout_activity4_product = 2131165826;
			public const int layout_activity4_remark = 2131165824;
			public const int layout_activity5 = 2131165828;
			public const int layout_activity5_product = 2131165831;
			public const int layout_activity5_remark = 2131165829;
			public const int layout_activity6 = 2131165833;
			public const int layout_activity6_product = 2131165836;
			public const int layout_activity6_remark = 2131165834;
			public const int layout_activity7 = 2131165838;
			public const int layout_activity7_product = 2131165841;
			public const int layout_activity7_remark = 2131165839;
			public const int layout_activity8 = 2131165843;
			public const int layout_activity8_product = 2131165846;
			public const int layout_activity8_remark = 2131165844;
			public const int layout_activity9 = 2131165848;
			public const int layout_activity9_product = 2131165851;
			public const int layout_activity9_remark = 2131165849;
			public const int layout_activitys = 2131165807;
			public const int layout_addmore = 2131165307;
			public const int layout_addmore_camera = 2131165309;
			public const int layout_addmore_img = 2131165308;
			public const int layout_address_info = 2131165646;
			public const int layout_alipay = 2131165736;
			public const int layout_autowrapcard = 2131165419;
			public const int layout_back = 2131165915;
			public const int layout_bottom = 2131165305;
			public const int layout_brand = 2131165404;
			public const int layout_brand_card = 2131165405;
			public const int layout_but1 = 2131166042;
			public const int layout_but2 = 2131166044;
			public const int layout_but3 = 2131166045;
			public const int layout_but4 = 2131166043;
			public const int layout_cancel1 = 2131165288;
			public const int layout_cancel2 = 2131165289;
			public const int layout_category = 2131165400;
			public const int layout_category_card = 2131165401;
			public const int layout_category_title = 2131165395;
			public const int layout_chat = 2131165571;
			public const int layout_clb = 2131165402;
			public const int layout_clipay = 2131165931;
			public const int layout_comment = 2131165859;
			public const int layout_content = 2131165508;
			public const int layout_creditinfo = 2131165366;
			public const int layout_creditinfo1 = 2131165367;
			public const int layout_creditinfo2 = 2131165369;
			public const int layout_date = 2131165729;
			public const int layout_date1 = 2131165438;
			public const int layout_date2 = 2131165440;
			public const int layout_degree = 2131165410;
			public const int layout_degree_card = 2131165411;
			public const int layout_express = 2131165498;
			public const int layout_express_code = 2131165636;
			public const int layout_express_company = 2131165634;
			public const int layout_express_express = 2131165716;
			public const int layout_express_self = 2131165720;
			public const int layout_face = 2131165306;
			public const int layout_find_category = 2131165393;
			public const int layout_find_condition = 2131165392;
			public const int layout_flavor = 2131165414;
			public const int layout_flavor_card = 2131165415;
			public const int layout_ico = 2131165573;
			public const int layout_integral_info = 2131165655;
			public const int layout_integral_useinfo = 2131165675;
			public const int layout_invoice = 2131165642;
			public const int layout_invoice_info = 2131165661;
			public const int layout_item = 2131165262;
			public const int layout_jxs_dfh = 2131165428;
			public const int layout_jxs_hy = 2131165424;
			public const int layout_jxs_js = 2131165427;
			public const int layout_jxs_jy = 2131165426;
			public const int layout_login = 2131165759;
			public const int layout_message = 2131165541;
			public const int layout_msg = 2131165346;
			public const int layout_msg_image = 2131165348;
			public const int layout_msg_voice = 2131165349;
			public const int layout_nearshop = 2131165381;
			public const int layout_newmsg = 2131165291;
			public const int layout_nostock = 2131165890;
			public const int layout_note1 = 2131165196;
			public const int layout_note2 = 2131165203;
			public const int layout_note3 = 2131165204;
			public const int layout_note4 = 2131165205;
			public const int layout_oper = 2131165489;
			public const int layout_order_comment = 2131165768;
			public const int layout_order_info = 2131165640;
			public const int layout_order_pay = 2131165762;
			public const int layout_order_rece = 2131165766;
			public const int layout_order_send = 2131165764;
			public const int layout_order_status = 2131165626;
			public const int layout_panel = 2131165581;
			public const int layout_pay_info = 2131165651;
			public const int layout_photo1 = 2131165973;
			public const int layout_photo2 = 2131165976;
			public const int layout_photo3 = 2131165979;
			public const int layout_place = 2131165416;
			public const int layout_place_card = 2131165417;
			public const int layout_price = 2131165406;
			public const int layout_price_card = 2131165407;
			public const int layout_receive = 2131165628;
			public const int layout_reload = 2131165420;
			public const int layout_reply = 2131165265;
			public const int layout_return_shopingcar = 2131165665;
			public const int layout_root = 2131165282;
			public const int layout_scan = 2131166095;
			public const int layout_scroll = 2131166046;
			public const int layout_scroll1 = 2131166047;
			public const int layout_scroll2 = 2131166058;
			public const int layout_scroll3 = 2131166069;
			public const int layout_scroll4 = 2131166080;
			public const int layout_sczc = 2131165802;
			public const int layout_search = 2131165540;
			public const int layout_search_bar = 2131165537;
			public const int layout_send_elec = 2131165706;
			public const int layout_send_info = 2131165702;
			public const int layout_send_paper = 2131165695;
			public const int layout_service = 2131165886;
			public const int layout_share_qq = 2131165938;
			public const int layout_share_qzone = 2131165937;
			public const int layout_share_weixin = 2131165935;
			public const int layout_share_weixinpyq = 2131165936;
			public const int layout_shop = 2131165727;
			public const int layout_shop_info = 2131165731;
			public const int layout_shoppingcart = 2131165959;
			public const int layout_sort_1 = 2131165939;
			public const int layout_sort_2 = 2131165942;
			public const int layout_spec = 2131165412;
			public const int layout_spec_card = 2131165413;
			public const int layout_step0 = 2131165212;
			public const int layout_step1 = 2131165215;
			public const int layout_step2 = 2131165224;
			public const int layout_step3 = 2131165229;
			public const int layout_tag = 2131165569;
			public const int layout_tipnum_message = 2131165773;
			public const int layout_tipnum_mycenter = 2131166031;
			public const int layout_tipnum_shoppcar = 2131166030;
			public const int layout_title = 2131165476;
			public const int layout_title1 = 2131165197;
			public const int layout_title2 = 2131165591;
			public const int layout_title3 = 2131165594;
			public const int layout_transfer = 2131165751;
			public const int layout_txt = 2131165297;
			public const int layout_unpay = 2131165741;
			public const int layout_useinvoice = 2131165683;
			public const int layout_userinfo = 2131165757;
			public const int layout_validcode = 2131165905;
			public const int layout_version = 2131165206;
			public const int layout_voice = 2131165284;
			public const int layout_voicebtn = 2131165295;
			public const int layout_wxpay = 2131165746;
			public const int layut_category = 2131165509;
			public const int linearLayout1 = 2131165195;
			public const int linearLayout10 = 2131165609;
			public const int linearLayout11 = 2131165539;
			public const int linearLayout12 = 2131165510;
			public const int linearLayout13 = 2131165542;
			public const int linearLayout14 = 2131165538;
			public const int linearLayout15 = 2131165793;
			public const int linearLayout16 = 2131165797;
			public const int linearLayout17 = 2131165804;
			public const int linearLayout18 = 2131165858;
			public const int linearLayout19 = 2131165862;
			public const int linearLayout2 = 2131165216;
			public const int linearLayout20 = 2131165864;
			public const int linearLayout21 = 2131165866;
			public const int linearLayout22 = 2131165868;
			public const int linearLayout23 = 2131165870;
			public const int linearLayout24 = 2131165872;
			public const int linearLayout25 = 2131165874;
			public const int linearLayout26 = 2131165876;
			public const int linearLayout27 = 2131165795;
			public const int linearLayout3 = 2131165217;
			public const int linearLayout4 = 2131165219;
			public const int linearLayout5 = 2131165230;
			public const int linearLayout6 = 2131165301;
			public const int linearLayout7 = 2131165299;
			public const int linearLayout8 = 2131165303;
			public const int linearLayout9 = 2131165290;
			public const int linearLayout_Viewlist = 2131165281;
			public const int linearlayout_ds = 2131165955;
			public const int linearlayout_gg = 2131165952;
			public const int linearlayout_jg = 2131165949;
			public const int linearlayout_jgz = 2131165969;
			public const int linearlayout_jrgwc = 2131165548;
			public const int linearlayout_ljgm = 2131165547;
			public const int linearlayout_main = 2131165568;
			public const int linearlayout_ppmc = 2131165946;
			public const int linearlayout_sc = 2131165968;
			public const int listView = 2131165232;
			public const int listView1 = 2131165283;
			public const int listView_chat = 2131165572;
			public const int listView_message = 2131165570;
			public const int listview = 2131165260;
			public const int listview1 = 2131165432;
			public const int listview2 = 2131165433;
			public const int listview3 = 2131165434;
			public const int listview_productcategory = 2131165394;
			public const int loading = 2131166006;
			public const int loadingView_text = 2131166007;
			public const int loading_anim = 2131165240;
			public const int login_layout = 2131165374;
			public const int loginname = 2131165782;
			public const int lv_product = 2131165666;
			public const int main_category_layout1 = 2131165519;
			public const int main_category_layout2 = 2131165520;
			public const int main_category_layout3 = 2131165521;
			public const int main_category_layout4 = 2131165522;
			public const int main_category_layout5 = 2131165515;
			public const int main_category_layout6 = 2131165516;
			public const int main_category_layout7 = 2131165517;
			public const int main_category_layout8 = 2131165518;
			public const int main_classify_btn = 2131165268;
			public const int main_menu_item = 2131165505;
			public const int main_parent = 2131165267;
			public const int main_product_bar1 = 2131165532;
			public const int main_product_bar2 = 2131165533;
			public const int main_product_bar3 = 2131165534;
			public const int main_pullmenu = 2131165271;
			public const int main_sales_img1 = 2131165528;
			public const int main_sales_img1_ = 2131165523;
			public const int main_sales_img2 = 2131165529;
			public const int main_sales_img2_ = 2131165524;
			public const int main_sales_img3 = 2131165530;
			public const int main_sales_img3_ = 2131165525;
			public const int main_sales_img4_ = 2131165526;
			public const int main_serch_btn = 2131165270;
			public const int main_serch_editview = 2131165269;
			public const int manualOnly = 2131165188;
			public const int mapView = 2131165382;
			public const int menu_item1 = 2131165272;
			public const int menu_item2 = 2131165275;
			public const int menu_item3 = 2131165278;
			public const int message = 2131166010;
			public const int modify_password = 2131165778;
			public const int msg_date = 2131165566;
			public const int msg_info = 2131165567;
			public const int msg_title = 2131165565;
			public const int my_concern = 2131165774;
			public const int my_jf = 2131165771;
			public const int my_message = 2131165772;
			public const int my_orders = 2131165760;
			public const int my_orders_detail = 2131165761;
			public const int my_support = 2131165770;
			public const int mycanvas = 2131165437;
			public const int new_password = 2131165552;
			public const int old_password = 2131165551;
			public const int pager = 2131166033;
			public const int password = 2131165372;
			public const int password1 = 2131165908;
			public const int pb_levelprogress = 2131165589;
			public const int personal_info = 2131165776;
			public const int phone = 2131165786;
			public const int product_image = 2131165482;
			public const int product_info = 2131165481;
			public const int product_money = 2131165487;
			public const int product_name = 2131165483;
			public const int product_num = 2131165485;
			public const int product_price = 2131165484;
			public const int product_price_cx = 2131165544;
			public const int product_price_dj = 2131165965;
			public const int product_price_hj = 2131165966;
			public const int product_sczc = 2131165545;
			public const int progressbar = 2131165373;
			public const int pullDownFromTop = 2131165190;
			public const int pullFromEnd = 2131165186;
			public const int pullFromStart = 2131165185;
			public const int pullUpFromBottom = 2131165191;
			public const int pull_to_refresh_image = 2131166017;
			public const int pull_to_refresh_progress = 2131166018;
			public const int pull_to_refresh_sub_text = 2131166015;
			public const int pull_to_refresh_text = 2131166014;
			public const int pulling_left_progressbar = 2131166021;
			public const int pulling_progress = 2131166019;
			public const int pulling_right_progressbar = 2131166022;
			public const int rb1 = 2131165560;
			public const int rb2 = 2131165561;
			public const int rbCategory = 2131165391;
			public const int rbCondition = 2131165390;
			public const int rbMode = 2131165389;
			public const int rb_all = 2131165598;
			public const int rb_all_ = 2131165604;
			public const int rb_express_express = 2131165715;
			public const int rb_express_self = 2131165719;
			public const int rb_integral_nouse = 2131165678;
			public const int rb_integral_use = 2131165673;
			public const int rb_invoice_content1 = 2131165693;
			public const int rb_invoice_content2 = 2131165694;
			public const int rb_no = 2131165681;
			public const int rb_notopen = 2131165625;
			public const int rb_open = 2131165624;
			public const int rb_pay_online = 2131165712;
			public const int rb_pay_receed = 2131165713;
			public const int rb_score = 2131165621;
			public const int rb_send_address_andgoods = 2131165700;
			public const int rb_send_address_other = 2131165701;
			public const int rb_send_alone = 2131165698;
			public const int rb_send_andgoods = 2131165697;
			public const int rb_sendtype_express = 2131165497;
			public const int rb_sendtype_self = 2131165496;
			public const int rb_time_am = 2131166002;
			public const int rb_time_pm = 2131166003;
			public const int rb_titletype_company = 2131165690;
			public const int rb_titletype_personal = 2131165689;
			public const int rb_type_commonelec = 2131165686;
			public const int rb_type_commonpaper = 2131165685;
			public const int rb_type_vat = 2131165687;
			public const int rb_waitpay = 2131165599;
			public const int rb_waitpay_ = 2131165605;
			public const int rb_waitrece = 2131165601;
			public const int rb_waitrece_ = 2131165607;
			public const int rb_waitself = 2131165602;
			public const int rb_waitself_ = 2131165608;
			public const int rb_waitsend = 2131165600;
			public const int rb_waitsend_ = 2131165606;
			public const int rb_yes = 2131165682;
			public const int realtabcontent = 2131166009;
			public const int refreshing_progress = 2131166020;
			public const int rg_anonymous = 2131165623;
			public const int rg_express_type = 2131165714;
			public const int rg_integral = 2131165672;
			public const int rg_invoice_addresstype = 2131165699;
			public const int rg_invoice_content = 2131165692;
			public const int rg_invoice_sendtype = 2131165696;
			public const int rg_invoice_titletype = 2131165688;
			public const int rg_invoice_type = 2131165684;
			public const int rg_invoice_use = 2131165680;
			public const int rg_ordertype = 2131165597;
			public const int rg_ordertype_ = 2131165603;
			public const int rg_pay_type = 2131165711;
			public const int rg_sendtype = 2131165495;
			public const int rg_time = 2131166001;
			public const int rg_type = 2131165559;
			public const int scrollView1 = 2131165359;
			public const int scroll_iv_sp_1 = 2131166048;
			public const int scroll_iv_sp_2 = 2131166059;
			public const int scroll_iv_sp_3 = 2131166070;
			public const int scroll_tv_jg1_1 = 2131166050;
			public const int scroll_tv_jg1_2 = 2131166061;
			public const int scroll_tv_jg1_3 = 2131166072;
			public const int scroll_tv_jg2_1 = 2131166054;
			public const int scroll_tv_jg2_2 = 2131166065;
			public const int scroll_tv_jg2_3 = 2131166076;
			public const int scroll_tv_jg3_1 = 2131166052;
			public const int scroll_tv_jg3_2 = 2131166063;
			public const int scroll_tv_jg3_3 = 2131166074;
			public const int scroll_tv_jg4_1 = 2131166056;
			public const int scroll_tv_jg4_2 = 2131166067;
			public const int scroll_tv_jg4_3 = 2131166078;
			public const int scroll_tv_jgzd1_1 = 2131166051;
			public const int scroll_tv_jgzd1_2 = 2131166062;
			public const int scroll_tv_jgzd1_3 = 2131166073;
			public const int scroll_tv_jgzd2_1 = 2131166055;
			public const int scroll_tv_jgzd2_2 = 2131166066;
			public const int scroll_tv_jgzd2_3 = 2131166077;
			public const int scroll_tv_jgzd3_1 = 2131166053;
			public const int scroll_tv_jgzd3_2 = 2131166064;
			public const int scroll_tv_jgzd3_3 = 2131166075;
			public const int scroll_tv_jgzd4_1 = 2131166057;
			public const int scroll_tv_jgzd4_2 = 2131166068;
			public const int scroll_tv_jgzd4_3 = 2131166079;
			public const int scroll_tv_spname_1 = 2131166049;
			public const int scroll_tv_spname_2 = 2131166060;
			public const int scroll_tv_spname_3 = 2131166071;
			public const int scroll_view = 2131165791;
			public const int scroll_view1 = 2131165239;
			public const int scrollview = 2131165194;
			public const int scrollview1 = 2131165507;
			public const int serch_btn1 = 2131165274;
			public const int serch_btn2 = 2131165277;
			public const int serch_btn3 = 2131165280;
			public const int sex_man = 2131165784;
			public const int sex_women = 2131165785;
			public const int share = 2131165775;
			public const int slideShow = 2131165549;
			public const int slide_imageView1 = 2131166023;
			public const int slide_imageView2 = 2131166024;
			public const int slide_imageView3 = 2131166025;
			public const int slide_imageView4 = 2131166026;
			public const int slide_imageView5 = 2131166027;
			public const int spinner_area1 = 2131165220;
			public const int spinner_area2 = 2131165221;
			public const int spinner_area3 = 2131165222;
			public const int submmit_layout = 2131165555;
			public const int tab_horizontalscrollview = 2131166032;
			public const int tab_line = 2131165988;
			public const int tablelayout_ds = 2131165956;
			public const int tablelayout_gg = 2131165953;
			public const int tablelayout_jg = 2131165950;
			public const int tablelayout_ppmc = 2131165947;
			public const int text = 2131166035;
			public const int text1 = 2131165999;
			public const int textView1 = 2131165198;
			public const int textView2 = 2131165213;
			public const int textView3 = 2131165378;
			public const int textView4 = 2131165379;
			public const int textView5 = 2131165454;
			public const int textView6 = 2131165456;
			public const int textView7 = 2131165458;
			public const int textView_qtxl = 2131165279;
			public const int textView_wlyjpxl = 2131165276;
			public const int textView_wlymjxl = 2131165273;
			public const int text_address = 2131165251;
			public const int text_arrow = 2131166036;
			public const int text_name = 2131165249;
			public const int text_phone = 2131165250;
			public const int textview = 2131166029;
			public const int textview_agreement = 2131165910;
			public const int textview_bz = 2131165796;
			public const int textview_cctj = 2131165875;
			public const int textview_cd = 2131165867;
			public const int textview_gg = 2131165877;
			public const int textview_jf = 2131165806;
			public const int textview_jhl = 2131165865;
			public const int textview_jjd = 2131165871;
			public const int textview_jxry = 2131165869;
			public const int textview_lzgy = 2131165873;
			public const int textview_mc = 2131165794;
			public const int textview_price1 = 2131165798;
			public const int textview_price2 = 2131165799;
			public const int textview_price3 = 2131165800;
			public const int textview_price4 = 2131165801;
			public const int textview_spmc = 2131165861;
			public const int textview_sysl = 2131165885;
			public const int textview_xx = 2131165863;
			public const int textview_ywstd = 2131165878;
			public const int textview_ywwh = 2131165879;
			public const int title = 2131165987;
			public const int tv_EmptyData_msg = 2131166038;
			public const int tv_activity10_product = 2131165857;
			public const int tv_activity10_remark = 2131165855;
			public const int tv_activity1_product = 2131165812;
			public const int tv_activity1_remark = 2131165810;
			public const int tv_activity2_product = 2131165817;
			public const int tv_activity2_remark = 2131165815;
			public const int tv_activity3_product = 2131165822;
			public const int tv_activity3_remark = 2131165820;
			public const int tv_activity4_product = 2131165827;
			public const int tv_activity4_remark = 2131165825;
			public const int tv_activity5_product = 2131165832;
			public const int tv_activity5_remark = 2131165830;
			public const int tv_activity6_product = 2131165837;
			public const int tv_activity6_remark = 2131165835;
			public const int tv_activity7_product = 2131165842;
			public const int tv_activity7_remark = 2131165840;
			public const int tv_activity8_product = 2131165847;
			public const int tv_activity8_remark = 2131165845;
			public const int tv_activity9_product = 2131165852;
			public const int tv_activity9_remark = 2131165850;
			public const int tv_activity_flag = 2131165486;
			public const int tv_address = 2131165218;
			public const int tv_address_address = 2131165649;
			public const int tv_address_id = 2131165650;
			public const int tv_address_name = 2131165647;
			public const int tv_address_phone = 2131165648;
			public const int tv_alipay_flag = 2131165738;
			public const int tv_alipay_txt = 2131165739;
			public const int tv_alllist = 2131165431;
			public const int tv_appname = 2131165209;
			public const int tv_appversion = 2131165210;
			public const int tv_ask = 2131165264;
			public const int tv_bankinfo = 2131165363;
			public const int tv_bankname = 2131165360;
			public const int tv_bqddje = 2131165465;
			public const int tv_bqjsys = 2131165466;
			public const int tv_bqtcje = 2131165471;
			public const int tv_bqtcys = 2131165467;
			public const int tv_bqwjsje = 2131165469;
			public const int tv_bqyc = 2131165473;
			public const int tv_category_title = 2131165396;
			public const int tv_cj = 2131166093;
			public const int tv_clipay_txt = 2131165934;
			public const int tv_comment = 2131165860;
			public const int tv_company = 2131165354;
			public const int tv_contact = 2131165225;
			public const int tv_content = 2131165347;
			public const int tv_createtime = 2131165478;
			public const int tv_currusetxt = 2131165674;
			public const int tv_customer_count = 2131165443;
			public const int tv_date = 2131165730;
			public const int tv_date1 = 2131165439;
			public const int tv_date2 = 2131165441;
			public const int tv_dh = 2131165446;
			public const int tv_dhsj = 2131165453;
			public const int tv_distance = 2131165734;
			public const int tv_dj = 2131165459;
			public const int tv_express_code = 2131165637;
			public const int tv_express_company = 2131165635;
			public const int tv_express_date = 2131165718;
			public const int tv_express_date1 = 2131165724;
			public const int tv_express_date2 = 2131165726;
			public const int tv_express_info = 2131165653;
			public const int tv_express_self = 2131165633;
			public const int tv_express_shop = 2131165717;
			public const int tv_express_web = 2131165638;
			public const int tv_hy = 2131165435;
			public const int tv_hycount = 2131165430;
			public const int tv_integral = 2131165585;
			public const int tv_integral_all = 2131165671;
			public const int tv_integral_integral = 2131165657;
			public const int tv_integral_money = 2131165659;
			public const int tv_integral_note = 2131165679;
			public const int tv_integral_notuse = 2131165660;
			public const int tv_integral_text = 2131165656;
			public const int tv_integral_text1 = 2131165670;
			public const int tv_integral_text2 = 2131165658;
			public const int tv_integral_use = 2131165586;
			public const int tv_invoice = 2131165643;
			public const int tv_invoice_notuse = 2131165662;
			public const int tv_invoice_text = 2131165663;
			public const int tv_invoice_title = 2131165664;
			public const int tv_je = 2131165460;
			public const int tv_jg1 = 2131166041;
			public const int tv_jg2 = 2131166086;
			public const int tv_jg3 = 2131166084;
			public const int tv_jg4 = 2131166088;
			public const int tv_jgzd1 = 2131166083;
			public const int tv_jgzd2 = 2131166087;
			public const int tv_jgzd3 = 2131166085;
			public const int tv_jgzd4 = 2131166089;
			public const int tv_jshj = 2131165452;
			public const int tv_jxs_name = 2131165423;
			public const int tv_jxs_waitsend_count = 2131165429;
			public const int tv_mc = 2131165455;
			public const int tv_money = 2131165352;
			public const int tv_money1_count = 2131165444;
			public const int tv_money_count = 2131165442;
			public const int tv_money_current = 2131165590;
			public const int tv_moneytxt = 2131165677;
			public const int tv_name = 2131165345;
			public const int tv_newkfzh = 2131165292;
			public const int tv_newmsg = 2131165293;
			public const int tv_note1 = 2131165202;
			public const int tv_note2 = 2131165582;
			public const int tv_note3 = 2131165587;
			public const int tv_note4 = 2131165588;
			public const int tv_note5 = 2131165583;
			public const int tv_note6 = 2131165584;
			public const int tv_order_comment_count = 2131165769;
			public const int tv_order_money_coupon = 2131165669;
			public const int tv_order_money_pay = 2131165667;
			public const int tv_order_money_total = 2131165668;
			public const int tv_order_pay_count = 2131165763;
			public const int tv_order_rece_count = 2131165767;
			public const int tv_order_send_count = 2131165765;
			public const int tv_ordercode = 2131165477;
			public const int tv_orderinfo = 2131165480;
			public const int tv_orderno = 2131165353;
			public const int tv_pay_type = 2131165652;
			public const int tv_paymoney = 2131165491;
			public const int tv_paytype = 2131165490;
			public const int tv_phone = 2131165226;
			public const int tv_phone2 = 2131165780;
			public const int tv_photoname1 = 2131165972;
			public const int tv_photoname2 = 2131165975;
			public const int tv_photoname3 = 2131165978;
			public const int tv_price = 2131166094;
			public const int tv_product_name = 2131165619;
			public const int tv_ptyc = 2131165468;
			public const int tv_rece_address = 2131165492;
			public const int tv_rece_name = 2131165493;
			public const int tv_rece_phone = 2131165494;
			public const int tv_receive_address = 2131165631;
			public const int tv_receive_name = 2131165629;
			public const int tv_receive_phone = 2131165630;
			public const int tv_remark = 2131165479;
			public const int tv_replycontent = 2131165266;
			public const int tv_saleman = 2131165436;
			public const int tv_sczc = 2131165488;
			public const int tv_sczc_note = 2131165803;
			public const int tv_sele_flag = 2131165735;
			public const int tv_seleflag1 = 2131165723;
			public const int tv_seleflag2 = 2131165725;
			public const int tv_self_shop = 2131165722;
			public const int tv_send_date = 2131165721;
			public const int tv_serch = 2131165387;
			public const int tv_shop = 2131165728;
			public const int tv_shopname = 2131165732;
			public const int tv_shopphone = 2131165733;
			public const int tv_sj = 2131165464;
			public const int tv_sjjsje = 2131165462;
			public const int tv_sl = 2131165457;
			public const int tv_sname = 2131165957;
			public const int tv_spds = 2131166091;
			public const int tv_spgg = 2131166092;
			public const int tv_spmc = 2131166090;
			public const int tv_spname = 2131166082;
			public const int tv_status = 2131165627;
			public const int tv_support0 = 2131165361;
			public const int tv_support1 = 2131165362;
			public const int tv_tcbl = 2131165475;
			public const int tv_tcje = 2131165474;
			public const int tv_tel = 2131165958;
			public const int tv_text = 2131165399;
			public const int tv_text1 = 2131165615;
			public const int tv_text2 = 2131165616;
			public const int tv_time = 2131165263;
			public const int tv_title = 2131165418;
			public const int tv_titlenote = 2131166040;
			public const int tv_transfer_flag = 2131165753;
			public const int tv_transfer_txt = 2131165754;
			public const int tv_unpay_flag = 2131165743;
			public const int tv_unpay_txt = 2131165744;
			public const int tv_usedate = 2131165445;
			public const int tv_user = 2131165580;
			public const int tv_username = 2131165790;
			public const int tv_validcode = 2131165906;
			public const int tv_version = 2131165207;
			public const int tv_voice = 2131165296;
			public const int tv_voice_time = 2131165350;
			public const int tv_welcometitle = 2131165758;
			public const int tv_wxpay_flag = 2131165748;
			public const int tv_wxpay_txt = 2131165749;
			public const int tv_wxsxf = 2131165450;
			public const int tv_xshj = 2131165447;
			public const int tv_yfyj = 2131165448;
			public const int tv_yj = 2131165461;
			public const int tv_ylsxf = 2131165451;
			public const int tv_zfbsxf = 2131165449;
			public const int tv_zt = 2131165463;
			public const int tview_address = 2131165892;
			public const int tview_allprice = 2131165964;
			public const int tview_name = 2131165904;
			public const int tview_numcount = 2131165960;
			public const int tview_ordernumber = 2131165891;
			public const int tview_phone = 2131165893;
			public const int tview_price = 2131165564;
			public const int tview_title = 2131165563;
			public const int txt_center = 2131165997;
			public const int txt_text = 2131165970;
			public const int username = 2131165783;
			public const int v_dot1 = 2131165311;
			public const int v_dot2 = 2131165312;
			public const int v_dot3 = 2131165313;
			public const int v_dot4 = 2131165314;
			public const int v_dot5 = 2131165315;
			public const int v_dot6 = 2131165316;
			public const int v_dot7 = 2131165317;
			public const int v_dot8 = 2131165318;
			public const int v_dot9 = 2131165319;
			public const int v_flag = 2131165398;
			public const int v_line1 = 2131165632;
			public const int v_line2 = 2131165639;
			public const int v_line3 = 2131165641;
			public const int v_line4 = 2131165644;
			public const int view2 = 2131165201;
			public const int view_chatflag = 2131165577;
			public const int view_facepanel = 2131165310;
			public const int view_line = 2131165709;
			public const int view_messageflag = 2131165575;
			public const int view_newmessageflag = 2131165579;
			public const int webView1 = 2131165985;
			public const int webview = 2131165193;
			public const int widget70 = 2131165236;
			public const int widget72 = 2131165375;
			public const int widget73 = 2131165376;
			public const int widget74 = 2131165805;
			public const int widget75 = 2131165238;
			public const int widget91 = 2131165241;
			
			static Id()
			{
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Id()
			{
			}
		}
		
		public partial class Layout
		{
			
			// aapt resource value: 0x7F030000
			public const int activity_about = 2130903040;
			
			// aapt resource value: 0x7F030001
			public const int activity_about_versioninfo = 2130903041;
			
			// aapt resource value: 0x7F030002
			public const int activity_activate = 2130903042;
			
			// aapt resource value: 0x7F030003
			public const int activity_activity_area = 2130903043;
			
			// aapt resource value: 0x7F030004
			public const int activity_activity_area_item = 2130903044;
			
			// aapt resource value: 0x7F030005
			public const int activity_activity_area_item_info = 2130903045;
			
			// aapt resource value: 0x7F030006
			public const int activity_address_edit = 2130903046;
			
			// aapt resource value: 0x7F030007
			public const int activity_address_manage = 2130903047;
			
			// aapt resource value: 0x7F030008
			public const int activity_address_manage_item = 2130903048;
			
			// aapt resource value: 0x7F030009
			public const int activity_ask = 2130903049;
			
			// aapt resource value: 0x7F03000A
			public const int activity_ask_list = 2130903050;
			
			// aapt resource value: 0x7F03000B
			public const int activity_ask_list_item = 2130903051;
			
			// aapt resource value: 0x7F03000C
			public const int activity_ask_view = 2130903052;
			
			// aapt resource value: 0x7F03000D
			public const int activity_brand_zone = 2130903053;
			
			// aapt resource value: 0x7F03000E
			public const int activity_chat = 2130903054;
			
			// aapt resource value: 0x7F03000F
			public const int activity_chat_face = 2130903055;
			
			// aapt resource value: 0x7F030010
			public const int activity_chat_face_item = 2130903056;
			
			// aapt resource value: 0x7F030011
			public const int activity_chat_imageview = 2130903057;
			
			// aapt resource value: 0x7F030012
			public const int activity_chat_item_from = 2130903058;
			
			// aapt resource value: 0x7F030013
			public const int activity_chat_item_to = 2130903059;
			
			// aapt resource value: 0x7F030014
			public const int activity_cibpay_inputcardno = 2130903060;
			
			// aapt resource value: 0x7F030015
			public const int activity_cibpay_smscheckandpay = 2130903061;
			
			// aapt resource value: 0x7F030016
			public const int activity_cibpay_supportbank = 2130903062;
			
			// aapt resource value: 0x7F030017
			public const int activity_cibpay_supportbank_item = 2130903063;
			
			// aapt resource value: 0x7F030018
			public const int activity_cibpay_userauth = 2130903064;
			
			// aapt resource value: 0x7F030019
			public const int activity_consignee_info = 2130903065;
			
			// aapt resource value: 0x7F03001A
			public const int activity_consignee_info_item = 2130903066;
			
			// aapt resource value: 0x7F03001B
			public const int activity_delivery_address = 2130903067;
			
			// aapt resource value: 0x7F03001C
			public const int activity_discover = 2130903068;
			
			// aapt resource value: 0x7F03001D
			public const int activity_discover_nearshop = 2130903069;
			
			// aapt resource value: 0x7F03001E
			public const int activity_findproduct = 2130903070;
			
			// aapt resource value: 0x7F03001F
			public const int activity_findproduct_category = 2130903071;
			
			// aapt resource value: 0x7F030020
			public const int activity_findproduct_category_item = 2130903072;
			
			// aapt resource value: 0x7F030021
			public const int activity_findproduct_category_list_item = 2130903073;
			
			// aapt resource value: 0x7F030022
			public const int activity_findproduct_condition = 2130903074;
			
			// aapt resource value: 0x7F030023
			public const int activity_findproduct_condition_ = 2130903075;
			
			// aapt resource value: 0x7F030024
			public const int activity_findproduct_condition_constlist = 2130903076;
			
			// aapt resource value: 0x7F030025
			public const int activity_flash = 2130903077;
			
			// aapt resource value: 0x7F030026
			public const int activity_jxs_manager = 2130903078;
			
			// aapt resource value: 0x7F030027
			public const int activity_jxs_manager_hy = 2130903079;
			
			// aapt resource value: 0x7F030028
			public const int activity_jxs_manager_hy_active_item = 2130903080;
			
			// aapt resource value: 0x7F030029
			public const int activity_jxs_manager_hy_consume_item = 2130903081;
			
			// aapt resource value: 0x7F03002A
			public const int activity_jxs_manager_hy_jy = 2130903082;
			
			// aapt resource value: 0x7F03002B
			public const int activity_jxs_manager_hy_list = 2130903083;
			
			// aapt resource value: 0x7F03002C
			public const int activity_jxs_manager_hy_list_item = 2130903084;
			
			// aapt resource value: 0x7F03002D
			public const int activity_jxs_manager_js = 2130903085;
			
			// aapt resource value: 0x7F03002E
			public const int activity_jxs_manager_js_detail = 2130903086;
			
			// aapt resource value: 0x7F03002F
			public const int activity_jxs_manager_js_detail_item = 2130903087;
			
			// aapt resource value: 0x7F030030
			public const int activity_jxs_manager_js_item = 2130903088;
			
			// aapt resource value: 0x7F030031
			public const int activity_jxs_manager_js_tc_detail = 2130903089;
			
			// aapt resource value: 0x7F030032
			public const int activity_jxs_manager_js_tc_detail_item = 2130903090;
			
			// aapt resource value: 0x7F030033
			public const int activity_jxs_manager_orders_list = 2130903091;
			
			// aapt resource value: 0x7F030034
			public const int activity_jxs_manager_orders_list_item = 2130903092;
			
			// aapt resource value: 0x7F030035
			public const int activity_jxs_manager_orders_send = 2130903093;
			
			// aapt resource value: 0x7F030036
			public const int activity_login = 2130903094;
			
			// aapt resource value: 0x7F030037
			public const int activity_main = 2130903095;
			
			// aapt resource value: 0x7F030038
			public const int activity_main_product = 2130903096;
			
			// aapt resource value: 0x7F030039
			public const int activity_main_product_item = 2130903097;
			
			// aapt resource value: 0x7F03003A
			public const int activity_main_slideshow = 2130903098;
			
			// aapt resource value: 0x7F03003B
			public const int activity_modify_password = 2130903099;
			
			// aapt resource value: 0x7F03003C
			public const int activity_my_concern = 2130903100;
			
			// aapt resource value: 0x7F03003D
			public const int activity_my_concern_item = 2130903101;
			
			// aapt resource value: 0x7F03003E
			public const int activity_my_message = 2130903102;
			
			// aapt resource value: 0x7F03003F
			public const int activity_my_message_details = 2130903103;
			
			// aapt resource value: 0x7F030040
			public const int activity_my_message_details11 = 2130903104;
			
			// aapt resource value: 0x7F030041
			public const int activity_my_message_item = 2130903105;
			
			// aapt resource value: 0x7F030042
			public const int activity_my_messagepage = 2130903106;
			
			// aapt resource value: 0x7F030043
			public const int activity_my_messagepage_chatitem = 2130903107;
			
			// aapt resource value: 0x7F030044
			public const int activity_my_support = 2130903108;
			
			// aapt resource value: 0x7F030045
			public const int activity_my_support_info = 2130903109;
			
			// aapt resource value: 0x7F030046
			public const int activity_my_support_item = 2130903110;
			
			// aapt resource value: 0x7F030047
			public const int activity_myorders = 2130903111;
			
			// aapt resource value: 0x7F030048
			public const int activity_myorders_item = 2130903112;
			
			// aapt resource value: 0x7F030049
			public const int activity_myorders_transfer = 2130903113;
			
			// aapt resource value: 0x7F03004A
			public const int activity_order_comment = 2130903114;
			
			// aapt resource value: 0x7F03004B
			public const int activity_order_comment_item = 2130903115;
			
			// aapt resource value: 0x7F03004C
			public const int activity_order_info = 2130903116;
			
			// aapt resource value: 0x7F03004D
			public const int activity_order_info_ = 2130903117;
			
			// aapt resource value: 0x7F03004E
			public const int activity_ordersubmit = 2130903118;
			
			// aapt resource value: 0x7F03004F
			public const int activity_ordersubmit_integral = 2130903119;
			
			// aapt resource value: 0x7F030050
			public const int activity_ordersubmit_invoice = 2130903120;
			
			// aapt resource value: 0x7F030051
			public const int activity_ordersubmit_item = 2130903121;
			
			// aapt resource value: 0x7F030052
			public const int activity_ordersubmit_ok = 2130903122;
			
			// aapt resource value: 0x7F030053
			public const int activity_ordersubmit_payandexpress = 2130903123;
			
			// aapt resource value: 0x7F030054
			public const int activity_ordersubmit_payandexpress_express_senddate = 2130903124;
			
			// aapt resource value: 0x7F030055
			public const int activity_ordersubmit_payandexpress_self = 2130903125;
			
			// aapt resource value: 0x7F030056
			public const int activity_ordersubmit_payandexpress_shoplist = 2130903126;
			
			// aapt resource value: 0x7F030057
			public const int activity_ordersubmit_payandexpress_shoplist_item = 2130903127;
			
			// aapt resource value: 0x7F030058
			public const int activity_ordersubmit_paytype = 2130903128;
			
			// aapt resource value: 0x7F030059
			public const int activity_personal_center = 2130903129;
			
			// aapt resource value: 0x7F03005A
			public const int activity_personal_info = 2130903130;
			
			// aapt resource value: 0x7F03005B
			public const int activity_product_comment = 2130903131;
			
			// aapt resource value: 0x7F03005C
			public const int activity_product_comment_item = 2130903132;
			
			// aapt resource value: 0x7F03005D
			public const int activity_product_details = 2130903133;
			
			// aapt resource value: 0x7F03005E
			public const int activity_received_orders = 2130903134;
			
			// aapt resource value: 0x7F03005F
			public const int activity_received_orders_item = 2130903135;
			
			// aapt resource value: 0x7F030060
			public const int activity_receiving_details = 2130903136;
			
			// aapt resource value: 0x7F030061
			public const int activity_receiving_orders = 2130903137;
			
			// aapt resource value: 0x7F030062
			public const int activity_receiving_orders_item = 2130903138;
			
			// aapt resource value: 0x7F030063
			public const int activity_register = 2130903139;
			
			// aapt resource value: 0x7F030064
			public const int activity_resetpassword = 2130903140;
			
			// aapt resource value: 0x7F030065
			public const int activity_resetpassword2 = 2130903141;
			
			// aapt resource value: 0x7F030066
			public const int activity_search = 2130903142;
			
			// aapt resource value: 0x7F030067
			public const int activity_sele_address = 2130903143;
			
			// aapt resource value: 0x7F030068
			public const int activity_sele_address_item = 2130903144;
			
			// aapt resource value: 0x7F030069
			public const int activity_sele_pay = 2130903145;
			
			// aapt resource value: 0x7F03006A
			public const int activity_sele_share = 2130903146;
			
			// aapt resource value: 0x7F03006B
			public const int activity_serch_product = 2130903147;
			
			// aapt resource value: 0x7F03006C
			public const int activity_series_area = 2130903148;
			
			// aapt resource value: 0x7F03006D
			public const int activity_series_area_item = 2130903149;
			
			// aapt resource value: 0x7F03006E
			public const int activity_shop_mapitem = 2130903150;
			
			// aapt resource value: 0x7F03006F
			public const int activity_shopping_cart = 2130903151;
			
			// aapt resource value: 0x7F030070
			public const int activity_shopping_cart_item = 2130903152;
			
			// aapt resource value: 0x7F030071
			public const int activity_textview = 2130903153;
			
			// aapt resource value: 0x7F030072
			public const int activity_upload_photo = 2130903154;
			
			// aapt resource value: 0x7F030073
			public const int activity_upload_photo_view = 2130903155;
			
			// aapt resource value: 0x7F030074
			public const int activity_webview = 2130903156;
			
			// aapt resource value: 0x7F030075
			public const int activity_WXPayEntry = 2130903157;
			
			// aapt resource value: 0x7F030076
			public const int activity_zz_main = 2130903158;
			
			// aapt resource value: 0x7F030077
			public const int content_tab_item = 2130903159;
			
			// aapt resource value: 0x7F030078
			public const int footer_layout = 2130903160;
			
			// aapt resource value: 0x7F030079
			public const int footer_layout_child_menu = 2130903161;
			
			// aapt resource value: 0x7F03007A
			public const int header_layout = 2130903162;
			
			// aapt resource value: 0x7F03007B
			public const int item = 2130903163;
			
			// aapt resource value: 0x7F03007C
			public const int keyborad_letter = 2130903164;
			
			// aapt resource value: 0x7F03007D
			public const int keyborad_number = 2130903165;
			
			// aapt resource value: 0x7F03007E
			public const int layout_date_dialog = 2130903166;
			
			// aapt resource value: 0x7F03007F
			public const int layout_spinner_item = 2130903167;
			
			// aapt resource value: 0x7F030080
			public const int list_loading_view = 2130903168;
			
			// aapt resource value: 0x7F030081
			public const int main_tab_layout = 2130903169;
			
			// aapt resource value: 0x7F030082
			public const int messagebox = 2130903170;
			
			// aapt resource value: 0x7F030083
			public const int nologin_layout = 2130903171;
			
			// aapt resource value: 0x7F030084
			public const int pull_to_refresh_header_google_style = 2130903172;
			
			// aapt resource value: 0x7F030085
			public const int pull_to_refresh_header_horizontal = 2130903173;
			
			// aapt resource value: 0x7F030086
			public const int pull_to_refresh_header_vertical = 2130903174;
			
			// aapt resource value: 0x7F030087
			public const int pull_to_refresh_progress_google_style = 2130903175;
			
			// aapt resource value: 0x7F030088
			public const int pulling_progress_layout = 2130903176;
			
			// aapt resource value: 0x7F030089
			public const int slide_show_view1 = 2130903177;
			
			// aapt resource value: 0x7F03008A
			public const int slide_show_view2 = 2130903178;
			
			// aapt resource value: 0x7F03008B
			public const int slide_show_view3 = 2130903179;
			
			// aapt resource value: 0x7F03008C
			public const int slide_show_view4 = 2130903180;
			
			// aapt resource value: 0x7F03008D
			public const int slide_show_view5 = 2130903181;
			
			// aapt resource value: 0x7F03008E
			public const int tab_item_view = 2130903182;
			
			// aapt resource value: 0x7F03008F
			public const int tab_item_view_ = 2130903183;
			
			// aapt resource value: 0x7F030090
			public const int tab_view_pager = 2130903184;
			
			// aapt resource value: 0x7F030091
			public const int test = 2130903185;
			
			// aapt resource value: 0x7F030092
			public const int test2 = 2130903186;
			
			// aapt resource value: 0x7F030093
			public const int test_baidu = 2130903187;
			
			// aapt resource value: 0x7F030094
			public const int treenodes_layout = 2130903188;
			
			// aapt resource value: 0x7F030095
			public const int view_emptydata = 2130903189;
			
			// aapt resource value: 0x7F030096
			public const int window_select_address = 2130903190;
			
			// aapt resource value: 0x7F030097
			public const int window_select_address_item = 2130903191;
			
			// aapt resource value: 0x7F030098
			public const int zxingscanneractivitylayout = 2130903192;
			
			// aapt resource value: 0x7F030099
			public const int zxingscannerfragmentlayout = 2130903193;
			
			// aapt resource value: 0x7F03009A
			public const int zz_activity_hyzx_list = 2130903194;
			
			// aapt resource value: 0x7F03009B
			public const int zz_activity_hyzx_list_item = 2130903195;
			
			// aapt resource value: 0x7F03009C
			public const int zz_activity_main = 2130903196;
			
			// aapt resource value: 0x7F03009D
			public const int zz_activity_main2 = 2130903197;
			
			// aapt resource value: 0x7F03009E
			public const int zz_activity_main_item = 2130903198;
			
			// aapt resource value: 0x7F03009F
			public const int zz_activity_pricelist = 2130903199;
			
			// aapt resource value: 0x7F0300A0
			public const int zz_activity_pricelist_item = 2130903200;
			
			// aapt resource value: 0x7F0300A1
			public const int zz_activity_scan = 2130903201;
			
			// aapt resource value: 0x7F0300A2
			public const int zz_activity_scan_content = 2130903202;
			
			// aapt resource value: 0x7F0300A3
			public const int zz_activity_zzabout = 2130903203;
			
			static Layout()
			{
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Layout()
			{
			}
		}
		
		public partial class String
		{
			
			public const int ApplicationName = 2131099649;
			public const int ConfigDownLoadUrl = 2131099772;
			public const int FileConfigPath = 2131099771;
			public const int FilePath = 2131099769;
			public const int Hello = 2131099648;
			public const int Withdrawals = 2131099721;
			public const int about = 2131099738;
			public const int about_evtenia = 2131099704;
			public const int about_evtenia_detail = 2131099705;
			public const int action_settings = 2131099658;
			public const int activity_area_activity_title = 2131099672;
			public const int activity_area_info_activity_title = 2131099686;
			public const int address_manage_activity_title = 2131099676;
			public const int app_name = 2131099657;
			public const int apply_settlement = 2131099723;
			public const int apply_settlement_submmit = 2131099729;
			public const int auction_price_order = 2131099701;
			public const int bank_transfer = 2131099711;
			public const int bargin_marker_info_title = 2131099758;
			public const int bargin_middle_warehouse_report_detail = 2131099747;
			public const int bargin_order = 2131099707;
			public const int bargin_order_detail_summary_detial = 2131099748;
			public const int bargin_order_detial_summary_type_1 = 2131099759;
			public const int bargin_order_detial_summary_type_2 = 2131099760;
			public const int bargin_price_order = 2131099700;
			public const int be_receive_orders_activity_title = 2131099679;
			public const int bidding_order = 2131099708;
			public const int bidding_order_in_buiding = 2131099762;
			public const int brandzone_activity_title = 2131099685;
			public const int buy = 2131099754;
			public const int change_account = 2131099702;
			public const int change_password = 2131099703;
			public const int create_entrust = 2131099749;
			public const int delete = 2131099720;
			public const int detail_check = 2131099722;
			public const int detial = 2131099750;
			public const int discover_activity_title = 2131099690;
			public const int downurl = 2131099770;
			public const int end_date = 2131099718;
			public const int entrust = 2131099733;
			public const int entrust_1 = 2131099734;
			public const int entrust_auction = 2131099735;
			public const int entrust_auction_info = 2131099737;
			public const int entrust_info = 2131099736;
			public const int entrust_query = 2131099741;
			public const int exit_client = 2131099706;
			public const int find_product_activity_title = 2131099688;
			public const int fix_price_order = 2131099699;
			public const int fixe_price_apply_settlement_detail = 2131099724;
			public const int hello = 2131099656;
			public const int hello_world = 2131099659;
			public const int help = 2131099709;
			public const int help_bank = 2131099766;
			public const int help_bargin = 2131099764;
			public const int help_cang = 2131099765;
			public const int help_fix = 2131099763;
			public const int help_message = 2131099768;
			public const int help_report = 2131099767;
			public const int is_need_invoice = 2131099725;
			public const int loading_error = 2131099752;
			public const int loading_text = 2131099751;
			public const int login = 2131099667;
			public const int login_account_name = 2131099664;
			public const int login_account_password = 2131099665;
			public const int login_server = 2131099666;
			public const int main_activity_exchange_module = 2131099698;
			public const int main_activity_integrated_services_module = 2131099715;
			public const int main_activity_title = 2131099668;
			public const int main_search_dzsp = 2131099663;
			public const int main_search_rxjp = 2131099661;
			public const int main_search_xpss = 2131099662;
			public const int main_tabbutton_find = 2131099692;
			public const int main_tabbutton_home = 2131099691;
			public const int main_tabbutton_mypersonseal = 2131099694;
			public const int main_tabbutton_shopingcar = 2131099693;
			public const int message_author = 2131099753;
			public const int message_detail = 2131099714;
			public const int message_query = 2131099712;
			public const int mocify_password_activity_title = 2131099697;
			public const int modify = 2131099732;
			public const int modify_password = 2131099731;
			public const int modify_settlement = 2131099730;
			public const int my_concern_activity_title = 2131099677;
			public const int my_message_activity_title = 2131099675;
			public const int my_message_info_activity_title = 2131099687;
			public const int need_normal_invoice = 2131099727;
			public const int need_vat_invoice = 2131099728;
			public const int no_need_invoice = 2131099726;
			public const int order_later = 2131099757;
			public const int order_now = 2131099756;
			public const int ordersubmit_activity_title = 2131099689;
			public const int other_series_activity_title = 2131099671;
			public const int pay_transfer_info = 2131099695;
			public const int personal_center_activity_title = 2131099673;
			public const int personal_info_activity_title = 2131099674;
			public const int personal_orders_activity_title = 2131099678;
			public const int product_detail = 2131099739;
			public const int pull_to_refresh_from_bottom_pull_label = 2131099653;
			public const int pull_to_refresh_from_bottom_refreshing_label = 2131099655;
			public const int pull_to_refresh_from_bottom_release_label = 2131099654;
			public const int pull_to_refresh_pull_label = 2131099650;
			public const int pull_to_refresh_refreshing_label = 2131099652;
			public const int pull_to_refresh_release_label = 2131099651;
			public const int query = 2131099719;
			public const int query_date = 2131099716;
			public const int receive_orders_activity_title = 2131099680;
			public const int reg_agreement_activity_title = 2131099684;
			public const int regist_warehouse_fee_query = 2131099743;
			public const int regist_warehouse_query = 2131099742;
			public const int register_warehouse_distribution_online_detail = 2131099745;
			public const int register_warehouse_distribution_online_input_detail = 2131099746;
			public const int report_query = 2131099713;
			public const int sell = 2131099755;
			public const int serice_area_activity_title = 2131099670;
			public const int setting_activity_title = 2131099696;
			public const int shopping_cart_activity_title = 2131099681;
			public const int start_date = 2131099717;
			public const int support_note1 = 2131099773;
			public const int support_note2 = 2131099774;
			public const int support_note3 = 2131099775;
			public const int transaction_query = 2131099740;
			public const int transaction_query_detail = 2131099744;
			public const int user_login_activity_title = 2131099682;
			public const int user_reg_activity_title = 2131099683;
			public const int warehouse_detail = 2131099761;
			public const int warehouse_management = 2131099710;
			public const int welcom_use_evtenia_client = 2131099660;
			public const int wuliang_series_activity_title = 2131099669;
			public const int zz_about = 2131099776;
			
			static String()
			{
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private String()
			{
			}
		}
		
		public partial class Style
		{
			
			public const int RadingStyle = 2131427339;
			public const int Theme_AppStartLoad = 2131427334;
			public const int Theme_NoTitle = 2131427328;
			public const int Transparent = 2131427337;
			public const int Transparent_Dialog = 2131427338;
			public const int activity_base_style_no_title_black = 2131427331;
			public const int downloadProgressBar = 2131427333;
			public const int line_h = 2131427335;
			public const int line_v = 2131427336;
			public const int myTranslucent = 2131427332;
			public const int textLoginTitle = 2131427329;
			public const int textMainTxt = 2131427330;
			
			static Style()
			{
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Style()
			{
			}
		}
		
		public partial class Xml
		{
			
			// aapt resource value: 0x7F050000
			public const int pulltorefresh = 2131034112;
			
			static Xml()
			{
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Xml()
			{
			}
		}
		
		public partial class Styleable
		{
			
			// aapt resource value: 1
			public const int CircleImageView_border_color = 1;
			
			// aapt resource value: 0
			public const int CircleImageView_border_width = 0;
			
			// aapt resource value: 2
			public const int CircleImageView_radius_rati = 2;
			
			// aapt resource value: 34
			public const int PullToRefresh_ptrAdapterViewBackground = 34;
			
			// aapt resource value: 12
			public const int PullToRefresh_ptrAnimationStyle = 12;
			
			// aapt resource value: 6
			public const int PullToRefresh_ptrDrawable = 6;
			
			// aapt resource value: 36
			public const int PullToRefresh_ptrDrawableBottom = 36;
			
			// aapt resource value: 8
			public const int PullToRefresh_ptrDrawableEnd = 8;
			
			// aapt resource value: 7
			public const int PullToRefresh_ptrDrawableStart = 7;
			
			// aapt resource value: 35
			public const int PullToRefresh_ptrDrawableTop = 35;
			
			// aapt resource value: 19
			public const int PullToRefresh_ptrFriction = 19;
			
			// aapt resource value: 15
			public const int PullToRefresh_ptrGoogleProgressStyle = 15;
			
			// aapt resource value: 14
			public const int PullToRefresh_ptrGoogleViewStyle = 14;
			
			// aapt resource value: 1
			public const int PullToRefresh_ptrHeaderBackground = 1;
			
			// aapt resource value: 3
			public const int PullToRefresh_ptrHeaderSubTextColor = 3;
			
			// aapt resource value: 10
			public const int PullToRefresh_ptrHeaderTextAppearance = 10;
			
			// aapt resource value: 2
			public const int PullToRefresh_ptrHeaderTextColor = 2;
			
			// aapt resource value: 30
			public const int PullToRefresh_ptrHideRefeshableViewWhileRefreshingDuration = 30;
			
			// aapt resource value: 27
			public const int PullToRefresh_ptrHideRefeshableViewWhileRefreshingEnabled = 27;
			
			// aapt resource value: 13
			public const int PullToRefresh_ptrIndicatorStyle = 13;
			
			// aapt resource value: 23
			public const int PullToRefresh_ptrListViewExtrasEnabled = 23;
			
			// aapt resource value: 4
			public const int PullToRefresh_ptrMode = 4;
			
			// aapt resource value: 9
			public const int PullToRefresh_ptrOverScroll = 9;
			
			// aapt resource value: 16
			public const int PullToRefresh_ptrPullLabel = 16;
			
			// aapt resource value: 33
			public const int PullToRefresh_ptrRefeshableViewProgressBarOnCenterHeight = 33;
			
			// aapt resource value: 32
			public const int PullToRefresh_ptrRefeshableViewProgressBarOnCenterWidth = 32;
			
			// aapt resource value: 17
			public const int PullToRefresh_ptrRefreshLabel = 17;
			
			// aapt resource value: 0
			public const int PullToRefresh_ptrRefreshableViewBackground = 0;
			
			// aapt resource value: 18
			public const int PullToRefresh_ptrReleaseLabel = 18;
			
			// aapt resource value: 24
			public const int PullToRefresh_ptrRotateDrawableWhilePulling = 24;
			
			// aapt resource value: 22
			public const int PullToRefresh_ptrScrollingWhileRefreshingEnabled = 22;
			
			// aapt resource value: 25
			public const int PullToRefresh_ptrSetGoogleViewLayoutSizeToActionbarHeight = 25;
			
			// aapt resource value: 29
			public const int PullToRefresh_ptrShowGoogleStyleViewAnimationDuration = 29;
			
			// aapt resource value: 26
			public const int PullToRefresh_ptrShowGoogleStyleViewAnimationEnabled = 26;
			
			// aapt resource value: 5
			public const int PullToRefresh_ptrShowIndicator = 5;
			
			// aapt resource value: 20
			public const int PullToRefresh_ptrSmoothScrollDuration = 20;
			
			// aapt resource value: 21
			public const int PullToRefresh_ptrSmoothScrollLongDuration = 21;
			
			// aapt resource value: 11
			public const int PullToRefresh_ptrSubHeaderTextAppearance = 11;
			
			// aapt resource value: 31
			public const int PullToRefresh_ptrViewRefeshableViewProgressBarOnCenterWhileRefreshingDuration = 31;
			
			// aapt resource value: 28
			public const int PullToRefresh_ptrViewRefeshableViewProgressBarOnCenterWhileRefreshingEnabled = 28;
			
			public static int[] CircleImageView = new int[] {
					2130772005,
					2130772006,
					2130772007};
			
			public static int[] PullToRefresh = new int[] {
					2130771968,
					2130771969,
					2130771970,
					2130771971,
					2130771972,
					2130771973,
					2130771974,
					2130771975,
					2130771976,
					2130771977,
					2130771978,
					2130771979,
					2130771980,
					2130771981,
					2130771982,
					2130771983,
					2130771984,
					2130771985,
					2130771986,
					2130771987,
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
					2130772001,
					2130772002,
					2130772003,
					2130772004};
			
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
