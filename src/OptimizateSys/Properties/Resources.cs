using System.Drawing;
using System.Resources;

namespace OptimizateSys.Properties
{
    /// <summary>
    /// The images of the OptimizateSys part (Resources.resx).
    /// </summary>
    internal static class Resources
    {
        private static readonly ResourceManager manager = new ResourceManager("OptimizateSys.Properties.Resources", typeof(Resources).Assembly);

        internal static Bitmap TaskIcon
        {
            get { return (Bitmap)manager.GetObject("TaskIcon"); }
        }
    }
}
