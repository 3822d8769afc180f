/*
 * Fills a help panel's scroll view with a caption and a sprite layout, both read from the text
 * manager by key. On the first ShowUI, the hidden Object template is cloned into a container named
 * mengcun at (0, 241, 0), and one SpriteItem clone is added per layout entry. Later calls only
 * reactivate that container while it exists. Del_child destroys it so that the next ShowUI builds
 * it again.
 */
using System;
using UnityEngine;

namespace BririBex
{
    public class RALREVANHelpPaiXingMCVController : RALREVANViewBase
    {
        private UILabel uil;

        private GameObject go;
        private GameObject goImage;

        private GameObject goTemp_create;

        public RALREVANHelpPaiXingMCVController(SSWYUIAsset asset) : base(asset)
        {
        }

        protected override void Prog_InitView()
        {
            base.Prog_InitView();
        }

        public void ShowUI(string sType)
        {
            if (_view == null)
            {
                return;
            }

            _view.SetActive(true);

            string captionKey = "390006";
            // A "friendtable" sType selects a different caption key from every other value. sType
            // must be non-null, or Equals throws.
            if(sType.Equals("friendtable"))
			{
				captionKey = "390002";
			}

			string caption = RALREVANTextManager.Instance.GetByID(captionKey);
            _view.transform.Find("Pai/ScrollView/Label").GetComponent<UILabel>().text = caption;

            go = _view.transform.Find("Pai/ScrollView/Object").gameObject;
            go.SetActive(false);
            if (_view.transform.Find("Pai/ScrollView/mengcun") == null)
            {
                goTemp_create = UnityEngine.Object.Instantiate(go);
            goTemp_create.name = "mengcun";
            goTemp_create.transform.parent = _view.transform.Find("Pai/ScrollView");
            goTemp_create.transform.localPosition = new Vector3(0, 241, 0);
            goTemp_create.transform.localScale = Vector3.one;
            goTemp_create.SetActive(true);
            goImage = _view.transform.Find("Pai/ScrollView/SpriteItem").gameObject;

            string layoutKey = "390007";
			// The layout key follows the same choice, so caption and layout always come from the
			// same pair of keys.
			if (sType.Equals("friendtable")) {
				layoutKey = "390003";
			}

			string stri = RALREVANTextManager.Instance.GetByID(layoutKey);

			// Entries are separated by ';', and each holds a sprite name, x and y separated by
			// ','. For example, "a,10,-20;b,0,5" gives sprites named 0 and 1 at (10,-20) and
			// (0,5). A short entry or a non-integer coordinate throws.
			string[] itemm = stri.Split(';');
            for (int index = 0; index < itemm.Length; index++)
            {
                string[] str = itemm[index].Split(',');
                GameObject obj = UnityEngine.Object.Instantiate(goImage);
                obj.transform.parent = goTemp_create.transform;
                int x = System.Convert.ToInt32(str[1]);
                int y = System.Convert.ToInt32(str[2]);
                obj.transform.localPosition = new Vector3(x, y, 0);
                obj.transform.localScale = Vector3.one;
                obj.name = string.Empty + index;
                obj.GetComponent<UISprite>().spriteName = str[0];
                obj.transform.GetComponent<UISprite>().MakePixelPerfect();
                obj.SetActive(true);
            }
            }else 
            {
                _view.transform.Find("Pai/ScrollView/mengcun").gameObject.SetActive(true);
            }
        }

        public void Del_child()
        {
	        if (goTemp_create != null)
	        {
		        // Object.Destroy is deferred to the end of the frame, so childCount stays fixed
		        // and every child is visited.
		        for (int i = 0; i < goTemp_create.transform.childCount; i++)
		        {
			        GameObject obj = goTemp_create.transform.GetChild(i).gameObject;
			        UnityEngine.Object.Destroy(obj);
		        }

                UnityEngine.Object.Destroy(goTemp_create);
                goTemp_create = null;
	        }
	}
    }
}
