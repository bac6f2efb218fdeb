namespace RubCleaner.UI
{
    public partial class UserTraces
    {
        public delegate void ClearUserTracesDeleage(long totalCount);

        private enum ScanState
        {
            Begin,
            Ready,
            scanPause,
            CancelCleanFile,
            CleaningFile,
            CleanFile
        }
    }
}
