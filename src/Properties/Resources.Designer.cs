namespace MouseJ.Properties {
    /// <summary>
    /// The program's images, read from Resources.resx.
    /// </summary>
    internal class Resources {
        private static global::System.Resources.ResourceManager resourceMan;

        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (resourceMan == null)
                    resourceMan = new global::System.Resources.ResourceManager("MouseJ.Properties.Resources", typeof(Resources).Assembly);
                return resourceMan;
            }
        }

        internal static global::System.Drawing.Bitmap weanling {
            get {
                return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("weanling")));
            }
        }

        internal static global::System.Drawing.Bitmap bottle {
            get {
                return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("bottle")));
            }
        }

        internal static global::System.Drawing.Bitmap unhappy {
            get {
                return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("unhappy")));
            }
        }

        internal static global::System.Drawing.Bitmap pup_s {
            get {
                return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("pup_s")));
            }
        }

        internal static global::System.Drawing.Bitmap mating_s {
            get {
                return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("mating_s")));
            }
        }

        internal static global::System.Drawing.Bitmap conflict {
            get {
                return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("conflict")));
            }
        }

        internal static global::System.Drawing.Bitmap dot {
            get {
                return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("dot")));
            }
        }

        internal static global::System.Drawing.Bitmap plug {
            get {
                return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("plug")));
            }
        }

        internal static global::System.Drawing.Bitmap pregnant {
            get {
                return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("pregnant")));
            }
        }

        internal static global::System.Drawing.Bitmap old {
            get {
                return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("old")));
            }
        }

        internal static global::System.Drawing.Bitmap injection_r {
            get {
                return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("injection_r")));
            }
        }

        internal static global::System.Drawing.Bitmap injection_o {
            get {
                return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("injection_o")));
            }
        }

        internal static global::System.Drawing.Bitmap injection_y {
            get {
                return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("injection_y")));
            }
        }

        internal static global::System.Drawing.Bitmap injection_g {
            get {
                return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("injection_g")));
            }
        }

        internal static global::System.Drawing.Bitmap injection_b {
            get {
                return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("injection_b")));
            }
        }

        internal static global::System.Drawing.Bitmap injection_p {
            get {
                return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("injection_p")));
            }
        }

        internal static global::System.Drawing.Bitmap injection_bk {
            get {
                return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("injection_bk")));
            }
        }

        internal static global::System.Drawing.Bitmap injection_w {
            get {
                return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("injection_w")));
            }
        }
    }
}
