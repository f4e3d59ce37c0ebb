/*
 * Lays tabs out in one row of equal-width cells, left-aligned while the available width exceeds
 * the sum of the tabs' MaxWidth and stretched to share the width otherwise.
 */
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;

namespace ConsoleApp.Style
{
    public class UniformTabPanel : UniformGrid
    {
        public UniformTabPanel()
        {
            this.IsItemsHost = true;
            this.Rows = 1;
            this.HorizontalAlignment = HorizontalAlignment.Left;
        }

        protected override Size MeasureOverride(Size constraint)
        {
            // 子要素TabItemが持つ希望サイズの合計値を求める
            var totalWidth = Children.OfType<TabItem>().Sum(tab => tab.MaxWidth);
            // A tab without a set MaxWidth makes the sum infinite, so the alignment from the
            // previous measure is kept.
            if (!double.IsInfinity(totalWidth))
            {
                // 指定されたサイズ内に子要素がすべて収まるか
                this.HorizontalAlignment = constraint.Width > totalWidth
                    ? HorizontalAlignment.Left
                    : HorizontalAlignment.Stretch;
            }
            return base.MeasureOverride(constraint);
        }
    }
}
