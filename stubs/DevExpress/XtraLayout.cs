// Stand-in for DevExpress WinForms, built on Windows Forms: the layout control keeps the Location
// and Size that the designer gives each control and adds each item's caption as a Label.
using System.ComponentModel;
using DevExpress.Utils;

namespace DevExpress.XtraLayout
{
    public class LayoutControl : Panel, ISupportInitialize
    {
        public LayoutControlGroup Root { get; set; }
        public OptionsCustomizationForm OptionsCustomizationForm { get; } = new();

        public void BeginInit() { }

        /// <summary>
        /// Puts each visible caption between the item's left edge and its control; where a caption
        /// needs more room than the designer left, the controls of that column move right together.
        /// </summary>
        public void EndInit()
        {
            var items = Root.Items.OfType<LayoutControlItem>()
                .Where(i => i.TextVisible && i.Control != null && !string.IsNullOrEmpty(i.Text)).ToList();
            // A caption starts 12 pixels into its item and ends 4 pixels before its control.
            int Left(LayoutControlItem i) => i.Location.X + 12;
            int Room(LayoutControlItem i) => i.Control.Left - 4 - Left(i);
            var missingByColumn = items.GroupBy(i => i.Location.X)
                .ToDictionary(g => g.Key, g => g.Max(i => TextRenderer.MeasureText(i.Text, Font).Width - Room(i)));
            foreach (var item in items)
            {
                int missing = missingByColumn[item.Location.X];
                if (missing > 0)
                    item.Control.Bounds = new Rectangle(item.Control.Left + missing, item.Control.Top, item.Control.Width - missing, item.Control.Height);
                Controls.Add(new Label
                {
                    Text = item.Text,
                    Bounds = new Rectangle(Left(item), item.Control.Top, Room(item), item.Control.Height),
                    TextAlign = item.AppearanceItemCaption.TextOptions.HAlignment == HorzAlignment.Far ? ContentAlignment.MiddleRight : ContentAlignment.MiddleLeft,
                });
            }
        }
    }

    public class OptionsCustomizationForm
    {
        public Rectangle DesignTimeCustomizationFormPositionAndSize { get; set; }
    }

    public class BaseLayoutItem : Component, ISupportInitialize
    {
        public string Name { get; set; }
        public string Text { get; set; } = "";
        public bool TextVisible { get; set; } = true;
        public Point Location { get; set; }
        public Size Size { get; set; }
        public Size TextSize { get; set; }
        public bool AllowHotTrack { get; set; }
        public AppearanceObject AppearanceItemCaption { get; } = new();

        public void BeginInit() { }

        public void EndInit() { }
    }

    public class LayoutControlItem : BaseLayoutItem
    {
        public Control Control { get; set; }
    }

    public class EmptySpaceItem : BaseLayoutItem
    {
    }

    public class LayoutControlGroup : BaseLayoutItem
    {
        public List<BaseLayoutItem> Items { get; } = [];
        public DefaultBoolean EnableIndentsWithoutBorders { get; set; }
        public bool GroupBordersVisible { get; set; } = true;
    }
}
