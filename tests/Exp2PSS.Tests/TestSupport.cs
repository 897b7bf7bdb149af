/*
 * Gives the tests a database, registry settings and a UI thread. The database is started once by a
 * script, reached through the program's configured connection string, emptied between tests and
 * given export parameter rows. Folder settings are written under the program's registry key. Form
 * code runs on one background STA thread that takes queued work in order, and errors from the
 * action or the message loop come back to the caller. Dialogs, created on that thread, answers
 * modal windows as they appear. Parallel tests are turned off because all tests share the one
 * connection, registry key and UI thread.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Configuration;
using System.Data.SqlClient;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Microsoft.Win32;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Exp2PSS.Tests
{
    /// <summary>
    /// The database behind the SQL Server stand-in, reached through the program's own connection string
    /// </summary>
    public static class Db
    {
        /// <summary>
        /// Reset empties these tables in this order, so rows in any table not listed survive from
        /// one test to the next.
        /// </summary>
        static readonly string[] s_Tables = { "adr__Ewid", "adr_Historia", "dok__Dokument", "dok_Pozycja", "tw__Towar", "tw_Cena", "tw_Stan",
            "tw_KodKreskowy", "tw_CechaTw", "sl_GrupaTw", "sl_CechaTw", "sl_StawkaVAT", "kh__Kontrahent", "kh_Parametr" };
        /// <summary>
        /// Opened on first use, shared by every command and kept open for the whole run.
        /// </summary>
        static SqlConnection s_Connection;

        public static SqlConnection Connection
        {
            get
            {
                if (s_Connection == null)
                {
                    string root = AppDomain.CurrentDomain.BaseDirectory;
                    // Walks up from the output folder to the first folder that holds the script.
                    // Trimming the trailing slash makes GetDirectoryName return the parent rather
                    // than the same path.
                    while (!File.Exists(Path.Combine(root, "stubs", "start-sqlserver.sh")))
                    {
                        root = Path.GetDirectoryName(root.TrimEnd('/'));
                    }
                    // Waits for the script to finish; a non-zero exit code fails the test before
                    // any connection is tried.
                    using (Process start = Process.Start(new ProcessStartInfo("bash", Path.Combine(root, "stubs", "start-sqlserver.sh")) { UseShellExecute = false }))
                    {
                        start.WaitForExit();
                        Assert.Equal(0, start.ExitCode);
                    }
                    // Reads the program's own .config beside its assembly, so the tests connect
                    // exactly as the program does.
                    Configuration config = ConfigurationManager.OpenExeConfiguration(typeof(Program).Assembly.Location);
                    s_Connection = new SqlConnection(config.ConnectionStrings.ConnectionStrings["Subiekt"].ConnectionString);
                    s_Connection.Open();
                }
                return s_Connection;
            }
        }

        /// <summary>
        /// Empties every table, then runs the given statements
        /// </summary>
        public static void Reset(params string[] statements)
        {
            foreach (string table in s_Tables)
            {
                Exec("DELETE FROM " + table);
            }
            foreach (string statement in statements)
            {
                Exec(statement);
            }
        }

        /// <summary>
        /// Exec and Scalar build a command on the shared connection, so the first call of either
        /// starts the server.
        /// </summary>
        public static void Exec(string statement)
        {
            using (SqlCommand command = new SqlCommand(statement, Connection))
            {
                command.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Returns the first column of the first row: null when there are no rows, DBNull.Value for
        /// an SQL NULL.
        /// </summary>
        public static object Scalar(string statement)
        {
            using (SqlCommand command = new SqlCommand(statement, Connection))
            {
                return command.ExecuteScalar();
            }
        }

        /// <summary>
        /// The export parameters as frmParametry saves them in adr__Ewid
        /// </summary>
        public static void Parameters(string skrot = "SKLEP1", int kodKreskowy = 1, int typDok = 1, int prefix = 1, int typCeny = 1,
            int kodKreskowyCennik = 1, int typCenyCennik = 1, int symbolOdbiorcy = 0, int nieaktywne = 0, int zerowe = 0,
            int nieaktywneCennik = 0, int zeroweCennik = 0)
        {
            // Deleting first means repeated calls leave a single parameter row.
            Exec("DELETE FROM adr__Ewid WHERE adr_Symbol = 'Exp2PSS'");
            // Each argument goes into a text column as a quoted string, in fixed order: skrot into
            // adr_Nazwa, kodKreskowy into adr_Kod, typDok into adr_NrDomu, and so on to
            // zeroweCennik into adr_Gmina. For example, typCeny: 2 stores '2' in adr_Faks.
            Exec(string.Format("INSERT adr__Ewid (adr_Id, adr_IdObiektu, adr_TypAdresu, adr_Symbol, adr_Nazwa, adr_Kod, adr_NrDomu, adr_Telefon, adr_Faks, " +
                "adr_Skrytka, adr_NrLokalu, adr_Powiat, adr_Ulica, adr_Miejscowosc, adr_Poczta, adr_Gmina) VALUES (-1, -1, -1, 'Exp2PSS', '{0}', " +
                "'{1}', '{2}', '{3}', '{4}', '{5}', '{6}', '{7}', '{8}', '{9}', '{10}', '{11}')", skrot, kodKreskowy, typDok, prefix, typCeny,
                kodKreskowyCennik, typCenyCennik, symbolOdbiorcy, nieaktywne, zerowe, nieaktywneCennik, zeroweCennik));
        }
    }

    /// <summary>
    /// Folders and window settings in the registry
    /// </summary>
    public static class Settings
    {
        public static string NewFolder()
        {
            // The "N" format gives 32 hex digits with no hyphens, so each call gets a new, empty
            // folder.
            string folder = Path.Combine(Path.GetTempPath(), "exp2pss-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            return folder;
        }

        public static void Folders(string folder, string folderCennik)
        {
            // Removes the whole program key first, without failing if it is missing, so window
            // settings left by earlier tests go too.
            Registry.CurrentUser.DeleteSubKeyTree(DataInterface.AppRegistryPath, false);
            using (RegistryKey key = Registry.CurrentUser.CreateSubKey(DataInterface.AppRegistryPath + "\\Parametry"))
            {
                key.SetValue("Folder", folder);
                key.SetValue("FolderCennik", folderCennik);
            }
        }
    }

    /// <summary>
    /// Runs the forms on one STA thread, as the program does; an exception that a window's message
    /// loop met (one that ends the program) fails the run too
    /// </summary>
    public static class Ui
    {
        /// <summary>
        /// Work for the UI thread, run one action at a time in the order added.
        /// </summary>
        static readonly BlockingCollection<Action> s_Work = new BlockingCollection<Action>();
        /// <summary>
        /// Holds the first message-loop exception until the next Run collects it.
        /// </summary>
        static Exception s_LoopError;

        static Ui()
        {
            Thread thread = new Thread(() =>
            {
                // Attached on the UI thread before any form exists; only the first exception is
                // kept until Run clears it.
                Application.ThreadException += (sender, e) => s_LoopError = s_LoopError ?? e.Exception;
                foreach (Action action in s_Work.GetConsumingEnumerable())
                {
                    action();
                }
            });
            // A background thread lets the test host exit while this one blocks on the empty
            // queue.
            thread.IsBackground = true;
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
        }

        /// <summary>
        /// Blocks the caller until the action has finished on the UI thread.
        /// </summary>
        public static void Run(Action action)
        {
            Exception error = null;
            using (ManualResetEventSlim done = new ManualResetEventSlim())
            {
                s_Work.Add(() =>
                {
                    try
                    {
                        action();
                    }
                    catch (Exception ex)
                    {
                        error = ex;
                    }
                    // An exception thrown by the action wins. Otherwise an exception raised in a
                    // message loop during the action, such as one inside a modal dialog, is
                    // reported, then cleared for the next run.
                    error = error ?? s_LoopError;
                    s_LoopError = null;
                    done.Set();
                });
                done.Wait();
            }
            if (error != null)
            {
                // Wrapping keeps the UI thread's stack trace as the inner exception.
                throw new TargetInvocationException(error);
            }
        }

        public static T Field<T>(object owner, string name)
        {
            // Reads a field of the runtime type by name, public or not, such as a designer-made
            // control.
            return (T)owner.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance).GetValue(owner);
        }

        public static void Call(object owner, string method, params object[] args)
        {
            // Only non-public instance methods are searched.
            owner.GetType().GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(owner, args);
        }

        public static void Click(object owner, string menuItem)
        {
            Field<ToolStripItem>(owner, menuItem).PerformClick();
        }

        public static T Find<T>(Form form, string name) where T : Control
        {
            // Searches all nested controls and takes the first match; with no match, indexing [0]
            // throws.
            return (T)form.Controls.Find(name, true)[0];
        }

        public static void Ok(Form dialog)
        {
            Find<Button>(dialog, "cmdOK").PerformClick();
        }

        public static void Cancel(Form dialog)
        {
            Find<Button>(dialog, "cmdCancel").PerformClick();
        }
    }

    /// <summary>
    /// Answers the modal windows that open while it lives, in turn; a window with no answer left is closed.
    /// Captions holds the title of every window answered.
    /// </summary>
    public sealed class Dialogs : IDisposable
    {
        /// <summary>
        /// Consumed front to back, one answer per new modal window.
        /// </summary>
        readonly Queue<Action<Form>> m_Answers;
        /// <summary>
        /// A Windows Forms timer ticks through the message loop of the thread that created it, so a
        /// Dialogs made inside Ui.Run keeps ticking while a modal window pumps messages.
        /// </summary>
        readonly System.Windows.Forms.Timer m_Timer = new System.Windows.Forms.Timer();
        /// <summary>
        /// A form leaves this list once hidden, so showing it again gets it answered again.
        /// </summary>
        readonly List<Form> m_Handled = new List<Form>();

        public readonly List<string> Captions = new List<string>();

        public Dialogs(params Action<Form>[] answers)
        {
            m_Answers = new Queue<Action<Form>>(answers);
            m_Timer.Interval = 50;
            m_Timer.Tick += Tick;
            m_Timer.Start();
        }

        void Tick(object sender, EventArgs e)
        {
            m_Handled.RemoveAll(form => !form.Visible);
            // Iterates over a copy because answering or closing a form changes OpenForms.
            foreach (Form form in new List<Form>(Application.OpenForms.Cast<Form>()))
            {
                if (!form.Modal || !form.Visible || m_Handled.Contains(form))
                {
                    continue;
                }
                m_Handled.Add(form);
                Captions.Add(form.Text);
                if (m_Answers.Count > 0)
                {
                    m_Answers.Dequeue()(form);
                }
                else
                {
                    // Closing a modal window this way leaves its DialogResult as Cancel.
                    form.Close();
                }
            }
        }

        public void Dispose()
        {
            // Answers still queued are dropped; ticks stop.
            m_Timer.Stop();
            m_Timer.Dispose();
        }
    }
}
