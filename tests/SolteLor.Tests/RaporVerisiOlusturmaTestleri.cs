using SolteLor.Servis;

namespace SolteLor.Tests;

/// <summary>
/// The report's rules, on Ortam.OrnekVeriYukle's rows.
/// </summary>
public class RaporVerisiOlusturmaTestleri
{
    public RaporVerisiOlusturmaTestleri()
    {
        Ortam.AyarlariHazirla();
        Ortam.OrnekVeriYukle();
    }

    [Fact]
    public void MusteriEslesmesiAdlarVeKodlar()
    {
        var sonuc = RaporVerisiOlusturma.TarihAraligindaRaporuHazirla(Ortam.Dun, Ortam.Bugun, 100, 9000, null);

        Assert.True(sonuc.Basarili, sonuc.BasarisizMesaj);
        var satirlar = sonuc.Veri.OrderBy(s => s.CallStartDate).ToList();
        // The call to 5323333333 has no customer and is dropped; a shared number goes to the
        // lowest RecId; a stored number's trailing space is ignored.
        Assert.Equal(new long[] { 5002, 5001, 5002 }, satirlar.Select(s => s.ContactID));
        Assert.Equal(new[] { "Ulaşılamadı", "171", "171" }, satirlar.Select(s => s.FinishCode));
        // 102 has no name, so its extension stands in.
        Assert.Equal(new[] { "102", "Ayşe Yılmaz", "102" }, satirlar.Select(s => s.AgentName));
        // A NULL hangupside is reported as 2.
        Assert.Equal(new byte[] { 2, 1, 2 }, satirlar.Select(s => s.DisconnectReasonCode));
        Assert.Equal(new[] { "12345678901", "99999999999" }, satirlar.Select(s => s.UserTCKN).Distinct().OrderBy(t => t));
        Assert.Equal("/DataTransfer/Dialer_Data" + Ortam.Bugun.ToString("yyyy-MM-dd") + "\\k1.wav", satirlar[1].TargetRecordPath);
    }

    [Fact]
    public void KurumVeDahiliAraligiSuzer()
    {
        var kurumA = RaporVerisiOlusturma.TarihAraligindaRaporuHazirla(Ortam.Dun, Ortam.Bugun, 100, 9000, 2).Veri;
        var kurumB = RaporVerisiOlusturma.TarihAraligindaRaporuHazirla(Ortam.Dun, Ortam.Bugun, 100, 9000, 1).Veri;
        var dahili101 = RaporVerisiOlusturma.TarihAraligindaRaporuHazirla(Ortam.Dun, Ortam.Bugun, 101, 101, null).Veri;

        // Within Kurum A the shared number belongs to 5003.
        Assert.Equal(new long[] { 5002, 5002, 5003 }, kurumA.Select(s => s.ContactID).OrderBy(c => c));
        Assert.Equal(new long[] { 5001 }, kurumB.Select(s => s.ContactID));
        Assert.Equal(new[] { "1.1" }, dahili101.Select(s => s.CallID.Split('-')[0]));
    }

    [Fact]
    public void KurumListesiAdSirasiyla()
    {
        var sonuc = RaporVerisiOlusturma.KurumListesiGetir();

        Assert.Equal(new[] { "Kurum A", "Kurum B" }, sonuc.Veri.Select(k => k.GroupName));
        Assert.Equal(new int?[] { 2, 1 }, sonuc.Veri.Select(k => k.GroupId));
    }
}
