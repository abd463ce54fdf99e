/*
 * A dialog in which choosing a value in cb3 reloads cb1 and cb2 with the COMPANY rows whose
 * PARENTID equals that value, shown as COMPANYNO-COMPANYNAME. The reload is skipped while combo is
 * false or SrvLib is unset.
 */
using MetroFramework.Forms;
using System;

namespace DalbeVia
{
    public partial class frmSor : MetroForm
    {
        public trexLib SrvLib;
        public bool combo = true;

        public frmSor()
        {
            InitializeComponent();
        }

        private void cb3_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!combo || SrvLib == null || cb3.SelectedValue == null) return;
            string Donemler = "SELECT (COMPANYNO+ '-' + COMPANYNAME) AS COMPANYNAME , COMPANYID  FROM COMPANY WHERE PARENTID=" + SrvLib.StrToInt(cb3.SelectedValue.ToString());
            SrvLib.ComboDoldur_(cb1, Donemler, "COMPANYNAME", "COMPANYID");
            SrvLib.ComboDoldur_(cb2, Donemler, "COMPANYNAME", "COMPANYID");
        }
    }
}
