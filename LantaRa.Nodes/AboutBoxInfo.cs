namespace LantaRa.Nodes
{
    public class AboutBoxInfo
    {
        /// <summary>
        /// Fixed strings shown in the About box.
        /// </summary>
        public const string CompanyName = "LantaRa, LLC.";
        public const string Copyright = "Copyright © 2011-2023 LantaRa, LLC.";
        public const string LicenseText = "Please see the end user software license agreement at http://www.vendor.example/products/license-byonic-preview/";
    }
}
