/*
 * Platform ids: NONE is -1, then WX 0, SG 1, MO 2, CN 3.
 */
namespace BririBex{
	public enum Sdk
	{
		NONE=-1,
		WX =0,
		SG,
		MO,
		CN,
	}
}
