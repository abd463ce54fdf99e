using Mono.Data.Sqlite;
using NUnit.Framework;
using System;
using System.IO;
using System.Reflection;
using System.Windows.Forms;

namespace DalbeVia.Tests
{
    /// <summary>One test a job, each started where the user starts it.</summary>
    [TestFixture]
    public class JobTests : Harness
    {
        const string Tamam = "İşlem Başarı ile Tamamlandı";

        [Test]
        public void StartConnectsAndListsTheCompanies()
        {
            Assert.AreEqual(2, Field<ComboBox>("cbsirket").Items.Count);
            Assert.AreEqual("01-Dalbe A.Ş.", Field<ComboBox>("cbsirket").Text);
            Assert.IsTrue(Field<Control>("pnlMain").Enabled);
            Assert.AreEqual("DALBEVIA", Field<Control>("edtsqlveritabani").Text);
        }

        [Test]
        public void StartWithoutConnectionOpensTheSettings()
        {
            Form.Dispose();
            Settings("YOKBOYLEVERITABANI");
            Open();
            Assert.That(Messages, Has.Member("SQL Sunucusuna Bağlanamadı Ayarları Kontrol Edin"));
            Assert.IsFalse(Field<Control>("pnlMain").Enabled);
            Assert.AreEqual(1, Field<TabControl>("tbsonuc").SelectedIndex);
        }

        [Test]
        public void CompanyBoxChoosesTheCompanyOfTheJobs()
        {
            Field<ComboBox>("cbsirket").SelectedValue = 2;
            Assert.AreEqual(2, SrvLib.Companyid);
            Click("btnTumStoklariAktifYap");
            Assert.AreEqual("2", Scalar("SELECT STATUS FROM STOCK WHERE STOCKID=5"));
            Assert.AreEqual("3", Scalar("SELECT STATUS FROM STOCK WHERE STOCKID=2"));
        }

        [Test]
        public void SaveWritesTheSettings()
        {
            Field<Control>("edtSQLServer").Text = "127.0.0.1";
            Field<Control>("edtsqlkullanici").Text = "muhasebe";
            Field<Control>("edtsqlsifre").Text = "gizli";
            Field<Control>("edtsqlveritabani").Text = "BELLAVEX";
            try { Click("btnkayit"); }
            catch (TargetInvocationException e) when (e.InnerException is NotSupportedException) { } // Application.Restart under a test runner
            var written = new trexLib { ProgramPath = Application.StartupPath };
            written.GetSystemIni();
            Assert.AreEqual(new[] { "127.0.0.1", "muhasebe", "gizli", "BELLAVEX" }, new[] { written.ServerName, written.Sqluser, written.Sqlpass, written.DatabaseName });
        }

        [Test]
        public void ToggleSwitchesTheTheme()
        {
            var toggle = Field<CheckBox>("metroToggle1");
            toggle.Checked = true;
            Assert.Less(Form.BackColor.GetBrightness(), 0.5f);
            toggle.Checked = false;
            Assert.Greater(Form.BackColor.GetBrightness(), 0.5f);
            Assert.Less(Field<Control>("metroLabel1").ForeColor.GetBrightness(), 0.5f);
        }

        [Test]
        public void BackupWritesTheDatabaseToTheProgramFolder()
        {
            Sql("UPDATE COMPANY SET COMPANYNAME='Yedeklenen' WHERE COMPANYID=2");
            Click("btnYedekAl");
            string bak = SrvLib.ProgramPath + "\\" + DateTime.Now.ToString("yyyyMMdd") + ".BAK";
            Assert.IsTrue(File.Exists(bak));
            using (var con = new SqliteConnection("Data Source=" + bak + ";Version=3;Read Only=True"))
            {
                con.Open();
                Assert.AreEqual("Yedeklenen", new SqliteCommand("SELECT COMPANYNAME FROM COMPANY WHERE COMPANYID=2", con).ExecuteScalar());
            }
            Assert.AreEqual(100, Field<ProgressBar>("pb").Value);

            // a failed backup, after a job has hidden the status, shows its error there
            Click("btnTumStoklariAktifYap");
            File.Delete(bak);
            Directory.CreateDirectory(bak);
            try
            {
                Click("btnYedekAl");
                Assert.IsTrue(Field<Control>("lblstatus").Visible);
                StringAssert.Contains("Cannot open backup device", Field<Control>("lblstatus").Text);
            }
            finally
            {
                Directory.Delete(bak);
            }
        }

        [Test]
        public void LogCleanShrinksTheDatabase()
        {
            Sql("CREATE TABLE ZZDOLGU (METIN NVARCHAR(4000))");
            for (int i = 0; i < 20; i++) Sql("INSERT INTO ZZDOLGU (METIN) VALUES ('" + new string('x', 4000) + "')");
            Sql("DROP TABLE ZZDOLGU");
            string file = Path.Combine(Environment.GetEnvironmentVariable("DALBEVIA_DATA"), "DALBEVIA.db");
            long before = new FileInfo(file).Length;
            Click("btnLogTemizle");
            Assert.Less(new FileInfo(file).Length, before - 40000);
        }

        [Test]
        public void BarcodesForCardsWithoutOne()
        {
            Click("btnBarkodsuzlarabarkodver");
            Assert.AreEqual(Tamam, Messages[Messages.Count - 1]);
            Assert.AreEqual(new[] { "1:8690000000001", "2:2000000000022", "3:2000000000039", "4:2000000000046" },
                Column("SELECT STOCKID || ':' || BARCODE FROM STOCKBARCODES WHERE COMPANYID=1 ORDER BY STOCKID"));
            Assert.AreEqual("3", Scalar("SELECT COUNT(*) FROM STOCKBARCODES WHERE QUANTITY=1 AND BARCODETYPE=0 AND STOCKID > 1"));
        }

        [Test]
        public void NewBarcodesForEveryCard()
        {
            Click("btnTumUrunlereBarkod");
            Assert.AreEqual(Tamam, Messages[Messages.Count - 1]);
            Assert.AreEqual(new[] { "1:2000000000015", "2:2000000000022", "3:2000000000039", "4:2000000000046" },
                Column("SELECT STOCKID || ':' || BARCODE FROM STOCKBARCODES ORDER BY STOCKID"));
        }

        [Test]
        public void EveryStockCardActive()
        {
            Click("btnTumStoklariAktifYap");
            Assert.AreEqual(new[] { "1:2", "2:2", "3:2", "4:2", "5:3" }, Column("SELECT STOCKID || ':' || STATUS FROM STOCK ORDER BY STOCKID"));
        }

        [Test]
        public void EveryStockCardPassive()
        {
            Click("btnTumStoklariPasifYap");
            Assert.AreEqual(Tamam, Messages[Messages.Count - 1]);
            Assert.AreEqual(new[] { "3", "3", "3", "3" }, Column("SELECT STATUS FROM STOCK WHERE COMPANYID=1"));
        }

        [Test]
        public void DeletesUnmovedStockCardsAndListsTheHeldOnes()
        {
            Sql("INSERT INTO STOCK (STOCKID, COMPANYID, STOCKNO, STOCKNAME, STATUS) VALUES (6, 1, 'S006', 'Cetvel', 2)");
            Sql("INSERT INTO STOCKDEPOTREM (COMPANYID, CPERIODID, STOCKID, DEPOTID, BAKIYE) VALUES (1, 3, 6, 1, 2)");
            Click("btnhareketiolmayanStokSil");
            Assert.AreEqual(new[] { "1", "4", "5", "6" }, Column("SELECT STOCKID FROM STOCK ORDER BY STOCKID"));
            Assert.AreEqual("0", Scalar("SELECT COUNT(*) FROM STOCKPRICE"));
            Assert.AreEqual(new[] { "S004 - Cetvel - Silinemedi Kayıt Var : Tablo Adı : STOCKDEPOTREM = 1",
                "S006 - Cetvel - Silinemedi Kayıt Var : Tablo Adı : STOCKDEPOTREM = 1" }, Results());
            Assert.AreEqual("Silenemeyen Kartlar var Sonuçlardan Kontrol ediniz.", Messages[Messages.Count - 1]);
        }

        [Test]
        public void DeletesTheUnmovedZeroPricedCards()
        {
            Sor = sor => { sor.cb1.SelectedValue = 1; return DialogResult.OK; };
            Click("btnFiyatiSifirStokSil");
            Assert.AreEqual(new[] { "1", "3", "4", "5" }, Column("SELECT STOCKID FROM STOCK ORDER BY STOCKID"));
            Assert.AreEqual(new[] { "3" }, Column("SELECT STOCKID FROM STOCKPRICE"));
        }

        [Test]
        public void EveryCustomerCardActive()
        {
            Click("btntuncariaktifyap");
            Assert.AreEqual(new[] { "1:2", "2:2", "3:2", "4:2", "5:3" }, Column("SELECT ACTID || ':' || STATUS FROM ACT ORDER BY ACTID"));
        }

        [Test]
        public void EveryCustomerCardPassive()
        {
            Click("btntumcaripasif");
            Assert.AreEqual(new[] { "3", "3", "3", "3" }, Column("SELECT STATUS FROM ACT WHERE COMPANYID=1"));
        }

        [Test]
        public void DeletesUnmovedPassiveCustomerCards()
        {
            Sql("INSERT INTO ACT (ACTID, COMPANYID, ACTNO, ACTNAME, STATUS) VALUES (6, 1, 'C006', 'Mehmet', 3)");
            Sql("INSERT INTO CASHTRANS (COMPANYID, CPERIODID, CASHID, ACTID) VALUES (1, 3, 1, 6)");
            Click("btnCariDurumuPasifOlanKartlarıSil");
            Assert.AreEqual(new[] { "1", "2", "4", "5", "6" }, Column("SELECT ACTID FROM ACT ORDER BY ACTID"));
            Assert.AreEqual("0", Scalar("SELECT COUNT(*) FROM GLBADDRESS"));
            Assert.AreEqual(new[] { "C002 - Mehmet - Silinemedi Kayıt Var : Tablo Adı : CASHTRANS = 1",
                "C006 - Mehmet - Silinemedi Kayıt Var : Tablo Adı : CASHTRANS = 1" }, Results());
        }

        [Test]
        public void DeletesUnmovedExpenseCards()
        {
            Sql("INSERT INTO EXPREV (EXPREVID, COMPANYID, EXPREVNO, EXPREVNAME) VALUES (4, 1, 'G004', 'Elektrik')");
            Sql("INSERT INTO BANKTRANS (COMPANYID, CPERIODID, BANKID, EXPREVID) VALUES (1, 4, 1, 4)");
            Click("btngiderkartisil");
            Assert.AreEqual(new[] { "1", "2", "4" }, Column("SELECT EXPREVID FROM EXPREV ORDER BY EXPREVID"));
            Assert.AreEqual(new[] { "G002 - Elektrik - Silinemedi Kayıt Var : Tablo Adı : BANKTRANS = 1",
                "G004 - Elektrik - Silinemedi Kayıt Var : Tablo Adı : BANKTRANS = 1" }, Results());
        }

        [Test]
        public void MergesThePeriods()
        {
            Sql("INSERT INTO STOCKTRANS (COMPANYID, CPERIODID, STOCKID) VALUES (2, 3, 5)");
            Sor = sor => { sor.cb3.SelectedValue = 1; sor.cb1.SelectedValue = 3; sor.cb2.SelectedValue = 4; return DialogResult.OK; };
            Click("btndonembirlestir");
            Assert.AreEqual("3", Scalar("SELECT CPERIODID FROM STOCKTRANS WHERE COMPANYID=2"));
            Assert.AreEqual(new[] { "4", "4", "4", "4", "4", "4" }, Column(
                "SELECT CPERIODID FROM STOCKTRANS WHERE COMPANYID=1 UNION ALL SELECT CPERIODID FROM ACTTRANS UNION ALL SELECT CPERIODID FROM EXPREVTRANS UNION ALL " +
                "SELECT CPERIODID FROM CASHTRANS UNION ALL SELECT CPERIODID FROM BANKTRANS UNION ALL SELECT CPERIODID FROM STOCKDEPOTREM"));
        }

        [Test]
        public void PadsTheChosenSegmentOfTheAccountNumbers()
        {
            Sor = sor => { sor.cb3.SelectedValue = "100"; sor.cb1.SelectedItem = "3"; sor.cb2.SelectedItem = "3"; return DialogResult.OK; };
            Click("btnmuhasebehesapno");
            Assert.AreEqual(Tamam, Messages[Messages.Count - 1]);
            Assert.AreEqual(new[] { "100", "100.1.005", "100.01.007.3", "100.1", "120", "120.1.5", "100.1.5" }, Column("SELECT ACCNO FROM ACC ORDER BY ACCID"));
        }

        [Test]
        public void ReplacesTheCurrencyCode()
        {
            Sor = sor => { sor.cb1.SelectedValue = "TL"; sor.cb2.SelectedValue = "₺"; return DialogResult.OK; };
            Click("btnDovizDegistir");
            Assert.AreEqual(Tamam, Messages[Messages.Count - 1]);
            Assert.AreEqual("0", Scalar("SELECT COUNT(*) FROM ACTTRANS WHERE CURRCODE='TL' OR CURRCODETRANS='TL'"));
            Assert.AreEqual(new[] { "₺|USD" }, Column("SELECT CURRCODE || '|' || CURRCODETRANS FROM CASHTRANS"));
            Assert.AreEqual(new[] { "₺", "₺", "₺", "₺" }, Column("SELECT CURRCODE FROM COMPANY"));
            Assert.AreEqual("1", Scalar("SELECT COUNT(*) FROM GLBCURR WHERE CURRCODE='TL'"));
        }

        [Test]
        public void GivesTheUnitToCardsWithoutOne()
        {
            Sor = sor => { sor.cb1.SelectedValue = 2; return DialogResult.OK; };
            Click("btnBirimOlustur");
            Assert.AreEqual(new[] { "1:1", "2:2", "3:2", "4:1", "5:" }, Column("SELECT STOCKID || ':' || IFNULL(UNITID, '') FROM STOCK ORDER BY STOCKID"));
        }
    }
}
