namespace N2.Tester.Properties {
    using System;

    /// <summary>
    /// A strongly-typed resource class for looking up the tester's images (edit, network, network_close).
    /// </summary>
    internal class Resources {

        private static global::System.Resources.ResourceManager resourceMan;

        private static global::System.Globalization.CultureInfo resourceCulture;

        internal Resources() {
        }

        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    resourceMan = new global::System.Resources.ResourceManager("N2.Tester.Properties.Resources", typeof(Resources).Assembly);
                }
                return resourceMan;
            }
        }

        internal static global::System.Globalization.CultureInfo Culture {
            get { return resourceCulture; }
            set { resourceCulture = value; }
        }

        internal static System.Drawing.Bitmap edit {
            get { return ((System.Drawing.Bitmap)(ResourceManager.GetObject("edit", resourceCulture))); }
        }

        internal static System.Drawing.Bitmap network {
            get { return ((System.Drawing.Bitmap)(ResourceManager.GetObject("network", resourceCulture))); }
        }

        internal static System.Drawing.Bitmap network_close {
            get { return ((System.Drawing.Bitmap)(ResourceManager.GetObject("network_close", resourceCulture))); }
        }
    }
}
