/*
 * Holds the message strings of tutorial.pager as constants. Each string is one or more segments
 * split by semicolons, each segment a one-letter prefix and colon before its text, sometimes
 * followed by a second h: marker. A name ending in _h is a variant of the matching base message
 * that carries h: markers, and several messages end with the same _%%%_ segment. Some values end
 * with a semicolon and others, such as collect, do not.
 */
using UnityEngine;



namespace tutorial.pager
{
	public struct Messages
	{
		public const string collect = "g:COLLECT";
		
		public const string collect_h = "g:h:COLLECT";
		
		public const string linked = "g:LINKED";
		
		public const string linked_h = "g:h:LINKED";
		
		public const string fire = "g:FIRE";
		
		public const string fire_b = "b:FIRE";
		
		/// <summary>
		/// fire_h has the r: prefix while fire uses g:, so an _h variant is not always its base
		/// with h: added; colling_h and charge_red_h also change prefix.
		/// </summary>
		public const string fire_h = "r:h:FIRE";
		
		public const string colling = "g:COOLING";
		
		public const string colling_h = "r:h:COOLING";
		
		public const string swap = "g:SWAP";
		
		public const string swipe = "g:SWIPE";
		
		public const string abort = "g:ABORT";
		
		public const string finish = "g:FINISH";
		
		public const string boom = "g:BOOM";
		
		public const string error = "g:ERROR";
		
		public const string saved = "g:SAVED";
		
		public const string press = "g:TAP";
		
		/// <summary>
		/// tuning_device exists only in the h: form, with no plain counterpart.
		/// </summary>
		public const string tuning_device = "g:h:TUNING;";
		
		public const string tilt_device_plus = "g:TILT_TO_GET_;s:+;g:_%%%_;";
		
		public const string charge_red = "r:CHARGE;";
		
		public const string charge_red_h = "g:h:CHARGE;";
		
		public const string charge_blue = "b:UNCHARGE_;";
		
		public const string divide = "b:DIVIDE";
		
		public const string multi = "r:MULTIPLY";
		
		public const string missed = "g:MISSED";
		
		public const string blue_overcharged = "b:h:OVERCHARGED!!!;";
		
		public const string tilt_device_minus = "g:TILT_TO_GET_;s:-;g:_%%%_;";
		
		public const string swap_to_minus = "g:SWITCH_TO_;s:-;g:_%%%_;";
		
		public const string uncharge_blue = "g:UNCHARGE_;b:ANT_;g:WITH_;s:-;g:_%%%_;";
		
		/// <summary>
		/// In each _h variant the final _%%%_ segment keeps no h: marker, as in multiply_both_h and
		/// div_all_h.
		/// </summary>
		public const string uncharge_blue_h = "g:h:UNCHARGE_;b:h:ANT_;g:h:WITH_;s:h:-;g:_%%%_;";
		
		public const string uncharge_red = "g:UNCHARGE_;r:ANT_;g:WITH_;s:-;g:_%%%_;";
		
		public const string uncharge_red_h = "g:h:UNCHARGE_;r:h:ANT_;g:h:WITH_;s:h:-;g:_%%%_;";
		
		public const string red_undercharged = "r:h:UNDERCHARGED!!!;";
		
		public const string swap_to_plus = "g:SWITCH_TO_;s:+;g:_%%%_;";
		
		public const string tilt_device_multi = "g:TILT_TO_GET_;s:*;g:2;g:_%%%_;";
		
		public const string swap_to_multi = "g:SWITCH_TO_;s:*;g:2;g:_%%%_;";
		
		public const string multiply_both = "g:MULTIPLY_BOTH_WITH_;s:*;g:2;g:_%%%_;";
		
		public const string multiply_both_h = "g:h:MULTIPLY_BOTH_WITH_;s:h:*;g:h:2;g:_%%%_;";
		
		public const string multiply_both_trigger = "g:TAP_AGAIN;g:!!!;";
		
		public const string multiply_fail = "g:h:MISSED;g:!!!;";
		
		public const string tilt_device_div = "g:TILT_TO_GET_;s:/;g:2;g:_%%%_;";
		
		public const string swap_to_div = "g:SWITCH_TO_;s:/;g:2;g:_%%%_;";
		
		public const string div_all ="g:DIVIDE_WITH_;s:/;g:2;g:_%%%_;";
		
		public const string div_all_h = "g:h:DIVIDE_WITH_;s:h:/;g:h:2;g:_%%%_;";
		
		public const string menu_up = "g:SWIPE_MENU_UP;g:_%%%_;";	
		
		public const string cut_feed = "g:CUT_FEED;g:_%%%_;";
	}
}
