/*
 * Shows help text and a set of positioned sprites in a scroll view. When sType is "friendtable",
 * both the text id and the picture id change. ShowUI writes the label, then builds a "tuidaohu"
 * container once from the hidden "Object" template and fills it with one "SpriteItem" clone per
 * entry. Del_child destroys that container and clears goTemp_create, so a later ShowUI builds it
 * again. ShowUI returns early while _view is null.
 */
using UnityEngine;
using System;
namespace BririBex
{
    public class RALREVANHelpPaiXingTDHVController : RALREVANViewBase
    {
        private UILabel uil;//给文本的标记
        private GameObject go;


        private GameObject goImage;
        private GameObject goTemp_create;

        public RALREVANHelpPaiXingTDHVController(SSWYUIAsset asset)
            : base(asset)
        {
        }

        protected override void Prog_InitView()
        {
            base.Prog_InitView();
        }

        public void ShowUI(string sType)
        {
            if (null == _view)
                return;

            _view.SetActive(true);
            string sKeys = "390014";
            // Any other sType, including an empty one, keeps the default id. A null sType throws
            // at Equals.
            if (sType.Equals("friendtable"))
            {
                sKeys = "390012";
            }
            string strInfo = RALREVANTextManager.Instance.GetByID(sKeys);
            _view.transform.Find("Pai/ScrollView/Label").GetComponent<UILabel>().text = strInfo;
            go = _view.transform.Find("Pai/ScrollView/Object").gameObject;
            go.SetActive(false);
            // The existing container is reused as is, so a different sType on a later show changes
            // the text but not the pictures until Del_child runs.
            if (_view.transform.Find("Pai/ScrollView/tuidaohu") == null)
            {
                goTemp_create = UnityEngine.Object.Instantiate(go);
                goTemp_create.name = "tuidaohu";
                // Local position and scale are set after parenting, because setting
                // transform.parent keeps the world position.
                goTemp_create.transform.parent = _view.transform.Find("Pai/ScrollView");
                goTemp_create.transform.localPosition = new Vector3(0, 241, 0);
                goTemp_create.transform.localScale = Vector3.one;
                goTemp_create.SetActive(true);
                goImage = _view.transform.Find("Pai/ScrollView/SpriteItem").gameObject;
                sKeys = "390015";
                if (sType.Equals("friendtable"))
                {
                    sKeys = "390013";
                } 
                strInfo = RALREVANTextManager.Instance.GetByID(sKeys);//获取图片配置信息
                string[] arrInfo = strInfo.Split(';');
                int jCountNum = arrInfo.Length;
                // An empty text would split into one empty entry and fail on arrVal[1]. Setting
                // the count to 0 leaves the container empty instead.
                if (string.IsNullOrEmpty(strInfo)) jCountNum = 0;
                for (int i = 0; i < jCountNum; i++)
                {
                    // Each entry is sprite name, x and y; "a,10,-20" gives a sprite named "0" at
                    // local (10,-20). Fewer than three parts, or non-numeric coordinates, throw.
                    string[] arrVal = arrInfo[i].Split(',');//图片路径，X偏移,Y偏移
                    GameObject goTwice = UnityEngine.Object.Instantiate(goImage) as GameObject;
                    goTwice.transform.parent = goTemp_create.transform;
                    int iRedLeft = System.Convert.ToInt32(arrVal[1]);//麻将位置
                    int iRedTop = System.Convert.ToInt32(arrVal[2]);//麻将位置
                    goTwice.transform.localPosition = new Vector3(iRedLeft, iRedTop,0);
                    goTwice.transform.localScale = Vector3.one;
                    // Children are named by their index, so names are unique within the container.
                    goTwice.name = string.Empty + i;
                    goTwice.GetComponent<UISprite>().spriteName = arrVal[0];
                    goTwice.transform.GetComponent<UISprite>().MakePixelPerfect();
                    goTwice.SetActive(true);

                }
            }
            else
            {
                _view.transform.Find("Pai/ScrollView/tuidaohu").gameObject.SetActive(true);
            }
        }

            public void Del_child()
        {
            if (goTemp_create != null)
            {
                if (goTemp_create.transform.childCount > 0)
                {
                    // Destroy is deferred until the end of the frame, so childCount does not
                    // shrink during the loop.
                    for (int i = 0; i < goTemp_create.transform.childCount; i++)
                    {
                        GameObject obj = goTemp_create.transform.GetChild(i).gameObject;

                        UnityEngine.Object.Destroy(obj);
                    }
                }
                UnityEngine.Object.Destroy(goTemp_create);
                // Clearing the field means a second Del_child skips the destroyed container.
                goTemp_create = null;
            }

        }
    }
}
