/*
 * Runs a maintenance screen for one SQL Server database: the user picks a company and starts bulk
 * updates or deletes against its data. frmMain_Load builds the shared SrvLib object, hands it to
 * Isler and fills the company combo. cbsirket_SelectedIndexChanged then stores the chosen id on
 * SrvLib, and the queries in this file read it as @COMPANYID. The action handlers follow one
 * pattern: confirm, lock the UI with StatusGoster, run the work on the UI thread with
 * Application.DoEvents so progress stays visible, report the result, then unlock with StatusGizle.
 * The three card-deletion methods return a Hashtable of cards they kept, which BindDataGridView
 * shows on the result tab, while backup and shrink run straight on SrvLib.dbGlobal and report
 * server messages through OnInfoMessage.
 */
using MetroFramework;
using MetroFramework.Forms;
using System;
using System.Collections;
using System.Data;
using System.Data.SqlClient;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace DalbeVia
{
    public partial class MainForm : MetroForm
    {
        trexLib SrvLib;
        /// <summary>
        /// Gets SrvLib and a back-reference to this form in frmMain_Load. The status, barcode,
        /// currency and unit handlers call it and only look at its bool result.
        /// </summary>
        Bussines Isler;
        int kayitsay;
        public MainForm()
        {
            // Turns off the WinForms cross-thread control check for the whole process, so touching
            // a control from a non-UI thread raises no InvalidOperationException. The work in this
            // form itself runs on the UI thread.
            Control.CheckForIllegalCrossThreadCalls = false;
            InitializeComponent();
        }

        private void frmMain_Load(object sender, EventArgs e)
        {
            // ProgramPath is set before GetSystemIni runs, and the settings are read before their
            // values are copied into the four connection text boxes below.
            SrvLib = new trexLib();
            SrvLib.ProgramPath = Application.StartupPath;
            SrvLib.GetSystemIni();
            Isler = new Bussines();
            Isler.SrvLib = SrvLib;
            Isler.frm = this;
            edtSQLServer.Text = SrvLib.ServerName;
            edtsqlkullanici.Text = SrvLib.Sqluser;
            edtsqlsifre.Text = SrvLib.Sqlpass;
            edtsqlveritabani.Text = SrvLib.DatabaseName;
            // If the connection fails, the company combo stays empty, the action panel is disabled
            // and tab index 1, the "Ayarlar" settings tab, is shown so the user can correct the
            // fields and save them.
            if (SrvLib.Connectdb())
            {
                // Shows "COMPANYNO-COMPANYNAME" with COMPANYID as the value. Only companies with
                // COMPANYTYPE=1 are offered, the same query that btndonembirlestir_Click uses for
                // its company picker.
                SrvLib.ComboDoldur_(cbsirket, "SELECT (COMPANYNO+ '-' + COMPANYNAME) AS COMPANYNAME , COMPANYID  FROM COMPANY WHERE COMPANYTYPE=1", "COMPANYNAME", "COMPANYID");
            }
            else
            {
                MetroMessageBox.Show(this, "SQL Sunucusuna Bağlanamadı Ayarları Kontrol Edin");
                pnlMain.Enabled = false;
                tbsonuc.SelectedIndex = 1;

            }

        }

        private void metroToggle1_CheckedChanged(object sender, EventArgs e)
        {
            // The designer starts the style manager in Dark with the toggle unchecked. Switching
            // the toggle on keeps Dark, and switching it off moves to Light.
            if (metroToggle1.CheckState == CheckState.Checked)
            {
                metroStyleManager1.Theme = MetroThemeStyle.Dark;
            }
            else
            {
                metroStyleManager1.Theme = MetroThemeStyle.Light;
            }
        }

        private void btnkayit_Click(object sender, EventArgs e)
        {
            // Saves the four connection fields and then restarts the application. SrvLib reads its
            // settings and connects only in frmMain_Load, so the edited values do not change the
            // running connection.
            SrvLib.XmlDegerYaz("SYSTEM.XML", "SERVERNAME", edtSQLServer.Text);
            SrvLib.XmlDegerYaz("SYSTEM.XML", "SQLUSERNAME", edtsqlkullanici.Text);
            SrvLib.XmlDegerYaz("SYSTEM.XML", "SQLUSERPASS", edtsqlsifre.Text);
            SrvLib.XmlDegerYaz("SYSTEM.XML", "DATABASE", edtsqlveritabani.Text);
            Application.Restart();
        }

        /// <summary>
        /// Locks the UI for a long operation. It disables the action panel and the company combo,
        /// so the DoEvents calls inside the work cannot start a second run or change Companyid
        /// midway. Every caller must reach StatusGizle afterwards, or both controls stay disabled.
        /// </summary>
        private void StatusGoster()
        {
            spinstatus.Visible = true;
            pnlMain.Enabled = false;
            pb.Visible = true;
            lblstatus.Visible = true;
            cbsirket.Enabled = false;
            Cursor.Current = Cursors.WaitCursor;
        }
        /// <summary>
        /// Reverses StatusGoster. It also hides pb and lblstatus, which the delete loops and
        /// OnInfoMessage fill.
        /// </summary>
        private void StatusGizle()
        {
            spinstatus.Visible = false;
            pnlMain.Enabled = true;
            cbsirket.Enabled = true;
            pb.Visible = false;
            lblstatus.Visible = false;
            Cursor.Current = Cursors.Default;
        }

        private void btnBarkodsuzlarabarkodver_Click(object sender, EventArgs e)
        {
            // Uses the same warning text as the other destructive buttons, titled with the clicked
            // button's caption. The cast requires sender to be a LollipopButton.
            if (MetroMessageBox.Show(this, "İşlemi Yapmak İstediğinizden Eminmisiniz" + Environment.NewLine + Environment.NewLine + "Bu Ekranda Yapılan İşlemlerin Geri Dönüşü Olmayacaktır.." + Environment.NewLine + Environment.NewLine + "!!! Bu İşlemi Yapmadan Önce Yedek Almayını Unutmayınız !!!", ((LollipopButton)sender).Text, MessageBoxButtons.YesNo, MessageBoxIcon.Error) == DialogResult.Yes)
            {
                StatusGoster();

                // The two barcode buttons differ only in the flag they pass to StokBarkodOlustur:
                // false here, true in btnTumUrunlereBarkod_Click.
                if (Isler.StokBarkodOlustur(false) == true)
                    MetroMessageBox.Show(this, "İşlem Başarı ile Tamamlandı", "İşlem Bilgi", MessageBoxButtons.OK, MessageBoxIcon.Information);
                else
                    MetroMessageBox.Show(this, "İşlem Sırasında Hata Oluştu", "İşlem Bilgi", MessageBoxButtons.OK, MessageBoxIcon.Error);
                spinstatus.Visible = false;
            }
            // Runs for both answers. After a "No" it only resets controls that were never changed.
            StatusGizle();

        }

        private void cbsirket_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Every @COMPANYID parameter depends on this value. The STOCKPRICETYPE, ACC and
            // STOCKUNIT combo queries read cbsirket.SelectedValue directly instead. SelectedValue
            // must be non-null when the event fires, because ToString is called on it.
            SrvLib.Companyid = SrvLib.StrToInt(cbsirket.SelectedValue.ToString());
        }

        private void btnTumUrunlereBarkod_Click(object sender, EventArgs e)
        {
            if (MetroMessageBox.Show(this, "İşlemi Yapmak İstediğinizden Eminmisiniz" + Environment.NewLine + Environment.NewLine + "Bu Ekranda Yapılan İşlemlerin Geri Dönüşü Olmayacaktır.." + Environment.NewLine + Environment.NewLine + "!!! Bu İşlemi Yapmadan Önce Yedek Almayını Unutmayınız !!!", ((LollipopButton)sender).Text, MessageBoxButtons.YesNo, MessageBoxIcon.Error) == DialogResult.Yes)
            {
                StatusGoster();

                if (Isler.StokBarkodOlustur(true) == true)
                    MetroMessageBox.Show(this, "İşlem Başarı ile Tamamlandı", "İşlem Bilgi", MessageBoxButtons.OK, MessageBoxIcon.Information);
                else
                    MetroMessageBox.Show(this, "İşlem Sırasında Hata Oluştu", "İşlem Bilgi", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            StatusGizle();
        }

        private void btnTumStoklariAktifYap_Click(object sender, EventArgs e)
        {
            if (MetroMessageBox.Show(this, "İşlemi Yapmak İstediğinizden Eminmisiniz" + Environment.NewLine + Environment.NewLine + "Bu Ekranda Yapılan İşlemlerin Geri Dönüşü Olmayacaktır.." + Environment.NewLine + Environment.NewLine + "!!! Bu İşlemi Yapmadan Önce Yedek Almayını Unutmayınız !!!", ((LollipopButton)sender).Text, MessageBoxButtons.YesNo, MessageBoxIcon.Error) == DialogResult.Yes)
            {
                StatusGoster();

                // The number pair is passed to StokDrumuDegistir. btnTumStoklariPasifYap_Click
                // passes the same pair swapped (3, 2).
                if (Isler.StokDrumuDegistir(2, 3, true) == true)
                    MetroMessageBox.Show(this, "İşlem Başarı ile Tamamlandı", "İşlem Bilgi", MessageBoxButtons.OK, MessageBoxIcon.Information);
                else
                    MetroMessageBox.Show(this, "İşlem Sırasında Hata Oluştu", "İşlem Bilgi", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            StatusGizle();
        }


        /// <summary>
        /// Deletes stock cards of the current company that have no STOCKTRANS rows; when FiyatTip
        /// is non-zero, it keeps only those whose STOCKPRICE for that price type is 0. A card is
        /// deleted only if no other user table with both STOCKID and COMPANYID columns refers to
        /// it; otherwise the card is reported. Returns a description-to-count table of kept cards,
        /// which is empty after an error.
        /// </summary>
        public Hashtable StokKartiSil(int FiyatTip = 0)
        {
            ArrayList Params = new ArrayList();
             Hashtable _htSilinemeyen = new Hashtable();
            DataTable tbl;
            bool varr = false;
                SrvLib.AddParams_(Params, "COMPANYID", SrvLib.Companyid);
            if (FiyatTip == 0)
            {
                 // With FiyatTip 0, the default used by btnhareketiolmayanStokSil_Click, every
                 // card without movements is a candidate regardless of its price.
                 tbl = SrvLib.GetDataTableForParams_("SELECT STOCKID,STOCKNAME,STOCKNO FROM STOCK WHERE STOCKID NOT IN (SELECT STOCKID FROM STOCKTRANS WHERE COMPANYID=@COMPANYID) AND COMPANYID=@COMPANYID", Params);
           }
           else
            {
                SrvLib.AddParams_(Params, "COMPANYID", SrvLib.Companyid);
                SrvLib.AddParams_(Params, "STOCKPRICETYPEID", FiyatTip);
                tbl = SrvLib.GetDataTableForParams_("SELECT STOCKID,STOCKNAME,STOCKNO FROM STOCK WHERE STOCKID NOT IN (SELECT STOCKID FROM STOCKTRANS WHERE COMPANYID=@COMPANYID)  AND STOCKID IN (SELECT STOCKID FROM STOCKPRICE WHERE COMPANYID=@COMPANYID AND PRICE=0 AND STOCKPRICETYPEID=@STOCKPRICETYPEID)  AND COMPANYID=@COMPANYID", Params);
            }

            // Progress runs from 0 to Count-1, because pb.Value is set to the loop index before
            // each card is handled.
            pb.Maximum = tbl.Rows.Count;
           // Lists every user table that has a STOCKID column, leaving out STOCK, the side tables
           // deleted together with a card below, and STOCKTRANS, which the candidate query already
           // covers. Any row in a remaining table blocks deletion. The list is read once and
           // reused for every card.
           var  AlltblListele = SrvLib.GetDataTable_(@" select a.name  from sysobjects a, syscolumns b  where a.id = b.id  and b.name = 'STOCKID'  and a.xtype = 'U'  and a.name NOT IN('STOCK','STOCKBARCODES','STOCKPRICE','STOCKPICTURE','STOCKALTER','STOCKTECPARAM','STOCKPACKAGES','STOCKGRADE','STOCKCATEGORYS','ACTSTOCKCONT','USRVE_STOCKDTL_301','STOCKTRANS')  order by 1  ");
            if (SrvLib.KayıtVarmi(tbl))
            {
                try
                {
                    // All deletes of the run share one transaction, so a failure on any card also
                    // rolls back the cards deleted before it.
                    SrvLib.BeginTransaction();
                    for (int i = 0; i < tbl.Rows.Count; i++)
                    {
                        // Keeps the progress label and bar repainting while the loop holds the UI
                        // thread. StatusGoster has disabled the buttons, so the messages pumped
                        // here cannot start another run.
                        Application.DoEvents();
                        pb.Value = i;
                        lblstatus.Text = i.ToString() + "/" + tbl.Rows.Count.ToString();
                        // Params is rebuilt for each card with COMPANYID and this card's STOCKID.
                        // The count queries and all deletes below share it.
                        Params.Clear();
                        SrvLib.AddParams_(Params, "COMPANYID", SrvLib.Companyid);
                        SrvLib.AddParams_(Params, "STOCKID", SrvLib.FieldToInt(tbl.Rows[i]["STOCKID"]));
                        varr = false;
                        // The delete block sits inside this check, so if no other table has a
                        // STOCKID column, no card is deleted at all.
                        if (SrvLib.KayıtVarmi(AlltblListele))
                        {
                            for (int j = 0; j < AlltblListele.Rows.Count; j++)
                            {
                                Application.DoEvents();
                                // "WHERE 0=1" returns no rows but the full column set, so this
                                // tests whether the table has a COMPANYID column. Tables without
                                // one are skipped because the count query below filters on it.
                                if (SrvLib.GetDataTable_("SELECT * FROM " + AlltblListele.Rows[j]["name"] + " WHERE 0=1").Columns.IndexOf("COMPANYID") == -1)
                                {
                                    continue;
                                }

                                DataTable NofRow = SrvLib.GetDataTableForParams_("SELECT COUNT(STOCKID) KAYITSAY FROM " + AlltblListele.Rows[j]["name"] + " WHERE COMPANYID=@COMPANYID AND STOCKID=@STOCKID", Params);
                                using (NofRow)
                                {
                                    // The first table with at least one row for the card records
                                    // it and stops the scan. For example, a table holding 4 rows
                                    // for the card adds the key "STOCKNO - STOCKNAME - Silinemedi
                                    // Kayıt Var : Tablo Adı : <table>" with the value "4".
                                    if (SrvLib.FieldToInt(NofRow.Rows[0]["KAYITSAY"]) > 0)
                                    {
                                        varr = true;
                                        // Hashtable.Add throws ArgumentException on a repeated
                                        // key, for example when two candidates share a number and
                                        // name and are blocked by the same table. That exception
                                        // lands in the catch and ends the whole run.
                                        _htSilinemeyen.Add(tbl.Rows[i]["STOCKNO"] + " - " + tbl.Rows[i]["STOCKNAME"] + " - Silinemedi Kayıt Var : Tablo Adı : " + AlltblListele.Rows[j]["name"], NofRow.Rows[0]["KAYITSAY"].ToString());
                                        break;
                                    }

                                }

                            }

                            // A card with no blocking row is removed along with its rows in the
                            // side tables left out of the scan. STOCKTECPARAM is matched on
                            // STOCKID alone, and USRVE_STOCKDTL_301 is cleared only when
                            // SrvLib.TabloVarmi accepts it.
                            if (varr == false)
                            {
                                SrvLib.RunCommand_("DELETE FROM STOCK WHERE COMPANYID=@COMPANYID AND STOCKID=@STOCKID", Params);
                                SrvLib.RunCommand_("DELETE FROM STOCKBARCODES WHERE COMPANYID=@COMPANYID AND STOCKID=@STOCKID", Params);
                                SrvLib.RunCommand_("DELETE FROM STOCKPRICE WHERE COMPANYID=@COMPANYID AND STOCKID=@STOCKID", Params);
                                SrvLib.RunCommand_("DELETE FROM STOCKPICTURE WHERE COMPANYID=@COMPANYID AND STOCKID=@STOCKID", Params);
                                SrvLib.RunCommand_("DELETE FROM STOCKALTER WHERE COMPANYID=@COMPANYID AND STOCKID=@STOCKID", Params);
                                SrvLib.RunCommand_("DELETE FROM STOCKTECPARAM WHERE STOCKID=@STOCKID", Params);
                                SrvLib.RunCommand_("DELETE FROM STOCKPACKAGES WHERE COMPANYID=@COMPANYID AND STOCKID=@STOCKID", Params);
                                SrvLib.RunCommand_("DELETE FROM STOCKGRADE WHERE COMPANYID=@COMPANYID AND STOCKID=@STOCKID", Params);
                                SrvLib.RunCommand_("DELETE FROM STOCKCATEGORYS WHERE COMPANYID=@COMPANYID AND STOCKID=@STOCKID", Params);
                                SrvLib.RunCommand_("DELETE FROM ACTSTOCKCONT WHERE COMPANYID=@COMPANYID AND STOCKID=@STOCKID", Params);
                                if (SrvLib.TabloVarmi("USRVE_STOCKDTL_301")) SrvLib.RunCommand_("DELETE FROM USRVE_STOCKDTL_301 WHERE COMPANYID=@COMPANYID AND STOCKID=@STOCKID", Params);
                            }

                        }

                    }

                }
                catch (System.Exception)
                {
                    // On any exception the run is rolled back and the result emptied, so the grid
                    // is cleared and the caller shows no notice about kept cards.
                    SrvLib.RollBackTransaction();
                    _htSilinemeyen.Clear();
                    MetroMessageBox.Show(this, "İşlem Sırasında Hata Oluştu", "İşlem Bilgi", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }

            }

            SrvLib.CommitTransaction();
            return _htSilinemeyen;
        }

        /// <summary>
        /// Uses the same scheme as StokKartiSil for ACT cards. Any row in another user table that
        /// has ACTID and COMPANYID columns blocks a card's deletion and is reported in the returned
        /// table.
        /// </summary>
        public Hashtable CariKartiSil()
        {
            ArrayList Params = new ArrayList();
            Hashtable _htSilinemeyen = new Hashtable();
            bool varr = false;
            SrvLib.AddParams_(Params, "COMPANYID", SrvLib.Companyid);
            // Unlike the stock and expense variants, candidates are also limited to STATUS=3,
            // besides having no ACTTRANS rows.
            DataTable tbl = SrvLib.GetDataTableForParams_("SELECT ACTID,ACTNAME,ACTNO FROM ACT WHERE ACTID NOT IN (SELECT ACTID FROM ACTTRANS WHERE COMPANYID=@COMPANYID) AND COMPANYID=@COMPANYID AND STATUS=3",Params);
            pb.Maximum = tbl.Rows.Count;
            // The excluded tables are the ones cleaned up with the card below, plus ACTTRANS.
            // ACTSTOCKCONT appears twice in the list, which NOT IN treats as one entry.
            var AlltblListele = SrvLib.GetDataTable_(@" select a.name  from sysobjects a, syscolumns b  where a.id = b.id  and b.name = 'ACTID'  and a.xtype = 'U'  and a.name NOT IN('ACT','GLBADDRESS','ACTBANK','ACTCONTACTS','ACTEVENTS','ACTPICTURE','ACTVISIT','ACTSTOCKCONT','ACTSTOCKCONTGP','ACTSTOCKCONT','ACTDELIVERYPERF','ACTTRANS')  order by 1  ");
            if (SrvLib.KayıtVarmi(tbl))
            {
                try
                {
                    SrvLib.BeginTransaction();
                    for (int i = 0; i < tbl.Rows.Count; i++)
                    {
                        Application.DoEvents();
                        pb.Value = i;
                        lblstatus.Text = i.ToString() + "/" + tbl.Rows.Count.ToString();
                        Params.Clear();
                        SrvLib.AddParams_(Params, "COMPANYID", SrvLib.Companyid);
                        SrvLib.AddParams_(Params, "ACTID", SrvLib.FieldToInt(tbl.Rows[i]["ACTID"]));
                        varr = false;
                        if (SrvLib.KayıtVarmi(AlltblListele))
                        {
                            for (int j = 0; j < AlltblListele.Rows.Count; j++)
                            {
                                Application.DoEvents();
                                if (SrvLib.GetDataTable_("SELECT * FROM " + AlltblListele.Rows[j]["name"] + " WHERE 0=1").Columns.IndexOf("COMPANYID") == -1)
                                {
                                    continue;
                                }

                                DataTable NofRow = SrvLib.GetDataTableForParams_("SELECT COUNT(ACTID) KAYITSAY FROM " + AlltblListele.Rows[j]["name"] + " WHERE COMPANYID=@COMPANYID AND ACTID=@ACTID", Params);
                                using (NofRow)
                                {
                                    if (SrvLib.FieldToInt(NofRow.Rows[0]["KAYITSAY"]) > 0)
                                    {
                                        varr = true;
                                        _htSilinemeyen.Add(tbl.Rows[i]["ACTNO"] + " - " + tbl.Rows[i]["ACTNAME"] + " - Silinemedi Kayıt Var : Tablo Adı : " + AlltblListele.Rows[j]["name"], NofRow.Rows[0]["KAYITSAY"].ToString());
                                        break;
                                    }

                                }

                            }

                            if (varr == false)
                            {
                                SrvLib.RunCommand_("DELETE FROM ACT WHERE COMPANYID=@COMPANYID AND ACTID=@ACTID", Params);
                                // GLBADDRESS links to the card through CARDID rather than ACTID,
                                // and ACTPICTURE is matched on ACTID alone.
                                SrvLib.RunCommand_("DELETE FROM GLBADDRESS WHERE COMPANYID=@COMPANYID AND CARDID=@ACTID", Params);
                                SrvLib.RunCommand_("DELETE FROM ACTBANK WHERE COMPANYID=@COMPANYID AND ACTID=@ACTID", Params);
                                SrvLib.RunCommand_("DELETE FROM ACTCONTACTS WHERE COMPANYID=@COMPANYID AND ACTID=@ACTID", Params);
                                SrvLib.RunCommand_("DELETE FROM ACTEVENTS WHERE COMPANYID=@COMPANYID AND ACTID=@ACTID", Params);
                                SrvLib.RunCommand_("DELETE FROM ACTPICTURE WHERE ACTID=@ACTID", Params);
                                SrvLib.RunCommand_("DELETE FROM ACTVISIT WHERE COMPANYID=@COMPANYID AND ACTID=@ACTID", Params);
                                SrvLib.RunCommand_("DELETE FROM ACTSTOCKCONT WHERE COMPANYID=@COMPANYID AND ACTID=@ACTID", Params);
                                SrvLib.RunCommand_("DELETE FROM ACTSTOCKCONTGP WHERE COMPANYID=@COMPANYID AND ACTID=@ACTID", Params);
                                SrvLib.RunCommand_("DELETE FROM ACTSTOCKCONT WHERE COMPANYID=@COMPANYID AND ACTID=@ACTID", Params);
                                SrvLib.RunCommand_("DELETE FROM ACTDELIVERYPERF WHERE COMPANYID=@COMPANYID AND ACTID=@ACTID", Params);
                            }

                        }

                    }

                }
                catch (System.Exception)
                {
                    SrvLib.RollBackTransaction();
                    _htSilinemeyen.Clear();
                    MetroMessageBox.Show(this, "İşlem Sırasında Hata Oluştu", "İşlem Bilgi", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }

            }

            SrvLib.CommitTransaction();
            return _htSilinemeyen;
        }

        /// <summary>
        /// Rewrites ACC account numbers of the current company that match Hesanobasla with LIKE. In
        /// each dot-separated number, the segment at position KacinKirinim (counted from 1) goes
        /// through SrvLib.KarakterTamamla with the count KacaTamamla minus its length. Returns true
        /// on success or when nothing matches, and false on any exception. This method begins no
        /// transaction of its own.
        /// </summary>
        public bool MuhasebeNODuzenle(int KacinKirinim,int KacaTamamla,bool BosluklariNoktaYap=false,string Hesanobasla="")
        {
            ArrayList Params = new ArrayList();
            SrvLib.AddParams_(Params, "COMPANYID", SrvLib.Companyid);
            SrvLib.AddParams_(Params, "HESAPNO", Hesanobasla);
            // The caller passes the chosen three-character main account plus "%", for example
            // "120%", so this is a prefix match.
            DataTable tbl = SrvLib.GetDataTableForParams_("SELECT ACCID,ACCNO,ACCNAME FROM ACC WHERE COMPANYID=@COMPANYID AND ACCNO LIKE @HESAPNO", Params);
            pb.Maximum = tbl.Rows.Count;
            if (SrvLib.KayıtVarmi(tbl))
            {
                // The space-to-dot mode ignores the prefix: its UPDATE filters on COMPANYID only,
                // so it changes every account of the company. It runs only when the prefix query
                // found at least one row.
                if (BosluklariNoktaYap==true)
                {
                    try
                    {
                        SrvLib.RunCommand_("UPDATE ACC SET ACCNO=REPLACE(ACCNO,' ','.') WHERE COMPANYID=@COMPANYID", Params);
                        return true;
                    }
                    catch
                    {
                        return false;
                    }

                   
                }

                try
                {
                    for (int i = 0; i < tbl.Rows.Count; i++)
                    {

                        pb.Value = i;
                        // Example: ACCNO "120.1.5" with KacinKirinim 2 and KacaTamamla 3 splits
                        // into ["120","1","5"]. Segment index 1, "1", goes to KarakterTamamla with
                        // count 3-1 = 2. The other segments are copied, and each segment is
                        // followed by a dot.
                        string[] Hnovar = tbl.Rows[i]["ACCNO"].ToString().Split(new char[] { '.' });
                        // Numbers without a dot, such as "120", are left as they are.
                        if (Hnovar.Length == 1)
                        {
                            continue;
                        }


                        string hnotam = "";
                        // Numbers with fewer segments than KacinKirinim have no segment to pad and
                        // are skipped, for example "120.1" with KacinKirinim 3. A segment longer
                        // than KacaTamamla gives a negative count, for example "1234" with 3 gives
                        // -1.
                        if (Hnovar.Length >= KacinKirinim)
                        {
                            

                            for (int j = 0; j < Hnovar.Length; j++)
                            {
                                if (j == KacinKirinim - 1)
                                    hnotam += SrvLib.KarakterTamamla(Hnovar[j], "0", KacaTamamla - Hnovar[j].Length, false) + ".";
                                else
                                    hnotam += Hnovar[j] + ".";
                            }
                            // Drops the dot appended after the last segment.
                            hnotam = hnotam.Substring(0, hnotam.Length - 1);
                        }
                        else
                           continue;
                        
                        // Params still holds the select's HESAPNO, so it is cleared and rebuilt
                        // with this account's id and new number.
                        Params.Clear();
                        SrvLib.AddParams_(Params, "COMPANYID", SrvLib.Companyid);
                        SrvLib.AddParams_(Params, "ACCID", SrvLib.FieldToInt(tbl.Rows[i]["ACCID"]));
                        SrvLib.AddParams_(Params, "ACCNO", hnotam);
                        SrvLib.RunCommand_("UPDATE ACC SET ACCNO=@ACCNO WHERE COMPANYID=@COMPANYID AND ACCID=@ACCID", Params);
                        
                   }
                    return true;

                }
                catch
                {
                    return false;
                }

            }
            else
                return true;
        }


        /// <summary>
        /// Uses the same scheme as StokKartiSil for EXPREV cards of the current company that have
        /// no EXPREVTRANS rows. Only the EXPREV row itself is deleted, since the scan excludes no
        /// side tables besides EXPREV and EXPREVTRANS.
        /// </summary>
        public Hashtable GiderKartiSil()
        {
            ArrayList Params = new ArrayList();
            Hashtable _htSilinemeyen = new Hashtable();
            bool varr = false;
            SrvLib.AddParams_(Params, "COMPANYID", SrvLib.Companyid);
            DataTable tbl = SrvLib.GetDataTableForParams_("SELECT EXPREVID,EXPREVNAME,EXPREVNO FROM EXPREV WHERE EXPREVID NOT IN (SELECT EXPREVID FROM EXPREVTRANS WHERE COMPANYID=@COMPANYID) AND COMPANYID=@COMPANYID",Params);
            pb.Maximum = tbl.Rows.Count;
            var AlltblListele = SrvLib.GetDataTable_(@" select a.name  from sysobjects a, syscolumns b  where a.id = b.id  and b.name = 'EXPREVID'  and a.xtype = 'U'  and a.name NOT IN('EXPREV','EXPREVTRANS')  order by 1  ");
            if (SrvLib.KayıtVarmi(tbl))
            {
                try
                {
                    SrvLib.BeginTransaction();
                    for (int i = 0; i < tbl.Rows.Count; i++)
                    {
                        Application.DoEvents();
                        pb.Value = i;
                        lblstatus.Text = i.ToString() + "/" + tbl.Rows.Count.ToString();
                        Params.Clear();
                        SrvLib.AddParams_(Params, "COMPANYID", SrvLib.Companyid);
                        SrvLib.AddParams_(Params, "EXPREVID", SrvLib.FieldToInt(tbl.Rows[i]["EXPREVID"]));
                        varr = false;
                        if (SrvLib.KayıtVarmi(AlltblListele))
                        {
                            for (int j = 0; j < AlltblListele.Rows.Count; j++)
                            {
                                Application.DoEvents();
                                if (SrvLib.GetDataTable_("SELECT * FROM " + AlltblListele.Rows[j]["name"] + " WHERE 0=1").Columns.IndexOf("COMPANYID") == -1)
                                {
                                    continue;
                                }

                                DataTable NofRow = SrvLib.GetDataTableForParams_("SELECT COUNT(EXPREVID) KAYITSAY FROM " + AlltblListele.Rows[j]["name"] + " WHERE COMPANYID=@COMPANYID AND EXPREVID=@EXPREVID", Params);
                                using (NofRow)
                                {
                                    if (SrvLib.FieldToInt(NofRow.Rows[0]["KAYITSAY"]) > 0)
                                    {
                                        varr = true;
                                        _htSilinemeyen.Add(tbl.Rows[i]["EXPREVNO"] + " - " + tbl.Rows[i]["EXPREVNAME"] + " - Silinemedi Kayıt Var : Tablo Adı : " + AlltblListele.Rows[j]["name"], NofRow.Rows[0]["KAYITSAY"].ToString());
                                        break;
                                    }

                                }

                            }

                            if (varr == false)
                            {
                                SrvLib.RunCommand_("DELETE FROM EXPREV WHERE COMPANYID=@COMPANYID AND EXPREVID=@EXPREVID", Params);
                            }

                        }
                    }

                }
                catch (System.Exception)
                {
                    SrvLib.RollBackTransaction();
                    _htSilinemeyen.Clear();
                    MetroMessageBox.Show(this, "İşlem Sırasında Hata Oluştu", "İşlem Bilgi", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }

            }

            SrvLib.CommitTransaction();
            return _htSilinemeyen;

        }

        private void btnTumStoklariPasifYap_Click(object sender, EventArgs e)
        {
            if (MetroMessageBox.Show(this, "İşlemi Yapmak İstediğinizden Eminmisiniz" + Environment.NewLine + Environment.NewLine + "Bu Ekranda Yapılan İşlemlerin Geri Dönüşü Olmayacaktır.." + Environment.NewLine + Environment.NewLine + "!!! Bu İşlemi Yapmadan Önce Yedek Almayını Unutmayınız !!!", ((LollipopButton)sender).Text, MessageBoxButtons.YesNo, MessageBoxIcon.Error) == DialogResult.Yes)
            {
                StatusGoster();
                if (Isler.StokDrumuDegistir(3, 2, true) == true)
                    MetroMessageBox.Show(this, "İşlem Başarı ile Tamamlandı", "İşlem Bilgi", MessageBoxButtons.OK, MessageBoxIcon.Information);
                else
                    MetroMessageBox.Show(this, "İşlem Sırasında Hata Oluştu", "İşlem Bilgi", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            StatusGizle();
        }

        private void btntuncariaktifyap_Click(object sender, EventArgs e)
        {
            if (MetroMessageBox.Show(this, "İşlemi Yapmak İstediğinizden Eminmisiniz" + Environment.NewLine + Environment.NewLine + "Bu Ekranda Yapılan İşlemlerin Geri Dönüşü Olmayacaktır.." + Environment.NewLine + Environment.NewLine + "!!! Bu İşlemi Yapmadan Önce Yedek Almayını Unutmayınız !!!", ((LollipopButton)sender).Text, MessageBoxButtons.YesNo, MessageBoxIcon.Error) == DialogResult.Yes)
            {
                StatusGoster();
                // Follows the swapped-pair pattern of the stock buttons: (2, 3) here and (3, 2) in
                // btntumcaripasif_Click.
                if (Isler.CariDrumuDegistir(2, 3, true) == true)
                    MetroMessageBox.Show(this, "İşlem Başarı ile Tamamlandı", "İşlem Bilgi", MessageBoxButtons.OK, MessageBoxIcon.Information);
                else
                    MetroMessageBox.Show(this, "İşlem Sırasında Hata Oluştu", "İşlem Bilgi", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            StatusGizle();
        }

        private void btntumcaripasif_Click(object sender, EventArgs e)
        {
            if (MetroMessageBox.Show(this, "İşlemi Yapmak İstediğinizden Eminmisiniz" + Environment.NewLine + Environment.NewLine + "Bu Ekranda Yapılan İşlemlerin Geri Dönüşü Olmayacaktır.." + Environment.NewLine + Environment.NewLine + "!!! Bu İşlemi Yapmadan Önce Yedek Almayını Unutmayınız !!!", ((LollipopButton)sender).Text, MessageBoxButtons.YesNo, MessageBoxIcon.Error) == DialogResult.Yes)
            {
                StatusGoster();
                if (Isler.CariDrumuDegistir(3, 2, true) == true)
                    MetroMessageBox.Show(this, "İşlem Başarı ile Tamamlandı", "İşlem Bilgi", MessageBoxButtons.OK, MessageBoxIcon.Information);
                else
                    MetroMessageBox.Show(this, "İşlem Sırasında Hata Oluştu", "İşlem Bilgi", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            StatusGizle();
        }

        /// <summary>
        /// Turns a result Hashtable into a two-column table. The column names must match the
        /// DataPropertyName of the grid's DESCRIPTION and RECORD columns set in the designer. Keys
        /// and values are cast to string, so any other type throws InvalidCastException. Rows
        /// appear in Hashtable enumeration order, not in the order the cards were checked.
        /// </summary>
        public void BindDataGridView(DataGridView dgv, Hashtable ht)
        {
            DataSet ds = new DataSet();
            DataTable dt = ds.Tables.Add("Sonuc");
            dt.Columns.Add("DESCRIPTION", typeof(string));
            dt.Columns.Add("RECORD", typeof(string));
            IDictionaryEnumerator etr = ht.GetEnumerator();
            DataRow dtRow = null;
            while (etr.MoveNext())
            {
                string key = (string)etr.Key;
                string value = (string)etr.Value;
                dtRow = dt.NewRow();
                dtRow["DESCRIPTION"] = key;
                dtRow["RECORD"] = value;
                dt.Rows.Add(dtRow);
            }


            // Replacing DataSource drops the previous result, so an empty Hashtable clears the
            // grid.
            dgv.DataSource = ds.Tables[0];
        }

        private void btnhareketiolmayanStokSil_Click(object sender, EventArgs e)
        {
            // Returns before StatusGoster on "No", so there is nothing to undo.
            if (MetroMessageBox.Show(this, "İşlemi Yapmak İstediğinizden Eminmisiniz" + Environment.NewLine + Environment.NewLine + "Bu Ekranda Yapılan İşlemlerin Geri Dönüşü Olmayacaktır.." + Environment.NewLine + Environment.NewLine + "!!! Bu İşlemi Yapmadan Önce Yedek Almayını Unutmayınız !!!", ((LollipopButton)sender).Text, MessageBoxButtons.YesNo, MessageBoxIcon.Error) != DialogResult.Yes) return;
            StatusGoster();
            Hashtable sonuc = new Hashtable();
            Application.DoEvents();
            sonuc = StokKartiSil();
            BindDataGridView(metroGrid1, sonuc);
            // A non-empty result means some cards were kept. The user is sent to check the "Sonuç"
            // tab, but the tab is not selected automatically.
            if (sonuc != null && sonuc.Count > 0)
                MetroMessageBox.Show(this, "Silenemeyen Kartlar var Sonuçlardan Kontrol ediniz.", "Bilgi");
            StatusGizle();
        }

        private void btnDovizDegistir_Click(object sender, EventArgs e)
        {
            // frmSor serves as a generic picker with up to three combos. Here the third combo is
            // hidden, and cb1 and cb2 both list GLBCURR codes with their names.
            frmSor frmssor = new frmSor();
            frmssor.cblabel3.Visible = false;
            frmssor.cb3.Visible = false;
            frmssor.cbLabel1.Text = "Kaynak Döviz Tipi";
            frmssor.cbLabel2.Text = "Hedef Döviz Tipi";
            frmssor.Text = "Döviz Tipi Seçin";
            frmssor.SrvLib = SrvLib;
            SrvLib.ComboDoldur_(frmssor.cb1, "SELECT CURRCODE,CURRNAME FROM GLBCURR", "CURRNAME", "CURRCODE");
            SrvLib.ComboDoldur_(frmssor.cb2, "SELECT CURRCODE,CURRNAME FROM GLBCURR", "CURRNAME", "CURRCODE");
            if (frmssor.ShowDialog() == DialogResult.OK)
            {
                // The comparison uses CURRCODE. When source and target are equal, the method
                // returns before StatusGoster, so no lock is left behind.
                if (frmssor.cb1.SelectedValue.ToString() == frmssor.cb2.SelectedValue.ToString())
                {
                    MetroMessageBox.Show(this, "Para Birimleri Farklı Olmalı", "İşlem Bilgi", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }

                if (MetroMessageBox.Show(this, "İşlemi Yapmak İstediğinizden Eminmisiniz" + Environment.NewLine + Environment.NewLine + "Bu Ekranda Yapılan İşlemlerin Geri Dönüşü Olmayacaktır.." + Environment.NewLine + Environment.NewLine + "!!! Bu İşlemi Yapmadan Önce Yedek Almayını Unutmayınız !!!", ((LollipopButton)sender).Text, MessageBoxButtons.YesNo, MessageBoxIcon.Error) == DialogResult.Yes)
                {
                    StatusGoster();
                    if (Isler.ParaBirimiDegistir(frmssor.cb1.SelectedValue.ToString(), frmssor.cb2.SelectedValue.ToString()) == true)
                        MetroMessageBox.Show(this, "İşlem Başarı ile Tamamlandı", "İşlem Bilgi", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    else
                        MetroMessageBox.Show(this, "İşlem Sırasında Hata Oluştu", "İşlem Bilgi", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }

                // Runs for both answers to the confirmation, but only when the picker returned OK.
                StatusGizle();
            }
        }

        private void btndonembirlestir_Click(object sender, EventArgs e)
        {
            // Only cb3, the company list, is filled here. The values of cb1 and cb2 become @OLD
            // and @NEW below.
            frmSor frmssor = new frmSor();
            frmssor.cblabel3.Text = "Şirket Seç";
            frmssor.cbLabel1.Text = "Kaynak Dönem ";
            frmssor.cbLabel2.Text = "Hedef Dönem";
            frmssor.Text = "Birleştirilecek Dönemleri Seçin";
            frmssor.SrvLib = SrvLib;
            SrvLib.ComboDoldur_(frmssor.cb3, "SELECT (COMPANYNO+ '-' + COMPANYNAME) AS COMPANYNAME , COMPANYID  FROM COMPANY WHERE COMPANYTYPE=1", "COMPANYNAME", "COMPANYID");
            if (frmssor.ShowDialog() == DialogResult.OK)
            {
                StatusGoster();

                try
                {
                    ArrayList Params = new ArrayList();
                    SrvLib.AddParams_(Params, "COMPANYID", SrvLib.Companyid);
                    SrvLib.AddParams_(Params, "OLD", frmssor.cb1.SelectedValue);
                    SrvLib.AddParams_(Params, "NEW", frmssor.cb2.SelectedValue);
                   // The early return is inside the try, so the finally block still calls
                   // StatusGizle.
                   if (frmssor.cb1.SelectedValue.ToString() == frmssor.cb2.SelectedValue.ToString())
                    {
                        MetroMessageBox.Show(this, "Kaynak Dönem ve Hedef Dönem Aynı Olamaz", "Bilgi");
                        return;
                    }
                    if (MetroMessageBox.Show(this, "Kaynak Dönem :" + frmssor.cb1.Text + Environment.NewLine + Environment.NewLine + "Hedef Dönem :" + frmssor.cb2.Text, ((LollipopButton)sender).Text, MessageBoxButtons.YesNo, MessageBoxIcon.Error) == DialogResult.Yes)
                    {
                        // The whole dynamic batch runs inside one SrvLib transaction. It is
                        // committed only after every generated UPDATE has executed.
                        SrvLib.BeginTransaction();

                        // The batch walks every user table that has a CPERIODID column and runs
                        // one UPDATE per table, moving the current company's rows from the old
                        // period to the new one. Values are embedded as N'...' literals with
                        // single quotes doubled. Example: OLD 5, NEW 7, COMPANYID 1 on table T
                        // builds "UPDATE T SET CPERIODID = N'7' WHERE CPERIODID = N'5' AND
                        // COMPANYID=1".
                        SrvLib.RunCommand_("DECLARE" + @"
  @alanadi NVARCHAR(50),
  @eskideger NVARCHAR(50),
  @yenideger NVARCHAR(50),
  @sql  NVARCHAR(2000)

select @alanadi = 'CPERIODID',
  @eskideger = @OLD,
  @yenideger = @NEW

declare dongu cursor for
  select 'UPDATE ' + a.name + ' SET ' + @alanadi + ' = N''' + REPLACE(@yenideger, '''', '''''') +
         ''' WHERE ' + @alanadi + ' = N''' + REPLACE(@eskideger, '''', '''''') + ''''
        + ' AND COMPANYID=' + CAST(@COMPANYID AS NVARCHAR(20))
    from sysobjects a, syscolumns b
   where a.id = b.id
     and b.name = @alanadi
     and a.xtype = 'U'
   order by 1

open dongu

fetch next from dongu
 into @sql

while @@fetch_status = 0
begin
 EXEC(@sql)
  fetch next from dongu
   into @sql

end

close dongu

deallocate dongu", Params);

                        SrvLib.CommitTransaction();
                    }
                  
                }
                catch (System.Exception)
                {
                    // Any failure rolls back every table already updated in this batch.
                    SrvLib.RollBackTransaction();
                    MetroMessageBox.Show(this, "İşlem Sırasında Hata Oluştu", "İşlem Bilgi", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                finally
                {
                    StatusGizle();
                }

            }

        }

        private void btnCariDurumuPasifOlanKartlarıSil_Click(object sender, EventArgs e)
        {
            if (MetroMessageBox.Show(this, "İşlemi Yapmak İstediğinizden Eminmisiniz" + Environment.NewLine + Environment.NewLine + "Bu Ekranda Yapılan İşlemlerin Geri Dönüşü Olmayacaktır.." + Environment.NewLine + Environment.NewLine + "!!! Bu İşlemi Yapmadan Önce Yedek Almayını Unutmayınız !!!", ((LollipopButton)sender).Text, MessageBoxButtons.YesNo, MessageBoxIcon.Error) != DialogResult.Yes) return;
            StatusGoster();
            Hashtable sonuc = new Hashtable();
            Application.DoEvents();
            sonuc = CariKartiSil();
            BindDataGridView(metroGrid1, sonuc);
            if (sonuc != null && sonuc.Count > 0)
                MetroMessageBox.Show(this, "Silenemeyen Kartlar var Sonuçlardan Kontrol ediniz.", "Bilgi");
            StatusGizle();
        }

        /// <summary>
        /// Runs DBCC SHRINKDATABASE with a target of 0 percent free space. Only {0} appears in the
        /// template, so only the bracket-quoted database name reaches the command, and the other
        /// arguments have no effect on it. The connection is opened here and closed in finally, so
        /// callers must pass it closed.
        /// </summary>
        public void ShirinkDatabase(SqlConnection con, string databaseName, string backupName, string backupDescription, string backupFilename)
        {
            try
            {
                // With this flag set, errors of severity 16 or lower arrive through InfoMessage
                // instead of being thrown, so OnInfoMessage shows them. The flag is reset in
                // finally, so later use of the connection raises exceptions again.
                con.FireInfoMessageEventOnUserErrors = true;
                con.InfoMessage += new SqlInfoMessageEventHandler(OnInfoMessage);
                con.Open();
                string sql = @"DBCC SHRINKDATABASE  ({0},0)";
                using (SqlCommand cmd = new SqlCommand(string.Format(sql, QuoteIdentifier(databaseName), QuoteString(backupFilename), QuoteString(backupDescription), QuoteString(backupName)), con))
                {
                    cmd.ExecuteNonQuery();
                }
            }
            catch (SqlException ex)
            {
                lblstatus.Text = ex.Message;
                lblstatus.Visible = true;
            }
            finally
            {
                con.Close();
                // Removing a newly created delegate works because delegate removal matches on
                // target and method, not on the instance.
                con.InfoMessage -= new SqlInfoMessageEventHandler(OnInfoMessage);
                con.FireInfoMessageEventOnUserErrors = false;
            }
        }

        /// <summary>
        /// Runs BACKUP DATABASE to backupFilename with stats = 1, so the server sends a progress
        /// message for every percent, which OnInfoMessage turns into pb updates. The file path is
        /// resolved by the SQL Server process, not by this program. pnlMain is disabled for the
        /// duration and re-enabled in finally.
        /// </summary>
        public void BackupDatabase(SqlConnection con, string databaseName, string backupName, string backupDescription, string backupFilename)
        {
            try
            {
                pnlMain.Enabled = false;
                con.FireInfoMessageEventOnUserErrors = true;
                con.InfoMessage += new SqlInfoMessageEventHandler(OnInfoMessage);
                con.Open();
                string sql = @"backup database {0} to disk = {1} with description = {2}, name = {3}, stats = 1";
                using (SqlCommand cmd = new SqlCommand(string.Format(sql, QuoteIdentifier(databaseName), QuoteString(backupFilename), QuoteString(backupDescription), QuoteString(backupName)), con))
                {
                    cmd.ExecuteNonQuery();
                }
            }
            catch (SqlException ex)
            {
                lblstatus.Text = ex.Message;
                lblstatus.Visible = true;
            }
            finally
            {
                con.Close();
                con.InfoMessage -= new SqlInfoMessageEventHandler(OnInfoMessage);
                con.FireInfoMessageEventOnUserErrors = false;
                pnlMain.Enabled = true;
            }
        }

        /// <summary>
        /// Handles each message batch from backup or shrink. Entries with class above 10 are errors
        /// delivered here because of FireInfoMessageEventOnUserErrors and are only displayed. Other
        /// entries are displayed too, and when the first word of the message is an integer it
        /// becomes the percent: "10 percent processed." sets pb to 10 out of 100. Each pass shows
        /// e.Message, the text of the whole batch.
        /// </summary>
        void OnInfoMessage(object sender, SqlInfoMessageEventArgs e)
        {
            foreach (SqlError ie in e.Errors)
            {
                if (ie.Class > 10)
                {
                    lblstatus.Text = e.Message;
                    lblstatus.Visible = true;
                    continue;
                }

                // Lets the label and bar repaint, since the command runs synchronously on the UI
                // thread.
                Application.DoEvents();
                lblstatus.Text = e.Message;
                pb.Visible = true;
                pb.Maximum = 100;
                int yuzde;
                if (int.TryParse(e.Message.Split(' ')[0], out yuzde))
                    pb.Value = yuzde;
            }
        }

        /// <summary>
        /// Wraps a name in brackets and doubles any closing bracket, so "my]db" becomes "[my]]db]".
        /// </summary>
        string QuoteIdentifier(string name)
        {
            return "[" + name.Replace("]", "]]") + "]";
        }

        /// <summary>
        /// Builds a T-SQL string literal by doubling single quotes, so "O'Brien" becomes
        /// "'O''Brien'".
        /// </summary>
        string QuoteString(string text)
        {
            return "'" + text.Replace("'", "''") + "'";
        }

        private void btnYedekAl_Click(object sender, EventArgs e)
        {
            // Keeps one backup file per day, named yyyyMMdd.BAK under ProgramPath. Deleting it
            // first matters because BACKUP appends a new backup set to an existing file by
            // default. File.Exists and File.Delete act on this machine while the server writes the
            // file, so they agree only when both see the same path.
            if (File.Exists(SrvLib.ProgramPath + "\\" + DateTime.Now.ToString("yyyyMMdd") + ".BAK"))
            {
                File.Delete(SrvLib.ProgramPath + "\\" + DateTime.Now.ToString("yyyyMMdd") + ".BAK");
            }
            // BackupDatabase opens the connection itself, and SqlConnection.Open throws on a
            // connection that is already open, so it is closed first.
            SrvLib.dbGlobal.Close();
            BackupDatabase(SrvLib.dbGlobal, SrvLib.DatabaseName, DateTime.Now.ToString() + "Tarihli Yedek", "Bellavex Tool", SrvLib.ProgramPath + "\\" +DateTime.Now.ToString("yyyyMMdd")+ ".BAK");
        }

        /// <summary>
        /// Activated fires every time the form regains focus, so this backs up at most once per
        /// day. The first activation without today's file creates it, provided the server writes to
        /// the same path, and later activations find the file and skip. It relies on SrvLib from
        /// frmMain_Load, which runs before the first activation.
        /// </summary>
        private void MainForm_Activated(object sender, EventArgs e)
        {
            if (!File.Exists(SrvLib.ProgramPath + "\\" + DateTime.Now.ToString("yyyyMMdd") + ".BAK"))
            {
                SrvLib.dbGlobal.Close(); 
                BackupDatabase(SrvLib.dbGlobal, SrvLib.DatabaseName, DateTime.Now.ToString() + "Tarihli Yedek", "Bellavex Tool", SrvLib.ProgramPath + "\\" + DateTime.Now.ToString("yyyyMMdd")+ ".BAK");
            }
       
    
        }

        private void btngiderkartisil_Click(object sender, EventArgs e)
        {
            if (MetroMessageBox.Show(this, "İşlemi Yapmak İstediğinizden Eminmisiniz" + Environment.NewLine + Environment.NewLine + "Bu Ekranda Yapılan İşlemlerin Geri Dönüşü Olmayacaktır.." + Environment.NewLine + Environment.NewLine + "!!! Bu İşlemi Yapmadan Önce Yedek Almayını Unutmayınız !!!", ((LollipopButton)sender).Text, MessageBoxButtons.YesNo, MessageBoxIcon.Error) != DialogResult.Yes) return;
            StatusGoster();
            Hashtable sonuc = new Hashtable();
            Application.DoEvents();
            sonuc = GiderKartiSil();
            BindDataGridView(metroGrid1, sonuc);
            if (sonuc != null && sonuc.Count > 0)
                MetroMessageBox.Show(this, "Silenemeyen Kartlar var Sonuçlardan Kontrol ediniz.", "Bilgi");
            StatusGizle();
        }

        private void btnFiyatiSifirStokSil_Click(object sender, EventArgs e)
        {
            frmSor frmssor = new frmSor();
            frmssor.cbLabel2.Visible = false;
            frmssor.cblabel3.Visible = false;
            frmssor.cb2.Visible = false;
            frmssor.cb3.Visible = false;
            frmssor.cbLabel1.Text = "Fiyat Tipi";
            frmssor.Text = "Fiyat Tipi Seçin";
            frmssor.SrvLib = SrvLib;
            // Lists the price types of the selected company. The company id comes from cbsirket
            // directly, not from SrvLib.Companyid.
            SrvLib.ComboDoldur_(frmssor.cb1, "SELECT STOCKPRICETYPEID,STOCKPRICETYPENAME FROM STOCKPRICETYPE " + " WHERE COMPANYID=" + Convert.ToInt32(cbsirket.SelectedValue), "STOCKPRICETYPENAME", "STOCKPRICETYPEID");
            if (frmssor.ShowDialog() == DialogResult.OK)
            {
                // Both checks return before StatusGoster. A null selection would throw on
                // ToString, and a value that StrToInt maps to 0 would send StokKartiSil down its
                // branch without the price filter.
                if (frmssor.cb1.SelectedValue == null)
                {
                    MetroMessageBox.Show(this, "Fiyat Tipi Seçilmeden İşlem Yapılamaz.", "Bilgi");
                    return;
                }

                if (SrvLib.StrToInt(frmssor.cb1.SelectedValue.ToString()) == 0)
                {
                    MetroMessageBox.Show(this, "Fiyat Tipi Seçilmeden İşlem Yapılamaz.", "Bilgi");
                    return;
                }

                if (MetroMessageBox.Show(this, "İşlemi Yapmak İstediğinizden Eminmisiniz" + Environment.NewLine + Environment.NewLine + "Bu Ekranda Yapılan İşlemlerin Geri Dönüşü Olmayacaktır.." + Environment.NewLine + Environment.NewLine + "!!! Bu İşlemi Yapmadan Önce Yedek Almayını Unutmayınız !!!", ((LollipopButton)sender).Text, MessageBoxButtons.YesNo, MessageBoxIcon.Error) != DialogResult.Yes) return;
                StatusGoster();
                Hashtable sonuc = new Hashtable();
                Application.DoEvents();
                // A non-zero type id selects StokKartiSil's zero-price branch.
                sonuc = StokKartiSil(SrvLib.StrToInt(frmssor.cb1.SelectedValue.ToString()));
                BindDataGridView(metroGrid1, sonuc);
                if (sonuc != null && sonuc.Count > 0)
                    MetroMessageBox.Show(this, "Silenemeyen Kartlar var Sonuçlardan Kontrol ediniz.", "Bilgi");
                StatusGizle();
            }
        }

        private void btnmuhasebehesapno_Click(object sender, EventArgs e)
        {
            frmSor frmssor = new frmSor();
            frmssor.Text = "Muhasebe No Karakter Tamamla";
            frmssor.cblabel3.Text = "Ana Hesap Seçin";
            frmssor.cbLabel1.Text = "Hangi Kırınım";
            frmssor.cbLabel2.Text = "Kaç Karakter";
            frmssor.combo = false;
            frmssor.SrvLib = SrvLib;
            // cb3 lists three-character account numbers as main accounts. cb1 gives the segment
            // position (2 to 4) and cb2 the target length (2 to 5); both are read through Text and
            // converted with StrToInt.
            SrvLib.ComboDoldur_(frmssor.cb3, "SELECT ACCNO,ACCNO FROM ACC " + " WHERE LEN(ACCNO) =3 AND COMPANYID=" + Convert.ToInt32(cbsirket.SelectedValue), "ACCNO", "ACCNO");
            frmssor.cb1.DataSource = null;
            frmssor.cb2.DataSource = null;
            frmssor.cb1.Items.Add("2");
            frmssor.cb1.Items.Add("3");
            frmssor.cb1.Items.Add("4");
            frmssor.cb2.Items.Add("2");
            frmssor.cb2.Items.Add("3");
            frmssor.cb2.Items.Add("4");
            frmssor.cb2.Items.Add("5");
            if (frmssor.ShowDialog() == DialogResult.OK)
            {
                if (MetroMessageBox.Show(this, "İşlemi Yapmak İstediğinizden Eminmisiniz" + Environment.NewLine + Environment.NewLine + "Bu Ekranda Yapılan İşlemlerin Geri Dönüşü Olmayacaktır.." + Environment.NewLine + Environment.NewLine + "!!! Bu İşlemi Yapmadan Önce Yedek Almayını Unutmayınız !!!", ((LollipopButton)sender).Text, MessageBoxButtons.YesNo, MessageBoxIcon.Error) == DialogResult.Yes)
                {
                    StatusGoster();
                    // The selected main account plus "%" becomes the LIKE prefix.
                    // BosluklariNoktaYap is false, so only the padding path runs.
                    if (MuhasebeNODuzenle(SrvLib.StrToInt(frmssor.cb1.Text), SrvLib.StrToInt(frmssor.cb2.Text), false, frmssor.cb3.SelectedValue.ToString() + "%") == true)
                        MetroMessageBox.Show(this, "İşlem Başarı ile Tamamlandı", "İşlem Bilgi", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    else
                        MetroMessageBox.Show(this, "İşlem Sırasında Hata Oluştu", "İşlem Bilgi", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    spinstatus.Visible = false;
                }

            }
            // Also runs when the picker is cancelled, which only resets controls that were never
            // changed.
            StatusGizle();
        }

        private void btnLogTemizle_Click(object sender, EventArgs e)
        {

            // Closed for the same reason as before a backup: ShirinkDatabase opens the connection
            // itself. The database name comes from the settings text box rather than
            // SrvLib.DatabaseName, so an unsaved edit there names the database that gets shrunk.
            SrvLib.dbGlobal.Close();
            ShirinkDatabase(SrvLib.dbGlobal, edtsqlveritabani.Text, "0", "", "");
        }

        private void btnBirimOlustur_Click(object sender, EventArgs e)
        {
            frmSor frmssor = new frmSor();
            frmssor.cblabel3.Visible = false;
            frmssor.cb3.Visible = false;
            frmssor.cbLabel2.Visible = false;
            frmssor.cb2.Visible = false;
            
            frmssor.cbLabel1.Text = "Birim";
            frmssor.Text = "Birim Tipi Seçin";
            frmssor.SrvLib = SrvLib;
            // Lists the units of the selected company. The chosen UNITID is passed to
            // Isler.BirimiDegistir.
            SrvLib.ComboDoldur_(frmssor.cb1, "SELECT UNITID,UNITNAME FROM STOCKUNIT WHERE COMPANYID=" + Convert.ToInt32(cbsirket.SelectedValue), "UNITNAME", "UNITID");
             if (frmssor.ShowDialog() == DialogResult.OK)
            {
                if (MetroMessageBox.Show(this, "İşlemi Yapmak İstediğinizden Eminmisiniz" + Environment.NewLine + Environment.NewLine + "Bu Ekranda Yapılan İşlemlerin Geri Dönüşü Olmayacaktır.." + Environment.NewLine + Environment.NewLine + "!!! Bu İşlemi Yapmadan Önce Yedek Almayını Unutmayınız !!!", ((LollipopButton)sender).Text, MessageBoxButtons.YesNo, MessageBoxIcon.Error) == DialogResult.Yes)
                {
                    StatusGoster();
                    if (Isler.BirimiDegistir(SrvLib.StrToInt(frmssor.cb1.SelectedValue.ToString())) == true)
                        MetroMessageBox.Show(this, "İşlem Başarı ile Tamamlandı", "İşlem Bilgi", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    else
                        MetroMessageBox.Show(this, "İşlem Sırasında Hata Oluştu", "İşlem Bilgi", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                // Only reached when the picker returns OK, after either answer to the
                // confirmation.
                StatusGizle();
            }

        }
    }
}
