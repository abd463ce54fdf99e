/*
 * Keeps the session state of a Windows Forms client (connection settings, company, period, user,
 * device and option flags) in one trexLib instance and offers data, formatting and posting helpers
 * over one shared SqlConnection, dbGlobal. GetSystemIni fills the connection fields from XML
 * key/value files under ProgramPath, and Connectdb then opens dbGlobal and looks up the period and
 * currency. Queries and commands go through CreateCommand, which reconnects on demand and attaches
 * the shared transaction, and then through GetDataTableForParams_ or RunCommand_; InsertTable_ and
 * UpdateTable_ build their statements from parameter names. The posting methods read a saved
 * receipt, pick a transaction type and side through SetTransTypeDebitCredit, number the new row as
 * MAX(ITEMNO)+1 and insert it, while BaslikHesapla recomputes receipt totals with discounts, taxes
 * and cent corrections. Many methods store query results in the dsTemp field, so each call
 * replaces what an earlier one left there.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Data.OleDb;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Net;
using System.IO.Ports;
using System.Drawing.Design;
using System.Security.Cryptography;
using System.Net.NetworkInformation;
using System.Net.Sockets;
// ReSharper disable All
public class trexLib
{
    /// <summary>
    /// Connection that CreateCommand gives to every command. Connectdb creates it once and
    /// afterwards only swaps its connection string while it is closed.
    /// </summary>
    public SqlConnection dbGlobal = null;
    /// <summary>
    /// Separate connection that only ServerBaglantisiVar uses to probe the server, so its
    /// close-and-reopen never touches dbGlobal or a transaction running on it.
    /// </summary>
    public SqlConnection dbConnectCont = null;
    /// <summary>
    /// Default 240 by 320 layout size. ScreenWidth and ScreenHeight return the same numbers as
    /// constants and do not read these fields.
    /// </summary>
    public int ProjeEkranWidth = 240;
    public int ProjeEkranHeight = 320;
    public Boolean KantinUygulamasi = false;
    public Boolean DegisenAl = false;
    public TextBox ActiveControl;
    public static string SqlConnectMesageInfo;

    private StreamReader file;
    private Font printFont;
    public StreamWriter WriteIniFile;
    public DataView myDataView;
    public string BarcodeActChar;
    public string TerminalPass;
    public string CihazAciklama;
    public string SqlConnectionString;
    public string ServerName;
    public string AlertServerName;
    public string Deviceid;
    public string DatabaseName;
    public string Sqluser;
    public string Sqlpass;
    public int etiketRef;
    public string LogoSQLServerName;
    public string LogoSQLDatabase;
    public string LogoSQLUser;
    public string LogoSQLpass;
    public string LogoSQLSirket;
    public string LogoSQLDonem;
    public string BagliEvrak;
    public string OflinePath;
    public string LokasyonCihalari;
    public DataTable dtPStopCause;
    public DataTable dtShift;
    /// <summary>
    /// Shared scratch table. GetYetkisiVar, the posting methods, the receipt number methods, the
    /// stock lookups and SetServerPeriodID all assign their query results here, so any of these
    /// calls replaces what a previous caller left in it.
    /// </summary>
    public DataTable dsTemp;
    public DataTable dsInvPayBankail;
    public DataTable dsInvPayBank;
    public string BETransTable;

    /// <summary>
    /// Company currency code. SetServerPeriodID replaces this default with COMPANY.CURRCODE, and
    /// BaslikHesapla and the posting methods compare receipt currencies against it or write it as
    /// the posting currency.
    /// </summary>
    public string SystemDoviz = "TL";
    public int ImalatMaliyetTipi = 0;
    public int EmployeeId = 0;
    public int UserId = 0;
    public int SubeId = 0;
    public int StockGradeUpdate = 0;
    public int RootDay = 0;
    public string SubeNo = "";
    public string SubeAdi = "";
    public string EmployeeName = "";
    public bool OtoVeriGonder = false;
    public bool HideHataMessage = false;
    public bool RDACalis = false;
    public bool InTusTakimi = false;
    public bool LotluIslem = false;
    public bool BrimeraSystem = false;
    /// <summary>
    /// Set by Connectdb. The posting methods return at once while it is false, so nothing is
    /// written to the transaction tables offline.
    /// </summary>
    public bool Online = false;
    public bool isACTNOFromBarkod = false;
    public string MikBarBolen = "";
    public string ReportPath = "";
    /// <summary>
    /// Folder for the settings, log and data files. XmlDegerAl and XmlDegerYaz put a backslash
    /// before the file name, but WriteLog, GetSystemSatirValue and GetYetkisiVar append names
    /// directly, so those three need a trailing separator here.
    /// </summary>
    public string ProgramPath = "";
    /// <summary>
    /// Comma-separated barcode prefixes, for example "27,28". GetBarkodBoleni finds a prefix's
    /// position in this list, and GetStockData uses it to decide whether to retry a lookup with the
    /// first seven characters.
    /// </summary>
    public string MikBarBas = "";
    public int UserDepotId = 0;
    public int Companyid = 0;
    public int Vcashid = 0;
    public int Vbankidpos = 0;
    public int Vdepotid = 0;
    public int Cperiodid = 0;
    public string yaziciPortNo = "COM9";
    public int DefaultStockPriceTypeId = 0;
    public int RooteSetAct = 0;
    public int RooteSetDay = 0;
    /// <summary>
    /// Gate for ServerBaglantisiVar. Connectdb is the only code here that changes it: true after a
    /// successful connect, false after any failure.
    /// </summary>
    public bool ServerConnect = false;
    public bool Demo = false;
    public string isLogoBakiye = "0";
    /// <summary>
    /// Checkbox-style flags kept as strings. GetSystemIni copies them from SYSTEM.XML and puts a
    /// default in place when a key is missing.
    /// </summary>
    public string GetRota = "UnChecked";
    public string TamEkranWinMobile = "UnChecked";
    public string PingKullan = "UnChecked";
    public string UrunGruplariniKaldir = "UnChecked";
    public string isOnlineSayim = "0";
    public string isFaturaButonGoster = "1";
    public string isPaketSilButonGoster = "1";
    public string HelpFilePath = "";
    /// <summary>
    /// Seconds by which the server's UTC clock is ahead of this machine's, negative when it is
    /// behind. SetServerSnFarki fills it and resets it to 0 when its query fails.
    /// </summary>
    public double ServerSnFarki = 0;
    public DateTime LastTime = DateTime.Now;
    public DateTime VardiyaBaslangic = DateTime.Now;
    public DateTime VardiyaBitis = DateTime.Now;
    public DateTime ServerZaman = DateTime.Now;
    public bool TeraziliSatis = false;
    public bool ServerZamanAldi = false;
    public bool FiyatTipiKullan = false;
    private DataTable panelBaslikDosya = null;
    private DataTable panelDetayDosya = null;

    /// <summary>
    /// Named numeric document root codes; the value of each field is the number in its name. These
    /// are instance fields, not constants, so the methods below compare VRoot arguments against the
    /// RL instance.
    /// </summary>
    public class RootList
    {
        public int SatisFatura_101 = 101;
        public int SatisIrsaliye_102 = 102;
        public int SatisSiparis_103 = 103;
        public int SatisIadeFat_104 = 104;
        public int SatisIadeIrs_120 = 120;
        public int SatinalmaFatura_201 = 201;
        public int SatinalmaIrs_202 = 202;
        public int SatinalmaSip_203 = 203;
        public int SatinalmaIadeFat_204 = 204;
        public int StokKarti_301 = 301;
        public int StokGiris_302 = 302;
        public int StokCikis_303 = 303;
        public int StokTransfer_304 = 304;
        public int StokSayim_325 = 325;
        public int StokTalep_315 = 315;
        public int NakitOdeme_403 = 403;
        public int CariGidenHavale_404 = 404;
        public int NakitTahsilat_406 = 406;
        public int CariGelenHavale_407 = 407;
        public int CariVirman_408 = 408;
        public int BankaGelenHavale_602 = 602;
        public int BankaGidenHavale_603 = 603;
        public int BankaVirman_604 = 604;
        public int KrediKartiTahsilat_605 = 605;
        public int KrediKartiOdeme_606 = 606;
        public int BankaGider_611 = 611;
        public int Bankagelir_613 = 613;
        public int KasaNakitOdeme_703 = 703;
        public int KasaNakitTahsilat_707 = 707;
        public int GelirFisi_802 = 802;
        public int GiderFisi_803 = 803;
        public int MusteriCekGiris_503 = 503;
        public int MusteriCekHareket_504 = 504;
        public int FirmaCekGiris_507 = 507;
        public int FirmaCekHareket_508 = 508;
        public int MusteriSenetGiris_511 = 511;
        public int MusteriSenetHareket_512 = 512;
        public int FirmaSenetGiris_515 = 515;
        public int KasaOdemeBanka_704 = 704;
        public int FirmaSenetHareket_516 = 516;
    };

    public enum HareketZamanlari
    {
        Devir = 0,
        BirHafta = 1,
        BirAy = 2,
        Ikiay = 3,
        UcAy = 4,
        Tumu = 5
    }

    private RootList RL = new RootList();
    /// <summary>
    /// Inputs for CTL_CODE.
    /// </summary>
    public const uint FILE_DEVICE_HAL = 0x00000101;
    public const uint METHOD_BUFFERED = 0;
    public const uint FILE_ANY_ACCESS = 0;
    //----------------------------------------------------
    public uint CTL_CODE(uint DeviceType, uint Function, uint Method, uint Access)
    {
        // Packs an I/O control code in the Windows CTL_CODE bit layout: device type from bit 16
        // up, access in bits 14-15, function in bits 2-13 and method in bits 0-1. For example
        // FILE_DEVICE_HAL (0x101), function 1, METHOD_BUFFERED and FILE_ANY_ACCESS give
        // 0x01010004.
        return ((DeviceType << 16) | (Access << 14) | (Function << 2) | Method);
    }

    //----------------------------------------------------SistemTime
    public struct SYSTEMTIME
    {
        /// <summary>
        /// Eight 16-bit fields in the order of the Win32 SYSTEMTIME structure. C# structs lay their
        /// fields out in sequence by default, so reordering or widening a field would change the
        /// native layout.
        /// </summary>
        public short wYear;
        public short wMonth;
        public short wDayOfWeek;
        public short wDay;
        public short wHour;
        public short wMinute;
        public short wSecond;
        public short wMilliseconds;
    };

    //----------------------------------------------------Window Grid Columns Write
    public void WriteGridColumnView(DataGrid dg)
    {
        // Saves the width of each column of each table style under the key "<grid
        // name>_<MappingName>" in GRIDCOLUMNS.XML. XmlDegerYaz reloads and rewrites the whole file
        // for every column, so the cost grows with the number of columns times the file size.
        for (int i = 0; i < dg.TableStyles.Count; i++)
        {
            for (int j = 0; j < dg.TableStyles[i].GridColumnStyles.Count; j++)
            {
                XmlDegerYaz("GRIDCOLUMNS.XML", dg.Name + "_" + dg.TableStyles[i].GridColumnStyles[j].MappingName,
                            dg.TableStyles[i].GridColumnStyles[j].Width.ToString());
            }
        }
    }
    //----------------------------------------------------Barkod Boleni
    public Double GetBarkodBoleni(string MiktarBasla, string MiktarBolen)
    {
        // The prefix list always comes from the MikBarBas field, and only the divisor list comes
        // from MiktarBolen. The prefix's position in the first list picks the entry in the second.
        // With MikBarBas "27,28", MiktarBolen "1000,100" and MiktarBasla "28", index 1 gives 100.
        // A prefix missing from MikBarBas gives index -1, and the ArrayList indexer throws.
        ArrayList ArrayListBas = new ArrayList();
        ArrayList ArrayListBol = new ArrayList();
        ArrayListBas.AddRange(MikBarBas.Split(','));
        ArrayListBol.AddRange(MiktarBolen.Split(','));
        return StrToFloat(ArrayListBol[ArrayListBas.IndexOf(MiktarBasla)].ToString());
    }
    //----------------------------------------------------Window Grid Columns Get
    public void SetGridColumnView(DataGrid dg)
    {
        if (!File.Exists(ProgramPath + "\"GRIDCOLUMNS.XML"))
        {
            for (int i = 0; i < dg.TableStyles.Count; i++)
            {
                for (int j = 0; j < dg.TableStyles[i].GridColumnStyles.Count; j++)
                {
                    // Reads back the width stored by WriteGridColumnView under the same "<grid
                    // name>_<MappingName>" key. A missing or non-numeric entry reads as 0 and
                    // leaves the designer width unchanged.
                    if (StrToInt(XmlDegerAl("GRIDCOLUMNS.XML", dg.Name + "_" + dg.TableStyles[i].GridColumnStyles[j].MappingName)) != 0)
                        dg.TableStyles[i].GridColumnStyles[dg.TableStyles[i].GridColumnStyles[j].MappingName].Width =
                    StrToInt(XmlDegerAl("GRIDCOLUMNS.XML", dg.Name + "_" + dg.TableStyles[i].GridColumnStyles[j].MappingName));
                }
            }
        }
    }

    public void ScaleAll(Control cnt, Size newSize)
    {
        // dx and dy are the growth needed to reach newSize, negative when shrinking.
        // ScaleManuelAll spreads this over the children and then applies it to cnt itself last.
        float dx = newSize.Width - cnt.Width;
        float dy = newSize.Height - cnt.Height;
        ScaleManuelAll(cnt, dx, dy, true);
    }

    private void ScaleManuelAll(Control ParentCnt, float dx, float dy, bool mainControl)
    {
        // Each child keeps its edges at the same fraction of the parent's extent. The distance
        // from a child's edge to the parent's right or bottom side becomes a share of the parent
        // size, and that share is applied again to the grown size. Example inside a nested parent
        // 200 wide that grows by 100: a child with Left 50 and Right 150 gets factors 0.75 and
        // 0.25, so Left becomes 300-225=75 and Right becomes 300-75=225. Its width goes from 100
        // to 150.
        foreach (Control cnt in ParentCnt.Controls)
        {
            int ctlLeft = cnt.Left, ctlRight = cnt.Right, ctlTop = cnt.Top, ctlBottom = cnt.Bottom, ctlWidth = cnt.Width, ctlHeight = cnt.Height;
            int ctlNewWidth = 1, ctlNewHeight = 1;
            int parentLeft = ParentCnt.Left, parentRight = ParentCnt.Right, parentTop = ParentCnt.Top, parentBottom = ParentCnt.Bottom, parentWidth = ParentCnt.Width, parentHeight = ParentCnt.Height;
            // Below the top level, child positions are relative to the parent, so the parent is
            // measured in its own client coordinates (0 to Width). Only the first call uses the
            // parent's Left, Top, Right and Bottom as given.
            if (!mainControl)
            {
                parentLeft = 0;
                parentTop = 0;
                parentRight = parentWidth;
                parentBottom = parentHeight;
            }

            double parentCtlRightPadFactor = ((double)(parentRight - ctlLeft)) / (parentRight - parentLeft);
            double parentCtlBottomPadFactor = ((double)(parentBottom - ctlTop)) / (parentBottom - parentTop);
            cnt.Left = (int)(parentRight + dx - (parentRight - parentLeft + dx) * parentCtlRightPadFactor);
            cnt.Top = (int)(parentBottom + dy - (parentBottom - parentTop + dy) * parentCtlBottomPadFactor);
            // The same proportion is applied to the right and bottom edges. The new width and
            // height are the difference from the already moved Left and Top.
            parentCtlRightPadFactor = ((double)(parentRight - ctlRight)) / (parentRight - parentLeft);
            parentCtlBottomPadFactor = ((double)(parentBottom - ctlBottom)) / (parentBottom - parentTop);
            ctlNewWidth = (int)(parentRight + dx - (parentRight - parentLeft + dx) * parentCtlRightPadFactor - cnt.Left);
            ctlNewHeight = (int)(parentBottom + dy - (parentBottom - parentTop + dy) * parentCtlBottomPadFactor - cnt.Top);

            // Recurses before this child is resized and passes how much the child will grow.
            // Grandchildren are laid out against the child's final size, while ctlWidth and
            // ctlHeight still hold the old one.
            ScaleManuelAll(cnt, ctlNewWidth - ctlWidth, ctlNewHeight - ctlHeight, false);

            // Font size follows the smaller of the width and height ratios. It is read while cnt
            // still has its old size and is truncated to a whole point. A 100x20 label growing to
            // 150x25 gets min(1.5, 1.25) = 1.25 times its font.
            cnt.Font = new Font(cnt.Font.Name, (int)(Math.Min((double)ctlNewWidth / cnt.Width, (double)ctlNewHeight / cnt.Height) * cnt.Font.Size), cnt.Font.Style);
            cnt.Width = ctlNewWidth;
            cnt.Height = ctlNewHeight;
        }

        // Only the outermost control is resized by the raw delta; nested controls were already
        // sized by their parent's pass.
        if (mainControl)
        {
            ParentCnt.Width = ParentCnt.Width + (int)dx;
            ParentCnt.Height = ParentCnt.Height + (int)dy;
        }
    }

    //----------------------------------------------------GetServer IP Adress
    public string GetServerIP(string hostname)
    {
        try
        {
            string ss = hostname;
            // Removes a named instance and a port from an SQL Server data source, so
            // "SRV01\INST,1433" gives "SRV01". A name with a dot after its first character is
            // returned as is. Any other name goes to DNS, and the last returned address that
            // contains a dot wins.
            string sunucu = ss.Split(',')[0].Split('\\')[0];
            if (sunucu.IndexOf('.') > 0)
                ss = sunucu;
            else
            {
                IPAddress[] AddressList = Dns.GetHostByName(sunucu).AddressList;
                foreach (IPAddress ipa in AddressList)
                {
                    if (ipa.ToString().IndexOf('.') > 0)
                        ss = ipa.ToString();
                }
            }
            return ss;
        }
        catch
        {
            // Any resolution error gives "". Connectdb then fails when it pings that value, and
            // its catch returns false.
            return "";
        }
    }

    public string GetFisNoXml(string TransType, bool Identity)
    {
        // Per-type counter kept in FisNo.XML under ProgramPath; a missing key reads as 0.
        int i = StrToInt(XmlDegerAl("FisNo.XML", TransType));

        // The next value is stored only when Identity is set, but the number returned is always
        // the value read. A call with Identity false therefore shows the number that the next
        // reserving call will return.
        if (Identity) XmlDegerYaz("FisNo.XML", TransType, (i + 1).ToString());


        // Left-pads to six digits, so 42 becomes "000042". A value with seven or more digits gets
        // a padding count of zero or less and is returned without padding.
        string surec = KarakterTamamla(i.ToString(), "0", 6 - i.ToString().Length, false);
        // Type 101 gets "T." and the device id in front, so device "07" with counter 42 gives
        // "T.07000042".
        if (TransType == "101") surec = "T." + Deviceid + surec;
        return surec;
    }

    //----------------------------------------------------Tabledan Table Data Load
    public void LoadTemp(DataTable dtKaynak, DataTable dtHedef)
    {
        // Clears the target, then copies each source row through KarsilikliAlanYaz, so only
        // columns with the same name carry over.
        dtHedef.Rows.Clear();
        DataRow drSource, drDest;

        for (int i = 0; i < dtKaynak.Rows.Count; i++)
        {
            drSource = dtKaynak.Rows[i];
            drDest = dtHedef.NewRow();
            KarsilikliAlanYaz(drSource, drDest);
            dtHedef.Rows.Add(drDest);
        }

        // Marks the copied rows Unchanged instead of Added, so a later data adapter update will
        // not try to insert them.
        dtHedef.AcceptChanges();

    }

    public int CheckSum(string data)
    {
        int i;
        int soddigits;
        int idigit;
        int icheck;
        int sonHane;

        // Returns the computed check digit, or -1 for a length other than 7, 8, 12 or 13 or for
        // any non-digit character. Only the first 7 or 12 digits enter the sum. For 8- and
        // 13-digit input the result can be compared with the last digit, but that comparison is
        // not made here.
        if (data.Length != 7 && data.Length != 8 && data.Length != 12 && data.Length != 13)
            return -1;

        // Tum haneler sayi mi ?? 
        for (i = 0; i < data.Length; ++i)
        {
            if (data[i] < '0' || data[i] > '9')
                return -1;
        }// end of for

        soddigits = 0;
        sonHane = 6;

        if (data.Length == 12 || data.Length == 13)
            sonHane = 11;

        // EAN-8 weighting: positions 0, 2, 4 and 6 count three times, and odd positions count
        // once.
        if (sonHane == 6)//ean 8 dogrulama
        {
            for (i = sonHane; i >= 0; i--)
            {
                idigit = data[i] - '0';
                if ((i & 1) == 1)
                    soddigits += idigit;
                else
                    soddigits += idigit * 3;
            }// end of for
        }

        // EAN-13 weighting: odd positions count three times. For 590123412345 the even positions
        // sum to 17 and the odd ones to 22 x 3 = 66. The total is 83, 83 mod 10 is 3, and the
        // check digit is 10-3 = 7.
        if (sonHane == 11)	// ean13 dogrulama
        {
            for (i = sonHane; i >= 0; i--)
            {
                idigit = data[i] - '0';
                if ((i & 1) == 1)
                    soddigits += idigit * 3;
                else
                    soddigits += idigit;
            }// end of for
        }

        // A sum that is already a multiple of ten gives 0, not 10.
        icheck = soddigits % 10;
        if (icheck == 0)
            return 0;
        else
            return (10 - icheck);
    }

    //----------------------------------------------------Tablodan AutoComplete
    public void AutoCompleteText(TextBox edttext, string sql, string CompleteField)
    {
        // Runs sql, takes the CompleteField value of each row as a suggestion, and switches the
        // box to its own suggest-and-append list, replacing any earlier list.
        AutoCompleteStringCollection Sdc = new AutoCompleteStringCollection();
        DataTable dt = GetDataTable_(sql);
        for (int i = 0; i < dt.Rows.Count; i++)
        {
            Sdc.Add(dt.Rows[i][CompleteField].ToString());
        }
        edttext.AutoCompleteSource = AutoCompleteSource.CustomSource;
        edttext.AutoCompleteMode = AutoCompleteMode.SuggestAppend;
        edttext.AutoCompleteCustomSource = Sdc;
    }


    //SYSTEM SYSTEM XML dosyaları
    //----------------------------------------------------XmlDegeri Al
    public String XmlDegerAl(String xmlfile, String Key)
    {
        // Settings files are DataSet XML with a table named Settings that holds Key/Value string
        // rows.
        String Deger = String.Empty; DataSet xmlDs = new DataSet();
        try
        {
            if (File.Exists(ProgramPath + "\\" + xmlfile))
                using (FileStream xml = File.OpenRead(ProgramPath + "\\" + xmlfile)) xmlDs.ReadXml(xml);
            else
            {
                // When the file does not exist, an empty Settings table is built, so any key reads
                // as "".
                xmlDs.Tables.Add("Settings");
                xmlDs.Tables[0].Columns.Add("Key", typeof(String));
                xmlDs.Tables[0].Columns.Add("Value", typeof(String));

            }
            // Key goes into the filter expression between single quotes. Exactly one match is
            // required; no match and several matches both return "".
            DataRow[] dr = xmlDs.Tables["Settings"].Select("Key = '" + Key + "'");
            if (dr.Length == 1)
                Deger = dr[0]["Value"].ToString();

            return Deger;
        }
        finally
        {
            // The DataSet is disposed on every exit, including a read error, which propagates to
            // the caller.
            if (xmlDs != null)
                xmlDs.Dispose();
        }
    }

    //----------------------------------------------------XmlDegeri of ye Yaz
    public void XmlDegerYaz_(String xmlFile, String Key, String Value)
    {
        DataSet xmlDs = new DataSet();
        try
        {
            // Same upsert as XmlDegerYaz, except that xmlFile is used as a path on its own and is
            // not placed under ProgramPath.
            if (File.Exists(xmlFile))
                xmlDs.ReadXml(xmlFile);
            else
            {

                xmlDs.Tables.Add("Settings");
                xmlDs.Tables[0].Columns.Add("Key", typeof(String));
                xmlDs.Tables[0].Columns.Add("Value", typeof(String));

            }
            DataRow[] dr = xmlDs.Tables[0].Select("Key = '" + Key + "'");

            if (dr.Length == 1)
            {
                dr[0]["Value"] = Value;
            }
            else
            {
                DataRow drDS = xmlDs.Tables["Settings"].NewRow();
                drDS["Key"] = Key; drDS["Value"] = Value;
                xmlDs.Tables["Settings"].Rows.Add(drDS);

            }
            xmlDs.WriteXml(xmlFile);
            xmlDs.Dispose();
        }
        finally
        {
            if (xmlDs != null)
                xmlDs.Dispose();
        }
    }

    //----------------------------------------------------XmlDegeri of ye Yaz
    public void XmlDegerYaz(String xmlFile, String Key, String Value)
    {
        DataSet xmlDs = new DataSet();
        try
        {
            // Reads through a stream that is closed when the using block ends, before WriteXml
            // opens the same path for writing.
            if (File.Exists(ProgramPath + "\\" + xmlFile))
                using (FileStream xml = File.OpenRead(ProgramPath + "\\" + xmlFile)) xmlDs.ReadXml(xml);
            else
            {
                xmlDs.Tables.Add("Settings");
                xmlDs.Tables[0].Columns.Add("Key", typeof(String));
                xmlDs.Tables[0].Columns.Add("Value", typeof(String));
            }

            // A single matching key gets its value replaced; otherwise a new Key/Value row is
            // appended.
            DataRow[] dr = xmlDs.Tables[0].Select("Key = '" + Key + "'");

            if (dr.Length == 1)
            {
                dr[0]["Value"] = Value;
            }
            else
            {
                DataRow drDS = xmlDs.Tables["Settings"].NewRow();
                drDS["Key"] = Key; drDS["Value"] = Value;
                xmlDs.Tables["Settings"].Rows.Add(drDS);

            }
            // Rewrites the whole file, creating it if it did not exist.
            xmlDs.WriteXml(ProgramPath + "\\" + xmlFile);
            xmlDs.Dispose();
        }
        finally
        {
            if (xmlDs != null)
                xmlDs.Dispose();
        }
    }

    //----------------------------------------------------___EntPlasYetKontrol
    public Boolean GetYetkisiVar(int TagNo, Boolean ShowMesaj)
    {
        try
        {
            string sql;
            // Without a data\TrexCe.sdf file under ProgramPath, every button is allowed.
            if (System.IO.File.Exists(ProgramPath + @"data\TrexCe.sdf") == false) return true;
            // Looks for an AUTACCESS row for this company, user, form 105 and the button's tag
            // number.
            sql = "SELECT FORMID FROM AUTACCESS WHERE COMPANYID = " + Companyid + " AND USERID = " + UserId + " AND FORMID = 105  AND BUTTONID = " + TagNo;

            dsTemp = GetDataTable_(sql);
            if (ShowMesaj)
                if (dsTemp.Rows.Count > 0) return dsTemp.Rows.Count == 0;
            // Returns true when no such row exists, so a row in AUTACCESS means the button is
            // refused. A failed query is logged and returns false.
            return dsTemp.Rows.Count == 0;
        }
        catch (Exception e) { WriteLog("GetYetkisiVar : " + e.Message); }
        return false;
    }

    //----------------------------------------------------Frac
    public double Frac(double value)
    {
        // Fractional part with the sign of value, because the long cast truncates toward zero:
        // 3.75 gives 0.75 and -3.75 gives -0.75.
        return value - ((long)value);
    }

    //----------------------------------------------------Power
    public double Power(double value1, double value2)
    {
        return Math.Pow(value1, value2);
    }

    //----------------------------------------------------RoundTo
    public double RoundTo(double value, int digit)
    {
        return Math.Round(value, digit);
    }

    //----------------------------------------------------MyRound
    internal double MyRound(double Total)
    {
        // "-1" selects the two-decimal half-up path of the overload.
        return MyRound(Total,"-1");
    }
    //----------------------------------------------------MyRound
    internal double MyRound(double Total, String YuvarlaSekli)
    {
        double TotalX = Total;
        String tmpTotal;

        try
        {
            // Passes the value through its current-culture text once. If that fails, tmpTotal
            // becomes "0" while TotalX keeps the input.
            TotalX = Convert.ToDouble(TotalX.ToString());
            tmpTotal = TotalX.ToString();
        }
        catch (Exception)
        {
            tmpTotal = "0";
        }

        // Two-decimal rounding: scale by 100 and step up when the fraction is at least 0.49999.
        // This threshold also absorbs binary error, so 2.675, which scales to 267.4999…, still
        // rounds up to 2.68. Negative values have a negative fraction, so they always go through
        // Convert.ToInt32, which rounds to the nearest whole number.
        if (YuvarlaSekli == "-1")
        {
            TotalX = TotalX * 100;
            if (Frac(TotalX) >= 0.49999)
            {
                TotalX = TotalX - Frac(TotalX) + 1;
            }
            else
            {
                TotalX = Convert.ToInt32(TotalX);
            }
            Total = TotalX / 100;
            TotalX = Total;
            tmpTotal = TotalX.ToString();
            YuvarlaSekli = "2";
        }

        if (YuvarlaSekli == "")
            YuvarlaSekli = "2";

        // For any YuvarlaSekli other than "-1", no rounding happens and the value comes back
        // unchanged, either directly or by parsing its own text. Only the "-1" path above rounds.
        if (tmpTotal.IndexOf(DecimalSeperator()) > -1)
            Total = TotalX;
        else
        {
            if (tmpTotal.IndexOf(DecimalSeperator()) > -1)
                tmpTotal = tmpTotal.Substring(tmpTotal.IndexOf(DecimalSeperator()) - 1, 1) +
                           tmpTotal.Substring(StrToInt(YuvarlaSekli) + 1, tmpTotal.IndexOf(DecimalSeperator()));
            Total = Convert.ToDouble(tmpTotal);
        }
        return Total;
    }

    //----------------------------------------------------CutRound
    internal double CutRound(double Total, int Hane)
    {
        // Rounds to Hane decimals, but the remaining fraction is first rounded to one decimal, so
        // anything from about 0.45 upward counts as half and rounds up. With Hane 2, 1.2346
        // becomes 123.46; the fraction 0.46 rounds to 0.5, giving 124/100 = 1.24. For 1.2344 the
        // fraction 0.44 rounds to 0.4, giving 1.23.
        double Total2 = Total * Power(10, Hane);

        if (RoundTo((Frac(Total2)),1) < 0.5)
            Total2 = Total2 - Frac(Total2);
        else
            Total2 = Total2 - Frac(Total2) + 1;

        Total2 = Total2 / Power(10, Hane);
        return Total2;
    }

    //----------------------------------------------------IskontoBul
    internal double IskontoBul(double Value, double[] Args)
    {
        int i;

        double result = 0;

        // Applies the rates one after another, each to what is left after the earlier ones, and
        // returns the total discount amount. Value 100 with rates 10 and 5 gives 10, then 10 +
        // 90*5/100 = 14.5. A zero rate adds nothing, so unused slots can stay 0.
        for (i = 0; i < Args.Length; i++)
        {
            result = result + ((Value - result) * Args[i] / 100);
        }

        result = MyRound(result);

        return result;
    }

    //----------------------------------------------------FloatsEqual
    internal Boolean FloatsEqual(double X, double Y)
    {
        Boolean Result = false;
        try
        {
            // Relative comparison within 1e-7. The ratio is X/Y, or Y/X when Y is 0, so a zero
            // compared with a non-zero value gives a difference of 1 and is unequal, while two
            // zeros match through X == Y.
            if (Y == 0)
                Result = (X == Y || (Math.Abs(1 - Y / X) <= 0.0000001));
            else
                Result = (X == Y || (Math.Abs(1 - X / Y) <= 0.0000001));
        }
        catch (Exception)
        {
            Result = false;
        }
        return Result;
    }

    //----------------------------------------------------HesaplaNet
    internal double NetBulValue(double Value, double Oran)
    {
        double Result;
        // Removes the VAT share included in Value: 118 at rate 18 gives 118/1.18 = 100. A rate of
        // zero or less returns Value unchanged.
        if (Oran > 0)
            Result = Value / ((100 + Oran) / 100);
        else
            Result = Value;

        return Result;
    }

    //----------------------------------------------------OranBul
    internal double OranBulValue(double Value, double Oran)
    {
        double Result;
        // Percentage amount: 200 at rate 18 gives 36. A zero or negative value or rate gives 0.
        if (Value > 0 && Oran > 0)
            Result = Value * Oran / 100;
        else
            Result = 0;

        return Result;
    }

    //----------------------------------------------------OranBul
    internal double OranBul(Object Field, double Oran)
    {
        // Field goes through its text and StrToFloat, so DBNull or unparsable text counts as 0.
        double Result = OranBulValue(StrToFloat(Field.ToString()), Oran);
        return Result;
    }

    //----------------------------------------------------BaslikHesapla
    public void BaslikHesapla(ref DataRow drBaslik, ref DataTable dtFisDetay)
    {
        // Recomputes a receipt: the header totals in drBaslik, and NETTOTAL, NETPRICE, VATTOTAL,
        // TAXPRIVATETOTAL and DISCOUNTTOTAL on each line of dtFisDetay. A first pass sums line
        // totals and line discounts and collects the VAT rates. Header discounts are then applied.
        // A second pass spreads the header discounts over the lines and derives prices and taxes.
        // Later passes move single cents so that line figures add up to the header figures.
        double dSatirToplam,
        dVATSTOTAL, dOTVSTOTAL,
        dToplamUrun, dToplamIskonto,
        dYuvarlak, dPesin,
        dIskontoSatir, dGenelvat,
        dKDVHaric, dW, dNFiWdW,
        dBSUM, dNBU, dKisSUM,
        dSon, dVade,
        dSatirKDV, dIskontoKontrol, dAtanOTV;
        int ii;
        Boolean VarMi = false;
        Boolean DovizAyni = false;
        Boolean OranIstisna = false;
        Boolean SatirKDVKullan = false;
        int OranIDisinda = 0;
        double dBrutToplam = 0;
        double dYekün = 0;
        DataRow drDetay;
        // Up to four VAT rates are tracked. Slot j of each array belongs to rate KDVS[j], and a
        // slot holding 0 is free. A fifth distinct rate finds no slot, and its lines stay out of
        // the per-rate sums.
        double[] KDVS = new double[4];
        double[] VATSTOTAL = new double[4];
        double[] VATSTOTALRED = new double[4];
        double[] VATSTOTALNOVAT = new double[4];
        double[] VTF = new double[4];

        try
        {
            dToplamUrun = 0; dToplamIskonto = 0; dVATSTOTAL = 0; dOTVSTOTAL = 0; dSatirKDV = 0; dPesin = 0; dIskontoKontrol = 0;
            dSatirToplam = 0; dIskontoSatir = 0; dGenelvat = 0; dKDVHaric = 0; dVade = 0;
            dNFiWdW = 0; dYuvarlak = 0; dAtanOTV = 0; dNBU = 0; dBSUM = 0;
            OranIstisna = false; dKisSUM = 0;

            for (ii = 0; ii < 4; ii++)
            {
                KDVS[ii] = 0;
                VATSTOTALNOVAT[ii] = 0;
                VATSTOTALRED[ii] = 0;
                VTF[ii] = 0;
                VATSTOTAL[ii] = 0;
            }

            String DVZ = SystemDoviz;
            // DovizAyni is true when the receipt is in the company currency. The line CURRTOTAL
            // sum then goes into dBSUM.
            DovizAyni = SystemDoviz == drBaslik["CURRCODE"].ToString();

            /*
             * Tüm satırları dolaşıp, satır toplamlarını alalım,
             * KDV oranları farklı olabileceği için KDV oranlarını çeşit çeşit altta toplayacağız
             */

            for (int iii = 0; iii < dtFisDetay.Rows.Count; iii++)
            {
                drDetay = dtFisDetay.Rows[iii];
                OranIstisna = false;
                dIskontoSatir = 0;
                dSatirToplam = 0;

                dSatirToplam = StrToFloat(drDetay["TOTAL"].ToString());
                
                dToplamUrun = dToplamUrun + dSatirToplam;

                double[] iskArr = new double[6];

                iskArr[0] = FieldToFloat(drDetay["DISCOUNT1"]);
                iskArr[1] = FieldToFloat(drDetay["DISCOUNT2"]);
                iskArr[2] = FieldToFloat(drDetay["DISCOUNT3"]);
                iskArr[3] = FieldToFloat(drDetay["DISCOUNT4"]);
                iskArr[4] = FieldToFloat(drDetay["DISCOUNT5"]);
                iskArr[5] = FieldToFloat(drDetay["DISCOUNT6"]);

                // The same line discount is computed again in the second pass; here it only feeds
                // the header's discount total.
                dIskontoSatir = IskontoBul(dSatirToplam, iskArr);// Satır iskonto hesaplaması
                dToplamIskonto = dToplamIskonto + dIskontoSatir;

                // Records the line's rate in the first free slot unless it is already present. A
                // rate of 0 matches a free slot and therefore never occupies one.
                for (int j = 0; j < 4; j++)
                {

                    if (KDVS[j] == FieldToFloat(drDetay["VAT"]))
                    {
                        OranIstisna = true;
                        break;
                    }
                }
                // Bulunmayanlara KDV ekle
                if (OranIstisna == false)
                {
                    for (int j = 0; j < 4; j++)
                    {
                        if (KDVS[j] == 0)
                        {
                            KDVS[j] = FieldToFloat(drDetay["VAT"]);
                            break;
                        }
                    }
                }
            }// End of update all

            drBaslik["PRODUCTSUM"] = dToplamUrun;

            // Hesaplama sonucunda aktarılan KDV varsa, KDV OLANLARA ATAN_KDV oranı verilir
            if (OranIDisinda > 0)
            {
                for (int j = 0; j < 4; j++)
                {
                    if ((KDVS[j] == 0 && dAtanOTV > 0) || KDVS[j] == OranIDisinda)
                    {
                        KDVS[j] = OranIDisinda;
                        break;
                    }
                }
            }

            dW = 0; dPesin = 0;

            // Tüm satır İskontoları alınır
            dToplamIskonto = MyRound(dToplamIskonto);
            dIskontoSatir = dToplamIskonto;
            
            // Header discounts are applied in this order: fixed DISCOUNTTOTAL1, percentage
            // DISCOUNT1 on the remainder, percentage DISCOUNT2 on that, then fixed DISCOUNTTOTAL2.
            // With product sum 1000, line discounts 100 and DISCOUNTTOTAL1 50, 850 remains. 10%
            // takes 85 and leaves 765, 5% takes 38.25, and the total discount is 273.25.
            dW = dToplamUrun - dToplamIskonto - FieldToFloat(drBaslik["DISCOUNTTOTAL1"]);

            dToplamIskonto = MyRound(dToplamIskonto + FieldToFloat(drBaslik["DISCOUNTTOTAL1"]));
            // Genel İskonto1, Yuvarlak kısıtlamaları kullanılır
            dPesin = MyRound(dW * FieldToFloat(drBaslik["DISCOUNT1"]) / 100);
            dW = dW - dPesin;
            dToplamIskonto += dPesin;
            // Genel İskonto2, Yuvarlak kısıtlamaları kullanılır
            dPesin = MyRound(dW * FieldToFloat(drBaslik["DISCOUNT2"]) / 100);
            dW = dW - dPesin - FieldToFloat(drBaslik["DISCOUNTTOTAL2"]);
            dToplamIskonto += dPesin + FieldToFloat(drBaslik["DISCOUNTTOTAL2"]);

            // Provisional value: after the second pass, the sum of the per-line discounts
            // overwrites it.
            drBaslik["DISCOUNTSUM"] = MyRound(dToplamIskonto);

        /*
         *  Detay tablosunda NETTOTAL, DISCOUNTTOTAL, VATTOTAL alanları update olacağı için yapıldı
         */

            double dKDVDahilToplam = 0;
            double dSatirIskontoToplam = 0;

            for (ii = 0; ii < dtFisDetay.Rows.Count; ii++)
            {
                drDetay = dtFisDetay.Rows[ii];

                dSatirToplam = FieldToFloat(drDetay["TOTAL"]);

                double[] iskArr = new double[6];

                iskArr[0] = FieldToFloat(drDetay["DISCOUNT1"]);
                iskArr[1] = FieldToFloat(drDetay["DISCOUNT2"]);
                iskArr[2] = FieldToFloat(drDetay["DISCOUNT3"]);
                iskArr[3] = FieldToFloat(drDetay["DISCOUNT4"]);
                iskArr[4] = FieldToFloat(drDetay["DISCOUNT5"]);
                iskArr[5] = FieldToFloat(drDetay["DISCOUNT6"]);

                dPesin = IskontoBul(dSatirToplam, iskArr);// Satır iskonto hesaplaması

                // NETTOTAL first holds the total after line discounts. It is recomputed from
                // NETPRICE further down.
                dSatirToplam -= dPesin;
                drDetay["NETTOTAL"] = dSatirToplam;

                /* Genel İskontolar'ı Satırlara Aktar */

                if (FieldToFloat(drBaslik["PRODUCTSUM"]) - dToplamIskonto > 0)
                    dPesin = dPesin + (
                            ((dSatirToplam) *
                             FieldToFloat(drBaslik["DISCOUNTTOTAL1"].ToString())) /
                            (FieldToFloat(drBaslik["PRODUCTSUM"]) - dIskontoSatir));
                else if (dtFisDetay.Rows.Count == 1 && !(FloatsEqual(FieldToFloat(drBaslik["PRODUCTSUM"]), dIskontoSatir)))
                    dPesin = dPesin + (
                            ((dSatirToplam) *
                             FieldToFloat(drBaslik["DISCOUNTTOTAL1"])) /
                            (FieldToFloat(drBaslik["PRODUCTSUM"]) - dIskontoSatir));

                // Above, DISCOUNTTOTAL1 was shared out by the line's net share of the product sum
                // after line discounts: with the figures above, a line netting 425 of 900 takes
                // 425*50/900 ≈ 23.61. Here the header percentages follow, each applied to the line
                // total less everything taken from the line so far.
                dSatirToplam = FieldToFloat(drDetay["TOTAL"]) - dPesin;
                dPesin = dPesin + (dSatirToplam * FieldToFloat(drBaslik["DISCOUNT1"]) / 100);
                dSatirToplam = FieldToFloat(drDetay["TOTAL"]) - dPesin;
                dPesin = dPesin +
                         (dSatirToplam * FieldToFloat(drBaslik["DISCOUNT2"]) / 100);
                dSatirToplam = FieldToFloat(drDetay["TOTAL"]) - dPesin;

                dNFiWdW =
                    (FieldToFloat(drBaslik["PRODUCTSUM"]) - dToplamIskonto - (FieldToFloat(drBaslik["DISCOUNTTOTAL2"])) *
                                                  FieldToFloat(drBaslik["DISCOUNT1"])) / 100;
                dYuvarlak = (FieldToFloat(drBaslik["PRODUCTSUM"]) - dToplamIskonto - FieldToFloat(drBaslik["DISCOUNTTOTAL2"]) - dNFiWdW) *
                            FieldToFloat(drBaslik["DISCOUNT2"]) / 100;

                // dKisSUM is DISCOUNTTOTAL2 as a share of what remained before it, applied to the
                // line's remaining total: with 200 remaining and 20 off, each line loses 10% of
                // its remainder. When discounts reach or exceed the product sum, the share is 1
                // and the line's whole remainder becomes discount.
                dKisSUM = 0;

                if (FieldToFloat(drBaslik["PRODUCTSUM"]) - dToplamIskonto > 0)
                    dKisSUM = FieldToFloat(drBaslik["DISCOUNTTOTAL2"]) /
                              (FieldToFloat(drBaslik["PRODUCTSUM"]) - (dToplamIskonto - FieldToFloat(drBaslik["DISCOUNTTOTAL2"])));
                else if (FieldToFloat(drBaslik["PRODUCTSUM"]) - dToplamIskonto <= 0) dKisSUM = 1;

                if (dKisSUM > 0)
                    dPesin = dPesin + dSatirToplam * dKisSUM;
                dSatirToplam = FieldToFloat(drDetay["TOTAL"]) - dPesin;

                // With a positive quantity, the unit net price is derived first and NETTOTAL is
                // rounded again from it; for VAT-inclusive lines (VATINOUT) the VAT share is
                // removed from the price. Zero or negative quantities take the else branch and
                // work on the total directly.
                if (FieldToFloat(drDetay["QUANTITY"]) > 0)
                {
                /* Satır iskontolarından, iç Fiyat Hesaplanır */
                    if (FieldToBoolean(drDetay["VATINOUT"]))
                        drDetay["NETPRICE"] = NetBulValue((dSatirToplam / FieldToFloat(drDetay["QUANTITY"])),
                                               FieldToFloat(drDetay["VAT"]));
                    else
                        drDetay["NETPRICE"] = Bolme(dSatirToplam, FieldToFloat(drDetay["QUANTITY"]));

                    drDetay["NETTOTAL"] = MyRound((FieldToFloat(drDetay["NETPRICE"]) * FieldToFloat(drDetay["QUANTITY"])));
                    // Special tax at the TAXPRIVATE rate is taken on the net total, and VAT is
                    // then charged on net plus that tax.
                    dOTVSTOTAL = MyRound(OranBul(drDetay["NETTOTAL"], FieldToFloat(drDetay["TAXPRIVATE"])));

                    // (net + special tax) x rate below 0.5 means a VAT amount below 0.005, so it
                    // is set to 0 directly.
                    if ((FieldToFloat(drDetay["NETPRICE"])*FieldToFloat(drDetay["QUANTITY"]) + dOTVSTOTAL) * FieldToFloat(drDetay["VAT"]) < 0.5)
                        dSatirKDV = 0;
                    else
                        dSatirKDV = MyRound((FieldToFloat(drDetay["NETTOTAL"]) + dOTVSTOTAL) * FieldToFloat(drDetay["VAT"]) / 100);

                }
                else
                {
                    if (FieldToBoolean(drDetay["VATINOUT"]))
                        drDetay["NETTOTAL"] =
                            NetBulValue(dSatirToplam, FieldToFloat(drDetay["VAT"]));
                    else
                        drDetay["NETTOTAL"] = dSatirToplam;

                    dOTVSTOTAL = MyRound(OranBul(drDetay["NETTOTAL"], FieldToFloat(drDetay["TAXPRIVATE"])));

                    dSatirKDV = MyRound((FieldToFloat(drDetay["NETTOTAL"]) + dOTVSTOTAL) *
                                           FieldToFloat(drDetay["VAT"]) / 100);
                    
                }


                drDetay["TAXPRIVATETOTAL"] = dOTVSTOTAL;

                /* Satırdaki Fiyatlar
                 * KDV SIZ BRÜT TOPLAM,
                 * NET TOPLAM,
                 * Satır İskonto Toplamı,
                 * KDV TOPLAMI Olarak
                */

                if (SatirKDVKullan)
                    dSatirKDV = FieldToFloat(drDetay["VATTOTAL"]);
                else
                    drDetay["VATTOTAL"] = MyRound(dSatirKDV);


                
                // DISCOUNTTOTAL holds all discount given to the line, both line and header
                // discounts. The running sum of the rounded values, dIskontoKontrol, is checked
                // against the header further down.
                drDetay["DISCOUNTTOTAL"] = MyRound(dPesin);

                dIskontoKontrol = dIskontoKontrol + FieldToFloat(drDetay["DISCOUNTTOTAL"]);

                // DISCOUNTCURRTOTAL is refreshed only when the line has a positive rate; otherwise
                // the old value stays.
                if (FieldToFloat(drDetay["CURREXC"]) > 0)
                {
                    drDetay["DISCOUNTCURRTOTAL"] = FieldToFloat(drDetay["DISCOUNTTOTAL"]) / FieldToFloat(drDetay["CURREXC"]);
                }
                
                dSatirIskontoToplam = dSatirIskontoToplam + dPesin;

                // An unset due date, which FieldToDateTime returns as 01.01.1900, takes the
                // header's due date.
                if (FieldToDateTime(drDetay["DUEDATE"]) == TarihBos())
                    drDetay["DUEDATE"] = FieldToDateTime(drBaslik["DUEDATE"]);
                else
                    dVade = dVade + (((FieldToDateTime(drDetay["DUEDATE"]) - FieldToDateTime(drBaslik["TRANSDATE"]))).TotalDays) * FieldToFloat(drDetay["TOTAL"]);

                // In company currency, each line's CURRTOTAL is rounded and summed for the gross
                // total at the end.
                if (DovizAyni)
                {
                    drDetay["CURRTOTAL"] = MyRound(FieldToFloat(drDetay["CURRTOTAL"]));
                    dBSUM = dBSUM + FieldToFloat(drDetay["CURRTOTAL"]);
                }

                // The VAT of VAT-inclusive lines is already inside the product sum. It is
                // collected here so the header total can subtract it before adding VATSUM.
                if (FieldToBoolean(drDetay["VATINOUT"]))
                    dKDVDahilToplam = dKDVDahilToplam + dSatirKDV;
                dGenelvat = dGenelvat + dOTVSTOTAL;

                /* Toplu KDV'lar */

                for (int j = 0; j < 4; j++)
                {
                    // Per-rate sums: VATSTOTALNOVAT uses the unrounded NETPRICE x QUANTITY plus
                    // special tax, VATSTOTALRED uses the rounded NETTOTAL plus special tax, and
                    // VATSTOTAL adds the line VAT amounts. The cent passes below pull the rounded
                    // figures toward the unrounded ones.
                    if (KDVS[j] == FieldToFloat(drDetay["VAT"]))
                    {
                        if (FieldToFloat(drDetay["QUANTITY"]) > 0)
                        {
                            VATSTOTALNOVAT[j] = VATSTOTALNOVAT[j] + (FieldToFloat(drDetay["NETPRICE"]) * FieldToFloat(drDetay["QUANTITY"])) + dOTVSTOTAL;
                        }
                        else
                        {
                            VATSTOTALNOVAT[j] = VATSTOTALNOVAT[j] + FieldToFloat(drDetay["NETTOTAL"]) + dOTVSTOTAL;
                        }

                        VATSTOTALRED[j] = VATSTOTALRED[j] + FieldToFloat(drDetay["NETTOTAL"]) + dOTVSTOTAL;
                        VATSTOTAL[j] = MyRound(VATSTOTAL[j] + FieldToFloat(drDetay["VATTOTAL"]));
                    }
                }


                if (SatirKDVKullan)
                    dVATSTOTAL = dVATSTOTAL + FieldToFloat(drDetay["VATTOTAL"]);

                // QTYSELECT names the quantity column that pairs with PRICE: "2" selects QUANTITY2
                // and an empty value selects QUANTITY. Without a PRICE column, or with a zero
                // quantity in the chosen column, the line TOTAL is used.
                string miktarAdi = ("QUANTITY" + drDetay["QTYSELECT"].ToString());
                if (dtFisDetay.Columns.IndexOf("PRICE") == -1)
                    dBrutToplam = dBrutToplam + FieldToFloat(drDetay["TOTAL"]);
                else if (FieldToFloat(drDetay[miktarAdi]) > 0)
                    dBrutToplam = dBrutToplam + (FieldToFloat(drDetay[miktarAdi]) * FieldToFloat(drDetay["PRICE"]));
                else
                    dBrutToplam = dBrutToplam + FieldToFloat(drDetay["TOTAL"]);


            }// End of update all

            // The header discount becomes the rounded sum of the unrounded line discounts.
            drBaslik["DISCOUNTSUM"] = MyRound(dSatirIskontoToplam);

            // The rounded line discounts can miss the header sum by cents, and the difference goes
            // onto the first line with a positive discount. Three lines of 33.333 round to 33.33
            // each (99.99) against a header of 100.00, so the first line becomes 33.34.
            if (dIskontoKontrol != FieldToFloat(drBaslik["DISCOUNTSUM"]))
            {
                for (ii = 0; ii < dtFisDetay.Rows.Count; ii++)
                {
                    drDetay = dtFisDetay.Rows[ii];

                    if (FieldToFloat(drDetay["DISCOUNTTOTAL"]) > 0)
                    {
                        drDetay["DISCOUNTTOTAL"] = FieldToFloat(drDetay["DISCOUNTTOTAL"]) + (FieldToFloat(drBaslik["DISCOUNTSUM"]) - dIskontoKontrol);
                        dIskontoKontrol = FieldToFloat(drBaslik["DISCOUNTSUM"]);
                    }
                    if (dIskontoKontrol == FieldToFloat(drBaslik["DISCOUNTSUM"]))
                        break;
                }
            }

            drBaslik["PRODUCTSUM"] = dToplamUrun;

            // SatirKDVKullan stays false in this method, so this block runs. It rebuilds
            // dVATSTOTAL per rate from the unrounded base instead of summing the rounded line
            // VATs.
            if (!SatirKDVKullan)
            {
                dVATSTOTAL = 0;

                VarMi = false;
                for (int j = 0; j < 4; j++)
                {
                    if (!VarMi && KDVS[j] == OranIDisinda && dAtanOTV > 0)
                    {
                        VarMi = true;
                        VATSTOTALNOVAT[j] = VATSTOTALNOVAT[j] + dAtanOTV;
                        VATSTOTALRED[j] = VATSTOTALRED[j] + dAtanOTV;
                        VATSTOTAL[j] = MyRound(VATSTOTAL[j] + dAtanOTV * OranIDisinda, "2");
                    }
                    dVATSTOTAL = dVATSTOTAL +
                                 MyRound(VATSTOTALNOVAT[j] * KDVS[j] / 100);
                    // VTF is the target VAT of each rate group, rounded once from the group's
                    // base.
                    VTF[j] = MyRound(VATSTOTALNOVAT[j] * KDVS[j] / 100);
                }

                // Moves each rate group's summed line VAT toward its target by 0.01 on one line at
                // a time, at most once per line in each of the two passes. The first pass skips
                // VAT-exclusive lines that have no VAT; the second pass includes them. For
                // example, three lines at 0.11 (0.33) against a target of 0.32 lower the first
                // matching line to 0.10.
                for (int ll = 1; ll < 3; ll++)
                {

                    for (int j = 0; j < 4; j++)
                    {
                        if (KDVS[j] != 0)
                        {
                            for (int iiii = 0; iiii < dtFisDetay.Rows.Count; iiii++)
                            {
                                drDetay = dtFisDetay.Rows[iiii];
                                if ((FieldToFloat(drDetay["VATTOTAL"]) <= 0 && ll == 1 && !FieldToBoolean(drDetay["VATINOUT"])) || (MyRound(VTF[j]) == MyRound(VATSTOTAL[j])))
                                    continue;

                                if (KDVS[j] == FieldToFloat(drDetay["VAT"]))
                                {
                                    if (VTF[j] != 0)
                                    {
                                        if (VATSTOTAL[j] > VTF[j])
                                        {
                                            drDetay["VATTOTAL"] = FieldToFloat(drDetay["VATTOTAL"]) - 0.01;
                                            VATSTOTAL[j] = VATSTOTAL[j] - 0.01;
                                            // Inclusive lines' VAT is also counted in
                                            // dKDVDahilToplam, so a cent moved here must move
                                            // there as well, or the header total would drift from
                                            // the lines.
                                            if (FieldToBoolean(drDetay["VATINOUT"]))
                                                dKDVDahilToplam = dKDVDahilToplam - 0.01;
                                        }
                                        else
                                        {
                                            drDetay["VATTOTAL"] = FieldToFloat(drDetay["VATTOTAL"]) + 0.01;
                                            VATSTOTAL[j] = VATSTOTAL[j] + 0.01;
                                            if (FieldToBoolean(drDetay["VATINOUT"]))
                                                dKDVDahilToplam = dKDVDahilToplam + 0.01;
                                        }
                                    }
                                }
                                if ((MyRound(VTF[j]) == MyRound(VATSTOTAL[j])))
                                    break;
                            }
                        }
                    }
                }
            }

            // Same cent-by-cent move for NETTOTAL, walking the lines from last to first, until
            // each group's rounded net sum matches the unrounded base. Only groups with a non-zero
            // VAT target are adjusted.
            for (int j = 0; j < 4; j++)
            {
                if (KDVS[j] != 0)
                {
                    for (int ll = dtFisDetay.Rows.Count - 1; ll > -1; ll--)
                    {
                        drDetay = dtFisDetay.Rows[ll];
                        if (MyRound(VATSTOTALRED[j]) == MyRound(VATSTOTALNOVAT[j]))
                            break;
                        if (KDVS[j] == FieldToFloat(drDetay["VAT"]))
                        {
                            if (VTF[j] != 0)
                            {
                                if (VATSTOTALRED[j] > VATSTOTALNOVAT[j])
                                {
                                    drDetay["NETTOTAL"] = FieldToFloat(drDetay["NETTOTAL"]) - 0.01;
                                    VATSTOTALRED[j] = VATSTOTALRED[j] - 0.01;
                                }
                                else
                                {
                                    drDetay["NETTOTAL"] = FieldToFloat(drDetay["NETTOTAL"]) + 0.01;
                                    VATSTOTALRED[j] = VATSTOTALRED[j] + 0.01;
                                }
                            }
                        }
                    }
                }
            }


            drBaslik["VATSUM"] = dVATSTOTAL;

            // BREAKTOTAL is the product sum less all discounts; the next loops check the line nets
            // against it.
            drBaslik["BREAKTOTAL"] = FieldToFloat(drBaslik["PRODUCTSUM"]) - FieldToFloat(drBaslik["DISCOUNTSUM"]);

            // dNBU adds the line nets, including VAT on inclusive lines, because for those lines
            // BREAKTOTAL still contains the VAT.
            for (int kk = 0; kk < dtFisDetay.Rows.Count; kk++)
            {
                drDetay = dtFisDetay.Rows[kk];
                if (FieldToBoolean(drDetay["VATINOUT"]))
                    dNBU = dNBU + FieldToFloat(drDetay["NETTOTAL"]) + FieldToFloat(drDetay["VATTOTAL"]);
                else
                    dNBU = dNBU + FieldToFloat(drDetay["NETTOTAL"]);
            }

            // Moves 0.01 on successive lines with a positive net until the sum matches BREAKTOTAL
            // within FloatsEqual's tolerance. There is a single pass, so each such line moves at
            // most one cent.
            for (int ix = 0; ix < dtFisDetay.Rows.Count && !FloatsEqual(dNBU, FieldToFloat(drBaslik["BREAKTOTAL"])); ix++)
            {
                drDetay = dtFisDetay.Rows[ix];

                if (FieldToFloat(drDetay["NETTOTAL"]) > 0)
                {
                    if (dNBU > FieldToFloat(drBaslik["BREAKTOTAL"]))
                        dSon = -0.01;
                    else
                        dSon = +0.01;

                    dNBU = dNBU + dSon;
                    drDetay["NETTOTAL"] = FieldToFloat(drDetay["NETTOTAL"]) + dSon;
                }
            }

            drBaslik["TAXPRIVATESUM"] = dGenelvat;

            // TAKEUPTAXSUM is the VAT share given by TAKEUPMULT/TAKEUPDIV: VAT 180 with 5/10 gives
            // 90. dYekün stays 0 in this method, so with no VAT or a zero divisor the sum is 0.
            if (dVATSTOTAL > 0 & FieldToFloat(drBaslik["TAKEUPDIV"]) > 0)
                drBaslik["TAKEUPTAXSUM"] = dYekün + MyRound(dVATSTOTAL * (FieldToFloat(drBaslik["TAKEUPMULT"]) / FieldToFloat(drBaslik["TAKEUPDIV"])));
            else
                drBaslik["TAKEUPTAXSUM"] = dYekün;

            // STOPAJ is a rate on the product sum before discounts: 1000 at 20 gives 200.
            if (FieldToFloat(drBaslik["STOPAJRATE"]) > 0)
                drBaslik["STOPAJ"] = MyRound(dToplamUrun * FieldToFloat(drBaslik["STOPAJRATE"]) / 100);
            else
                drBaslik["STOPAJ"] = 0;

            // Header total: product sum minus discounts, minus the VAT already inside inclusive
            // lines, plus VATSUM and special tax, minus the take-up share and STOPAJ, plus
            // ROTATETOTAL. Product 1000, discounts 100, exclusive VAT 162 and nothing else gives
            // 1062.
            drBaslik["TOTAL"] = FieldToFloat(drBaslik["PRODUCTSUM"]) - FieldToFloat(drBaslik["DISCOUNTSUM"]) - dKDVDahilToplam + FieldToFloat(drBaslik["VATSUM"]) +
                                FieldToFloat(drBaslik["TAXPRIVATESUM"]) - (FieldToFloat(drBaslik["TAKEUPTAXSUM"]) + FieldToFloat(drBaslik["STOPAJ"])) + FieldToFloat(drBaslik["ROTATETOTAL"]) + dAtanOTV;

            if (DovizAyni)
                dBrutToplam = dBSUM * FieldToFloat(drBaslik["CURREXC"]);

            // The same chain, started from the gross total (in company currency, the CURRTOTAL sum
            // times CURREXC) and without ROTATETOTAL. It is used for CURRTOTAL on foreign-currency
            // receipts.
            dBrutToplam = dBrutToplam - FieldToFloat(drBaslik["DISCOUNTSUM"]) -
                          dKDVDahilToplam + FieldToFloat(drBaslik["VATSUM"]) +
                          FieldToFloat(drBaslik["TAXPRIVATESUM"]) -
                          (FieldToFloat(drBaslik["TAKEUPTAXSUM"]) +
                           FieldToFloat(drBaslik["STOPAJ"])) + dAtanOTV;


            // TOTAL goes through CutRound, whose rounding threshold differs from MyRound's.
            drBaslik["TOTAL"] = CutRound(FieldToFloat(drBaslik["TOTAL"]), 2);

            // In company currency CURRTOTAL equals TOTAL. Otherwise the gross figure is divided by
            // the exchange rate, and a missing or zero rate leaves CURRTOTAL unchanged.
            if (drBaslik["CURRCODE"].ToString() == SystemDoviz)
                drBaslik["CURRTOTAL"] = FieldToFloat(drBaslik["TOTAL"]);
            else if (FieldToFloat(drBaslik["CURREXC"]) > 0)
                drBaslik["CURRTOTAL"] = CutRound(dBrutToplam, 2) / FieldToFloat(drBaslik["CURREXC"]);
        }
        finally
        {
        }

    }

    //----------------------------------------------------GetPositionInForm
    public Point GetPositionInForm(Control ctrl)
    {
        // Adds each container's Location up to the first Form, which gives the position in that
        // form's client area: a control at (10,5) in a panel at (20,30) yields (30,35). ctrl must
        // have a Form among its ancestors, because the walk stops only at a Form.
        Point p = ctrl.Location;
        Control Parent = ctrl.Parent;

        while (!(Parent is Form))
        {
            p.Offset(Parent.Location.X, Parent.Location.Y);
            Parent = Parent.Parent;
        }
        return p;
    }

    //----------------------------------------------------GridSonSatiraGit
    public void GridSonSatiraGit(DataGrid dg, int sonSatir, Color zeminrenk, Color yazirenk)
    {
        // Highlights the row in the given colours and makes it current; sonSatir must be a valid
        // row index.
        dg.Select(sonSatir);
        dg.SelectionBackColor = zeminrenk;
        dg.SelectionForeColor = yazirenk;
        dg.CurrentRowIndex = sonSatir;

    }

    //----------------------------------------------------
    public void PanelGoster(Panel pnl, Panel pnlMain)
    {
        // Sizes both panels to the primary screen, hides the other panels placed directly in
        // pnlMain, then docks pnl into pnlMain as the only visible one.
        pnl.Width = Screen.PrimaryScreen.Bounds.Width;
        pnl.Height = Screen.PrimaryScreen.Bounds.Height;
        pnlMain.Width = Screen.PrimaryScreen.Bounds.Width;
        pnlMain.Height = Screen.PrimaryScreen.Bounds.Height;

        try
        {
            foreach (Control c in pnlMain.Controls)
            {
                if (c.GetType() == typeof(Panel))
                {
                    if (c.Parent == pnlMain)
                        c.Visible = false;
                }
            }
            pnl.Parent = pnlMain;
            pnl.Dock = DockStyle.Fill;
            pnl.Visible = true;
            // Widens the window when pnlMain's parent, or pnlMain itself, is a class derived
            // directly from Form. The base type's name is compared, so a plain Form instance or a
            // deeper subclass does not match.
            if (pnl.Parent.Parent != null)
            {
                if (pnl.Parent.Parent.GetType().BaseType.Name == "Form")
                    pnl.Parent.Parent.Width = pnl.Width;
            }

            if (pnl.Parent.GetType().BaseType.Name == "Form")
                pnl.Parent.Width = pnl.Width;
            
        }catch(Exception e) { WriteLog("PanelGoster" + e.Message); }
    }

    public bool TableAlanAra(DataTable TData, string fieldName)
    {
        // Case-sensitive exact match on the column name.
        bool varMi = false;
        for (int i = 0; i < TData.Columns.Count; i++)
        {
            varMi = TData.Columns[i].ColumnName == fieldName;
            if (varMi == true) break;
        }
        return (varMi);
    }

    //----------------------------------------------------
    public void CekHareketOlustur(string VTableName, int VRoot, int VRootId)
    {
        if (!Online)
            return;
        DataRow SenderRow, SenderRowItem;
        DataTable DtSender;

        // Loads the saved receipt header by type and id, and its first item from the matching
        // "ITEM" table. Both must exist, because Rows[0] is read directly, and only that first
        // item becomes a CS record.
        dsTemp = GetDataTable_("SELECT * FROM " + VTableName + " WHERE " + CompanyWhere() + " AND TRANSTYPE = " + VRoot + " AND RECEIPTID = " + VRootId);
        SenderRow = dsTemp.Rows[0];
        DtSender = GetDataTable_("SELECT * FROM " + VTableName + "ITEM WHERE " + CompanyWhere() + " AND RECEIPTID = " + VRootId);
        SenderRowItem = DtSender.Rows[0];

        CSTrans VCSTrans = new CSTrans();
        VCSTrans.CashId = StrToInt(SenderRow["CASHID"].ToString());
        VCSTrans.TransDate = StrToDateTime(SenderRow["TRANSDATE"].ToString());
        VCSTrans.ActId = StrToInt(SenderRow["ACTID"].ToString());
        VCSTrans.CSId = StrToInt(SenderRowItem["CSID"].ToString());
        VCSTrans.ItemNo = 1;

        ArrayList sqlParams = new ArrayList();

        AddParams_(sqlParams, "COMPANYID", Companyid);
        AddParams_(sqlParams, "CPERIODID", Cperiodid);
        AddParams_(sqlParams, "CSID", VCSTrans.CSId);
        AddParams_(sqlParams,"TRANSDATE", VCSTrans.TransDate);

        // The next ITEMNO is the highest one for this company, CS id and date, plus one. For the
        // first entry MAX returns NULL, which StrToInt reads as 0, so numbering starts at 1.
        dsTemp = GetDataTableForParams_("SELECT MAX(ITEMNO) ITEMNO FROM CSTRANS WHERE COMPANYID = @COMPANYID " +
                                      " AND CSID = @CSID AND TRANSDATE = @TRANSDATE", sqlParams);
        VCSTrans.ItemNo = StrToInt(dsTemp.Rows[0]["ITEMNO"].ToString()) + 1;
        VCSTrans.Root = VRoot;
        VCSTrans.RootId = VRootId;
        VCSTrans.Total = StrToFloat(SenderRow["TOTAL"].ToString());
        VCSTrans.CurrTotal = StrToFloat(SenderRow["CURRTOTAL"].ToString());
        VCSTrans.RootReceiptNo = SenderRow["RECEIPTNO"].ToString();
        VCSTrans.RootReceiptItemNo = 1;
        VCSTrans.CurrCode = SenderRow["CURRCODE"].ToString();
        VCSTrans.CurrCodeTrans = VCSTrans.CurrCode;
        VCSTrans.CurrDate = StrToDateTime(SenderRow["CURRDATE"].ToString());
        VCSTrans.CurrExc = StrToFloat(SenderRow["CURREXC"].ToString());
        VCSTrans.LastPos = 1500;
        AddCSTrans(VCSTrans);

        CS VCS = new CS();
        VCS.CashId = VCSTrans.CashId;
        VCS.ActId = VCSTrans.ActId;
        VCS.CSId = VCSTrans.CSId;
        VCS.CSNo = SenderRowItem["CSNO"].ToString();
        VCS.BankCheckno = SenderRowItem["BANKCHEQUENO"].ToString();
        VCS.BankName = SenderRowItem["BANKNAME"].ToString();
        VCS.CurrCode = VCSTrans.CurrCode;
        VCS.CurrCodeTrans = VCSTrans.CurrCodeTrans;
        VCS.CurrDate = VCSTrans.CurrDate;
        VCS.CurrExc = VCSTrans.CurrExc;
        VCS.CurrTotal = VCSTrans.CurrTotal;
        VCS.Total = VCSTrans.Total;
        VCS.DueDate = StrToDateTime(SenderRowItem["DUEDATE"].ToString());
        VCS.DueDay = StrToInt(SenderRowItem["DUEDAY"].ToString());
        VCS.DueopsDate = StrToDateTime(SenderRowItem["DUEDATE"].ToString());
        VCS.LastPos = VCSTrans.LastPos;
        VCS.Revrisk = 1900;
        VCS.Root = VRoot;
        VCS.RootId = VRootId;
        VCS.RootReceiptNo = VCSTrans.RootReceiptNo;
        VCS.RootReceiptItemNo = VCSTrans.RootReceiptItemNo;
        VCS.TransDate = VCSTrans.TransDate;
        // Only the customer cheque and note entry roots set a CS type, 502 and 510; other roots
        // leave 0.
        if (VRoot == RL.MusteriCekGiris_503)
            VCS.Cstype = 502;
        else if (VRoot == RL.MusteriSenetGiris_511)
            VCS.Cstype = 510;

        AddCS(VCS);


    }

    //----------------------------------------------------
    public void BankaHareketOlustur(string VTableName, int VRoot, int VRootId)
    {
        DataRow SenderRow;
        double Total;
        // Reads the saved receipt by type and id. When the table has a BANKTOTAL column, that
        // column replaces TOTAL as the amount.
        dsTemp = GetDataTable_("SELECT * FROM " + VTableName + " WHERE " + CompanyWhere() + " AND TRANSTYPE = " + VRoot + " AND RECEIPTID = " + VRootId);
        SenderRow = dsTemp.Rows[0];
        Total = FieldToFloat(SenderRow["TOTAL"]);
        if (dsTemp.Columns.IndexOf("BANKTOTAL") > -1)
            Total = FieldToFloat(SenderRow["BANKTOTAL"]);

        BankaHareketOlustur(SenderRow, VRoot, Total);

    }

    //----------------------------------------------------
    public void BankaHareketOlustur(DataRow dr, int VRoot, double Total)
    {
        if (!Online)
            return;
        // A zero amount writes nothing.
        if (Total == 0)
            return;
        if (dr["STATUS"].ToString() == "4") // iptal edilmisse bakma
            return;

        BankTrans VBankTrans = new BankTrans();

        // SetTransTypeDebitCredit sets the transaction type and puts Total on the debit or the
        // credit side; a false result skips the posting.
        if (!SetTransTypeDebitCredit(VRoot, "BANK", ref VBankTrans.TransType, ref VBankTrans.Debit, ref VBankTrans.Credit, Total)) return;

        VBankTrans.BankId = FieldToInt(dr["BANKID"]);
        VBankTrans.TransDate = StrToDateTime(dr["TRANSDATE"].ToString());
        VBankTrans.ActId = FieldToInt(dr["ACTID"]);

        ArrayList sqlParams;

        sqlParams = new ArrayList();

        AddParams_(sqlParams, "COMPANYID", Companyid);
        AddParams_(sqlParams, "CPERIODID", Cperiodid);
        AddParams_(sqlParams, "BANKID", VBankTrans.BankId);
        AddParams_(sqlParams, "TRANSDATE", VBankTrans.TransDate);

        // Next ITEMNO within company, period, bank and date. For the first entry the NULL reads as
        // 0.
        dsTemp = GetDataTableForParams_("SELECT MAX(ITEMNO) ITEMNO FROM BANKTRANS WHERE COMPANYID = @COMPANYID " +
                                      " AND CPERIODID = @CPERIODID " +
                                      " AND BANKID = @BANKID AND TRANSDATE = @TRANSDATE", sqlParams);
        VBankTrans.ItemNo = FieldToInt(dsTemp.Rows[0]["ITEMNO"]) + 1;
        VBankTrans.Root = VRoot;
        VBankTrans.RootId = FieldToInt(dr["RECEIPTID"]);
        VBankTrans.RootReceiptNo = dr["RECEIPTNO"].ToString();
        VBankTrans.RootReceiptItemNo = 1;
        VBankTrans.Description = dr["DESCRIPTION"].ToString();
        VBankTrans.CurrCode = dr["CURRCODE"].ToString();
        VBankTrans.CurrCodeTrans = VBankTrans.CurrCode;
        VBankTrans.CurrDate = StrToDateTime(dr["CURRDATE"].ToString());
        VBankTrans.CurrExc = StrToFloat(dr["CURREXC"].ToString());
        // The currency debit and credit copy the local amounts unchanged, whatever CURREXC holds.
        VBankTrans.CurrDebit = VBankTrans.Debit;
        VBankTrans.CurrCredit = VBankTrans.Credit;

        AddBankTrans(VBankTrans);


    }

    //----------------------------------------------------
    public void KasaHareketOlustur(string VTableName, int VRoot, int VRootId)
    {
        if (!Online)
            return;

        double Total = 0;
        dsTemp = GetDataTable_("SELECT * FROM " + VTableName + " WHERE " + CompanyWhere() + " AND TRANSTYPE = " + VRoot + " AND RECEIPTID = " + VRootId);
        DataRow SenderRow = dsTemp.Rows[0];

        if (SenderRow["STATUS"].ToString() == "4") return;
        Total = FieldToFloat(SenderRow["TOTAL"]);

        // When the table has cash columns, the posted amount is cash received less cash returned:
        // 500 and 50 give 450.
        if (dsTemp.Columns.IndexOf("CASHTOTAL") > -1)
            Total = FieldToFloat(SenderRow["CASHTOTAL"]) - FieldToFloat(SenderRow["CASHRETURNTOTAL"]);

        CashTrans VCashTrans = new CashTrans();

        // Cash postings use the CASH columns of ISLEMLER for type and side.
        if (!SetTransTypeDebitCredit(VRoot, "CASH", ref VCashTrans.TransType, ref VCashTrans.Debit, ref VCashTrans.Credit, Total)) return;

        VCashTrans.CashId = StrToInt(SenderRow["CASHID"].ToString());
        VCashTrans.TransDate = StrToDateTime(SenderRow["TRANSDATE"].ToString());
        VCashTrans.ActId = StrToInt(SenderRow["ACTID"].ToString());


        ArrayList sqlParams = new ArrayList();

        AddParams_(sqlParams, "COMPANYID", Companyid);
        AddParams_(sqlParams, "CPERIODID", Cperiodid);
        AddParams_(sqlParams, "CASHID", VCashTrans.CashId);
        AddParams_(sqlParams, "TRANSDATE", VCashTrans.TransDate);

        dsTemp = GetDataTableForParams_("SELECT MAX(ITEMNO) ITEMNO FROM CASHTRANS WHERE COMPANYID = @COMPANYID " +
                                      " AND CPERIODID = @CPERIODID " +
                                      " AND CASHID = @CASHID AND TRANSDATE = @TRANSDATE", sqlParams);
        VCashTrans.ItemNo = StrToInt(dsTemp.Rows[0]["ITEMNO"].ToString()) + 1;
        VCashTrans.Root = VRoot;
        VCashTrans.RootId = VRootId;
        VCashTrans.RootReceiptNo = SenderRow["RECEIPTNO"].ToString();
        VCashTrans.RootReceiptItemNo = 1;
        VCashTrans.Description = SenderRow["DESCRIPTION"].ToString();
        VCashTrans.CurrCode = SenderRow["CURRCODE"].ToString();
        VCashTrans.CurrCodeTrans = VCashTrans.CurrCode;
        VCashTrans.CurrDate = StrToDateTime(SenderRow["CURRDATE"].ToString());
        VCashTrans.CurrExc = StrToFloat(SenderRow["CURREXC"].ToString());
        VCashTrans.CurrDebit = VCashTrans.Debit;
        VCashTrans.CurrCredit = VCashTrans.Credit;

        AddCashTrans(VCashTrans);
    }

    //----------------------------------------------------
    public void GiderHareketOlustur(string VTableName, int VRoot, int VRootId)
    {
        if (!Online)
            return;
        double Total = 0;
        // Joins header and item on company, period and receipt, so the first joined row supplies
        // EXPREVID. A receipt with several items is still posted once, with the first item's
        // EXPREVID.
        dsTemp = GetDataTable_("SELECT A.*, B.EXPREVID FROM " + VTableName + " A, " + VTableName +
                               "ITEM B " +
                               " WHERE A.COMPANYID = B.COMPANYID AND A.CPERIODID = B.CPERIODID AND A.RECEIPTID = B.RECEIPTID " +
                               " AND A.COMPANYID = " + Companyid + " AND A.CPERIODID = " + Cperiodid +
                               " AND A.TRANSTYPE = " + VRoot + " AND A.RECEIPTID = " + VRootId);
        DataRow SenderRow = dsTemp.Rows[0];
        if (SenderRow["STATUS"].ToString() == "4") return;
        Total = FieldToFloat(SenderRow["TOTAL"]);

        ExprevTrans VExprevTrans = new ExprevTrans();

        if (!SetTransTypeDebitCredit(VRoot, "EXPREV", ref VExprevTrans.TransType, ref VExprevTrans.Debit, ref VExprevTrans.Credit, Total)) return;
        VExprevTrans.ExprevId = StrToInt(SenderRow["EXPREVID"].ToString());
        VExprevTrans.TransDate = StrToDateTime(SenderRow["TRANSDATE"].ToString());
        VExprevTrans.ActId = StrToInt(SenderRow["ACTID"].ToString());

        ArrayList sqlParams = new ArrayList();

        AddParams_(sqlParams, "COMPANYID", Companyid);
        AddParams_(sqlParams, "CPERIODID", Cperiodid);
        AddParams_(sqlParams, "EXPREVID", VExprevTrans.ExprevId);
        AddParams_(sqlParams, "TRANSDATE", VExprevTrans.TransDate);

        dsTemp = GetDataTableForParams_("SELECT MAX(ITEMNO) ITEMNO FROM EXPREVTRANS WHERE COMPANYID = @COMPANYID " +
                                      " AND CPERIODID = @CPERIODID " +
                                      " AND EXPREVID = @EXPREVID AND TRANSDATE = @TRANSDATE", sqlParams);
        VExprevTrans.ItemNo = StrToInt(dsTemp.Rows[0]["ITEMNO"].ToString()) + 1;
        VExprevTrans.Root = VRoot;
        VExprevTrans.RootId = VRootId;
        VExprevTrans.RootReceiptNo = SenderRow["RECEIPTNO"].ToString();
        VExprevTrans.RootReceiptItemNo = 1;
        VExprevTrans.Description = SenderRow["DESCRIPTION"].ToString();
        VExprevTrans.CurrCode = SenderRow["CURRCODE"].ToString();
        VExprevTrans.CurrCodeTrans = VExprevTrans.CurrCode;
        VExprevTrans.CurrDate = StrToDateTime(SenderRow["CURRDATE"].ToString());
        VExprevTrans.CurrExc = StrToFloat(SenderRow["CURREXC"].ToString());
        VExprevTrans.CurrDebit = VExprevTrans.Debit;
        VExprevTrans.CurrCredit = VExprevTrans.Credit;

        AddExprevTrans(VExprevTrans);
    }

    //----------------------------------------------------
    public void CariHareketOlustur(string VTableName, int VRoot, int VRootId)
    {
        DataRow SenderRow;
        double Total;

        // Root 852 is looked up by receipt id alone, without the TRANSTYPE filter, and its amount
        // is the row's CREDIT plus DEBIT. An empty result writes nothing.
        if (VRoot == 852)
            dsTemp = GetDataTable_("SELECT * FROM " + VTableName + " WHERE " + CompanyWhere() +
                                                                          " AND RECEIPTID = " + VRootId);
        else
            dsTemp = GetDataTable_("SELECT * FROM " + VTableName + " WHERE " + CompanyWhere() + " AND TRANSTYPE = " + VRoot + " AND RECEIPTID = " + VRootId);

        if (!KayıtVarmi(dsTemp)) return;
        SenderRow = dsTemp.Rows[0];
        Total = 0;
        if (VRoot == 852)
            Total = StrToFloat(SenderRow["CREDIT"].ToString()) + StrToFloat(SenderRow["DEBIT"].ToString());
        else
            Total = StrToFloat(SenderRow["TOTAL"].ToString());
        CariHareketOlustur(SenderRow, VRoot, Total);

    }
    //----------------------------------------------------
    public Boolean SetTransTypeDebitCredit(int VRoot, string KartName, ref int VTransType, ref double VDebit, ref double VCredit, double Total)
    {
        DataTable dtTemp;
        // Returns false for a zero amount or a zero root, so callers skip the posting. Transfers
        // return true without touching the outputs; StokHareketOlustur sets their types itself.
        if (Total == 0 | VRoot == 0)
            return false;
        else if (VRoot == RL.StokTransfer_304)
            return true;
        else if (VRoot == 852)
        {
            VTransType = 3562;
            VDebit = 0;
            VCredit = Total;
            return true;
        }
        else if (((VRoot == RL.MusteriCekGiris_503) | (VRoot == RL.MusteriSenetGiris_511)) & ((KartName == "ACT") | (KartName == "CASH")))
        {
            // Customer cheque and note entries use fixed types on the account and cash sides: the
            // account is credited and the cash side is debited.
            if (VRoot == RL.MusteriCekGiris_503)
                VTransType = 3514;
            else
                VTransType = 3533;

            if (KartName == "ACT")
            {
                VDebit = 0;
                VCredit = Total;
            }
            else
            {
                VDebit = Total;
                VCredit = 0;
            }

            return true;
        }
        else
        {
            // Other roots read type and side from ISLEMLER columns named after the card; for
            // example KartName "BANK" reads BANKTRANSTYPE and BANKBA. "A" puts Total on credit and
            // anything else on debit. An empty side returns false, although the outputs are
            // already set by then. The root needs an ISLEMLER row, because Rows[0] is read
            // directly.
            dtTemp = GetDataTable_("SELECT " + KartName + "TRANSTYPE, " + KartName + "BA FROM ISLEMLER WHERE KAYNAK = " + VRoot);

            VTransType = FieldToInt(dtTemp.Rows[0][KartName + "TRANSTYPE"]);
            VDebit = 0;
            VCredit = 0;
            if (dtTemp.Rows[0][KartName + "BA"].ToString() == "A")
                VCredit = Total;
            else
                VDebit = Total;

            return dtTemp.Rows[0][KartName + "BA"].ToString() != "";
        }
    }

    public void CariHareketOlustur(DataRow dr, int VRoot, double Total)
    {
        // 0 keeps the type that SetTransTypeDebitCredit chose.
        CariHareketOlustur(dr, VRoot, Total, 0);
    }


    //----------------------------------------------------
    public void CariHareketOlustur(DataRow dr, int VRoot, double Total, int VTransType)
    {

        if (!Online) return;
        if (dr.Table.Columns.IndexOf("STATUS") > -1) if (dr["STATUS"].ToString() == "4") return; // iptal edilmisse bakma

        ActTrans VActTrans = new ActTrans();

        if (!SetTransTypeDebitCredit(VRoot, "ACT", ref VActTrans.TransType, ref VActTrans.Debit, ref VActTrans.Credit, Total)) return;

        // A positive VTransType replaces the looked-up type and keeps the debit/credit side.
        if (VTransType > 0)
            VActTrans.TransType = VTransType;

        // Root 852 rows carry the account in CARDID instead of ACTID.
        if (VRoot == 852)
            VActTrans.ActId = StrToInt(dr["CARDID"].ToString());
        else
            VActTrans.ActId = StrToInt(dr["ACTID"].ToString());

        VActTrans.TransDate = FieldToDateTime(dr["TRANSDATE"]);
        ArrayList sqlParams = new ArrayList();
        AddParams_(sqlParams, "COMPANYID", Companyid);
        AddParams_(sqlParams, "CPERIODID", Cperiodid);
        AddParams_(sqlParams, "ACTID", VActTrans.ActId);
        AddParams_(sqlParams, "TRANSDATE", VActTrans.TransDate);

        dsTemp = GetDataTableForParams_("SELECT MAX(ITEMNO) ITEMNO FROM ACTTRANS WHERE COMPANYID = @COMPANYID " +
                                           " AND CPERIODID = @CPERIODID " +
                                           " AND ACTID = @ACTID AND TRANSDATE = @TRANSDATE", sqlParams);
        VActTrans.ItemNo = StrToInt(dsTemp.Rows[0]["ITEMNO"].ToString()) + 1;
        VActTrans.Description = dr["DESCRIPTION"].ToString();
        VActTrans.EmployeeId = EmployeeId;
        // Account postings here are in company currency at rate 1 and dated today, whatever the
        // source row's currency.
        VActTrans.CurrCode = SystemDoviz;
        VActTrans.CurrDate = GetDate();
        VActTrans.CurrExc = 1;
        VActTrans.DepotId = 0;

        if (dr.Table.Columns.IndexOf("DEPOTID") > -1) VActTrans.DepotId = FieldToInt(dr["DEPOTID"]);
        VActTrans.CurrDebit = VActTrans.Debit;
        VActTrans.CurrCredit = VActTrans.Credit;
        // Root is taken from the row's own TRANSTYPE, except for root 852.
        VActTrans.Root = FieldToInt(dr["TRANSTYPE"]);
        if (VRoot == 852) VActTrans.Root = VRoot;
        VActTrans.RootId = FieldToInt(dr["RECEIPTID"]);
        VActTrans.RootReceiptItemNo = 1;

        // The receipt number falls back from RECEIPTNO to DOCUMENTNO to the receipt id, depending
        // on which columns the row's table has.
        if (dr.Table.Columns.IndexOf("RECEIPTNO") > -1) VActTrans.RootReceiptNo = dr["RECEIPTNO"].ToString();
        else if (dr.Table.Columns.IndexOf("DOCUMENTNO") > -1) VActTrans.RootReceiptNo = dr["DOCUMENTNO"].ToString();
        else VActTrans.RootReceiptNo = dr["RECEIPTID"].ToString();

        AddActTrans(VActTrans);

    }

    //----------------------------------------------------
    public void StokHareketOlustur(int VRoot, int VRootId, int VRootItemNo, Boolean Giris)
    {
        if (!Online) return;

        // Roots 103 and 203 post no stock.
        if (VRoot == RL.SatisSiparis_103 | VRoot == RL.SatinalmaSip_203) return;

        DataTable dtTemp;

        // For every root except a transfer, ISLEMLER.GIRISMI replaces the Giris argument. Only
        // transfers rely on the caller to choose the entry or the exit depot.
        if (VRoot != RL.StokTransfer_304)
        {
            dtTemp = GetDataTable_("SELECT GIRISMI FROM ISLEMLER WHERE KAYNAK = " + VRoot);
            Giris = FieldToBoolean(dtTemp.Rows[0]["GIRISMI"]);
        }

        String sHareket = "";

        DataRow SenderRow;
        // TRANSROOT names the master table, and the item table is the same name plus "ITEM".
        dsTemp = GetDataTable_("SELECT MASTERTABLE FROM TRANSROOT WHERE ROOT = " + VRoot);
        String mTable = dsTemp.Rows[0]["MASTERTABLE"].ToString();
        String mTable2 = mTable + "ITEM";

        // Transfers read the entry and exit depots; other roots read VAT, net price and a single
        // depot.
        if (VRoot == RL.StokTransfer_304)
            sHareket = ", B.DEPOTIDENTRY, B.DEPOTIDEXIT";
        else
            sHareket = ", B.VAT, B.VATTOTAL, B.DEPOTID, B.NETPRICE";

        dsTemp = GetDataTable_("SELECT A.TRANSDATE, A.RECEIPTID, A.RECEIPTNO, A.ACTID, B.STOCKID, B.QUANTITY, B.TOTAL, B.DESCRIPTION, A.EMPLOYEEID, B.PRICE, A.STATUS " +
                               sHareket + " FROM " + mTable + " A, " + mTable2 +" B" +
                               " WHERE A.COMPANYID = B.COMPANYID " +
                               " AND A.CPERIODID = B.CPERIODID " +
                               " AND A.RECEIPTID = B.RECEIPTID " +
                               " AND A.COMPANYID = " + Companyid + 
                               " AND A.CPERIODID = " + Cperiodid +
                               " AND A.TRANSTYPE = " + VRoot + 
                               " AND A.RECEIPTID = " + VRootId +
                               " AND B.ITEMNO = " + VRootItemNo);

        StockTrans VStockTrans = new StockTrans();

        // Passes -1 as the amount only to pass the non-zero check; debit and credit are recomputed
        // from quantity and price below.
        if (!SetTransTypeDebitCredit(VRoot, "STOCK", ref VStockTrans.TransType, ref VStockTrans.Debit, ref VStockTrans.Credit, -1)) return;

        for (int i = 0; i < dsTemp.Rows.Count; i++)
        {
            // STATUS "4" ends the method without posting, as in the other posting methods.
            if (dsTemp.Rows[i]["STATUS"].ToString() == "4")
                return;
            SenderRow = dsTemp.Rows[i];
            VStockTrans.StockId = StrToInt(SenderRow["STOCKID"].ToString());
            VStockTrans.ActId = StrToInt(SenderRow["ACTID"].ToString());
            VStockTrans.TransDate = FieldToDateTime(SenderRow["TRANSDATE"].ToString());
            ArrayList sqlParams = new ArrayList();
            AddParams_(sqlParams, "COMPANYID", Companyid);
            AddParams_(sqlParams, "CPERIODID", Cperiodid);
            AddParams_(sqlParams, "STOCKID", VStockTrans.StockId);
            AddParams_(sqlParams, "TRANSDATE", VStockTrans.TransDate);

            // Next ITEMNO for this stock on this date. The query result replaces dsTemp, and
            // SenderRow keeps the item row.
            dsTemp = GetDataTableForParams_("SELECT MAX(ITEMNO) ITEMNO FROM STOCKTRANS WHERE COMPANYID = @COMPANYID " +
                                          " AND CPERIODID = @CPERIODID " +
                                          " AND STOCKID = @STOCKID AND TRANSDATE = @TRANSDATE", sqlParams);
            VStockTrans.ItemNo = StrToInt(dsTemp.Rows[0]["ITEMNO"].ToString()) + 1;
            VStockTrans.Debit = 0;
            VStockTrans.Credit = 0;
            VStockTrans.QEntry = 0;
            VStockTrans.QExit = 0;
            VStockTrans.Description = SenderRow["DESCRIPTION"].ToString();
            VStockTrans.EmployeeId = StrToInt(SenderRow["EMPLOYEEID"].ToString());
            VStockTrans.Root = VRoot;
            VStockTrans.RootId = StrToInt(SenderRow["RECEIPTID"].ToString());
            VStockTrans.RootReceiptNo = SenderRow["RECEIPTNO"].ToString();
            VStockTrans.RootReceiptItemNo = VRootItemNo;

            if (VRoot == RL.StokTransfer_304 & Giris)
            {
                VStockTrans.DepotId = StrToInt(SenderRow["DEPOTIDENTRY"].ToString());
                VStockTrans.TransType = 3549; //Transfer Giris
            }
            else
                if (VRoot == RL.StokTransfer_304 & !Giris)
                {
                    VStockTrans.DepotId = StrToInt(SenderRow["DEPOTIDEXIT"].ToString());
                    VStockTrans.TransType = 3550; //Transfer Cikis
                }
                else
                    VStockTrans.DepotId = StrToInt(SenderRow["DEPOTID"].ToString());


            // Transfers post at PRICE; other documents post at the item's NETPRICE.
            if (VRoot == RL.StokTransfer_304)
                VStockTrans.Price = StrToFloat(SenderRow["PRICE"].ToString());
            else
                VStockTrans.Price = StrToFloat(SenderRow["NETPRICE"].ToString());

            VStockTrans.Total = VStockTrans.Price * StrToFloat(SenderRow["QUANTITY"].ToString());
            VStockTrans.CurrPrice = VStockTrans.Price;
            VStockTrans.CurrCode = SystemDoviz;
            VStockTrans.CurrExc = 1;
            VStockTrans.CurrDate = GetDate();
            VStockTrans.Vat = 0;
            VStockTrans.VatTotal = 0;

            if (SenderRow.Table.Columns.IndexOf("VAT") > -1) VStockTrans.Vat = FieldToFloat(SenderRow["VAT"]);
            if (SenderRow.Table.Columns.IndexOf("VATTOTAL") > -1) VStockTrans.VatTotal = FieldToFloat(SenderRow["VATTOTAL"]);
            VStockTrans.CurrDate = GetDate();
            VStockTrans.StockLotsId = 0;
            VStockTrans.QEntry = 0;
            VStockTrans.Debit = 0;
            VStockTrans.QExit = 0;
            VStockTrans.Credit = 0;

            // One quantity side is filled according to direction, and quantity x price goes to
            // debit for entries and to credit for exits.
            if (Giris)
            {
                VStockTrans.QEntry = StrToFloat(SenderRow["QUANTITY"].ToString());
                VStockTrans.Debit = VStockTrans.QEntry * VStockTrans.Price;
            }
            else
            {
                VStockTrans.QExit = StrToFloat(SenderRow["QUANTITY"].ToString());
                VStockTrans.Credit = VStockTrans.QExit * VStockTrans.Price;
            }
            VStockTrans.CurrTotal = VStockTrans.Debit + VStockTrans.Credit;

            DataTable dtLotTrans;
            // Lot splits of this line in STOCKLOTSTRANS, matched on UNITIDTRANS = stock id.
            dtLotTrans = GetDataTable_("SELECT STOCKLOTSID, QUANTITY FROM STOCKLOTSTRANS WHERE " + CompanyWhere() + " AND ROOT = " + VRoot + " AND ROOTID = " + VRootId + " AND UNITIDTRANS = " + SenderRow["STOCKID"].ToString());

            // Each lot becomes its own STOCKTRANS row with the lot's quantity and the next ITEMNO,
            // so a line of 10 split 6 and 4 posts two rows, n and n+1. Without lot rows the whole
            // line posts once.
            for (int j = 0; j < dtLotTrans.Rows.Count; j++)
            {
                SenderRow = dtLotTrans.Rows[j];
                VStockTrans.StockLotsId = StrToInt(SenderRow["STOCKLOTSID"].ToString());

                if (Giris)
                {
                    VStockTrans.QEntry = StrToFloat(SenderRow["QUANTITY"].ToString());
                    VStockTrans.Debit = VStockTrans.QEntry * VStockTrans.Price;
                }
                else
                {
                    VStockTrans.QExit = StrToFloat(SenderRow["QUANTITY"].ToString());
                    VStockTrans.Credit = VStockTrans.QExit * VStockTrans.Price;
                }

                VStockTrans.CurrTotal = VStockTrans.Debit + VStockTrans.Credit;
                AddStockTrans(VStockTrans);
                VStockTrans.ItemNo = VStockTrans.ItemNo + 1;
            }

            if (dtLotTrans.Rows.Count == 0)
                AddStockTrans(VStockTrans);
        }
    }

    public void DeliveryOrderTransOlustur(DataRow fisrow, int VRoot, int VRootId,string masterTransTableName)
    {
        if (!Online) return;
        // Runs only when the row points to an order: GLBALERTID is read as the order's receipt id
        // and EDITUSERID as its item number. Either one being 0 skips everything.
        if (StrToInt(fisrow["GLBALERTID"].ToString()) != 0 && StrToInt(fisrow["EDITUSERID"].ToString()) != 0)
        {
            OrdersTrans VOrdersTrans = new OrdersTrans();
            VOrdersTrans.ReceiptId = StrToInt(fisrow["GLBALERTID"].ToString());
            VOrdersTrans.ItemNo = StrToInt(fisrow["EDITUSERID"].ToString());
            VOrdersTrans.Root = VRoot;
            VOrdersTrans.RootId = VRootId;
            VOrdersTrans.TransItemNo = StrToInt(fisrow["ITEMNO"].ToString());
            VOrdersTrans.RootReceiptNo = fisrow["RECEIPTID"].ToString();
            VOrdersTrans.RootReceiptItemNo = fisrow["ITEMNO"].ToString();
            VOrdersTrans.Quantity = StrToFloat(fisrow["QUANTITY"].ToString());
            VOrdersTrans.Quantity2 = StrToFloat(fisrow["QUANTITY2"].ToString());
            VOrdersTrans.Quantity3 = StrToFloat(fisrow["QUANTITY3"].ToString());
            VOrdersTrans.TransDate = StrToDateTime(fisrow["INSERTDATE"].ToString());

            AddOrdersTrans(VOrdersTrans, masterTransTableName);

            // For ORDERS, the order's item rows for that stock get STATUS 3, and the order header
            // gets 3 as well once no item with STATUS 2 remains. Other tables set the header
            // directly.
            if (masterTransTableName == "ORDERS")
            {
                RunCommand_("UPDATE " + masterTransTableName + "ITEM SET STATUS = 3 "
                + " WHERE COMPANYID=" + Companyid
                + " AND CPERIODID=" + Cperiodid
                + " AND RECEIPTID=" + VOrdersTrans.ReceiptId
                + " AND STOCKID=" + StrToInt(fisrow["STOCKID"].ToString()), null);

                DataTable dtin = GetDataTable_("SELECT STATUS FROM " + masterTransTableName + "ITEM WHERE STATUS=2 AND COMPANYID =" + Companyid
                 + " AND CPERIODID =" + Cperiodid + " AND RECEIPTID = " + VOrdersTrans.ReceiptId);

                if (dtin.Rows.Count == 0)
                    RunCommand_("UPDATE " + masterTransTableName + " SET STATUS=3 WHERE COMPANYID=" + Companyid
                    + " AND CPERIODID=" + Cperiodid
                    + " AND RECEIPTID=" + VOrdersTrans.ReceiptId, null);
            }
            else
                RunCommand_("UPDATE " + masterTransTableName + " SET STATUS=3 WHERE COMPANYID=" + Companyid
                    + " AND CPERIODID=" + Cperiodid
                    + " AND RECEIPTID=" + VOrdersTrans.ReceiptId, null);
        }
    }

    private void AddActTrans(ActTrans ActTrans_)
    {
        // InsertTable_ uses each parameter name as the column name, so the names must match
        // ACTTRANS columns exactly.
        ArrayList sqlParams = new ArrayList();
        AddParams_(sqlParams, "COMPANYID", Companyid);
        AddParams_(sqlParams, "CPERIODID", Cperiodid);
        AddParams_(sqlParams, "ACTID", ActTrans_.ActId);
        AddParams_(sqlParams, "TRANSDATE", ActTrans_.TransDate);
        AddParams_(sqlParams, "ITEMNO", ActTrans_.ItemNo);
        AddParams_(sqlParams, "TRANSTYPE", ActTrans_.TransType);
        AddParams_(sqlParams, "DESCRIPTION", ActTrans_.Description);
        AddParams_(sqlParams, "EMPLOYEEID", ActTrans_.EmployeeId);
        AddParams_(sqlParams, "ROOT", ActTrans_.Root);
        AddParams_(sqlParams, "ROOTID", ActTrans_.RootId);
        AddParams_(sqlParams, "ROOTRECEIPTNO", ActTrans_.RootReceiptNo);
        AddParams_(sqlParams, "ROOTRECEIPTITEMNO", ActTrans_.RootReceiptItemNo);
        AddParams_(sqlParams, "DEBIT", ActTrans_.Debit);
        AddParams_(sqlParams, "CREDIT", ActTrans_.Credit);
        AddParams_(sqlParams, "CURRDEBIT", ActTrans_.CurrDebit);
        AddParams_(sqlParams, "CURRCREDIT", ActTrans_.CurrCredit);
        AddParams_(sqlParams, "CURRCODE", ActTrans_.CurrCode);
        AddParams_(sqlParams, "CURREXC", ActTrans_.CurrExc);
        AddParams_(sqlParams, "CURRDATE", ActTrans_.CurrDate);
        // INSERTDATE is the local clock without milliseconds.
        AddParams_(sqlParams, "INSERTDATE", GetDateTime());

        InsertTable_("ACTTRANS", sqlParams);

        sqlParams.Clear();
        AddParams_(sqlParams, "COMPANYID", Companyid);
        AddParams_(sqlParams, "ACTID", ActTrans_.ActId);
        AddParams_(sqlParams, "DEBIT", ActTrans_.Debit);
        AddParams_(sqlParams, "CREDIT", ActTrans_.Credit);

    }

    private void AddStockTrans(StockTrans StockTrans_)
    {
        ArrayList sqlParams = new ArrayList();
        AddParams_(sqlParams, "COMPANYID", Companyid);
        AddParams_(sqlParams, "CPERIODID", Cperiodid);
        AddParams_(sqlParams, "STOCKID", StockTrans_.StockId);
        AddParams_(sqlParams, "ACTID", StockTrans_.ActId);
        AddParams_(sqlParams, "TRANSDATE", StockTrans_.TransDate);
        AddParams_(sqlParams, "ITEMNO", StockTrans_.ItemNo);
        AddParams_(sqlParams, "TRANSTYPE", StockTrans_.TransType);

        // DESCRIPTION is cut to 50 characters before the insert.
        if (StockTrans_.Description.Length > 50)
            AddParams_(sqlParams, "DESCRIPTION", StockTrans_.Description.Substring(0, 50));
        else
            AddParams_(sqlParams, "DESCRIPTION", StockTrans_.Description);

        AddParams_(sqlParams, "EMPLOYEEID", StockTrans_.EmployeeId);
        AddParams_(sqlParams, "ROOT", StockTrans_.Root);
        AddParams_(sqlParams, "ROOTID", StockTrans_.RootId);
        // GRADEID is written as 0, which passes GetStockBakiye's ISNULL(GRADEID,0) = 0 filter.
        AddParams_(sqlParams, "GRADEID", 0);
        AddParams_(sqlParams, "STOCKLOTSID", StockTrans_.StockLotsId);
        AddParams_(sqlParams, "ROOTRECEIPTNO", StockTrans_.RootReceiptNo);
        AddParams_(sqlParams, "ROOTRECEIPTITEMNO", StockTrans_.RootReceiptItemNo);
        AddParams_(sqlParams, "DEPOTID", StockTrans_.DepotId);
        AddParams_(sqlParams, "QEXIT", StockTrans_.QExit);
        AddParams_(sqlParams, "QENTRY", StockTrans_.QEntry);
        AddParams_(sqlParams, "PRICE", StockTrans_.Price);
        AddParams_(sqlParams, "TOTAL", StockTrans_.Total);
        AddParams_(sqlParams, "VAT", StockTrans_.Vat);
        AddParams_(sqlParams, "VATTOTAL", StockTrans_.VatTotal);
        AddParams_(sqlParams, "CURRPRICE", StockTrans_.CurrPrice);
        AddParams_(sqlParams, "CURRTOTAL", StockTrans_.CurrTotal);
        AddParams_(sqlParams, "CURRCODE", StockTrans_.CurrCode);
        AddParams_(sqlParams, "CURREXC", StockTrans_.CurrExc);
        AddParams_(sqlParams, "CURRDATE", StockTrans_.CurrDate);
        // INSERTDATE here is date-only (GetDate), unlike in ACTTRANS.
        AddParams_(sqlParams, "INSERTDATE", GetDate());

        InsertTable_("STOCKTRANS", sqlParams);

        sqlParams.Clear();
        AddParams_(sqlParams, "COMPANYID", Companyid);
        AddParams_(sqlParams, "STOCKID", StockTrans_.StockId);
        AddParams_(sqlParams, "DEPOTID", StockTrans_.DepotId);
        AddParams_(sqlParams, "QENTRY", StockTrans_.QEntry);
        AddParams_(sqlParams, "QEXIT", StockTrans_.QExit);
        AddParams_(sqlParams, "DEBIT", StockTrans_.Debit);
        AddParams_(sqlParams, "CREDIT", StockTrans_.Credit);
        AddParams_(sqlParams, "QDEPOT", StockTrans_.QEntry - StockTrans_.QExit);

    }

    private void AddStockLotTrans(StockLotTrans StockLotsTrans_)
    {
        // Writes one STOCKLOTSTRANS row. StokHareketOlustur reads such rows to split a line by
        // lot.
        ArrayList sqlParams = new ArrayList();

        AddParams_(sqlParams, "COMPANYID", Companyid);
        AddParams_(sqlParams, "CPERIODID", Cperiodid);
        AddParams_(sqlParams, "TRANSDATE", StockLotsTrans_.TransDate);
        AddParams_(sqlParams, "ROOT", StockLotsTrans_.Root);
        AddParams_(sqlParams, "ROOTID", StockLotsTrans_.RootId);
        AddParams_(sqlParams, "STOCKLOTSID", StockLotsTrans_.StockLotsId);
        AddParams_(sqlParams, "ROOTRECEIPTNO", StockLotsTrans_.RootReceiptNo);
        AddParams_(sqlParams, "ROOTRECEIPTITEMNO", StockLotsTrans_.RootReceiptItemNo);
        AddParams_(sqlParams, "DEPOTID", StockLotsTrans_.DepotId);
        AddParams_(sqlParams, "ENTRYEXIT", StockLotsTrans_.entryexit);
        AddParams_(sqlParams, "QUANTITY", StockLotsTrans_.Quantity);
        AddParams_(sqlParams, "QUANTITY2", StockLotsTrans_.Quantity2);
        AddParams_(sqlParams, "QUANTITY3", StockLotsTrans_.Quantity3);
        AddParams_(sqlParams, "INSERTDATE", GetDate());

        InsertTable_("STOCKLOTSTRANS", sqlParams);

        sqlParams.Clear();


    }

    private void AddOrdersTrans(OrdersTrans OrdersTrans_, string masterTransTableName)
    {
        // The target table is the master name plus "TRANS", so ORDERS gives ORDERSTRANS.
        ArrayList sqlParams = new ArrayList();
        AddParams_(sqlParams, "COMPANYID", Companyid);
        AddParams_(sqlParams, "CPERIODID", Cperiodid);
        AddParams_(sqlParams, "RECEIPTID", OrdersTrans_.ReceiptId);
        AddParams_(sqlParams, "TRANSDATE", OrdersTrans_.TransDate);
        AddParams_(sqlParams, "ITEMNO", OrdersTrans_.ItemNo);
        AddParams_(sqlParams, "ROOTRECEIPTNO", OrdersTrans_.RootReceiptNo);
        AddParams_(sqlParams, "ROOTRECEIPTITEMNO", OrdersTrans_.RootReceiptItemNo);
        AddParams_(sqlParams, "ROOT", OrdersTrans_.Root);
        AddParams_(sqlParams, "ROOTID", OrdersTrans_.RootId);
        AddParams_(sqlParams, "TRANSITEMNO", OrdersTrans_.TransItemNo);
        AddParams_(sqlParams, "QUANTITY", OrdersTrans_.Quantity);
        AddParams_(sqlParams, "QUANTITY2", OrdersTrans_.Quantity2);
        AddParams_(sqlParams, "QUANTITY3", OrdersTrans_.Quantity3);

        InsertTable_(masterTransTableName + "TRANS", sqlParams);
    }

    private void AddBankTrans(BankTrans BankTrans_)
    {
        ArrayList sqlParams = new ArrayList();

        AddParams_(sqlParams, "COMPANYID", Companyid);
        AddParams_(sqlParams, "CPERIODID", Cperiodid);
        AddParams_(sqlParams, "BANKID", BankTrans_.BankId);
        AddParams_(sqlParams, "ACTID", BankTrans_.ActId);
        // This second BANKID call finds the existing parameter and only sets its value again, so
        // the column is inserted once.
        AddParams_(sqlParams, "BANKID", BankTrans_.BankId);
        AddParams_(sqlParams, "TRANSDATE", BankTrans_.TransDate);
        AddParams_(sqlParams, "ITEMNO", BankTrans_.ItemNo);
        AddParams_(sqlParams, "TRANSTYPE", BankTrans_.TransType);
        AddParams_(sqlParams, "DESCRIPTION", BankTrans_.Description);
        AddParams_(sqlParams, "ROOTRECEIPTNO", BankTrans_.RootReceiptNo);
        AddParams_(sqlParams, "ROOTRECEIPTITEMNO", BankTrans_.RootReceiptItemNo);
        AddParams_(sqlParams, "ROOT", BankTrans_.Root);
        AddParams_(sqlParams, "ROOTID", BankTrans_.RootId);
        AddParams_(sqlParams, "DEBIT", BankTrans_.Debit);
        AddParams_(sqlParams, "CREDIT", BankTrans_.Credit);
        AddParams_(sqlParams, "CURRDEBIT", BankTrans_.CurrDebit);
        AddParams_(sqlParams, "CURRCREDIT", BankTrans_.CurrCredit);
        AddParams_(sqlParams, "CURRCODE", BankTrans_.CurrCode);
        AddParams_(sqlParams, "CURREXC", BankTrans_.CurrExc);
        AddParams_(sqlParams, "CURRDATE", BankTrans_.CurrDate);
        AddParams_(sqlParams, "CURRCODETRANS", BankTrans_.CurrCodeTrans);

        InsertTable_("BANKTRANS", sqlParams);

        sqlParams.Clear();
        AddParams_(sqlParams, "COMPANYID", Companyid);
        AddParams_(sqlParams, "BANKID", BankTrans_.BankId);
        AddParams_(sqlParams, "DEBIT", BankTrans_.Debit);
        AddParams_(sqlParams, "CREDIT", BankTrans_.Credit);
    }

    private void AddCashTrans(CashTrans CashTrans_)
    {
        ArrayList sqlParams = new ArrayList();

        AddParams_(sqlParams, "COMPANYID", Companyid);
        AddParams_(sqlParams, "CPERIODID", Cperiodid);
        AddParams_(sqlParams, "CASHID", CashTrans_.CashId);
        AddParams_(sqlParams, "ACTID", CashTrans_.ActId);
        // BANKID comes from CashTrans.BankId, which KasaHareketOlustur leaves at 0.
        AddParams_(sqlParams, "BANKID", CashTrans_.BankId);
        AddParams_(sqlParams, "TRANSDATE", CashTrans_.TransDate);
        AddParams_(sqlParams, "ITEMNO", CashTrans_.ItemNo);
        AddParams_(sqlParams, "TRANSTYPE", CashTrans_.TransType);
        AddParams_(sqlParams, "DESCRIPTION", CashTrans_.Description);
        AddParams_(sqlParams, "ROOTRECEIPTNO", CashTrans_.RootReceiptNo);
        AddParams_(sqlParams, "ROOTRECEIPTITEMNO", CashTrans_.RootReceiptItemNo);
        AddParams_(sqlParams, "ROOT", CashTrans_.Root);
        AddParams_(sqlParams, "ROOTID", CashTrans_.RootId);
        AddParams_(sqlParams, "DEBIT", CashTrans_.Debit);
        AddParams_(sqlParams, "CREDIT", CashTrans_.Credit);
        AddParams_(sqlParams, "CURRDEBIT", CashTrans_.CurrDebit);
        AddParams_(sqlParams, "CURRCREDIT", CashTrans_.CurrCredit);
        AddParams_(sqlParams, "CURRCODE", CashTrans_.CurrCode);
        AddParams_(sqlParams, "CURREXC", CashTrans_.CurrExc);
        AddParams_(sqlParams, "CURRDATE", CashTrans_.CurrDate);
        AddParams_(sqlParams, "CURRCODETRANS", CashTrans_.CurrCodeTrans);

        InsertTable_("CASHTRANS", sqlParams);

        sqlParams.Clear();
        AddParams_(sqlParams, "COMPANYID", Companyid);
        AddParams_(sqlParams, "CASHID", CashTrans_.CashId);
        AddParams_(sqlParams, "DEBIT", CashTrans_.Debit);
        AddParams_(sqlParams, "CREDIT", CashTrans_.Credit);

    }

    private void AddExprevTrans(ExprevTrans ExprevTrans_)
    {
        ArrayList sqlParams = new ArrayList();
        AddParams_(sqlParams, "COMPANYID", Companyid);
        AddParams_(sqlParams, "CPERIODID", Cperiodid);
        // CASHID comes from ExprevTrans.CashId, which GiderHareketOlustur does not set, so it is
        // 0.
        AddParams_(sqlParams, "CASHID", ExprevTrans_.CashId);
        AddParams_(sqlParams, "ACTID", ExprevTrans_.ActId);
        AddParams_(sqlParams, "EXPREVID", ExprevTrans_.ExprevId);
        AddParams_(sqlParams, "TRANSDATE", ExprevTrans_.TransDate);
        AddParams_(sqlParams, "ITEMNO", ExprevTrans_.ItemNo);
        AddParams_(sqlParams, "TRANSTYPE", ExprevTrans_.TransType);
        AddParams_(sqlParams, "DESCRIPTION", ExprevTrans_.Description);
        AddParams_(sqlParams, "ROOTRECEIPTNO", ExprevTrans_.RootReceiptNo);
        AddParams_(sqlParams, "ROOTRECEIPTITEMNO", ExprevTrans_.RootReceiptItemNo);
        AddParams_(sqlParams, "ROOT", ExprevTrans_.Root);
        AddParams_(sqlParams, "ROOTID", ExprevTrans_.RootId);
        AddParams_(sqlParams, "DEBIT", ExprevTrans_.Debit);
        AddParams_(sqlParams, "CREDIT", ExprevTrans_.Credit);
        AddParams_(sqlParams, "CURRDEBIT", ExprevTrans_.CurrDebit);
        AddParams_(sqlParams, "CURRCREDIT", ExprevTrans_.CurrCredit);
        AddParams_(sqlParams, "CURRCODE", ExprevTrans_.CurrCode);
        AddParams_(sqlParams, "CURREXC", ExprevTrans_.CurrExc);
        AddParams_(sqlParams, "CURRDATE", ExprevTrans_.CurrDate);
        AddParams_(sqlParams, "CURRCODETRANS", ExprevTrans_.CurrCodeTrans);

        InsertTable_("EXPREVTRANS", sqlParams);

        sqlParams.Clear();
        AddParams_(sqlParams, "COMPANYID", Companyid);
        AddParams_(sqlParams, "EXPREVID", ExprevTrans_.ExprevId);
        AddParams_(sqlParams, "DEBIT", ExprevTrans_.Debit);
        AddParams_(sqlParams, "CREDIT", ExprevTrans_.Credit);

    }

    private void AddCS(CS CS_)
    {
        ArrayList sqlParams = new ArrayList();
        AddParams_(sqlParams, "COMPANYID", Companyid);
        AddParams_(sqlParams, "CASHID", CS_.CashId);
        AddParams_(sqlParams, "ACTID", CS_.ActId);
        AddParams_(sqlParams, "CSID", CS_.CSId);
        AddParams_(sqlParams, "CSNO", CS_.CSNo);
        AddParams_(sqlParams, "TRANSDATE", CS_.TransDate);
        AddParams_(sqlParams, "ROOTRECEIPTNO", CS_.RootReceiptNo);
        AddParams_(sqlParams, "ROOTRECEIPTITEMNO", CS_.RootReceiptItemNo);
        AddParams_(sqlParams, "ROOT", CS_.Root);
        AddParams_(sqlParams, "ROOTID", CS_.RootId);
        AddParams_(sqlParams, "CURRCODE", CS_.CurrCode);
        AddParams_(sqlParams, "CURREXC", CS_.CurrExc);
        AddParams_(sqlParams, "CURRDATE", CS_.CurrDate);
        AddParams_(sqlParams, "CURRCODETRANS", CS_.CurrCodeTrans);
        AddParams_(sqlParams, "TOTAL", CS_.Total);
        AddParams_(sqlParams, "CURRTOTAL", CS_.CurrTotal);
        AddParams_(sqlParams, "DUEDATE", CS_.DueDate);
        AddParams_(sqlParams, "DUEDAY", CS_.DueDay);
        AddParams_(sqlParams, "DUEOPSDATE", CS_.DueopsDate);
        AddParams_(sqlParams, "LASTPOSITION", CS_.LastPos);
        // SELFENDORSE is 0 unless a caller sets it; CekHareketOlustur does not.
        AddParams_(sqlParams, "SELFENDORSE", CS_.Selfendorse);
        AddParams_(sqlParams, "REVRISK", CS_.Revrisk);
        AddParams_(sqlParams, "BANKNAME", CS_.BankName);
        AddParams_(sqlParams, "BANKCHEQUENO", CS_.BankCheckno);
        AddParams_(sqlParams, "CSTYPE", CS_.Cstype);
        // New CS rows start with STATUS 2.
        AddParams_(sqlParams, "STATUS", 2);

        InsertTable_("CS", sqlParams);
    }

    private void AddCSTrans(CSTrans CSTrans_)
    {
        // Unlike the other transaction inserts, this one writes no CPERIODID column.
        ArrayList sqlParams = new ArrayList();
        AddParams_(sqlParams, "COMPANYID", Companyid);
        AddParams_(sqlParams, "CASHID", CSTrans_.CashId);
        AddParams_(sqlParams, "ACTID", CSTrans_.ActId);
        AddParams_(sqlParams, "CSID", CSTrans_.CSId);
        AddParams_(sqlParams, "TRANSDATE", CSTrans_.TransDate);
        AddParams_(sqlParams, "ITEMNO", CSTrans_.ItemNo);
        AddParams_(sqlParams, "ROOTRECEIPTNO", CSTrans_.RootReceiptNo);
        AddParams_(sqlParams, "ROOTRECEIPTITEMNO", CSTrans_.RootReceiptItemNo);
        AddParams_(sqlParams, "ROOT", CSTrans_.Root);
        AddParams_(sqlParams, "ROOTID", CSTrans_.RootId);
        AddParams_(sqlParams, "CURRCODE", CSTrans_.CurrCode);
        AddParams_(sqlParams, "CURREXC", CSTrans_.CurrExc);
        AddParams_(sqlParams, "CURRDATE", CSTrans_.CurrDate);
        AddParams_(sqlParams, "CURRCODETRANS", CSTrans_.CurrCodeTrans);
        AddParams_(sqlParams, "TOTAL", CSTrans_.Total);
        AddParams_(sqlParams, "CURRTOTAL", CSTrans_.CurrTotal);
        AddParams_(sqlParams, "LASTPOSITION", CSTrans_.LastPos);

        InsertTable_("CSTRANS", sqlParams);

        sqlParams.Clear();
        AddParams_(sqlParams, "COMPANYID", Companyid);
        AddParams_(sqlParams, "CASHID", CSTrans_.CashId);
        AddParams_(sqlParams, "DEBIT", CSTrans_.Total);
        AddParams_(sqlParams, "CREDIT", 0);
    }

    /// <summary>
    /// Values for one CS row, filled by CekHareketOlustur and written column by column by AddCS.
    /// </summary>
    public class CS
    {
        public int ActId;
        public int CashId;
        public int CSId;
        public int Root;
        public int RootId;
        public int RootReceiptItemNo;
        public int DueDay;
        public DateTime TransDate;
        public DateTime CurrDate;
        public DateTime DueDate;
        public DateTime DueopsDate;
        public double CurrTotal;
        public double CurrExc;
        public double Total;
        public String CurrCode;
        public String CurrCodeTrans;
        public String RootReceiptNo;
        public String BankCheckno;
        public String BankName;
        public String CSNo;
        public int LastPos;
        public int Selfendorse;
        public int Revrisk;
        public int Cstype;
    }


    /// <summary>
    /// Values for one CSTRANS row, filled by CekHareketOlustur and written by AddCSTrans.
    /// </summary>
    public class CSTrans
    {
        public int ActId;
        public int CashId;
        public int CSId;
        public int ItemNo;
        public int Root;
        public int RootId;
        public int RootReceiptItemNo;
        public int LastPos;
        public DateTime TransDate;
        public DateTime CurrDate;
        public double CurrTotal;
        public double CurrExc;
        public double Total;
        public String CurrCode;
        public String CurrCodeTrans;
        public String RootReceiptNo;
    }

    /// <summary>
    /// Values for one BANKTRANS row. Debit and Credit hold the amount on the side that
    /// SetTransTypeDebitCredit chose, and the other side is 0.
    /// </summary>
    public class BankTrans
    {
        public int ActId;
        public int BankId;
        public int ItemNo;
        public int TransType;
        public int Root;
        public int RootId;
        public int RootReceiptItemNo;
        public DateTime TransDate;
        public DateTime CurrDate;
        public double Debit;
        public double Credit;
        public double CurrDebit;
        public double CurrCredit;
        public double CurrPrice;
        public double CurrTotal;
        public double CurrExc;
        public String Description;
        public String CurrCode;
        public String CurrCodeTrans;
        public String RootReceiptNo;
    }

    /// <summary>
    /// Values for one CASHTRANS row, built by KasaHareketOlustur and written by AddCashTrans.
    /// </summary>
    public class CashTrans
    {
        public int ActId;
        public int BankId;
        public int CashId;
        public int ItemNo;
        public int TransType;
        public int Root;
        public int RootId;
        public int RootReceiptItemNo;
        public DateTime TransDate;
        public DateTime CurrDate;
        public double Debit;
        public double Credit;
        public double CurrDebit;
        public double CurrCredit;
        public double CurrPrice;
        public double CurrTotal;
        public double CurrExc;
        public String Description;
        public String CurrCode;
        public String CurrCodeTrans;
        public String RootReceiptNo;
    }

    /// <summary>
    /// Values for one EXPREVTRANS row, built by GiderHareketOlustur and written by AddExprevTrans.
    /// </summary>
    public class ExprevTrans
    {
        public int ActId;
        public int ExprevId;
        public int CashId;
        public int ItemNo;
        public int TransType;
        public int Root;
        public int RootId;
        public int RootReceiptItemNo;
        public DateTime TransDate;
        public DateTime CurrDate;
        public double Debit;
        public double Credit;
        public double CurrDebit;
        public double CurrCredit;
        public double CurrPrice;
        public double CurrTotal;
        public double CurrExc;
        public String Description;
        public String CurrCode;
        public String CurrCodeTrans;
        public String RootReceiptNo;
    }

    /// <summary>
    /// Values for one order link row. RootReceiptItemNo is a string here, unlike the int in the
    /// other row types, and is passed to the insert as text.
    /// </summary>
    public class OrdersTrans
    {
        public int ReceiptId;
        public int ItemNo;
        public int TransItemNo;
        public int Root;
        public int RootId;
        public DateTime TransDate;
        public double Quantity;
        public double Quantity2;
        public double Quantity3;
        public String RootReceiptNo;
        public String RootReceiptItemNo;
    }

    /// <summary>
    /// Values for one STOCKTRANS row. StokHareketOlustur reuses one instance for each lot row and
    /// changes only the lot id, quantity, amounts and ITEMNO between inserts.
    /// </summary>
    public class StockTrans
    {
        public int StockId;
        public int ActId;
        public int TransType;
        public int ItemNo;
        public int EmployeeId;
        public int Root;
        public int RootId;
        public int RootReceiptItemNo;
        public int DepotId;
        public int StockLotsId;
        public DateTime TransDate;
        public DateTime CurrDate;
        public double QEntry;
        public double Debit;
        public double QExit;
        public double Credit;
        public double Price;
        public double Total;
        public double CurrPrice;
        public double CurrTotal;
        public double CurrExc;
        public double Vat;
        public double VatTotal;
        public String Description;
        public String CurrCode;
        public String RootReceiptNo;
    }

    /// <summary>
    /// Values for one STOCKLOTSTRANS row written by AddStockLotTrans.
    /// </summary>
    public class StockLotTrans
    {
        public int Root;
        public int RootId;
        public int RootReceiptItemNo;
        public int DepotId;
        public int StockLotsId;
        public int entryexit;
        public DateTime TransDate;
        public double Quantity;
        public double Quantity2;
        public double Quantity3;
        public String RootReceiptNo;
    }

    /// <summary>
    /// Values for one ACTTRANS row, built by CariHareketOlustur and written by AddActTrans.
    /// </summary>
    public class ActTrans
    {
        public int StockId;
        public int ActId;
        public int TransType;
        public int ItemNo;
        public int EmployeeId;
        public int Root;
        public int RootId;
        public int RootReceiptItemNo;
        public int DepotId;
        public DateTime TransDate;
        public DateTime CurrDate;
        public double Debit;
        public double Credit;
        public double CurrDebit;
        public double CurrCredit;
        public double CurrPrice;
        public double CurrTotal;
        public double CurrExc;
        public String Description;
        public String CurrCode;
        public String RootReceiptNo;
    }

    //----------------------------------------------------CeGetLastEvrakFisNo
    public String CeGetLastEvrakFisNo(int VReceiptType)
    {

        // Takes the last number from DOCUMENTTYPE, or from the UPSYSPARAM entry RECEIPTNO_<root>
        // when that is empty, then increments it and stores it.
        String result = "";
        String FisNo = "";
        String SonKarakterler = "";
        String FisNoSayi = "";
        int ROOTVal = 0;

        dsTemp = GetDataTable_("SELECT RECEIPTNO, ROOT FROM DOCUMENTTYPE WHERE " + CompanyWhere() + " AND DOCUMENTTYPEID = " + VReceiptType);

        if (dsTemp.Rows.Count > 0)
        {
            FisNo = dsTemp.Rows[0]["RECEIPTNO"].ToString();
            ROOTVal = StrToInt(dsTemp.Rows[0]["ROOT"].ToString());
        }

        if (FisNo == "")
        {
            dsTemp = GetDataTable_("SELECT PARAMVALUE FROM UPSYSPARAM WHERE " + CompPeriodWhere() + " AND PARAMNAME = 'RECEIPTNO_" + ROOTVal + "'");
            if (dsTemp.Rows.Count > 0) FisNo = dsTemp.Rows[0]["PARAMVALUE"].ToString();
        }

        // Splits the number into all its non-digits and all its digits, wherever they stand:
        // "AB0099" gives "AB" and "0099", while "A1B2" gives "AB" and "12".
        for (int i = 0; i < FisNo.Length; i++)
        {
            result = FisNo.Substring(i, 1);
            if (result == "0" ||
                result == "1" ||
                result == "2" ||
                result == "3" ||
                result == "4" ||
                result == "5" ||
                result == "6" ||
                result == "7" ||
                result == "8" ||
                result == "9")
                FisNoSayi = FisNoSayi + result;
            else
                SonKarakterler = SonKarakterler + result;
        }

        FisNo = FisNoSayi;

        // Increments the number and pads it back to the old digit count: 0099 becomes 0100, and
        // 9999 becomes 10000. No digits at all gives 1. More digits than an int can hold read as
        // 0, giving 1 padded to the old width.
        FisNo = (StrToInt(FisNo) + 1).ToString();

        while (FisNo.Length < FisNoSayi.Length)
            FisNo = "0" + FisNo;

        FisNo = SonKarakterler + FisNo;

        ArrayList sqlParams = new ArrayList();
        AddParams_(sqlParams, "RECEIPTNO", FisNo);
        // Writes back to DOCUMENTTYPE only. GetLastEvrakFisNo_ instead writes to whichever table
        // supplied the number.
        RunCommand_("UPDATE DOCUMENTTYPE SET RECEIPTNO = @RECEIPTNO WHERE " + CompanyWhere() + " AND DOCUMENTTYPEID = " + VReceiptType, sqlParams);

        return FisNo;
    }

    //----------------------------------------------------GetLastEvrakFisNo_
    public String GetLastEvrakFisNo_(int Root,int VReceiptType)
    {

        String result = "";
        String FisNo = "";
        String SonKarakterler = "";
        String FisNoSayi = "";
        Boolean RootVarMi = false;

        // Same increment as CeGetLastEvrakFisNo, but the UPSYSPARAM name uses the Root argument,
        // and the new number goes back to the table it came from.
        dsTemp = GetDataTable_("SELECT RECEIPTNO, ROOT FROM DOCUMENTTYPE WHERE " + CompanyWhere() + " AND DOCUMENTTYPEID = " + VReceiptType);

        if (dsTemp != null)
            if (dsTemp.Rows.Count > 0)
                FisNo = dsTemp.Rows[0]["RECEIPTNO"].ToString();

        if (FisNo == "")
        {
            dsTemp = GetDataTable_("SELECT PARAMVALUE FROM UPSYSPARAM WHERE " + CompPeriodWhere() + " AND PARAMNAME = 'RECEIPTNO_" + Root + "'");
            if (dsTemp.Rows.Count > 0)
            {
                FisNo = dsTemp.Rows[0]["PARAMVALUE"].ToString();
                RootVarMi = true;
            }

        }


        for (int i = 0; i < FisNo.Length; i++)
        {
            result = FisNo.Substring(i, 1);
            if (result == "0" ||
                result == "1" ||
                result == "2" ||
                result == "3" ||
                result == "4" ||
                result == "5" ||
                result == "6" ||
                result == "7" ||
                result == "8" ||
                result == "9")
                FisNoSayi = FisNoSayi + result;
            else
                SonKarakterler = SonKarakterler + result;
        }

        FisNo = FisNoSayi;

        FisNo = (StrToInt(FisNo) + 1).ToString();

        while (FisNo.Length < FisNoSayi.Length)
            FisNo = "0" + FisNo;

        FisNo = SonKarakterler + FisNo;

        ArrayList sqlParams = new ArrayList();
        AddParams_(sqlParams, "FISNO", FisNo);

        if (!RootVarMi)
            RunCommand_("UPDATE DOCUMENTTYPE SET RECEIPTNO = @FISNO WHERE " + CompanyWhere() + " AND DOCUMENTTYPEID = " + VReceiptType, sqlParams);
        else
            RunCommand_("UPDATE UPSYSPARAM SET PARAMVALUE = @FISNO WHERE " + CompPeriodWhere() + " AND PARAMNAME = 'RECEIPTNO_" + Root + "'", sqlParams);

        return FisNo;
    }

    public int ScreenHeight()
    {
        return 320;
    }

    public int ScreenWidth()
    {
        return 240;
    }

    public string TurkceWinToWin(string Deger)
    {
        string sResult = "";
        try
        {
            // Replaces the twelve Turkish-specific letters with ASCII look-alikes and copies every
            // other character: "Şeker Üzüm" becomes "Seker Uzum". A null input ends in the empty
            // catch and returns "".
            for (int j = 0; j < Deger.Length; j++)
            {
                if (Deger.Substring(j, 1) == "İ")
                    sResult = sResult + "I";
                else if (Deger.Substring(j, 1) == "ı")
                    sResult = sResult + "i";
                else if (Deger.Substring(j, 1) == "ğ")
                    sResult = sResult + "g";
                else if (Deger.Substring(j, 1) == "Ğ")
                    sResult = sResult + "G";
                else if (Deger.Substring(j, 1) == "Ü")
                    sResult = sResult + "U";
                else if (Deger.Substring(j, 1) == "ü")
                    sResult = sResult + "u";
                else if (Deger.Substring(j, 1) == "Ç")
                    sResult = sResult + "C";
                else if (Deger.Substring(j, 1) == "ç")
                    sResult = sResult + "c";
                else if (Deger.Substring(j, 1) == "Ö")
                    sResult = sResult + "O";
                else if (Deger.Substring(j, 1) == "ö")
                    sResult = sResult + "o";
                else if (Deger.Substring(j, 1) == "Ş")
                    sResult = sResult + "S";
                else if (Deger.Substring(j, 1) == "ş")
                    sResult = sResult + "s";
                else
                    sResult = sResult + Deger.Substring(j, 1);
            }
        }
        catch
        {
        }

        return sResult;
    }

    /// <summary>
    /// Reader field reused by GetSystemSatirValue; its using block disposes it on every return.
    /// </summary>
    StreamReader Rsysini = null;
    //----------------------------------------------------GetSystemIniVal
    public string GetSystemSatirValue(string FileName, string VBaslik)
    {
        string sSatir;
        // ProgramPath and FileName are joined without a separator. Lines are split on '='. The
        // first line whose key matches exactly returns the text up to the next '=', so "KEY=a=b"
        // gives "a". Lines without '=' are skipped, and no match returns "".
        Rsysini = new StreamReader(ProgramPath + FileName);
        using (Rsysini)
        {
            while (!Rsysini.EndOfStream)
            {
                sSatir = Rsysini.ReadLine();
                String[] sX = sSatir.Split(new Char[] { '=' });

                if (sX.Length <= 1)
                    continue;

                if (sX[0] == VBaslik)
                    return (sX[1]);
                
            }
            Rsysini.Close();
        }
        return ("");
    }

    //----------------------------------------------------___GetSystemIni
    public Boolean GetSystemIni()
    {
        // Fills the connection and device fields from SYSTEM.XML under ProgramPath. Missing keys
        // come back as "", so numeric fields become 0 and the flag strings get the defaults below.
        // Must run before Connectdb, which builds its connection string from these fields.
        ServerName = XmlDegerAl("SYSTEM.XML", "SERVERNAME");
        DatabaseName = XmlDegerAl("SYSTEM.XML", "DATABASE");
        Sqluser = XmlDegerAl("SYSTEM.XML", "SQLUSERNAME");
        Sqlpass = XmlDegerAl("SYSTEM.XML", "SQLUSERPASS");
        if (XmlDegerAl("SYSTEM.XML", "ISS") == "Checked") RDACalis = true;
        Deviceid = XmlDegerAl("SYSTEM.XML", "TERMINALNO");
        Companyid = StrToInt(XmlDegerAl("SYSTEM.XML", "COMPANYID"));
        yaziciPortNo = XmlDegerAl("SYSTEM.XML", "PAKETLEMEPORTNO");
        etiketRef = StrToInt(XmlDegerAl("SYSTEM.XML", "PAKETLEMEETIKETNO"));
        GetRota = XmlDegerAl("SYSTEM.XML", "ROTAKULLAN");
        UrunGruplariniKaldir = XmlDegerAl("SYSTEM.XML", "URUNGRUPYOK");
        OflinePath = XmlDegerAl("SYSTEM.XML", "OFFLINEPATH");
        LokasyonCihalari = XmlDegerAl("SYSTEM.XML", "KOLASYONCIHAZLARI");
        if (GetRota == "") GetRota = "Unchecked";
        Vcashid = StrToInt(XmlDegerAl("SYSTEM.XML", "VKASA"));
        Vbankidpos = StrToInt(XmlDegerAl("SYSTEM.XML", "VBANKA"));
        Vdepotid = StrToInt(XmlDegerAl("SYSTEM.XML", "VDEPO"));
        // A configured depot replaces the user's depot; 0 leaves UserDepotId as it was.
        if (Vdepotid > 0)
            UserDepotId = Vdepotid;
        BagliEvrak = XmlDegerAl("SYSTEM.XML", "BAGLIEVRAKGETIR");
        if (BagliEvrak == "") BagliEvrak = "UnChecked";
        TamEkranWinMobile = XmlDegerAl("SYSTEM.XML", "TAMEKRANWINMOBILE");
        if (TamEkranWinMobile == "") TamEkranWinMobile = "UnChecked";
        PingKullan = XmlDegerAl("SYSTEM.XML", "PING");
        if (PingKullan == "") PingKullan = "UnChecked";
        HelpFilePath = XmlDegerAl("SYSTEM.XML", "HELPFILEPATH");

        // Always reports success; a missing SYSTEM.XML only leaves the fields empty.
        return true;
    }

    //----------------------------------------------------
    public String GetSubeVarmiSQLEkle(int ROOT, String ROOTFIELD, String ALIAS)
    {
        // Puts the alias in front of the field when one is given.
        if (ALIAS != "")
            ROOTFIELD = ALIAS + "." + ROOTFIELD;


        DataTable dtTemp = GetDataTable_("SELECT ROOT FROM SUBECARDS WHERE " + CompanyWhere() + " AND ROOT=" + ROOT + " AND SUBEID=" + SubeId);

        try
        {

            // When SUBECARDS lists any cards of this root for the current branch, returns a filter
            // that starts with "AND" and limits ROOTFIELD to those cards, such as "AND A.ACTID IN
            // (SELECT CARDID ...)". Otherwise it returns "", which leaves the caller's query
            // unrestricted.
            if (dtTemp.Rows.Count > 0)
                return "AND " + ROOTFIELD + " IN (SELECT CARDID FROM SUBECARDS WHERE " + CompanyWhere() + " AND SUBEID=" + SubeId + " AND ROOT=" + ROOT + ")";
            else
                return "";
        }
        finally
        {
            if (dtTemp != null)
                dtTemp.Dispose();
        }
    }

    //----------------------------------------------------
    public string GetSimdikiVardiya()
    {
        try
        {
            // Returns the first shift whose window, parsed from the STARTTIME and FINISHTIME text,
            // contains the current time; the start is exclusive and the end inclusive. No match,
            // or a missing dtShift, gives "".
            for (int ix = 0; ix < dtShift.Rows.Count; ix++)
            {
                if (GetDateTime() > StrToDateTime(dtShift.Rows[ix]["STARTTIME"].ToString()) & GetDateTime() <= StrToDateTime(dtShift.Rows[ix]["FINISHTIME"].ToString()))
                {
                    return dtShift.Rows[ix]["SHIFT"].ToString();
                }
            }
        }
        catch
        {
        }
        return ("");
    }
    //----------------------------------------------------GridRowSelect
    public void GridRowSelect(DataGrid dg, int rowno)
    {
        try
        {
            // The grid must be bound to a DataView; any other source fails the cast, and the catch
            // swallows the error.
            if (dg.DataSource == null)
                return;
            if (((DataView)dg.DataSource).Count == 0)
                return;
            if (rowno < 0)
                return;
            //Tüm satırların seçimini kaldırır
            for (int i = 0; i < ((DataView)dg.DataSource).Count; i++)
            {
                dg.UnSelect(i);
            }

            // An index equal to the row count, as after removing the last row, is pulled back to
            // the new last row.
            if (rowno == ((DataView)dg.DataSource).Count)
                rowno--;

            dg.CurrentRowIndex = rowno;
            dg.Select(rowno);

        }
        catch
        {
        }
    }

    //----------------------------------------------------Server ile bağlantı var mı.
    public Boolean ServerBaglantisiVar()
    {

        // Probes only while the last Connectdb succeeded; otherwise it returns false without any
        // network call.
        if (!ServerConnect) return false;
        try
        {
            // The probe string has a 3-second timeout and Turkish session language. It takes
            // effect only when dbConnectCont is first created.
            SqlConnectionString = string.Format(@"Data Source={0};Initial Catalog={1};User Id={2};Password={3};Connection Timeout=3;Current Language=Turkish;Workstation ID={4};", ServerName, DatabaseName, Sqluser, Sqlpass, CihazAciklama);

            if (dbConnectCont == null)
                dbConnectCont = new SqlConnection(SqlConnectionString);
            // Closing first makes every call go through Open again, instead of reporting a state
            // left over from an earlier call. Any failure returns false.
            dbConnectCont.Close();
            if (dbConnectCont.State != ConnectionState.Open)
                dbConnectCont.Open();

            return true;
        }
        catch
        {
            return false;
        }
    }

    //----------------------------------------------------Tabloda kayıt var mı
    public Boolean KayıtVarmi(DataTable VData)
    {
        if (VData == null)
            return false;
        return VData.Rows.Count > 0;
    }

    //----------------------------------------------------___Ping
    public bool Ping(string IpAdres)
    {
        Ping ping = new Ping();
        // 300 ms timeout; true only for a Success reply. An invalid address throws rather than
        // returning false.
        PingReply pingReply = ping.Send(IpAdres, 300);
        return pingReply.Status.ToString() == "Success";
    }

    //----------------------------------------------------Sqlden Dönem Bilgilerini Al
    public void SetServerPeriodID()
    {
        // The period is a COMPANY row whose PARENTID is the company; with several such rows, the
        // first one returned is used. The company's CURRCODE then replaces SystemDoviz.
        dsTemp = GetDataTable_("SELECT COMPANYID FROM COMPANY WHERE PARENTID = " + Companyid);
        if (KayıtVarmi(dsTemp)) Cperiodid = FieldToInt(dsTemp.Rows[0]["COMPANYID"]);
        dsTemp = GetDataTable_("SELECT CURRCODE FROM COMPANY WHERE COMPANYID = " + Companyid);
        if (KayıtVarmi(dsTemp)) SystemDoviz = dsTemp.Rows[0]["CURRCODE"].ToString();
    }

    //----------------------------------------------------
    public void PortAc(SerialPort sp)
    {
        try
        {
            // Opens the port only when the system lists its name and it is not already open.
            // Errors are swallowed, so IsOpen is the only sign of failure.
            string[] ports = SerialPort.GetPortNames();
            ArrayList ArrayList1 = new ArrayList(ports);
            if (ArrayList1.Contains(sp.PortName))
            {
                if (sp.IsOpen)
                    return;
                sp.Open();
                // Stops the finalizer of the port's base stream from running.
                GC.SuppressFinalize(sp.BaseStream);
            }
            else
                return;
        }
        catch
        {
        }
    }

    //----------------------------------------------------
    public int MaxFieldForDataTable(DataTable dt, string FN)
    {
        // Starts at 0, so negative values and an empty table both give 0. A read error returns the
        // largest value found so far.
        int temp = 0;
        try
        {
            for (int i = 0; i < dt.Rows.Count; i++)
                if (temp < FieldToInt(dt.Rows[i][FN]))
                    temp = FieldToInt(dt.Rows[i][FN]);
        }
        catch
        {
        }
        return (temp);
    }

    //----------------------------------------------------
    public void HafizaTemizle()
    {
        try
        {
            // Forces a full collection and waits for finalizers; SuppressFinalize(this) only
            // affects a finalizer of this object.
            GC.Collect();
            GC.WaitForPendingFinalizers();
            GC.SuppressFinalize(this);
        }
        catch
        {
        }
    }

    //----------------------------------------------------
    public String GetIPAddress()
    {
        // Returns this host's first IPv4 address, or "". Connectdb treats results containing 127.0
        // or 169.254 as having no usable network.
        string strHostName = System.Net.Dns.GetHostName();
        IPHostEntry ipEntry = System.Net.Dns.GetHostByName(strHostName);
        IPAddress ipAddress = ipEntry.AddressList[0];
        for (int i = 0; i < ipEntry.AddressList.Length; i++)
        {
            ipAddress = ipEntry.AddressList[i];
            if (ipAddress.AddressFamily == System.Net.Sockets.AddressFamily.InterNetwork)
            {
                return ipAddress.ToString();
            }
        }
        return "";
    }

    //----------------------------------------------------
    public String CompanyWhere()
    {
        // The leading space lets it follow WHERE directly: " COMPANYID = 5".
        return " COMPANYID = " + Companyid;
    }

    //----------------------------------------------------
    public SqlDbType GetSqlType(DataColumn dc)
    {
        // Maps by .NET type name: Int16 widens to Int, Decimal goes to Float, and any other type
        // falls through to Xml.
        if (dc.DataType.Name == "Int32") return SqlDbType.Int;
        if (dc.DataType.Name == "Int16") return SqlDbType.Int;
        if (dc.DataType.Name == "String") return SqlDbType.NVarChar;
        if (dc.DataType.Name == "Decimal") return SqlDbType.Float;
        if (dc.DataType.Name == "Double") return SqlDbType.Float;
        if (dc.DataType.Name == "Boolean") return SqlDbType.Bit;
        if (dc.DataType.Name == "DateTime") return SqlDbType.DateTime;
        else
            return SqlDbType.Xml;
    }

    //----------------------------------------------------
    public String CompPeriodWhere()
    {
        // For example " COMPANYID = 5 AND CPERIODID = 12".
        return CompanyWhere() + " AND CPERIODID = " + Cperiodid;
    }

    //----------------------------------------------------Locate Karşılaştırma
    public int Locate(DataTable tmpData, String vfield, string vvalue)
    {
        int yerBul;
        yerBul = -1;
        // Index of the first row whose field text equals vvalue, compared as case-sensitive
        // strings, or -1.
        for (int i = 0; i < tmpData.Rows.Count; i++)
        {
            if (tmpData.Rows[i][vfield].ToString() == vvalue)
            {
                yerBul = i;
                break;
            }
        }
        return yerBul;
    }

    //----------------------------------------------------Saniyeden süre metni
    public String GetTarihFormatliSn(string VSn)
    {
        String Tarih = "";
        if (VSn == "") return Tarih;
        int gun, saat, dk, sn;
        // Splits seconds into days, hours, minutes and seconds: 90061 is 1 day (86400), 1 hour
        // (3600), 1 minute and 1 second, giving "1 g 1 sa 1 dk 1 sn". Zero parts are left out, and
        // a result without days starts with a space, so 3661 gives " 1 sa 1 dk 1 sn". 0 gives "".
        gun = StrToInt(VSn) / 86400;
        saat = (StrToInt(VSn) - (gun * 86400)) / 3600;
        dk = (StrToInt(VSn) - (gun * 86400) - (saat * 3600)) / 60;
        sn = StrToInt(VSn) - (gun * 86400) - (saat * 3600) - (dk * 60);
        if (gun > 0) Tarih = gun + " g";
        if (saat > 0) Tarih = Tarih + " " + saat + " sa";
        if (dk > 0) Tarih = Tarih + " " + dk + " dk";
        if (sn > 0) Tarih = Tarih + " " + sn + " sn";

        return Tarih;

    }

    //----------------------------------------------------Saniyeden süre metni (dakikaya kadar)
    public String GetTarihFormatliDk(string VSn)
    {
        String Tarih = "";
        if (VSn == "") return Tarih;
        int gun, saat, dk, sn;
        // Same split without seconds, so anything under a minute, such as 59, gives "".
        gun = StrToInt(VSn) / 86400;
        saat = (StrToInt(VSn) - (gun * 86400)) / 3600;
        dk = (StrToInt(VSn) - (gun * 86400) - (saat * 3600)) / 60;
        sn = StrToInt(VSn) - (gun * 86400) - (saat * 3600) - (dk * 60);
        if (gun > 0) Tarih = gun + " g";
        if (saat > 0) Tarih = Tarih + " " + saat + " sa";
        if (dk > 0) Tarih = Tarih + " " + dk + " dk";
        return Tarih;
    }

    //----------------------------------------------------FieldToBoolean
    public Boolean FieldToBoolean(object dt)
    {
        try
        {
            // Only the exact text "True", as bool.ToString produces it, is true. "1", "true",
            // DBNull and null are false.
            if (dt.ToString() == "") return false;
            return dt.ToString() == "True";
        }
        catch
        {
            return false;
        }
    }

    //----------------------------------------------------DecimalSeperator
    public string DecimalSeperator()
    {
        // Taken from the current culture: "," for Turkish, "." for English (US).
        System.Globalization.NumberFormatInfo currentdecimal = System.Globalization.CultureInfo.CurrentCulture.NumberFormat;

        string cv = currentdecimal.NumberDecimalSeparator;
        return cv;
    }

    //----------------------------------------------------FieldToFloat
    public double FieldToFloat(object dt)
    {
        try
        {
            // Parses with the current culture. DBNull (empty text), null and unparsable text give
            // 0.
            if (dt.ToString() == "") return 0;
            return Convert.ToDouble(dt.ToString());
        }
        catch
        {
            return 0;
        }
    }

    //----------------------------------------------------FieldToDateTime
    public DateTime FieldToDateTime(object dt)
    {
        try
        {
            // 01.01.1900, parsed with the current culture, marks an empty or invalid date.
            // TarihBos returns the same value for comparisons.
            if (dt.ToString() == "") return (Convert.ToDateTime("01.01.1900"));
            return Convert.ToDateTime(dt.ToString());
        }
        catch
        {
            return (Convert.ToDateTime("01.01.1900"));
        }
    }

    //----------------------------------------------------TarihBos
    public DateTime TarihBos()
    {
        return (Convert.ToDateTime("01.01.1900"));
    }

    //----------------------------------------------------FieldToint
    public int FieldToInt(object dt)
    {
        try
        {
            // Rounds through a "##0" format, so 2.5 gives 3 and 2.4 gives 2. Values outside the
            // int range make Convert throw and give 0.
            return Convert.ToInt32(FieldToFloat(dt).ToString("##0"));
        }
        catch
        {
            return 0;
        }
    }

    //----------------------------------------------------Bölme
    public double Bolme(double pay, double payda)
    {
        // A zero numerator or denominator gives 0 instead of infinity or NaN.
        if (pay == 0 || payda == 0) return 0;
        return pay / payda;
    }

    //----------------------------------------------------IsNumeric
    public static bool IsNumeric(object Expression)
    {
        bool isNum;

        // Numeric primitives pass directly. Other values pass when their text parses as a double
        // in the current culture, so whether "1,5" counts depends on the culture.
        if (Expression == null || Expression is DateTime || Expression is Boolean)
            isNum = false;

        else
        {
            if (Expression is short || Expression is int || Expression is long || Expression is decimal || Expression is float || Expression is double)
            {
                isNum = true;
            }
            else
            {
                try
                {
                    if (Expression is string)
                        double.Parse(Expression as string);
                    else
                        double.Parse(Expression.ToString());
                    isNum = true;
                }
                catch
                {
                    isNum = false;
                }
            }
        }

        return isNum;
    }

    //----------------------------------------------------StrtoFloat
    public double StrToFloat(string str)
    {
        if (str == null)
            str = "";
        try
        {
            // A lone "-" or "--" counts as 0. This check runs before trimming, so text such as " -
            // " fails the parse instead and also gives 0.
            if (str == "-" || str == "--")
                str = "0";
            str = str.Trim();
            if (str == "" | str == "Infinity")
                return 0;
            else
                return Convert.ToDouble(str);
        }
        catch
        {
            return 0;
        }
    }

    //----------------------------------------------------StrtoFloat
    public double StrToFloatWithDesSep(string str)
    {
        if (str == null)
            str = "";
        try
        {
            if (str == "-" || str == "--")
                str = "0";
            str = str.Trim();
            // Both '.' and ',' become the culture's decimal separator, so "12.5" and "12,5" read
            // the same in any culture. A value with both a thousands mark and a decimal mark ends
            // up with two separators, fails to parse and gives 0.
            str = str.Replace(".", DecimalSeperator());
            str = str.Replace(",", DecimalSeperator());
            if (str == "" | str == "Infinity")
                return 0;
            else
                return Convert.ToDouble(str);
        }
        catch
        {
            return 0;
        }
    }

    //----------------------------------------------------BooleanToStr
    public string BooleanToStr(Boolean Value)
    {
        try
        {
            if (Value) return "1";
            else return ("0");
        }
        catch
        {
            return ("0");
        }
    }

    //----------------------------------------------------StrToBoolean
    public Boolean StrToBoolean(string Value)
    {
        try
        {
            // Only "1" is true, matching BooleanToStr; FieldToBoolean uses "True" instead.
            if (Value == "1") return true;
            return false;
        }
        catch
        {
            return false;
        }
    }

    //----------------------------------------------------StrToDateTime
    public DateTime StrToDateTime(string Deger)
    {
        try
        {
            if (Deger == "") return (Convert.ToDateTime("01.01.1900"));
            return Convert.ToDateTime(Deger);
        }
        catch
        {
            return (Convert.ToDateTime("01.01.1900"));
        }
    }

    //----------------------------------------------------StrToint
    public int StrToInt(string str)
    {
        try
        {
            // Goes through StrToFloat and a "##0" format, so fractional text rounds (12.7 in the
            // culture's notation gives 13), and unparsable or out-of-range text gives 0. This is
            // how a NULL from SQL MAX reads as 0 in the ITEMNO queries.
            if (str == "")
                return 0;
            return Convert.ToInt32(StrToFloat(str).ToString("##0"));
        }
        catch
        {
            return 0;
        }
    }

    //----------------------------------------------------Parametreli SqlParams
    public SqlDataAdapter CreateDataAdaptor(SqlDataAdapter daSource, String Selsql)
    {
        // The select command comes from CreateCommand. SqlCommandBuilder derives the INSERT from
        // that SELECT, so Selsql must read from a single table.
        SqlCommand myCommand = CreateCommand(Selsql, null);

        daSource.SelectCommand = myCommand;

        SqlCommandBuilder cb = new SqlCommandBuilder(daSource);

        daSource.InsertCommand = cb.GetInsertCommand();

        return daSource;
    }

    //----------------------------------------------------GetParameterValue
    public SqlParameter GetParamValue(ArrayList SqlParams, string ParameterName)
    {
        Boolean var = false;
        SqlParameter SqlPar = new SqlParameter();
        // Names are matched with "@" in front, the way AddParams_ stores them; returns null when
        // the name is absent.
        foreach (SqlParameter dr in SqlParams)
        {
            if (dr.ParameterName == "@" + ParameterName)
            {
                SqlPar = dr;
                var = true;
                break;
            }
        }
        if (var) return SqlPar;
        else
            return null;
    }

    //----------------------------------------------------AddParams_
    public void AddParams_(ArrayList SqlParams, string ParameterName, object Value)
    {
        Boolean var = false;
        SqlParameter SqlPar = new SqlParameter();
        // Updates the value of an existing parameter with the same name instead of adding a second
        // one, so a list can be reused with new values, as GetStockData does for the shortened
        // barcode. Callers pass names without "@"; InsertTable_ and UpdateTable_ strip it again to
        // get column names.
        foreach (SqlParameter dr in SqlParams)
        {
            if (dr.ParameterName == "@" + ParameterName)
            {
                SqlPar = dr;
                var = true;
                break;
            }
        }
        SqlPar.ParameterName = "@" + ParameterName;
        SqlPar.Value = Value;
        if (!var) SqlParams.Add(SqlPar);
    }

    //----------------------------------------------------AddParams_
    public void AddParams_(ArrayList SqlParams, string ParameterName, object Value, SqlDbType VDbType)
    {
        // Sets the SQL type explicitly as well as name and value.
        SqlParameter SqlPar = new SqlParameter();
        foreach (SqlParameter dr in SqlParams)
        {
            if (dr.ParameterName == "@" + ParameterName)
                SqlPar = dr;
        }
        SqlPar.ParameterName = "@" + ParameterName;

        SqlPar.SqlDbType = VDbType;
        SqlPar.Value = Value;
        SqlParams.Add(SqlPar);
    }

    //----------------------------------------------------AddParameterValue_
    public void AddParameterValue_(string ParameterName, object Value, SqlDbType dbType, int size, ArrayList SqlParams)
    {
        // The name is used exactly as given, with no "@" added, and Size is set from size.
        SqlParameter par = new SqlParameter();
        par.ParameterName = ParameterName;
        par.Value = Value;
        par.Size = size;

        SqlParams.Add(par);
    }

    /// <summary>
    /// Shared transaction on dbGlobal. While HasTrans_ is set, CreateCommand attaches it to every
    /// command, so all statements between BeginTransaction and CommitTransaction or
    /// RollBackTransaction join it.
    /// </summary>
    public SqlTransaction VTransaction = null;
    public Boolean HasTrans_ = false;

    //----------------------------------------------------Transaction
    public void BeginTransaction()
    {
        // Connects first if needed. If the connection is still not open, no transaction starts and
        // HasTrans_ stays false, so later commands run outside any transaction.
        if (!hasActiveConnection()) Connectdb();

        if (hasActiveConnection())
        {
            VTransaction = dbGlobal.BeginTransaction();
            HasTrans_ = true;
        }

    }

    //----------------------------------------------------Connectdb
    public Boolean Connectdb()
    {
        try
        {
            // Builds the connection string from the fields GetSystemIni fills. An existing
            // connection takes the new string only while it is closed, because SqlConnection
            // refuses a change on an open connection.
            SqlConnectionString = string.Format(@"Data Source={0};Initial Catalog={1};User Id={2};Password={3};Connection Timeout=3;Workstation ID={4}", ServerName, DatabaseName, Sqluser, Sqlpass, CihazAciklama);
            if (dbGlobal == null)
                dbGlobal = new SqlConnection(SqlConnectionString);
            else if (dbGlobal.State == ConnectionState.Closed)
                dbGlobal.ConnectionString = SqlConnectionString;
            // A loopback or link-local local address counts as no network: the method returns
            // false without changing Online or ServerConnect.
            if (GetIPAddress().Contains("127.0") || GetIPAddress().Contains("169.254"))
                return false;
            if (ServerName == null) return false;
            // Pings the host that GetServerIP extracts. No reply marks the session offline, closes
            // dbGlobal and returns false.
            if (!Ping(GetServerIP(ServerName)))
            {
                WriteLog("Connection Hata Ping ");
                Online = false;
                ServerConnect = false;
                dbGlobal.Close();
                return false;
            }

            if (dbGlobal.State != ConnectionState.Open)
            {
                dbGlobal.Open();
                // Runs only right after a fresh open. dbGlobal is already open, so CreateCommand
                // inside RunCommand_ does not call Connectdb again. With ANSI_WARNINGS OFF, SQL
                // Server truncates over-long strings on insert instead of raising an error.
                RunCommand_("SET ANSI_WARNINGS OFF", null);
            }

            // The period is looked up only while it is unknown. SetServerPeriodID queries over the
            // connection just opened.
            if (Cperiodid == 0) SetServerPeriodID();
            Online = true;
            ServerConnect = true;
            return true;
        }
        catch (SqlException ex)
        {
            WriteLog("Connection Hata Sql : " + ex.Message);
            Online = false;
            ServerConnect = false;
            return false;
        }

        catch (Exception e)
        {
            WriteLog("Connection Hata : " + e.Message);
            Online = false;
            ServerConnect = false;
            return false;
        }

    }

    //----------------------------------------------------
    public void CommitTransaction()
    {
        // Clears the flag even when there was no transaction, so CreateCommand stops attaching
        // VTransaction; the transaction object itself is kept.
        if (HasTrans_)
            VTransaction.Commit();
        HasTrans_ = false;
    }

    //----------------------------------------------------
    public void RollBackTransaction()
    {
        if (HasTrans_)
            VTransaction.Rollback();
        HasTrans_ = false;
    }

    //----------------------------------------------------CreateCommand
    public SqlCommand CreateCommand(string sqlString, ArrayList SqlParams)
    {
        return CreateCommand(sqlString, CommandType.Text, SqlParams);
    }
    //----------------------------------------------------CreateCommand
    private SqlCommand CreateCommand(string sqlString, CommandType commandType, ArrayList SqlParams)
    {
        String SAcikHalde = "";
        try
        {
            // Reconnects on demand, so the first command of a session, or the first after a drop,
            // opens dbGlobal through Connectdb.
            if (!hasActiveConnection()) Connectdb();
            using (SqlCommand cmd = new SqlCommand())
            {
                cmd.CommandTimeout = 500;
                cmd.CommandType = commandType;
                cmd.Connection = dbGlobal;
                if (HasTrans_) cmd.Transaction = VTransaction;
                cmd.CommandText = sqlString;
                // Parameters are copied only when the SQL text contains '@'. Then every parameter
                // in the list is added by name and value, whether or not the text uses it.
                if (sqlString.Contains("@"))
                {
                    if (SqlParams != null)
                        for (int i = 0; i < SqlParams.Count; i++)
                        {
                            // SAcikHalde records which parameters were copied before a failure,
                            // for the log.
                            SAcikHalde = SAcikHalde + " " + i;
                            SqlParameter s = (SqlParameter)SqlParams[i];
                            cmd.Parameters.Add(s.ParameterName, s.Value);
                        }
                }
                return cmd;
            }
        }
        catch (SqlException ex)
        {
            // Errors are logged and give null. RunCommand_ then turns the null command into a
            // logged, rethrown exception.
            WriteLog("CreateCommandSql : S : " + SAcikHalde + " Sql : " + sqlString + " " + GetSqlAcikHalde(sqlString, SqlParams) + " " + ex.Message);
            return null;
        }
        catch (Exception e)
        {
            WriteLog("CreateCommand : S : " + SAcikHalde + GetSqlAcikHalde(sqlString, SqlParams) + " " + e.Message);
            return null;
        }
    }

    //----------------------------------------------------GetSqlAcikHalde
    public String GetSqlAcikHalde(string sqlString, ArrayList SqlParams)
    {
        try
        {
            // Replaces each parameter name in the text with its value for logging, so "WHERE ID =
            // @ID" with 5 becomes "WHERE ID = 5". Any failure, such as a null value, returns "".
            if (SqlParams != null)
                for (int i = 0; i < SqlParams.Count; i++)
                {
                    sqlString = sqlString.Replace(((SqlParameter)SqlParams[i]).ParameterName, ((SqlParameter)SqlParams[i]).Value.ToString());
                }
            return "GetSqlAcikHalde " + sqlString;
        }
        catch
        {
            return "";
        }
    }

    //----------------------------------------------------RunCommand_
    public string RunCommand_(string sqlString, ArrayList SqlParams)
    {
        using (SqlCommand cmd = CreateCommand(sqlString, SqlParams))
        {
            try
            {
                // Returns "ok;" followed by the affected row count, for example "ok;3".
                int etkilenenSatir = cmd.ExecuteNonQuery();
                return "ok;" + etkilenenSatir;
            }
            catch (SqlException ex)
            {
                WriteLog("RunCommandSql : " + GetSqlAcikHalde(sqlString, SqlParams) + ex.Message);
                // Logs the expanded SQL and rethrows as a plain Exception that carries only the
                // message, so callers cannot catch a SqlException from here.
                throw new Exception(ex.Message);
            }
            catch (InvalidOperationException ex)
            {
                WriteLog("RunCommandSql IOE : " + GetSqlAcikHalde(sqlString, SqlParams) + ex.Message);
                throw new Exception(ex.Message);
            }
            catch (Exception ex)
            {
                WriteLog("RunCommand : " + GetSqlAcikHalde(sqlString, SqlParams) + ex.Message);
                throw new Exception(ex.Message);
            }
        }
    }

    //----------------------------------------------------UpdateTable_
    public string UpdateTable_(string tblname, ArrayList SqlParams, string VWhere)
    {
        string sql = "";
        string acikHali = "";
        try
        {
            // Every parameter becomes a SET column, so VWhere must be literal SQL. Parameters A
            // and B give "UPDATE T SET A = @A,B = @B WHERE ...".
            for (int i = 0; i < SqlParams.Count; i++)
            {
                SqlParameter par = (SqlParameter)SqlParams[i];
                // ToString is called on every value to build the readable name=value list for the
                // error log, so values must be non-null; use DBNull.Value for SQL NULL.
                acikHali = acikHali + " " + par.ParameterName.Replace("@", "") + " = " + par.Value.ToString();
                sql = sql + par.ParameterName.Replace("@", "") + " = " + par.ParameterName;
                if (i < SqlParams.Count - 1)
                    sql += ",";
            }

            sql = "UPDATE " + tblname + " SET " + sql + " WHERE " + VWhere;
            return RunCommand_(sql, SqlParams);
        }
        catch (SqlException ex)
        {
            WriteLog("UpdateTableSql : " + acikHali + "-" + ex.Message);
            throw new Exception(ex.Message);
        }
        catch (Exception ex)
        {
            WriteLog("UpdateTable : " + acikHali + "-" + ex.Message);
            throw new Exception(ex.Message);
        }
    }

    //----------------------------------------------------InsertTable_
    public string InsertTable_(string tblname, ArrayList SqlParams)
    {
        string alanlar = "";
        string degerler = "";
        string acikHali = "";
        try
        {
            // Column names are the parameter names without "@": parameters A and B give "INSERT
            // INTO T (A,B) VALUES (@A,@B)". Values must be non-null for the log text, as in
            // UpdateTable_.
            for (int i = 0; i < SqlParams.Count; i++)
            {
                SqlParameter par = (SqlParameter)SqlParams[i];
                acikHali = acikHali + " " + par.ParameterName.Replace("@", "") + " = " + par.Value.ToString();
                alanlar += par.ParameterName.Replace("@", "");
                degerler += par.ParameterName;
                if (i < SqlParams.Count - 1)
                {
                    alanlar += ",";
                    degerler += ",";
                }
            }

            alanlar = "(" + alanlar + ")";
            degerler = "(" + degerler + ")";
            string sql = "INSERT INTO " + tblname + " " + alanlar + " VALUES " + degerler;
            return RunCommand_(sql, SqlParams);
        }
        catch (SqlException ex)
        {
            WriteLog("InsertTableSql : " + acikHali + "-" + ex.Message);
            throw new Exception(ex.Message);
        }
        catch (Exception ex)
        {
            WriteLog("InsertTable : " + acikHali + "-" + ex.Message);
            throw new Exception(ex.Message);
        }
    }

    //----------------------------------------------------IsFileLocked
    protected virtual bool IsFileLocked(FileInfo file)
    {
        FileStream stream = null;
        try
        {
            // A missing file counts as unlocked. Otherwise the file is locked when an exclusive
            // read-write open throws IOException, and the probe stream is closed again either way.
            if (!file.Exists)
                return false;
            stream = file.Open(FileMode.Open, FileAccess.ReadWrite, FileShare.None);
        }
        catch (IOException)
        {
            return true;
        }
        finally
        {
            if (stream != null)
                stream.Close();
        }
        return false;
    }

    //----------------------------------------------------WriteLog
    public void WriteLog(string msj)
    {
        try
        {
            // Writes to ProgramPath + "LogFile.ini". A locked file drops the message instead of
            // waiting.
            FileInfo logDosyasi = new FileInfo(ProgramPath + "LogFile.ini");
            if (!IsFileLocked(logDosyasi))
            {
                // Past 10,000,000 bytes the file is deleted and the log starts over.
                if (logDosyasi.Exists && logDosyasi.Length > 10000000)
                    logDosyasi.Delete();

                FileStream fs = new FileStream(ProgramPath + "LogFile.ini", FileMode.Append, FileAccess.Write, FileShare.ReadWrite);
                WriteIniFile = new StreamWriter(fs);
                WriteIniFile.AutoFlush = true;
                // Each line gets a dd.MM.yyyy HH:mm:ss stamp, plus the connection state once
                // dbGlobal exists.
                if (dbGlobal == null)
                    WriteIniFile.WriteLine(DateTime.Now.ToString("dd.MM.yyyy HH:mm:ss ") + msj);
                else
                    WriteIniFile.WriteLine(DateTime.Now.ToString("dd.MM.yyyy HH:mm:ss") + " CS:" + dbGlobal.State.ToString() + " " + msj);
            }
        }
        catch (Exception)
        {
            // Errors inside are swallowed, and the writer, which holds the file, is closed in
            // finally.
            if (WriteIniFile != null)
                WriteIniFile.Close();
        }
        finally
        {
            if (WriteIniFile != null)
                WriteIniFile.Close();
        }
    }

    //----------------------------------------------------StokLotlariSilinsin
    public void StokLotlariSilinsin(DataTable dtSecilenLotlar, int VStockId)
    {
        for (int i = 0; i < dtSecilenLotlar.Rows.Count; i++)
        {
            if (StrToInt(dtSecilenLotlar.Rows[i]["STOCKID"].ToString()) == VStockId)
            {
                // Delete followed by AcceptChanges removes the row from the collection, so the
                // index steps back to visit the row that moved into this slot.
                dtSecilenLotlar.Rows[i].Delete();
                i--;
                dtSecilenLotlar.AcceptChanges();
            }
        }
    }

    //----------------------------------------------------GetStockForStockId
    public DataTable GetStockForStockId(string StockId, string DepotID)
    {
        // The depot condition goes into the LEFT JOIN's ON clause, so stock without a balance row
        // in that depot still comes back, with QREM null.
        if (DepotID != "")
            DepotID = " AND C.DEPOTID = " + StrToInt(DepotID);
        // A zero or unparsable id returns null without a query.
        if (StrToInt(StockId) == 0)
            return null;

        // Returns one row per barcode of the stock.
        dsTemp = GetDataTable_("SELECT A.STOCKID, A.UNITID, A.STOCKNO, A.STOCKNAME, C.BAKIYE AS QREM, B.QUANTITY,B.BARCODETYPE, A.FOLLOWLOT, A.VATSALES, A.VATPURCHASE, B.BARCODE  FROM STOCK A, STOCKBARCODES B LEFT OUTER JOIN STOCKDEPOTREM C ON B.COMPANYID = C.COMPANYID AND B.STOCKID = C.STOCKID "
                               + DepotID
                               + " WHERE A.COMPANYID = B.COMPANYID AND A.STOCKID = B.STOCKID AND B.COMPANYID = " + Companyid
                               + " AND B.STOCKID = " + StrToInt(StockId));
        return dsTemp;
    }

    //----------------------------------------------------GetStockData
    public DataTable GetStockData(string VBarkod, string DepotID)
    {
        if (DepotID != "")
            DepotID = " AND C.DEPOTID = " + StrToInt(DepotID);
        // An empty barcode returns null.
        if (VBarkod == "")
            return null;

        // Lookup order: the exact barcode; then, for codes longer than six characters whose first
        // two characters occur in MikBarBas, the first seven characters; then STOCKNO; finally,
        // for lot work with the server reachable, a lot id. The first step that finds rows wins.
        ArrayList sqlParams = new ArrayList();
        AddParams_(sqlParams, "BARCODE", VBarkod);

        dsTemp = GetDataTableForParams_("SELECT A.STOCKID, A.UNITID, A.STOCKNO, A.STOCKNAME, C.BAKIYE AS QREM,B.QUANTITY, B.BARCODETYPE, A.FOLLOWLOT, A.VATSALES, A.VATPURCHASE, B.BARCODE  FROM STOCK A, STOCKBARCODES B LEFT OUTER JOIN STOCKDEPOTREM C ON B.COMPANYID = C.COMPANYID AND B.STOCKID = C.STOCKID "
                                        + DepotID
                                        + " WHERE A.COMPANYID = B.COMPANYID AND A.STOCKID = B.STOCKID AND B.COMPANYID = " + Companyid
                                        + " AND B.BARCODE = @BARCODE ", sqlParams);
        if (dsTemp == null)
            return null;

        if (dsTemp.Rows.Count == 0)
        {
            // Tartılı ürün barkodu ise ilk 7 hane ile aranır
            if (VBarkod.Length > 6)
            {
                // IndexOf searches the comma-separated text: with MikBarBas "27,28",
                // "2800123012345" matches "28" and is tried again as "2800123".
                if (MikBarBas.IndexOf(VBarkod.Substring(0, 2)) != -1)
                {
                    VBarkod = VBarkod.Substring(0, 7);
                    // Reuses the list; AddParams_ replaces the value of @BARCODE in place.
                    AddParams_(sqlParams, "BARCODE", VBarkod);
                    dsTemp = GetDataTableForParams_("SELECT A.STOCKID, A.UNITID, A.STOCKNO, A.STOCKNAME, C.BAKIYE AS QREM,B.QUANTITY, B.BARCODETYPE, A.FOLLOWLOT, A.VATSALES, A.VATPURCHASE, B.BARCODE  FROM STOCK A, STOCKBARCODES B LEFT OUTER JOIN STOCKDEPOTREM C ON B.COMPANYID = C.COMPANYID AND B.STOCKID = C.STOCKID "
                                                    + DepotID
                                                    + " WHERE A.COMPANYID = B.COMPANYID AND A.STOCKID = B.STOCKID AND A.COMPANYID = " + Companyid
                                                    + " AND B.BARCODE = @BARCODE ", sqlParams);
                }
            }
        }

        if (dsTemp.Rows.Count == 0)
        {
            dsTemp = GetDataTableForParams_("SELECT A.STOCKID, A.UNITID, A.STOCKNO, A.STOCKNAME, C.BAKIYE AS QREM,0 QUANTITY,0 BARCODETYPE, A.FOLLOWLOT, A.VATSALES, A.VATPURCHASE, '' BARCODE  FROM STOCK A LEFT OUTER JOIN STOCKDEPOTREM C ON A.COMPANYID = C.COMPANYID AND A.STOCKID = C.STOCKID "
                                            + DepotID
                                            + " WHERE A.COMPANYID = " + Companyid
                                            + " AND A.STOCKNO = @BARCODE ", sqlParams);
        }

        if (dsTemp == null)
            return null;

        if (dsTemp.Rows.Count == 0)
        {
            if (LotluIslem)
            {
                if (ServerBaglantisiVar())
                {
                    dsTemp = GetDataTableForParams_("SELECT A.STOCKID, A.UNITID, A.STOCKNO, A.STOCKNAME, A.QREM,B.QUANTITY, 0 BARCODETYPE, A.FOLLOWLOT, A.VATSALES, A.VATPURCHASE, '' BARCODE FROM STOCK A, STOCKLOTS B  WHERE A.COMPANYID = B.COMPANYID  AND A.STOCKID = B.STOCKID  AND A.COMPANYID = " + Companyid
                                                    + " AND B.STOCKLOTSID = @BARCODE", sqlParams);
                }
            }
        }
        return dsTemp;
    }

    //----------------------------------------------------GetStokSonAlis
    public double GetStokSonAlis(int StockId, int Depo)
    {
        // Last purchase price: the newest TRANSDATE among entries (QENTRY > 0) with root 201 or
        // 301 for this stock and depot. No such row gives 0.
        DataTable dtTemp = GetDataTable_("SELECT TOP 1 PRICE FROM STOCKTRANS WITH (NOLOCK) WHERE STOCKID=" + StockId.ToString()
                                         + "AND DEPOTID=" + Depo.ToString()
                                         + " AND COMPANYID=" + Companyid.ToString()
                                         + " AND ROOT IN(201,301)  AND QENTRY >0 ORDER BY TRANSDATE DESC");
        try
        {
            if (KayıtVarmi(dtTemp))
                return FieldToFloat(dtTemp.Rows[0]["PRICE"]);
            return 0;
        }
        finally
        {
            if (dtTemp != null)
                dtTemp.Dispose();
        }
    }

    //----------------------------------------------------GetStokFifoPrice
    public double GetStokFifoPrice(int StockId, int Gradeid, int DepotId, DateTime TransDate, DateTime InsertDate)
    {
        // Server-side FIFO costing over STOCKTRANS for the company and stock, up to TransDate and
        // InsertDate and without root 304 rows. Each exit, oldest first, consumes the entries that
        // still have unconsumed quantity, in order, and adds consumed quantity x entry price to
        // its COST. Entries of 10 at 5 and 10 at 7 followed by an exit of 15 cost 10x5 + 5x7 = 85,
        // so 85/15 ≈ 5.67 is returned.
        DataTable dtTemp = GetDataTable_(" DECLARE @STOCKID    int,        @TRANSDATE   smalldatetime,        @ITEMNO      smallint,        @QEXIT float,        @PRICE float,        @CIKILAN     FLOAT,        @KALAN FLOAT,        @COST  NUMERIC(18,5),        @COSTLIFO NUMERIC(18,5),        @SATIRCIKILAN NUMERIC(18,5),        @SENDERINSERTDATE DATETIME,        @SENDERSTOCKID INTEGER,        @SENDERTRANSDATE DATETIME,        @SENDERCOMPANYID INTEGER   SELECT @SENDERCOMPANYID = "
            + Companyid
            + ",        @SENDERSTOCKID = "
            + StockId
            + ",        @SENDERTRANSDATE = CONVERT(DATETIME, '"
            + TransDate.ToString("dd.MM.yyyy")
            + "', 104),        @SENDERINSERTDATE = CONVERT(DATETIME, '"
            + InsertDate.ToString("dd.MM.yyyy")
            + "', 104)  SELECT ROW_NUMBER() OVER (ORDER BY TRANSDATE, INSERTDATE) ROWNO, STOCKID, TRANSDATE, ITEMNO, QENTRY ,QEXIT,PRICE,INSERTDATE, CAST(0 AS FLOAT) AS CIKILAN, CAST(0 AS FLOAT) AS KALAN, CAST(0 AS DECIMAL(18,2)) AS COST INTO #FIFO FROM STOCKTRANS WITH (NOLOCK)  WHERE COMPANYID = @SENDERCOMPANYID AND STOCKID  =  @SENDERSTOCKID AND TRANSDATE <= @SENDERTRANSDATE AND INSERTDATE <= @SENDERINSERTDATE AND ROOT <> 304 ORDER BY TRANSDATE, INSERTDATE  DECLARE @ESTOCKID int,        @ETRANSDATE  smalldatetime,        @EITEMNO smallint,        @EQENTRY float,        @EPRICE      float,        @ECIKILAN    FLOAT,        @EKALAN      NUMERIC(18,2),        @ECOST NUMERIC(18,2),        @COSTTOTAL NUMERIC(18,2)                                                                                    DECLARE CurrLIFO SCROLL CURSOR FOR  SELECT STOCKID, TRANSDATE, ITEMNO, QEXIT, CIKILAN, KALAN, COST  FROM #FIFO WHERE QEXIT > 0  ORDER BY TRANSDATE, INSERTDATE OPEN CurrLIFO  FETCH FIRST FROM CurrLIFO INTO @STOCKID, @TRANSDATE, @ITEMNO, @QEXIT, @CIKILAN, @KALAN, @COST  WHILE @@FETCH_STATUS = 0 BEGIN   DECLARE CurrELIFO SCROLL CURSOR FOR      SELECT STOCKID, TRANSDATE, ITEMNO, QENTRY, PRICE, CIKILAN, KALAN, COST      FROM #FIFO      WHERE QENTRY > 0 AND CIKILAN < QENTRY AND TRANSDATE <= @TRANSDATE      ORDER BY ROWNO   OPEN CurrELIFO   FETCH FIRST FROM CurrELIFO INTO @ESTOCKID, @ETRANSDATE, @EITEMNO, @EQENTRY, @EPRICE, @ECIKILAN,@EKALAN, @ECOST    WHILE @@FETCH_STATUS = 0 AND  @CIKILAN <> @QEXIT   BEGIN     if (@QEXIT - @CIKILAN) > (@EQENTRY - @ECIKILAN)      begin       SELECT @SATIRCIKILAN = (@EQENTRY - @ECIKILAN)       SELECT @ECIKILAN = @ECIKILAN + @SATIRCIKILAN       SELECT @CIKILAN = @CIKILAN + @SATIRCIKILAN     end     else     begin       SELECT @SATIRCIKILAN = (@QEXIT-@CIKILAN)       SELECT @ECIKILAN = @ECIKILAN + @SATIRCIKILAN       SELECT @CIKILAN = @CIKILAN + @SATIRCIKILAN     end      UPDATE #FIFO        SET CIKILAN = @ECIKILAN,            KALAN   = QENTRY - @ECIKILAN      WHERE STOCKID = @ESTOCKID      AND TRANSDATE = @ETRANSDATE      AND ITEMNO = @EITEMNO          UPDATE #FIFO        SET CIKILAN =  @CIKILAN,            KALAN = QEXIT - @CIKILAN,            COST = COST + @SATIRCIKILAN * @EPRICE      WHERE STOCKID = @STOCKID      AND TRANSDATE = @TRANSDATE      AND ITEMNO = @ITEMNO     FETCH NEXT FROM CurrELIFO INTO @ESTOCKID, @ETRANSDATE,@EITEMNO, @EQENTRY, @EPRICE, @ECIKILAN,@EKALAN, @ECOST    END   CLOSE CurrELIFO   DEALLOCATE CurrELIFO   FETCH NEXT FROM CurrLIFO INTO @STOCKID, @TRANSDATE,@ITEMNO, @QEXIT, @CIKILAN,@KALAN, @COST END UPDATE #FIFO  SET KALAN = QENTRY - CIKILAN WHERE QENTRY > 0 CLOSE CurrLIFO DEALLOCATE CurrLIFO SELECT TOP 1 CASE WHEN CIKILAN = 0 THEN 0 ELSE COST / CIKILAN END PRICE FROM #FIFO ORDER BY ROWNO DESC DROP TABLE #FIFO");
        // The result is COST/CIKILAN of the newest row. Entry rows carry no COST, so the price is
        // non-zero only when the latest row is an exit. Both dates are sent as dd.MM.yyyy text and
        // read with style 104, so only their day part counts.
        try
        {
            if (KayıtVarmi(dtTemp))
                return FieldToFloat(dtTemp.Rows[0]["PRICE"]);
        }
        finally
        {
            if (dtTemp != null)
                dtTemp.Dispose();
        }
        return 0;
    }

    //----------------------------------------------------KarakterTamamla
    public string KarakterTamamla(string STR, string chr, int kactane, bool SonunaEkle)
    {
        string dolgu = "";
        string sonuc = "";
        // Builds kactane copies of chr and puts them before STR, or after it when SonunaEkle is
        // set: ("42","0",4,false) gives "000042". A count of 0 or less adds nothing.
        for (int i = 0; i < kactane; i++)
            dolgu += chr;

        if (!SonunaEkle)
        {
            dolgu += STR;
            sonuc = dolgu;
        }
        else
        {
            STR += dolgu;
            sonuc = STR;
        }
        return sonuc;
    }

    //----------------------------------------------------GetSifre
    public string GetSifre(string PassWord, string Islem)
    {
        if (PassWord == "")
            return "";

        string sonuc = "";
        // Shifts each character code up by 128 when Islem is "E" and down by 128 otherwise, so the
        // two modes undo each other: 'A' (65) becomes character 193 and back. An empty input
        // returns "".
        for (int i = 0; i < PassWord.Length; i++)
        {
            if (Islem == "E")
                sonuc += ((char)(PassWord[i] + 128)).ToString();
            else
                sonuc += ((char)(PassWord[i] - 128)).ToString();
        }
        return sonuc;
    }

    //----------------------------------------------------SetNullFields
    public void SetNullFields(ref DataTable dt)
    {
        // Replaces empty (DBNull) values with 0 in the columns IsNumberField accepts; other
        // columns are left alone.
        for (int i = 0; i < dt.Rows.Count; i++)
        {
            for (int j = 0; j < dt.Columns.Count; j++)
            {
                if (IsNumberField(dt.Columns[j]))
                {
                    if (dt.Rows[i][dt.Columns[j].ColumnName].ToString() == "")
                        dt.Rows[i][dt.Columns[j].ColumnName] = 0;
                }
            }
        }
    }

    //----------------------------------------------------ComboDoldur_
    public void ComboDoldur_(ComboBox cbCombo, string VSql, string DisplayMember, string ValueMember)
    {
        DataTable dtTemp = GetDataTable_(VSql);
        // Display and value members are set before the data source, so binding uses them from the
        // first item on.
        cbCombo.DisplayMember = DisplayMember;
        cbCombo.ValueMember = ValueMember;
        cbCombo.DataSource = dtTemp;
    }

    //----------------------------------------------------ReadFile
    public byte[] ReadFile(string sPath)
    {
        byte[] data = null;
        FileInfo fInfo = new FileInfo(sPath);
        // Reads the whole file in one call. The length is cast to int, so files must stay under 2
        // GB.
        long numBytes = fInfo.Length;
        FileStream fStream = new FileStream(sPath, FileMode.Open, FileAccess.Read);
        BinaryReader br = new BinaryReader(fStream);
        data = br.ReadBytes((int)numBytes);
        fStream.Close();
        br.Close();
        fStream.Dispose();
        return data;
    }

    //----------------------------------------------------GetDataTableForParams_
    public DataTable GetDataTableForParams_(string sqlCommand, ArrayList SqlParams)
    {
        using (DataSet ds = new DataSet())
        using (SqlDataAdapter da = new SqlDataAdapter())
        using (SqlCommand cmd = CreateCommand(sqlCommand, SqlParams))
        {
            try
            {
                da.SelectCommand = cmd;
                // A closed connection returns null without filling. SQL and other errors are
                // logged with the SQL text and also return null, so callers get null rather than
                // an exception.
                if (dbGlobal.State != ConnectionState.Closed)
                {
                    da.Fill(ds);
                    return ds.Tables[0];
                }
                return null;
            }
            catch (SqlException ex)
            {
                WriteLog("DataTable getirmede hata Sql : " + sqlCommand + " = " + ex.Message);
                return null;
            }
            catch (InvalidOperationException ex)
            {
                WriteLog("Dataset getirmede hata IOE : " + sqlCommand + " = " + ex.Message);
                return null;
            }
            catch (Exception ex)
            {
                WriteLog("Dataset getirmede hata : " + sqlCommand + " = " + ex.Message);
                return null;
            }
        }
    }

    //----------------------------------------------------SetPivotSqlIn
    public string SetPivotSqlIn(string tablename, string Column)
    {
        string sonuc = "";
        // Builds a bracketed, comma-separated list of the column's values for a PIVOT IN clause:
        // values A, B and C give "[A],[B],[C]". An empty table gives "".
        DataTable dtTemp = GetDataTable_("SELECT  " + Column + " FROM " + tablename);
        for (int i = 0; i < dtTemp.Rows.Count; i++)
        {
            sonuc = sonuc + "[" + dtTemp.Rows[i][Column].ToString() + "]";
            if (i != dtTemp.Rows.Count - 1)
                sonuc += ",";
        }
        return sonuc;
    }

    //----------------------------------------------------GetDataTable_
    public DataTable GetDataTable_(string sqlCommand)
    {
        return GetDataTableForParams_(sqlCommand, null);
    }

    //----------------------------------------------------GetScalarValue
    public object GetScalarValue(string sqlString)
    {
        // Returns the first column of the first row, or null when there are no rows.
        SqlCommand cmd = CreateCommand(sqlString, null);
        object sonuc = cmd.ExecuteScalar();
        return sonuc;
    }

    //----------------------------------------------------hasActiveConnection
    private bool hasActiveConnection()
    {
        return dbGlobal != null && dbGlobal.State == ConnectionState.Open;
    }

    //----------------------------------------------------AddParameterValue
    public void AddParameterValue(string p)
    {
        throw new Exception("The method or operation is not implemented.");
    }

    //----------------------------------------------------GetTableMaxValue_
    public int GetTableMaxValue_(string tblname, string fieldname)
    {
        int GetTableMax;
        try
        {
            GetTableMax = 0;
            // Next id as MAX+1 under a TABLOCKX hint. On an empty table MAX returns one NULL row,
            // which reads as 0 and gives 1. Any error is logged and returns -1.
            DataTable dtMax = GetDataTable_("SELECT MAX(" + fieldname + ") MAXVALUE FROM " + tblname + " WITH (TABLOCKX) ");
            if (dtMax.Rows.Count == 0) GetTableMax = 1;
            else
                GetTableMax = StrToInt(dtMax.Rows[0]["MAXVALUE"].ToString()) + 1;
            return GetTableMax;
        }
        catch (SqlException ex) { WriteLog("GetTableMaxValue Sql : " + ex.Message); }
        catch (Exception ex) { WriteLog("GetTableMaxValue: " + ex.Message); }
        return -1;
    }

    //----------------------------------------------------GetNextNo
    public string GetNextNo(String tmpNo)
    {
        string x;
        string DevamNo = "";
        string sYeniVal = "";
        int i = tmpNo.Length;
        // Collects the trailing digits from the right. A 0 is taken only as the very last
        // character, so the run stops at the first 0 inside the number.
        while (i > 0)
        {
            if (tmpNo[i - 1].ToString() == "1" | tmpNo[i - 1].ToString() == "2" | tmpNo[i - 1].ToString() == "3" | tmpNo[i - 1].ToString() == "4" | tmpNo[i - 1].ToString() == "5" | tmpNo[i - 1].ToString() == "6" | tmpNo[i - 1].ToString() == "7" | tmpNo[i - 1].ToString() == "8" | tmpNo[i - 1].ToString() == "9" | (tmpNo.Length == i & tmpNo[i - 1].ToString() == "0"))
            {
                DevamNo = tmpNo[i - 1] + DevamNo;
            }
            else break;
            i--;
        }

        x = tmpNo.Substring(0, i);
        // Increments the run. When it gains a digit, one trailing '0' is dropped from the prefix
        // to keep the width: "INV0099" splits into "INV00" and "99", 100 is longer, so the result
        // is "INV0" + "100" = "INV0100". "A5" gives "A6", and text without trailing digits comes
        // back unchanged.
        if (DevamNo != "") sYeniVal = Convert.ToString(StrToInt(DevamNo) + 1);
        if (x != "")
        {
            if (sYeniVal.Length > DevamNo.Length)
                if (x[x.Length - 1] == System.Convert.ToChar("0"))
                    x = x.Substring(0, x.Length - 1);
        }
        return (x + sYeniVal);
    }

    //----------------------------------------------------GetTableMaxNo
    public string GetTableMaxNo(String tblname, String fieldname, String WhereString)
    {
            string Q, sGetTableMax;
            DataTable VTemp;
            try
            {
                sGetTableMax = "";
                // MAX over text compares character by character, so "999" would beat "1000".
                // Limiting the search to the longest values first makes "1000" the maximum.
                if (WhereString == "")
                {
                    Q = "SELECT MAX(" + fieldname + ") MAXFIELD  FROM " + tblname + " (NOLOCK) ";
                    Q = Q + " WHERE LEN(" + fieldname + ") = (SELECT MAX(LEN(" + fieldname + ")) FROM " + tblname + " (NOLOCK) )";

                }
                else
                {
                    Q = "SELECT MAX(" + fieldname + ") MAXFIELD  FROM " + tblname + " (NOLOCK) WHERE " + WhereString;
                    Q = Q + " AND LEN(" + fieldname + ") = (SELECT MAX(LEN(" + fieldname + ")) FROM " + tblname + " (NOLOCK) WHERE " + WhereString + ")";
                }

                VTemp = GetDataTable_(Q);
                if (VTemp.Rows.Count > 0)
                    sGetTableMax = GetNextNo(VTemp.Rows[0]["MAXFIELD"].ToString());
                else
                    sGetTableMax = "";
                // An empty table gives a NULL MAX, which reads as "", so numbering starts at
                // "00000001". Errors return "".
                if (sGetTableMax == "")
                {
                    sGetTableMax = "00000001";
                }

                return sGetTableMax;
            }
            catch (SqlException ex) { WriteLog("GetTableMaxNo Sql : " + ex.Message); }
            catch (Exception ex) { WriteLog("GetTableMaxNo: " + ex.Message); }
            return "";
    }

    //----------------------------------------------------GetDate
    public DateTime GetDate()
    {
        DateTime Date = GetDateTime();
        try
        {
            // Keeps only the date by formatting and reparsing with the current culture's short
            // date; the time becomes midnight.
            Date = StrToDateTime(Date.ToShortDateString());
        }
        catch
        {
        }
        return Date;
    }

    //----------------------------------------------------GetDateTime
    public DateTime GetDateTime()
    {
        System.DateTime Date = System.DateTime.Now;
        // Local time with the whole milliseconds removed, so 10:15:30.789 becomes 10:15:30.
        return Date.AddMilliseconds(-1 * Date.Millisecond);
    }

    //----------------------------------------------------SetServerSnFarki
    public void SetServerSnFarki()
    {
        DataTable dtTemp;
        DateTime serverUtc;
        if (!ServerBaglantisiVar()) return;
        try
        {
            // Reads the server's UTC date and time as separate numbers, so no date text has to be
            // parsed.
            dtTemp = GetDataTable_("SELECT DATEPART(YEAR, GETUTCDATE()) YIL, DATEPART(MONTH, GETUTCDATE()) AY, DATEPART(DAY, GETUTCDATE()) GUN, DATEPART(HOUR, GETUTCDATE()) SAAT, DATEPART(MINUTE, GETUTCDATE()) DK, DATEPART(SECOND, GETUTCDATE()) SN");
            serverUtc = new DateTime(
                StrToInt(dtTemp.Rows[0]["YIL"].ToString()),
                StrToInt(dtTemp.Rows[0]["AY"].ToString()),
                StrToInt(dtTemp.Rows[0]["GUN"].ToString()),
                StrToInt(dtTemp.Rows[0]["SAAT"].ToString()),
                StrToInt(dtTemp.Rows[0]["DK"].ToString()),
                StrToInt(dtTemp.Rows[0]["SN"].ToString()));
            // A year after 2009 serves as the sanity check. ServerSnFarki is server UTC minus
            // local UTC in seconds, for example +5 when the server is five seconds ahead, and
            // ServerZaman keeps the UTC value.
            if (serverUtc.Year > 2009)
            {
                ServerSnFarki = (serverUtc - System.DateTime.UtcNow).TotalSeconds;
                ServerZaman = serverUtc;
                ServerZamanAldi = true;
            }
            else
                ServerZamanAldi = false;
        }
        catch
        {
            ServerZamanAldi = false;
            ServerSnFarki = 0;
            ServerZaman = DateTime.Now;
        }
    }

    //----------------------------------------------------
    public Boolean AktarilmamisDataVarmi(String TabloAdi, ref int Adet, ref String toplam)
    {

        Adet = 0;
        toplam = "0";
        Boolean Sonuc = false;

        DataTable dtLocal;
        // Counts rows and sums TOTAL for the company's id and for its negated id.
        dtLocal = GetDataTable_("SELECT COUNT(*) AS SAYI,SUM(TOTAL) TOTAL FROM " + TabloAdi + " WHERE " + CompanyWhere() + " OR COMPANYID = -" + Companyid);
        try
        {
            if (StrToInt(dtLocal.Rows[0]["SAYI"].ToString()) > 0)
            {
                Sonuc = true;
                Adet = StrToInt(dtLocal.Rows[0]["SAYI"].ToString());
                toplam = dtLocal.Rows[0]["TOTAL"].ToString();
            }
        }
        finally
        {
            if (dtLocal != null)
                dtLocal.Dispose();
        }
        if (TabloAdi == "ACTRECEIPT")
        {
            // AND binds tighter than OR, so rows with the negated company id are counted whatever
            // their payment type or cash id.
            dtLocal = GetDataTable_("SELECT COUNT(*) AS SAYI,SUM(TOTAL) TOTAL FROM  INVOICE WHERE " + CompanyWhere() +
                                    " AND PAYMENTTYPE=5001 AND CASHID>0 OR COMPANYID = -" + Companyid);
            try
            {
                if (StrToInt(dtLocal.Rows[0]["SAYI"].ToString()) > 0)
                {
                    Sonuc = true;
                    Adet = Adet + StrToInt(dtLocal.Rows[0]["SAYI"].ToString());
                    // Adds these invoices to the ACTRECEIPT count and sum.
                    toplam = (StrToFloat(toplam) + StrToFloat(dtLocal.Rows[0]["TOTAL"].ToString())).ToString();
                }
            }
            finally
            {
                if (dtLocal != null)
                    dtLocal.Dispose();
            }

        }
        return Sonuc;
    }

    //----------------------------------------------------IsNumberField
    public Boolean IsNumberField(DataColumn dc)
    {
        // Int16, Int32, Int64, Double and Decimal columns count as numeric, matched by .NET type
        // name.
        if ((dc.DataType.Name == "Int32") ||
            (dc.DataType.Name == "Int16") ||
            (dc.DataType.Name == "short") ||
            (dc.DataType.Name == "int") ||
            (dc.DataType.Name == "Int64") ||
            (dc.DataType.Name == "float") ||
            (dc.DataType.Name == "Double") ||
            (dc.DataType.Name == "Decimal")
          ) return true; else return false;
    }

    //----------------------------------------------------KarsilikliAlanYaz
    public void KarsilikliAlanYaz(DataRow Source, DataRow Dest)
    {
        int j;
        String FieldName;
        // Sets numeric destination columns to 0 and string columns to "" first, so columns the
        // source lacks end up zero or empty rather than null; columns of other types keep their
        // value.
        for (j = 0; j < Dest.Table.Columns.Count; j++)
        {
            FieldName = Dest.Table.Columns[j].ColumnName;
            if (Dest.Table.Columns[j].DataType.Name == "Int32") Dest[FieldName] = 0;
            if (Dest.Table.Columns[j].DataType.Name == "Int16") Dest[FieldName] = 0;
            if (Dest.Table.Columns[j].DataType.Name == "short") Dest[FieldName] = 0;
            if (Dest.Table.Columns[j].DataType.Name == "int") Dest[FieldName] = 0;
            if (Dest.Table.Columns[j].DataType.Name == "Int64") Dest[FieldName] = 0;
            if (Dest.Table.Columns[j].DataType.Name == "float") Dest[FieldName] = 0;
            if (Dest.Table.Columns[j].DataType.Name == "Double") Dest[FieldName] = 0;
            if (Dest.Table.Columns[j].DataType.Name == "Decimal") Dest[FieldName] = 0;
            if (Dest.Table.Columns[j].DataType.Name == "String") Dest[FieldName] = "";
        }

        // Then copies each source column into the destination column with the same case-sensitive
        // name; the value must fit the destination column's type.
        for (int i = 0; i < Source.Table.Columns.Count; i++)
        {
            FieldName = Source.Table.Columns[i].ColumnName;
            for (j = 0; j < Dest.Table.Columns.Count; j++)
            {
                if (Dest.Table.Columns[j].ColumnName == FieldName)
                    Dest[FieldName] = Source[FieldName];
            }
        }

    }

    //----------------------------------------------------GetServerParamValue
    public Boolean GetServerParamValue_(string VParamName)
    {
        DataTable dtTemp;
        ArrayList sqlParams = new ArrayList();
        AddParams_(sqlParams, "PARAMNAME", VParamName);
        dtTemp = GetDataTableForParams_("SELECT PARAMVALUE FROM UPSYSPARAM WHERE " + CompPeriodWhere() + " AND PARAMNAME = @PARAMNAME", sqlParams);
        try
        {
            // True only when the period's UPSYSPARAM row for the name holds "921"; a missing row
            // or any other value gives false.
            if (KayıtVarmi(dtTemp))
                return dtTemp.Rows[0]["PARAMVALUE"].ToString() == "921";
        }
        finally
        {
            if (dtTemp != null)
                dtTemp.Dispose();
        }
        return false;
    }

    //----------------------------------------------------GetServerParamValue
    public Boolean GetServerParamValue(string VParamName)
    {
        DataTable dtTemp;
        ArrayList sqlParams = new ArrayList();
        AddParams_(sqlParams, "PARAMNAME", VParamName);
        dtTemp = GetDataTableForParams_("SELECT PARAMVALUE FROM UPSYSPARAM WHERE " + CompPeriodWhere() + " AND PARAMNAME = @PARAMNAME", sqlParams);
        try
        {
            // Same lookup as GetServerParamValue_, but the value compared is "20".
            if (KayıtVarmi(dtTemp))
                return dtTemp.Rows[0]["PARAMVALUE"].ToString() == "20";
        }
        finally
        {
            if (dtTemp != null)
                dtTemp.Dispose();
        }
        return false;
    }

    //----------------------------------------------------GetStokLotBakiyeNitelik
    public double GetStokLotBakiyeNitelik(int stockID, int GradeID, int depotID, int lotsID,
                                            ref double Bakiye2, ref double Bakiye3)
    {
        double BakiyeSonuc = -1;
        DataTable dt;
        // Balance of one lot in one depot and grade: entries minus exits, plus two further
        // balances from QUANTITY2 and QUANTITY3. For those, a row counts as an entry when QENTRY >
        // 0, when its root is 302, or when it has type 3547 under root 325. Exits mirror this with
        // QEXIT, root 303 and type 3548.
        dt = GetDataTable_("SELECT 0 AS CPERIODID, T.STOCKLOTSID, L.DESCRIPTION, T.DEPOTID,"
                    + " SUM(isNull(T.QENTRY,0)) ENTRYSUM, SUM(ISNULL(T.QEXIT,0)) EXITSUM,"
                    + " SUM(ISNULL(T.QENTRY,0)) - SUM(ISNULL(T.QEXIT,0)) QREM, "
                    + " SUM(CASE WHEN T.QENTRY > 0 OR T.ROOT = 302 OR (T.TRANSTYPE = 3547 AND T.ROOT = 325) THEN T.QUANTITY2 ELSE 0 END) - "
                    + " SUM(CASE WHEN T.QEXIT > 0 OR T.ROOT = 303 OR (T.TRANSTYPE = 3548 AND T.ROOT = 325) THEN T.QUANTITY2 ELSE 0 END) AS QREM2,"
                    + " SUM(CASE WHEN T.QENTRY > 0 OR T.ROOT = 302 OR (T.TRANSTYPE = 3547 AND T.ROOT = 325) THEN T.QUANTITY3 ELSE 0 END) - "
                    + " SUM(CASE WHEN T.QEXIT > 0 OR T.ROOT = 303 OR (T.TRANSTYPE = 3548 AND T.ROOT = 325) THEN T.QUANTITY3 ELSE 0 END) AS QREM3 "
                    + " FROM STOCKTRANS T, VE_STOCKLOTS L"
                    + " WHERE T.STOCKLOTSID = L.STOCKLOTSID"
                    + " AND L.STOCKID = " + stockID
                    + " AND T.DEPOTID = " + depotID
                    + " AND T.STOCKLOTSID = " + lotsID
                    + " AND T.GRADEID = " + GradeID
                    + " AND L.COMPANYID =" + Companyid
                    + " AND T.COMPANYID = L.COMPANYID"
                    + " AND T.STOCKID = L.STOCKID"
                    + " GROUP BY T.STOCKLOTSID, L.DESCRIPTION, T.DEPOTID, L.LOTNO, L.OPPLOTNO, L.BATCHNO,"
                    + "L.ACTID,L.ACTNO,L.ACTNAME,"
                    + "L.ROOTPORDERSID,L.GRADEID, L.GRADENAME,QUALITYDOCNO, OPPQUALITYDOCNO"
                    + " HAVING ISNULL(SUM(ISNULL(T.QENTRY,0)) - Sum(ISNULL(T.QEXIT,0)),0) <> 0");
        // HAVING drops lots whose entries and exits cancel out, so a zero balance returns -1, just
        // like no movement; Bakiye2 and Bakiye3 are then left untouched. Only the first group is
        // read.
        if (dt.Rows.Count > 0)
        {
            BakiyeSonuc = StrToFloat(dt.Rows[0]["QREM"].ToString());
            Bakiye2 = StrToFloat(dt.Rows[0]["QREM2"].ToString());
            Bakiye3 = StrToFloat(dt.Rows[0]["QREM3"].ToString());
        }

        return BakiyeSonuc;
    }
    public double GetStokLotBakiye(int stockID, int depotID, int lotsID)
    {
        double BakiyeSonuc = -1;
        DataTable dt;
        // Same balance without the grade filter or the extra quantities. Returns -1 when the lot
        // has no movement or a zero balance.
        dt = GetDataTable_("SELECT 0 AS CPERIODID, T.STOCKLOTSID, L.DESCRIPTION, T.DEPOTID,"
                    + " SUM(isNull(T.QENTRY,0)) ENTRYSUM, SUM(IsNull(T.QEXIT,0)) EXITSUM,"
                    + " SUM(isNull(T.QENTRY,0)) - Sum(IsNull(T.QEXIT,0)) QREM "
                    + " FROM STOCKTRANS T, VE_STOCKLOTS L"
                    + " WHERE T.STOCKLOTSID = L.STOCKLOTSID"
                    + " AND L.STOCKID = " + stockID
                    + " AND T.DEPOTID = " + depotID
                    + " AND T.STOCKLOTSID = " + lotsID
                    + " AND L.COMPANYID =" + Companyid
                    + " AND T.COMPANYID = L.COMPANYID"
                    + " AND T.STOCKID = L.STOCKID"
                    + " GROUP BY T.STOCKLOTSID, L.DESCRIPTION, T.DEPOTID, L.LOTNO, L.OPPLOTNO, L.BATCHNO,"
                    + "L.ACTID,L.ACTNO,L.ACTNAME,"
                    + "L.ROOTPORDERSID,L.GRADEID, L.GRADENAME,QUALITYDOCNO, OPPQUALITYDOCNO"
                    + " HAVING ISNULL(SUM(isNull(T.QENTRY,0)) - Sum(IsNull(T.QEXIT,0)),0) <> 0");
        if (dt.Rows.Count > 0)
        {
            BakiyeSonuc = StrToFloat(dt.Rows[0]["QREM"].ToString());
        }

        return BakiyeSonuc;
    }

    //----------------------------------------------------GetStockBakiye
    public double GetStockBakiye(int stockID, int depotID)
    {
        double BakiyeSonuc = -1;
        DataTable dt;
        // Depot balance counting only rows with GRADEID 0 or NULL. There is no HAVING here, so a
        // zero balance comes back as 0, and -1 means no rows.
        dt = GetDataTable_("SELECT 0 AS CPERIODID, "
            + " ISNULL(S.DEPOTID, 0) AS DPOTID, D.DEPOTNO, D.DEPOTNAME, "
            + "SUM(S.QENTRY) AS QENTRY, SUM(S.QEXIT) AS QEXIT, "
            + "SUM(S.QENTRY)-SUM(S.QEXIT) AS QREM "
            + " FROM STOCKTRANS AS S LEFT OUTER JOIN DEPOT AS D ON S.COMPANYID = D.COMPANYID AND S.DEPOTID = D.DEPOTID "
            + "WHERE S.STOCKID = " + stockID + " AND S.COMPANYID =" + Companyid + " AND S.DEPOTID = " + depotID
            + " AND ISNULL(GRADEID, 0) = 0 GROUP BY ISNULL(S.DEPOTID, 0), D.DEPOTNO, D.DEPOTNAME");
        if (dt.Rows.Count > 0)
        {
            BakiyeSonuc = StrToFloat(dt.Rows[0]["QREM"].ToString());
        }

        return BakiyeSonuc;
    }

    //----------------------------------------------------Get16HaneBarkodIcerik
    public Boolean Get16HaneBarkodIcerik(String barkod, ref int ROOT, ref int ROOTID, ref int ITEMNOLOTREF)
    {
        try
        {
            // Fixed layout of 4+6+6 digits: "0302000123000004" gives ROOT 302, ROOTID 123 and
            // ITEMNOLOTREF 4. Shorter input throws inside Substring and returns false, possibly
            // after the earlier outputs were set. Non-digit fields read as 0.
            ROOT = StrToInt(barkod.Substring(0, 4));
            ROOTID = StrToInt(barkod.Substring(4, 6));
            ITEMNOLOTREF = StrToInt(barkod.Substring(10, 6));
            return true;
        }
        catch
        {
            return false;
        }
    }

    //----------------------------------------------------FindControlByName
    public Control FindControlByName(Control frm, string ControlName)
    {
        // Searches only the direct children of frm, not nested containers; returns null when no
        // name matches.
        for (int i = 0; i < frm.Controls.Count; i++)
        {
            if (frm.Controls[i].Name == ControlName)
            {
                return frm.Controls[i];
            }
        }
        return (null);
    }

    //----------------------------------------------------TabloVarmi
    public Boolean TabloVarmi(String TableName)
    {
        DataTable dtTemp;
        ArrayList sqlParams = new ArrayList();
        AddParams_(sqlParams, "TABLENAME", TableName);
        // Looks the name up in INFORMATION_SCHEMA.TABLES of the current database, in any schema. A
        // failed query gives false.
        dtTemp = GetDataTableForParams_("SELECT TABLE_NAME FROM INFORMATION_SCHEMA.TABLES WHERE TABLE_NAME = @TABLENAME", sqlParams);
        try
        {
            if (dtTemp == null) return false;
            return dtTemp.Rows.Count > 0;
        }
        finally
        {
            if (dtTemp != null)
                dtTemp.Dispose();
        }
    }


}
