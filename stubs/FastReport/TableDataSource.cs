// Stand-in for FastReport.Data.TableDataSource: one registered table and the row being printed.
using System.Data;

namespace FastReport.Data
{
    public class TableDataSource
    {
        public TableDataSource(string name, DataTable table)
        {
            Name = name;
            Table = table;
        }

        public string Name { get; }
        public DataTable Table { get; }

        /// <summary>Row the bands read; the first row when no data band has moved it.</summary>
        public DataRow CurrentRow { get; set; }

        public object this[string column]
        {
            get
            {
                if (!Table.Columns.Contains(column))
                    throw new System.InvalidOperationException($"FastReport stand-in: data source '{Name}' has no column '{column}'.");
                var row = CurrentRow ?? (Table.Rows.Count > 0 ? Table.Rows[0] : null);
                return row?[column];
            }
        }
    }
}
