/*
 * Lays tab headers out in one row of equal cells, left-aligned when the tabs' summed MaxWidth fits
 * the available width.
 */
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;

namespace WpfBrisaToProSIF.Style
{
    public class UniformTabPanel : UniformGrid
    {
        public UniformTabPanel()
        {
            IsItemsHost = true;
            Rows = 1;
            HorizontalAlignment = HorizontalAlignment.Stretch;
        }

        protected override Size MeasureOverride(Size constraint)
        {
            // An unset MaxWidth is infinity, which makes the sum infinite, so the previous
            // alignment stays.
            var totalwidth = Children.OfType<TabItem>().Sum(tab => tab.MaxWidth);
            if (!double.IsInfinity(totalwidth))
            {
                // The total is at least the available width, so the row is centred.
                HorizontalAlignment = constraint.Width > totalwidth
                ? HorizontalAlignment.Left
                : HorizontalAlignment.Center;
            }
            return base.MeasureOverride(constraint);
        }
    }
}
