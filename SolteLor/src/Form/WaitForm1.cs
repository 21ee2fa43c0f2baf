/*
 * A small wait window with a bold heading above a one-line description, both set up in
 * InitializeComponent from the constructor; SetCaption and SetDescription later replace the
 * default waiting and loading texts on the shown instance.
 */
using DevExpress.XtraWaitForm;

namespace SolteLor.Form
{
    /// <summary>
    /// SplashScreenManager'ın uzun işlemler sırasında gösterdiği bekleme formu.
    /// </summary>
    public class WaitForm1 : WaitForm
    {
        #region [ Olusturucular ]

        public WaitForm1()
        {
            InitializeComponent();
        }

        #endregion

        #region [ Metotlar ]

        public override void SetCaption(string caption)
        {
            labelBaslik.Text = caption;
        }

        public override void SetDescription(string description)
        {
            labelAciklama.Text = description;
        }

        #endregion

        #region [ Arayüz ]

        /// <summary>
        /// The description sits 26 pixels below the heading (y 12, then 38), and both labels are
        /// 296 wide within the 320-pixel client area.
        /// </summary>
        private void InitializeComponent()
        {
            labelBaslik = new Label();
            labelAciklama = new Label();
            SuspendLayout();
            // 
            // labelBaslik
            // 
            labelBaslik.Font = new Font(Font, FontStyle.Bold);
            labelBaslik.Location = new Point(12, 12);
            labelBaslik.Name = "labelBaslik";
            labelBaslik.Size = new Size(296, 20);
            labelBaslik.Text = "Lütfen Bekleyiniz";
            // 
            // labelAciklama
            // 
            labelAciklama.Location = new Point(12, 38);
            labelAciklama.Name = "labelAciklama";
            labelAciklama.Size = new Size(296, 20);
            labelAciklama.Text = "Yükleniyor...";
            // 
            // WaitForm1
            // 
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(320, 70);
            Controls.Add(labelBaslik);
            Controls.Add(labelAciklama);
            FormBorderStyle = FormBorderStyle.FixedSingle;
            ControlBox = false;
            Name = "WaitForm1";
            ShowInTaskbar = false;
            ResumeLayout(false);
        }

        #endregion

        private Label labelBaslik;
        private Label labelAciklama;
    }
}
