/*
 * Shows a help panel with one text entry and a set of positioned sprites, both read by id through
 * RALREVANTextManager. ShowUI writes the text into the scroll view label. On the first show it
 * clones the hidden "Object" node into a container named "nandagang" and adds one "SpriteItem"
 * clone for each entry of a second text entry. Later shows only re-activate that container.
 * Del_child destroys it and clears goTemp_create, so the next ShowUI builds it again.
 */
using UnityEngine;
using System;
namespace BririBex
{
    public class RALREVANHelpPaiXingNdgVController : RALREVANViewBase
    {
        private UILabel uil;//给文本的标记
        private GameObject go;


        private GameObject goImage;
        private GameObject goTemp_create;

        public RALREVANHelpPaiXingNdgVController(SSWYUIAsset asset)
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
            string sKeys = "390018";
            // Both branches give the same id, so in this panel sType does not change the text or
            // the pictures.
            if (sType.Equals("friendtable"))
            {
                sKeys = "390018";
            }
            string strInfo = RALREVANTextManager.Instance.GetByID(sKeys);
            _view.transform.Find("Pai/ScrollView/Label").GetComponent<UILabel>().text = strInfo;
            go = _view.transform.Find("Pai/ScrollView/Object").gameObject;
            // The template stays hidden, and only its clone is shown.
            go.SetActive(false);
            // The container is built once per show; if it already exists it is just re-shown, so
            // the picture list is read only on first build after a Del_child.
            if (_view.transform.Find("Pai/ScrollView/nandagang") == null)
            {
                goTemp_create = UnityEngine.Object.Instantiate(go);
                goTemp_create.name = "nandagang";
                // Parenting comes before the local position and scale are set, because assigning
                // transform.parent keeps the world position and the local values must be relative
                // to the ScrollView.
                goTemp_create.transform.parent = _view.transform.Find("Pai/ScrollView");
                goTemp_create.transform.localPosition = new Vector3(0, 241, 0);
                goTemp_create.transform.localScale = Vector3.one;
                goTemp_create.SetActive(true);
                goImage = _view.transform.Find("Pai/ScrollView/SpriteItem").gameObject;
                sKeys = "390019";
                if (sType.Equals("friendtable"))
                {
                    sKeys = "390019";
                }
                     strInfo = RALREVANTextManager.Instance.GetByID(sKeys);//获取图片配置信息
                // Entries are split on ';' and each entry on ','. Every entry needs at least three
                // parts, with numeric second and third parts, or the index read or Convert.ToInt32
                // throws. For "a,10,-20;b,30,40", sprites named "0" and "1" are placed at (10,-20)
                // and (30,40).
                string[] arrInfo = strInfo.Split(';');
                for (int i = 0; i < arrInfo.Length; i++)
                {
                    string[] arrVal = arrInfo[i].Split(',');//图片路径，X偏移,Y偏移
                    GameObject goTwice = UnityEngine.Object.Instantiate(goImage) as GameObject;
                    goTwice.transform.parent = goTemp_create.transform;
                    int iRedLeft = System.Convert.ToInt32(arrVal[1]);//麻将位置
                    int iRedTop = System.Convert.ToInt32(arrVal[2]);//麻将位置
                    goTwice.transform.localPosition = new Vector3(iRedLeft, iRedTop,0);
                    goTwice.transform.localScale = Vector3.one;
                    goTwice.name = string.Empty + i;
                    goTwice.GetComponent<UISprite>().spriteName = arrVal[0];
                    // Runs after spriteName is assigned, so the sprite is sized to the sprite just
                    // set.
                    goTwice.transform.GetComponent<UISprite>().MakePixelPerfect();
                    goTwice.SetActive(true);

                }
            }
            else
            {
                _view.transform.Find("Pai/ScrollView/nandagang").gameObject.SetActive(true);
            }
        }

            public void Del_child()
        {
            if (goTemp_create != null)
            {
                if (goTemp_create.transform.childCount > 0)
                {
                    // Destroy is deferred to the end of the frame, so childCount stays fixed and
                    // the loop visits every child.
                    for (int i = 0; i < goTemp_create.transform.childCount; i++)
                    {
                        GameObject obj = goTemp_create.transform.GetChild(i).gameObject;

                        UnityEngine.Object.Destroy(obj);
                    }
                }
                UnityEngine.Object.Destroy(goTemp_create);
                goTemp_create = null;
            }

        }
    }
}
