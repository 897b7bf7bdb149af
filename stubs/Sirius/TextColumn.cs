// Stand-in for the Sirius grid library (not part of Exp2PSS): a column that paints the value of its
// dataView column with a composite format and an alignment.
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace Sirius
{
    public class TextColumn : DataGridTextBoxColumn
    {
        protected readonly Font m_Font;

        public TextColumn(GridView A_Grid, Font A_Font)
        {
            m_Font = A_Font;
            StringFormat = "{0}";
            StringAlignment = StringAlignment.Near;
        }

        /// <summary>
        /// Indeks kolumny w dataView.Table
        /// </summary>
        public int ListNumber { get; set; }

        public string StringFormat { get; set; }

        public StringAlignment StringAlignment { get; set; }

        protected virtual string FormatValue(object A_Value)
        {
            return string.Format(StringFormat, A_Value);
        }

        protected override void Paint(Graphics g, Rectangle bounds, CurrencyManager source, int rowNum, Brush backBrush, Brush foreBrush, bool alignToRight)
        {
            // Mono's grid may paint a row past the end of a list that has just been narrowed
            object value = rowNum < source.Count ? ((DataRowView)source.List[rowNum]).Row[ListNumber] : DBNull.Value;
            string text = Convert.IsDBNull(value) ? "" : FormatValue(value);
            g.FillRectangle(backBrush, bounds);
            using (System.Drawing.StringFormat format = new System.Drawing.StringFormat(StringFormatFlags.NoWrap))
            {
                format.Alignment = StringAlignment;
                format.LineAlignment = StringAlignment.Center;
                format.Trimming = StringTrimming.EllipsisCharacter;
                g.DrawString(text, m_Font, foreBrush, bounds, format);
            }
        }
    }
}
