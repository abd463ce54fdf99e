namespace DalbeVia
{
    partial class MainForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle6 = new System.Windows.Forms.DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
            this.metroStyleManager1 = new MetroFramework.Components.MetroStyleManager(this.components);
            this.cbsirket = new MetroFramework.Controls.MetroComboBox();
            this.metroPanel2 = new MetroFramework.Controls.MetroPanel();
            this.lblstatus = new MetroFramework.Controls.MetroLabel();
            this.pb = new MetroFramework.Controls.MetroProgressBar();
            this.spinstatus = new MetroFramework.Controls.MetroProgressSpinner();
            this.metroLabel1 = new MetroFramework.Controls.MetroLabel();
            this.tbsonuc = new MetroFramework.Controls.MetroTabControl();
            this.metroTabPage1 = new MetroFramework.Controls.MetroTabPage();
            this.pnlMain = new System.Windows.Forms.FlowLayoutPanel();
            this.btnBarkodsuzlarabarkodver = new DalbeVia.LollipopButton();
            this.btnTumUrunlereBarkod = new DalbeVia.LollipopButton();
            this.btnTumStoklariAktifYap = new DalbeVia.LollipopButton();
            this.btnTumStoklariPasifYap = new DalbeVia.LollipopButton();
            this.btnhareketiolmayanStokSil = new DalbeVia.LollipopButton();
            this.btnFiyatiSifirStokSil = new DalbeVia.LollipopButton();
            this.btntuncariaktifyap = new DalbeVia.LollipopButton();
            this.btntumcaripasif = new DalbeVia.LollipopButton();
            this.btnCariDurumuPasifOlanKartlarıSil = new DalbeVia.LollipopButton();
            this.btngiderkartisil = new DalbeVia.LollipopButton();
            this.btndonembirlestir = new DalbeVia.LollipopButton();
            this.btnmuhasebehesapno = new DalbeVia.LollipopButton();
            this.btnDovizDegistir = new DalbeVia.LollipopButton();
            this.btnBirimOlustur = new DalbeVia.LollipopButton();
            this.metroTabPage2 = new MetroFramework.Controls.MetroTabPage();
            this.btnLogTemizle = new MetroFramework.Controls.MetroButton();
            this.btnYedekAl = new MetroFramework.Controls.MetroButton();
            this.btnkayit = new MetroFramework.Controls.MetroButton();
            this.metroLabel4 = new MetroFramework.Controls.MetroLabel();
            this.edtsqlveritabani = new MetroFramework.Controls.MetroTextBox();
            this.metroLabel3 = new MetroFramework.Controls.MetroLabel();
            this.edtsqlsifre = new MetroFramework.Controls.MetroTextBox();
            this.metroLabel2 = new MetroFramework.Controls.MetroLabel();
            this.edtsqlkullanici = new MetroFramework.Controls.MetroTextBox();
            this.lblSQLServer = new MetroFramework.Controls.MetroLabel();
            this.edtSQLServer = new MetroFramework.Controls.MetroTextBox();
            this.metroToggle1 = new MetroFramework.Controls.MetroToggle();
            this.metroTabPage3 = new MetroFramework.Controls.MetroTabPage();
            this.metroPanel1 = new MetroFramework.Controls.MetroPanel();
            this.metroGrid1 = new MetroFramework.Controls.MetroGrid();
            this.DESCRIPTION = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.RECORD = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.metroPanel3 = new MetroFramework.Controls.MetroPanel();
            this.lollipopSmallCard1 = new DalbeVia.LollipopSmallCard();
            ((System.ComponentModel.ISupportInitialize)(this.metroStyleManager1)).BeginInit();
            this.metroPanel2.SuspendLayout();
            this.tbsonuc.SuspendLayout();
            this.metroTabPage1.SuspendLayout();
            this.pnlMain.SuspendLayout();
            this.metroTabPage2.SuspendLayout();
            this.metroTabPage3.SuspendLayout();
            this.metroPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.metroGrid1)).BeginInit();
            this.metroPanel3.SuspendLayout();
            this.SuspendLayout();
            // 
            // metroStyleManager1
            // 
            this.metroStyleManager1.Owner = this;
            this.metroStyleManager1.Style = MetroFramework.MetroColorStyle.Magenta;
            this.metroStyleManager1.Theme = MetroFramework.MetroThemeStyle.Dark;
            // 
            // cbsirket
            // 
            this.cbsirket.Dock = System.Windows.Forms.DockStyle.Right;
            this.cbsirket.FontSize = MetroFramework.MetroComboBoxSize.Small;
            this.cbsirket.FormattingEnabled = true;
            this.cbsirket.ItemHeight = 19;
            this.cbsirket.Location = new System.Drawing.Point(410, 0);
            this.cbsirket.Name = "cbsirket";
            this.cbsirket.Size = new System.Drawing.Size(317, 25);
            this.cbsirket.TabIndex = 2;
            this.cbsirket.UseSelectable = true;
            this.cbsirket.SelectedIndexChanged += new System.EventHandler(this.cbsirket_SelectedIndexChanged);
            // 
            // metroPanel2
            // 
            this.metroPanel2.Controls.Add(this.lblstatus);
            this.metroPanel2.Controls.Add(this.pb);
            this.metroPanel2.Controls.Add(this.spinstatus);
            this.metroPanel2.Controls.Add(this.metroLabel1);
            this.metroPanel2.Controls.Add(this.cbsirket);
            this.metroPanel2.Dock = System.Windows.Forms.DockStyle.Top;
            this.metroPanel2.HorizontalScrollbarBarColor = true;
            this.metroPanel2.HorizontalScrollbarHighlightOnWheel = false;
            this.metroPanel2.HorizontalScrollbarSize = 10;
            this.metroPanel2.Location = new System.Drawing.Point(20, 60);
            this.metroPanel2.Name = "metroPanel2";
            this.metroPanel2.Size = new System.Drawing.Size(727, 63);
            this.metroPanel2.TabIndex = 3;
            this.metroPanel2.VerticalScrollbarBarColor = true;
            this.metroPanel2.VerticalScrollbarHighlightOnWheel = false;
            this.metroPanel2.VerticalScrollbarSize = 10;
            // 
            // lblstatus
            // 
            this.lblstatus.FontSize = MetroFramework.MetroLabelSize.Small;
            this.lblstatus.Location = new System.Drawing.Point(31, 3);
            this.lblstatus.Name = "lblstatus";
            this.lblstatus.Size = new System.Drawing.Size(251, 38);
            this.lblstatus.TabIndex = 6;
            this.lblstatus.WrapToLine = true;
            // 
            // pb
            // 
            this.pb.FontSize = MetroFramework.MetroProgressBarSize.Small;
            this.pb.HideProgressText = false;
            this.pb.Location = new System.Drawing.Point(7, 44);
            this.pb.Name = "pb";
            this.pb.Size = new System.Drawing.Size(278, 13);
            this.pb.TabIndex = 5;
            this.pb.Visible = false;
            // 
            // spinstatus
            // 
            this.spinstatus.Location = new System.Drawing.Point(3, 3);
            this.spinstatus.Maximum = 100;
            this.spinstatus.Name = "spinstatus";
            this.spinstatus.Size = new System.Drawing.Size(25, 25);
            this.spinstatus.TabIndex = 4;
            this.spinstatus.UseSelectable = true;
            this.spinstatus.Value = 70;
            this.spinstatus.Visible = false;
            // 
            // metroLabel1
            // 
            this.metroLabel1.Dock = System.Windows.Forms.DockStyle.Right;
            this.metroLabel1.Location = new System.Drawing.Point(297, 0);
            this.metroLabel1.Name = "metroLabel1";
            this.metroLabel1.Size = new System.Drawing.Size(113, 63);
            this.metroLabel1.TabIndex = 3;
            this.metroLabel1.Text = "Şirket Seçimi";
            this.metroLabel1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // tbsonuc
            // 
            this.tbsonuc.Controls.Add(this.metroTabPage1);
            this.tbsonuc.Controls.Add(this.metroTabPage2);
            this.tbsonuc.Controls.Add(this.metroTabPage3);
            this.tbsonuc.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tbsonuc.Location = new System.Drawing.Point(20, 123);
            this.tbsonuc.Name = "tbsonuc";
            this.tbsonuc.SelectedIndex = 0;
            this.tbsonuc.Size = new System.Drawing.Size(727, 485);
            this.tbsonuc.TabIndex = 4;
            this.tbsonuc.UseSelectable = true;
            // 
            // metroTabPage1
            // 
            this.metroTabPage1.Controls.Add(this.pnlMain);
            this.metroTabPage1.HorizontalScrollbarBarColor = true;
            this.metroTabPage1.HorizontalScrollbarHighlightOnWheel = false;
            this.metroTabPage1.HorizontalScrollbarSize = 10;
            this.metroTabPage1.Location = new System.Drawing.Point(4, 38);
            this.metroTabPage1.Name = "metroTabPage1";
            this.metroTabPage1.Size = new System.Drawing.Size(719, 443);
            this.metroTabPage1.TabIndex = 0;
            this.metroTabPage1.Text = "İşlemler";
            this.metroTabPage1.VerticalScrollbarBarColor = true;
            this.metroTabPage1.VerticalScrollbarHighlightOnWheel = false;
            this.metroTabPage1.VerticalScrollbarSize = 10;
            // 
            // pnlMain
            // 
            this.pnlMain.AutoScroll = true;
            this.pnlMain.BackColor = System.Drawing.Color.Transparent;
            this.pnlMain.Controls.Add(this.btnBarkodsuzlarabarkodver);
            this.pnlMain.Controls.Add(this.btnTumUrunlereBarkod);
            this.pnlMain.Controls.Add(this.btnTumStoklariAktifYap);
            this.pnlMain.Controls.Add(this.btnTumStoklariPasifYap);
            this.pnlMain.Controls.Add(this.btnhareketiolmayanStokSil);
            this.pnlMain.Controls.Add(this.btnFiyatiSifirStokSil);
            this.pnlMain.Controls.Add(this.btntuncariaktifyap);
            this.pnlMain.Controls.Add(this.btntumcaripasif);
            this.pnlMain.Controls.Add(this.btnCariDurumuPasifOlanKartlarıSil);
            this.pnlMain.Controls.Add(this.btngiderkartisil);
            this.pnlMain.Controls.Add(this.btndonembirlestir);
            this.pnlMain.Controls.Add(this.btnmuhasebehesapno);
            this.pnlMain.Controls.Add(this.btnDovizDegistir);
            this.pnlMain.Controls.Add(this.btnBirimOlustur);
            this.pnlMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlMain.Location = new System.Drawing.Point(0, 0);
            this.pnlMain.Name = "pnlMain";
            this.pnlMain.Size = new System.Drawing.Size(719, 443);
            this.pnlMain.TabIndex = 0;
            // 
            // btnBarkodsuzlarabarkodver
            // 
            this.btnBarkodsuzlarabarkodver.BackColor = System.Drawing.Color.Transparent;
            this.btnBarkodsuzlarabarkodver.BGColor = "#508ef5";
            this.btnBarkodsuzlarabarkodver.FontColor = "#ffffff";
            this.btnBarkodsuzlarabarkodver.Image = null;
            this.btnBarkodsuzlarabarkodver.IsThumbnail = true;
            this.btnBarkodsuzlarabarkodver.Location = new System.Drawing.Point(3, 3);
            this.btnBarkodsuzlarabarkodver.Name = "btnBarkodsuzlarabarkodver";
            this.btnBarkodsuzlarabarkodver.Size = new System.Drawing.Size(233, 65);
            this.btnBarkodsuzlarabarkodver.TabIndex = 0;
            this.btnBarkodsuzlarabarkodver.TBX = 16F;
            this.btnBarkodsuzlarabarkodver.TBY = 21F;
            this.btnBarkodsuzlarabarkodver.Text = "Barkodu Olmayan Ürünlere Barkod Ver";
            this.btnBarkodsuzlarabarkodver.THBText = "1";
            this.btnBarkodsuzlarabarkodver.ThumbnailColor = "#111111";
            this.btnBarkodsuzlarabarkodver.Click += new System.EventHandler(this.btnBarkodsuzlarabarkodver_Click);
            // 
            // btnTumUrunlereBarkod
            // 
            this.btnTumUrunlereBarkod.BackColor = System.Drawing.Color.Transparent;
            this.btnTumUrunlereBarkod.BGColor = "#FFCC33";
            this.btnTumUrunlereBarkod.FontColor = "#ffffff";
            this.btnTumUrunlereBarkod.Image = null;
            this.btnTumUrunlereBarkod.IsThumbnail = true;
            this.btnTumUrunlereBarkod.Location = new System.Drawing.Point(242, 3);
            this.btnTumUrunlereBarkod.Name = "btnTumUrunlereBarkod";
            this.btnTumUrunlereBarkod.Size = new System.Drawing.Size(233, 65);
            this.btnTumUrunlereBarkod.TabIndex = 3;
            this.btnTumUrunlereBarkod.TBX = 16F;
            this.btnTumUrunlereBarkod.TBY = 21F;
            this.btnTumUrunlereBarkod.Text = "Tüm Ürünleri Yeniden Barkod Oluştur";
            this.btnTumUrunlereBarkod.THBText = "2";
            this.btnTumUrunlereBarkod.ThumbnailColor = "#111111";
            this.btnTumUrunlereBarkod.Click += new System.EventHandler(this.btnTumUrunlereBarkod_Click);
            // 
            // btnTumStoklariAktifYap
            // 
            this.btnTumStoklariAktifYap.BackColor = System.Drawing.Color.Transparent;
            this.btnTumStoklariAktifYap.BGColor = "#33CCCC";
            this.btnTumStoklariAktifYap.FontColor = "#ffffff";
            this.btnTumStoklariAktifYap.Image = null;
            this.btnTumStoklariAktifYap.IsThumbnail = true;
            this.btnTumStoklariAktifYap.Location = new System.Drawing.Point(481, 3);
            this.btnTumStoklariAktifYap.Name = "btnTumStoklariAktifYap";
            this.btnTumStoklariAktifYap.Size = new System.Drawing.Size(233, 65);
            this.btnTumStoklariAktifYap.TabIndex = 9;
            this.btnTumStoklariAktifYap.TBX = 16F;
            this.btnTumStoklariAktifYap.TBY = 21F;
            this.btnTumStoklariAktifYap.Text = "Tüm Stokların Durumunu AKTİF yap";
            this.btnTumStoklariAktifYap.THBText = "3";
            this.btnTumStoklariAktifYap.ThumbnailColor = "#111111";
            this.btnTumStoklariAktifYap.Click += new System.EventHandler(this.btnTumStoklariAktifYap_Click);
            // 
            // btnTumStoklariPasifYap
            // 
            this.btnTumStoklariPasifYap.BackColor = System.Drawing.Color.Transparent;
            this.btnTumStoklariPasifYap.BGColor = "#95AEEE";
            this.btnTumStoklariPasifYap.FontColor = "#ffffff";
            this.btnTumStoklariPasifYap.Image = null;
            this.btnTumStoklariPasifYap.IsThumbnail = true;
            this.btnTumStoklariPasifYap.Location = new System.Drawing.Point(3, 74);
            this.btnTumStoklariPasifYap.Name = "btnTumStoklariPasifYap";
            this.btnTumStoklariPasifYap.Size = new System.Drawing.Size(233, 65);
            this.btnTumStoklariPasifYap.TabIndex = 10;
            this.btnTumStoklariPasifYap.TBX = 16F;
            this.btnTumStoklariPasifYap.TBY = 21F;
            this.btnTumStoklariPasifYap.Text = "Tüm Stokların Durumunu PASİF yap";
            this.btnTumStoklariPasifYap.THBText = "4";
            this.btnTumStoklariPasifYap.ThumbnailColor = "#111111";
            this.btnTumStoklariPasifYap.Click += new System.EventHandler(this.btnTumStoklariPasifYap_Click);
            // 
            // btnhareketiolmayanStokSil
            // 
            this.btnhareketiolmayanStokSil.BackColor = System.Drawing.Color.Transparent;
            this.btnhareketiolmayanStokSil.BGColor = "#336633";
            this.btnhareketiolmayanStokSil.FontColor = "#ffffff";
            this.btnhareketiolmayanStokSil.Image = null;
            this.btnhareketiolmayanStokSil.IsThumbnail = true;
            this.btnhareketiolmayanStokSil.Location = new System.Drawing.Point(242, 74);
            this.btnhareketiolmayanStokSil.Name = "btnhareketiolmayanStokSil";
            this.btnhareketiolmayanStokSil.Size = new System.Drawing.Size(233, 65);
            this.btnhareketiolmayanStokSil.TabIndex = 4;
            this.btnhareketiolmayanStokSil.TBX = 16F;
            this.btnhareketiolmayanStokSil.TBY = 21F;
            this.btnhareketiolmayanStokSil.Text = "Hareketi Olmayan STOK Kartlarını Sil";
            this.btnhareketiolmayanStokSil.THBText = "5";
            this.btnhareketiolmayanStokSil.ThumbnailColor = "#111111";
            this.btnhareketiolmayanStokSil.Click += new System.EventHandler(this.btnhareketiolmayanStokSil_Click);
            // 
            // btnFiyatiSifirStokSil
            // 
            this.btnFiyatiSifirStokSil.BackColor = System.Drawing.Color.Transparent;
            this.btnFiyatiSifirStokSil.BGColor = "#66CC99";
            this.btnFiyatiSifirStokSil.FontColor = "#ffffff";
            this.btnFiyatiSifirStokSil.Image = null;
            this.btnFiyatiSifirStokSil.IsThumbnail = true;
            this.btnFiyatiSifirStokSil.Location = new System.Drawing.Point(481, 74);
            this.btnFiyatiSifirStokSil.Name = "btnFiyatiSifirStokSil";
            this.btnFiyatiSifirStokSil.Size = new System.Drawing.Size(233, 65);
            this.btnFiyatiSifirStokSil.TabIndex = 1;
            this.btnFiyatiSifirStokSil.TBX = 16F;
            this.btnFiyatiSifirStokSil.TBY = 21F;
            this.btnFiyatiSifirStokSil.Text = "Fiyatı Sıfır(0) olan Ürünleri SİL";
            this.btnFiyatiSifirStokSil.THBText = "6";
            this.btnFiyatiSifirStokSil.ThumbnailColor = "#111111";
            this.btnFiyatiSifirStokSil.Click += new System.EventHandler(this.btnFiyatiSifirStokSil_Click);
            // 
            // btntuncariaktifyap
            // 
            this.btntuncariaktifyap.BackColor = System.Drawing.Color.Transparent;
            this.btntuncariaktifyap.BGColor = "#999966";
            this.btntuncariaktifyap.FontColor = "#ffffff";
            this.btntuncariaktifyap.Image = null;
            this.btntuncariaktifyap.IsThumbnail = true;
            this.btntuncariaktifyap.Location = new System.Drawing.Point(3, 145);
            this.btntuncariaktifyap.Name = "btntuncariaktifyap";
            this.btntuncariaktifyap.Size = new System.Drawing.Size(233, 65);
            this.btntuncariaktifyap.TabIndex = 11;
            this.btntuncariaktifyap.TBX = 16F;
            this.btntuncariaktifyap.TBY = 21F;
            this.btntuncariaktifyap.Text = "Tüm Carilerin Durumunu AKTİF yap";
            this.btntuncariaktifyap.THBText = "7";
            this.btntuncariaktifyap.ThumbnailColor = "#111111";
            this.btntuncariaktifyap.Click += new System.EventHandler(this.btntuncariaktifyap_Click);
            // 
            // btntumcaripasif
            // 
            this.btntumcaripasif.BackColor = System.Drawing.Color.Transparent;
            this.btntumcaripasif.BGColor = "#6633FF";
            this.btntumcaripasif.FontColor = "#ffffff";
            this.btntumcaripasif.Image = null;
            this.btntumcaripasif.IsThumbnail = true;
            this.btntumcaripasif.Location = new System.Drawing.Point(242, 145);
            this.btntumcaripasif.Name = "btntumcaripasif";
            this.btntumcaripasif.Size = new System.Drawing.Size(233, 65);
            this.btntumcaripasif.TabIndex = 12;
            this.btntumcaripasif.TBX = 16F;
            this.btntumcaripasif.TBY = 21F;
            this.btntumcaripasif.Text = "Tüm Carilerin Durumunu PASİF yap";
            this.btntumcaripasif.THBText = "8";
            this.btntumcaripasif.ThumbnailColor = "#111111";
            this.btntumcaripasif.Click += new System.EventHandler(this.btntumcaripasif_Click);
            // 
            // btnCariDurumuPasifOlanKartlarıSil
            // 
            this.btnCariDurumuPasifOlanKartlarıSil.BackColor = System.Drawing.Color.Transparent;
            this.btnCariDurumuPasifOlanKartlarıSil.BGColor = "#CC66CC";
            this.btnCariDurumuPasifOlanKartlarıSil.FontColor = "#ffffff";
            this.btnCariDurumuPasifOlanKartlarıSil.Image = null;
            this.btnCariDurumuPasifOlanKartlarıSil.IsThumbnail = true;
            this.btnCariDurumuPasifOlanKartlarıSil.Location = new System.Drawing.Point(481, 145);
            this.btnCariDurumuPasifOlanKartlarıSil.Name = "btnCariDurumuPasifOlanKartlarıSil";
            this.btnCariDurumuPasifOlanKartlarıSil.Size = new System.Drawing.Size(233, 65);
            this.btnCariDurumuPasifOlanKartlarıSil.TabIndex = 2;
            this.btnCariDurumuPasifOlanKartlarıSil.TBX = 16F;
            this.btnCariDurumuPasifOlanKartlarıSil.TBY = 21F;
            this.btnCariDurumuPasifOlanKartlarıSil.Text = "Cari Kart Statusü Pasif Olan Hareketi Olmayanları SİL";
            this.btnCariDurumuPasifOlanKartlarıSil.THBText = "9";
            this.btnCariDurumuPasifOlanKartlarıSil.ThumbnailColor = "#111111";
            this.btnCariDurumuPasifOlanKartlarıSil.Click += new System.EventHandler(this.btnCariDurumuPasifOlanKartlarıSil_Click);
            // 
            // btngiderkartisil
            // 
            this.btngiderkartisil.BackColor = System.Drawing.Color.Transparent;
            this.btngiderkartisil.BGColor = "#0099FF";
            this.btngiderkartisil.FontColor = "#ffffff";
            this.btngiderkartisil.Image = null;
            this.btngiderkartisil.IsThumbnail = true;
            this.btngiderkartisil.Location = new System.Drawing.Point(3, 216);
            this.btngiderkartisil.Name = "btngiderkartisil";
            this.btngiderkartisil.Size = new System.Drawing.Size(233, 65);
            this.btngiderkartisil.TabIndex = 7;
            this.btngiderkartisil.TBX = 16F;
            this.btngiderkartisil.TBY = 21F;
            this.btngiderkartisil.Text = "Hareketi Olmayan GİDER Kartlarını Sil";
            this.btngiderkartisil.THBText = "10";
            this.btngiderkartisil.ThumbnailColor = "#111111";
            this.btngiderkartisil.Click += new System.EventHandler(this.btngiderkartisil_Click);
            // 
            // btndonembirlestir
            // 
            this.btndonembirlestir.BackColor = System.Drawing.Color.Transparent;
            this.btndonembirlestir.BGColor = "#FF00CC";
            this.btndonembirlestir.FontColor = "#ffffff";
            this.btndonembirlestir.Image = null;
            this.btndonembirlestir.IsThumbnail = true;
            this.btndonembirlestir.Location = new System.Drawing.Point(242, 216);
            this.btndonembirlestir.Name = "btndonembirlestir";
            this.btndonembirlestir.Size = new System.Drawing.Size(233, 65);
            this.btndonembirlestir.TabIndex = 14;
            this.btndonembirlestir.TBX = 16F;
            this.btndonembirlestir.TBY = 21F;
            this.btndonembirlestir.Text = "Şirkette Birden Fazla Dönem Varsa Birleştir ";
            this.btndonembirlestir.THBText = "11";
            this.btndonembirlestir.ThumbnailColor = "#111111";
            this.btndonembirlestir.Click += new System.EventHandler(this.btndonembirlestir_Click);
            // 
            // btnmuhasebehesapno
            // 
            this.btnmuhasebehesapno.BackColor = System.Drawing.Color.Transparent;
            this.btnmuhasebehesapno.BGColor = "#FF9966";
            this.btnmuhasebehesapno.FontColor = "#ffffff";
            this.btnmuhasebehesapno.Image = null;
            this.btnmuhasebehesapno.IsThumbnail = true;
            this.btnmuhasebehesapno.Location = new System.Drawing.Point(481, 216);
            this.btnmuhasebehesapno.Name = "btnmuhasebehesapno";
            this.btnmuhasebehesapno.Size = new System.Drawing.Size(233, 65);
            this.btnmuhasebehesapno.TabIndex = 15;
            this.btnmuhasebehesapno.TBX = 16F;
            this.btnmuhasebehesapno.TBY = 21F;
            this.btnmuhasebehesapno.Text = "Muhasebe Hesap No Düzenle";
            this.btnmuhasebehesapno.THBText = "12";
            this.btnmuhasebehesapno.ThumbnailColor = "#111111";
            this.btnmuhasebehesapno.Click += new System.EventHandler(this.btnmuhasebehesapno_Click);
            // 
            // btnDovizDegistir
            // 
            this.btnDovizDegistir.BackColor = System.Drawing.Color.Transparent;
            this.btnDovizDegistir.BGColor = "#0033FF";
            this.btnDovizDegistir.FontColor = "#ffffff";
            this.btnDovizDegistir.Image = null;
            this.btnDovizDegistir.IsThumbnail = true;
            this.btnDovizDegistir.Location = new System.Drawing.Point(3, 287);
            this.btnDovizDegistir.Name = "btnDovizDegistir";
            this.btnDovizDegistir.Size = new System.Drawing.Size(233, 65);
            this.btnDovizDegistir.TabIndex = 13;
            this.btnDovizDegistir.TBX = 16F;
            this.btnDovizDegistir.TBY = 21F;
            this.btnDovizDegistir.Text = "Parabirimi Değiştir   (Örn : TL --> ₺)";
            this.btnDovizDegistir.THBText = "13";
            this.btnDovizDegistir.ThumbnailColor = "#111111";
            this.btnDovizDegistir.Click += new System.EventHandler(this.btnDovizDegistir_Click);
            // 
            // btnBirimOlustur
            // 
            this.btnBirimOlustur.BackColor = System.Drawing.Color.Transparent;
            this.btnBirimOlustur.BGColor = "#33CC66";
            this.btnBirimOlustur.FontColor = "#ffffff";
            this.btnBirimOlustur.Image = null;
            this.btnBirimOlustur.IsThumbnail = true;
            this.btnBirimOlustur.Location = new System.Drawing.Point(242, 287);
            this.btnBirimOlustur.Name = "btnBirimOlustur";
            this.btnBirimOlustur.Size = new System.Drawing.Size(233, 65);
            this.btnBirimOlustur.TabIndex = 16;
            this.btnBirimOlustur.TBX = 16F;
            this.btnBirimOlustur.TBY = 21F;
            this.btnBirimOlustur.Text = "Stok Kartı Birimi Boş Olanlara Birim Oluştur";
            this.btnBirimOlustur.THBText = "14";
            this.btnBirimOlustur.ThumbnailColor = "#111111";
            this.btnBirimOlustur.Click += new System.EventHandler(this.btnBirimOlustur_Click);
            // 
            // metroTabPage2
            // 
            this.metroTabPage2.Controls.Add(this.btnLogTemizle);
            this.metroTabPage2.Controls.Add(this.btnYedekAl);
            this.metroTabPage2.Controls.Add(this.btnkayit);
            this.metroTabPage2.Controls.Add(this.metroLabel4);
            this.metroTabPage2.Controls.Add(this.edtsqlveritabani);
            this.metroTabPage2.Controls.Add(this.metroLabel3);
            this.metroTabPage2.Controls.Add(this.edtsqlsifre);
            this.metroTabPage2.Controls.Add(this.metroLabel2);
            this.metroTabPage2.Controls.Add(this.edtsqlkullanici);
            this.metroTabPage2.Controls.Add(this.lblSQLServer);
            this.metroTabPage2.Controls.Add(this.edtSQLServer);
            this.metroTabPage2.Controls.Add(this.metroToggle1);
            this.metroTabPage2.HorizontalScrollbarBarColor = true;
            this.metroTabPage2.HorizontalScrollbarHighlightOnWheel = false;
            this.metroTabPage2.HorizontalScrollbarSize = 10;
            this.metroTabPage2.Location = new System.Drawing.Point(4, 38);
            this.metroTabPage2.Name = "metroTabPage2";
            this.metroTabPage2.Size = new System.Drawing.Size(719, 443);
            this.metroTabPage2.TabIndex = 1;
            this.metroTabPage2.Text = "Ayarlar";
            this.metroTabPage2.VerticalScrollbarBarColor = true;
            this.metroTabPage2.VerticalScrollbarHighlightOnWheel = false;
            this.metroTabPage2.VerticalScrollbarSize = 10;
            // 
            // btnLogTemizle
            // 
            this.btnLogTemizle.Location = new System.Drawing.Point(583, 36);
            this.btnLogTemizle.Name = "btnLogTemizle";
            this.btnLogTemizle.Size = new System.Drawing.Size(133, 30);
            this.btnLogTemizle.TabIndex = 17;
            this.btnLogTemizle.Text = "Log Temizle";
            this.btnLogTemizle.UseSelectable = true;
            this.btnLogTemizle.Click += new System.EventHandler(this.btnLogTemizle_Click);
            // 
            // btnYedekAl
            // 
            this.btnYedekAl.Location = new System.Drawing.Point(583, 3);
            this.btnYedekAl.Name = "btnYedekAl";
            this.btnYedekAl.Size = new System.Drawing.Size(133, 29);
            this.btnYedekAl.TabIndex = 16;
            this.btnYedekAl.Text = "Yedek Al";
            this.btnYedekAl.UseSelectable = true;
            this.btnYedekAl.Click += new System.EventHandler(this.btnYedekAl_Click);
            // 
            // btnkayit
            // 
            this.btnkayit.Location = new System.Drawing.Point(201, 174);
            this.btnkayit.Name = "btnkayit";
            this.btnkayit.Size = new System.Drawing.Size(107, 29);
            this.btnkayit.TabIndex = 15;
            this.btnkayit.Text = "Ayarları Kaydet";
            this.btnkayit.UseSelectable = true;
            this.btnkayit.Click += new System.EventHandler(this.btnkayit_Click);
            // 
            // metroLabel4
            // 
            this.metroLabel4.AutoSize = true;
            this.metroLabel4.Location = new System.Drawing.Point(3, 149);
            this.metroLabel4.Name = "metroLabel4";
            this.metroLabel4.Size = new System.Drawing.Size(79, 19);
            this.metroLabel4.TabIndex = 14;
            this.metroLabel4.Text = "VERİTABANI";
            // 
            // edtsqlveritabani
            // 
            // 
            // 
            // 
            this.edtsqlveritabani.CustomButton.Image = null;
            this.edtsqlveritabani.CustomButton.Location = new System.Drawing.Point(159, 1);
            this.edtsqlveritabani.CustomButton.Name = "";
            this.edtsqlveritabani.CustomButton.Size = new System.Drawing.Size(23, 23);
            this.edtsqlveritabani.CustomButton.Style = MetroFramework.MetroColorStyle.Blue;
            this.edtsqlveritabani.CustomButton.TabIndex = 1;
            this.edtsqlveritabani.CustomButton.Theme = MetroFramework.MetroThemeStyle.Light;
            this.edtsqlveritabani.CustomButton.UseSelectable = true;
            this.edtsqlveritabani.CustomButton.Visible = false;
            this.edtsqlveritabani.Lines = new string[0];
            this.edtsqlveritabani.Location = new System.Drawing.Point(125, 143);
            this.edtsqlveritabani.MaxLength = 32767;
            this.edtsqlveritabani.Name = "edtsqlveritabani";
            this.edtsqlveritabani.PasswordChar = '\0';
            this.edtsqlveritabani.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.edtsqlveritabani.SelectedText = "";
            this.edtsqlveritabani.SelectionLength = 0;
            this.edtsqlveritabani.SelectionStart = 0;
            this.edtsqlveritabani.ShortcutsEnabled = true;
            this.edtsqlveritabani.Size = new System.Drawing.Size(183, 25);
            this.edtsqlveritabani.TabIndex = 13;
            this.edtsqlveritabani.UseSelectable = true;
            this.edtsqlveritabani.WaterMarkColor = System.Drawing.Color.FromArgb(((int)(((byte)(109)))), ((int)(((byte)(109)))), ((int)(((byte)(109)))));
            this.edtsqlveritabani.WaterMarkFont = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Pixel);
            // 
            // metroLabel3
            // 
            this.metroLabel3.AutoSize = true;
            this.metroLabel3.Location = new System.Drawing.Point(3, 118);
            this.metroLabel3.Name = "metroLabel3";
            this.metroLabel3.Size = new System.Drawing.Size(69, 19);
            this.metroLabel3.TabIndex = 12;
            this.metroLabel3.Text = "SQL ŞİFRE";
            // 
            // edtsqlsifre
            // 
            // 
            // 
            // 
            this.edtsqlsifre.CustomButton.Image = null;
            this.edtsqlsifre.CustomButton.Location = new System.Drawing.Point(159, 1);
            this.edtsqlsifre.CustomButton.Name = "";
            this.edtsqlsifre.CustomButton.Size = new System.Drawing.Size(23, 23);
            this.edtsqlsifre.CustomButton.Style = MetroFramework.MetroColorStyle.Blue;
            this.edtsqlsifre.CustomButton.TabIndex = 1;
            this.edtsqlsifre.CustomButton.Theme = MetroFramework.MetroThemeStyle.Light;
            this.edtsqlsifre.CustomButton.UseSelectable = true;
            this.edtsqlsifre.CustomButton.Visible = false;
            this.edtsqlsifre.Lines = new string[0];
            this.edtsqlsifre.Location = new System.Drawing.Point(125, 112);
            this.edtsqlsifre.MaxLength = 32767;
            this.edtsqlsifre.Name = "edtsqlsifre";
            this.edtsqlsifre.PasswordChar = '\0';
            this.edtsqlsifre.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.edtsqlsifre.SelectedText = "";
            this.edtsqlsifre.SelectionLength = 0;
            this.edtsqlsifre.SelectionStart = 0;
            this.edtsqlsifre.ShortcutsEnabled = true;
            this.edtsqlsifre.Size = new System.Drawing.Size(183, 25);
            this.edtsqlsifre.TabIndex = 11;
            this.edtsqlsifre.UseSelectable = true;
            this.edtsqlsifre.WaterMarkColor = System.Drawing.Color.FromArgb(((int)(((byte)(109)))), ((int)(((byte)(109)))), ((int)(((byte)(109)))));
            this.edtsqlsifre.WaterMarkFont = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Pixel);
            // 
            // metroLabel2
            // 
            this.metroLabel2.AutoSize = true;
            this.metroLabel2.Location = new System.Drawing.Point(3, 87);
            this.metroLabel2.Name = "metroLabel2";
            this.metroLabel2.Size = new System.Drawing.Size(100, 19);
            this.metroLabel2.TabIndex = 10;
            this.metroLabel2.Text = "SQL KULLANICI";
            // 
            // edtsqlkullanici
            // 
            // 
            // 
            // 
            this.edtsqlkullanici.CustomButton.Image = null;
            this.edtsqlkullanici.CustomButton.Location = new System.Drawing.Point(159, 1);
            this.edtsqlkullanici.CustomButton.Name = "";
            this.edtsqlkullanici.CustomButton.Size = new System.Drawing.Size(23, 23);
            this.edtsqlkullanici.CustomButton.Style = MetroFramework.MetroColorStyle.Blue;
            this.edtsqlkullanici.CustomButton.TabIndex = 1;
            this.edtsqlkullanici.CustomButton.Theme = MetroFramework.MetroThemeStyle.Light;
            this.edtsqlkullanici.CustomButton.UseSelectable = true;
            this.edtsqlkullanici.CustomButton.Visible = false;
            this.edtsqlkullanici.Lines = new string[0];
            this.edtsqlkullanici.Location = new System.Drawing.Point(125, 81);
            this.edtsqlkullanici.MaxLength = 32767;
            this.edtsqlkullanici.Name = "edtsqlkullanici";
            this.edtsqlkullanici.PasswordChar = '\0';
            this.edtsqlkullanici.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.edtsqlkullanici.SelectedText = "";
            this.edtsqlkullanici.SelectionLength = 0;
            this.edtsqlkullanici.SelectionStart = 0;
            this.edtsqlkullanici.ShortcutsEnabled = true;
            this.edtsqlkullanici.Size = new System.Drawing.Size(183, 25);
            this.edtsqlkullanici.TabIndex = 9;
            this.edtsqlkullanici.UseSelectable = true;
            this.edtsqlkullanici.WaterMarkColor = System.Drawing.Color.FromArgb(((int)(((byte)(109)))), ((int)(((byte)(109)))), ((int)(((byte)(109)))));
            this.edtsqlkullanici.WaterMarkFont = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Pixel);
            // 
            // lblSQLServer
            // 
            this.lblSQLServer.AutoSize = true;
            this.lblSQLServer.Location = new System.Drawing.Point(3, 56);
            this.lblSQLServer.Name = "lblSQLServer";
            this.lblSQLServer.Size = new System.Drawing.Size(82, 19);
            this.lblSQLServer.TabIndex = 8;
            this.lblSQLServer.Text = "SQL SERVER";
            // 
            // edtSQLServer
            // 
            // 
            // 
            // 
            this.edtSQLServer.CustomButton.Image = null;
            this.edtSQLServer.CustomButton.Location = new System.Drawing.Point(159, 1);
            this.edtSQLServer.CustomButton.Name = "";
            this.edtSQLServer.CustomButton.Size = new System.Drawing.Size(23, 23);
            this.edtSQLServer.CustomButton.Style = MetroFramework.MetroColorStyle.Blue;
            this.edtSQLServer.CustomButton.TabIndex = 1;
            this.edtSQLServer.CustomButton.Theme = MetroFramework.MetroThemeStyle.Light;
            this.edtSQLServer.CustomButton.UseSelectable = true;
            this.edtSQLServer.CustomButton.Visible = false;
            this.edtSQLServer.Lines = new string[0];
            this.edtSQLServer.Location = new System.Drawing.Point(125, 50);
            this.edtSQLServer.MaxLength = 32767;
            this.edtSQLServer.Name = "edtSQLServer";
            this.edtSQLServer.PasswordChar = '\0';
            this.edtSQLServer.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.edtSQLServer.SelectedText = "";
            this.edtSQLServer.SelectionLength = 0;
            this.edtSQLServer.SelectionStart = 0;
            this.edtSQLServer.ShortcutsEnabled = true;
            this.edtSQLServer.Size = new System.Drawing.Size(183, 25);
            this.edtSQLServer.TabIndex = 7;
            this.edtSQLServer.UseSelectable = true;
            this.edtSQLServer.WaterMarkColor = System.Drawing.Color.FromArgb(((int)(((byte)(109)))), ((int)(((byte)(109)))), ((int)(((byte)(109)))));
            this.edtSQLServer.WaterMarkFont = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Pixel);
            // 
            // metroToggle1
            // 
            this.metroToggle1.AutoSize = true;
            this.metroToggle1.DisplayFocus = true;
            this.metroToggle1.Location = new System.Drawing.Point(5, 13);
            this.metroToggle1.Name = "metroToggle1";
            this.metroToggle1.Size = new System.Drawing.Size(80, 17);
            this.metroToggle1.TabIndex = 6;
            this.metroToggle1.Text = "Off";
            this.metroToggle1.UseSelectable = true;
            this.metroToggle1.CheckedChanged += new System.EventHandler(this.metroToggle1_CheckedChanged);
            // 
            // metroTabPage3
            // 
            this.metroTabPage3.Controls.Add(this.metroPanel1);
            this.metroTabPage3.HorizontalScrollbarBarColor = true;
            this.metroTabPage3.HorizontalScrollbarHighlightOnWheel = false;
            this.metroTabPage3.HorizontalScrollbarSize = 10;
            this.metroTabPage3.Location = new System.Drawing.Point(4, 38);
            this.metroTabPage3.Name = "metroTabPage3";
            this.metroTabPage3.Size = new System.Drawing.Size(719, 443);
            this.metroTabPage3.TabIndex = 2;
            this.metroTabPage3.Text = "Sonuç";
            this.metroTabPage3.VerticalScrollbarBarColor = true;
            this.metroTabPage3.VerticalScrollbarHighlightOnWheel = false;
            this.metroTabPage3.VerticalScrollbarSize = 10;
            // 
            // metroPanel1
            // 
            this.metroPanel1.Controls.Add(this.metroGrid1);
            this.metroPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.metroPanel1.HorizontalScrollbarBarColor = true;
            this.metroPanel1.HorizontalScrollbarHighlightOnWheel = false;
            this.metroPanel1.HorizontalScrollbarSize = 10;
            this.metroPanel1.Location = new System.Drawing.Point(0, 0);
            this.metroPanel1.Name = "metroPanel1";
            this.metroPanel1.Size = new System.Drawing.Size(719, 443);
            this.metroPanel1.TabIndex = 3;
            this.metroPanel1.VerticalScrollbarBarColor = true;
            this.metroPanel1.VerticalScrollbarHighlightOnWheel = false;
            this.metroPanel1.VerticalScrollbarSize = 10;
            // 
            // metroGrid1
            // 
            this.metroGrid1.AllowUserToAddRows = false;
            this.metroGrid1.AllowUserToDeleteRows = false;
            this.metroGrid1.AllowUserToOrderColumns = true;
            this.metroGrid1.AllowUserToResizeColumns = false;
            this.metroGrid1.AllowUserToResizeRows = false;
            this.metroGrid1.BackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.metroGrid1.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.metroGrid1.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.None;
            this.metroGrid1.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.None;
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle4.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(174)))), ((int)(((byte)(219)))));
            dataGridViewCellStyle4.Font = new System.Drawing.Font("Segoe UI", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            dataGridViewCellStyle4.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            dataGridViewCellStyle4.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(198)))), ((int)(((byte)(247)))));
            dataGridViewCellStyle4.SelectionForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(17)))), ((int)(((byte)(17)))), ((int)(((byte)(17)))));
            dataGridViewCellStyle4.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.metroGrid1.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle4;
            this.metroGrid1.ColumnHeadersHeight = 30;
            this.metroGrid1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.metroGrid1.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.DESCRIPTION,
            this.RECORD});
            dataGridViewCellStyle5.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle5.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            dataGridViewCellStyle5.Font = new System.Drawing.Font("Segoe UI", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            dataGridViewCellStyle5.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(136)))), ((int)(((byte)(136)))), ((int)(((byte)(136)))));
            dataGridViewCellStyle5.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(198)))), ((int)(((byte)(247)))));
            dataGridViewCellStyle5.SelectionForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(17)))), ((int)(((byte)(17)))), ((int)(((byte)(17)))));
            dataGridViewCellStyle5.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.metroGrid1.DefaultCellStyle = dataGridViewCellStyle5;
            this.metroGrid1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.metroGrid1.EnableHeadersVisualStyles = false;
            this.metroGrid1.Font = new System.Drawing.Font("Segoe UI", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.metroGrid1.GridColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.metroGrid1.Location = new System.Drawing.Point(0, 0);
            this.metroGrid1.MultiSelect = false;
            this.metroGrid1.Name = "metroGrid1";
            this.metroGrid1.RowHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.None;
            dataGridViewCellStyle6.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle6.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(174)))), ((int)(((byte)(219)))));
            dataGridViewCellStyle6.Font = new System.Drawing.Font("Segoe UI", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            dataGridViewCellStyle6.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            dataGridViewCellStyle6.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(198)))), ((int)(((byte)(247)))));
            dataGridViewCellStyle6.SelectionForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(17)))), ((int)(((byte)(17)))), ((int)(((byte)(17)))));
            dataGridViewCellStyle6.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.metroGrid1.RowHeadersDefaultCellStyle = dataGridViewCellStyle6;
            this.metroGrid1.RowHeadersVisible = false;
            this.metroGrid1.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            this.metroGrid1.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.metroGrid1.Size = new System.Drawing.Size(719, 443);
            this.metroGrid1.TabIndex = 2;
            // 
            // DESCRIPTION
            // 
            this.DESCRIPTION.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.DESCRIPTION.DataPropertyName = "DESCRIPTION";
            this.DESCRIPTION.HeaderText = "Açıklama";
            this.DESCRIPTION.Name = "DESCRIPTION";
            // 
            // RECORD
            // 
            this.RECORD.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.RECORD.DataPropertyName = "RECORD";
            this.RECORD.HeaderText = "KayıtSayısı";
            this.RECORD.Name = "RECORD";
            // 
            // metroPanel3
            // 
            this.metroPanel3.Controls.Add(this.lollipopSmallCard1);
            this.metroPanel3.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.metroPanel3.HorizontalScrollbarBarColor = true;
            this.metroPanel3.HorizontalScrollbarHighlightOnWheel = false;
            this.metroPanel3.HorizontalScrollbarSize = 10;
            this.metroPanel3.Location = new System.Drawing.Point(20, 559);
            this.metroPanel3.Name = "metroPanel3";
            this.metroPanel3.Size = new System.Drawing.Size(727, 49);
            this.metroPanel3.TabIndex = 5;
            this.metroPanel3.VerticalScrollbarBarColor = true;
            this.metroPanel3.VerticalScrollbarHighlightOnWheel = false;
            this.metroPanel3.VerticalScrollbarSize = 10;
            // 
            // lollipopSmallCard1
            // 
            this.lollipopSmallCard1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lollipopSmallCard1.FontColor = "#33b679";
            this.lollipopSmallCard1.Image = ((System.Drawing.Image)(resources.GetObject("lollipopSmallCard1.Image")));
            this.lollipopSmallCard1.Info = "Bilgi";
            this.lollipopSmallCard1.Location = new System.Drawing.Point(0, 0);
            this.lollipopSmallCard1.Name = "lollipopSmallCard1";
            this.lollipopSmallCard1.Size = new System.Drawing.Size(727, 52);
            this.lollipopSmallCard1.TabIndex = 3;
            this.lollipopSmallCard1.Text = "Uyarı : Bu ekranda yapılan işlemlerin geriye dönüşü olmayacaktır. İşlem Yapmadan Ö" +
    "nce YEDEK alınız.";
            this.lollipopSmallCard1.ThumbnailColor = "#333333";
            // 
            // MainForm
            // 
            this.ApplyImageInvert = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackImagePadding = new System.Windows.Forms.Padding(20, 10, 0, 0);
            this.BackMaxSize = 50;
            this.ClientSize = new System.Drawing.Size(767, 628);
            this.Controls.Add(this.metroPanel3);
            this.Controls.Add(this.tbsonuc);
            this.Controls.Add(this.metroPanel2);
            this.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "MainForm";
            this.ShadowType = MetroFramework.Forms.MetroFormShadowType.None;
            this.Style = MetroFramework.MetroColorStyle.Magenta;
            this.StyleManager = this.metroStyleManager1;
            this.Text = "dalbeVia";
            this.Theme = MetroFramework.MetroThemeStyle.Dark;
            this.Activated += new System.EventHandler(this.MainForm_Activated);
            this.Load += new System.EventHandler(this.frmMain_Load);
            ((System.ComponentModel.ISupportInitialize)(this.metroStyleManager1)).EndInit();
            this.metroPanel2.ResumeLayout(false);
            this.tbsonuc.ResumeLayout(false);
            this.metroTabPage1.ResumeLayout(false);
            this.pnlMain.ResumeLayout(false);
            this.metroTabPage2.ResumeLayout(false);
            this.metroTabPage2.PerformLayout();
            this.metroTabPage3.ResumeLayout(false);
            this.metroPanel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.metroGrid1)).EndInit();
            this.metroPanel3.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
        private MetroFramework.Components.MetroStyleExtender metroStyleExtender;
        private MetroFramework.Controls.MetroPanel metroPanel2;
        private MetroFramework.Controls.MetroLabel metroLabel1;
        private MetroFramework.Controls.MetroComboBox cbsirket;
        private MetroFramework.Components.MetroStyleManager metroStyleManager1;
        private MetroFramework.Controls.MetroTabControl tbsonuc;
        private MetroFramework.Controls.MetroTabPage metroTabPage1;
        private System.Windows.Forms.FlowLayoutPanel pnlMain;
        private LollipopButton btnBarkodsuzlarabarkodver;
        private LollipopButton btnFiyatiSifirStokSil;
        private LollipopButton btnCariDurumuPasifOlanKartlarıSil;
        private LollipopButton btnTumUrunlereBarkod;
        private LollipopButton btnhareketiolmayanStokSil;
        private LollipopButton btngiderkartisil;
        private MetroFramework.Controls.MetroTabPage metroTabPage2;
        private MetroFramework.Controls.MetroToggle metroToggle1;
        private LollipopButton btnTumStoklariAktifYap;
        private LollipopButton btnTumStoklariPasifYap;
        private LollipopButton btntuncariaktifyap;
        private LollipopButton btntumcaripasif;
        private MetroFramework.Controls.MetroLabel lblSQLServer;
        private MetroFramework.Controls.MetroTextBox edtSQLServer;
        private MetroFramework.Controls.MetroButton btnkayit;
        private MetroFramework.Controls.MetroLabel metroLabel4;
        private MetroFramework.Controls.MetroTextBox edtsqlveritabani;
        private MetroFramework.Controls.MetroLabel metroLabel3;
        private MetroFramework.Controls.MetroTextBox edtsqlsifre;
        private MetroFramework.Controls.MetroLabel metroLabel2;
        private MetroFramework.Controls.MetroTextBox edtsqlkullanici;
        private LollipopButton btnDovizDegistir;
        private LollipopButton btndonembirlestir;
        private MetroFramework.Controls.MetroProgressSpinner spinstatus;
        private MetroFramework.Controls.MetroProgressBar pb;
        private MetroFramework.Controls.MetroLabel lblstatus;
        private MetroFramework.Controls.MetroTabPage metroTabPage3;
        private MetroFramework.Controls.MetroGrid metroGrid1;
        private System.Windows.Forms.DataGridViewTextBoxColumn DESCRIPTION;
        private System.Windows.Forms.DataGridViewTextBoxColumn RECORD;
        private MetroFramework.Controls.MetroPanel metroPanel1;
        private MetroFramework.Controls.MetroButton btnYedekAl;
        private LollipopButton btnmuhasebehesapno;
        private MetroFramework.Controls.MetroButton btnLogTemizle;
        private MetroFramework.Controls.MetroPanel metroPanel3;
        private LollipopButton btnBirimOlustur;
        private LollipopSmallCard lollipopSmallCard1;
    }
}
