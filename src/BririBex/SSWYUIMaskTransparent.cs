using BririBex;
using UnityEngine;

namespace BririBex {
  /// <summary>
  /// Singleton that builds the overlay once; Lock raises it to the given panel depth and shows
  /// it, UnLock hides it.
  /// </summary>
  public class SSWYUIMaskTransparent {
    private GameObject _mask;
    private UIPanel _panel;
    private UITexture _texture;
    private static SSWYUIMaskTransparent _instance;
    public SSWYUIMaskTransparent() {
      Load();
    }

    public static SSWYUIMaskTransparent Instance {
      get {
        if (_instance == null) {
          _instance = new SSWYUIMaskTransparent();
        }
        return _instance;
      }

    }

    public void Load() {
      if (_mask == null) {
        _mask = GameObject.Instantiate(Resources.Load<GameObject>("mask/Res_mas_k"));
        _mask.name = "MaskTransparent";
        _mask.transform.parent = Main.instance.common.transform;
        _panel = _mask.GetComponent<UIPanel>();
        _texture = _mask.transform.Find("Texture").GetComponent<UITexture>();
        // Near-zero alpha keeps the texture invisible yet still there to catch input.
        _texture.alpha = 0.003f;
        // Starts hidden so input is only blocked after Lock.
        _mask.SetActive(false);
      }
    }

    public void Lock(int depth) {
      // Depth must exceed the panels to block; set before showing.
      _panel.depth = depth;
      _mask.SetActive(true);
    }

    public void UnLock() {
      _mask.SetActive(false);
    }
  }
}
