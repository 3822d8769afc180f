using UnityEngine;
using System;
namespace BririBex
{
    /// <summary>
    /// View for one variant's help screen: fills the rules label and builds a "nandagang" container
    /// of tile sprites, one per entry in a text record.
    /// </summary>
    public class RALREVANHelpPaiXingNdgVController : RALREVANViewBase
    {
        private UILabel uilVriSuf;//给文本的标记
        private GameObject goVriSuf;


        private GameObject goImageVriSuf;
        private GameObject goTemp_createVriSuf;

        public RALREVANHelpPaiXingNdgVController(SSWYUIAsset asset)
            : base(asset)
        {
        }

        protected override void Prog_InitView()
        {
            base.Prog_InitView();
        }

        public void Prog_ShowUI(string sType)
        {
            if (null == _view)
                return;
            _view.SetActive(true);
            // Both branches pick the same text id here, so the friends' table shows the same rules
            // text as any other entry.
            string sKeys = "390018";
            if (sType.Equals("friendtable"))
            {
                sKeys = "390018";
            }
            string strInfo = RALREVANTextManager.Instance.GetByID(sKeys);
            _view.transform.Find("Pai/ScrollView/Label").GetComponent<UILabel>().text = strInfo;
            // The "Object" node is only a template to clone; it is hidden so only the copy is
            // visible.
            goVriSuf = _view.transform.Find("Pai/ScrollView/Object").gameObject;
            goVriSuf.SetActive(false);
            // The container is built once per show; if it already exists it is just re-shown, so
            // the picture list is read only on first build after a Prog_Del_child.
            if (_view.transform.Find("Pai/ScrollView/nandagang") == null)
            {
                goTemp_createVriSuf = UnityEngine.Object.Instantiate(goVriSuf);
                goTemp_createVriSuf.name = "nandagang";
                goTemp_createVriSuf.transform.parent = _view.transform.Find("Pai/ScrollView");
                // Container sits 241 units up inside the scroll view; tile offsets from the record
                // are relative to it.
                goTemp_createVriSuf.transform.localPosition = new Vector3(0, 241, 0);
                goTemp_createVriSuf.transform.localScale = Vector3.one;
                goTemp_createVriSuf.SetActive(true);
                goImageVriSuf = _view.transform.Find("Pai/ScrollView/SpriteItem").gameObject;
                sKeys = "390019";
                if (sType.Equals("friendtable"))
                {
                    sKeys = "390019";
                }
                     strInfo = RALREVANTextManager.Instance.GetByID(sKeys);//获取图片配置信息
                // Record format is "sprite,x,y;sprite,x,y". An empty record still yields one empty
                // entry, and then the index [1] read below throws.
                string[] arrInfoVriSuf = strInfo.Split(';');
                for (int i = 0; i < arrInfoVriSuf.Length; i++)
                {
                    string[] arrValVriSuf = arrInfoVriSuf[i].Split(',');//图片路径，X偏移,Y偏移
                    GameObject goTwice = UnityEngine.Object.Instantiate(goImageVriSuf) as GameObject;
                    goTwice.transform.parent = goTemp_createVriSuf.transform;
                    // Each entry needs at least three comma fields and integer offsets, or Convert
                    // throws and later tiles are not built.
                    int iRedLeftVriSuf = System.Convert.ToInt32(arrValVriSuf[1]);//麻将位置
                    int iRedTopVriSuf = System.Convert.ToInt32(arrValVriSuf[2]);//麻将位置
                    goTwice.transform.localPosition = new Vector3(iRedLeftVriSuf, iRedTopVriSuf,0);
                    goTwice.transform.localScale = Vector3.one;
                    // Children are named by their index: 0, 1, 2 and so on.
                    goTwice.name = string.Empty + i;
                    goTwice.GetComponent<UISprite>().spriteName = arrValVriSuf[0];
                    goTwice.transform.GetComponent<UISprite>().MakePixelPerfect();
                    goTwice.SetActive(true);

                }
            }
            else
            {
                _view.transform.Find("Pai/ScrollView/nandagang").gameObject.SetActive(true);
            }
        }

            /// <summary>
            /// Destroys the built container so the next show rebuilds it from the text record.
            /// </summary>
            public void Prog_Del_child()
        {
            if (goTemp_createVriSuf != null)
            {
                if (goTemp_createVriSuf.transform.childCount > 0)
                {
                    // Destroy only takes effect at the end of the frame, so childCount stays fixed
                    // during this loop and every child is reached.
                    for (int i = 0; i < goTemp_createVriSuf.transform.childCount; i++)
                    {
                        GameObject obj = goTemp_createVriSuf.transform.GetChild(i).gameObject;

                        UnityEngine.Object.Destroy(obj);
                    }
                }
                // Destroying the parent would also take its children; clearing the field stops a
                // second call from touching a destroyed object.
                UnityEngine.Object.Destroy(goTemp_createVriSuf);
                goTemp_createVriSuf = null;
            }

        }
    }
}
