/*
 * Device kinds numbered from 1: iPad 1, iPhone4 2, iPhone5_android 3.
 */
namespace BririBex{
	public enum RALREVANMobileType{
		iPad	=1,
		iPhone4,
		iPhone5_android,
	}
}
