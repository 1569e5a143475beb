// Stand-in for the host program's charge-rule table (ACS_Parking.Model and ACS_Parking.BLL
// tc_chargerule). The table is kept for real in a DataSet saved as tc_chargerule.xml beside the
// running program; its columns are text, and GetList filters it with DataTable.Select on the
// where-text the caller passes.
using System;
using System.Data;
using System.IO;
using System.Linq;

namespace ACS_Parking.Model
{
    public class tc_chargerule
    {
        public int ChargeRuleID { get; set; }
        public string ChargeRuleName { get; set; }
        public int UserType { get; set; }
        public int ChargeNo { get; set; }
        public string PageName { get; set; }
        public string AllFilesName { get; set; }
        public string CreatePeople { get; set; }
        public DateTime CreateDate { get; set; }
        public string UpdatePeople { get; set; }
        public DateTime UpdateDate { get; set; }
        public bool IsUpload { get; set; }
    }
}

namespace ACS_Parking.BLL
{
    public class tc_chargerule
    {
        private static readonly string[] Columns = { "ChargeRuleID", "ChargeRuleName", "UserType", "ChargeNo", "PageName",
            "AllFilesName", "CreatePeople", "CreateDate", "UpdatePeople", "UpdateDate", "IsUpload" };

        private static string FileName
        {
            get { return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "tc_chargerule.xml"); }
        }

        private static DataSet Load()
        {
            DataSet ds = new DataSet("tc_chargerule");
            DataTable table = ds.Tables.Add("tc_chargerule");
            foreach (string column in Columns) table.Columns.Add(column);
            if (File.Exists(FileName)) ds.ReadXml(FileName);
            return ds;
        }

        private static DataRow Find(DataSet ds, int ChargeRuleID)
        {
            return ds.Tables[0].Rows.Cast<DataRow>().FirstOrDefault(r => r["ChargeRuleID"].ToString() == ChargeRuleID.ToString());
        }

        private static void Fill(DataRow row, ACS_Parking.Model.tc_chargerule model)
        {
            row["ChargeRuleID"] = model.ChargeRuleID;
            row["ChargeRuleName"] = model.ChargeRuleName;
            row["UserType"] = model.UserType;
            row["ChargeNo"] = model.ChargeNo;
            row["PageName"] = model.PageName;
            row["AllFilesName"] = model.AllFilesName;
            row["CreatePeople"] = model.CreatePeople;
            row["CreateDate"] = model.CreateDate.ToString("s");
            row["UpdatePeople"] = model.UpdatePeople;
            row["UpdateDate"] = model.UpdateDate.ToString("s");
            row["IsUpload"] = model.IsUpload;
        }

        /// <summary>Adds a rule; returns the number of rows added.</summary>
        public int Add(ACS_Parking.Model.tc_chargerule model)
        {
            DataSet ds = Load();
            DataRow row = ds.Tables[0].NewRow();
            Fill(row, model);
            ds.Tables[0].Rows.Add(row);
            ds.WriteXml(FileName);
            return 1;
        }

        /// <summary>Updates the rule with the model's ChargeRuleID; false when there is none.</summary>
        public bool Update(ACS_Parking.Model.tc_chargerule model)
        {
            DataSet ds = Load();
            DataRow row = Find(ds, model.ChargeRuleID);
            if (row == null) return false;
            Fill(row, model);
            ds.WriteXml(FileName);
            return true;
        }

        /// <summary>The rule with this ID, or null.</summary>
        public ACS_Parking.Model.tc_chargerule GetModel(int ChargeRuleID)
        {
            DataRow row = Find(Load(), ChargeRuleID);
            if (row == null) return null;
            ACS_Parking.Model.tc_chargerule model = new ACS_Parking.Model.tc_chargerule();
            model.ChargeRuleID = int.Parse(row["ChargeRuleID"].ToString());
            model.ChargeRuleName = row["ChargeRuleName"].ToString();
            model.UserType = int.Parse(row["UserType"].ToString());
            model.ChargeNo = int.Parse(row["ChargeNo"].ToString());
            model.PageName = row["PageName"].ToString();
            model.AllFilesName = row["AllFilesName"].ToString();
            model.CreatePeople = row["CreatePeople"].ToString();
            model.CreateDate = DateTime.Parse(row["CreateDate"].ToString());
            model.UpdatePeople = row["UpdatePeople"].ToString();
            model.UpdateDate = DateTime.Parse(row["UpdateDate"].ToString());
            model.IsUpload = bool.Parse(row["IsUpload"].ToString());
            return model;
        }

        /// <summary>The rules that the where-text selects, as a copy of the table.</summary>
        public DataSet GetList(string strWhere)
        {
            DataSet ds = Load();
            DataTable list = ds.Tables[0].Clone();
            foreach (DataRow row in ds.Tables[0].Select(strWhere)) list.ImportRow(row);
            DataSet result = new DataSet();
            result.Tables.Add(list);
            return result;
        }

        /// <summary>The highest ChargeRuleID under the charge number plus one; 1 when there is none.</summary>
        public int Get_MaxIDByChargeNo(int ChargeNo)
        {
            return Load().Tables[0].Rows.Cast<DataRow>().Where(r => r["ChargeNo"].ToString() == ChargeNo.ToString())
                .Select(r => int.Parse(r["ChargeRuleID"].ToString())).DefaultIfEmpty(0).Max() + 1;
        }

        /// <summary>The name of the rule with this ID; empty when there is none.</summary>
        public string Get_ChargeruleNameByChargeRuleID(int ChargeRuleID)
        {
            DataRow row = Find(Load(), ChargeRuleID);
            return row == null ? "" : row["ChargeRuleName"].ToString();
        }
    }
}
