/*
 * Two values, Man as 0 and Women as 1, in declaration order.
 */
namespace BririBex{
	public enum PersonSex {
		Man,
		Women
	}
}
