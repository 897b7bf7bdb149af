// Stand-in for the Sirius grid library (not part of Exp2PSS): a column that paints a date with a date format.
using System;
using System.Drawing;

namespace Sirius
{
    public class DateColumn : TextColumn
    {
        public DateColumn(GridView A_Grid, Font A_Font) : base(A_Grid, A_Font)
        {
            StringFormat = "d";
        }

        protected override string FormatValue(object A_Value)
        {
            return Convert.ToDateTime(A_Value).ToString(StringFormat);
        }
    }
}
