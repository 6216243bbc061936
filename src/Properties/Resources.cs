namespace BeldaNia.UI.Disposal.Properties
{
    /// <summary>The product's images; the art is missing, so they are blank placeholders.</summary>
    internal static class Resources
    {
        internal static System.Drawing.Bitmap batAdd16
        {
            get { return new System.Drawing.Bitmap(16, 16); }
        }
    }
}
