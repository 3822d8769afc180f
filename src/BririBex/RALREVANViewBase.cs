/*
 * View that downloads its UI on the first Show and builds it, along with its Lua side, when the
 * download completes. PostProcess takes the downloaded object and parents it under Main. It then
 * applies any Hide or Destroy requested meanwhile through _enable and _valid, creates the Lua UI
 * table from the script text found by UI name, and raises loadFinish. A later Show only toggles
 * the object and raises loadFinish again. Destroy works in either state: it flags an unfinished
 * download through isDestory so that the result is dropped on arrival.
 */
using System;
using LitJson;
using BririBex;
using UnityEngine;

namespace BririBex
{
public class RALREVANViewBase : LuaViewBase
{
    protected RALREVANNguiDownloader _nguiDownloader;
	protected string _url;
	protected bool _enable;
	protected bool _valid;
	/// <summary>
	/// Set by Destroy while the download is still running; PostProcess checks it before building
	/// anything.
	/// </summary>
	private bool isDestory;

	private int _version = -1;
	private string _name = string.Empty;

	public event Action loadFinish;


	public RALREVANViewBase( string url, string name, int version ) : base(url, name, version)
	{
        _enable = true;
		_valid = true;
		_url = url;
		_version = version;
		_name = name;
    }
	public RALREVANViewBase( SSWYUIAsset asset) : base(asset)
	{
        _enable = true;
		_valid = true;
		_url = asset.Url;
		_version = asset.Version;
		_name = asset.Name;
    }
	public virtual void Show()
	{
		Show( true );
	}
	public virtual void Show( bool enable )
	{
		if (_view == null) {
			_enable = enable;
			_valid = true;
			isDestory = false;
            // No view yet: remember the requested state and start the download; PostProcess
            // runs when it is done.
            _nguiDownloader = RALREVANDownloadManager.instance.NewNguiDownload(RALREVANDownloadManager.Pipe.P0, _name, _url, _version, ThreadPriority.Normal, null);
            _downloader = _nguiDownloader;
			StartDownload();
		} else {
			_view.SetActive (enable);
			ReInit ();
		}
	}

    protected override void PostProcess()
	{
        if ( isDestory )
        {
            isDestory = false;
			Destroy();
        }
		else
		{
            Prog_InitView();

            RALREVANLuaRes res = RALREVANLuaResManager.Instance.GetAssetsByUIName(_name);
            // Without a Lua resource for this UI name, the Lua setup is skipped, but loadFinish is
            // still raised.
            if (res != null)
            {
                string strText = string.Empty;
                strText = res._text_loc.ToString();


                CreateUITable(strText, res.name);
                LuaInit();
            }
				
				if (loadFinish != null) {
					loadFinish ();
				}
			}
	}
	protected override void Init()
	{

	}
	protected override void ReInit()
	{
		if( loadFinish != null )
		{
			loadFinish();
		}
	}
	protected virtual void Prog_InitView()
	{
        // Requires a finished download; _nguiDownloader must be set by Show first.
        _view = _nguiDownloader.Get();
        Main.instance.ResetUIRoot(_view);


        _view.name = _name;
		_view.transform.parent = Main.instance.transform;
		// A Hide that ran before the view existed only cleared _enable, so it is applied here.
		if(_enable == false)
		{
			Hide();
		}
		if(_valid == false)
		{
			Destroy();
		}
        else
        {
            // A surviving view releases the downloader with Unload(false), whereas Destroy uses
            // Unload(true).
            _nguiDownloader.Unload(false);
        }
    }
	public float ResetView( float offset )
	{
        // Always returns 0; offset is not used.
        return 0;
	}
	public virtual void Hide()
	{
		if( _view != null )
		{
			_view.SetActive( false );
		}
		else
		{
			// Recorded so that Prog_InitView hides the view once it arrives.
			_enable = false;
		}
	}
	public virtual void Destroy()
	{
        // The view's script says goodbye first, while its objects still stand.
        base.Destroy();
        if (_view != null)
        {
            UnityEngine.Object.DestroyImmediate(_view, true);
        }
        else
        {
            // No view exists yet, so nothing is destroyed; any coroutine named Show on Main's
            // instance is stopped instead.
            Main.instance.StopCoroutine("Show");
            _valid = false;
        }
        _view = null;
        if (_nguiDownloader != null)
        {
            // A finished download can be unloaded at once; an unfinished one is flagged so
            // PostProcess destroys the result on arrival.
            if (_nguiDownloader.IsDone())
            {
                isDestory = false;
                // Failures from Unload are swallowed so that Clear and UnloadUnusedAssets still
                // run.
                try
                {
                    _nguiDownloader.Unload(true);
                }
                catch
                {

                }
                base.Clear();
                Resources.UnloadUnusedAssets();
            }
            else
            {
                isDestory = true;
                _nguiDownloader.DestroyAssets();
            }
        }
    }
    public RALREVANNguiDownloader DownLoader
    {
        get
        {
            return _nguiDownloader;
        }
    }
}
}
