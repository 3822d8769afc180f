/*
 * The view for the help panel fills a scroll view with a text block and a set of positioned sprite
 * pictures. ShowUI turns the view on and sets the label from text ID "390022". If no "tuidaohu"
 * container exists, it clones the hidden "Object" template into one and fills it with clones of
 * "SpriteItem", one per entry in text ID "390023". Del_child destroys that container, so a later
 * ShowUI builds it afresh.
 */
using UnityEngine;
namespace BririBex
{
    public class RALREVANHelpWsVController : RALREVANViewBase
    {
        UILabel uil;
        GameObject go;
        GameObject goImage;
        GameObject goTemp_create;

        public RALREVANHelpWsVController(SSWYUIAsset asset)
            : base(asset)
        {
        }

        protected override void Prog_InitView()
        {
            base.Prog_InitView();
        }
        
        public void ShowUI(string sType)
        {            
            // Returns before the view object exists, so a call made too early changes nothing.
            if (_view == null)
            {
                return;
            }
            _view.SetActive(true);

            string lab = "390022";
            string sContent = RALREVANTextManager.Instance.GetByID(lab);
            _view.transform.Find("Pai/ScrollView/Label").GetComponent<UILabel>().text = sContent;

            
            go = _view.transform.Find("Pai/ScrollView/Object").gameObject;
            // The template stays inactive; only its clone, "tuidaohu", is shown.
            go.SetActive(false);
            // The pattern pictures are built once per container. If "tuidaohu" already exists it
            // is just shown again, so layout text changes only apply after Del_child.
            if (_view.transform.Find("Pai/ScrollView/tuidaohu") == null)
            {
                goTemp_create = GameObject.Instantiate(go);
                goTemp_create.name = "tuidaohu";
                goTemp_create.transform.parent = _view.transform.Find("Pai/ScrollView");
                // The container sits at local y = 241 under ScrollView, with unit scale so that it
                // does not inherit an odd scale from the clone.
                goTemp_create.transform.localPosition = new Vector3(0f, 241f, 0f);
                goTemp_create.transform.localScale = Vector3.one;
                goTemp_create.SetActive(true);

                goImage = _view.transform.Find("Pai/ScrollView/SpriteItem").gameObject;

                lab = "390023";
                sContent = RALREVANTextManager.Instance.GetByID(lab);

                // Entries are separated by ';' and each is "spriteName,x,y". For example
                // "a,10,-20;b,30,40" gives sprite "a" at (10,-20) named "0" and sprite "b" at
                // (30,40) named "1". An entry with fewer than three fields throws
                // IndexOutOfRangeException, and a non-integer x or y throws FormatException.
                string[] allStr = sContent.Split(';');
                int num = allStr.Length;
                // Splitting an empty string gives one empty entry, so the count is forced to 0
                // rather than parsing an entry with no fields.
                if (string.IsNullOrEmpty(sContent))
                    num = 0;
                for (int i = 0; i < num; i++)
                {
                    string[] item = allStr[i].Split(',');

                    GameObject obj = GameObject.Instantiate(goImage);
                    obj.transform.parent = goTemp_create.transform;
                    int posX = System.Convert.ToInt32(item[1]);
                    int posY = System.Convert.ToInt32(item[2]);
                    obj.transform.localPosition = new Vector3(posX, posY, 0);
                    obj.transform.localScale = Vector3.one;
                    obj.name = string.Empty + i;
                    obj.GetComponent<UISprite>().spriteName = item[0];
                    // Resizes each sprite to the native pixel size of its sprite.
                    obj.transform.GetComponent<UISprite>().MakePixelPerfect();
                    obj.SetActive(true);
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
                    // Destroy takes effect at the end of the frame, so childCount does not shrink
                    // during this loop and every child is visited.
                    for (int i = 0; i < goTemp_create.transform.childCount; i++)
                    {
                        GameObject childGo = goTemp_create.transform.GetChild(i).gameObject;

                        GameObject.Destroy(childGo);
                    }
                }
                GameObject.Destroy(goTemp_create);
                goTemp_create = null;
            }
        }
    }
}
