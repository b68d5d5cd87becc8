/*
 * Exposes the button images stored as embedded resources, looking each one up by its key on every
 * property read through one shared ResourceManager.
 */
using System.Drawing;
using System.Resources;

namespace BravoVel.Properties
{
	/// <summary>
	/// The part's button images, read from its embedded resources.
	/// </summary>
	internal static class Resources
	{
		/// <summary>
		/// Created once for the class and reads from the assembly that defines Resources.
		/// </summary>
		private static readonly ResourceManager resourceManager = new ResourceManager("BravoVel.Properties.Resources", typeof(Resources).Assembly);

		/// <summary>
		/// Each getter casts GetObject's result to Image. A key missing from the resources yields
		/// null, and an entry that is not an image throws InvalidCastException.
		/// </summary>
		internal static Image vl { get { return (Image)resourceManager.GetObject("vl"); } }
		internal static Image vm { get { return (Image)resourceManager.GetObject("vm"); } }
		internal static Image vo { get { return (Image)resourceManager.GetObject("vo"); } }
		internal static Image vq { get { return (Image)resourceManager.GetObject("vq"); } }
		internal static Image vr { get { return (Image)resourceManager.GetObject("vr"); } }
		internal static Image vs { get { return (Image)resourceManager.GetObject("vs"); } }
		internal static Image vt { get { return (Image)resourceManager.GetObject("vt"); } }
		internal static Image vu { get { return (Image)resourceManager.GetObject("vu"); } }
		internal static Image vv { get { return (Image)resourceManager.GetObject("vv"); } }
		internal static Image vw { get { return (Image)resourceManager.GetObject("vw"); } }
		internal static Image vx { get { return (Image)resourceManager.GetObject("vx"); } }
		internal static Image vy { get { return (Image)resourceManager.GetObject("vy"); } }
	}
}
