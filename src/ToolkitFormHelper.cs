using System;
using System.Data;
using System.Windows.Forms;

namespace ImportToolkit
{
    /// <summary>
    /// Class for working with windows forms, to make common things easier.
    /// </summary>
    public class ToolkitFormHelper
    {
        /// <summary>
        /// Fills the combo with the given collection
        /// </summary>
        public static void FillCombo(ComboBox combo, string[,] values, bool clearCombo)
        {
            if (clearCombo)
            {
                combo.Items.Clear();
            }

            // The upper bound is inclusive, and each row is a text and value pair.
            for (int i = 0; i <= values.GetUpperBound(0); i++)
            {
                ListItem item = new ListItem(values[i, 0], values[i, 1]);
                combo.Items.Add(item);
            }

            // Throws when the combo ends up empty.
            combo.SelectedIndex = 0;
        }


        /// <summary>
        /// Selects corresponding item in combo according to the given value. Returns TRUE in case it was successful.
        /// </summary>
        public static bool SelectValue(ComboBox combo, string value)
        {
            foreach (ListItem item in combo.Items)
            {
                // The first item with an equal value wins. On no match, the selection is left
                // unchanged.
                if (item.Value == value)
                {
                    combo.SelectedItem = item;
                    return true;
                }
            }

            return false;
        }


        /// <summary>
        /// Fills the grid with the given data
        /// </summary>
        public static void FillGrid(DataGridView grid, DataTable data)
        {
            if (grid != null)
            {
                // Only columns added below appear, which the index check relies on.
                grid.AutoGenerateColumns = false;
                grid.Columns.Clear();
                grid.ClearSelection();
                grid.DataSource = data;

                if (data != null)
                {
                    DateTime now = DateTime.Now;
                    int index = 0;

                    foreach (DataColumn col in data.Columns)
                    {
                        // Every 500 ms of column creation, pending UI messages are processed.
                        if (now < DateTime.Now)
                        {
                            // If column filling takes to long, refresh UI not to hang application
                            Application.DoEvents();
                            now = DateTime.Now.AddMilliseconds(500);

                            // Check if grid is still bound to data
                            if (grid.ColumnCount != index)
                            {
                                return;
                            }
                        }

                        grid.Columns.Add(new DataGridViewTextBoxColumn()
                        {
                            Name = col.ColumnName,
                            DataPropertyName = col.ColumnName,
                            ReadOnly = true,
                            FillWeight = 1,
                            SortMode = DataGridViewColumnSortMode.NotSortable
                        });

                        index++;
                    }
                }
            }
        }
    }
}
