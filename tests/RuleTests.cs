using Mono.Data.Sqlite;
using NUnit.Framework;
using System;
using System.IO;
using System.Windows.Forms;

namespace DalbeVia.Tests
{
    /// <summary>The rules and error paths that the jobs rest on.</summary>
    [TestFixture]
    public class RuleTests : Harness
    {
        const string Hata = "İşlem Sırasında Hata Oluştu";
        const string Hareketler = "SELECT CPERIODID FROM STOCKTRANS UNION ALL SELECT CPERIODID FROM BANKTRANS";

        [Test]
        public void PeriodMergeRefusesTheSamePeriod()
        {
            Sor = sor => { sor.cb3.SelectedValue = 1; sor.cb1.SelectedValue = 3; sor.cb2.SelectedValue = 3; return DialogResult.OK; };
            Click("btndonembirlestir");
            Assert.That(Messages, Has.Member("Kaynak Dönem ve Hedef Dönem Aynı Olamaz"));
            Assert.AreEqual(new[] { "3", "4" }, Column(Hareketler));
        }

        [Test]
        public void PeriodMergeIsCancelledWithTheDialog()
        {
            Sor = sor => { sor.cb3.SelectedValue = 1; sor.cb1.SelectedValue = 3; sor.cb2.SelectedValue = 4; return DialogResult.Cancel; };
            Click("btndonembirlestir");
            Assert.AreEqual(new[] { "3", "4" }, Column(Hareketler));
        }

        [Test]
        public void PeriodMergeSaysWhenItFailsAndMovesNothing()
        {
            Sql("CREATE TABLE ZZDONEMKONTROL (COMPANYID INT, CPERIODID INT CHECK (CPERIODID <> 4))");
            try
            {
                Sql("INSERT INTO ZZDONEMKONTROL (COMPANYID, CPERIODID) VALUES (1, 3)");
                Sor = sor => { sor.cb3.SelectedValue = 1; sor.cb1.SelectedValue = 3; sor.cb2.SelectedValue = 4; return DialogResult.OK; };
                Click("btndonembirlestir");
                Assert.AreEqual(Hata, Messages[Messages.Count - 1]);
                Assert.AreEqual(new[] { "3", "4" }, Column(Hareketler));
            }
            finally
            {
                Sql("DROP TABLE ZZDONEMKONTROL");
            }
        }

        [Test]
        public void CurrencyChangeRefusesTwoEqualCurrencies()
        {
            Sor = sor => { sor.cb1.SelectedValue = "TL"; sor.cb2.SelectedValue = "TL"; return DialogResult.OK; };
            Click("btnDovizDegistir");
            Assert.That(Messages, Has.Member("Para Birimleri Farklı Olmalı"));
            Assert.AreEqual(new[] { "TL", "TL", "TL", "TL" }, Column("SELECT CURRCODE FROM COMPANY"));
        }

        [Test]
        public void ZeroPriceDeleteWantsAPriceType()
        {
            Sor = sor => { sor.cb1.SelectedIndex = -1; return DialogResult.OK; };
            Click("btnFiyatiSifirStokSil");
            Assert.That(Messages, Has.Member("Fiyat Tipi Seçilmeden İşlem Yapılamaz."));
            Assert.AreEqual("5", Scalar("SELECT COUNT(*) FROM STOCK"));
        }

        [Test]
        public void AnErrorInsideAJobRollsTheWholeJobBack()
        {
            Click("btnYedekAl"); // the backup leaves the program's connection closed
            Sql("CREATE TABLE ZZKURKONTROL (COMPANYID INT, CURRCODE NVARCHAR(10) CHECK (CURRCODE <> N'₺'))");
            try
            {
                Sql("INSERT INTO ZZKURKONTROL (COMPANYID, CURRCODE) VALUES (1, 'TL')");
                Sor = sor => { sor.cb1.SelectedValue = "TL"; sor.cb2.SelectedValue = "₺"; return DialogResult.OK; };
                Click("btnDovizDegistir");
                Assert.AreEqual(Hata, Messages[Messages.Count - 1]);
                Assert.AreEqual("0", Scalar("SELECT COUNT(*) FROM COMPANY WHERE CURRCODE <> 'TL'"));
                Assert.AreEqual("0", Scalar("SELECT COUNT(*) FROM ACT WHERE CURRCODE <> 'TL'"));
            }
            finally
            {
                Sql("DROP TABLE ZZKURKONTROL");
            }
        }

        [Test]
        public void StockDeleteKeepsEveryCardWhenOneDeleteFails()
        {
            Sql("DROP TABLE ACTSTOCKCONT");
            try
            {
                Click("btnhareketiolmayanStokSil");
                Assert.AreEqual("5", Scalar("SELECT COUNT(*) FROM STOCK"));
                Assert.AreEqual("2", Scalar("SELECT COUNT(*) FROM STOCKPRICE"));
                Assert.AreEqual(Hata, Messages[Messages.Count - 1]);
                Assert.IsEmpty(Results());
            }
            finally
            {
                Sql("CREATE TABLE ACTSTOCKCONT (ACTSTOCKCONTID INT IDENTITY(1,1) PRIMARY KEY, COMPANYID INT, ACTID INT, STOCKID INT, PRICE FLOAT)");
            }
        }

        [Test]
        public void CustomerAndExpenseDeletesSayWhenADeleteFails()
        {
            Sql("DROP TABLE ACTDELIVERYPERF");
            try
            {
                Click("btnCariDurumuPasifOlanKartlarıSil");
                Assert.AreEqual(Hata, Messages[Messages.Count - 1]);
                Assert.AreEqual("1", Scalar("SELECT COUNT(*) FROM GLBADDRESS"));
                Assert.IsEmpty(Results());
            }
            finally
            {
                Sql("CREATE TABLE ACTDELIVERYPERF (ACTDELIVERYPERFID INT IDENTITY(1,1) PRIMARY KEY, COMPANYID INT, ACTID INT, PERFORMANCE FLOAT)");
            }
            // the database refuses to delete an expense card
            Sqlite("CREATE TRIGGER ZZGIDERKILIT BEFORE DELETE ON EXPREV BEGIN SELECT RAISE(ABORT, 'kilitli'); END");
            try
            {
                Click("btngiderkartisil");
                Assert.AreEqual(Hata, Messages[Messages.Count - 1]);
                Assert.AreEqual("3", Scalar("SELECT COUNT(*) FROM EXPREV"));
                Assert.IsEmpty(Results());
            }
            finally
            {
                Sqlite("DROP TRIGGER ZZGIDERKILIT");
            }
        }

        /// <summary>Runs SQLite's own SQL on the stand-in's database file.</summary>
        static void Sqlite(string sql)
        {
            using (var con = new SqliteConnection("Data Source=" + Path.Combine(Environment.GetEnvironmentVariable("DALBEVIA_DATA"), "DALBEVIA.db") + ";Version=3"))
            {
                con.Open();
                new SqliteCommand(sql, con).ExecuteNonQuery();
            }
        }
    }
}
