namespace X.Projects.GWP.Properties
{
    /// <summary>
    /// A strongly-typed resource class, for looking up localized strings and images.
    /// </summary>
    internal class Resources
    {
        private static global::System.Resources.ResourceManager resourceMan;

        private static global::System.Globalization.CultureInfo resourceCulture;

        internal Resources()
        {
        }

        /// <summary>
        /// Returns the cached ResourceManager instance used by this class.
        /// </summary>
        internal static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (object.ReferenceEquals(resourceMan, null))
                {
                    resourceMan = new global::System.Resources.ResourceManager("X.Projects.GWP.Properties.Resources", typeof(Resources).Assembly);
                }
                return resourceMan;
            }
        }

        /// <summary>
        /// Overrides the current thread's CurrentUICulture property for all resource lookups
        /// using this strongly typed resource class.
        /// </summary>
        internal static global::System.Globalization.CultureInfo Culture
        {
            get { return resourceCulture; }
            set { resourceCulture = value; }
        }

        /// <summary>
        /// The style of the log page.
        /// </summary>
        internal static string GWPcss
        {
            get { return ResourceManager.GetString("GWPcss", resourceCulture); }
        }

        /// <summary>
        /// The log page; {CSS} takes its style.
        /// </summary>
        internal static string LoggerTemplate
        {
            get { return ResourceManager.GetString("LoggerTemplate", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap map_add
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("map_add", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap door
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("door", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap map_go
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("map_go", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap building
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("building", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap world
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("world", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap color_wheel
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("color_wheel", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap wrench
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("wrench", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap bricks
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("bricks", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap application_view_tile
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("application_view_tile", resourceCulture); }
        }
    }
}
