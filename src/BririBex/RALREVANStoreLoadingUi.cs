using XLua;

namespace BririBex
{
    /// <summary>
    /// Request object sent as the body of the loading command. It picks show or hide, the lock name
    /// that pairs the two calls, and the depth used only when showing.
    /// </summary>
    [Hotfix]
    public class RALREVANStoreLoadingUi
    {
        // The is showloading.
        private bool _isShowloading;

        // The name of the lock.
        private string _lockName;

        // The depth.
        private int _depth;

        // Init the specified isshow, name and depth.

        /// <summary>
        /// Init the specified isshow, name and depth.
        /// </summary>
        /// <description>
        /// 构造函数，带3个参数，初始化
        /// </description>
        /// <param name="isshow">If set to <c>true</c> isshow.</param>
        /// <param name="name">Name.</param>
        /// <param name="depth">Depth.</param>
        public RALREVANStoreLoadingUi(bool isshow, string name, int depth)
        {
            // The empty default is overwritten on the next lines, so a null name is stored as null
            // and is passed on as the lock name.
            _lockName = string.Empty;
            _isShowloading = isshow;
            _lockName = name;
            _depth = depth;
        }

        // Gets the is showloading.
        // Sets the is showloading.

        /// <summary>
        /// Gets a value indicating whether this <see cref="BririBex.RALREVANStoreLoadingUi"/> is showloading.
        /// </summary>
        /// <value><c>true</c> if is showloading; otherwise, <c>false</c>.</value>
        public bool IsShowloading
        {
            get {
                return _isShowloading;
            }
            set {
                _isShowloading = value;
            }
        }

        // Gets the name of the lock.
        // Sets the name of the lock.

        /// <summary>
        /// Gets the name of the lock.
        /// </summary>
        /// <value>The name of the lock.</value>
        public string LockName
        {
            get {
                return _lockName;
            }
            set {
                _lockName = value;
            }
        }

        // Gets the depth.
        // Sets the depth.

        /// <summary>
        /// Gets the depth.
        /// </summary>
        /// <value>The depth.</value>
        public int Depth
        {
            get {
                return _depth;
            }
            set {
                _depth = value;
            }
        }
    }
}
