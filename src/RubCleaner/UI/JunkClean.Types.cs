namespace RubCleaner.UI
{
    public partial class JunkClean
    {
        public delegate void ClearRubbishDeleage(long totalSize);

        private enum CleanState
        {
            Idle,
            Scanning,
            ScanPaused,
            ScanFinished,
            Cleaning,
            CleanFinished,
            CleanStopped
        }
    }
}
