using NUnit.Framework;
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

namespace DalbeVia.Tests
{
    /// <summary>Opens MainForm as the program does (SYSTEM.XML, Load, company 1 chosen) on freshly seeded data,
    /// and answers its dialogs: every message box Yes (its text kept in Messages), a frmSor through Sor.</summary>
    public abstract class Harness
    {
        protected static readonly string Server = Environment.GetEnvironmentVariable("DALBEVIA_SERVER");
        protected MainForm Form;
        protected Func<frmSor, DialogResult> Sor;
        protected readonly List<string> Messages = new List<string>();
        Timer answerer;

        protected trexLib SrvLib { get { return Field<trexLib>("SrvLib"); } }

        [SetUp]
        public void OpenMainForm()
        {
            Sql(File.ReadAllText(Environment.GetEnvironmentVariable("DALBEVIA_SEED")));
            Settings("DALBEVIA");
            answerer = new Timer { Interval = 50 };
            answerer.Tick += Answer;
            answerer.Start();
            Open();
            Field<ComboBox>("cbsirket").SelectedValue = 1;
        }

        [TearDown]
        public void CloseMainForm()
        {
            answerer.Stop();
            Form.Dispose();
        }

        protected void Open()
        {
            Form = new MainForm();
            Form.Show();
            Application.DoEvents();
        }

        protected static void Settings(string database)
        {
            var lib = new trexLib { ProgramPath = Application.StartupPath };
            lib.XmlDegerYaz("SYSTEM.XML", "SERVERNAME", Server);
            lib.XmlDegerYaz("SYSTEM.XML", "SQLUSERNAME", "sa");
            lib.XmlDegerYaz("SYSTEM.XML", "SQLUSERPASS", "dalbevia");
            lib.XmlDegerYaz("SYSTEM.XML", "DATABASE", database);
        }

        void Answer(object sender, EventArgs e)
        {
            foreach (Form f in Application.OpenForms.Cast<Form>().ToList())
            {
                if (f == Form || !f.Modal || f.DialogResult != DialogResult.None) continue;
                var sor = f as frmSor;
                Messages.Add(sor != null ? sor.Text : (string)f.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(f));
                f.DialogResult = sor != null ? Sor(sor) : DialogResult.Yes;
            }
        }

        protected T Field<T>(string name)
        {
            return (T)typeof(MainForm).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(Form);
        }

        /// <summary>Clicks a control of MainForm, as the user does.</summary>
        protected void Click(string name)
        {
            typeof(Control).GetMethod("OnClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(Field<Control>(name), new object[] { EventArgs.Empty });
        }

        protected static SqlConnection Connection()
        {
            var con = new SqlConnection("Data Source=" + Server + ";Initial Catalog=DALBEVIA;User Id=sa;Password=dalbevia");
            con.Open();
            return con;
        }

        protected static void Sql(string sql)
        {
            using (SqlConnection con = Connection())
            using (var cmd = new SqlCommand(sql, con)) cmd.ExecuteNonQuery();
        }

        /// <summary>The first column of every row, as text.</summary>
        protected static List<string> Column(string sql)
        {
            var r = new List<string>();
            using (SqlConnection con = Connection())
            using (var cmd = new SqlCommand(sql, con))
            using (SqlDataReader reader = cmd.ExecuteReader())
                while (reader.Read()) r.Add(Convert.ToString(reader[0]));
            return r;
        }

        protected static string Scalar(string sql)
        {
            return Column(sql).Single();
        }

        /// <summary>The rows that MainForm shows on the Sonuç tab, in order.</summary>
        protected List<string> Results()
        {
            var table = (System.Data.DataTable)Field<DataGridView>("metroGrid1").DataSource;
            return table.Rows.Cast<System.Data.DataRow>().Select(row => row["DESCRIPTION"] + " = " + row["RECORD"]).OrderBy(row => row, StringComparer.Ordinal).ToList();
        }
    }
}
