namespace AssemblyInfo
{
    internal static class ProductInfo
    {
        internal const string Company = "Brimeto Inc.";
        internal const string Product = "Brimeto Precision SDK";
        internal const string Copyright = "Copyright (c) 2020, Brimeto Inc.";
        /// <summary>
        /// Both version strings hold the same value.
        /// </summary>
        internal const string AssemblyVersion = "2021.0.96.22908";
        internal const string FileVersion = "2021.0.96.22908";
    }
}
