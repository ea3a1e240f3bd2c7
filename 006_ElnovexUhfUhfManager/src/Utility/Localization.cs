using System.ComponentModel;
using System.Windows.Forms;
using Elnovex.Uhf.UhfManager.Forms;

namespace Elnovex.Uhf.UhfManager.Utility
{
    /// <summary>
    /// Switches a form or view to the current UI culture at run time: the texts of the control,
    /// its child controls and menu items are read again from the control type's resources, then a
    /// control with texts set in code refreshes them itself (IRuntimeLocalizableControl).
    /// </summary>
    public static class Localization
    {
        public static void ApplyCulture(Control control)
        {
            var resources = new ComponentResourceManager(control.GetType());
            string text = resources.GetString("$this.Text");
            if (text != null)
                control.Text = text;
            ApplyToChildren(resources, control);

            var localizable = control as IRuntimeLocalizableControl;
            if (localizable != null)
                localizable.LocalizeDynamicStrings();
        }

        private static void ApplyToChildren(ComponentResourceManager resources, Control parent)
        {
            foreach (Control child in parent.Controls)
            {
                ApplyText(resources, child.Name, t => child.Text = t);
                var toolStrip = child as ToolStrip;
                if (toolStrip != null)
                    ApplyToItems(resources, toolStrip.Items);
                ApplyToChildren(resources, child);
            }
        }

        private static void ApplyToItems(ComponentResourceManager resources, ToolStripItemCollection items)
        {
            foreach (ToolStripItem item in items)
            {
                ApplyText(resources, item.Name, t => item.Text = t);
                var dropDownItem = item as ToolStripDropDownItem;
                if (dropDownItem != null)
                    ApplyToItems(resources, dropDownItem.DropDownItems);
            }
        }

        private static void ApplyText(ComponentResourceManager resources, string name, System.Action<string> setText)
        {
            if (string.IsNullOrEmpty(name))
                return;
            string text = resources.GetString(name + ".Text");
            if (text != null)
                setText(text);
        }
    }
}
