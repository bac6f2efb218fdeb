using System.Drawing;
using System.Resources;

namespace RubCleaner.Properties
{
    /// <summary>
    /// The images of the RubCleaner part (Resources.resx).
    /// </summary>
    internal static class Resources
    {
        private static readonly ResourceManager manager = new ResourceManager("RubCleaner.Properties.Resources", typeof(Resources).Assembly);

        internal static Bitmap clouds_info
        {
            get { return (Bitmap)manager.GetObject("clouds_info"); }
        }

        internal static Bitmap clouds_tick
        {
            get { return (Bitmap)manager.GetObject("clouds_tick"); }
        }
    }
}
