/*
 * Edits the remote transfer settings stored in Settings.Default and can test a connection before
 * saving. The Load handler copies each stored value into an editor. The test button passes the
 * current editor values, saved or not, to FtpServis.AyarOlustur and then to a FileTransferClient
 * connect attempt. It reports the outcome as a result string. The OK button writes every editor
 * back to the settings, saves them and closes the form.
 */
using DevExpress.XtraEditors;
using SolteLor.Servis;
using ConvergeFTP;
using SolteLor.Properties;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Threading.Tasks;
using System.Windows.Forms;
using Serilog;

namespace SolteLor.Form
{
    public class FtpAyar : XtraForm
    {
        private System.ComponentModel.IContainer components = null;

        private DevExpress.XtraLayout.LayoutControl layoutControl1;
        private DevExpress.XtraLayout.LayoutControlGroup Root;
        private DevExpress.XtraEditors.TextEdit textEditFtpAdresi;
        private DevExpress.XtraEditors.SpinEdit spinEditPort;
        private DevExpress.XtraEditors.TextEdit textEditKokKlasor;
        private DevExpress.XtraEditors.TextEdit textEditKullanici;
        private DevExpress.XtraEditors.TextEdit textEditParola;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem1;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem2;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem3;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem4;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem5;
        private DevExpress.XtraEditors.SimpleButton simpleButtonFtpTest;
        private DevExpress.XtraEditors.CheckEdit checkEditOtomatikGonder;
        private DevExpress.XtraEditors.SimpleButton simpleButtonKaydetKapat;
        private DevExpress.XtraEditors.TimeEdit timeEditSaat;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem6;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem7;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem8;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem9;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem2;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem1;
        private DevExpress.XtraEditors.ComboBoxEdit comboBoxEditProtocol;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem10;


        public FtpAyar()
        {
            InitializeComponent();
        }

        private void FtpAyar_Load(object sender, EventArgs e)
        {
            string protocol = Settings.Default.RemoteFtpProtocol;
            // A null or empty stored protocol falls back to "FTP", one of the combo's two fixed
            // items.
            comboBoxEditProtocol.Text = string.IsNullOrEmpty(protocol) ? "FTP" : protocol;
            textEditFtpAdresi.Text = Settings.Default.RemoteFtpAddress;
            textEditKullanici.Text = Settings.Default.RemoteFtpUserName;
            textEditParola.Text = Settings.Default.RemoteFtpPassword;
            spinEditPort.Value = Settings.Default.RemoteFtpPort;
            checkEditOtomatikGonder.Checked = Settings.Default.RemoteFtpEnabled;
            // The stored report time is a TimeSpan, while the editor needs a DateTime. For
            // example, 14:30 becomes today at 14:30. On save only TimeOfDay is kept, so the date
            // part never reaches the settings.
            timeEditSaat.Time = DateTime.Today.Add(Settings.Default.RemoteFtpReportTime);
            textEditKokKlasor.Text = Settings.Default.RemoteFtpRootDir;
        }

        private async void SimpleButtonFtpTest_Click(object sender, EventArgs e)
        {
            // Disabling the button stops a second test from starting while one is pending. The
            // finally block restores the button even if showing the message throws.
            simpleButtonFtpTest.Enabled = false;
            simpleButtonFtpTest.Text = "Bağlanıyor...";

            try
            {
                string sonuc = await FtpTestAsync();
                // Only the exact string "OK" gets the information icon. Timeout and error texts
                // from FtpTestAsync get the error icon.
                MessageBox.Show(sonuc, "FTP Test Sonucu", MessageBoxButtons.OK,
                    sonuc == "OK" ? MessageBoxIcon.Information : MessageBoxIcon.Error);
            }
            finally
            {
                simpleButtonFtpTest.Text = "Ftp Bağlantı Testi";
                simpleButtonFtpTest.Enabled = true;
            }
        }

        private async Task<string> FtpTestAsync()
        {
            try
            {
                // The config is built from the live editor values, not from the saved settings, so
                // untested edits can be checked before pressing OK. The root folder is not part of
                // the test.
                var config = FtpServis.AyarOlustur(comboBoxEditProtocol.Text, textEditFtpAdresi.Text, (int)spinEditPort.Value, textEditKullanici.Text, textEditParola.Text);

                Log.Information("FTP bağlantı testi başlıyor: {Protocol} - {Host}:{Port}",
                    comboBoxEditProtocol.Text, textEditFtpAdresi.Text, (int)spinEditPort.Value);

                var client = new FileTransferClient(config);

                try
                {
                    // After 30 seconds the token cancels ConnectAsync. The resulting
                    // OperationCanceledException is caught below, and its message repeats that
                    // limit.
                    using var cts = new System.Threading.CancellationTokenSource(TimeSpan.FromSeconds(30));
                    await client.ConnectAsync(cts.Token);
                    Log.Information("{Protocol} sunucusuna bağlandı.", comboBoxEditProtocol.Text);
                    return "OK";
                }
                finally
                {
                    // The finally block disposes the client whether the connect succeeded, failed
                    // or was cancelled. It runs before the outer catch blocks handle the
                    // exception.
                    if (client != null)
                        await client.DisposeAsync();
                }
            }
            catch (OperationCanceledException ex)
            {
                // Timeouts are caught before the general handler, so they are logged as a warning
                // with their own message rather than as an error.
                Log.Warning(ex, "FTP bağlantı testi zaman aşımına uğradı");
                return "Bağlantı zaman aşımına uğradı (30 saniye)";
            }

            catch (Exception ex)
            {
                Log.Error(ex, "Ftp testinde hata oluştu");
                // Every other failure becomes a "Hata: " string, so FtpTestAsync never throws to
                // the click handler.
                return "Hata: " + ex.Message;
            }
        }

        /// <summary>
        /// The values are saved without validation, and Save persists all of them at once. Closing
        /// the window any other way discards the edits.
        /// </summary>
        private void SimpleButtonKaydetKapat_Click(object sender, EventArgs e)
        {
            Settings.Default.RemoteFtpProtocol = comboBoxEditProtocol.Text;
            Settings.Default.RemoteFtpAddress = textEditFtpAdresi.Text;
            Settings.Default.RemoteFtpUserName = textEditKullanici.Text;
            Settings.Default.RemoteFtpPassword = textEditParola.Text;
            Settings.Default.RemoteFtpPort = (int)spinEditPort.Value;
            Settings.Default.RemoteFtpEnabled = checkEditOtomatikGonder.Checked;
            Settings.Default.RemoteFtpReportTime = timeEditSaat.Time.TimeOfDay;
            Settings.Default.RemoteFtpRootDir = textEditKokKlasor.Text;
            Settings.Default.Save();
            Close();
        }

        /// <summary>
        /// The components container is disposed only when disposing is true and the container is
        /// non-null, then the base form cleans up.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// This method builds the layout and wires the Load and Click handlers. It limits the port
        /// to whole numbers from 1 to 65535, with 22 as the default. The protocol combo is
        /// restricted to FTP or SFTP with typing disabled, and the time editor shows and accepts
        /// HH:mm.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FtpAyar));
            layoutControl1 = new DevExpress.XtraLayout.LayoutControl();
            comboBoxEditProtocol = new DevExpress.XtraEditors.ComboBoxEdit();
            textEditFtpAdresi = new DevExpress.XtraEditors.TextEdit();
            spinEditPort = new DevExpress.XtraEditors.SpinEdit();
            textEditKokKlasor = new DevExpress.XtraEditors.TextEdit();
            textEditKullanici = new DevExpress.XtraEditors.TextEdit();
            textEditParola = new DevExpress.XtraEditors.TextEdit();
            simpleButtonFtpTest = new DevExpress.XtraEditors.SimpleButton();
            checkEditOtomatikGonder = new DevExpress.XtraEditors.CheckEdit();
            simpleButtonKaydetKapat = new DevExpress.XtraEditors.SimpleButton();
            timeEditSaat = new DevExpress.XtraEditors.TimeEdit();
            Root = new DevExpress.XtraLayout.LayoutControlGroup();
            layoutControlItem10 = new DevExpress.XtraLayout.LayoutControlItem();
            layoutControlItem1 = new DevExpress.XtraLayout.LayoutControlItem();
            layoutControlItem2 = new DevExpress.XtraLayout.LayoutControlItem();
            layoutControlItem3 = new DevExpress.XtraLayout.LayoutControlItem();
            layoutControlItem4 = new DevExpress.XtraLayout.LayoutControlItem();
            layoutControlItem5 = new DevExpress.XtraLayout.LayoutControlItem();
            layoutControlItem6 = new DevExpress.XtraLayout.LayoutControlItem();
            layoutControlItem7 = new DevExpress.XtraLayout.LayoutControlItem();
            layoutControlItem8 = new DevExpress.XtraLayout.LayoutControlItem();
            layoutControlItem9 = new DevExpress.XtraLayout.LayoutControlItem();
            emptySpaceItem2 = new DevExpress.XtraLayout.EmptySpaceItem();
            emptySpaceItem1 = new DevExpress.XtraLayout.EmptySpaceItem();
            ((System.ComponentModel.ISupportInitialize)layoutControl1).BeginInit();
            layoutControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)textEditFtpAdresi.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)spinEditPort.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)textEditKokKlasor.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)textEditKullanici.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)textEditParola.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)checkEditOtomatikGonder.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)timeEditSaat.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)comboBoxEditProtocol.Properties).BeginInit();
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
            ((System.ComponentModel.ISupportInitialize)layoutControlItem10).BeginInit();
            ((System.ComponentModel.ISupportInitialize)emptySpaceItem2).BeginInit();
            ((System.ComponentModel.ISupportInitialize)emptySpaceItem1).BeginInit();
            base.SuspendLayout();
            // 
            // layoutControl1
            // 
            layoutControl1.Controls.Add(textEditFtpAdresi);
            layoutControl1.Controls.Add(spinEditPort);
            layoutControl1.Controls.Add(textEditKokKlasor);
            layoutControl1.Controls.Add(textEditKullanici);
            layoutControl1.Controls.Add(textEditParola);
            layoutControl1.Controls.Add(simpleButtonFtpTest);
            layoutControl1.Controls.Add(checkEditOtomatikGonder);
            layoutControl1.Controls.Add(simpleButtonKaydetKapat);
            layoutControl1.Controls.Add(timeEditSaat);
            layoutControl1.Controls.Add(comboBoxEditProtocol);
            layoutControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            layoutControl1.Location = new System.Drawing.Point(0, 0);
            layoutControl1.Name = "layoutControl1";
            layoutControl1.Root = Root;
            layoutControl1.Size = new System.Drawing.Size(274, 270);
            layoutControl1.TabIndex = 0;
            layoutControl1.Text = "layoutControl1";
            // 
            // textEditFtpAdresi
            // 
            textEditFtpAdresi.Location = new System.Drawing.Point(65, 36);
            textEditFtpAdresi.Name = "textEditFtpAdresi";
            textEditFtpAdresi.Size = new System.Drawing.Size(197, 20);
            textEditFtpAdresi.StyleController = layoutControl1;
            textEditFtpAdresi.TabIndex = 0;
            // 
            // spinEditPort
            // 
            spinEditPort.EditValue = new decimal(new int[] { 22, 0, 0, 0 });
            spinEditPort.Location = new System.Drawing.Point(65, 60);
            spinEditPort.Name = "spinEditPort";
            spinEditPort.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo) });
            spinEditPort.Properties.IsFloatValue = false;
            spinEditPort.Properties.MaskSettings.Set("mask", "d0");
            spinEditPort.Properties.MaxValue = new decimal(new int[] { 65535, 0, 0, 0 });
            spinEditPort.Properties.MinValue = new decimal(new int[] { 1, 0, 0, 0 });
            spinEditPort.Size = new System.Drawing.Size(197, 20);
            spinEditPort.StyleController = layoutControl1;
            spinEditPort.TabIndex = 2;
            // 
            // textEditKokKlasor
            // 
            textEditKokKlasor.Location = new System.Drawing.Point(65, 84);
            textEditKokKlasor.Name = "textEditKokKlasor";
            textEditKokKlasor.Size = new System.Drawing.Size(197, 20);
            textEditKokKlasor.StyleController = layoutControl1;
            textEditKokKlasor.TabIndex = 3;
            // 
            // textEditKullanici
            // 
            textEditKullanici.Location = new System.Drawing.Point(65, 108);
            textEditKullanici.Name = "textEditKullanici";
            textEditKullanici.Size = new System.Drawing.Size(197, 20);
            textEditKullanici.StyleController = layoutControl1;
            textEditKullanici.TabIndex = 4;
            // 
            // textEditParola
            // 
            textEditParola.Location = new System.Drawing.Point(65, 132);
            textEditParola.Name = "textEditParola";
            textEditParola.Size = new System.Drawing.Size(197, 20);
            textEditParola.StyleController = layoutControl1;
            textEditParola.TabIndex = 5;
            // 
            // simpleButtonFtpTest
            // 
            simpleButtonFtpTest.Location = new System.Drawing.Point(160, 156);
            simpleButtonFtpTest.Name = "simpleButtonFtpTest";
            simpleButtonFtpTest.Size = new System.Drawing.Size(102, 22);
            simpleButtonFtpTest.StyleController = layoutControl1;
            simpleButtonFtpTest.TabIndex = 6;
            simpleButtonFtpTest.Text = "Ftp Bağlantı Testi";
            simpleButtonFtpTest.Click += SimpleButtonFtpTest_Click;
            // 
            // checkEditOtomatikGonder
            // 
            checkEditOtomatikGonder.Location = new System.Drawing.Point(12, 182);
            checkEditOtomatikGonder.Name = "checkEditOtomatikGonder";
            checkEditOtomatikGonder.Properties.Caption = "Belirlenen saatte otomatik göndersin";
            checkEditOtomatikGonder.Size = new System.Drawing.Size(250, 19);
            checkEditOtomatikGonder.StyleController = layoutControl1;
            checkEditOtomatikGonder.TabIndex = 7;
            // 
            // simpleButtonKaydetKapat
            // 
            simpleButtonKaydetKapat.Location = new System.Drawing.Point(205, 229);
            simpleButtonKaydetKapat.Name = "simpleButtonKaydetKapat";
            simpleButtonKaydetKapat.Size = new System.Drawing.Size(57, 22);
            simpleButtonKaydetKapat.StyleController = layoutControl1;
            simpleButtonKaydetKapat.TabIndex = 9;
            simpleButtonKaydetKapat.Text = "Tamam";
            simpleButtonKaydetKapat.Click += SimpleButtonKaydetKapat_Click;
            // 
            // timeEditSaat
            // 
            timeEditSaat.EditValue = null;
            timeEditSaat.Location = new System.Drawing.Point(65, 205);
            timeEditSaat.Name = "timeEditSaat";
            timeEditSaat.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo) });
            timeEditSaat.Properties.DisplayFormat.FormatString = "HH:mm";
            timeEditSaat.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
            timeEditSaat.Properties.EditFormat.FormatString = "HH:mm";
            timeEditSaat.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
            timeEditSaat.Properties.Mask.EditMask = "HH:mm";
            timeEditSaat.Size = new System.Drawing.Size(197, 20);
            timeEditSaat.StyleController = layoutControl1;
            timeEditSaat.TabIndex = 8;
            // 
            // comboBoxEditProtocol
            // 
            comboBoxEditProtocol.Location = new System.Drawing.Point(65, 12);
            comboBoxEditProtocol.Name = "comboBoxEditProtocol";
            comboBoxEditProtocol.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo) });
            comboBoxEditProtocol.Properties.Items.AddRange(new object[] { "FTP", "SFTP" });
            comboBoxEditProtocol.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            comboBoxEditProtocol.Size = new System.Drawing.Size(197, 20);
            comboBoxEditProtocol.StyleController = layoutControl1;
            comboBoxEditProtocol.TabIndex = 10;
            // 
            // Root
            // 
            Root.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            Root.GroupBordersVisible = false;
            Root.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] { layoutControlItem1, layoutControlItem2, layoutControlItem3, layoutControlItem4, layoutControlItem5, layoutControlItem6, layoutControlItem7, layoutControlItem8, layoutControlItem9, layoutControlItem10, emptySpaceItem2, emptySpaceItem1 });
            Root.Name = "Root";
            Root.Size = new System.Drawing.Size(274, 270);
            Root.TextVisible = false;
            // 
            // layoutControlItem10
            // 
            layoutControlItem10.Control = comboBoxEditProtocol;
            layoutControlItem10.Location = new System.Drawing.Point(0, 0);
            layoutControlItem10.Name = "layoutControlItem10";
            layoutControlItem10.Size = new System.Drawing.Size(254, 24);
            layoutControlItem10.Text = "Protokol";
            layoutControlItem10.TextSize = new System.Drawing.Size(49, 13);
            // 
            // layoutControlItem1
            // 
            layoutControlItem1.Control = textEditFtpAdresi;
            layoutControlItem1.Location = new System.Drawing.Point(0, 24);
            layoutControlItem1.Name = "layoutControlItem1";
            layoutControlItem1.Size = new System.Drawing.Size(254, 24);
            layoutControlItem1.Text = "Ftp Adresi";
            layoutControlItem1.TextSize = new System.Drawing.Size(49, 13);
            // 
            // layoutControlItem2
            // 
            layoutControlItem2.Control = spinEditPort;
            layoutControlItem2.Location = new System.Drawing.Point(0, 48);
            layoutControlItem2.Name = "layoutControlItem2";
            layoutControlItem2.Size = new System.Drawing.Size(254, 24);
            layoutControlItem2.Text = "Port";
            layoutControlItem2.TextSize = new System.Drawing.Size(49, 13);
            // 
            // layoutControlItem3
            // 
            layoutControlItem3.Control = textEditKokKlasor;
            layoutControlItem3.Location = new System.Drawing.Point(0, 72);
            layoutControlItem3.Name = "layoutControlItem3";
            layoutControlItem3.Size = new System.Drawing.Size(254, 24);
            layoutControlItem3.Text = "Kök Klasör";
            layoutControlItem3.TextSize = new System.Drawing.Size(49, 13);
            // 
            // layoutControlItem4
            // 
            layoutControlItem4.Control = textEditKullanici;
            layoutControlItem4.Location = new System.Drawing.Point(0, 96);
            layoutControlItem4.Name = "layoutControlItem4";
            layoutControlItem4.Size = new System.Drawing.Size(254, 24);
            layoutControlItem4.Text = "Kullanıcı";
            layoutControlItem4.TextSize = new System.Drawing.Size(49, 13);
            // 
            // layoutControlItem5
            // 
            layoutControlItem5.Control = textEditParola;
            layoutControlItem5.Location = new System.Drawing.Point(0, 120);
            layoutControlItem5.Name = "layoutControlItem5";
            layoutControlItem5.Size = new System.Drawing.Size(254, 24);
            layoutControlItem5.Text = "Parola";
            layoutControlItem5.TextSize = new System.Drawing.Size(49, 13);
            // 
            // layoutControlItem6
            // 
            layoutControlItem6.Control = simpleButtonFtpTest;
            layoutControlItem6.Location = new System.Drawing.Point(148, 144);
            layoutControlItem6.Name = "layoutControlItem6";
            layoutControlItem6.Size = new System.Drawing.Size(106, 26);
            layoutControlItem6.TextSize = new System.Drawing.Size(0, 0);
            layoutControlItem6.TextVisible = false;
            // 
            // layoutControlItem7
            // 
            layoutControlItem7.Control = checkEditOtomatikGonder;
            layoutControlItem7.Location = new System.Drawing.Point(0, 170);
            layoutControlItem7.Name = "layoutControlItem7";
            layoutControlItem7.Size = new System.Drawing.Size(254, 23);
            layoutControlItem7.TextSize = new System.Drawing.Size(0, 0);
            layoutControlItem7.TextVisible = false;
            // 
            // layoutControlItem8
            // 
            layoutControlItem8.Control = timeEditSaat;
            layoutControlItem8.Location = new System.Drawing.Point(0, 193);
            layoutControlItem8.Name = "layoutControlItem8";
            layoutControlItem8.Size = new System.Drawing.Size(254, 24);
            layoutControlItem8.Text = "Saat";
            layoutControlItem8.TextSize = new System.Drawing.Size(49, 13);
            // 
            // layoutControlItem9
            // 
            layoutControlItem9.Control = simpleButtonKaydetKapat;
            layoutControlItem9.Location = new System.Drawing.Point(193, 217);
            layoutControlItem9.Name = "layoutControlItem9";
            layoutControlItem9.Size = new System.Drawing.Size(61, 33);
            layoutControlItem9.TextSize = new System.Drawing.Size(0, 0);
            layoutControlItem9.TextVisible = false;
            // 
            // emptySpaceItem2
            // 
            emptySpaceItem2.AllowHotTrack = false;
            emptySpaceItem2.Location = new System.Drawing.Point(0, 217);
            emptySpaceItem2.Name = "emptySpaceItem2";
            emptySpaceItem2.Size = new System.Drawing.Size(193, 33);
            emptySpaceItem2.TextSize = new System.Drawing.Size(0, 0);
            // 
            // emptySpaceItem1
            // 
            emptySpaceItem1.AllowHotTrack = false;
            emptySpaceItem1.Location = new System.Drawing.Point(0, 144);
            emptySpaceItem1.Name = "emptySpaceItem1";
            emptySpaceItem1.Size = new System.Drawing.Size(148, 26);
            emptySpaceItem1.TextSize = new System.Drawing.Size(0, 0);
            // 
            // FtpAyar
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(274, 270);
            Controls.Add(layoutControl1);
            IconOptions.Icon = (System.Drawing.Icon)resources.GetObject("FtpAyar.IconOptions.Icon");
            IconOptions.Image = Resources.WhatsApp_Image_2025_08_08_at_4_09_00_PM;
            Name = "FtpAyar";
            Text = "FtpAyar";
            Load += FtpAyar_Load;
            ((System.ComponentModel.ISupportInitialize)layoutControl1).EndInit();
            layoutControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)textEditFtpAdresi.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)spinEditPort.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)textEditKokKlasor.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)textEditKullanici.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)textEditParola.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)checkEditOtomatikGonder.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)timeEditSaat.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)comboBoxEditProtocol.Properties).EndInit();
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
            ((System.ComponentModel.ISupportInitialize)layoutControlItem10).EndInit();
            ((System.ComponentModel.ISupportInitialize)emptySpaceItem2).EndInit();
            ((System.ComponentModel.ISupportInitialize)emptySpaceItem1).EndInit();
            ResumeLayout(false);
        }
    }
}
