namespace BririBex
{
    /// <summary>
    /// A call handed to the web page's JS bridge as JSON: the view class, its object, the method to
    /// run and the share target ("main" a friend, "circle" the moments feed).
    /// </summary>
    public class jssdkmodel
    {
        public string classname;
        public string objname;
        public string method;
        public string type;

        public jssdkmodel(string classname, string objname, string method, string type)
        {
            this.classname = classname;
            this.objname = objname;
            this.method = method;
            this.type = type;
        }
    }
}
