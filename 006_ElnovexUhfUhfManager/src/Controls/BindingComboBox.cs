/*
 * ComboBox that exposes a SelectedItem property and a matching SelectedItemChanged event by
 * forwarding handlers to SelectedIndexChanged. This gives a property and event pair that WinForms
 * data binding can match by name.
 */
using System.Windows.Forms;
using System;

namespace Elnovex.Uhf.UhfManager.Controls
{
    internal class BindingComboBox : ComboBox
    {
        new public object SelectedItem
        {
            get  { return base.SelectedItem;  }
            set  { base.SelectedItem = value; }
        }

        public event EventHandler SelectedItemChanged
        {
            add    { this.SelectedIndexChanged += value; }
            remove { this.SelectedIndexChanged -= value; }
        }
    }
}
