/*
 * Holds one call report row that Dapper fills from the report query by matching the SQL column
 * aliases to property names. Properties marked XLColumn(Ignore = true) are left out when ClosedXML
 * writes rows to a sheet.
 */
using ClosedXML.Attributes;

namespace SolteLor.Model;

public class RaporVerisi
{
    private string callRecordPath;

    public string CallID { get; set; }
    public long ContactID { get; set; }
    public string PhoneNo { get; set; }
    /// <summary>
    /// The SQL yields CallType, CallDirection and FinishCode as text; FinishCode stays text because
    /// a disposition the SQL does not list gives "Ulaşılamadı".
    /// </summary>
    public byte CallType { get; set; }
    public byte CallDirection { get; set; }

    public string FinishCode { get; set; }
    public byte DisconnectReasonCode { get; set; }
    public string UserTCKN { get; set; }
    public DateTime CallStartDate { get; set; }
    public DateTime CallConnectedDate { get; set; }
    public DateTime CallEndDate { get; set; }
    public short CallDurationSeconds { get; set; }
    public short LineDurationSeconds { get; set; }
    public short WaitDurationSeconds { get; set; }
    public short HoldDurationSeconds { get; set; }

    /// <summary>
    /// A null, empty or whitespace-only stored path reads back as "GorusmeYok", while the backing
    /// field keeps the raw value.
    /// </summary>
    public string CallRecordPath
    {
        get
        {
            if (string.IsNullOrWhiteSpace(callRecordPath))
            {
                return "GorusmeYok";
            }
            return callRecordPath;
        }
        set
        {
            callRecordPath = value;
        }
    }
    [XLColumn(Ignore = true)]
    public string TargetRecordPath { get; set; }
    [XLColumn(Ignore = true)]
    public string AgentExtension { get; set; }
    [XLColumn(Ignore = true)]
    public string AgentName { get; set; }


    /// <summary>
    /// Shallow copy: reference members are shared, but the strings here are immutable, so setting
    /// the copy's properties never touches the original.
    /// </summary>
    public RaporVerisi Kopyala()
    {
        return (RaporVerisi)MemberwiseClone();
    }
}
