namespace ConfigurationUtility.Properties
{
    /// <summary>
    /// The images of Properties/Resources.resx, in the shape of a generated resource class.
    /// </summary>
    internal class Resources
    {
        private static global::System.Resources.ResourceManager resourceMan;

        internal static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (resourceMan == null)
                {
                    resourceMan = new global::System.Resources.ResourceManager("ConfigurationUtility.Properties.Resources", typeof(Resources).Assembly);
                }
                return resourceMan;
            }
        }

        internal static global::System.Drawing.Bitmap Header
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("Header"); }
        }

        internal static global::System.Drawing.Bitmap Header1
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("Header1"); }
        }

        internal static global::System.Drawing.Bitmap Line
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("Line"); }
        }

        internal static global::System.Drawing.Bitmap SideBar
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("SideBar"); }
        }

        internal static global::System.Drawing.Bitmap SideBar1
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("SideBar1"); }
        }
    }
}
