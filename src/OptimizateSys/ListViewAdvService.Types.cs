namespace OptimizateSys
{
    public partial class ListViewAdvService
    {
        public delegate void SelectedItemDelegate(ListViewAdvService item);
    }
}
