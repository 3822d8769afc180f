/*
 * ShareInvite is fixed at 0, and ShareImage and SharePlayBack follow as 1 and 2.
 */
namespace BririBex{
	public enum ShareTarget
	{
		ShareInvite = 0,
		ShareImage ,
		SharePlayBack,
	}
}
