// Stand-in for the Sirius grid library (not part of Exp2PSS): a DataGrid bound to a DataView that
// sorts by a column, reports sort changes and keeps the column widths in the registry.
using System;
using System.Data;
using System.Windows.Forms;
using Microsoft.Win32;

namespace Sirius
{
    public class GridView : DataGrid
    {
        int m_SortedColumn = 1;
        bool m_SortAscent = true;
        int m_RowLines = 1;
        int m_RowHeight;
        bool m_Resizing;

        public event EventHandler SortChanged;

        public GridView()
        {
            TableStyles.CollectionChanged += new System.ComponentModel.CollectionChangeEventHandler(TableStylesCollectionChanged);
        }

        /// <summary>
        /// Źródło danych tabeli
        /// </summary>
        public new object DataSource
        {
            get { return base.DataSource; }
            set
            {
                if (value is DataView)
                {
                    ((DataView)value).ListChanged += new System.ComponentModel.ListChangedEventHandler(ViewListChanged);
                }
                base.DataSource = value;
            }
        }

        /// <summary>
        /// Widok danych, do którego jest przypięta tabela
        /// </summary>
        public DataView dataView
        {
            get { return DataSource as DataView; }
        }

        /// <summary>
        /// Liczba wierszy widoku
        /// </summary>
        public int Count
        {
            get { return dataView == null ? 0 : dataView.Count; }
        }

        /// <summary>
        /// Kolumna sortowania, liczona od 1 wśród kolumn z nagłówkiem
        /// </summary>
        public int SortedColumn
        {
            get { return m_SortedColumn; }
            set { m_SortedColumn = value; }
        }

        public bool SortAscent
        {
            get { return m_SortAscent; }
            set { m_SortAscent = value; }
        }

        /// <summary>
        /// Klucz HKCU, pod którym są zapisywane szerokości kolumn
        /// </summary>
        public string RegisterPrefsPath { get; set; }

        public int RowLines
        {
            get { return m_RowLines; }
            set { m_RowLines = value; }
        }

        public int RowHeight
        {
            get { return m_RowHeight; }
            set
            {
                m_RowHeight = value;
                ApplyRowHeight();
            }
        }

        /// <summary>
        /// Sortuje widok wg kolumny SortedColumn w kierunku SortAscent
        /// </summary>
        public void MakeSort()
        {
            DataGridColumnStyle column = HeaderColumn(m_SortedColumn);
            if (dataView == null || column == null)
            {
                return;
            }
            dataView.Sort = column.MappingName + (m_SortAscent ? " ASC" : " DESC");
            Invalidate();
            if (SortChanged != null)
            {
                SortChanged(this, EventArgs.Empty);
            }
        }

        DataGridColumnStyle HeaderColumn(int number)
        {
            if (TableStyles.Count == 0)
            {
                return null;
            }
            foreach (DataGridColumnStyle column in TableStyles[0].GridColumnStyles)
            {
                if (column.HeaderText.Length == 0)
                {
                    continue;
                }
                if (--number == 0)
                {
                    return column;
                }
            }
            return null;
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            HitTestInfo hit = HitTest(e.X, e.Y);
            m_Resizing = hit.Type == HitTestType.ColumnResize;
            if (hit.Type == HitTestType.ColumnHeader && TableStyles.Count > 0 && hit.Column >= 0)
            {
                int number = 0;
                for (int i = 0; i <= hit.Column && i < TableStyles[0].GridColumnStyles.Count; i++)
                {
                    if (TableStyles[0].GridColumnStyles[i].HeaderText.Length > 0)
                    {
                        number++;
                    }
                }
                if (TableStyles[0].GridColumnStyles[hit.Column].HeaderText.Length > 0)
                {
                    m_SortAscent = number == m_SortedColumn ? !m_SortAscent : true;
                    m_SortedColumn = number;
                    MakeSort();
                    return;
                }
            }
            base.OnMouseDown(e);
        }

        protected override void OnEnter(EventArgs e)
        {
            // Mono's DataGrid starts editing the current cell on entry, which fails while the list is empty
            if (Count > 0)
            {
                base.OnEnter(e);
            }
        }

        protected override void OnLeave(EventArgs e)
        {
            // Mono's DataGrid ends the edit of the current cell on leaving, which fails while the list is empty
            if (Count > 0)
            {
                base.OnLeave(e);
            }
        }

        void ViewListChanged(object sender, System.ComponentModel.ListChangedEventArgs e)
        {
            // Mono's CurrencyManager moves a list that was empty to row 0 before the DataGrid has rebuilt its rows; binding anew, ahead of it, rebuilds them
            if (sender == dataView && VisibleRowCount == 0 && Count > 0)
            {
                base.DataSource = null;
                base.DataSource = sender;
            }
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            if (m_Resizing)
            {
                m_Resizing = false;
                SaveColumnWidths();
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                SaveColumnWidths();
            }
            base.Dispose(disposing);
        }

        void SaveColumnWidths()
        {
            if (string.IsNullOrEmpty(RegisterPrefsPath) || TableStyles.Count == 0)
            {
                return;
            }
            using (RegistryKey key = Registry.CurrentUser.CreateSubKey(RegisterPrefsPath))
            {
                foreach (DataGridColumnStyle column in TableStyles[0].GridColumnStyles)
                {
                    if (column.HeaderText.Length > 0)
                    {
                        key.SetValue(column.HeaderText, column.Width);
                    }
                }
            }
        }

        void TableStylesCollectionChanged(object sender, System.ComponentModel.CollectionChangeEventArgs e)
        {
            ApplyRowHeight();
        }

        void ApplyRowHeight()
        {
            if (m_RowHeight <= 0)
            {
                return;
            }
            foreach (DataGridTableStyle style in TableStyles)
            {
                style.PreferredRowHeight = m_RowHeight;
            }
        }
    }
}
