/*
 * Reads the first argument without regard to case and rejects anything other than the three window
 * names, exiting with code 1. Otherwise it opens one SQL connection from the "Subiekt" connection
 * string and shows the matching form modally, passing that connection in. The connection stays
 * open for the whole dialog and is disposed after it closes.
 */
using System;
using System.Configuration;
using System.Data.SqlClient;
using System.Windows.Forms;

namespace Exp2PSS
{
    public static class Program
    {
        /// <summary>
        /// Uruchamia okno wskazane pierwszym argumentem: sprzedaz, cennik albo parametry
        /// </summary>
        [STAThread]
        public static int Main(string[] args)
        {
            // With no argument this becomes an empty string, which fails the check below and
            // prints the usage line.
            string l_Window = (args.Length > 0 ? args[0].ToLowerInvariant() : "");

            if(l_Window != "sprzedaz" && l_Window != "cennik" && l_Window != "parametry")
            {
                Console.Error.WriteLine("Użycie: Exp2PSS sprzedaz | cennik | parametry");
                return 1;
            }

            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);

            using(SqlConnection l_Connection = new SqlConnection(ConfigurationManager.ConnectionStrings["Subiekt"].ConnectionString))
            {
                l_Connection.Open();
                Form l_Form;
                switch(l_Window)
                {
                    case "sprzedaz":
                        l_Form = new frmSprzedaz(l_Connection);
                        break;
                    case "cennik":
                        l_Form = new frmCennik(l_Connection);
                        break;
                    // Only "parametry" can reach this branch, because the check above already
                    // returned for every other value.
                    default:
                        l_Form = new frmParametry(l_Connection);
                        break;
                }
                // Disposing the form here, inside the connection's using block, means the form is
                // gone before the connection is closed.
                using(l_Form)
                {
                    l_Form.ShowDialog();
                }
            }
            return 0;
        }
    }
}
