// Stand-in for DevExpress WinForms, built on Windows Forms: an alert is a small window, shown
// without blocking, titled with the caption and holding the text; its close box closes it.
using System.ComponentModel;

namespace DevExpress.XtraBars.Alerter
{
    public class AlertControl : Component
    {
        public AlertControl(IContainer container)
        {
            container.Add(this);
        }

        public AlertHtmlTemplate HtmlTemplate { get; } = new();

        public void Show(Form owner, string caption, string text)
        {
            var alert = new Form
            {
                Text = caption,
                FormBorderStyle = FormBorderStyle.FixedToolWindow,
                ShowInTaskbar = false,
                StartPosition = FormStartPosition.Manual,
                Size = new Size(320, 130),
            };
            alert.Controls.Add(new Label { Text = text, Dock = DockStyle.Fill, Padding = new Padding(8) });
            alert.Location = new Point(owner.Right - alert.Width - 12, owner.Bottom - alert.Height - 12);
            alert.Show(owner);
        }
    }

    /// <summary>
    /// Kept as set; the alert window shows the plain caption and text.
    /// </summary>
    public class AlertHtmlTemplate
    {
        public string Styles { get; set; } = "";
        public string Template { get; set; } = "";
    }
}
