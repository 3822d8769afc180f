/*
 * Declares an empty class whose only member is a public parameterless constructor.
 */
using UnityEngine;

namespace TordaTia
{
    public class SSWYUTICom
    {
        public SSWYUTICom()
        {
        }
    }
}
