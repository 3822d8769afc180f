using UnityEngine;

namespace BririBex
{
    /// <summary>
    /// A cell handed to rowEvent with parameter when the row is bound, for cells that run by
    /// themselves (a countdown).
    /// </summary>
    public class EventResource : DefaultResource
    {
        public delegate void RowEventDelegate(GameObject go, object parameter);

        public RowEventDelegate rowEvent;
        public object parameter;

        protected override void Fill(GameObject go)
        {
            if (rowEvent != null)
                rowEvent(go, parameter);
        }
    }
}
