/*
 * Exposes the dialog's bitmaps by name through one ResourceManager over the assembly's
 * ThirdPartyRepositoryBrowser.Forms.Properties.Resources resources; each property asks it again on
 * every read.
 */
namespace ThirdPartyRepositoryBrowser.Forms.Properties
{
    /// <summary>
    /// The pictures of the browser dialog, from Resources.resx (blank placeholders).
    /// </summary>
    internal static class Resources
    {
        private static global::System.Resources.ResourceManager resourceMan;

        internal static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                // Created on first read and reused after that.
                if (resourceMan == null)
                    resourceMan = new global::System.Resources.ResourceManager("ThirdPartyRepositoryBrowser.Forms.Properties.Resources", typeof(Resources).Assembly);
                return resourceMan;
            }
        }

        /// <summary>
        /// A name with no resource gives null, which the cast passes on.
        /// </summary>
        internal static System.Drawing.Bitmap Folder => (System.Drawing.Bitmap)ResourceManager.GetObject("Folder");

        internal static System.Drawing.Bitmap File => (System.Drawing.Bitmap)ResourceManager.GetObject("File");

        internal static System.Drawing.Bitmap Up => (System.Drawing.Bitmap)ResourceManager.GetObject("Up");

        internal static System.Drawing.Bitmap Refresh => (System.Drawing.Bitmap)ResourceManager.GetObject("Refresh");

        internal static System.Drawing.Bitmap Delete => (System.Drawing.Bitmap)ResourceManager.GetObject("Delete");
    }
}
