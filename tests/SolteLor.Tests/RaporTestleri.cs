/*
 * Runs the main report window end to end against the sample rows and recordings that the
 * constructor reloads for each test. Each test opens Rapor on the shared UI thread, changes
 * Settings.Default only in memory, and presses buttons through their private fields. It then
 * checks the grid, the alerts, the message boxes, the exported workbook and the files placed under
 * the local FTP and SFTP roots. Tikla waits until _mesgul clears, so the steps after a report is
 * created see a filled grid. Dispose closes the forms and resets the settings so the next test
 * starts from the FTP defaults.
 */
using System.Reflection;
using ClosedXML.Excel;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using SolteLor.Model;
using SolteLor.Properties;
using SolteLor.Servis;
using Versiyon;

namespace SolteLor.Tests;

/// <summary>
/// The main window as Program opens it, its buttons, grid, timer and alerts, against the servers
/// from stubs/sunuculari-baslat.sh.
/// </summary>
public class RaporTestleri : IDisposable
{
    public RaporTestleri()
    {
        Ortam.AyarlariHazirla();
        Ortam.OrnekVeriYukle();
    }

    public void Dispose()
    {
        Ortam.FormlariKapat();
        Ortam.AyarlariHazirla();
    }

    /// <summary>
    /// The end date stays today, so passing Dun widens the range to yesterday's congestion call.
    /// </summary>
    static Form.Rapor RaporAc(DateTime? baslangic = null)
    {
        var rapor = Ortam.FormAc(() => new Form.Rapor());
        if (baslangic != null)
            Ortam.Arayuzde(() => Ortam.Alan<DateEdit>(rapor, "dateEditBaslangicTarihi").DateTime = baslangic.Value);
        return rapor;
    }

    static List<RaporVerisi> Griddekiler(Form.Rapor rapor) =>
        Ortam.Arayuzde(() => (List<RaporVerisi>)Ortam.Alan<GridControl>(rapor, "gridControlRapor").DataSource);

    /// <summary>
    /// Deletes recursively so that file counts start from nothing, and returns the path for
    /// chaining.
    /// </summary>
    static string KlasoruBosalt(string klasor)
    {
        if (Directory.Exists(klasor))
            Directory.Delete(klasor, true);
        return klasor;
    }

    static string GunKlasoru(DateTime gun) => Path.Combine(gun.Year.ToString(), gun.Month.ToString(), gun.Day.ToString());

    [Fact]
    public void Acilis_BaslikSurumuTarihlerBugunKurumlarVeritabanindan()
    {
        var rapor = RaporAc();

        Ortam.Arayuzde(() =>
        {
            Assert.EndsWith(VersiyonServis.UygulamaVersiyonu(), rapor.Text);
            Assert.Equal(Ortam.Bugun, Ortam.Alan<DateEdit>(rapor, "dateEditBaslangicTarihi").DateTime);
            Assert.Equal(Ortam.Bugun, Ortam.Alan<DateEdit>(rapor, "dateEditBitisTarihi").DateTime);
            var kurum = Ortam.Alan<LookUpEdit>(rapor, "lookUpEditKurum");
            // "Tümü" comes first, then the groups by name, so Kurum A (id 2) comes before Kurum B.
            Assert.Equal(new[] { "Tümü", "Kurum A", "Kurum B" }, ((List<Kurum>)kurum.Properties.DataSource).Select(k => k.GroupName));
            Assert.Null(kurum.EditValue);
        });
    }

    [Fact]
    public void Acilis_VeritabaniYoksaHataVeSadeceTumu()
    {
        // Port 1 makes the database connection fail; Dispose restores the port.
        Settings.Default["SqlServerPort"] = "1";

        var rapor = RaporAc();

        Assert.StartsWith("Kurum listesi alınamadı: ", Ortam.Uyari("Hata"));
        Ortam.Arayuzde(() => Assert.Equal(new[] { "Tümü" },
            ((List<Kurum>)Ortam.Alan<LookUpEdit>(rapor, "lookUpEditKurum").Properties.DataSource).Select(k => k.GroupName)));
    }

    [Fact]
    public void RaporOlustur_SeciliKurumunCagrilariGridde()
    {
        var rapor = RaporAc(Ortam.Dun);
        // 2 is Kurum A. By time: yesterday's congestion call to 5322222222 goes to 5002 through
        // its space-padded Phone3; the shared 05321111111 goes to 5003, the only holder inside
        // Kurum A; the inbound call from 5322222222 goes to 5002. The 5323333333 call is dropped.
        Ortam.Arayuzde(() => Ortam.Alan<LookUpEdit>(rapor, "lookUpEditKurum").EditValue = 2);

        Ortam.Tikla(rapor, "simpleButtonRaporOlustur");

        var satirlar = Griddekiler(rapor).OrderBy(s => s.CallStartDate).ToList();
        Assert.Equal(new long[] { 5002, 5003, 5002 }, satirlar.Select(s => s.ContactID));
        Assert.Equal(new[] { "102", "Ayşe Yılmaz", "102" }, satirlar.Select(s => s.AgentName));
        Assert.Equal(new[] { "Ulaşılamadı", "171", "171" }, satirlar.Select(s => s.FinishCode));
        Assert.Equal(3, Ortam.Arayuzde(() => ((DataGridView)Ortam.Alan<GridControl>(rapor, "gridControlRapor").Controls[0]).Rows.Count));
    }

    [Fact]
    public void RaporOlustur_KayitYoksaBilgiVeritabaniHatasindaHata()
    {
        // One day with no calls, with the same date at both ends.
        var rapor = RaporAc(new DateTime(2001, 1, 1));
        Ortam.Arayuzde(() => Ortam.Alan<DateEdit>(rapor, "dateEditBitisTarihi").DateTime = new DateTime(2001, 1, 1));

        Ortam.Tikla(rapor, "simpleButtonRaporOlustur");
        Assert.Equal("Belirtilen kriterlere ait kayıt bulunamadı.", Ortam.Uyari("Başarılı"));
        Assert.Null(Griddekiler(rapor));

        Settings.Default["SqlServerPort"] = "1";
        Ortam.Tikla(rapor, "simpleButtonRaporOlustur");
        Assert.StartsWith("Rapor hazırlama işlemi sırasında hata oluştu: ", Ortam.Uyari("Hata"));
    }

    [Fact]
    public void ExceleAktar_SatirBasinaKayitVeWavlar_EksikSesHatalarda()
    {
        // Yesterday's recording is missing and today's k2 holds no audio, so both fail and are
        // logged in hatalar.txt.
        File.Delete(Path.Combine(Ortam.SftpKok, "data/monitor", Ortam.Dun.ToString("yyyy-MM-dd"), "k4.gsm"));
        // A recording that ffmpeg cannot read: a tag and no audio.
        File.WriteAllText(Path.Combine(Ortam.SftpKok, "data/monitor", Ortam.Bugun.ToString("yyyy-MM-dd"), "k2.gsm"), "ID3");
        // Removes the old log so the Contains checks see only this run.
        File.Delete("hatalar.txt");
        string klasor = KlasoruBosalt(KlasorServis.CalismaKlasoruOlustur());
        var rapor = RaporAc(Ortam.Dun);
        Ortam.Tikla(rapor, "simpleButtonRaporOlustur");

        Ortam.Arayuzde(() => Ortam.Alan<Button>(rapor, "simpleButtonExceleAktar").PerformClick());

        Assert.Equal("Sesleri indirirken hatalar oluştu. Hata detaylarını görmek ister misiniz?", Ortam.MesajKutusu(DialogResult.No));
        Assert.Equal("Rapor başarıyla dışa aktarıldı.", Ortam.Uyari("Başarılı"));
        Assert.Contains("k4.gsm", File.ReadAllText("hatalar.txt"));
        Assert.Contains("ffmpeg", File.ReadAllText("hatalar.txt"));
        using var kitap = new XLWorkbook(Path.Combine(klasor, "Dialer_Data_Export.xlsx"));
        var tablo = kitap.Worksheet("OutSrc_DialerData_temp").RangeUsed().AsTable();
        Assert.DoesNotContain("AgentName", tablo.Fields.Select(f => f.Name));
        // Keyed by the uniqueid before '-'; both failed recordings get "GorusmeYok", and 1.1 gets
        // a remote path under Ses.
        var yollar = tablo.DataRange.Rows().ToDictionary(r => r.Field("CallID").GetString().Split('-')[0], r => r.Field("CallRecordPath").GetString());
        Assert.Equal("GorusmeYok", yollar["1.4"]);
        Assert.Equal("GorusmeYok", yollar["1.2"]);
        Assert.StartsWith("/DataTransfer/Dialer_Data/Ses/" + GunKlasoru(Ortam.Bugun) + "/1.1-", yollar["1.1"]);
        // Only k1 is converted; k3's call has no customer and is dropped.
        Assert.Single(Directory.GetFiles(Path.Combine(klasor, "Ses", Ortam.Bugun.ToString("yyyy"), Ortam.Bugun.ToString("MM"), Ortam.Bugun.ToString("dd")), "*.wav"));
    }

    [Fact]
    public void ExceleAktar_RaporYoksaAktarilacakVeriYok()
    {
        var rapor = RaporAc();

        // No report exists yet, so the grid is empty and the export raises a "Hata" alert.
        Ortam.Tikla(rapor, "simpleButtonExceleAktar");

        Assert.Equal("Aktarılacak veri bulunamadı.", Ortam.Uyari("Hata"));
    }

    [Fact]
    public void SutunBasligiMenusu_SutunaGoreSiralarVeGizler()
    {
        var rapor = RaporAc(Ortam.Dun);
        Ortam.Tikla(rapor, "simpleButtonRaporOlustur");
        var tablo = Ortam.Arayuzde(() => (DataGridView)Ortam.Alan<GridControl>(rapor, "gridControlRapor").Controls[0]);

        // A right press on the column's header, then the menu item with that index.
        void MenudenSec(string sutun, int oge) => Ortam.Arayuzde(() =>
        {
            // Row -1 gives the column header's rectangle.
            var baslik = tablo.GetCellDisplayRectangle(tablo.Columns[sutun].Index, -1, false);
            // OnMouseDown is protected, so reflection raises a right press 5 pixels inside the
            // header.
            typeof(Control).GetMethod("OnMouseDown", BindingFlags.Instance | BindingFlags.NonPublic)
                .Invoke(tablo, [new MouseEventArgs(MouseButtons.Right, 1, baslik.X + 5, baslik.Y + 5, 0)]);
            ToolStripManager.FindToolStrip("GridViewColumnButtonMenu").Items[oge].PerformClick();
        });

        MenudenSec("ContactID", 1);
        // Item 1 leaves ContactID in descending order, 5002, 5002, 5001.
        Assert.Equal(new object[] { 5002L, 5002L, 5001L }, Ortam.Arayuzde(() => tablo.Rows.Cast<DataGridViewRow>().Select(r => r.Cells["ContactID"].Value).ToArray()));
        MenudenSec("PhoneNo", 2);
        Assert.False(Ortam.Arayuzde(() => tablo.Columns["PhoneNo"].Visible));
    }

    [Fact]
    public void OtomatikGonderim_RaporSaatindeGununRaporunuFtpyeYukler()
    {
        string hedef = KlasoruBosalt(Path.Combine(Ortam.FtpKok, "DataTransfer"));
        Settings.Default.RemoteFtpEnabled = true;
        // A report time of midnight has already passed when the window opens, so the send starts
        // at once.
        Settings.Default.RemoteFtpReportTime = TimeSpan.Zero;

        var rapor = RaporAc();

        // The field is null until a send succeeds, then holds today as a DateOnly.
        Assert.Equal(DateOnly.FromDateTime(Ortam.Bugun), Ortam.Bekle(() => Ortam.Alan<object>(rapor, "_sonOtomatikGonderimGunu")));
        Assert.Equal("FTP/SFTP aktarımı tamamlandı.", Ortam.Uyari("Başarılı"));
        Assert.True(File.Exists(Path.Combine(hedef, "Dialer_Data/Dialer_Data_Import.xlsx")));
        // k1 and k2 are valid here and k3's call is dropped, which leaves two WAVs.
        Assert.Equal(2, Directory.GetFiles(Path.Combine(hedef, "Dialer_Data/Ses", GunKlasoru(Ortam.Bugun)), "*.wav").Length);
    }

    [Fact]
    public void OtomatikGonderim_BasarisizsaBesDakikaSonraYeniden()
    {
        Settings.Default.RemoteFtpEnabled = true;
        Settings.Default.RemoteFtpReportTime = TimeSpan.Zero;
        Settings.Default.RemoteFtpPassword = "yanlis";

        var rapor = RaporAc();

        Assert.StartsWith("FTP gönderimi başarısız oldu: ", Ortam.Uyari("Hata"));
        // Bekle needs a reference type, so the DateTime is boxed once it lies in the future and is
        // null otherwise.
        var sonraki = (DateTime)Ortam.Bekle(() => Ortam.Alan<DateTime>(rapor, "_sonrakiOtomatikDenemeZamani") > DateTime.Now ? (object)Ortam.Alan<DateTime>(rapor, "_sonrakiOtomatikDenemeZamani") : null);
        // The retry lies about five minutes after the failure; the four-minute bound allows for
        // the time the test has taken.
        Assert.InRange(sonraki, DateTime.Now.AddMinutes(4), DateTime.Now.AddMinutes(5));
        // No day is recorded, so today's send is still pending.
        Assert.Null(Ortam.Arayuzde(() => Ortam.Alan<object>(rapor, "_sonOtomatikGonderimGunu")));
    }

    [Fact]
    public async Task GriddekiRaporuGonder_SftpDizinleriOlusturupYukler()
    {
        Ortam.AyarlariHazirla("SFTP");
        string hedef = KlasoruBosalt(Path.Combine(Ortam.SftpKok, "DataTransfer"));
        File.Delete("hatalar.txt");
        var rapor = RaporAc();
        Ortam.Tikla(rapor, "simpleButtonRaporOlustur");

        // The second send finds the folders, and the WAVs in the working folder, already there.
        for (int i = 0; i < 2; i++)
        {
            // Arayuzde returns the Task started on the UI thread, and it is awaited off that
            // thread.
            await Ortam.Arayuzde(() => rapor.GriddekiRaporuFtpyeGonderAsync());
            Assert.Equal("FTP/SFTP aktarımı tamamlandı.", Ortam.Uyari("Başarılı"));
        }

        Assert.True(File.Exists(Path.Combine(hedef, "Dialer_Data/Dialer_Data_Import.xlsx")));
        Assert.Equal(2, Directory.GetFiles(Path.Combine(hedef, "Dialer_Data/Ses", GunKlasoru(Ortam.Bugun)), "*.wav").Length);
        // Neither send logged a recording error.
        Assert.False(File.Exists("hatalar.txt"));
    }

    [Fact]
    public async Task GriddekiRaporuGonder_BosGridVeKokDizin()
    {
        Settings.Default.RemoteFtpRootDir = "/";
        // Clears what an earlier run left at the FTP root, so this send's files are counted alone.
        KlasoruBosalt(Path.Combine(Ortam.FtpKok, Ortam.Bugun.Year.ToString()));
        File.Delete(Path.Combine(Ortam.FtpKok, "Dialer_Data_Import.xlsx"));
        var rapor = RaporAc();

        await Ortam.Arayuzde(() => rapor.GriddekiRaporuFtpyeGonderAsync());
        Assert.Equal("Aktarılacak veri bulunamadı.", Ortam.Uyari("Başarılı"));

        // A root of "/" puts the workbook at the top and the recordings under Y/M/D, with no Ses.
        Ortam.Tikla(rapor, "simpleButtonRaporOlustur");
        await Ortam.Arayuzde(() => rapor.GriddekiRaporuFtpyeGonderAsync());
        Assert.True(File.Exists(Path.Combine(Ortam.FtpKok, "Dialer_Data_Import.xlsx")));
        Assert.Equal(2, Directory.GetFiles(Path.Combine(Ortam.FtpKok, GunKlasoru(Ortam.Bugun)), "*.wav").Length);
    }
}
