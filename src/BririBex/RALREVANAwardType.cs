/*
 * Award kinds numbered 0 to 4 in declared order, from Bean to RealThing.
 */
namespace BririBex{
	public enum RALREVANAwardType {
		Bean,
		Crab,
		Score,
		PhoneFees,
		RealThing
	}
}
