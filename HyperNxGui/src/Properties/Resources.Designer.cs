using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Globalization;
using System.Reflection;
using System.Resources;
using System.Runtime.CompilerServices;
using System.Security.Permissions;

namespace HyperNxGui.Properties
{
	[GeneratedCode("System.Resources.Tools.StronglyTypedResourceBuilder", "15.0.0.0")]
	[DebuggerNonUserCode]
	public class Resources
	{
		internal Resources()
		{
		}

		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public static ResourceManager ResourceManager
		{
			get
			{
				bool flag = Resources.resourceMan == null;
				ResourceManager result;
				if (flag)
				{
					ResourceManager resourceManager = new ResourceManager("HyperNxGui.Properties.Resources", typeof(Resources).Assembly);
					Resources.resourceMan = resourceManager;
					result = resourceManager;
				}
				else
				{
					result = Resources.resourceMan;
				}
				return result;
			}
		}

		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public static CultureInfo Culture
		{
			get
			{
				return Resources.resourceCulture;
			}
			set
			{
				Resources.resourceCulture = value;
			}
		}

		public static Bitmap Calibration
		{
			get
			{
                return (Bitmap)ResourceManager.GetObject("Resources.Calibration.bmp", resourceCulture);
			}
		}

		public static Bitmap Clear
		{
			get
			{
                return (Bitmap)ResourceManager.GetObject("Resources.Clear.bmp", resourceCulture);
            }
		}

		public static Bitmap Controls
		{
			get
			{
                return (Bitmap)ResourceManager.GetObject("Resources.Controls.bmp", resourceCulture);
            }
		}

		public static Bitmap EventLog
		{
			get
			{
                return (Bitmap)ResourceManager.GetObject("Resources.EventLog.bmp", resourceCulture);
            }
		}

		public static Bitmap HyperNX
		{
			get
			{
                return (Bitmap)ResourceManager.GetObject("Resources.HyperNX.bmp", resourceCulture);
            }
		}

		public static Bitmap Lookup
		{
			get
			{
                return (Bitmap)ResourceManager.GetObject("Resources.Lookup.bmp", resourceCulture);
            }
		}

		public static Bitmap Script
		{
			get
			{
                return (Bitmap)ResourceManager.GetObject("Resources.Script.bmp", resourceCulture);
            }
		}

		public static Bitmap Settings
		{
			get
			{
                return (Bitmap)ResourceManager.GetObject("Resources.Settings.bmp", resourceCulture);
            }
		}

		public static Bitmap Start
		{
			get
			{
                return (Bitmap)ResourceManager.GetObject("Resources.Start.bmp", resourceCulture);
            }
		}

		public static Bitmap stop
		{
			get
			{
                return (Bitmap)ResourceManager.GetObject("Resources.stop.bmp", resourceCulture);
            }
		}

		public static Bitmap Timezone
		{
			get
			{
				return (Bitmap)Resources.ResourceManager.GetObject("Timezone", Resources.resourceCulture);
			}
		}

		private static global::System.Resources.ResourceManager resourceMan;

		private static CultureInfo resourceCulture;
	}
}
