namespace Microsoft.Office.Interop.Excel
{
    /// <summary>
    /// Platform specification for cultural settings
    /// </summary>
    [System.Runtime.InteropServices.TypeIdentifier("00020813-0000-0000-c000-000000000046", "Microsoft.Office.Interop.Excel.XlPlatform")]
    public enum XlPlatform
    {
        /// <summary>
        /// The numbers are not in declaration order, so match by value, not position.
        /// </summary>
        xlMacintosh = 1,
        xlMSDOS = 3,
        xlWindows = 2
    }
}
