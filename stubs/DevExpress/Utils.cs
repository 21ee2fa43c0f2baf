// Stand-in for DevExpress WinForms, built on Windows Forms: the shared enums, appearance and
// format settings, and the popup menu that the grid's column menu derives from.
namespace DevExpress.Utils
{
    public enum DefaultBoolean { Default, True, False }

    public enum HorzAlignment { Default, Near, Center, Far }

    public enum FormatType { None, Numeric, DateTime, Custom }

    public class FormatInfo
    {
        public string FormatString { get; set; } = "";
        public FormatType FormatType { get; set; }
    }

    public class AppearanceObject
    {
        public AppearanceOptions Options { get; } = new();
        public TextOptions TextOptions { get; } = new();
    }

    public class AppearanceOptions
    {
        public bool UseTextOptions { get; set; }
    }

    public class TextOptions
    {
        public HorzAlignment HAlignment { get; set; }
    }
}

namespace DevExpress.Utils.Menu
{
    public class DXMenuItem(string caption, EventHandler click)
    {
        public string Caption { get; } = caption;
        public EventHandler Click { get; } = click;
    }

    /// <summary>
    /// Shows its items as a ContextMenuStrip named after the menu's type, so
    /// ToolStripManager.FindToolStrip finds the open menu.
    /// </summary>
    public class DXPopupMenu
    {
        public List<DXMenuItem> Items { get; } = [];

        public void Show(Control owner, Point point)
        {
            var strip = new ContextMenuStrip { Name = GetType().Name };
            foreach (var item in Items)
                strip.Items.Add(item.Caption, null, item.Click);
            strip.Closed += (s, e) => strip.BeginInvoke(new Action(strip.Dispose));
            strip.Show(owner, point);
        }
    }
}
