/*
 * Fills a help panel. ShowUI sets a label from the text table and, the first time, clones a hidden
 * template into a container named "zhongjie" under ScrollView, then fills it with sprites
 * described by a second text entry. Later calls find that container by name and reactivate it.
 * Del_child destroys the container and its clones and clears the field, so the next ShowUI builds
 * it again.
 */
namespace BririBex
{
    using System;
    using System.Runtime.CompilerServices;
    using UnityEngine;
    using XLua;

    [Hotfix]
    public class RALREVANHelpPaiXingZjVController : RALREVANViewBase
    {
        private GameObject goTemp_create;
        private GameObject goImage;
        private GameObject go;
        private UILabel uil;

        public RALREVANHelpPaiXingZjVController(SSWYUIAsset asset) : base(asset)
        {
        }

        public void Del_child()
        {
            if (this.goTemp_create != null)
            {
                if (this.goTemp_create.transform.childCount > 0)
                {
                    // Object.Destroy is deferred to the end of the frame, so childCount stays the
                    // same during this loop and every child is visited.
                    for (int i = 0; i < this.goTemp_create.transform.childCount; i++)
                    {
                        GameObject gameObject = this.goTemp_create.transform.GetChild(i).gameObject;
                        UnityEngine.Object.Destroy(gameObject);
                    }
                }
                UnityEngine.Object.Destroy(this.goTemp_create);
                this.goTemp_create = null;
            }
        }

        protected override void Prog_InitView()
        {
            base.Prog_InitView();
        }

        public void ShowUI(string sType)
        {
            if (this._view != null)
            {
                this._view.SetActive(true);
                string text = "390020";
                if (sType.Equals("friendtable"))
                {
                    text = "390020";
                }
                string byID = RALREVANTextManager.Instance.GetByID(text);
                this._view.transform.Find("Pai/ScrollView/Label").GetComponent<UILabel>().text = byID;
                this.go = this._view.transform.Find("Pai/ScrollView/Object").gameObject;
                // The template stays hidden, and a clone starts with the template's inactive
                // state, so the container is activated explicitly later.
                this.go.SetActive(false);
                // Looking the container up by name means it is built only while none exists under
                // ScrollView.
                if (this._view.transform.Find("Pai/ScrollView/zhongjie") == null)
                {
                    this.goTemp_create = UnityEngine.Object.Instantiate<GameObject>(this.go);
                    this.goTemp_create.name = "zhongjie";
                    this.goTemp_create.transform.parent = this._view.transform.Find("Pai/ScrollView");
                    // Assigning transform.parent keeps the world transform, so local position and
                    // scale are reset to fixed values afterwards.
                    this.goTemp_create.transform.localPosition = new Vector3(0f, 241f, 0f);
                    this.goTemp_create.transform.localScale = Vector3.one;
                    this.goTemp_create.SetActive(true);
                    this.goImage = this._view.transform.Find("Pai/ScrollView/SpriteItem").gameObject;
                    text = "390021";
                    if (sType.Equals("friendtable"))
                    {
                        text = "390021";
                    }
                    byID = RALREVANTextManager.Instance.GetByID(text);
                    char[] separator = new char[] { ';' };
                    // The entry is read as ';'-separated records of "spriteName,x,y". For example,
                    // "a,10,-20" gives sprite "a" at local (10,-20,0). A record with fewer than
                    // three fields throws IndexOutOfRangeException, and a non-numeric x or y
                    // throws FormatException from Convert.ToInt32.
                    string[] strArray = byID.Split(separator);
                    for (int i = 0; i < strArray.Length; i++)
                    {
                        string str2 = strArray[i];
                        char[] chArray2 = new char[] { ',' };
                        string[] strArray2 = str2.Split(chArray2);
                        GameObject item = UnityEngine.Object.Instantiate<GameObject>(this.goImage);
                        item.transform.parent = this.goTemp_create.transform;
                        int num3 = Convert.ToInt32(strArray2[1]);
                        int num4 = Convert.ToInt32(strArray2[2]);
                        item.transform.localPosition = new Vector3(num3, num4, 0f);
                        item.transform.localScale = Vector3.one;
                        // Each clone is named by its record index: "0", "1", and so on.
                        item.name = string.Empty + i;
                        UISprite sprite = item.GetComponent<UISprite>();
                        sprite.spriteName = strArray2[0];
                        // Resizes the sprite to its native pixel size after the new spriteName is
                        // set.
                        item.transform.GetComponent<UISprite>().MakePixelPerfect();
                        item.SetActive(true);
                    }
                }
                else
                {
                    this._view.transform.Find("Pai/ScrollView/zhongjie").gameObject.SetActive(true);
                }
            }
        }
    }
}
