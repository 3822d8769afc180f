/*
 * Download states from None to Instantiated, valued 0 to 4 in declaration order.
 */
namespace BririBex{
	public enum RALREVANDownloadableResourcesStatus {
		None,
		Pause,
		Downloading,
		Done,
		Instantiated
	}
}
