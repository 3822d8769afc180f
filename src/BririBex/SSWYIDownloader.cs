/*
 * A download's contract: start, stop, progress as a float or text, its AssetBundle, and unloading
 * its assets.
 */
using UnityEngine;
namespace BririBex{
	public interface SSWYIDownloader
	{
		float ProgressFloat ();
		string Identifier ();
		RALREVANDownloadManager.Pipe Pipe ();
		string Url ();
		bool IsDone ();
		string Progress ();
		void Stop ();
		void Start ();
		void Unload (bool unloadAll);
		void DestroyAssets ();
		AssetBundle GetAssetBundle ();
	}
}
