/*
 * Builds a call report for a date range, an extension range and an optional institution, shows it
 * in a grid, and exports it. Each exported row's recording is downloaded over SFTP from the sound
 * server, converted to WAV with ffmpeg, and saved with an Excel sheet in a working folder.
 * FtpyeGonderAsync then uploads that sheet and the WAV files to the configured FTP or SFTP server.
 * It runs from the public method or from a one-second timer that sends the current day's report
 * once per day after the configured time. Every long operation goes through TekIslemCalistirAsync,
 * which uses _mesgul and disables the layout so only one runs at a time. _sonuc keeps the last
 * report for the manual Excel export.
 */
using System.ComponentModel;
using System.Diagnostics;
using System.Globalization;
using ConvergeFTP;
using DevExpress.Utils.Menu;
using DevExpress.XtraGrid.Localization;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraSplashScreen;
using SolteLor.Model;
using SolteLor.Servis;
using Serilog;
using System.IO;
using System.Text;
using Versiyon;
using Kurum = SolteLor.Model.Kurum;

namespace SolteLor.Form
{
    /// <summary>
    /// A DevExpress form whose designer code, fields and behaviour all live in this one class;
    /// InitializeComponent wires every event handler used below.
    /// </summary>
    public class Rapor : DevExpress.XtraEditors.XtraForm
    {
        #region [ Alanlar ]

        /// <summary>
        /// Result of the last RaporOlusturAsync call, null until the first one. It is replaced even
        /// when that call fails, so a failed report makes ExceleAktarAsync refuse to export, even
        /// though the grid still shows the earlier rows.
        /// </summary>
        IslemSonuc<List<RaporVerisi>> _sonuc;
        /// <summary>
        /// Time of day after which the timer sends the daily report. TimerOtomatikGonder_Tick
        /// compares only its whole minutes.
        /// </summary>
        TimeSpan _reportTime;

        #endregion

        #region [ Olusturucular ]

        public Rapor()
        {
            InitializeComponent();
        }

        #endregion

        #region [ Olaylar ]

        private void Rapor_Load(object? sender, EventArgs e)
        {
            // Appends the application version to the designer's title, so the title shows both.
            Text += VersiyonServis.UygulamaVersiyonu();
            Log.Information("Rapor formu yüklendi - Versiyon: {Version}", VersiyonServis.UygulamaVersiyonu());

            // Both editors start at today's midnight, so the default range is a single day.
            dateEditBaslangicTarihi.DateTime = DateTime.Now.Date;
            dateEditBitisTarihi.DateTime = DateTime.Now.Date;

            // Debug modunda varsayılan tarih ayarı
            if (System.Diagnostics.Debugger.IsAttached)
            {
                // When a debugger is attached, the start date moves back to a fixed earlier day,
                // so the default range covers a longer stretch of records.
                dateEditBaslangicTarihi.DateTime = new DateTime(2021, 1, 1, 0, 0, 0, DateTimeKind.Utc);
                Log.Information("Debug modu - Başlangıç tarihi ayarlandı: {Date}", dateEditBaslangicTarihi.DateTime);
            }

            // The institution list is loaded before the timer is armed, so an automatic send never
            // starts before the lookup has its data source.
            KurumListesiniDoldur();
            OtomatikGonderimAyariniUygula();
        }

        /// <summary>
        /// Otomatik gönderim ayarını uygular
        /// </summary>
        void OtomatikGonderimAyariniUygula()
        {
            // The timer ticks only when remote sending is switched on in the settings. When it is
            // off, no automatic send ever happens.
            timerOtomatikGonder.Enabled = Properties.Settings.Default.RemoteFtpEnabled;
            _reportTime = Properties.Settings.Default.RemoteFtpReportTime;
            Log.Information("Otomatik gönderim ayarı uygulandı - Otomatik gönderim: {Enabled}, Rapor saati: {ReportTime}", 
                timerOtomatikGonder.Enabled, _reportTime);
        }

        /// <summary>
        /// Kurum listesini veritabanından doldurur
        /// </summary>
        void KurumListesiniDoldur()
        {
            // The first entry has a null GroupId. Choosing it makes SeciliKurumId null, which
            // RaporHazirlaAsync passes on as "no institution filter". The editor's NullText uses
            // the same caption, so an empty selection looks the same.
            List<Kurum> kurumListesi =
            [
                new Kurum() {GroupId = null, GroupName = "Tümü"}
            ];

            var sonuc = RaporVerisiOlusturma.KurumListesiGetir();
            if (sonuc.Basarili)
            {
                // Loaded institutions follow the "all" entry. On failure, the lookup is still
                // bound, holding only that entry.
                kurumListesi.AddRange(sonuc.Veri);
            }
            else
            {
                Log.Error("Kurum listesi alınamadı - Hata: {Mesaj}", sonuc.BasarisizMesaj);
                HataMesajıGöster($"Kurum listesi alınamadı: {sonuc.BasarisizMesaj}");
            }

            lookUpEditKurum.Properties.DataSource = kurumListesi;
        }

        /// <summary>
        /// Seçili kurum ID'sini döndürür
        /// </summary>
        int? SeciliKurumId => lookUpEditKurum.EditValue as int?;

        /// <summary>
        /// Rapor Oluştur butonuna tıklandığında çalışır
        /// </summary>
        private async void SimpleButtonRaporOlustur_Click(object? sender, EventArgs e)
        {
            // RaporOlusturAsync catches its own exceptions, so only failures inside
            // TekIslemCalistirAsync itself can reach this async void handler.
            await TekIslemCalistirAsync(RaporOlusturAsync);
        }

        /// <summary>
        /// Excel'e Aktar butonuna tıklandığında çalışır
        /// </summary>
        private async void SimpleButtonExceleAktar_Click(object? sender, EventArgs e)
        {
            // ExceleAktarAsync also catches its own exceptions, so this handler only needs the
            // single-run guard.
            await TekIslemCalistirAsync(ExceleAktarAsync);
        }

        /// <summary>
        /// Grid'deki raporu FTP'ye gönderir
        /// </summary>
        public async Task GriddekiRaporuFtpyeGonderAsync()
        {
            // Sends whatever list the grid currently shows. When the grid is empty or bound to
            // something else, the cast gives null and FtpyeGonderAsync reports that there is no
            // data.
            await TekIslemCalistirAsync(() => FtpyeGonderAsync(gridControlRapor.DataSource as List<RaporVerisi>));
        }
        #endregion

        #region [ Metotlar ]
        
        /// <summary>
        /// Belirtilen işlemin tek seferde çalışmasını sağlar
        /// </summary>
        async Task TekIslemCalistirAsync(Func<Task> islem)
        {
            // A call made while another operation runs is dropped, not queued. A click during an
            // export does nothing, and the timer checks the same flag before it tries.
            if (_mesgul)
                return;

            _mesgul = true;
            // Disabling the whole layout blocks every editor and button until the operation ends.
            layoutControl1.Enabled = false;

            try
            {
                await islem();
            }
            finally
            {
                // Runs even when islem throws, so the wait form closes, the layout comes back and
                // the flag clears. The exception then continues to the caller.
                BeklemeFormunuKapat();
                layoutControl1.Enabled = true;
                _mesgul = false;
            }
        }
        
        /// <summary>
        /// Rapor oluşturma işlemini yönetir
        /// </summary>
        async Task RaporOlusturAsync()
        {
            try
            {
                // The time of day is dropped from both dates. For example, an end value of 23:59
                // on some day becomes 00:00 of that same day, like the start.
                DateTime baslama = DateOnly.FromDateTime(dateEditBaslangicTarihi.DateTime).ToDateTime(TimeOnly.MinValue);
                DateTime bitis = DateOnly.FromDateTime(dateEditBitisTarihi.DateTime).ToDateTime(TimeOnly.MinValue);

                // The wait form is shown before the background query starts. TekIslemCalistirAsync
                // closes it at the end.
                BeklemeFormunuGöster("Rapor Hazırlanıyor...");

                _sonuc = await RaporHazirlaAsync(baslama, bitis, SeciliKurumId);

                // RaporHazirlaAsync has already shown the error. The grid keeps its previous rows.
                if (!_sonuc.Basarili)
                    return;

                if (_sonuc.Veri.Count == 0)
                {
                    Log.Information("Rapor oluşturuldu ancak veri bulunamadı");
                    BaşarılıMesajıGöster("Belirtilen kriterlere ait kayıt bulunamadı.");
                    // Clearing the grid keeps it from showing rows from an earlier range next to
                    // the "no records" message.
                    gridControlRapor.DataSource = null;
                    return;
                }

                Log.Information("Rapor başarıyla oluşturuldu - Kayıt sayısı: {Count}", _sonuc.Veri.Count);
                // The grid is bound to the same list that _sonuc holds, so the grid export and the
                // manual export see the same rows.
                gridControlRapor.DataSource = _sonuc.Veri;
            }
            catch (Exception ex)
            {
                Log.Error(ex, "Rapor oluşturma sırasında beklenmeyen hata");
                HataMesajıGöster($"Beklenmeyen bir hata oluştu: {ex.Message}");
            }
        }

        /// <summary>
        /// Rapor verisini hazırlar
        /// </summary>
        async Task<IslemSonuc<List<RaporVerisi>>> RaporHazirlaAsync(DateTime baslama, DateTime bitis, int? groupId)
        {
            // The spin editors are limited to integers from 100 to 9000, which always fits in a
            // short.
            short dahiliBaslangic = (short)spinEditDahiliBaslangic.Value;
            short dahiliBitis = (short)spinEditDahiliBitis.Value;
            Log.Information("Rapor hazırlanıyor - Başlangıç: {BaslangicTarihi}, Bitiş: {BitisTarihi}, Dahili: {DahiliBaslangic}-{DahiliBitis}, Kurum: {GroupId}",
                baslama, bitis, dahiliBaslangic, dahiliBitis, groupId);

            // The query runs on a pool thread so the UI stays responsive. All control values were
            // read above, on the UI thread.
            var sonuc = await Task.Run(() =>
            {
                return RaporVerisiOlusturma.TarihAraligindaRaporuHazirla(baslama, bitis, dahiliBaslangic, dahiliBitis, groupId);
            });

            // The await resumes on the UI thread, so the alert can be shown from here. The failed
            // result is still returned so callers can stop.
            if (!sonuc.Basarili)
            {
                Log.Error("Rapor hazırlama başarısız - Hata: {Mesaj}", sonuc.BasarisizMesaj);
                HataMesajıGöster($"Rapor hazırlama işlemi sırasında hata oluştu: {sonuc.BasarisizMesaj}");
            }

            return sonuc;
        }

        void BeklemeFormunuKapat()
        {
            // The guard lets both TekIslemCalistirAsync and ExportToExcelFile call this whether or
            // not a wait form is open.
            if (splashScreenManager2.IsSplashFormVisible)
                splashScreenManager2.CloseWaitForm();
        }

        /// <summary>
        /// Opens the wait form only if none is showing, then sets its caption and the fixed
        /// description.
        /// </summary>
        void BeklemeFormunuGöster(string başlık)
        {
            if (!splashScreenManager2.IsSplashFormVisible)
                splashScreenManager2.ShowWaitForm();

            splashScreenManager2.SetWaitFormCaption(başlık);
            splashScreenManager2.SetWaitFormDescription("Lütfen Bekleyiniz...");
        }

        /// <summary>
        /// Used for per-item progress. It changes only the caption of an open wait form, and opens
        /// one if none is showing.
        /// </summary>
        void BeklemeFormuMesajGuncelle(string yeniBaslik)
        {
            if (splashScreenManager2.IsSplashFormVisible)
                splashScreenManager2.SetWaitFormCaption(yeniBaslik);
            else
                BeklemeFormunuGöster(yeniBaslik);
        }

        void SimpleButtonFtpAyarlari_Click(object? sender, EventArgs e)
        {
            try
            {
                Log.Information("FTP ayarları formu açılıyor");
                // The dialog is modal and does not go through TekIslemCalistirAsync. Once it
                // closes, the settings are read again, so a changed enabled flag or report time
                // takes effect without a restart.
                using var formFtpAyar = new FtpAyar();
                formFtpAyar.ShowDialog();
                OtomatikGonderimAyariniUygula();
            }
            catch (Exception ex)
            {
                Log.Error(ex, "FTP ayarları açılırken hata oluştu");
                HataMesajıGöster($"FTP ayarları açılırken bir hata oluştu:\n{ex.Message}");
            }
        }

        /// <summary>
        /// Fires every 1000 ms. For example, with a report time of 18:30 (1110 minutes), a tick at
        /// 18:29:59 gives 1109 and waits, and a tick at 18:30:00 gives 1110 and sends. If the form
        /// starts after 18:30, the first tick sends, because no day has been recorded yet.
        /// </summary>
        async void TimerOtomatikGonder_Tick(object? sender, EventArgs e)
        {
            var simdi = DateTime.Now;
            var dakika = (int) simdi.TimeOfDay.TotalMinutes;
            var bugun = DateOnly.FromDateTime(simdi);

            // Minutes since midnight start again at 0 after midnight, so the next day waits for
            // the report time again.
            var gonderimZamani = dakika >= (int)_reportTime.TotalMinutes;
            // Only a success records the day. Until then, every later tick of the same day can try
            // again.
            var gonderilmedi = _sonOtomatikGonderimGunu != bugun;

            // The field starts as DateTime's default value, so the first attempt is never held
            // back. After a failure it moves five minutes ahead.
            var denemeZamani = simdi >= _sonrakiOtomatikDenemeZamani; // Başarısız olmuşsa beş dakika beklet

            // Zamanı geldiğinde ve daha önce gönderilmediyse gönder
            if (gonderimZamani && gonderilmedi && denemeZamani && !_mesgul)
            {
                // The timer keeps firing while this awaits. The _mesgul check above, and the one
                // inside TekIslemCalistirAsync, stop overlapping runs.
                await TekIslemCalistirAsync(async () => 
                {
                    // Sends the single day on which the tick fired, with start and end both at
                    // that day's midnight.
                    bool sonuc = await OtomatikGonderAsync(simdi.Date);
                    if (sonuc)
                    {
                        _sonOtomatikGonderimGunu = bugun;
                    }
                    else
                    {
                        _sonrakiOtomatikDenemeZamani = DateTime.Now.AddMinutes(5);
                        Log.Warning("Otomatik gönderim başarısız, {Zaman} tekrar denenecek", _sonrakiOtomatikDenemeZamani);
                    }
                });
            }
            else if (sonDakika != dakika)
            {
                // Runs once per minute change, so the wait is logged at most once a minute. This
                // also covers ticks skipped because an operation was busy or a retry was pending.
                Log.Information("Otomatik gönderim zamanı bekleniyor - Rapor saati: {ReportTime}", _reportTime);
                sonDakika = dakika;
            }
        }

        /// <summary>
        /// Belirtilen gün için otomatik FTP gönderimi yapar
        /// </summary>
        /// <returns>Gönderim başarılıysa true, değilse false</returns>
        async Task<bool> OtomatikGonderAsync(DateTime gun)
        {
            try
            {
                Log.Information("Otomatik rapor gönderimi başlatılıyor - Saat: {ReportTime}", _reportTime);
                
                // A null group means all institutions. The extension range is read from the spin
                // editors as they stand when the send starts.
                var sonuc = await RaporHazirlaAsync(gun, gun, null);
                if (!sonuc.Basarili)
                    return false;

                Log.Information("Otomatik rapor hazırlandı - Kayıt sayısı: {Count}", sonuc.Veri.Count);

                // A day with no records counts as a success without any upload, so that day is
                // marked done. The short-circuit skips FtpyeGonderAsync entirely.
                bool gonderimBasarili = sonuc.Veri.Count == 0 || await FtpyeGonderAsync(sonuc.Veri);

                Log.Information("Otomatik rapor gönderimi tamamlandı - Başarılı: {Basarili}", gonderimBasarili);

                return gonderimBasarili;
            }
            catch (Exception ex)
            {
                Log.Error(ex, "Otomatik ftp gönderimi sırasında hata oluştu");
                // Returning false makes the tick schedule another try five minutes later.
                HataMesajıGöster("Otomatik ftp gönderimi sırasında hata oluştu");
                return false;
            }
        }

        /// <summary>
        /// Opens an SFTP connection on port 22 to the address from the settings, for downloading
        /// recordings. If the connection fails, the client is disposed before the exception is
        /// rethrown, so callers never hold an unconnected client.
        /// </summary>
        async static Task<FileTransferClient> SesSunucusunaBaglanAsync()
        {
            string host = Properties.Settings.Default.ServerIp;
            Log.Information("SFTP sunucusuna bağlanılıyor - Adres: {ServerIp}", host);

            UnifiedFileTransferConfig config = new()
            {
                Protocol = FileTransferProtocol.Sftp,
                Host = host,
                Port = 22,
                UserName = "root",
                Password = "<SFTP_PASSWORD>",
            };

            var ftpClient = new FileTransferClient(config);
            try
            {
                await ftpClient.ConnectAsync();
            }
            catch
            {
                await ftpClient.DisposeAsync();
                throw;
            }

            Log.Information("SFTP sunucusuna bağlandı");
            return ftpClient;
        }

        /// <summary>
        /// Accepts null. Dispose errors are only logged, so when this runs inside a catch block,
        /// the original exception is the one that continues.
        /// </summary>
        async static Task BaglantiyiKapatAsync(FileTransferClient? baglanti)
        {
            if (baglanti == null) return;

            try
            {
                await baglanti.DisposeAsync();
            }
            catch (Exception ex)
            {
                Log.Warning(ex, "Ses sunucusu bağlantısı kapatılırken hata oluştu");
            }
        }

        /// <summary>
        /// Works in three passes: it builds local target paths, downloads and converts each
        /// recording, then writes every row to Excel. A failed row is still written to the sheet,
        /// with an empty CallRecordPath. It returns the rows whose WAV was produced, for
        /// FtpyeGonderAsync to upload. hataSorusuGoster chooses between asking to open the error
        /// file and a plain alert.
        /// </summary>
        async Task<List<CevrilmisSesDosyasi>> ExportToExcelFile(
            List<RaporVerisi> kaynakVeri,
            string excelFileName,
            string filePath,
            bool hataSorusuGoster
            )
        {
            Log.Information("Excel export başlatılıyor - Dosya: {FileName}, Yol: {FilePath}", excelFileName, filePath);

            // Veriyi kopyasını al
            var veri = kaynakVeri.Select(v => v.Kopyala()).ToList();

            Log.Information("Export edilecek veri sayısı: {Count}", veri.Count);

            // Remote prefix on the sound server. For example, "rec/a.mp3" or "/rec/a.mp3" both
            // become "/data/monitor/rec/a.mp3", because the leading slashes are trimmed first.
            const string serverUriHeader = "/data/monitor/";

            List<string> indirmeHatalari = [];

            // Çevrilmiş ses dosyalarının listesi
            List<CevrilmisSesDosyasi> cevrilmisSesDosyalari = [];

            BeklemeFormunuGöster("Excel verisi aktarılıyor...");

            foreach (var item in veri)
            {
                try
                {
                    string yol = item.CallRecordPath.TrimStart('/');
                    item.CallRecordPath = serverUriHeader + yol;
                    // The invariant culture makes "/" the date separator, so the split always
                    // gives year, month and day, each zero-padded, whatever the machine's culture.
                    string[] parcalar = [ "Ses", .. item.CallConnectedDate.ToString("yyyy/MM/dd", CultureInfo.InvariantCulture).Split('/') ];
                    string dosyaKok = Path.Combine(parcalar);
                    // For example, CallID 42, PhoneNo 123 and AgentName "A B" give "42_0123_AB"
                    // before cleanup. The local target becomes Ses\yyyy\MM\dd\42_0123_AB, with no
                    // extension yet.
                    string dosyaAdi = KlasorServis.DosyaAdiTemizle($"{item.CallID}_0{item.PhoneNo}_{item.AgentName.Replace(" ", "")}");
                    dosyaKok = Path.Combine(dosyaKok, dosyaAdi);
                    item.TargetRecordPath = dosyaKok;
                }
                catch (Exception ex)
                {
                    // A record that fails here keeps no TargetRecordPath, not even the one the
                    // report gave it. Its download step below then fails too and is counted there.
                    item.TargetRecordPath = null;
                    indirmeHatalari.Add($"Ön hazırlık hatası: {ex.Message}");
                }
            }

            // indirmeHataSayisi counts only second-pass failures. indirmeHatalari also holds the
            // first-pass messages, so the file can have more lines than this count.
            int indirmeHataSayisi = 0;
            int islemSayisi = 0;

            Log.Information("Ses dosyaları indirme ve dönüştürme işlemi başlatılıyor - Toplam dosya: {Count}", veri.Count);

            // One connection is reused for all records. It is opened lazily, and dropped and
            // reopened after any connect or download error.
            FileTransferClient? ftpClient = null;
            try
            {
                foreach (var item in veri)
                {
                    islemSayisi++;
                    // The shown path is empty for a record whose preparation failed.
                    BeklemeFormuMesajGuncelle($"İndiriliyor: {islemSayisi}/{veri.Count} -> {item.TargetRecordPath}");

                    try
                    {
                        // The local file keeps the remote recording's extension until the
                        // conversion. A record with no TargetRecordPath throws here and is counted
                        // in the catch below.
                        string sourceExt = Path.GetExtension(item.CallRecordPath);
                        string targetRecordFileName = (item.TargetRecordPath ?? throw new InvalidOperationException("Ön hazırlık yapılamadı.")) + sourceExt;
                        string filePathName = Path.Combine(filePath, targetRecordFileName);

                        var directory = Path.GetDirectoryName(filePathName)!;
                        // Creates the dated folders under filePath. It does nothing if they
                        // already exist.
                        Directory.CreateDirectory(directory);

                        Log.Information("Dosya indirme başlatılıyor - Kaynak: {Source}, Hedef: {Dest}", item.CallRecordPath, filePathName);
                        try
                        {
                            if (ftpClient == null)
                            {
                                ftpClient = await SesSunucusunaBaglanAsync();
                            }

                            await ftpClient.DownloadAsync(item.CallRecordPath, filePathName);
                        }
                        catch (Exception)
                        {
                            // Any connect or download error drops the connection, so the next
                            // record starts with a fresh one. The rethrow sends this record to the
                            // per-record catch.
                            await BaglantiyiKapatAsync(ftpClient);
                            ftpClient = null;

                            throw;
                        }

                        Log.Information("Dosya başarıyla indirildi - Boyut: {Size} bytes", new FileInfo(filePathName).Length);

                        #region WAV Formatına Çevir

                        // The WAV gets the same name as the download, with only the extension
                        // swapped, so FtpyeGonderAsync can find it as TargetRecordPath plus
                        // ".wav".
                        string outFilePathName = Path.ChangeExtension(filePathName, ".wav");
                        Log.Information("WAV formatına dönüştürülüyor - Dosya: {FileName}", Path.GetFileName(outFilePathName));

                        await RunFfmpegConversionAsync(filePathName, outFilePathName);

                        Log.Information("Dönüştürme tamamlandı - Dosya: {FileName}", Path.GetFileName(outFilePathName));

                        // Reached only after ffmpeg returns 0, so the downloaded source is deleted
                        // only once a WAV exists.
                        File.Delete(filePathName);

                        #endregion

                        // Dönüştürülen asıl dosyanın yolunu sakla
                        string cevirilenRemoteDir = SesKökDiziniOluştur(Properties.Settings.Default.RemoteFtpRootDir, item.CallStartDate);
                        // CallRecordPath is rewritten to the remote WAV location in forward
                        // slashes, built from CallStartDate by SesKökDiziniOluştur. The Excel
                        // sheet then points to where FtpyeGonderAsync uploads that file.
                        var fi = new FileInfo(outFilePathName);
                        string newFileName = Path.Combine(cevirilenRemoteDir, fi.Name);
                        item.CallRecordPath = newFileName.Replace(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar);

                        // Only records that got this far are returned for upload.
                        cevrilmisSesDosyalari.Add(new CevrilmisSesDosyasi()
                        {
                            CallStartDate = item.CallStartDate,
                            TargetRecordPath = item.TargetRecordPath,
                        });
                    }
                    catch (Exception ex)
                    {
                        Log.Error(ex, "Dosya işlenirken hata oluştu - CallID: {CallID}", item.CallID);

                        // ses dosyasının hatalı olduğunu belirt
                        item.CallRecordPath = "";

                        // The short pause slows retries after a failing record, which also means
                        // reconnecting to the server.
                        indirmeHatalari.Add(ex.Message);
                        indirmeHataSayisi++;

                        await Task.Delay(500);
                    }
                }
            }
            finally
            {
                // Closes the shared download connection on every exit from the loop.
                await BaglantiyiKapatAsync(ftpClient);
            }

            Log.Information("Excel dosyası oluşturuluyor - Dosya: {ExcelFileName}", excelFileName);

            await Task.Run(() =>
            {
                // The sheet is written on a pool thread. It holds all rows, including those whose
                // CallRecordPath was emptied.
                ExcelOkumaYazma.YeniExcelDosyasiYarat(Path.Combine(filePath, excelFileName), veri, "OutSrc_DialerData_temp");
            });

            Log.Information("Excel dosyası oluşturuldu - Başarılı: {Success}, Hatalı: {Error}",
                veri.Count - indirmeHataSayisi, indirmeHataSayisi);

            // The wait form is closed before any message box, so the box is not left behind it.
            BeklemeFormunuKapat();

            if (indirmeHataSayisi > 0)
            {
                Log.Warning("Ses dosyaları işlenirken {ErrorCount} adet hata oluştu", indirmeHataSayisi);
                // The relative path writes hatalar.txt to the process's current directory,
                // replacing the file from the previous run.
                File.WriteAllLines("hatalar.txt", indirmeHatalari);

                // The FTP path passes false and gets a non-blocking alert. The manual export
                // passes true and is asked whether to open the file.
                if (!hataSorusuGoster)
                {
                    HataMesajıGöster($"{indirmeHataSayisi} ses dosyası işlenemedi, ayrıntılar hatalar.txt dosyasında.");
                }
                else if (MessageBox.Show("Sesleri indirirken hatalar oluştu. Hata detaylarını görmek ister misiniz?", "Uyarı",
                MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes)
                {
                    Process.Start("notepad.exe", "hatalar.txt");
                }
            }
            else
            {
                Log.Information("Tüm ses dosyaları başarıyla işlendi");
            }

            return cevrilmisSesDosyalari;
        }
        
        /// <summary>
        /// Verilen ses kayıt dosyasını ffmpeg ile S16LE biçiminde WAV'a dönüştürür.
        /// </summary>
        static async Task RunFfmpegConversionAsync(string infile, string outfile)
        {
            // ffmpeg runs from the application's startup folder and converts to 16-bit stereo WAV.
            using var p = new Process();
            p.StartInfo.WorkingDirectory = Application.StartupPath;
            p.StartInfo.FileName = "ffmpeg.exe";
            // ArgumentList quotes each item separately, so paths with spaces need no manual
            // quoting. The output is stereo 16-bit PCM WAV, and -y lets an export run again
            // convert over the WAV that an earlier run left.
            foreach (var arguman in new[] { "-i", infile, "-f", "wav", "-ac", "2", "-acodec", "pcm_s16le", "-y", outfile })
                p.StartInfo.ArgumentList.Add(arguman);
            // Under a debugger the ffmpeg window stays visible. Otherwise it is hidden.
            p.StartInfo.WindowStyle = System.Diagnostics.Debugger.IsAttached ? ProcessWindowStyle.Normal : ProcessWindowStyle.Hidden;
            p.Start();

            // Waits asynchronously, so the UI thread stays free during long conversions.
            await p.WaitForExitAsync();

            // A failed conversion fails the record, so its source is kept and it is counted as an
            // error.
            if (p.ExitCode != 0)
                throw new InvalidOperationException($"ffmpeg {p.ExitCode} koduyla çıktı: {Path.GetFileName(infile)}");
        }

        #region [ FTP ]

        /// <summary>
        /// Builds the remote folder for a call date, with year, month and day as plain unpadded
        /// numbers. For example, month 3 and day 5 with root "out" give "out/Ses/&lt;year&gt;/3/5".
        /// An empty or "/" root gives "&lt;year&gt;/3/5" with no "Ses" segment. Local folders, by
        /// contrast, use zero-padded months and days.
        /// </summary>
        static string SesKökDiziniOluştur(
            string hedefKok,
            DateTime tarih)
        {
            string result;
            if (string.IsNullOrEmpty(hedefKok) || string.Compare(hedefKok, "/", true) == 0)
            {
                result = Path.Combine(tarih.Year.ToString(), tarih.Month.ToString(), tarih.Day.ToString());
            }
            else
            {
                result = Path.Combine(hedefKok, "Ses", tarih.Year.ToString(), tarih.Month.ToString(), tarih.Day.ToString());
            }

            // Path.Combine uses backslashes on Windows. They are turned into forward slashes for
            // the remote server.
            result = result.Replace("\\", "/");

            return result;
        }
        
        /// <summary>
        /// Exports the list into the working folder, connects with the FTP settings, uploads the
        /// Excel sheet to the root and then uploads each converted WAV into its date folder. It
        /// returns true even when some local WAV files were missing and skipped. Any exception
        /// shows an alert and returns false.
        /// </summary>
        async Task<bool> FtpyeGonderAsync(List<RaporVerisi>? veri)
        {
            Log.Information("FTP/SFTP gönderim işlemi başlatılıyor");

            if (veri == null || veri.Count == 0)
            {
                Log.Information("Aktarılacak veri bulunamadı.");
                BaşarılıMesajıGöster("Aktarılacak veri bulunamadı.");
                // OtomatikGonderAsync never calls this with an empty list, so this branch is
                // reached only from the grid's public send.
                return false;
            }

            try
            {
                string directory = KlasorServis.CalismaKlasoruOlustur();
                Log.Information("Çalışma dizini: {Directory}", directory);
                const string fileName = "Dialer_Data_Import.xlsx";
                string resultFileName = Path.Combine(directory, fileName);

                // Excel dosyasını oluştur ve sonucu al
                List<CevrilmisSesDosyasi> files = await ExportToExcelFile(veri, fileName, directory, false);
                // Without the sheet, nothing is uploaded and no connection is opened.
                if (!File.Exists(resultFileName))
                {
                    Log.Warning("Excel dosyası bulunamadı: {FileName}", resultFileName);
                    return false;
                }

                string hedefKok = SolteLor.Properties.Settings.Default.RemoteFtpRootDir;

                var config = FtpServis.AyarOlustur(
                    Properties.Settings.Default.RemoteFtpProtocol,
                    Properties.Settings.Default.RemoteFtpAddress,
                    Properties.Settings.Default.RemoteFtpPort,
                    Properties.Settings.Default.RemoteFtpUserName,
                    Properties.Settings.Default.RemoteFtpPassword
                );
                var protocol = config.Protocol;
                Log.Information("FTP bağlantısı kuruluyor - Protokol: {Protocol}, Host: {Host}:{Port}, Kullanıcı: {UserName}",
                    protocol, config.Host, config.Port, config.UserName);

                // A failure to connect is caught by the outer catch. The finally below disposes
                // the client on every path after this line.
                var ftpClient = new FileTransferClient(config);

                try
                {
                    await ftpClient.ConnectAsync();
                    Log.Information("FTP sunucusuna başarıyla bağlanıldı");

                    BeklemeFormunuGöster("Dizinler hazırlanıyor...");

                    // Excel dosyasını yükle
                    Log.Information("Excel dosyası yükleniyor - Hedef: {HedefKok}", hedefKok);
                    // The root must exist before the sheet can be uploaded into it. An empty root
                    // skips creation.
                    await FtpSunucusundaDizinYoksaOlustur(hedefKok, ftpClient, protocol);

                    // Each part has its slashes trimmed before joining with "/". For example, root
                    // "out/" gives "out/Dialer_Data_Import.xlsx", while an empty or "/" root gives
                    // "/Dialer_Data_Import.xlsx".
                    string excelRemotePath = FtpYoluBirlestir([ hedefKok, fileName ]);
                    await ftpClient.UploadAsync(resultFileName, excelRemotePath);

                    Log.Information("Excel dosyası başarıyla yüklendi: {FileName}", fileName);

                    // Ses dosyalarını yükle
                    Log.Information("Ses dosyaları yüklenmeye başlanıyor - Toplam: {Count}", files.Count);

                    // Bağlantılı dizinleri takip et (hangi ses dosyalarının yollarını oluşturduk)
                    var hazirDizinler = new HashSet<string>();

                    // uploadedCount also numbers the progress caption. skippedCount is only
                    // logged.
                    int uploadedCount = 0;
                    int skippedCount = 0;

                    foreach (var file in files)
                    {
                        // Rebuilds the WAV path produced by ExportToExcelFile from the same
                        // working folder and TargetRecordPath.
                        string localFile = Path.Combine(directory, file.TargetRecordPath + ".wav");
                        var filePathInfo = new FileInfo(localFile);

                        if (!filePathInfo.Exists)
                        {
                            Log.Warning("Ses dosyası bulunamadı: {FileName}", filePathInfo.FullName);
                            skippedCount++;
                            continue;
                        }

                        // Uzak kaynak (source) dizini gir
                        string sesKokDizin = SesKökDiziniOluştur(hedefKok, file.CallStartDate);

                        // Eğer uzak dizin daha önce oluşturulmamışsa oluştur
                        if (!hazirDizinler.Contains(sesKokDizin))
                        {
                            // Each date folder is checked or created once per send. The HashSet
                            // skips it for later files of the same day.
                            await FtpSunucusundaDizinYoksaOlustur(sesKokDizin, ftpClient, protocol);
                            hazirDizinler.Add(sesKokDizin);
                        }

                        // For example, root "out", month 3 and day 5 give
                        // "out/Ses/<year>/3/5/42_0123_AB.wav".
                        string remotePath = FtpYoluBirlestir([ sesKokDizin, filePathInfo.Name ]);

                        // Progress mesajını güncelle
                        BeklemeFormuMesajGuncelle($"Yükleniyor: {uploadedCount + 1}/{files.Count} -> {filePathInfo.Name}");

                        // A failed upload leaves the loop through the outer catch and returns
                        // false. Files already uploaded stay on the server.
                        await ftpClient.UploadAsync(filePathInfo.FullName, remotePath);

                        uploadedCount++;
                        Log.Information("Ses dosyası yüklendi ({Current}/{Total}): {FileName}", 
                            uploadedCount, files.Count, filePathInfo.Name);
                    }

                    Log.Information("FTP yükleme işlemi tamamlandı - Yüklenen: {Uploaded}, Atlanan: {Skipped}", 
                        uploadedCount, skippedCount);

                    BaşarılıMesajıGöster("FTP/SFTP aktarımı tamamlandı.");
                    // Only reached when the sheet and every existing WAV were uploaded.
                    return true;
                }
                finally
                {
                    if (ftpClient != null)
                    {
                        await ftpClient.DisposeAsync();
                    }
                }
            }
            catch (Exception ex)
            {
                Log.Error(ex, "FTP gönderimi sırasında hata oluştu");
                HataMesajıGöster($"FTP gönderimi başarısız oldu: {ex.Message}");
                return false;
            }
        }

        /// <summary>
        /// Hedef_Kok/{YIL}/{AY}/{GÜN} dizinlerini sırayla kontrol edip oluşturur.
        /// Sadece hedef_kok / işareti ile başlatırsak root dizinde işlem yapıyoruz demek oluyor.
        /// </summary>
        static async Task FtpSunucusundaDizinYoksaOlustur(
            string hedefKok,
            FileTransferClient ftp,
            FileTransferProtocol protocol)
        {
            // Does nothing for an empty or whitespace path. Every caller treats that as "use the
            // server's current folder".
            if (string.IsNullOrWhiteSpace(hedefKok))
            {
                Log.Information("Hedef kök dizin boş, dizin oluşturma atlanıyor");
                return;
            }

            Log.Information("FTP dizin yapısı oluşturuluyor: {Path}", hedefKok);

            // UNC / veya \\ lara göre parçalara ayraç işaretlerini ayar
            char sep = '/';
            // Backslashes become "/", and empty segments are dropped. For example, "\out\\Ses\"
            // gives the parts out and Ses.
            string[] parts = hedefKok.Replace('\\', sep).Trim(sep).Split(sep, StringSplitOptions.RemoveEmptyEntries);

            // The two protocols need different existence checks, handled below.
            bool isSftp = protocol == FileTransferProtocol.Sftp;

            // Her parçayı tek tek dene
            string currentPath = isSftp ? sep.ToString() : "";
            foreach (var dirName in parts)
            {
                // The first segment replaces the starting "/", so paths are relative for both
                // protocols. For example, out/Ses/Y is tried as out, then out/Ses, then out/Ses/Y.
                currentPath = string.IsNullOrEmpty(currentPath) || currentPath == sep.ToString() ? dirName : $"{currentPath}{sep}{dirName}";

                try
                {
                    if (isSftp)
                    {
                        // SFTP'de dizini listedemeyi dene
                        try
                        {
                            // For SFTP, a successful listing means the folder exists. Only a
                            // not-found error leads to creating it. Any other error goes to the
                            // outer catch.
                            await ftp.ListDirectoryAsync(currentPath);
                            Log.Debug("SFTP dizin mevcut: {Path}", currentPath);
                        }
                        catch (Renci.SshNet.Common.SftpPathNotFoundException ex)
                        {
                            Log.Debug(ex, "SFTP dizin mevcut değil, oluşturulacak: {Path}", currentPath);
                            await ftp.CreateDirectoryAsync(currentPath);
                            Log.Information("SFTP dizin oluşturuldu: {Path}", currentPath);
                        }
                    }
                    else
                    {
                        // FTP'de dizin oluşturmayı dene
                        try
                        {
                            // For FTP, creation is tried directly. Only errors whose message
                            // contains one of the two phrases count as "already exists". Any other
                            // error stops the walk.
                            await ftp.CreateDirectoryAsync(currentPath);
                            Log.Information("FTP dizin oluşturuldu: {Path}", currentPath);
                        }
                        catch (Exception ex) when (ex.Message.Contains("File exists") || ex.Message.Contains("already exists"))
                        {
                            Log.Debug(ex, "FTP dizin zaten mevcut: {Path}", currentPath);
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Hata durumunda daha detaylı bilgi
                    Log.Error(ex, "Dizin oluşturma hatası: {Path}", currentPath);
                    // Wraps the error with the failing path. In FtpyeGonderAsync this ends the
                    // whole send.
                    throw new InvalidOperationException($"Dizin oluşturulamadı: {currentPath}", ex);
                }
            }

            Log.Information("FTP dizin yapısı başarıyla oluşturuldu: {Path}", hedefKok);
        }

        /// <summary>
        /// FTP ve SFTP için evrensel yol birleştirme
        /// </summary>
        static string FtpYoluBirlestir(params string[] paths)
        {
            // Path.Combine kullanmıyoruz, her zaman / kullan
            return string.Join("/", paths.Select(p => p.Replace('\\', '/').Trim('/')));
        }
        #endregion

        #region [ Excele Aktar ]

        /// <summary>
        /// Only right-clicks go on. The hit test is done in the view's own coordinates.
        /// </summary>
        void GridViewRapor_MouseDown(object? sender, MouseEventArgs e)
        {
            var view = sender as GridView;

            if (e.Button != MouseButtons.Right)
                return;

            // The handler is attached only to gridViewRapor, so the sender is that view.
            var hi = view!.CalcHitInfo(new Point(e.X, e.Y));
            DoShowMenu(hi);
        }

        static void DoShowMenu(GridHitInfo hi)
        {
            // Shows the menu only over a column header. Clicks on rows or empty space do nothing.
            if (hi.HitTest != GridHitTest.Column)
                return;

            // A new column menu is built for each click, for the view and column under the
            // pointer.
            var menu = new GridViewColumnButtonMenu(hi.View);
            menu.Init(hi);
            menu.Show(hi.HitPoint);
        }

        /// <summary>
        /// Excel'e veri aktarma işlemini yönetir
        /// </summary>
        async Task ExceleAktarAsync()
        {
            // Exports _sonuc, not the grid. It needs the last report to have succeeded and to have
            // returned at least one row.
            try
            {
                Log.Information("Manuel Excel export işlemi başlatıldı");

                if (_sonuc == null || !_sonuc.Basarili || _sonuc.Veri.Count == 0)
                {
                    Log.Warning("Excel export için veri bulunamadı");
                    HataMesajıGöster("Aktarılacak veri bulunamadı.");
                    return;
                }

                // Çalışma klasörünün var olduğundan emin ol
                string directory = KlasorServis.CalismaKlasoruOlustur();
                const string excelFileName = "Dialer_Data_Export.xlsx";

                Log.Information("Excel export dizini: {Directory}", directory);

                // Excel'e aktarma işlemi
                await ExportToExcelFile(_sonuc.Veri, excelFileName, directory, true);

                // ExportToExcelFile returns normally even when some recordings failed, so this
                // message also appears after partial failures. Those failures were reported
                // separately.
                BaşarılıMesajıGöster("Rapor başarıyla dışa aktarıldı.");

                Log.Information("Manuel Excel export başarıyla tamamlandı");

                // Explorer'da dizini aç
                if (Directory.Exists(directory))
                {
                    // Opens the working folder in Explorer, if it exists.
                    Process.Start("explorer.exe", directory);
                }
            }
            catch (Exception ex)
            {
                Log.Error(ex, "Excel aktarımı sırasında hata oluştu");
                HataMesajıGöster($"Excel aktarımı sırasında bir hata oluştu:\n{ex.Message}");
            }
        }

        #endregion



        void HataMesajıGöster(String mesaj)
        {
            // Shows a non-modal alert popup over this form, built from the HTML template set in
            // InitializeComponent.
            alertControlMesaj.Show(this, "Hata", mesaj);
        }

        void BaşarılıMesajıGöster(String mesaj)
        {
            // Same alert popup as for errors, with a success title.
            alertControlMesaj.Show(this, "Başarılı", mesaj);
        }

        #endregion

        #region [ IDisposable ]

        protected override void Dispose(bool disposing)
        {
            // Disposes the components container, which owns the timer and the alert control.
            if (disposing && (components != null))
                components.Dispose();
            base.Dispose(disposing);
        }

        #endregion

        #region [ Arayüz ]

        /// <summary>
        /// Designer layout. It sets the integer spin editors to 100–9000 and binds the lookup to
        /// GroupId with GroupName shown. It creates the timer at 1000 ms but leaves it disabled
        /// until OtomatikGonderimAyariniUygula. The date values set here are replaced in
        /// Rapor_Load.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            var resources = new ComponentResourceManager(typeof(Rapor));
            layoutControl1 = new DevExpress.XtraLayout.LayoutControl();
            gridControlRapor = new DevExpress.XtraGrid.GridControl();
            gridViewRapor = new DevExpress.XtraGrid.Views.Grid.GridView();
            dateEditBaslangicTarihi = new DevExpress.XtraEditors.DateEdit();
            dateEditBitisTarihi = new DevExpress.XtraEditors.DateEdit();
            spinEditDahiliBaslangic = new DevExpress.XtraEditors.SpinEdit();
            spinEditDahiliBitis = new DevExpress.XtraEditors.SpinEdit();
            lookUpEditKurum = new DevExpress.XtraEditors.LookUpEdit();
            simpleButtonRaporOlustur = new DevExpress.XtraEditors.SimpleButton();
            simpleButtonFtpAyarlari = new DevExpress.XtraEditors.SimpleButton();
            simpleButtonExceleAktar = new DevExpress.XtraEditors.SimpleButton();
            Root = new DevExpress.XtraLayout.LayoutControlGroup();
            layoutControlItem1 = new DevExpress.XtraLayout.LayoutControlItem();
            layoutControlItem2 = new DevExpress.XtraLayout.LayoutControlItem();
            layoutControlItem3 = new DevExpress.XtraLayout.LayoutControlItem();
            layoutControlItem4 = new DevExpress.XtraLayout.LayoutControlItem();
            layoutControlItem5 = new DevExpress.XtraLayout.LayoutControlItem();
            layoutControlItem6 = new DevExpress.XtraLayout.LayoutControlItem();
            layoutControlItem7 = new DevExpress.XtraLayout.LayoutControlItem();
            layoutControlItem8 = new DevExpress.XtraLayout.LayoutControlItem();
            layoutControlItem9 = new DevExpress.XtraLayout.LayoutControlItem();
            emptySpaceItem1 = new DevExpress.XtraLayout.EmptySpaceItem();
            emptySpaceItem2 = new DevExpress.XtraLayout.EmptySpaceItem();
            timerOtomatikGonder = new System.Windows.Forms.Timer(components);
            splashScreenManager2 = new DevExpress.XtraSplashScreen.SplashScreenManager(this, typeof(WaitForm1), true, true);
            alertControlMesaj = new DevExpress.XtraBars.Alerter.AlertControl(components);
            ((System.ComponentModel.ISupportInitialize)layoutControl1).BeginInit();
            layoutControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)gridControlRapor).BeginInit();
            ((System.ComponentModel.ISupportInitialize)gridViewRapor).BeginInit();
            ((System.ComponentModel.ISupportInitialize)dateEditBaslangicTarihi.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)dateEditBaslangicTarihi.Properties.CalendarTimeProperties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)dateEditBitisTarihi.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)dateEditBitisTarihi.Properties.CalendarTimeProperties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)spinEditDahiliBaslangic.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)spinEditDahiliBitis.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)lookUpEditKurum.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)Root).BeginInit();
            ((System.ComponentModel.ISupportInitialize)layoutControlItem1).BeginInit();
            ((System.ComponentModel.ISupportInitialize)layoutControlItem2).BeginInit();
            ((System.ComponentModel.ISupportInitialize)layoutControlItem3).BeginInit();
            ((System.ComponentModel.ISupportInitialize)layoutControlItem4).BeginInit();
            ((System.ComponentModel.ISupportInitialize)layoutControlItem5).BeginInit();
            ((System.ComponentModel.ISupportInitialize)layoutControlItem6).BeginInit();
            ((System.ComponentModel.ISupportInitialize)layoutControlItem7).BeginInit();
            ((System.ComponentModel.ISupportInitialize)layoutControlItem8).BeginInit();
            ((System.ComponentModel.ISupportInitialize)layoutControlItem9).BeginInit();
            ((System.ComponentModel.ISupportInitialize)emptySpaceItem1).BeginInit();
            ((System.ComponentModel.ISupportInitialize)emptySpaceItem2).BeginInit();
            base.SuspendLayout();
            // 
            // layoutControl1
            // 
            layoutControl1.Controls.Add(gridControlRapor);
            layoutControl1.Controls.Add(dateEditBaslangicTarihi);
            layoutControl1.Controls.Add(dateEditBitisTarihi);
            layoutControl1.Controls.Add(spinEditDahiliBaslangic);
            layoutControl1.Controls.Add(spinEditDahiliBitis);
            layoutControl1.Controls.Add(lookUpEditKurum);
            layoutControl1.Controls.Add(simpleButtonRaporOlustur);
            layoutControl1.Controls.Add(simpleButtonFtpAyarlari);
            layoutControl1.Controls.Add(simpleButtonExceleAktar);
            layoutControl1.Dock = DockStyle.Fill;
            layoutControl1.Location = new Point(0, 0);
            layoutControl1.Name = "layoutControl1";
            layoutControl1.OptionsCustomizationForm.DesignTimeCustomizationFormPositionAndSize = new Rectangle(2484, 426, 650, 398);
            layoutControl1.Root = Root;
            layoutControl1.Size = new Size(1305, 728);
            layoutControl1.TabIndex = 0;
            layoutControl1.Text = "layoutControl1";
            // 
            // gridControlRapor
            // 
            gridControlRapor.Location = new Point(12, 62);
            gridControlRapor.MainView = gridViewRapor;
            gridControlRapor.Name = "gridControlRapor";
            gridControlRapor.Size = new Size(1281, 654);
            gridControlRapor.TabIndex = 8;
            gridControlRapor.ViewCollection.AddRange([gridViewRapor]);
            // 
            // gridViewRapor
            // 
            gridViewRapor.GridControl = gridControlRapor;
            gridViewRapor.Name = "gridViewRapor";
            gridViewRapor.OptionsBehavior.ReadOnly = true;
            gridViewRapor.MouseDown += GridViewRapor_MouseDown;
            // 
            // dateEditBaslangicTarihi
            // 
            dateEditBaslangicTarihi.EditValue = new DateTime(2025, 7, 24, 12, 46, 23, 701);
            dateEditBaslangicTarihi.Location = new Point(101, 12);
            dateEditBaslangicTarihi.Name = "dateEditBaslangicTarihi";
            dateEditBaslangicTarihi.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
            dateEditBaslangicTarihi.Properties.Buttons.AddRange([new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)]);
            dateEditBaslangicTarihi.Properties.CalendarTimeProperties.Buttons.AddRange([new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)]);
            dateEditBaslangicTarihi.Size = new Size(72, 20);
            dateEditBaslangicTarihi.StyleController = layoutControl1;
            dateEditBaslangicTarihi.TabIndex = 0;
            // 
            // dateEditBitisTarihi
            // 
            dateEditBitisTarihi.EditValue = new DateTime(2025, 7, 24, 23, 59, 59, 999);
            dateEditBitisTarihi.Location = new Point(266, 12);
            dateEditBitisTarihi.Name = "dateEditBitisTarihi";
            dateEditBitisTarihi.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
            dateEditBitisTarihi.Properties.Buttons.AddRange([new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)]);
            dateEditBitisTarihi.Properties.CalendarTimeProperties.Buttons.AddRange([new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)]);
            dateEditBitisTarihi.Size = new Size(74, 20);
            dateEditBitisTarihi.StyleController = layoutControl1;
            dateEditBitisTarihi.TabIndex = 2;
            // 
            // spinEditDahiliBaslangic
            // 
            spinEditDahiliBaslangic.EditValue = new decimal(new int[] { 100, 0, 0, 0 });
            spinEditDahiliBaslangic.Location = new Point(433, 12);
            spinEditDahiliBaslangic.Name = "spinEditDahiliBaslangic";
            spinEditDahiliBaslangic.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
            spinEditDahiliBaslangic.Properties.Buttons.AddRange([new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)]);
            spinEditDahiliBaslangic.Properties.IsFloatValue = false;
            spinEditDahiliBaslangic.Properties.MaskSettings.Set("mask", "d0");
            spinEditDahiliBaslangic.Properties.MaxValue = new decimal(new int[] { 9000, 0, 0, 0 });
            spinEditDahiliBaslangic.Properties.MinValue = new decimal(new int[] { 100, 0, 0, 0 });
            spinEditDahiliBaslangic.Size = new Size(50, 20);
            spinEditDahiliBaslangic.StyleController = layoutControl1;
            spinEditDahiliBaslangic.TabIndex = 3;
            // 
            // spinEditDahiliBitis
            // 
            spinEditDahiliBitis.EditValue = new decimal(new int[] { 9000, 0, 0, 0 });
            spinEditDahiliBitis.Location = new Point(576, 12);
            spinEditDahiliBitis.Name = "spinEditDahiliBitis";
            spinEditDahiliBitis.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
            spinEditDahiliBitis.Properties.Buttons.AddRange([new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)]);
            spinEditDahiliBitis.Properties.IsFloatValue = false;
            spinEditDahiliBitis.Properties.MaskSettings.Set("mask", "d0");
            spinEditDahiliBitis.Properties.MaxValue = new decimal(new int[] { 9000, 0, 0, 0 });
            spinEditDahiliBitis.Properties.MinValue = new decimal(new int[] { 100, 0, 0, 0 });
            spinEditDahiliBitis.Size = new Size(50, 20);
            spinEditDahiliBitis.StyleController = layoutControl1;
            spinEditDahiliBitis.TabIndex = 4;
            // 
            // lookUpEditKurum
            // 
            lookUpEditKurum.Location = new Point(719, 12);
            lookUpEditKurum.Name = "lookUpEditKurum";
            lookUpEditKurum.Properties.Buttons.AddRange([new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)]);
            lookUpEditKurum.Properties.Columns.AddRange([new DevExpress.XtraEditors.Controls.LookUpColumnInfo("GroupName", "Kurum")]);
            lookUpEditKurum.Properties.DisplayMember = "GroupName";
            lookUpEditKurum.Properties.NullText = "Tümü";
            lookUpEditKurum.Properties.ShowHeader = false;
            lookUpEditKurum.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            lookUpEditKurum.Properties.ValueMember = "GroupId";
            lookUpEditKurum.Size = new Size(107, 20);
            lookUpEditKurum.StyleController = layoutControl1;
            lookUpEditKurum.TabIndex = 9;
            // 
            // simpleButtonRaporOlustur
            // 
            simpleButtonRaporOlustur.Location = new Point(830, 12);
            simpleButtonRaporOlustur.Name = "simpleButtonRaporOlustur";
            simpleButtonRaporOlustur.Size = new Size(88, 22);
            simpleButtonRaporOlustur.StyleController = layoutControl1;
            simpleButtonRaporOlustur.TabIndex = 5;
            simpleButtonRaporOlustur.Text = "Rapor Oluştur";
            simpleButtonRaporOlustur.Click += SimpleButtonRaporOlustur_Click;
            // 
            // simpleButtonFtpAyarlari
            // 
            simpleButtonFtpAyarlari.Location = new Point(1203, 12);
            simpleButtonFtpAyarlari.Name = "simpleButtonFtpAyarlari";
            simpleButtonFtpAyarlari.Size = new Size(90, 22);
            simpleButtonFtpAyarlari.StyleController = layoutControl1;
            simpleButtonFtpAyarlari.TabIndex = 7;
            simpleButtonFtpAyarlari.Text = "Ftp Ayarları";
            simpleButtonFtpAyarlari.Click += SimpleButtonFtpAyarlari_Click;
            // 
            // simpleButtonExceleAktar
            // 
            simpleButtonExceleAktar.Location = new Point(1114, 12);
            simpleButtonExceleAktar.Name = "simpleButtonExceleAktar";
            simpleButtonExceleAktar.Size = new Size(85, 22);
            simpleButtonExceleAktar.StyleController = layoutControl1;
            simpleButtonExceleAktar.TabIndex = 6;
            simpleButtonExceleAktar.Text = "Excel'e Aktar";
            simpleButtonExceleAktar.Click += SimpleButtonExceleAktar_Click;
            // 
            // Root
            // 
            Root.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            Root.GroupBordersVisible = false;
            Root.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] { layoutControlItem1, layoutControlItem2, layoutControlItem3, layoutControlItem4, layoutControlItem5, layoutControlItem6, layoutControlItem7, layoutControlItem8, layoutControlItem9, emptySpaceItem1, emptySpaceItem2 });
            Root.Name = "Root";
            Root.Size = new Size(1305, 728);
            Root.TextVisible = false;
            // 
            // layoutControlItem1
            // 
            layoutControlItem1.AppearanceItemCaption.Options.UseTextOptions = true;
            layoutControlItem1.AppearanceItemCaption.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            layoutControlItem1.Control = dateEditBaslangicTarihi;
            layoutControlItem1.Location = new Point(0, 0);
            layoutControlItem1.Name = "layoutControlItem1";
            layoutControlItem1.Size = new Size(165, 26);
            layoutControlItem1.Text = "Başlangıç Tarihi:";
            layoutControlItem1.TextSize = new Size(77, 13);
            // 
            // layoutControlItem2
            // 
            layoutControlItem2.AppearanceItemCaption.Options.UseTextOptions = true;
            layoutControlItem2.AppearanceItemCaption.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            layoutControlItem2.Control = dateEditBitisTarihi;
            layoutControlItem2.Location = new Point(165, 0);
            layoutControlItem2.Name = "layoutControlItem2";
            layoutControlItem2.Size = new Size(167, 26);
            layoutControlItem2.Text = "Bitiş Tarihi:";
            layoutControlItem2.TextSize = new Size(77, 13);
            // 
            // layoutControlItem3
            // 
            layoutControlItem3.AppearanceItemCaption.Options.UseTextOptions = true;
            layoutControlItem3.AppearanceItemCaption.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            layoutControlItem3.Control = spinEditDahiliBaslangic;
            layoutControlItem3.Location = new Point(332, 0);
            layoutControlItem3.Name = "layoutControlItem3";
            layoutControlItem3.Size = new Size(143, 26);
            layoutControlItem3.Text = "Dahili Başlangıç:";
            layoutControlItem3.TextSize = new Size(77, 13);
            // 
            // layoutControlItem4
            // 
            layoutControlItem4.AppearanceItemCaption.Options.UseTextOptions = true;
            layoutControlItem4.AppearanceItemCaption.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            layoutControlItem4.Control = spinEditDahiliBitis;
            layoutControlItem4.Location = new Point(475, 0);
            layoutControlItem4.Name = "layoutControlItem4";
            layoutControlItem4.Size = new Size(143, 26);
            layoutControlItem4.Text = "Dahili Bitiş:";
            layoutControlItem4.TextSize = new Size(77, 13);
            // 
            // layoutControlItem5
            // 
            layoutControlItem5.Control = simpleButtonRaporOlustur;
            layoutControlItem5.Location = new Point(818, 0);
            layoutControlItem5.Name = "layoutControlItem5";
            layoutControlItem5.Size = new Size(92, 26);
            layoutControlItem5.TextSize = new Size(0, 0);
            layoutControlItem5.TextVisible = false;
            // 
            // layoutControlItem6
            // 
            layoutControlItem6.Control = simpleButtonFtpAyarlari;
            layoutControlItem6.Location = new Point(1191, 0);
            layoutControlItem6.Name = "layoutControlItem6";
            layoutControlItem6.Size = new Size(94, 26);
            layoutControlItem6.TextSize = new Size(0, 0);
            layoutControlItem6.TextVisible = false;
            // 
            // layoutControlItem7
            // 
            layoutControlItem7.Control = gridControlRapor;
            layoutControlItem7.Location = new Point(0, 50);
            layoutControlItem7.Name = "layoutControlItem7";
            layoutControlItem7.Size = new Size(1285, 658);
            layoutControlItem7.TextSize = new Size(0, 0);
            layoutControlItem7.TextVisible = false;
            // 
            // layoutControlItem8
            // 
            layoutControlItem8.Control = simpleButtonExceleAktar;
            layoutControlItem8.Location = new Point(1102, 0);
            layoutControlItem8.Name = "layoutControlItem8";
            layoutControlItem8.Size = new Size(89, 26);
            layoutControlItem8.TextSize = new Size(0, 0);
            layoutControlItem8.TextVisible = false;
            // 
            // layoutControlItem9
            // 
            layoutControlItem9.AppearanceItemCaption.Options.UseTextOptions = true;
            layoutControlItem9.AppearanceItemCaption.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            layoutControlItem9.Control = lookUpEditKurum;
            layoutControlItem9.Location = new Point(618, 0);
            layoutControlItem9.Name = "layoutControlItem9";
            layoutControlItem9.Size = new Size(200, 26);
            layoutControlItem9.Text = "Kurum:";
            layoutControlItem9.TextSize = new Size(77, 13);
            // 
            // emptySpaceItem1
            // 
            emptySpaceItem1.AllowHotTrack = false;
            emptySpaceItem1.Location = new Point(0, 26);
            emptySpaceItem1.Name = "emptySpaceItem1";
            emptySpaceItem1.Size = new Size(1285, 24);
            emptySpaceItem1.TextSize = new Size(0, 0);
            // 
            // emptySpaceItem2
            // 
            emptySpaceItem2.AllowHotTrack = false;
            emptySpaceItem2.Location = new Point(910, 0);
            emptySpaceItem2.Name = "emptySpaceItem2";
            emptySpaceItem2.Size = new Size(192, 26);
            emptySpaceItem2.TextSize = new Size(0, 0);
            // 
            // timerOtomatikGonder
            // 
            timerOtomatikGonder.Interval = 1000;
            timerOtomatikGonder.Tick += TimerOtomatikGonder_Tick;
            // 
            // splashScreenManager2
            // 
            splashScreenManager2.ClosingDelay = 500;
            // 
            // alertControlMesaj
            // 
            alertControlMesaj.HtmlTemplate.Styles = resources.GetString("alertControlMesaj.HtmlTemplate.Styles");
            alertControlMesaj.HtmlTemplate.Template = "<div class=\"container\">\r\n    <div class=\"popup\">\r\n\t\t<div class=\"text\">${Text}</div>\r\n\t\t<div id=\"closeButton\" class=\"close-button\">Kapat</div>\r\n\t</div>\r\n</div>";
            // 
            // Rapor
            // 
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(1305, 728);
            Controls.Add(layoutControl1);
            IconOptions.Icon = (Icon)resources.GetObject("Rapor.IconOptions.Icon");
            Name = "Rapor";
            Text = "Quamedor Varlık Yönetim s";
            Load += Rapor_Load;
            ((System.ComponentModel.ISupportInitialize)layoutControl1).EndInit();
            layoutControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)gridControlRapor).EndInit();
            ((System.ComponentModel.ISupportInitialize)gridViewRapor).EndInit();
            ((System.ComponentModel.ISupportInitialize)dateEditBaslangicTarihi.Properties.CalendarTimeProperties).EndInit();
            ((System.ComponentModel.ISupportInitialize)dateEditBaslangicTarihi.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)dateEditBitisTarihi.Properties.CalendarTimeProperties).EndInit();
            ((System.ComponentModel.ISupportInitialize)dateEditBitisTarihi.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)spinEditDahiliBaslangic.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)spinEditDahiliBitis.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)lookUpEditKurum.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)Root).EndInit();
            ((System.ComponentModel.ISupportInitialize)layoutControlItem1).EndInit();
            ((System.ComponentModel.ISupportInitialize)layoutControlItem2).EndInit();
            ((System.ComponentModel.ISupportInitialize)layoutControlItem3).EndInit();
            ((System.ComponentModel.ISupportInitialize)layoutControlItem4).EndInit();
            ((System.ComponentModel.ISupportInitialize)layoutControlItem5).EndInit();
            ((System.ComponentModel.ISupportInitialize)layoutControlItem6).EndInit();
            ((System.ComponentModel.ISupportInitialize)layoutControlItem7).EndInit();
            ((System.ComponentModel.ISupportInitialize)layoutControlItem8).EndInit();
            ((System.ComponentModel.ISupportInitialize)layoutControlItem9).EndInit();
            ((System.ComponentModel.ISupportInitialize)emptySpaceItem1).EndInit();
            ((System.ComponentModel.ISupportInitialize)emptySpaceItem2).EndInit();
            base.ResumeLayout(false);
        }
        #endregion

        private System.ComponentModel.IContainer components;
        DevExpress.XtraLayout.LayoutControl layoutControl1;

        private DevExpress.XtraLayout.LayoutControlGroup Root;
        private DevExpress.XtraEditors.DateEdit dateEditBaslangicTarihi;
        private DevExpress.XtraEditors.DateEdit dateEditBitisTarihi;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem1;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem2;
        private DevExpress.XtraEditors.SpinEdit spinEditDahiliBaslangic;
        private DevExpress.XtraEditors.SpinEdit spinEditDahiliBitis;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem3;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem4;

        private DevExpress.XtraEditors.SimpleButton simpleButtonRaporOlustur;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem5;
        private DevExpress.XtraEditors.SimpleButton simpleButtonFtpAyarlari;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem6;
        private DevExpress.XtraGrid.GridControl gridControlRapor;
        private DevExpress.XtraGrid.Views.Grid.GridView gridViewRapor;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem7;
        private DevExpress.XtraEditors.SimpleButton simpleButtonExceleAktar;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem8;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem1;
        /// <summary>
        /// Drives TimerOtomatikGonder_Tick. Its Enabled state mirrors the remote sending setting.
        /// </summary>
        System.Windows.Forms.Timer timerOtomatikGonder;
        /// <summary>
        /// Shows the wait form used for progress captions during report building, export and
        /// upload.
        /// </summary>
        private SplashScreenManager splashScreenManager2;
        private DevExpress.XtraBars.Alerter.AlertControl alertControlMesaj;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem2;
        /// <summary>
        /// Its EditValue is a GroupId, or null for the "all" entry, and is read through
        /// SeciliKurumId.
        /// </summary>
        private DevExpress.XtraEditors.LookUpEdit lookUpEditKurum;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem9;
        /// <summary>
        /// The last minute value logged while waiting, so the wait message appears at most once per
        /// minute.
        /// </summary>
        int sonDakika;
        /// <summary>
        /// The day of the last successful automatic send, null until then. It lives only in memory,
        /// so a restart after the report time sends that day's report again.
        /// </summary>
        DateOnly? _sonOtomatikGonderimGunu;

        /// <summary>
        /// Bir sonraki otomatik gönderim denemesinin yapılacağı zamanı tutar.
        /// </summary>
        DateTime _sonrakiOtomatikDenemeZamani;

        /// <summary>
        /// Şu anda FTP'ye gönderim sürüyor mu?
        /// </summary>
        bool _mesgul;
    }
}
