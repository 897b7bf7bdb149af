/*
 * Checks that the parameter window frmParametry reads and writes the export settings. The two
 * folders go to the registry, under the program key's Parametry subkey, and the remaining options
 * go to the adr__Ewid row whose adr_Symbol is Exp2PSS. One test saves changed values, reads them
 * back from both stores and from a reopened form, then saves again to show that the row is
 * updated, not added. The other cancels both folder browsers and expects the folders to stay as
 * they were.
 */
using System.Windows.Forms;
using Microsoft.Win32;
using Xunit;

namespace Exp2PSS.Tests
{
    public class ParametryTests
    {
        static frmParametry Open()
        {
            frmParametry form = new frmParametry(Db.Connection);
            form.Show();
            // Pumping messages after Show lets the load code fill the fields from the registry and
            // the database before they are read.
            Application.DoEvents();
            return form;
        }

        [Fact]
        public void OkSavesFoldersAndOptionsAndReopeningShowsThem()
        {
            // Field 2 has no name, so the client symbol list is expected to hold only the fixed
            // first entry and the names of fields 1 and 3.
            Db.Reset("INSERT kh_Parametr (khp_Nazwa1, khp_Nazwa2, khp_Nazwa3) VALUES ('Placówka', NULL, 'Region')");
            Settings.Folders("/tmp/dowody", "/tmp/oferta");
            Ui.Run(() =>
            {
                frmParametry form = Open();
                ComboBox symbol = Ui.Field<ComboBox>(form, "cmbSymbolOdbiorcy");
                Assert.Equal("/tmp/dowody", Ui.Field<TextBox>(form, "txtKatalog").Text);
                Assert.Equal(new[] { "Symbol kontrahenta", "Placówka", "Region" }, new[] { symbol.Items[0].ToString(), symbol.Items[1].ToString(), symbol.Items[2].ToString() });
                Ui.Field<TextBox>(form, "txtKatalog").Text = "/tmp/nowe";
                Ui.Field<TextBox>(form, "txtSkrot").Text = "SKLEP 7";
                Ui.Field<ComboBox>(form, "cmbKodKreskowy").SelectedIndex = 1;
                Ui.Field<ComboBox>(form, "cmbTypDok").SelectedIndex = 1;
                Ui.Field<CheckBox>(form, "chPrefix").Checked = false;
                Ui.Field<ComboBox>(form, "cmbTypCeny").SelectedIndex = 3;
                // Index 2 of the symbol list is Region, kh_Parametr field 3, because the unnamed
                // field 2 was skipped.
                symbol.SelectedIndex = 2;
                Ui.Field<CheckBox>(form, "chTowaryZerowe").Checked = true;
                Ui.Field<ComboBox>(form, "cmbTypCenyCennik").SelectedIndex = 5;
                Ui.Field<CheckBox>(form, "chTowaryNieaktywneCennik").Checked = true;
                Ui.Field<Button>(form, "cmdOK").PerformClick();
                form.Close();
            });

            Assert.Equal("/tmp/nowe", Registry.CurrentUser.OpenSubKey(DataInterface.AppRegistryPath + "\\Parametry").GetValue("Folder"));
            // Options are read by position from the row's columns. Combo indexes are stored one
            // higher: cmbTypCeny 3 as 4 and cmbTypCenyCennik 5 as 6. The unchecked prefix box is
            // stored as 0, and the chosen symbol as its field number 3, not its index 2.
            Assert.Equal("SKLEP 7|2|2|0|4|1|6|3|0|1|1|0", Db.Scalar("SELECT CONCAT_WS('|', adr_Nazwa, adr_Kod, adr_NrDomu, adr_Telefon, adr_Faks, adr_Skrytka, " +
                "adr_NrLokalu, adr_Powiat, adr_Ulica, adr_Miejscowosc, adr_Poczta, adr_Gmina) FROM adr__Ewid WHERE adr_Symbol = 'Exp2PSS'"));

            Ui.Run(() =>
            {
                frmParametry form = Open();
                Assert.Equal("SKLEP 7", Ui.Field<TextBox>(form, "txtSkrot").Text);
                Assert.Equal(1, Ui.Field<ComboBox>(form, "cmbTypDok").SelectedIndex);
                Assert.False(Ui.Field<CheckBox>(form, "chPrefix").Checked);
                Assert.Equal(3, Ui.Field<ComboBox>(form, "cmbTypCeny").SelectedIndex);
                // The symbol box shows Region again, so the stored field number maps back to the
                // right entry.
                Assert.Equal("Region", Ui.Field<ComboBox>(form, "cmbSymbolOdbiorcy").Text);
                Assert.Equal(5, Ui.Field<ComboBox>(form, "cmbTypCenyCennik").SelectedIndex);
                Ui.Field<TextBox>(form, "txtSkrot").Text = "SKLEP 8";
                Ui.Field<Button>(form, "cmdOK").PerformClick();
                form.Close();
            });

            // A second save keeps a single row for the program.
            Assert.Equal(1L, Db.Scalar("SELECT COUNT(*) FROM adr__Ewid WHERE adr_Symbol = 'Exp2PSS'"));
            // That row takes the new name, and its adr_Id is expected to be -1.
            Assert.Equal("SKLEP 8|-1", Db.Scalar("SELECT CONCAT_WS('|', adr_Nazwa, adr_Id) FROM adr__Ewid WHERE adr_Symbol = 'Exp2PSS'"));
        }

        [Fact]
        public void CancelInTheFolderBrowserKeepsTheFolders()
        {
            Db.Reset();
            Settings.Folders("/tmp/dowody", "/tmp/oferta");
            Ui.Run(() =>
            {
                frmParametry form = Open();
                foreach (string button in new[] { "btnKatalog", "btnKatalogCennik" })
                {
                    // No handler is passed, so the folder browser each button opens ends without a
                    // folder chosen.
                    using (new Dialogs())
                    {
                        Ui.Field<Button>(form, button).PerformClick();
                    }
                }
                Ui.Field<Button>(form, "cmdOK").PerformClick();
                form.Close();
            });

            RegistryKey key = Registry.CurrentUser.OpenSubKey(DataInterface.AppRegistryPath + "\\Parametry");
            // After OK both registry values keep the preset paths.
            Assert.Equal(new object[] { "/tmp/dowody", "/tmp/oferta" }, new[] { key.GetValue("Folder"), key.GetValue("FolderCennik") });
        }
    }
}
