/*
 * Keeps one T per closed generic type, built eagerly by new T() in a static initializer and
 * returned through Instance.
 */
using UnityEngine;

namespace BririBex
{
    public class PureSingleton<T> where T : new()
    {
        protected static readonly T ms_Instance = new T();

        protected PureSingleton()
        {

        }

        public static T Instance
        {
            get
            {
                return ms_Instance;
            }
        }
    }
}
