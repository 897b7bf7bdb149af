using System;
using System.Data;
using System.Data.SqlClient;

namespace Exp2PSS
{
    /// <summary>
    /// Stałe programu i odczyt danych z bazy Subiekta GT
    /// </summary>
    public static class DataInterface
    {
        /// <summary>
        /// Klucz HKCU, pod którym program przechowuje ustawienia
        /// </summary>
        public const string AppRegistryPath = "Software\\Exp2PSS";

        /// <summary>
        /// Symbol (adr_Symbol) rekordu adr__Ewid z parametrami eksportu
        /// </summary>
        public const string AppId = "Exp2PSS";

        /// <summary>
        /// Tabela z nazwami pól 1-8 kontrahenta
        /// </summary>
        public const string KhParametrTable = "kh_Parametr";

        /// <summary>
        /// Wykonuje zapytanie i zwraca widok tabeli z podanymi kolumnami i wszystkimi wierszami
        /// </summary>
        public static DataView GetDataView(SqlConnection A_Connection, string A_Sql, string[] A_Columns)
        {
            DataTable l_Table = new DataTable();
            int[] l_Ordinals = new int[A_Columns.Length];
            object[] l_Values = null;

            using(SqlCommand l_SqlCommand = new SqlCommand(A_Sql, A_Connection))
            using(SqlDataReader l_SqlReader = l_SqlCommand.ExecuteReader())
            {
                for(int l_Index = 0; l_Index < A_Columns.Length; l_Index++)
                {
                    l_Ordinals[l_Index] = l_SqlReader.GetOrdinal(A_Columns[l_Index]);
                    l_Table.Columns.Add(A_Columns[l_Index], l_SqlReader.GetFieldType(l_Ordinals[l_Index]));
                }
                l_Table.BeginLoadData();
                while(l_SqlReader.Read())
                {
                    l_Values = new object[A_Columns.Length];
                    for(int l_Index = 0; l_Index < A_Columns.Length; l_Index++)
                    {
                        l_Values[l_Index] = l_SqlReader.GetValue(l_Ordinals[l_Index]);
                    }
                    l_Table.Rows.Add(l_Values);
                }
                l_Table.EndLoadData();
            }
            return new DataView(l_Table);
        }
    }
}
