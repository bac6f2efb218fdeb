namespace OptimizateSys
{
    public partial class ListViewAdvServiceA
    {
        public delegate void SelectedItemDelegate(ListViewAdvServiceA item);
    }
}
