namespace PrintServer.Config.Properties {
    /// <summary>
    ///   Класс ресурса со строгим типом для поиска локализованных строк и т.д.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Resources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        internal Resources() {
        }
        
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    resourceMan = new global::System.Resources.ResourceManager("PrintServer.Config.Properties.Resources", typeof(Resources).Assembly);
                }
                return resourceMan;
            }
        }
        
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        internal static System.Drawing.Bitmap start {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("start", resourceCulture)));
            }
        }
        
        internal static System.Drawing.Bitmap stop {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("stop", resourceCulture)));
            }
        }
        
        internal static System.Drawing.Bitmap restart {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("restart", resourceCulture)));
            }
        }
        
        internal static System.Drawing.Bitmap НастройкиСервера {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("НастройкиСервера", resourceCulture)));
            }
        }
    }
}
