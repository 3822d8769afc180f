/*
 * Carries the data for one bubble: the seat it belongs to, which of six templates to clone, the
 * transform to hang it under, its text, background style, arrow style and render queue. The view
 * uses Seat as the key of its per-seat caches, so a new bubble for a seat destroys what that seat
 * showed before. Direction picks the template, and RenderQueue becomes the panel's starting render
 * queue. Every constructor and setter stores its value as given, with no checks.
 */
namespace BririBex
{
    /// <summary>
    /// 泡泡提示消息
    /// </summary>
    public class RALREVANBubbleMessage
    {
        //座位
        private int _seat;

        // 泡泡指向类型，对应左上/左下/中上/中下/右上/右下
        private TipDirection _direction;

        // 显示提示的父节点
        private UnityEngine.Transform _parentNote;

        // 消息内容
        private string _message;

        // 泡泡样式 类型
        private BubbleType _bubbleType;

        // 渲染顺序
        private int _renderQueue = 60;

        // 箭头方向
        private ArrowType _arrowType;

        /// <summary>
        /// 构造函数
        /// </summary>
        public RALREVANBubbleMessage()
        {
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="seat">座位号</param>
        /// <param name="direction">方向 TipDirection.LeftTop</param>
        /// <param name="parentNote">父节点</param>
        /// <param name="renderQueue">渲染顺序</param>
        public RALREVANBubbleMessage(int seat, TipDirection direction, UnityEngine.Transform parentNote, int renderQueue = 60)
        {
            // This constructor leaves the message null, so ShowTip returns without drawing
            // anything.
            _seat = seat;
            _direction = direction;
            _parentNote = parentNote;
            // renderQueue defaults to 60, the same as the field initializer, so leaving it out
            // changes nothing.
            _renderQueue = renderQueue;
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="seat">座位号</param>
        /// <param name="direction">方向 TipDirection.LeftTop</param>
        /// <param name="parentNote">父节点</param>
        /// <param name="message">消息</param>
        /// <param name="renderQueue">渲染顺序</param>
        public RALREVANBubbleMessage(int seat, TipDirection direction, UnityEngine.Transform parentNote,
            string message, BubbleType bubbleType, int renderQueue = 60)
        {
            // BubbleType picks the background in the view. Type1 and Type2 use fixed sprite names,
            // while Type3 switches atlas and reads ArrowType, which this overload leaves at its
            // default value.
            _seat = seat;
            _direction = direction;
            _parentNote = parentNote;
            _message = message;
            _bubbleType = bubbleType;
            _renderQueue = renderQueue;
        }

        /// <summary>
        /// 构造函数 type3
        /// </summary>
        /// <param name="seat">座位号</param>
        /// <param name="direction">方向 TipDirection.LeftTop</param>
        /// <param name="parentNote">父节点</param>
        /// <param name="message">消息</param>
        /// <param name="renderQueue">渲染顺序</param>
        public RALREVANBubbleMessage(int seat, TipDirection direction, UnityEngine.Transform parentNote,
            string message, BubbleType bubbleType, ArrowType arrowType, int renderQueue = 60)
        {
            _seat = seat;
            _direction = direction;
            _parentNote = parentNote;
            _message = message;
            _bubbleType = bubbleType;
            _renderQueue = renderQueue;
            // ArrowType is only consulted when bubbleType is Type3; for Type1 and Type2 the view
            // draws the same sprite whatever its value.
            _arrowType = arrowType;
        }

        /// <summary>
        /// Seat is the key of both view caches, so two messages with the same seat replace each
        /// other's bubbles.
        /// </summary>
        public int Seat
        {
            get
            {
                return _seat;
            }

            set
            {
                _seat = value;
            }
        }

        public ArrowType ArrowType
        {
            get
            {
                return _arrowType;
            }

            set
            {
                _arrowType = value;
            }
        }

        /// <summary>
        /// Copied into startingRenderQueue of the cloned tip's UIPanel.
        /// </summary>
        public int RenderQueue
        {
            get
            {
                return _renderQueue;
            }

            set
            {
                _renderQueue = value;
            }
        }

        public BubbleType BubbleType
        {
            get
            {
                return _bubbleType;
            }

            set
            {
                _bubbleType = value;
            }
        }

        public TipDirection Direction
        {
            get
            {
                return _direction;
            }

            set
            {
                _direction = value;
            }
        }

        /// <summary>
        /// Becomes the clone's transform parent, and the clone is placed at the parent's local
        /// origin with unit scale.
        /// </summary>
        public UnityEngine.Transform ParentNote
        {
            get
            {
                return _parentNote;
            }

            set
            {
                _parentNote = value;
            }
        }

        /// <summary>
        /// ShowTip draws nothing when this is null or empty. ShowBreakTip ignores it and uses its
        /// own text.
        /// </summary>
        public string Message
        {
            get
            {
                return _message;
            }

            set
            {
                _message = value;
            }
        }
    }
}
