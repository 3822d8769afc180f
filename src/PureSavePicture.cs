/*
 * Captures camera renders as PNG bytes and saves such bytes to a desktop file or to the Windows
 * clipboard as a bitmap. Cut crops a bitmap. CaptureCamera produces the bytes that the save
 * methods take, and BytesToBitmap decodes them for the clipboard. Each method defers to its XLua
 * hotfix delegate when one is set.
 */
using System;
using System.IO;
using System.Drawing;
using System.Windows.Forms;
using BririBex;
using UnityEngine;
using XLua;

public class PureSavePicture
{
  private static DelegateBridge _c__Hotfix0_ctor;

  private static DelegateBridge __Hotfix0_SaveToDesktop;

  private static DelegateBridge __Hotfix0_SaveToClipboard;

  private static DelegateBridge __Hotfix0_BytesToBitmap;

  private static DelegateBridge __Hotfix0_Cut;

  private static DelegateBridge __Hotfix0_CaptureCamera;

  public PureSavePicture()
    : base()
  {
    if (_c__Hotfix0_ctor != null) {
      _c__Hotfix0_ctor.__Gen_Delegate_Imp2(this);
    }
  }

  public void SaveToDesktop(byte[] bts)
  {
    if (__Hotfix0_SaveToDesktop != null) {
      __Hotfix0_SaveToDesktop.__Gen_Delegate_Imp25(this, bts);
      return;
    }
    var _desktopPath = Environment.GetFolderPath(Environment.SpecialFolder.DesktopDirectory);
    // File names have one-second resolution, so two saves within the same second write the same
    // file and the later save replaces it.
    string _fileName = _desktopPath + "/photo" + DateTime.Now.ToString("yyyyMMddHHmmss") + ".png";
    File.WriteAllBytes(_fileName, bts);
  }

  public void SaveToClipboard(byte[] bts)
  {
    if (__Hotfix0_SaveToClipboard != null) {
      __Hotfix0_SaveToClipboard.__Gen_Delegate_Imp25(this, bts);
      return;
    }
    Bitmap _bmp = BytesToBitmap(bts);
    IDataObject _iData = new DataObject(System.Windows.Forms.DataFormats.Bitmap, _bmp);
    // Passing true keeps the data on the clipboard after the application exits.
    System.Windows.Forms.Clipboard.SetDataObject(_iData, true);
  }

  public Bitmap BytesToBitmap(byte[] bytes)
  {
    if (__Hotfix0_BytesToBitmap != null) {
      return __Hotfix0_BytesToBitmap.__Gen_Delegate_Imp839(this, bytes);
    }
    MemoryStream _ms = new MemoryStream(bytes);
    _ms.Seek(0, SeekOrigin.Begin);
    Bitmap _src = new Bitmap(_ms);
    // A Bitmap built from a stream needs that stream open for its whole lifetime. Copying into a
    // new Bitmap lets the source bitmap and the stream be disposed.
    Bitmap _bmp = new Bitmap(_src);
    _src.Dispose();
    _ms.Close();
    _ms = null;
    return _bmp;
  }

  public Bitmap Cut(Bitmap b, int StartX, int StartY, int iWidth, int iHeight)
  {
    if (__Hotfix0_Cut != null) {
      return __Hotfix0_Cut.__Gen_Delegate_Imp840(this, b, StartX, StartY, iWidth, iHeight);
    }
    // The output is always 24bpp RGB, so any alpha in the source is dropped.
    Bitmap _bmp = new Bitmap(iWidth, iHeight, System.Drawing.Imaging.PixelFormat.Format24bppRgb);
    System.Drawing.Graphics _graph = System.Drawing.Graphics.FromImage(_bmp);
    _graph.DrawImage(b, new Rectangle(0, 0, iWidth, iHeight), new Rectangle(StartX, StartY, iWidth, iHeight), GraphicsUnit.Pixel);
    _graph.Dispose();
    return _bmp;
  }

  public byte[] CaptureCamera(Camera camera, Rect rect)
  {
    if (__Hotfix0_CaptureCamera != null) {
      return __Hotfix0_CaptureCamera.__Gen_Delegate_Imp841(this, camera, rect);
    }

    RenderTexture _rt = new RenderTexture((int)rect.width, (int)rect.height, 0);
    camera.targetTexture = _rt;
    camera.Render();
    // ReadPixels reads from the active render texture, so it must be set first. Both targets are
    // reset afterwards so the camera renders normally again.
    RenderTexture.active = _rt;

    Texture2D _imgg = new Texture2D((int)rect.width, (int)rect.height, TextureFormat.RGB24, false);
    _imgg.ReadPixels(rect, 0, 0);
    _imgg.Apply();

    camera.targetTexture = null;
    RenderTexture.active = null;
    GameObject.Destroy(_rt);

    byte[] _bytes = _imgg.EncodeToPNG();
    GameObject.Destroy(_imgg);
    return _bytes;
  }
}
