using System;
using System.Windows.Forms;
using System.Linq.Expressions;

namespace Elnovex.Uhf.UhfManager.Utility
{
    public static class DataBinding
    {
        /// <summary>
        /// Binds a control property to a data source property, both named by lambda expressions, so
        /// renaming a property breaks neither side at run time.
        /// </summary>
        public static void AddBinding<T1, T2>(this Control control,
                                              Expression<Func<T1>> controllerProperty,
                                              Object dataSource,
                                              Expression<Func<T2>> dataSourceProperty,
                                              DataSourceUpdateMode updateMode = DataSourceUpdateMode.OnValidation)
        {
            DataBinding.AddBinding(control, controllerProperty, dataSource, dataSourceProperty, updateMode, null, null, null);
        }

        public static void AddBinding<T1, T2>(this Control control,
                                              Expression<Func<T1>> controllerProperty, 
                                              Object dataSource, 
                                              Expression<Func<T2>> dataSourceProperty, 
                                              DataSourceUpdateMode updateMode, 
                                              Object nullValue)
        {
            DataBinding.AddBinding(control, controllerProperty, dataSource, dataSourceProperty, updateMode, nullValue, null, null);
        }

        public static void AddBinding<T1, T2>(this Control control, 
                                              Expression<Func<T1>> controllerProperty, 
                                              Object dataSource, 
                                              Expression<Func<T2>> dataSourceProperty, 
                                              DataSourceUpdateMode updateMode, 
                                              Object nullValue,
                                              ConvertEventHandler format, 
                                              ConvertEventHandler parse = null)
        {
            // Formatting is turned on only when a format or parse handler is given; otherwise the
            // binding copies values unchanged.
            Boolean formatParse = (format != null || parse != null);
            // Mono disables the owner's controls (Control.Enabled) while a modal dialog is open;
            // that must not be written back into the model.
            if (Type.GetType("Mono.Runtime") != null && ReflectionHelper.PropertyOf(controllerProperty).Name == "Enabled")
                updateMode = DataSourceUpdateMode.Never;
            // Only the property names are taken from the expressions; the objects they refer to
            // are ignored, so the control and data source must be passed explicitly.
            Binding binding = new Binding(ReflectionHelper.PropertyOf(controllerProperty).Name, dataSource, ReflectionHelper.PropertyOf(dataSourceProperty).Name, formatParse, updateMode, nullValue);
            
            if (format != null)
            {
                binding.Format += format;
            }

            if (parse != null)
            {
                binding.Parse += parse;
            }

            // Adding a second binding for the same control property throws from the WinForms
            // binding collection.
            control.DataBindings.Add(binding);

            // Mono's Binding follows only <Property>Changed events, not INotifyPropertyChanged, so
            // there the control is refreshed here when the model reports the property changed, but
            // not from the write-back of its own value (Parse starts it, the model's PropertyChanged
            // of it follows at once, before the next message): rewriting it there would raise its
            // change event again.
            var notifying = dataSource as System.ComponentModel.INotifyPropertyChanged;
            if (notifying != null && Type.GetType("Mono.Runtime") != null)
            {
                string propertyName = binding.BindingMemberInfo.BindingField;
                bool writingBack = false;
                binding.Parse += (sender, e) =>
                {
                    writingBack = true;
                    control.BeginInvoke(new Action(() => writingBack = false));
                };
                notifying.PropertyChanged += (sender, e) =>
                {
                    if (e.PropertyName != propertyName)
                        return;
                    if (control.InvokeRequired)
                        control.BeginInvoke(new Action(binding.ReadValue));
                    else if (!writingBack)
                        binding.ReadValue();
                };
            }
        }
    }
}
