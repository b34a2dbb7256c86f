namespace LantaRa.Nodes
{
    /// <summary>
    /// Fixed text for the about dialog.
    /// </summary>
    public class AboutBoxInfo
    {
        public const string CompanyName = "Example Analytics, LLC.";
        public const string Copyright = "Copyright © 2011-2023 Example Analytics, LLC.";
        public const string LicenseText = "Please see the end user software license agreement at http://www.vendor.example/products/license-byonic-preview/";
    }
}
