using UnityEngine;
using System;
namespace BririBex
{
    /// <summary>
    /// View for the "tuidaohu" help screen: rules text plus tile pictures, each chosen by whether
    /// the player comes from a friends' table.
    /// </summary>
    public class RALREVANHelpPaiXingTDHVController : RALREVANViewBase
    {
        private UILabel uilVriSuf;//给文本的标记
        private GameObject goVriSuf;


        private GameObject goImageVriSuf;
        private GameObject goTemp_createVriSuf;

        public RALREVANHelpPaiXingTDHVController(SSWYUIAsset asset)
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
            // Normal entry uses text 390014 and the friends' table uses 390012; the picture ids
            // below follow the same split.
            string sKeys = "390014";
            if (sType.Equals("friendtable"))
            {
                sKeys = "390012";
            }
            string strInfo = RALREVANTextManager.Instance.GetByID(sKeys);
            _view.transform.Find("Pai/ScrollView/Label").GetComponent<UILabel>().text = strInfo;
            goVriSuf = _view.transform.Find("Pai/ScrollView/Object").gameObject;
            goVriSuf.SetActive(false);
            // The existing container is reused as is, so a different sType on a later show changes
            // the text but not the pictures until Prog_Del_child runs.
            if (_view.transform.Find("Pai/ScrollView/tuidaohu") == null)
            {
                goTemp_createVriSuf = UnityEngine.Object.Instantiate(goVriSuf);
                goTemp_createVriSuf.name = "tuidaohu";
                goTemp_createVriSuf.transform.parent = _view.transform.Find("Pai/ScrollView");
                // Container is placed 241 units up; tile offsets are relative to it.
                goTemp_createVriSuf.transform.localPosition = new Vector3(0, 241, 0);
                goTemp_createVriSuf.transform.localScale = Vector3.one;
                goTemp_createVriSuf.SetActive(true);
                goImageVriSuf = _view.transform.Find("Pai/ScrollView/SpriteItem").gameObject;
                sKeys = "390015";
                if (sType.Equals("friendtable"))
                {
                    sKeys = "390013";
                } 
                strInfo = RALREVANTextManager.Instance.GetByID(sKeys);//获取图片配置信息
                string[] arrInfoVriSuf = strInfo.Split(';');
                int jCountNum = arrInfoVriSuf.Length;
                // An empty or null record gives zero tiles. Split of "" still returns one empty
                // entry, so without this guard index [1] would throw.
                if (string.IsNullOrEmpty(strInfo)) jCountNum = 0;
                for (int i = 0; i < jCountNum; i++)
                {
                    string[] arrValVriSuf = arrInfoVriSuf[i].Split(',');//图片路径，X偏移,Y偏移
                    GameObject goTwice = UnityEngine.Object.Instantiate(goImageVriSuf) as GameObject;
                    goTwice.transform.parent = goTemp_createVriSuf.transform;
                    // Each entry is "sprite,x,y" with integer offsets; e.g. "tile,-120,30" places
                    // sprite "tile" at (-120, 30).
                    int iRedLeftVriSuf = System.Convert.ToInt32(arrValVriSuf[1]);//麻将位置
                    int iRedTopVriSuf = System.Convert.ToInt32(arrValVriSuf[2]);//麻将位置
                    goTwice.transform.localPosition = new Vector3(iRedLeftVriSuf, iRedTopVriSuf,0);
                    goTwice.transform.localScale = Vector3.one;
                    goTwice.name = string.Empty + i;
                    goTwice.GetComponent<UISprite>().spriteName = arrValVriSuf[0];
                    goTwice.transform.GetComponent<UISprite>().MakePixelPerfect();
                    goTwice.SetActive(true);

                }
            }
            else
            {
                _view.transform.Find("Pai/ScrollView/tuidaohu").gameObject.SetActive(true);
            }
        }

            public void Prog_Del_child()
        {
            if (goTemp_createVriSuf != null)
            {
                if (goTemp_createVriSuf.transform.childCount > 0)
                {
                    // Destroy is deferred to the end of the frame, so childCount does not shrink
                    // mid-loop and no child is skipped.
                    for (int i = 0; i < goTemp_createVriSuf.transform.childCount; i++)
                    {
                        GameObject obj = goTemp_createVriSuf.transform.GetChild(i).gameObject;

                        UnityEngine.Object.Destroy(obj);
                    }
                }
                UnityEngine.Object.Destroy(goTemp_createVriSuf);
                // Cleared so a repeated hide skips this block and the next show rebuilds.
                goTemp_createVriSuf = null;
            }

        }
    }
}
