using System.Diagnostics;
using System.Reflection;
using SolteLor.Properties;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace SolteLor.Tests;

/// <summary>
/// The servers that stubs/sunuculari-baslat.sh starts, one UI thread for every form, the
/// database's test rows and small helpers that reach the forms' private fields.
/// </summary>
static class Ortam
{
    public const string SftpKok = "/run/soltelor/sftp";
    public const string FtpKok = "/run/soltelor/ftp";
    public const string SftpParola = "<SFTP_PASSWORD>";
    public const int FtpPort = 2121;
    public const string FtpKullanici = "ftpuser";
    public const string FtpParola = "ftpparola";

    public static readonly DateTime Bugun = DateTime.Today;
    public static readonly DateTime Dun = DateTime.Today.AddDays(-1);

    static readonly Control arayuz;

    static Ortam()
    {
        using var hazir = new ManualResetEventSlim();
        Control kontrol = null;
        Exception hata = null;
        var ipl = new Thread(() =>
        {
            try
            {
                kontrol = new Control();
                _ = kontrol.Handle;
            }
            catch (Exception e)
            {
                // No display: the tests fail with this reason rather than wait for the thread.
                hata = e;
                return;
            }
            finally
            {
                hazir.Set();
            }
            Application.Run();
        });
        ipl.SetApartmentState(ApartmentState.STA);
        ipl.IsBackground = true;
        ipl.Start();
        hazir.Wait();
        arayuz = hata == null ? kontrol : throw new InvalidOperationException("Arayüz ipliği başlamadı", hata);
    }

    /// <summary>
    /// Runs on the UI thread and waits for it; BeginInvoke for what opens a modal window.
    /// </summary>
    public static T Arayuzde<T>(Func<T> islem) => (T)arayuz.Invoke(islem);

    public static void Arayuzde(Action islem) => arayuz.Invoke(islem);

    public static void ArayuzdeBaslat(Action islem) => arayuz.BeginInvoke(islem);

    public static T Bekle<T>(Func<T> deger, int saniye = 60) where T : class
    {
        var son = DateTime.Now.AddSeconds(saniye);
        while (DateTime.Now < son)
        {
            var sonuc = Arayuzde(deger);
            if (sonuc != null)
                return sonuc;
            Thread.Sleep(100);
        }
        throw new TimeoutException("Beklenen durum oluşmadı");
    }

    public static T Alan<T>(object nesne, string ad) =>
        (T)nesne.GetType().GetField(ad, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(nesne);

    public static T FormAc<T>(Func<T> olustur) where T : System.Windows.Forms.Form =>
        Arayuzde(() =>
        {
            var form = olustur();
            form.Show();
            return form;
        });

    /// <summary>
    /// Presses a button of the form and waits until its job is over (the form is no longer busy).
    /// </summary>
    public static void Tikla(Form.Rapor rapor, string dugme)
    {
        Arayuzde(() => Alan<Button>(rapor, dugme).PerformClick());
        Bekle(() => Alan<bool>(rapor, "_mesgul") ? null : "");
    }

    /// <summary>
    /// The text of the open alert with this caption; the alert is closed.
    /// </summary>
    public static string Uyari(string baslik) => Bekle(() =>
    {
        var uyari = Application.OpenForms.Cast<System.Windows.Forms.Form>()
            .FirstOrDefault(f => f.GetType() == typeof(System.Windows.Forms.Form) && f.Text == baslik);
        var metin = uyari?.Controls[0].Text;
        uyari?.Close();
        return metin;
    });

    /// <summary>
    /// The text of the open message box (Mono keeps it in msgbox_text); it is answered with the
    /// given button.
    /// </summary>
    public static string MesajKutusu(DialogResult cevap) => Bekle(() =>
    {
        var kutu = Application.OpenForms.Cast<System.Windows.Forms.Form>().FirstOrDefault(f => f.GetType().Name == "MessageBoxForm");
        if (kutu == null)
            return null;
        var metin = Alan<string>(kutu, "msgbox_text");
        kutu.DialogResult = cevap;
        return metin;
    });

    public static void FormlariKapat() => Arayuzde(() =>
    {
        foreach (var form in Application.OpenForms.Cast<System.Windows.Forms.Form>().ToList())
            form.Dispose();
    });

    /// <summary>
    /// Settings that point at this machine's servers, with the automatic send off. Under the test
    /// host Mono reads the host's own .config, not App.config, so ServerIp is set here as App.config
    /// sets it.
    /// </summary>
    public static void AyarlariHazirla(string protokol = "FTP")
    {
        var ayar = Settings.Default;
        ayar["ServerIp"] = "127.0.0.1";
        ayar["SqlServerPort"] = "3306";
        ayar.RemoteFtpProtocol = protokol;
        ayar.RemoteFtpAddress = "127.0.0.1";
        ayar.RemoteFtpPort = protokol == "FTP" ? FtpPort : 22;
        ayar.RemoteFtpUserName = protokol == "FTP" ? FtpKullanici : "root";
        ayar.RemoteFtpPassword = protokol == "FTP" ? FtpParola : SftpParola;
        ayar.RemoteFtpRootDir = "/DataTransfer/Dialer_Data";
        ayar.RemoteFtpEnabled = false;
        ayar.RemoteFtpReportTime = new TimeSpan(19, 30, 0);
        Directory.CreateDirectory(Path.Combine(SftpKok, "data/monitor"));
    }

    public static void Calistir(string program, string argumanlar, string girdi = "")
    {
        var bilgi = new ProcessStartInfo(program, argumanlar) { UseShellExecute = false, RedirectStandardInput = true, RedirectStandardError = true };
        using var p = Process.Start(bilgi);
        p.StandardInput.Write(girdi);
        p.StandardInput.Close();
        string hata = p.StandardError.ReadToEnd();
        p.WaitForExit();
        Assert.True(p.ExitCode == 0, program + ": " + hata);
    }

    /// <summary>
    /// Two agents (102 has no name in asterisk.users), two groups, three customers and four calls
    /// over yesterday and today: a call to a number no customer has (dropped), a number two
    /// customers share, a number stored with a trailing space in Phone3, and a CONGESTION call.
    /// Each call's GSM recording is placed on the recording server.
    /// </summary>
    public static void OrnekVeriYukle()
    {
        string b = Bugun.ToString("yyyy-MM-dd"), d = Dun.ToString("yyyy-MM-dd");
        Calistir("mariadb", "", $@"
DELETE FROM asteriskcdrdb.cdr; DELETE FROM phonebook.CrmUsers; DELETE FROM phonebook.Customers;
DELETE FROM phonebook.Groups; DELETE FROM asterisk.users;
INSERT INTO phonebook.CrmUsers VALUES (101, '12345678901'), (102, NULL);
INSERT INTO asterisk.users VALUES ('101', 'Ayşe Yılmaz');
INSERT INTO phonebook.Groups VALUES (1, 'Kurum B'), (2, 'Kurum A');
INSERT INTO phonebook.Customers (RecId, FileNo, Phone0, Phone3, Agent, GroupId) VALUES
 (1, '5001', '05321111111', NULL, 101, 1), (2, '5002', NULL, '05322222222 ', 102, 2), (3, '5003', '05321111111', NULL, 101, 2);
INSERT INTO asteriskcdrdb.cdr (calldate, clid, src, dst, lastapp, duration, billsec, disposition, uniqueid, userfield, hangupside) VALUES
 ('{b} 10:00:00', '""Ayşe"" <101>', '101', '5321111111', 'Dial', 60, 50, 'ANSWERED', '1.1', 'audio:{b}/k1.gsm', 1),
 ('{b} 11:00:00', '""5322222222""', '5322222222', '102', 'Dial', 30, 20, 'ANSWERED', '1.2', 'audio:{b}/k2.gsm', NULL),
 ('{b} 12:00:00', '""Ayşe"" <101>', '101', '5323333333', 'Dial', 10, 0, 'NO ANSWER', '1.3', 'audio:{b}/k3.gsm', 1),
 ('{d} 09:00:00', '""Mehmet"" <102>', '102', '5322222222', 'Dial', 5, 0, 'CONGESTION', '1.4', 'audio:{d}/k4.gsm', 2);");
        foreach (var kayit in new[] { $"{b}/k1", $"{b}/k2", $"{b}/k3", $"{d}/k4" })
        {
            string yol = Path.Combine(SftpKok, "data/monitor", kayit + ".gsm");
            Directory.CreateDirectory(Path.GetDirectoryName(yol));
            Calistir("ffmpeg", $"-nostdin -y -loglevel error -f lavfi -i sine=frequency=440:duration=1 -ar 8000 -ac 1 -c:a gsm {yol}");
        }
    }
}
