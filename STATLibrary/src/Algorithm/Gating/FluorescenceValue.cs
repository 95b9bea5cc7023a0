/*
 * Turns per-channel confluence results into a DataTable with one row per bright-field entry.
 * ToDataTable builds the twelve Int32 columns through MakeNamesTables, then walks every
 * ConfluenceValue in ConfluenceValueList, reading slot 0 as bright field, 1 as GFP, 2 as RFP and 3
 * as DAPI. A fluorescence channel's percent, count and average-intensity cells are filled only
 * when that channel's value list is non-empty.
 */
using System.Collections.Generic;
using System.Data;
using Algorithm.Confluence;

namespace Algorithm.Gating
{
    public class FluorescenceValue
    {
        public Dictionary<string, ConfluenceValue> ConfluenceValueList { get; set; }
        private int[] Threshold { get; set; }

        /// <summary>
        /// Sizes the threshold array from ImageListSize; ConfluenceValueList is left null here and
        /// must be assigned before ToDataTable is called.
        /// </summary>
        public FluorescenceValue(int ImageListSize)
        {
            Threshold = new int[ImageListSize];
        }

        public DataTable ToDataTable()
        {
            DataTable FluorescenceTable = MakeNamesTables();

            foreach (ConfluenceValue item in ConfluenceValueList.Values)
            {
                // Entries without bright-field values are left out of the table.
                if (item.Values[0] == null)
                    continue;

                // Rows follow the bright-field point lists; row i reads entry i of every non-empty
                // channel's Values, Points and AvgIntensity, so those lists need at least as many
                // entries as Points[0].
                for (int i = 0; i < item.Points[0].Count; i++)
                {
                    DataRow dataRow;
                    dataRow = FluorescenceTable.NewRow();
                    dataRow["Bright(%)"] = item.Values[0][i];
                    // The (N) columns hold how many points were found, taken from the Count of
                    // each point collection.
                    dataRow["Bright(N)"] = item.Points[0][i].Count;

                    // Slot 2 feeds the RFP columns and slot 1 the GFP columns, so the slot order
                    // differs from the column order.
                    if (item.Values[2].Count > 0)
                    {
                        dataRow["RFP/Br(%)"] = item.Values[2][i];
                        dataRow["RFP/Br(N)"] = item.Points[2][i].Count;
                        dataRow["Average Intensity RFP"] = item.AvgIntensity[2][i];
                    }

                    if (item.Values[1].Count > 0)
                    {
                        dataRow["GFP/Br(%)"] = item.Values[1][i];
                        dataRow["GFP/Br(N)"] = item.Points[1][i].Count;
                        dataRow["Average Intensity GFP"] = item.AvgIntensity[1][i];
                    }

                    if (item.Values[3].Count > 0)
                    {
                        dataRow["DAPI/Br(%)"] = item.Values[3][i];
                        dataRow["DAPI/Br(N)"] = item.Points[3][i].Count;
                        dataRow["Average Intensity DAPI"] = item.AvgIntensity[3][i];
                    }
                    FluorescenceTable.Rows.Add(dataRow);
                }
            }

            return FluorescenceTable;
        }

        /// <summary>
        /// Columns come in three groups of four: percentages, point counts, then average
        /// intensities, each group ordered Bright, RFP, GFP, DAPI. Every column is typed Int32.
        /// </summary>
        public DataTable MakeNamesTables()
        {
            DataTable table = new DataTable();

            DataColumn column = new DataColumn();
            // Type.GetType with this name gives the same type as typeof(int).
            column.DataType = System.Type.GetType("System.Int32");
            column.ColumnName = "Bright(%)";
            table.Columns.Add(column);

            column = new DataColumn();
            column.DataType = System.Type.GetType("System.Int32");
            column.ColumnName = "RFP/Br(%)";
            table.Columns.Add(column);

            column = new DataColumn();
            column.DataType = System.Type.GetType("System.Int32");
            column.ColumnName = "GFP/Br(%)";
            table.Columns.Add(column);

            column = new DataColumn();
            column.DataType = System.Type.GetType("System.Int32");
            column.ColumnName = "DAPI/Br(%)";
            table.Columns.Add(column);

            column = new DataColumn();
            column.DataType = System.Type.GetType("System.Int32");
            column.ColumnName = "Bright(N)";
            table.Columns.Add(column);

            column = new DataColumn();
            column.DataType = System.Type.GetType("System.Int32");
            column.ColumnName = "RFP/Br(N)";
            table.Columns.Add(column);

            column = new DataColumn();
            column.DataType = System.Type.GetType("System.Int32");
            column.ColumnName = "GFP/Br(N)";
            table.Columns.Add(column);

            column = new DataColumn();
            column.DataType = System.Type.GetType("System.Int32");
            column.ColumnName = "DAPI/Br(N)";
            table.Columns.Add(column);

            column = new DataColumn();
            column.DataType = System.Type.GetType("System.Int32");
            column.ColumnName = "Average Intensity Bright";
            table.Columns.Add(column);

            column = new DataColumn();
            column.DataType = System.Type.GetType("System.Int32");
            column.ColumnName = "Average Intensity RFP";
            table.Columns.Add(column);

            column = new DataColumn();
            column.DataType = System.Type.GetType("System.Int32");
            column.ColumnName = "Average Intensity GFP";
            table.Columns.Add(column);

            column = new DataColumn();
            column.DataType = System.Type.GetType("System.Int32");
            column.ColumnName = "Average Intensity DAPI";
            table.Columns.Add(column);

            return table;
        }
    }
}
