/*
 * Builds the dialer call report for a date range in three steps. First, one query reads call
 * detail records joined to CRM users within an extension range. Next, batched customer queries on
 * the same connection map each number to a file number and drop calls with no customer. Last, a
 * separate connection reads agent names. Database failures come back as a failed IslemSonuc rather
 * than an exception, and rows are finished in place.
 */
using Dapper;
using SolteLor.Model;
using MySql.Data.MySqlClient;
using Serilog;

using System.Linq;
using System.Text.Json;

namespace SolteLor.Servis;

public static class RaporVerisiOlusturma
{
    /// <summary>
    /// tarih aralığı için dialer raporunu hazırlar.
    /// </summary>
    public static IslemSonuc<List<RaporVerisi>> TarihAraligindaRaporuHazirla(
        DateTime baslama, DateTime bitis, short dahiliBaslangic, short dahiliBitis, int? groupId)
    {
        List<RaporVerisi> sonuc;
        try
        {
            using (var con = VeritabaniServis.BaglantiOlustur())
            {
                con.Open();
                // Only calls with a .gsm recording and at least one side shorter than 10
                // characters are read; PhoneNo is the last 10 characters of src, or else of dst,
                // when that side has 10 or more.
                var sql = @"select 

                    CONCAT(uniqueid, '-', UNIX_TIMESTAMP(calldate)) AS 'CallID',

                    CASE
                    WHEN length(src) >= 10 THEN Right(src, 10)
                    WHEN length(dst) >= 10  THEN Right(dst, 10)
                    END as 'PhoneNo',

                    CASE
                    WHEN clid like '%|O%' then '1' 
                    WHEN  length(src) < 10 and length(dst) > 10 THEN '2' 
                    ELSE '3'
                    END as 'CallType',

                    CASE
                    WHEN  length(src) < 10 and length(dst) > 10 THEN '2'
                    ELSE '1'
                    END as 'CallDirection',

                    CASE
                    WHEN length(src) < 6 or accountCode<> '' THEN src
                    WHEN length(dst) < 6 and accountCode = '' THEN dst
                    END as 'AgentExtension',

                    CASE
                    WHEN disposition = 'NO ANSWER' THEN '131'
                    WHEN disposition = 'FAILED' THEN '148'
                    WHEN disposition = 'ANSWERED' THEN '171'
                    WHEN disposition = 'BUSY' and lastapp<>'Hangup' THEN '5'
                    WHEN disposition = 'BUSY' and lastapp='Hangup' THEN '135'
                    ELSE 'Ulaşılamadı'
                    END as 'FinishCode',

                    hangupside as 'DisconnectReasonCode',

                    case when CrmUsers.UserTCKN is null then '99999999999'
						  else CrmUsers.UserTCKN
						  END AS UserTCKN,
                    calldate 'CallStartDate',
                    calldate 'CallConnectedDate',
                    DATE_ADD(calldate, INTERVAL duration second) 'CallEndDate',
                    duration 'CallDurationSeconds',
                    billsec 'LineDurationSeconds',
                    duration - billsec 'WaitDurationSeconds',
                    0 as 'HoldDurationSeconds',
					REPLACE(userfield,'audio:','') 'CallRecordPath',
					CONCAT('',REPLACE(REPLACE(userfield,'audio:',''),'.gsm','.wav')) 'TargetRecordPath'

                    FROM asteriskcdrdb.cdr cdr
                    INNER JOIN phonebook.CrmUsers ON CrmUsers.UserId=cdr.src Or CrmUsers.UserId=cdr.dst
                    WHERE calldate >= @StartDate AND calldate < @EndDate AND (length(src) < 10 OR length(dst) < 10)
                    AND userfield Like '%.gsm'
                    AND (CrmUsers.UserId>=@DahiliBaslangic AND CrmUsers.UserId<=@DahiliBitis)";
                // Whole days only: the start keeps just its date, and the end is the midnight
                // after bitis, compared exclusively, so a call at 23:59 on the bitis day is
                // included and one at the following midnight is not.
                var p = new
                {
                    StartDate = baslama.ToString("yyyy-MM-dd 00:00:00"),
                    EndDate = bitis.Date.AddDays(1).ToString("yyyy-MM-dd 00:00:00"),

                    DahiliBaslangic = dahiliBaslangic,
                    DahiliBitis = dahiliBitis
                };
                sonuc = con.Query<RaporVerisi>(sql, p, commandTimeout: 3600).ToList();
                Log.Information("Rapor verisi alındı - Kayıt sayısı: {Count}", sonuc.Count);
                // Removes rows from sonuc, so the count logged above is taken before this
                // filtering.
                DosyaNumaralariniEsle(con, sonuc, dahiliBaslangic, dahiliBitis, groupId);
            }
        }
        catch (Exception e)
        {
            return IslemSonuc<List<RaporVerisi>>.BasarisizOlustur(e);
        }
        // Reached only after the first connection is closed; the agent lookup opens its own.
        var agentListesi = AgentListesiGetir();
        if (agentListesi.Basarili == false)
        {
            return IslemSonuc<List<RaporVerisi>>.BasarisizOlustur(agentListesi.BasarisizMesaj);
        }
        foreach (var satir in sonuc)
        {
            // Falls back to the extension itself, then to an empty string, when no agent or
            // extension matches.
            satir.AgentName = agentListesi.Veri.Find(x => x.Extension == satir.AgentExtension)?.Name ?? satir.AgentExtension ?? "";
            // Not null here, because the query keeps only rows whose userfield ends in .gsm; a
            // path a/b.wav becomes a\b.wav before the root directory is prepended.
            var prevPath = satir.TargetRecordPath.Replace( "/", "\\");
            satir.TargetRecordPath = Properties.Settings.Default.RemoteFtpRootDir + prevPath; 
            if (satir.DisconnectReasonCode == 0)
            {
                satir.DisconnectReasonCode = 2;
            }
        }

        return IslemSonuc<List<RaporVerisi>>.BasariliOlustur(sonuc);
    }

    /// <summary>
    /// Sends the distinct lookup keys 500 at a time so that each IN list stays bounded, then keeps
    /// only the rows whose key matched a customer. The GroupId filter is added to the SQL only when
    /// groupId has a value.
    /// </summary>
    private static void DosyaNumaralariniEsle(MySqlConnection con, List<RaporVerisi> sonuc, short dahiliBaslangic, short dahiliBitis, int? groupId)
    {
        string customerSql = @"Select FileNo, Phone0, Phone1, Phone2, Phone3, Phone4, Phone5 from phonebook.Customers where (Phone0 in @Numaralar or Phone1 in @Numaralar or Phone2 in @Numaralar or Phone3 in @Numaralar or Phone4 in @Numaralar or Phone5 in @Numaralar) and (Agent>=@DahiliBaslangic and Agent<=@DahiliBitis)" +
            (groupId != null ? " and GroupId=@GroupId" : "") +
            " order by RecId";

        var phoneToFileNo = new Dictionary<string, string>();
        // An empty sonuc yields no batch, so no query is sent.
        foreach (var batch in sonuc.Select(AramaNumarasi).Distinct().Chunk(500))
        {
            var numaralarInSet = batch.ToHashSet();
            foreach (var customer in con.Query<MusteriTelefonlari>(customerSql, new { Numaralar = batch, DahiliBaslangic = dahiliBaslangic, DahiliBitis = dahiliBitis, GroupId = groupId }, commandTimeout: 3600))
            {
                foreach (var phone in new[] { customer.Phone0, customer.Phone1, customer.Phone2, customer.Phone3, customer.Phone4, customer.Phone5 })
                {
                    // Stored phones are right-trimmed to match the keys, which AramaNumarasi trims
                    // the same way.
                    var normalized = phone?.TrimEnd();
                    if (normalized != null && numaralarInSet.Contains(normalized))
                    {
                        // TryAdd keeps the first hit; results come ordered by RecId and each key
                        // falls in only one batch, so the customer with the lowest RecId wins.
                        phoneToFileNo.TryAdd(normalized, customer.FileNo);
                    }
                }
            }
        }

        // Walking backwards keeps RemoveAt from shifting rows that have not been visited yet.
        for (int i = sonuc.Count - 1; i >= 0; i--)
        {
            var satir = sonuc[i];
            if (phoneToFileNo.TryGetValue(AramaNumarasi(satir), out var fileNoStr))
            {
                // A non-numeric file number leaves ContactID at 0, but the row is kept.
                if (long.TryParse(fileNoStr, out var fileNo))
                {
                    satir.ContactID = fileNo;
                }
            }
            else
            {
                sonuc.RemoveAt(i);
                Log.Information("Rapor verisi silindi - Kayıt: {CallID}, Telefon: {PhoneNo}", satir.CallID, satir.PhoneNo);
            }
        }
    }

    /// <summary>
    /// The lookup key is "0" plus PhoneNo, so 1234567890 becomes 01234567890; a null PhoneNo gives
    /// just "0".
    /// </summary>
    private static string? AramaNumarasi(RaporVerisi s) => ("0" + s.PhoneNo).TrimEnd();

    private static IslemSonuc<List<User>> AgentListesiGetir()
    {
        return ListeGetir<User>("Select extension, name from asterisk.users");
    }

    public static IslemSonuc<List<Kurum>> KurumListesiGetir()
    {
        return ListeGetir<Kurum>("Select GroupId, GroupName from phonebook.Groups order by GroupName");
    }

    /// <summary>
    /// Opens its own connection, maps rows by column name, and turns any exception into a failed
    /// result that carries the stack trace.
    /// </summary>
    private static IslemSonuc<List<T>> ListeGetir<T>(string sql)
    {
        try
        {
            using (var con = VeritabaniServis.BaglantiOlustur())
            {
                con.Open();
                return IslemSonuc<List<T>>.BasariliOlustur(con.Query<T>(sql).ToList());
            }
        }
        catch (Exception e)
        {
            return IslemSonuc<List<T>>.BasarisizOlustur(e);
        }
    }

    private sealed class MusteriTelefonlari
    {
        public string FileNo { get; set; }
        public string Phone0 { get; set; }
        public string Phone1 { get; set; }
        public string Phone2 { get; set; }
        public string Phone3 { get; set; }
        public string Phone4 { get; set; }
        public string Phone5 { get; set; }
    }
}
