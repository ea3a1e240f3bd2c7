/*
 * Searches a WPF visual tree below a root for the first element with a given name.
 */
using System.Collections.Generic;
using System.Windows;
using System.Windows.Media;
namespace Elnovex.BISCockpit.Helpers
{
    internal abstract class UITools
    {
        public static FrameworkElement FindByName(string name, FrameworkElement root)
        {
            // Depth-first with an explicit stack, and children are pushed in order, so the last
            // child is searched first. Only FrameworkElement children are followed, so anything
            // below another visual type is not reached. Returns null when nothing matches, and
            // root must not be null.
            Stack<FrameworkElement> tree = new Stack<FrameworkElement>();
            tree.Push(root);

            while (tree.Count > 0)
            {
                FrameworkElement current = tree.Pop();
                if (current.Name == name)
                    return current;

                int count = VisualTreeHelper.GetChildrenCount(current);
                for (int i = 0; i < count; ++i)
                {
                    DependencyObject child = VisualTreeHelper.GetChild(current, i);
                    if (child is FrameworkElement)
                        tree.Push((FrameworkElement)child);
                }
            }

            return null;
        }
    }
}
