/*
 * Holds an asset entry's identifier, name, URL and version, fixed at construction and exposed
 * through read-only properties.
 */
using System;

namespace BririBex
{
    public class SSWYUIAsset
    {
        private SSWYUILib _ID;
        private String _name;
        private String _url;
        private int _version;
        private bool _isCached;
        public SSWYUIAsset(uint id, String name, String url,int version)
        {
            // The numeric id becomes a SSWYUILib value by a direct cast.
            _ID = (SSWYUILib)id;
            _name = name;
            _url = url;
            _version = version;
        }

        public SSWYUILib ID
        {
            get { return _ID; }
        }

        public String Name
        {
            get { return _name; }
        }

        public String Url
        {
            get { return _url; }
        }

        public int Version
        {
            get { return _version; }
        }
    }
}
