/*
 * Walks upward from node and reports whether reference is reached. At each step it prefers the
 * element's logical parent and falls back to the visual parent.
 */
using System.Windows;
using System.Windows.Media;

namespace Quick_Diabete_2
{
    internal static class DatePickerHelper
    {
        /// <summary>
        /// Returns true when node is reference itself or any ancestor the walk reaches. Returns
        /// false for a null node, or when the walk runs out of parents without a match.
        /// </summary>
        internal static bool IsDescendant(Visual reference, Visual node)
        {
            bool result = false;
            Visual current = node;
            while (current != null)
            {
                if (current == reference)
                {
                    result = true;
                    break;
                }
                // The logical Parent is only used when the element is a FrameworkElement and that
                // parent is a Visual. Otherwise VisualTreeHelper supplies the parent, and a parent
                // that is not a Visual ends the loop.
                FrameworkElement fe = current as FrameworkElement;
                Visual parent = null;
                if (fe != null)
                {
                    parent = fe.Parent as Visual;
                }

                if (parent != null)
                {
                    current = parent;
                }
                else
                {
                    current = VisualTreeHelper.GetParent(current) as Visual;
                }
            }
            return result;
        }
    }
}
