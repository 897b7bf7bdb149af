/*
 * Drives the sales window frmSprzedaz against seeded documents and checks its listing, filtering,
 * selection, sorting, and the DOWODY.TXT file its export writes. The constructor seeds two
 * clients, two goods and five documents. Only documents 1 and 2 are of dok_Typ 2, have status 1
 * and fall on today, so only they are listed by default. Rows are selected through the form's
 * Space key handler or a mouse click on the check box column, and the export runs inside a Dialogs
 * scope whose captions are returned. Export lines are split on colons and compared field by field
 * against numbers traced from the seed rows.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace Exp2PSS.Tests
{
    public class SprzedazTests
    {
        /// <summary>
        /// Documents 1, 2, 4 and 5 are issued on this day, and export lines carry it in yyyyMMdd
        /// form.
        /// </summary>
        static readonly string Today = DateTime.Today.ToString("yyyyMMdd");

        /// <summary>
        /// Each test instance writes DOWODY.TXT into its own new folder.
        /// </summary>
        string m_Folder = Settings.NewFolder();

        public SprzedazTests()
        {
            // Document 3 lies 40 days back, outside every period up to the last 30 days, so only
            // the all-dates choice, a chosen month or a filter reaches it.
            string old = DateTime.Today.AddDays(-40).ToString("yyyyMMdd");
            // Field 1 of kh_Parametr is named and field 2 is empty. Document 3 belongs to client
            // 2, but its address history row names Dawny Klient. Document 4 has status 2. Document
            // 5 is a WZ (dok_Typ 11) whose item is linked by ob_DokMagId. Document 1 holds water
            // (quantity 2) and chocolate (quantity 3, net value 11.40, gross value 14.02).
            Db.Reset(
                "INSERT kh_Parametr (khp_Nazwa1, khp_Nazwa2) VALUES ('Placówka', '')",
                "INSERT adr_Historia (adrh_Id, adrh_Nazwa) VALUES (1, 'Sklep Pod Lipą'), (2, 'Market Łąka'), (3, 'Dawny Klient')",
                "INSERT kh__Kontrahent (kh_Id, kh_Symbol, kh_Pole1, kh_Pole2) VALUES (1, 'LIPA', 'P01', 'Q01'), (2, 'LAKA', 'P02', 'Q02')",
                "INSERT sl_StawkaVAT (vat_Id, vat_Symbol) VALUES (1, '23'), (2, 'zw')",
                "INSERT tw__Towar (tw_Id, tw_Nazwa, tw_Rodzaj, tw_PodstKodKresk, tw_PKWiU, tw_SWW, tw_IdGrupa) VALUES " +
                "(1, 'Woda 1,5l', 1, '5900000000011', '11.07.19', 'SWW1', 1), (2, 'Czekolada', 1, '5900000000028', '10.82.22', '', 2)",
                "INSERT tw_Stan (st_TowId, st_Stan) VALUES (1, 5), (2, 1)",
                "INSERT dok__Dokument (dok_Id, dok_Typ, dok_Status, dok_Nr, dok_NrPelny, dok_DataWyst, dok_WartBrutto, dok_OdbiorcaId, dok_OdbiorcaAdreshId) VALUES " +
                "(1, 2, 1, 1, 'FS 1/2026', '" + Today + "', 16.48, 1, 1), (2, 2, 1, 2, 'FS 2/2026', '" + Today + "', 4.92, 2, 2), " +
                "(3, 2, 1, 3, 'FS 3/2026', '" + old + "', 7.00, 2, 3), (4, 2, 2, 4, 'FS 4/2026', '" + Today + "', 1.00, 2, 2), " +
                "(5, 11, 1, 1, 'WZ 1/2026', '" + Today + "', 2.46, 2, 2)",
                "INSERT dok_Pozycja (ob_Id, ob_DokHanId, ob_DokMagId, ob_TowId, ob_VatId, ob_Jm, ob_Ilosc, ob_CenaMag, ob_CenaNetto, ob_CenaBrutto, ob_WartNetto, ob_WartBrutto) VALUES " +
                "(1, 1, NULL, 1, 1, 'szt.', 2, 0.70, 1.00, 1.23, 2.00, 2.46), (2, 1, NULL, 2, 1, 'szt.', 3, 3.00, 4.00, 4.92, 11.40, 14.02), " +
                "(3, 2, NULL, 2, 2, 'op', 1, 3.00, 4.00, 4.92, 4.00, 4.92), (4, NULL, 5, 1, 1, 'szt.', 2, 0.70, 1.00, 1.23, 2.00, 2.46)");
            // Default export parameters, including the shop abbreviation SKLEP1 that starts each
            // line.
            Db.Parameters();
            // The first folder, the sales one, is where DOWODY.TXT goes.
            Settings.Folders(m_Folder, m_Folder);
        }

        static frmSprzedaz Open()
        {
            frmSprzedaz form = new frmSprzedaz(Db.Connection);
            form.Show();
            // Pumping messages lets the load code fill the grid before the test reads it.
            Application.DoEvents();
            return form;
        }

        static Sirius.GridView Grid(frmSprzedaz form)
        {
            return Ui.Field<Sirius.GridView>(form, "myResultGrid");
        }

        static int[] Listed(frmSprzedaz form)
        {
            DataView view = Grid(form).dataView;
            // Sorted ids keep the checks independent of the grid's sort.
            return Enumerable.Range(0, view.Count).Select(i => (int)view[i]["w_Id"]).OrderBy(id => id).ToArray();
        }

        static void SelectOnly(frmSprzedaz form, int id)
        {
            Sirius.GridView grid = Grid(form);
            // Everything is unselected first, so only the given document stays selected.
            Ui.Click(form, "mnOdznaczWszystkie");
            for (int i = 0; i < grid.dataView.Count; i++)
            {
                if ((int)grid.dataView[i]["w_Id"] == id)
                {
                    // The Space handler works on the current row, so the matching row is made
                    // current first.
                    grid.CurrentRowIndex = i;
                    Ui.Call(form, "MyResultGridKeyDown", grid, new KeyEventArgs(Keys.Space));
                }
            }
        }

        /// <summary>
        /// A click in the middle of the check box of the given row, as the mouse gives it
        /// </summary>
        static void ClickTheBox(Sirius.GridView grid, int row)
        {
            // Column 0 holds the check box. OnMouseDown and then OnMouseClick are raised at the
            // cell's centre, in the order a real click gives them.
            System.Drawing.Rectangle cell = grid.GetCellBounds(row, 0);
            MouseEventArgs click = new MouseEventArgs(MouseButtons.Left, 1, cell.X + cell.Width / 2, cell.Y + cell.Height / 2, 0);
            Ui.Call(grid, "OnMouseDown", click);
            Ui.Call(grid, "OnMouseClick", click);
        }

        /// <summary>
        /// Eksportuj with the given documents selected; returns the titles of the windows that opened
        /// </summary>
        static List<string> ExportCaptions(params int[] ids)
        {
            List<string> captions = null;
            Ui.Run(() =>
            {
                frmSprzedaz form = Open();
                Ui.Click(form, "mnOdznaczWszystkie");
                foreach (int id in ids)
                {
                    SelectOnly(form, id);
                }
                using (Dialogs dialogs = new Dialogs())
                {
                    // Captions are taken inside the scope, after the export has shown its windows.
                    Ui.Click(form, "mnEksport");
                    captions = dialogs.Captions;
                }
                form.Close();
            });
            return captions;
        }

        /// <summary>
        /// Eksportuj with the given documents selected; returns the lines of DOWODY.TXT, sorted
        /// </summary>
        string[] Export(params int[] ids)
        {
            // Only the end message is expected; a warning or any other window fails the test here.
            Assert.Equal(new[] { "Koniec eksportu danych" }, ExportCaptions(ids));
            // Lines are sorted ordinally, so tests index them by barcode order, not by item order.
            return File.ReadAllLines(Path.Combine(m_Folder, "DOWODY.TXT")).OrderBy(line => line, StringComparer.Ordinal).ToArray();
        }

        [Fact]
        public void ExportWritesTheItemsOfTheSelectedDocuments()
        {
            // Fields in order: SKLEP1; the day (issue and export day are both today here); base
            // barcode; PKWiU; name; T for a good of tw_Rodzaj 1; net price; an empty field; the
            // unit szt. without its dot; quantity with three decimals; VAT symbol; document
            // number; +; V; client symbol; 3; and SWW, which the chocolate lacks.
            Assert.Equal(new[]
            {
                "SKLEP1:" + Today + ":5900000000011:11.07.19:Woda 1,5l:T:1.00::szt:2.000:23:FS 1/2026:+:V:LIPA:3:SWW1:",
                "SKLEP1:" + Today + ":5900000000028:10.82.22:Czekolada:T:4.00::szt:3.000:23:FS 1/2026:+:V:LIPA:3::",
            }, Export(1));
        }

        [Theory]
        [InlineData(1, "4.00")]
        [InlineData(2, "3.80")]
        [InlineData(3, "4.92")]
        [InlineData(4, "4.67")]
        [InlineData(5, "3.00")]
        public void PriceKindTakesItsPrice(int typCeny, string price)
        {
            // Element 1 is the chocolate item (quantity 3). Kind 1 is the net price 4.00. Kind 2
            // is net value over quantity, 11.40 / 3 = 3.80. Kind 3 is the gross price 4.92. Kind 4
            // is gross value over quantity, 14.02 / 3 = 4.673, rounded to 4.67. Kind 5 is
            // ob_CenaMag, 3.00.
            Db.Parameters(typCeny: typCeny);
            Assert.Equal(price, Export(1)[1].Split(':')[6]);
        }

        [Fact]
        public void AdditionalBarcodeIsTheFirstNonEmptyCodeOfTheItemsOwnProduct()
        {
            // The extra code comes from the item's own good. Water takes its only extra code;
            // chocolate skips its empty one and takes ...024 before ...031, by kk_Id.
            Db.Exec("INSERT tw_KodKreskowy (kk_Id, kk_IdTowar, kk_Kod) VALUES (1, 1, '2000000000017'), (2, 2, ''), (3, 2, '2000000000024'), (4, 2, '2000000000031')");
            Db.Parameters(kodKreskowy: 2);
            Assert.Equal(new[] { "2000000000017", "2000000000024" }, Export(1).Select(line => line.Split(':')[2]));
        }

        [Fact]
        public void NumberLosesItsPrefixWhenSoSet()
        {
            // With prefix 0 the document number in field 11 loses its FS and the space after it.
            Db.Parameters(prefix: 0);
            Assert.Equal("1/2026", Export(1)[0].Split(':')[11]);
        }

        [Fact]
        public void ClientFieldIsUsedOnlyWhenItHasANameInKhParametr()
        {
            // Field 1 is named Placówka, so setting 1 takes kh_Pole1, P01.
            Db.Parameters(symbolOdbiorcy: 1);
            Assert.Equal("P01", Export(1)[0].Split(':')[14]);
            // Field 2's name is empty, so setting 2 falls back to the client symbol LIPA instead
            // of kh_Pole2.
            Db.Parameters(symbolOdbiorcy: 2);
            Assert.Equal("LIPA", Export(1)[0].Split(':')[14]);
        }

        [Fact]
        public void ServicesAndDeletedGoodsAreLeftOutAndBlockedOrOutOfStockGoodsWhenSoSet()
        {
            // Goods 3 to 7 are a service, a deleted good, a blocked good, a zero-stock good and a
            // good of tw_Rodzaj 4, each with a one-digit barcode and an item on document 1.
            Db.Exec("INSERT tw__Towar (tw_Id, tw_Nazwa, tw_Rodzaj, tw_PodstKodKresk, tw_Zablokowany, tw_Usuniety) VALUES " +
                "(3, 'Usługa', 2, '3', 0, 0), (4, 'Usunięty', 1, '4', 0, 1), (5, 'Zablokowany', 1, '5', 1, 0), (6, 'Bez stanu', 1, '6', 0, 0), (7, 'Obcy', 4, '7', 0, 0)");
            Db.Exec("INSERT tw_Stan (st_TowId, st_Stan) VALUES (5, 1), (6, 0), (7, 2)");
            Db.Exec("INSERT dok_Pozycja (ob_Id, ob_DokHanId, ob_TowId, ob_VatId, ob_Jm, ob_Ilosc, ob_CenaNetto) VALUES " +
                "(13, 1, 3, 1, 'h', 1, 1), (14, 1, 4, 1, 'h', 1, 1), (15, 1, 5, 1, 'h', 1, 1), (16, 1, 6, 1, 'h', 1, 1), (17, 1, 7, 1, 'h', 1, 1)");

            // Each line is cut to barcode, name and type; PKWiU, index 1 of the four fields taken,
            // is dropped. Ordinal order puts both 59... barcodes first, since after the 5 a 9
            // sorts before the colon that ends the code 5. The service and the deleted good are
            // left out, and the good of tw_Rodzaj 4 gets O instead of T.
            Assert.Equal(new[] { "5900000000011:Woda 1,5l:T", "5900000000028:Czekolada:T", "5:Zablokowany:T", "6:Bez stanu:T", "7:Obcy:O" },
                Export(1).Select(line => string.Join(":", line.Split(':').Skip(2).Take(4).Where((field, i) => i != 1))));

            // With both options set, the blocked and zero-stock goods drop out too; Obcy stays,
            // having stock 2.
            Db.Parameters(nieaktywne: 1, zerowe: 1);
            Assert.Equal(new[] { "Woda 1,5l", "Czekolada", "Obcy" }, Export(1).Select(line => line.Split(':')[4]));
        }

        [Fact]
        public void WzDocumentsAreListedAndExportedWhenSoSet()
        {
            // typDok 2 lists WZ documents, so document 5 can be selected.
            Db.Parameters(typDok: 2);
            string[] lines = Export(5);
            // Its single item, linked through ob_DokMagId, gives one line.
            Assert.Single(lines);
            // Fields 11 to 14 are the WZ number, +, D where invoices have V, and client 2's symbol
            // LAKA.
            Assert.Equal("WZ 1/2026:+:D:LAKA", string.Join(":", lines[0].Split(':').Skip(11).Take(4)));
        }
    

        static string Label(DateTime from, DateTime to)
        {
            // Periods read as day-month-year with dashes, the form the lOkres label is expected to
            // show.
            return "od " + from.ToString("dd-MM-yyyy") + " do " + to.ToString("dd-MM-yyyy");
        }

        [Fact]
        public void PeriodChoicesSetTheDatesOfTheList()
        {
            DateTime today = DateTime.Today;
            // First day of the current quarter: month 8 gives (8 - 1) / 3 * 3 + 1 = 7.
            DateTime quarter = new DateTime(today.Year, (today.Month - 1) / 3 * 3 + 1, 1);
            Ui.Run(() =>
            {
                frmSprzedaz form = Open();
                ToolStripComboBox okres = Ui.Field<ToolStripComboBox>(form, "tcmbOkres");
                ToolStripLabel label = Ui.Field<ToolStripLabel>(form, "lOkres");
                // By default the period is today alone, which lists documents 1 and 2.
                Assert.Equal(Label(today, today), label.Text);
                Assert.Equal(new[] { 1, 2 }, Listed(form));

                // Choices 0 to 6 are: today; the week from Sunday (DayOfWeek 0) to Saturday; the
                // month; the quarter, ending the day before the next one starts; the year; and the
                // last 7 and last 30 days up to today. On a Wednesday (DayOfWeek 3) the week runs
                // from 3 days back to 3 days ahead.
                string[] expected =
                {
                    Label(today, today),
                    Label(today.AddDays(-(int)today.DayOfWeek), today.AddDays(6 - (int)today.DayOfWeek)),
                    Label(new DateTime(today.Year, today.Month, 1), new DateTime(today.Year, today.Month, DateTime.DaysInMonth(today.Year, today.Month))),
                    Label(quarter, quarter.AddMonths(3).AddDays(-1)),
                    Label(new DateTime(today.Year, 1, 1), new DateTime(today.Year, 12, 31)),
                    Label(today.AddDays(-7), today),
                    Label(today.AddDays(-30), today),
                };
                for (int i = 0; i < expected.Length; i++)
                {
                    okres.SelectedIndex = i;
                    Assert.Equal(expected[i], label.Text);
                }

                // Index 9 sets no date bound. The label is empty and document 3 joins 1 and 2,
                // while 4 and 5 stay out by status and type.
                okres.SelectedIndex = 9;
                Assert.Equal("", label.Text);
                Assert.Equal(new[] { 1, 2, 3 }, Listed(form));

                DateTime old = today.AddDays(-40);
                using (new Dialogs(dialog =>
                {
                    // Index 7 asks for a month and a year; choosing those of document 3 lists it.
                    Ui.Find<ComboBox>(dialog, "cmbMiesiac").SelectedIndex = old.Month - 1;
                    Ui.Find<NumericUpDown>(dialog, "nudRok").Value = old.Year;
                    Ui.Ok(dialog);
                }))
                {
                    okres.SelectedIndex = 7;
                }
                Assert.Equal(Label(new DateTime(old.Year, old.Month, 1), new DateTime(old.Year, old.Month, DateTime.DaysInMonth(old.Year, old.Month))), label.Text);
                Assert.Contains(3, Listed(form));

                using (new Dialogs(dialog =>
                {
                    // Index 8 asks for a date range; yesterday to today lists documents 1 and 2.
                    Ui.Find<DateTimePicker>(dialog, "dtpOd").Value = today.AddDays(-1);
                    Ui.Find<DateTimePicker>(dialog, "dtpDo").Value = today;
                    Ui.Ok(dialog);
                }))
                {
                    okres.SelectedIndex = 8;
                }
                Assert.Equal(Label(today.AddDays(-1), today), label.Text);
                Assert.Equal(new[] { 1, 2 }, Listed(form));

                // Cancelling the month prompt keeps index 8 selected and keeps its range.
                using (new Dialogs(Ui.Cancel))
                {
                    okres.SelectedIndex = 7;
                }
                Assert.Equal(8, okres.SelectedIndex);
                Assert.Equal(Label(today.AddDays(-1), today), label.Text);
                form.Close();
            });
        }

        [Fact]
        public void FilterNarrowsTheListAndEmptyFieldsSetNoBound()
        {
            Ui.Run(() =>
            {
                frmSprzedaz form = Open();
                // Index 9 comes first, so the filters below start from all three listed documents.
                Ui.Field<ToolStripComboBox>(form, "tcmbOkres").SelectedIndex = 9;
                Action<Action<frmFilter>> filter = fill =>
                {
                    using (new Dialogs(dialog =>
                    {
                        fill((frmFilter)dialog);
                        Ui.Ok(dialog);
                    }))
                    {
                        Ui.Click(form, "mnFilter");
                    }
                };

                // The client filter matches the address history name, ignoring case even for
                // Polish letters. łąka finds Market Łąka on document 2 but not document 3 of the
                // same client, whose name there is Dawny Klient.
                filter(f => f.txtKontrahent.Text = "łąka");
                Assert.Equal(new[] { 2 }, Listed(form));
                filter(f =>
                {
                    f.txtKontrahent.Text = "";
                    // The number bounds include both ends: 2 to 3 keeps documents 2 and 3.
                    f.txtNumerOd.Text = "2";
                    f.txtNumerDo.Text = "3";
                });
                Assert.Equal(new[] { 2, 3 }, Listed(form));
                filter(f =>
                {
                    f.txtNumerOd.Text = "";
                    f.txtNumerDo.Text = "";
                    // Comparison index 4 with 5 keeps documents 1 (16.48) and 3 (7.00) and drops
                    // document 2 (4.92).
                    f.cmbWartosc.SelectedIndex = 4;
                    f.txtWartosc.Text = "5";
                });
                Assert.Equal(new[] { 1, 3 }, Listed(form));
                filter(f =>
                {
                    f.txtWartosc.Text = "";
                    f.dtpDataOd.Value = DateTime.Today;
                    // The date bound counts only when its picker is checked; from today leaves
                    // document 3 out.
                    f.dtpDataOd.Checked = true;
                });
                Assert.Equal(new[] { 1, 2 }, Listed(form));

                Ui.Click(form, "mnDeleteFilter");
                Assert.Equal(new[] { 1, 2, 3 }, Listed(form));
                form.Close();
            });
        }

        [Fact]
        public void NumberBoxesOfTheFilterTakeDigitsOnly()
        {
            Ui.Run(() =>
            {
                frmSprzedaz form = Open();
                Ui.Field<ToolStripComboBox>(form, "tcmbOkres").SelectedIndex = 9;
                // Each character goes through the box's WndProc as a message of its own, so the
                // box's key handling sees it as typed.
                Action<TextBox, string> type = (box, keys) =>
                {
                    foreach (char key in keys)
                    {
                        Ui.Call(box, "WndProc", Message.Create(box.Handle, 0x102, (IntPtr)key, IntPtr.Zero));
                    }
                };
                using (new Dialogs(dialog =>
                {
                    // Letters are dropped: a2b leaves 2 and b3c leaves 3, which give documents 2
                    // and 3.
                    type(((frmFilter)dialog).txtNumerOd, "a2b");
                    type(((frmFilter)dialog).txtNumerDo, "b3c");
                    Ui.Ok(dialog);
                }))
                {
                    Ui.Click(form, "mnFilter");
                }
                Assert.Equal(new[] { 2, 3 }, Listed(form));

                // a paste gets past the keys: a bound that is no number is left out
                using (new Dialogs(dialog =>
                {
                    ((frmFilter)dialog).txtNumerDo.Text = "3a";
                    Ui.Ok(dialog);
                }))
                {
                    Ui.Click(form, "mnFilter");
                }
                // The lower bound 2 remains while the upper bound 3a is left out, so documents 2
                // and 3 are still the ones listed.
                Assert.Equal(new[] { 2, 3 }, Listed(form));
                form.Close();
            });
        }

        [Fact]
        public void EmptyListLosesTheFocusAndTheNextPeriodIsListed()
        {
            // Every document of today gets status 2, so the window opens on an empty list.
            Db.Exec("UPDATE dok__Dokument SET dok_Status = 2 WHERE dok_DataWyst = '" + Today + "'");
            Ui.Run(() =>
            {
                frmSprzedaz form = Open();
                ToolStripComboBox okres = Ui.Field<ToolStripComboBox>(form, "tcmbOkres");
                Assert.Empty(Listed(form));
                // The grid is entered and then left while its list is empty.
                Grid(form).Focus();
                okres.Control.Focus();
                // Index 9 then fills the empty list; only document 3 still has status 1.
                okres.SelectedIndex = 9;
                Assert.Equal(new[] { 3 }, Listed(form));
                form.Close();
            });
        }

        [Fact]
        public void RowsAreSelectedAllAtOnceOrOneByOne()
        {
            Ui.Run(() =>
            {
                frmSprzedaz form = Open();
                Sirius.GridView grid = Grid(form);
                DataTable table = grid.dataView.Table;
                // Selection flags of the table rows in id order, one character per row.
                Func<string> selected = () => string.Join("", table.Rows.Cast<DataRow>().OrderBy(r => (int)r["w_Id"]).Select(r => r["w_IsSelect"].ToString()));
                // Documents start selected.
                Assert.Equal("11", selected());

                Ui.Click(form, "mnOdznaczWszystkie");
                Assert.Equal("00", selected());

                // Sorting by id makes row 1 of the view document 2.
                grid.dataView.Sort = "w_Id ASC";
                grid.CurrentRowIndex = 1;
                // Space toggles the current row: on, then off again.
                Ui.Call(form, "MyResultGridKeyDown", grid, new KeyEventArgs(Keys.Space));
                Assert.Equal("01", selected());
                Ui.Call(form, "MyResultGridKeyDown", grid, new KeyEventArgs(Keys.Space));
                Assert.Equal("00", selected());
                // A click on the box of row 0 selects document 1.
                ClickTheBox(grid, 0);
                Assert.Equal("10", selected());
                Ui.Click(form, "mnOdznaczWszystkie");

                using (new Dialogs(dialog =>
                {
                    ((frmFilter)dialog).txtKontrahent.Text = "Lipą";
                    Ui.Ok(dialog);
                }))
                {
                    Ui.Click(form, "mnFilter");
                }
                // Select all touches only the rows the filter leaves in view. Lipą matches
                // document 1 alone, so document 2 stays unselected.
                Ui.Click(form, "mnZaznaczWszystkie");
                Assert.Equal("10", selected());
                form.Close();
            });
        }

        [Fact]
        public void ListFilteredToNothingIsShownAgainWhenTheFilterIsRemoved()
        {
            Ui.Run(() =>
            {
                frmSprzedaz form = Open();
                Sirius.GridView grid = Grid(form);
                // The id sort makes row 1 document 2 once the filter is gone.
                grid.dataView.Sort = "w_Id ASC";
                using (new Dialogs(dialog =>
                {
                    ((frmFilter)dialog).txtKontrahent.Text = "zzz";
                    Ui.Ok(dialog);
                }))
                {
                    // zzz matches no client, so the list becomes empty.
                    Ui.Click(form, "mnFilter");
                }
                Ui.Click(form, "mnDeleteFilter");
                // Both rows are shown again once the filter is removed.
                Assert.Equal(2, grid.VisibleRowCount);

                // Both documents started selected, so clicking row 1 unselects document 2 and only
                // document 1 is exported.
                ClickTheBox(grid, 1);
                using (new Dialogs())
                {
                    Ui.Click(form, "mnEksport");
                }
                form.Close();
            });
            // Every line of the file carries document 1's number.
            Assert.Equal(new[] { "FS 1/2026" }, File.ReadAllLines(Path.Combine(m_Folder, "DOWODY.TXT")).Select(line => line.Split(':')[11]).Distinct());
        }

        [Fact]
        public void ListIsSortedByTheMenuChoiceOrByAHeaderClick()
        {
            Ui.Run(() =>
            {
                frmSprzedaz form = Open();
                Sirius.GridView grid = Grid(form);
                Ui.Click(form, "mnKontrahent");
                // Ascending by client puts Market Łąka first.
                Assert.Equal("w_Kontrahent ASC", grid.dataView.Sort);
                Assert.Equal("Market Łąka", grid.dataView[0]["w_Kontrahent"]);
                Ui.Click(form, "mnMalejaco");
                Assert.Equal("Sklep Pod Lipą", grid.dataView[0]["w_Kontrahent"]);

                Ui.Click(form, "mnOdswiez");
                // Refreshing is expected to leave the client column ascending, even though
                // descending was chosen before.
                Assert.Equal("w_Kontrahent ASC", grid.dataView.Sort);

                // x lies 5 pixels into the Wartość header: the widths of all columns before it,
                // unheaded ones included, are summed. A y of 5 falls in the header row.
                int x = grid.TableStyles[0].GridColumnStyles.Cast<DataGridColumnStyle>().TakeWhile(c => c.HeaderText != "Wartość").Sum(c => c.Width) + 5;
                Ui.Call(grid, "OnMouseDown", new MouseEventArgs(MouseButtons.Left, 1, x, 5, 0));
                // A first click on a new column sorts ascending, and the form's menu ticks follow
                // the grid's sort.
                Assert.Equal("w_Wartosc ASC", grid.dataView.Sort);
                Assert.True(Ui.Field<ToolStripMenuItem>(form, "mnWartosc").Checked);
                Assert.True(Ui.Field<ToolStripMenuItem>(form, "mnRosnaco").Checked);
                Ui.Call(grid, "OnMouseDown", new MouseEventArgs(MouseButtons.Left, 1, x, 5, 0));
                // A second click on the same column turns the order to descending.
                Assert.Equal("w_Wartosc DESC", grid.dataView.Sort);
                Assert.True(Ui.Field<ToolStripMenuItem>(form, "mnMalejaco").Checked);
                form.Close();
            });
        }

        [Fact]
        public void WindowSizePositionAndColumnWidthsAreRemembered()
        {
            Ui.Run(() =>
            {
                frmSprzedaz form = Open();
                form.SetBounds(30, 40, 700, 420);
                // Column widths are stored by header text when the grid is disposed, and the new
                // form is expected to apply them again.
                Grid(form).TableStyles[0].GridColumnStyles["w_Numer"].Width = 150;
                form.Close();
                // Disposing the form disposes its grid, which writes the widths.
                form.Dispose();

                form = Open();
                Assert.Equal(new System.Drawing.Rectangle(30, 40, 700, 420), form.Bounds);
                Assert.Equal(150, Grid(form).TableStyles[0].GridColumnStyles["w_Numer"].Width);
                form.Close();
            });
        }

        [Fact]
        public void ExportWarnsOfMissingParameters()
        {
            string file = Path.Combine(m_Folder, "DOWODY.TXT");

            // With both folders empty, the sales export warns of a missing parameter.
            Settings.Folders("", "");
            Assert.Equal(new[] { "Brak parametru" }, ExportCaptions(1));
            // A sales folder that does not exist gives the other warning and writes no file.
            Settings.Folders(Path.Combine(m_Folder, "brak"), "");
            Assert.Equal(new[] { "Niepoprawny parametr" }, ExportCaptions(1));
            Assert.False(File.Exists(file));

            Settings.Folders(m_Folder, "");
            // A valid folder with an empty shop abbreviation still counts as a missing parameter
            // and writes no file.
            Db.Parameters(skrot: "");
            Assert.Equal(new[] { "Brak parametru" }, ExportCaptions(1));
            Assert.False(File.Exists(file));
        }
    }
}
