/*
 * View that adopts an object already in the scene, found by name, instead of downloading one. On
 * the first Show it looks the object up and moves it and its descendants to layer 5. It then fills
 * in missing fonts on labels and popup lists, sets up any UIRoot, parents the object under Main
 * and raises loadFinish. Later Show calls only toggle the object and raise loadFinish again. A
 * Hide before the view exists only clears _enable, which Prog_InitView then applies.
 */
using System;
using LitJson;
using BririBex;
using UnityEngine;

namespace BririBex
{
public class RALREVANViewLocalBase
{
	protected GameObject _view;
	protected string _url;
	protected bool _enable;
	protected bool _valid;

	private int _version = -1;
	private string _name = string.Empty;

	public event Action loadFinish;


	public RALREVANViewLocalBase( string url, string name, int version )
	{
        _enable = true;
		_valid = true;
		_url = url;
		_version = version;
		_name = name;
    }
	public RALREVANViewLocalBase( SSWYUIAsset asset)
	{
        _enable = true;
		_valid = true;
		_url = asset.Url;
		_version = asset.Version;
		_name = asset.Name;
	}
	private void ResetFont(  GameObject view )
	{
		// SetLayer covers only the children, so the root's layer is set here.
		view.layer = 5;
		SetLayer( view.transform );

		UILabel[] labels = view.GetComponentsInChildren< UILabel >( true );
		foreach( UILabel label in labels )
		{
            if (label.trueTypeFont == null)
            {
                if (label.bitmapFont == null)
                {
                    // A label with no font at all gets the bitmap title font when its name ends in
                    // _TF or it is tagged Font, and the game's TrueType font otherwise.
                    if (label.name.EndsWith("_TF") || label.tag.Equals("Font"))
                    {
                        label.bitmapFont = RALREVANGameFont.Instance.titleFont;
                    }
                    else
                    {
                        label.trueTypeFont = RALREVANGameFont.Instance.font;
                    }
                }
            }
            else
            {
                // A label on some other TrueType font is switched to the bitmap title font unless
                // it already has a bitmap font; labels on the game font are left as they are.
                if (!label.trueTypeFont.name.Equals(RALREVANGameFont.Instance.font.name))
                {
                    if (label.bitmapFont == null)
                    {
                        label.trueTypeFont = null;
                        label.bitmapFont = RALREVANGameFont.Instance.titleFont;
                    }
                }
            }
		}

		UIPopupList[] popuplists = view.GetComponentsInChildren< UIPopupList >( true );
		foreach( UIPopupList popuplist in popuplists )
		{
            // Only popup lists that have no font and are tagged Font receive the TrueType font;
            // all others keep their settings.
            if (popuplist.trueTypeFont == null && popuplist.bitmapFont == null)
            {
                if (popuplist.tag.Equals("Font"))
                {
                    popuplist.trueTypeFont = RALREVANGameFont.Instance.font;
                }
            }
		}
	}
	private void SetLayer( Transform root )
	{
        foreach (Transform child in root)
        {
            child.gameObject.layer = 5;
            SetLayer(child);
        }
    }
	public virtual void Show()
	{
		Show( true );
	}
	/// <summary>
	/// Requires Show to have found the view first.
	/// </summary>
	public UnityEngine.Transform Root
	{
		get
		{
			return _view.transform;
		}
	}
	public virtual void Show( bool enable )
	{
		if (_view == null)
		{
			_enable = enable;
			_valid = true;
			// Null if no object with this name exists; PostProcess then fails on the null
			// view.
			_view = GameObject.Find(_name);
			PostProcess();
		}
		else
		{
            _view.SetActive(enable);
			ReInit ();
		}
	}
	protected void PostProcess()
	{
		Main.instance.ResetShader( _view );
		ResetFont( _view );

		UnityEngine.Debug.Log( "InitView---------start--------"+_view.name );
		Prog_InitView();

		// Runs after Prog_InitView, so it sees the renamed and reparented object.
		Main.instance.ResetUIRoot( _view );
		UnityEngine.Debug.Log( "InitView---------end--------"+_view.name );

		if( loadFinish != null )
		{
			loadFinish();
		}
	}
	protected void ReInit()
	{
		if( loadFinish != null )
		{
			loadFinish();
		}
	}
	protected virtual void Prog_InitView()
	{
		UnityEngine.Debug.Log( "ViewLocalBase-----InitView" );
		UIRoot root = _view.GetComponent< UIRoot >();
		if( root != null )
		{
			// Constrained scaling against a 1136 by 640 reference, fitting the height but not the
			// width.
			root.scalingStyle = UIRoot.Scaling.Constrained;
			root.manualWidth = 1136;
			root.manualHeight = 640;
			root.fitHeight = true;
			root.fitWidth = false;
		}

		_view.name = _name;
		_view.transform.parent = Main.instance.transform;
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
            Resources.UnloadUnusedAssets();
        }
    }
	public float ResetView( float offset )
	{
		// Returns 0 whether or not the view exists.
		if( _view != null )
		{
			return 0;
		}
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
			_enable = false;
		}
	}
	public virtual void Destroy()
	{
        if (_view != null)
        {
            // There is no downloader to release here; only the scene object is destroyed.
            UnityEngine.Object.DestroyImmediate(_view, true);
        }
        else
        {
            _valid = false;
        }
        _view = null;
    }
}
}
