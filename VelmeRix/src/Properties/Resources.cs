/*
 * Exposes four images named ym, yn, yo and yp. Each property read asks a ResourceManager, bound to
 * the VelmeRix.Properties.Resources set in this assembly, for the entry of the same name and casts
 * it to Image. The result is null when no entry has that name.
 */
using System.Drawing;
using System.Resources;

namespace VelmeRix.Properties
{
    /// <summary>
    /// The part's button images, read from its embedded resources.
    /// </summary>
    internal static class Resources
    {
        private static readonly ResourceManager resourceManager = new ResourceManager("VelmeRix.Properties.Resources", typeof(Resources).Assembly);

        internal static Image ym { get { return (Image)resourceManager.GetObject("ym"); } }
        internal static Image yn { get { return (Image)resourceManager.GetObject("yn"); } }
        internal static Image yo { get { return (Image)resourceManager.GetObject("yo"); } }
        internal static Image yp { get { return (Image)resourceManager.GetObject("yp"); } }
    }
}
