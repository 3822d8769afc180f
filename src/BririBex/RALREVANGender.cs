/*
 * None is 0, so a default value means no gender is set; Male and Female follow as 1 and 2.
 */
namespace BririBex{
	public enum RALREVANGender {
		None,
		Male,
		Female
	}
}
