/*
 * Fills a help panel with a text entry and sprites placed from a second text entry, both looked up
 * through RALREVANTextManager. ShowUI sets the label, then builds a "yanshan" container once by
 * cloning the hidden "Object" node and adding one "SpriteItem" clone per entry. If the container
 * already exists, ShowUI only re-activates it. Del_child destroys the container and clears
 * goTemp_create so it can be rebuilt.
 */
using UnityEngine;
using System;
namespace BririBex
{
    public class RALREVANHelpPaiXingYSVController : RALREVANViewBase
    {
        private UILabel uil;//给文本的标记
        private GameObject go;


        private GameObject goImage;
        private GameObject goTemp_create;

        public RALREVANHelpPaiXingYSVController(SSWYUIAsset asset)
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
            string sKeys = "390004";
            // A "friendtable" sType selects different ids, both for the text here and for the
            // pictures below.
            if (sType.Equals("friendtable"))
            {
                sKeys = "390000";
            }
            string strInfo = RALREVANTextManager.Instance.GetByID(sKeys);
            _view.transform.Find("Pai/ScrollView/Label").GetComponent<UILabel>().text = strInfo;
            go = _view.transform.Find("Pai/ScrollView/Object").gameObject;
            go.SetActive(false);
            // If the "yanshan" container already exists it is only re-activated, so the pictures
            // match the sType of the show that built it.
            if (_view.transform.Find("Pai/ScrollView/yanshan") == null)
            {
                goTemp_create = UnityEngine.Object.Instantiate(go);
                goTemp_create.name = "yanshan";
                // Parenting comes first, because assigning transform.parent keeps the world
                // position; the local values below are then relative to the ScrollView.
                goTemp_create.transform.parent = _view.transform.Find("Pai/ScrollView");
                goTemp_create.transform.localPosition = new Vector3(0, 241, 0);
                goTemp_create.transform.localScale = Vector3.one;
                goTemp_create.SetActive(true);
                goImage = _view.transform.Find("Pai/ScrollView/SpriteItem").gameObject;
                sKeys = "390005";
                if (sType.Equals("friendtable"))
                {
                    sKeys = "390001";
                }
                strInfo = RALREVANTextManager.Instance.GetByID(sKeys);//获取图片配置信息
                // Every ';'-separated entry must hold at least a name, x and y, so an empty text
                // or a trailing ';' throws at arrVal[1]. For "b,30,40", one sprite named "0" is
                // placed at (30,40).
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
                    // Runs after spriteName is set, so the sprite is sized for the sprite just
                    // assigned.
                    goTwice.transform.GetComponent<UISprite>().MakePixelPerfect();
                    goTwice.SetActive(true);

                }
            }
            else
            {
                _view.transform.Find("Pai/ScrollView/yanshan").gameObject.SetActive(true);
            }
        }

            public void Del_child()
        {
            if (goTemp_create != null)
            {
                if (goTemp_create.transform.childCount > 0)
                {
                    // Destroy is deferred until the end of the frame, so childCount stays constant
                    // and every child is visited.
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
