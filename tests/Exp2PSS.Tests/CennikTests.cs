/*
 * Drives the price list window frmCennik against a seeded database and checks what it lists and
 * the OFERTA.TXT file its export writes. Each test gets a fresh instance, so the constructor
 * reseeds the tables, resets the export parameters and points both folders at a new folder before
 * any test runs. Helpers open the form, read the grid's DataView, select rows by id through the
 * form's Space key handler, and press the export menu inside a Dialogs scope that is handed the
 * windows opened meanwhile and gathers their captions. Assertions compare ids sorted, or column
 * values in view order, against numbers traced from the seed rows.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Xunit;

namespace Exp2PSS.Tests
{
    public class CennikTests
    {
        /// <summary>
        /// The header line of OFERTA.TXT carries the export day in this yyyyMMdd form, so the
        /// expected text is built from the day the tests run.
        /// </summary>
        static readonly string Today = DateTime.Today.ToString("yyyyMMdd");

        /// <summary>
        /// xUnit builds a new instance for each test, so each test writes into its own new folder
        /// and reads OFERTA.TXT back from there.
        /// </summary>
        string m_Folder = Settings.NewFolder();

        public CennikTests()
        {
            // Address 1, of type 8, is the one the export header is expected to show; address 2,
            // of type 1, is not. Good 3's prices (gross 12.30, 11.07, 9.84 and net 10, 9, 8) feed
            // PriceKindTakesItsPrice. Good 2 has two features, Promocja and Nowość.
            Db.Reset(
                "INSERT adr__Ewid (adr_Id, adr_IdObiektu, adr_TypAdresu, adr_NIP, adr_Nazwa, adr_Adres, adr_Kod, adr_Miejscowosc) VALUES " +
                "(1, 1, 8, '123-456-78-90', 'Hurtownia Żak', 'ul. Długa 5', '00-950', 'Warszawa'), (2, 1, 1, '999', 'Inny adres', '', '', '')",
                "INSERT sl_GrupaTw (grt_Id, grt_Nazwa) VALUES (1, 'Napoje'), (2, 'Słodycze'), (3, 'Chemia')",
                "INSERT sl_CechaTw (ctw_Id, ctw_Nazwa) VALUES (1, 'Promocja'), (2, 'Nowość'), (3, 'Wyprzedaż')",
                "INSERT tw__Towar (tw_Id, tw_Nazwa, tw_Rodzaj, tw_PodstKodKresk, tw_IdGrupa) VALUES " +
                "(1, 'Woda mineralna', 1, '5900000000011', 1), (2, 'Czekolada gorzka', 1, '5900000000028', 2), (3, 'Proszek', 1, '5900000000035', 3)",
                "INSERT tw_Cena (tc_IdTowar, tc_CenaNetto1, tc_CenaNetto2, tc_CenaNetto3, tc_CenaBrutto1, tc_CenaBrutto2, tc_CenaBrutto3) VALUES " +
                "(1, 1.00, 0.90, 0.80, 1.23, 1.11, 0.98), (2, 4.00, 3.50, 3.00, 4.92, 4.31, 3.69), (3, 10.00, 9.00, 8.00, 12.30, 11.07, 9.84)",
                "INSERT tw_Stan (st_TowId, st_Stan) VALUES (1, 5), (2, 1), (3, 2)",
                "INSERT tw_CechaTw (cht_IdTowar, cht_IdCecha) VALUES (1, 1), (2, 1), (2, 2), (3, 3)");
            // Default export parameters; tests that need others call Db.Parameters again with
            // named arguments before they open the form.
            Db.Parameters();
            // The second folder is the price list folder, where OFERTA.TXT is written.
            Settings.Folders(m_Folder, m_Folder);
        }

        static frmCennik Open()
        {
            frmCennik form = new frmCennik(Db.Connection);
            form.Show();
            // DoEvents after Show lets the load handlers fill the grid before a test reads it.
            Application.DoEvents();
            return form;
        }

        static DataView View(frmCennik form)
        {
            // Reaches the private grid by its field name; its dataView is the view the form bound,
            // with the form's current filter and sort.
            return Ui.Field<Sirius.GridView>(form, "myResultGrid").dataView;
        }

        static int[] Listed(frmCennik form)
        {
            DataView view = View(form);
            // Ids are sorted so the check does not depend on the grid's sort order.
            return Enumerable.Range(0, view.Count).Select(i => (int)view[i]["w_Id"]).OrderBy(id => id).ToArray();
        }

        static string[] Column(string name)
        {
            string[] values = null;
            Ui.Run(() =>
            {
                frmCennik form = Open();
                DataView view = View(form);
                // Values stay in view order, unlike Listed, and are written with the invariant
                // culture, so a price reads with a dot whatever the machine's culture.
                values = Enumerable.Range(0, view.Count).Select(i => Convert.ToString(view[i][name], System.Globalization.CultureInfo.InvariantCulture)).ToArray();
                form.Close();
            });
            return values;
        }

        /// <summary>
        /// Selects exactly the goods whose ids are given, runs the export and returns the captions
        /// of the windows it opened. validityDate, when given, handles those windows; null passes
        /// no handler.
        /// </summary>
        List<string> Export(Action<Form> validityDate, params int[] ids)
        {
            List<string> captions = null;
            Ui.Run(() =>
            {
                frmCennik form = Open();
                Sirius.GridView grid = Ui.Field<Sirius.GridView>(form, "myResultGrid");
                // Goods start selected, so everything is unselected first and each wanted row is
                // then toggled with the Space key the form handles.
                Ui.Click(form, "mnOdznaczWszystkie");
                for (int i = 0; i < grid.dataView.Count; i++)
                {
                    if (ids.Contains((int)grid.dataView[i]["w_Id"]))
                    {
                        // The key handler acts on the grid's current row, so that row is made
                        // current before the Space press.
                        grid.CurrentRowIndex = i;
                        Ui.Call(form, "MyResultGridKeyDown", grid, new KeyEventArgs(Keys.Space));
                    }
                }
                using (Dialogs dialogs = validityDate == null ? new Dialogs() : new Dialogs(validityDate))
                {
                    Ui.Click(form, "mnEksport");
                    // Captions are read inside the scope, once the export has gone through its
                    // dialogs.
                    captions = dialogs.Captions;
                }
                form.Close();
            });
            return captions;
        }

        string[] Oferta()
        {
            // Read as ISO-8859-2, so the Polish letters in names such as Żak and Długa must come
            // back intact.
            return File.ReadAllLines(Path.Combine(m_Folder, "OFERTA.TXT"), Encoding.GetEncoding("iso-8859-2"));
        }

        [Fact]
        public void ExportWritesTheHeaderAndTheSelectedGoods()
        {
            // The validity date prompt is answered with a fixed date in dtpData; it comes back as
            // yyyyMMdd in the fourth field of every goods line.
            List<string> captions = Export(dialog =>
            {
                Ui.Find<DateTimePicker>(dialog, "dtpData").Value = new DateTime(2026, 12, 31);
                Ui.Ok(dialog);
            }, 1, 2);

            // Two windows are expected in this order: the validity date prompt, then the end
            // message.
            Assert.Equal(new[] { "Data obowiązywania", "Koniec eksportu danych" }, captions);
            // Header: NIP, name, postcode and city then the street after a comma, the export day,
            // and 4. Goods lines: base barcode, name, gross price 1 with two decimals, validity
            // date. Only goods 1 and 2 appear because only they were selected.
            Assert.Equal(new[]
            {
                "123-456-78-90:Hurtownia Żak:00-950 Warszawa, ul. Długa 5:" + Today + ":4:",
                "5900000000011:Woda mineralna:1.23:20261231:",
                "5900000000028:Czekolada gorzka:4.92:20261231:",
            }, Oferta());
        }

        [Fact]
        public void CancelledValidityDateLeavesTheDateFieldEmpty()
        {
            // Cancelling the date prompt still exports good 3. Its line, the one after the header,
            // keeps an empty date field between the price and the closing colon.
            Export(Ui.Cancel, 3);
            Assert.Equal("5900000000035:Proszek:12.30::", Oferta()[1]);
        }

        [Theory]
        [InlineData(1, "12.3")]
        [InlineData(2, "11.07")]
        [InlineData(3, "9.84")]
        [InlineData(4, "10")]
        [InlineData(5, "9")]
        [InlineData(6, "8")]
        public void PriceKindTakesItsPrice(int typCeny, string price)
        {
            // Kinds 1 to 3 take gross prices 1 to 3, and kinds 4 to 6 take net prices 1 to 3. Row
            // 2 of the view is good 3, so kind 5 gives its second net price, 9.
            Db.Parameters(typCenyCennik: typCeny);
            Assert.Equal(price, Column("w_Cena")[2]);
        }

        [Fact]
        public void AdditionalBarcodeIsTheFirstNonEmptyOneAndGoodsWithoutOneAreLeftOut()
        {
            // Good 1 has one extra code. Good 2 has an empty code first and then two more, so with
            // setting 2 the first non-empty one by kk_Id, ...024, is taken over ...031. Good 3 has
            // no extra code and drops out of the list.
            Db.Exec("INSERT tw_KodKreskowy (kk_Id, kk_IdTowar, kk_Kod) VALUES (1, 1, '2000000000017'), (2, 2, ''), (3, 2, '2000000000024'), (4, 2, '2000000000031')");
            Db.Parameters(kodKreskowyCennik: 2);
            Assert.Equal(new[] { "2000000000017", "2000000000024" }, Column("w_KodKreskowy"));
        }

        [Fact]
        public void ServicesDeletedAndUncodedGoodsAreLeftOutAndBlockedOrOutOfStockGoodsWhenSoSet()
        {
            // Goods 4 to 8 add one case each: a service (tw_Rodzaj 2), a deleted good, a blocked
            // good, a good with zero stock, and a good with an empty base barcode.
            Db.Exec("INSERT tw__Towar (tw_Id, tw_Nazwa, tw_Rodzaj, tw_PodstKodKresk, tw_Zablokowany, tw_Usuniety) VALUES " +
                "(4, 'Usługa', 2, '4', 0, 0), (5, 'Usunięty', 1, '5', 0, 1), (6, 'Zablokowany', 1, '6', 1, 0), (7, 'Bez stanu', 1, '7', 0, 0), (8, 'Bez kodu', 1, '', 0, 0)");
            Db.Exec("INSERT tw_Stan (st_TowId, st_Stan) VALUES (6, 1), (7, 0), (8, 1)");
            // By default the service, the deleted good and the good without a code are left out,
            // the last one despite its stock of 1. The blocked and zero-stock goods are listed.
            Assert.Equal(new[] { "Woda mineralna", "Czekolada gorzka", "Proszek", "Zablokowany", "Bez stanu" }, Column("w_Nazwa"));

            // With both options set, the blocked good and the zero-stock good are left out as
            // well.
            Db.Parameters(nieaktywneCennik: 1, zeroweCennik: 1);
            Assert.Equal(new[] { "Woda mineralna", "Czekolada gorzka", "Proszek" }, Column("w_Nazwa"));
        }

        [Fact]
        public void GroupAndFeatureChoicesNarrowTheList()
        {
            // Builds a handler for the choice dialog that ticks exactly the given names in
            // clbLista and confirms.
            Func<string[], Action<Form>> check = names => dialog =>
            {
                CheckedListBox list = Ui.Find<CheckedListBox>(dialog, "clbLista");
                for (int i = 0; i < list.Items.Count; i++)
                {
                    list.SetItemChecked(i, names.Contains(list.Items[i].ToString()));
                }
                Ui.Ok(dialog);
            };
            Ui.Run(() =>
            {
                frmCennik form = Open();
                ToolStripComboBox grupa = Ui.Field<ToolStripComboBox>(form, "tcmbGrupa");
                ToolStripComboBox cecha = Ui.Field<ToolStripComboBox>(form, "tcmbCecha");

                // Index 3 is expected to list only good 2, the one in group 2 (Słodycze); index 1
                // opens the choice dialog.
                grupa.SelectedIndex = 3;
                Assert.Equal(new[] { 2 }, Listed(form));
                using (new Dialogs(check(new[] { "Napoje", "Chemia" })))
                {
                    grupa.SelectedIndex = 1;
                }
                // Napoje and Chemia give goods 1 and 3, and the label counts the chosen groups.
                Assert.Equal(new[] { 1, 3 }, Listed(form));
                Assert.Equal("2 grupy", Ui.Field<ToolStripLabel>(form, "lGrupa").Text);
                using (new Dialogs(Ui.Cancel))
                {
                    // Moving to index 2 first makes the return to index 1 a real change, which a
                    // combo box needs before it raises SelectedIndexChanged again. The cancelled
                    // dialog then leaves no group chosen, so the list is empty and the label reads
                    // 0 grup.
                    grupa.SelectedIndex = 2;
                    grupa.SelectedIndex = 1;
                }
                Assert.Empty(Listed(form));
                Assert.Equal("0 grup", Ui.Field<ToolStripLabel>(form, "lGrupa").Text);
                // Index 0 lifts the group limit again.
                grupa.SelectedIndex = 0;
                Assert.Equal(new[] { 1, 2, 3 }, Listed(form));

                // Feature choices work the same way: index 3 lists good 2, the only good with
                // Nowość.
                cecha.SelectedIndex = 3;
                Assert.Equal(new[] { 2 }, Listed(form));
                using (new Dialogs(check(new[] { "Nowość", "Wyprzedaż" })))
                {
                    cecha.SelectedIndex = 1;
                }
                // A good is listed when it has any chosen feature: good 2 has Nowość and good 3
                // has Wyprzedaż, while good 1 has only Promocja.
                Assert.Equal(new[] { 2, 3 }, Listed(form));
                Assert.Equal("2 cechy", Ui.Field<ToolStripLabel>(form, "lCecha").Text);
                form.Close();
            });
        }

        [Fact]
        public void ListNarrowedByGroupsIsPainted()
        {
            Ui.Run(() =>
            {
                frmCennik form = Open();
                ToolStripComboBox grupa = Ui.Field<ToolStripComboBox>(form, "tcmbGrupa");
                // Focusing the grid and then the combo box makes the grid be entered and left
                // before the list narrows.
                Ui.Field<Sirius.GridView>(form, "myResultGrid").Focus();
                grupa.Control.Focus();
                using (new Dialogs(dialog =>
                {
                    CheckedListBox list = Ui.Find<CheckedListBox>(dialog, "clbLista");
                    list.SetItemChecked(list.FindStringExact("Napoje"), true);
                    Ui.Ok(dialog);
                }))
                {
                    grupa.SelectedIndex = 1;
                }
                // DoEvents lets the narrowed grid paint before the check, so painting a list
                // shorter than before is part of what is tested.
                Application.DoEvents();
                Assert.Equal(new[] { 1 }, Listed(form));
                form.Close();
            });
        }

        [Fact]
        public void FilterNarrowsTheListAndEmptyFieldsSetNoBound()
        {
            Ui.Run(() =>
            {
                frmCennik form = Open();
                // Opens the filter dialog from the menu, lets fill set its fields, and confirms.
                Action<Action<frmFilterCennik>> filter = fill =>
                {
                    using (new Dialogs(dialog =>
                    {
                        fill((frmFilterCennik)dialog);
                        Ui.Ok(dialog);
                    }))
                    {
                        Ui.Click(form, "mnFilter");
                    }
                };

                // The name filter ignores case: czekolada finds Czekolada gorzka.
                filter(f => f.txtNazwa.Text = "czekolada");
                Assert.Equal(new[] { 2 }, Listed(form));
                // The dialog is expected to come back with the previous entries, so each step
                // blanks the field set before; an empty field sets no bound.
                filter(f =>
                {
                    f.txtNazwa.Text = "";
                    // 035 matches part of good 3's barcode, 5900000000035, and of no other.
                    f.txtKodKreskowy.Text = "035";
                });
                Assert.Equal(new[] { 3 }, Listed(form));
                filter(f =>
                {
                    f.txtKodKreskowy.Text = "";
                    // Comparison index 4 with 2 keeps goods 2 and 3 (4.92 and 12.30) and drops
                    // good 1 (1.23).
                    f.cmbCena.SelectedIndex = 4;
                    f.txtCena.Text = "2";
                });
                Assert.Equal(new[] { 2, 3 }, Listed(form));
                // The table rows are joined from last to first, so 110 means the first table row
                // has lost its selection while the other two keep theirs. Filtering is expected to
                // unselect the row it hides.
                Assert.Equal("110", string.Join("", Enumerable.Range(0, 3).Select(i => View(form).Table.Rows[i]["w_IsSelect"].ToString()).Reverse()));

                // Removing the filter brings all three goods back.
                Ui.Click(form, "mnDeleteFilter");
                Assert.Equal(new[] { 1, 2, 3 }, Listed(form));
                form.Close();
            });
        }

        [Fact]
        public void ListIsSortedByTheMenuChoice()
        {
            Ui.Run(() =>
            {
                frmCennik form = Open();
                // Sorting by name ascending puts Czekolada gorzka first.
                Ui.Click(form, "mnNazwa");
                Assert.Equal("Czekolada gorzka", View(form)[0]["w_Nazwa"]);
                // Descending order puts Woda mineralna first.
                Ui.Click(form, "mnMalejaco");
                Assert.Equal("Woda mineralna", View(form)[0]["w_Nazwa"]);
                // Switching the column by menu keeps the descending direction, so the dearest
                // good, Proszek at 12.30, comes first.
                Ui.Click(form, "mnCena");
                Assert.Equal("Proszek", View(form)[0]["w_Nazwa"]);
                form.Close();
            });
        }

        [Fact]
        public void WindowSizeAndPositionAreRemembered()
        {
            Ui.Run(() =>
            {
                frmCennik form = Open();
                // The form is closed and disposed before a new one opens, so the new instance has
                // to read the bounds back.
                form.SetBounds(50, 60, 640, 400);
                form.Close();
                form.Dispose();

                form = Open();
                Assert.Equal(new System.Drawing.Rectangle(50, 60, 640, 400), form.Bounds);
                form.Close();
            });
        }

        [Fact]
        public void ExportWarnsOfAMissingOrWrongFolder()
        {
            // An empty price list folder gives Brak parametru, and a folder that does not exist
            // gives Niepoprawny parametr. The validity date prompt never opens, so no handler is
            // passed.
            Settings.Folders(m_Folder, "");
            Assert.Equal(new[] { "Brak parametru" }, Export(null, 1));
            Settings.Folders(m_Folder, Path.Combine(m_Folder, "brak"));
            Assert.Equal(new[] { "Niepoprawny parametr" }, Export(null, 1));
            // Neither case may leave an OFERTA.TXT behind.
            Assert.False(File.Exists(Path.Combine(m_Folder, "OFERTA.TXT")));
        }
    }
}
