/*
 * Pairs a call start time with a target recording path.
 */
namespace SolteLor.Model;

internal class CevrilmisSesDosyasi
{
    public DateTime CallStartDate { get; set; }
    public string TargetRecordPath { get; set; }
}
