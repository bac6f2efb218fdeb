using System;
using System.Windows.Forms;

namespace SSCO.ControlAdv
{
    /// <summary>
    /// A column header of the row lists. A click on a header that AllowOrder toggles OrderTypeSet
    /// between ASC and DESC (the DataView sort words) before Click is raised.
    /// </summary>
    public class ColumnHeaderAdv : Label
    {
        public enum OrderType
        {
            Default,
            ASC,
            DESC
        }

        public ColumnHeaderAdv()
        {
            OrderTypeSet = OrderType.Default;
        }

        public bool AllowOrder { get; set; }

        public string OrderName { get; set; }

        public OrderType OrderTypeSet { get; set; }

        protected override void OnClick(EventArgs e)
        {
            if (AllowOrder)
                OrderTypeSet = OrderTypeSet == OrderType.ASC ? OrderType.DESC : OrderType.ASC;
            base.OnClick(e);
        }
    }
}
