namespace DraveLia.Properties {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [System.Diagnostics.DebuggerNonUserCodeAttribute()]
    internal class Resources {
        
        private static System.Resources.ResourceManager resourceMan;
        
        private static System.Globalization.CultureInfo resourceCulture;
        
        internal Resources() {
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static System.Resources.ResourceManager ResourceManager {
            get {
                if ((resourceMan == null)) {
                    resourceMan = new System.Resources.ResourceManager(StringTable.Get(3223), typeof(Resources).Assembly);
                }
                return resourceMan;
            }
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        internal static System.Drawing.Bitmap Image1 {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject(StringTable.Get(3323), resourceCulture)));
            }
        }
        
        internal static System.Drawing.Bitmap Image2 {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject(StringTable.Get(3271), resourceCulture)));
            }
        }
        
        internal static System.Drawing.Bitmap Image3 {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject(StringTable.Get(3282), resourceCulture)));
            }
        }
        
        internal static System.Drawing.Bitmap Image4 {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject(StringTable.Get(3290), resourceCulture)));
            }
        }
        
        internal static System.Drawing.Bitmap Image5 {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject(StringTable.Get(3876), resourceCulture)));
            }
        }
        
        internal static System.Drawing.Bitmap Image6 {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject(StringTable.Get(3885), resourceCulture)));
            }
        }
        
        internal static System.Drawing.Bitmap Image7 {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject(StringTable.Get(3840), resourceCulture)));
            }
        }
        
        internal static System.Drawing.Bitmap Image8 {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject(StringTable.Get(3858), resourceCulture)));
            }
        }
        
        internal static System.Drawing.Bitmap Image9 {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject(StringTable.Get(3871), resourceCulture)));
            }
        }
        
        internal static System.Drawing.Bitmap Image10 {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject(StringTable.Get(3947), resourceCulture)));
            }
        }
    }
}
