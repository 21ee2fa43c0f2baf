/*
 * Drives the FTP settings dialog on Ortam's shared UI thread and checks what it shows, saves and
 * tests. Setup and teardown both reset Settings to the local FTP server values and save them, so
 * the settings file is the same at the start and end of each test. The first test opens the dialog
 * from the main window, checks the saved values, edits and saves them, then reads the result back
 * from the window and from the reloaded file. The second test types values into a standalone
 * dialog and reads the connection test's message box.
 */
using DevExpress.XtraEditors;
using SolteLor.Form;
using SolteLor.Properties;

namespace SolteLor.Tests;

/// <summary>
/// The "Ftp Ayarları" dialog: the saved settings, saving them, and the connection test.
/// </summary>
public class FtpAyarTestleri : IDisposable
{
    public FtpAyarTestleri()
    {
        Ortam.AyarlariHazirla();
        Settings.Default.Save();
    }

    /// <summary>
    /// Closes the forms before restoring, because the first test saves SFTP and automatic sending
    /// into the file.
    /// </summary>
    public void Dispose()
    {
        Ortam.FormlariKapat();
        Ortam.AyarlariHazirla();
        Settings.Default.Save();
    }

    [Fact]
    public void FtpAyarlari_KayitliAyarlariGosterirTamamKaydederAnaPencereYenidenOkur()
    {
        var rapor = Ortam.FormAc(() => new Rapor());
        // The click opens a modal dialog, so it is only queued; Bekle then polls OpenForms until
        // the dialog appears.
        Ortam.ArayuzdeBaslat(() => Ortam.Alan<Button>(rapor, "simpleButtonFtpAyarlari").PerformClick());
        var ayar = Ortam.Bekle(() => Application.OpenForms.OfType<FtpAyar>().FirstOrDefault());

        Ortam.Arayuzde(() =>
        {
            Assert.Equal("FTP", Ortam.Alan<ComboBoxEdit>(ayar, "comboBoxEditProtocol").Text);
            Assert.Equal("127.0.0.1", Ortam.Alan<TextEdit>(ayar, "textEditFtpAdresi").Text);
            Assert.Equal(Ortam.FtpPort, Ortam.Alan<SpinEdit>(ayar, "spinEditPort").Value);
            Assert.Equal(Ortam.FtpParola, Ortam.Alan<TextEdit>(ayar, "textEditParola").Text);
            // 19:30 and the unchecked box below come from Ortam.AyarlariHazirla.
            Assert.Equal(new TimeSpan(19, 30, 0), Ortam.Alan<TimeEdit>(ayar, "timeEditSaat").Time.TimeOfDay);
            Assert.False(Ortam.Alan<CheckEdit>(ayar, "checkEditOtomatikGonder").Checked);

            Ortam.Alan<ComboBoxEdit>(ayar, "comboBoxEditProtocol").Text = "SFTP";
            Ortam.Alan<TextEdit>(ayar, "textEditKokKlasor").Text = "/Yeni";
            Ortam.Alan<CheckEdit>(ayar, "checkEditOtomatikGonder").Checked = true;
            Ortam.Alan<TimeEdit>(ayar, "timeEditSaat").Time = DateTime.Today.Add(new TimeSpan(23, 59, 0));
            Ortam.Alan<Button>(ayar, "simpleButtonKaydetKapat").PerformClick();
        });

        // The main window turns its timer on once the dialog has closed.
        var zamanlayici = Ortam.Alan<System.Windows.Forms.Timer>(rapor, "timerOtomatikGonder");
        // Bekle needs a reference type and treats null as "not yet", so an enabled timer maps to
        // "" and a disabled one to null.
        Ortam.Bekle(() => zamanlayici.Enabled ? "" : null);
        // Stops the timer so it does not tick for the rest of the test.
        Ortam.Arayuzde(() => zamanlayici.Enabled = false);
        Assert.Equal(new TimeSpan(23, 59, 0), Ortam.Arayuzde(() => Ortam.Alan<TimeSpan>(rapor, "_reportTime")));
        // Read back from the saved file, as a restart would.
        Settings.Default.Reload();
        Assert.Equal("SFTP", Settings.Default.RemoteFtpProtocol);
        Assert.Equal("/Yeni", Settings.Default.RemoteFtpRootDir);
        Assert.True(Settings.Default.RemoteFtpEnabled);
    }

    [Theory]
    [InlineData("FTP", Ortam.FtpPort, Ortam.FtpKullanici, Ortam.FtpParola, "OK")]
    [InlineData("SFTP", 22, "root", Ortam.SftpParola, "OK")]
    [InlineData("SFTP", 22, "root", "yanlis", "Hata: ")]
    public void FtpBaglantiTesti_EkrandakiDegerlerleBaglanir(string protokol, int port, string kullanici, string parola, string beklenen)
    {
        // The saved settings are FTP with ftpuser, so the SFTP rows pass only if the test uses the
        // values typed on screen.
        var ayar = Ortam.FormAc(() => new FtpAyar());
        Ortam.Arayuzde(() =>
        {
            Ortam.Alan<ComboBoxEdit>(ayar, "comboBoxEditProtocol").Text = protokol;
            Ortam.Alan<SpinEdit>(ayar, "spinEditPort").Value = port;
            Ortam.Alan<TextEdit>(ayar, "textEditKullanici").Text = kullanici;
            Ortam.Alan<TextEdit>(ayar, "textEditParola").Text = parola;
        });

        // Queued because the result arrives in a modal message box; MesajKutusu answers it with OK
        // and returns its text.
        Ortam.ArayuzdeBaslat(() => Ortam.Alan<Button>(ayar, "simpleButtonFtpTest").PerformClick());

        Assert.StartsWith(beklenen, Ortam.MesajKutusu(DialogResult.OK));
    }
}
