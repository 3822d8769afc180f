using BririBex;
using UnityEngine;

namespace BririBex {
  /// <summary>
  /// Singleton that builds the overlay once; Prog_Lock raises it to the given panel depth and shows
  /// it, Prog_UnLock hides it.
  /// </summary>
  public class SSWYUIMaskTransparent {
    private GameObject _maskVriSuf;
    private UIPanel _panelVriSuf;
    private UITexture _textureVriSuf;
    private static SSWYUIMaskTransparent _instanceVriSuf;
    public SSWYUIMaskTransparent() {
      Prog_Load();
    }

    public static SSWYUIMaskTransparent InstanceVriSuf {
      get {
        if (_instanceVriSuf == null) {
          _instanceVriSuf = new SSWYUIMaskTransparent();
        }
        return _instanceVriSuf;
      }

    }

    public void Prog_Load() {
      if (_maskVriSuf == null) {
        _maskVriSuf = GameObject.Instantiate(Resources.Load<GameObject>("mask/Res_mas_k"));
        _maskVriSuf.name = "MaskTransparent";
        _maskVriSuf.transform.parent = Main.instance.common.transform;
        _panelVriSuf = _maskVriSuf.GetComponent<UIPanel>();
        _textureVriSuf = _maskVriSuf.transform.Find("Texture").GetComponent<UITexture>();
        // Near-zero alpha keeps the texture invisible yet still there to catch input.
        _textureVriSuf.alpha = 0.003f;
        // Starts hidden so input is only blocked after Prog_Lock.
        _maskVriSuf.SetActive(false);
      }
    }

    public void Prog_Lock(int depth) {
      // Depth must exceed the panels to block; set before showing.
      _panelVriSuf.depth = depth;
      _maskVriSuf.SetActive(true);
    }

    public void Prog_UnLock() {
      _maskVriSuf.SetActive(false);
    }
  }
}
