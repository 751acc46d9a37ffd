/*
 * Embeds Excel's save-conflict result values as a local type that the runtime matches to the type
 * library's enum by the GUID and name in TypeIdentifier.
 */
namespace Microsoft.Office.Interop.Excel
{
    /// <summary>
    /// Result of conflicts on save
    /// </summary>
    [System.Runtime.InteropServices.TypeIdentifier("00020813-0000-0000-c000-000000000046", "Microsoft.Office.Interop.Excel.XlSaveConflictResolution")]
    public enum XlSaveConflictResolution
    {
        xlLocalSessionChanges = 2,
        xlOtherSessionChanges = 3,
        xlUserResolution = 1
    }
}
