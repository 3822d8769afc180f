/*
 * Serves mahjong tile materials looked up by string id, from dictionaries that callers assign
 * through the properties before any lookup. Plain materials are returned as the shared instance
 * after their render queue is set. Highlight materials are fresh clones tinted with redColor, and
 * isRedColor recognises that tint. A separate alpha dictionary is looked up without any change to
 * its materials.
 */
using System.Collections.Generic;
using UnityEngine;

namespace BririBex
{
    public class RALREVANGameManage
    {

        #region 单例
        private static RALREVANGameManage _instance = null;
        #endregion


        #region 麻将数据
        /// <summary>
        /// Null until assigned through MaterialMJs; looking up an id before then throws.
        /// </summary>
        private Dictionary<string, Material> _materialMJs;
        /// <summary>
        /// Highlight tint, shared by GetTipMaterial and isRedColor.
        /// </summary>
        private Color32 redColor = new Color32(223, 98, 127, 255);
        #endregion

        //======================属性
        /// <summary>
        /// 单例
        /// </summary>
        public static RALREVANGameManage Instance
        {
            get
            {
                if (_instance == null)
                {
                    _instance = new RALREVANGameManage();
                }
                return RALREVANGameManage._instance;
            }
        }

        /// <summary>
        /// 麻将数据
        /// </summary>
        public Dictionary<string, Material> MaterialMJs
        {
            get
            {
                return _materialMJs;
            }

            set
            {
                _materialMJs = value;
            }
        }

        /// <summary>
        /// 获取正常材质
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public Material GetNormalMaterial(string id)
        {
            // An unknown id gives null.
            if (!_materialMJs.ContainsKey(id))
            {
                return null;
            }

            // Changes the shared material, so every renderer using it gets queue 1700.
            _materialMJs[id].renderQueue = 1700;

            return _materialMJs[id];
        }

        /// <summary>
        /// 获取高亮材质
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public Material GetTipMaterial(string id)
        {
            if (!_materialMJs.ContainsKey(id))
            {
                return null;
            }
            // Cloned so the tint does not touch the shared material; each call makes a new
            // instance.
            Material tempMaterial = GameObject.Instantiate<Material>(_materialMJs[id]);
            tempMaterial.name = "material-" + id;
            tempMaterial.renderQueue = 1700;

            // The tint goes to _MainColor for "Custom/Alpha Blended" and to _CustomColor for every
            // other shader.
            if (tempMaterial.shader.name == "Custom/Alpha Blended")
            {
                tempMaterial.SetColor("_MainColor", redColor);
            }
            else
            {
                tempMaterial.SetColor("_CustomColor", redColor);
            }
            return tempMaterial;
        }

        /// <summary>
        /// 是否高亮
        /// </summary>
        /// <param name="c"></param>
        /// <returns></returns>
        public bool isRedColor(Color32 c)
        {
            // Alpha is ignored, so (223, 98, 127) with any alpha counts as highlighted.
            if (c.r == redColor.r && c.g == redColor.g && c.b == redColor.b)
            {
                return true;
            }
            return false;
        }

        #region 关于这个宝箱需求，诞生了特殊的材质处理方式
        /// <summary>
        /// Assigned through AlphaMJs, separate from _materialMJs.
        /// </summary>
        private Dictionary<string, Material> _alphaMJs;

        public Dictionary<string, Material> AlphaMJs
        {
            get
            {
                return _alphaMJs;
            }

            set
            {
                _alphaMJs = value;
            }
        }

        /// <summary>
        /// 获取透明材质
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public Material GetAlphaMaterial(string id)
        {
            if (!_alphaMJs.ContainsKey(id))
            {
                return null;
            }
            // Returned as is, with no clone and no render queue change.
            return _alphaMJs[id];
        }
        #endregion
    }

}
