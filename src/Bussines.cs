/*
 * Runs bulk data changes, each inside one database transaction: generating stock barcodes, setting
 * STATUS on the STOCK or ACT table, swapping a currency code in every table that holds one, and
 * filling in missing stock units. Each public method passes a delegate to TransactionIcinde. That
 * method begins a transaction through SrvLib, runs the delegate and commits, or rolls back on any
 * exception and returns false. SrvLib must be assigned before any call. Every query except the
 * currency swap is limited to SrvLib.Companyid.
 */
using System;
using System.Collections;
using System.Data;

namespace DalbeVia
{
    public class Bussines
    {
        public trexLib SrvLib;
        public MainForm frm;

        /// <summary>
        /// With Tumu true, every stock item of the company has its barcodes deleted and one new
        /// barcode written. With Tumu false, only items that have no STOCKBARCODES row yet get one.
        /// </summary>
        public bool StokBarkodOlustur(bool Tumu)
        {
            return TransactionIcinde(delegate
            {
                ArrayList Params = new ArrayList();
                SrvLib.AddParams_(Params, "COMPANYID", SrvLib.Companyid);
                DataTable tbl = SrvLib.GetDataTableForParams_("SELECT STOCKID FROM STOCK WHERE COMPANYID=@COMPANYID" + (Tumu ? "" : " AND STOCKID NOT IN (SELECT STOCKID FROM STOCKBARCODES WHERE COMPANYID=@COMPANYID)"), Params);
                for (int i = 0; i < tbl.Rows.Count; i++)
                {
                    string StokId = SrvLib.FieldToInt(tbl.Rows[i]["STOCKID"]).ToString();
                    // The id is padded with '0' by KarakterTamamla to a count of 11 minus its
                    // length, then prefixed with 2. The CheckSum result is appended at 25. An int
                    // has at most 10 digits, so the count is never below 1.
                    string Barkod = "2" + SrvLib.KarakterTamamla(StokId, "0", 11 - StokId.Length, false);
                    SrvLib.AddParams_(Params, "STOCKID", SrvLib.FieldToInt(tbl.Rows[i]["STOCKID"]));
                    SrvLib.AddParams_(Params, "BARCODE", Barkod + SrvLib.CheckSum(Barkod));
                    // The delete runs before the insert, so a run with Tumu true leaves one
                    // generated barcode per item instead of adding another.
                    if (Tumu) SrvLib.RunCommand_("DELETE FROM STOCKBARCODES WHERE COMPANYID=@COMPANYID AND STOCKID=@STOCKID", Params);
                    SrvLib.RunCommand_("INSERT INTO STOCKBARCODES (COMPANYID,STOCKID,BARCODE,BARCODETYPE,QUANTITY) VALUES (@COMPANYID,@STOCKID,@BARCODE,0,1)", Params);
                }
            });
        }

        public bool StokDrumuDegistir(int YeniDurum, int EskiDurum, bool Tumu)
        {
            return DurumDegistir("STOCK", YeniDurum, EskiDurum, Tumu);
        }

        public bool CariDrumuDegistir(int YeniDurum, int EskiDurum, bool Tumu)
        {
            return DurumDegistir("ACT", YeniDurum, EskiDurum, Tumu);
        }

        public bool ParaBirimiDegistir(string Kaynak, string Hedef)
        {
            return TransactionIcinde(delegate
            {
                ArrayList Params = new ArrayList();
                SrvLib.AddParams_(Params, "KAYNAK", Kaynak);
                SrvLib.AddParams_(Params, "HEDEF", Hedef);
                // Reads the SQL Server catalog for every user table other than GLBCURR that has a
                // CURRCODE or CURRCODETRANS column, giving one row per table and column pair.
                DataTable tbl = SrvLib.GetDataTable_("select a.name TABLENAME, b.name COLUMNNAME from sysobjects a, syscolumns b where a.id = b.id and b.name IN ('CURRCODE','CURRCODETRANS') and a.xtype = 'U' and a.name <> 'GLBCURR' order by 1");
                for (int i = 0; i < tbl.Rows.Count; i++)
                {
                    string Alan = tbl.Rows[i]["COLUMNNAME"].ToString();
                    // Table and column names come from the catalog, so they are concatenated into
                    // the SQL, and only the two codes go as parameters. A table with both columns
                    // is updated twice, once for each column.
                    SrvLib.RunCommand_("UPDATE " + tbl.Rows[i]["TABLENAME"] + " SET " + Alan + "=@HEDEF WHERE " + Alan + "=@KAYNAK", Params);
                }
            });
        }

        public bool BirimiDegistir(int UnitId)
        {
            return TransactionIcinde(delegate
            {
                ArrayList Params = new ArrayList();
                SrvLib.AddParams_(Params, "COMPANYID", SrvLib.Companyid);
                SrvLib.AddParams_(Params, "UNITID", UnitId);
                // Only items whose UNITID is null or 0 get the new unit; items that already have a
                // unit keep it.
                SrvLib.RunCommand_("UPDATE STOCK SET UNITID=@UNITID WHERE COMPANYID=@COMPANYID AND (UNITID IS NULL OR UNITID=0)", Params);
            });
        }

        private bool DurumDegistir(string Tablo, int YeniDurum, int EskiDurum, bool Tumu)
        {
            return TransactionIcinde(delegate
            {
                ArrayList Params = new ArrayList();
                SrvLib.AddParams_(Params, "COMPANYID", SrvLib.Companyid);
                SrvLib.AddParams_(Params, "YENIDURUM", YeniDurum);
                SrvLib.AddParams_(Params, "ESKIDURUM", EskiDurum);
                // With Tumu true, every company row gets YeniDurum whatever its status, and
                // ESKIDURUM goes unused. Otherwise only rows whose STATUS equals EskiDurum change.
                SrvLib.RunCommand_("UPDATE " + Tablo + " SET STATUS=@YENIDURUM WHERE COMPANYID=@COMPANYID" + (Tumu ? "" : " AND STATUS=@ESKIDURUM"), Params);
            });
        }

        /// <summary>
        /// An exception from the delegate, BeginTransaction or CommitTransaction is caught after a
        /// rollback, so callers see only false and get no message.
        /// </summary>
        private bool TransactionIcinde(Action Islem)
        {
            try
            {
                SrvLib.BeginTransaction();
                Islem();
                SrvLib.CommitTransaction();
                return true;
            }
            catch (Exception)
            {
                SrvLib.RollBackTransaction();
                return false;
            }
        }
    }
}
