using System.Data.SqlClient;

namespace Exp2PSS
{
    /// <summary>
    /// Wybór cech towarów z listy sl_CechaTw; identyfikatory w nawiasach ostrych,
    /// tak jak w polu w_IdCechy cennika
    /// </summary>
    public class frmCechy : frmGrupy
    {
        public frmCechy(SqlConnection A_Connection) : base(A_Connection, "SELECT ctw_Id, ctw_Nazwa FROM sl_CechaTw", "<{0}>", "Wybór cech towarów")
        {
        }
    }
}
