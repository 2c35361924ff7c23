/*
 * Layout helpers for WinForms grids and controls. They scale column widths to fill a grid, resize
 * a grid together with its form, set the input mode on a whole control tree and turn off column
 * sorting. Every change is made in place on the controls passed in.
 */
using System;
using System.Windows.Forms;

namespace ClassLibraryCommon
{
    /// <summary>
    /// 界面公用函数
    /// </summary>
    public static class ClassInterface
    {
        // 按原宽度比例调整各可见列，使其正好填满表格宽度
        public static void ResizeDataGridView(ref DataGridView Grid)
        {
            int Total = 0;
            foreach (DataGridViewColumn c in Grid.Columns) if (c.Visible) Total += c.Width;
            // The available width leaves out the row headers, one vertical scroll bar and 2
            // pixels, whether or not a scroll bar is showing.
            int Width = Grid.ClientSize.Width - (Grid.RowHeadersVisible ? Grid.RowHeadersWidth : 0) - SystemInformation.VerticalScrollBarWidth - 2;
            if (Total <= 0 || Width <= 0) return;
            foreach (DataGridViewColumn c in Grid.Columns)
                if (c.Visible) c.Width = Math.Max(c.MinimumWidth, c.Width * Width / Total);
        }

        // XOffset、YOffset 为窗体原大小减新大小
        public static void ResizeDataGridView(ref DataGridView Grid, int XOffset, int YOffset)
        {
            // A positive offset shrinks the grid and a negative one enlarges it; the columns are
            // then refitted to the new width.
            Grid.Width -= XOffset;
            Grid.Height -= YOffset;
            ResizeDataGridView(ref Grid);
        }

        // 设置输入法为中文输入状态
        public static void SetImeToHangul(Control.ControlCollection Controls)
        {
            foreach (Control c in Controls)
            {
                c.ImeMode = ImeMode.Hangul;
                // Recursion gives nested panels and group boxes, and their children, the same
                // mode.
                SetImeToHangul(c.Controls);
            }
        }

        public static void SetDatagridNotSortable(ref DataGridView Grid)
        {
            foreach (DataGridViewColumn c in Grid.Columns) c.SortMode = DataGridViewColumnSortMode.NotSortable;
        }
    }
}
