/*
 * Lets users pick a date range, list rate records in a paged ListView and export them as an Excel
 * file. The chosen range is kept in ViewState through BeginDate and EndDate. The search button
 * writes it there, the data source's Selecting handler reads it back as the select parameters, and
 * the export reads the same properties. This keeps paging and export on the last searched range.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using BLL;
using COM;

namespace Web0316
{
    public partial class Web1 : System.Web.UI.Page
    {
        public DateTime BeginDate
        {
            get
            {
                // On the first read, the text box value is copied into ViewState. Later reads
                // ignore edits to the box until a search stores a new value.
                if (ViewState["BeginDate"] == null)
                {
                    ViewState["BeginDate"] = txtBeginDate.Text;
                }
                DateTime dt = Convert.ToDateTime(ViewState["BeginDate"]);
                // A default date is replaced with three months before now. The replacement is
                // written to both the box and ViewState, so later reads agree.
                if (dt == DateTime.MinValue)
                {
                    dt = DateTime.Now.AddMonths(-3);
                    txtBeginDate.Text = dt.ToString();
                    ViewState["BeginDate"] = dt;
                }

                return dt;
            }
            set
            {
                ViewState["BeginDate"] = value;
            }
        }

        public DateTime EndDate
        {
            get
            {
                if (ViewState["EndDate"] == null)
                {
                    ViewState["EndDate"] = txtEndDate.Text;
                }
                DateTime dt = Convert.ToDateTime(ViewState["EndDate"]);
                // As with BeginDate, a default value falls back to the current time and is stored
                // back.
                if (dt == DateTime.MinValue)
                {
                    dt = DateTime.Now;
                    txtEndDate.Text = dt.ToString();
                    ViewState["EndDate"] = dt;
                }

                return dt;
            }
            set
            {
                ViewState["EndDate"] = value;
            }
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            // Only the first request fills in the default range of three months ago to now. Later
            // postbacks keep what the user typed.
            if (!IsPostBack)
            {
                txtBeginDate.Text = DateTime.Now.AddMonths(-3).ToString();
                txtEndDate.Text = DateTime.Now.ToString();
            }
        }

        protected void odsShiborRate_Selecting(object sender, ObjectDataSourceSelectingEventArgs e)
        {
            // These keys must match the parameter names of the data source's select method. Values
            // come from ViewState, not the text boxes.
            e.InputParameters["beginTime"] = BeginDate;
            e.InputParameters["endTime"] = EndDate;
        }

        protected void btnSearch_Click(object sender, EventArgs e)
        {
            // Storing the parsed box values makes paging postbacks reuse this range.
            BeginDate = Convert.ToDateTime(txtBeginDate.Text);
            EndDate = Convert.ToDateTime(txtEndDate.Text);

            DataPager pager = lstShiborRate.FindControl("pagerIndexes") as DataPager;
            if (pager != null)
            {
                // Resets to the first row. Otherwise a new, shorter result could be shown at an
                // old page index past its end.
                pager.SetPageProperties(0, pager.PageSize, true);
            }

            // Both parameters are read before Clear and re-added in the same order.
            Parameter beginTime = odsShiborRate.SelectParameters["beginTime"];
            Parameter endTime = odsShiborRate.SelectParameters["endTime"];

            odsShiborRate.SelectParameters.Clear();
            odsShiborRate.SelectParameters.Add(beginTime);
            odsShiborRate.SelectParameters.Add(endTime);

            // Binding runs the select, which raises Selecting and picks up the new dates.
            odsShiborRate.DataBind();
        }


        /// <summary>
        /// 列名
        /// </summary>
        public string ColName
        {
            get
            {
                // The switch always starts from "Shibor_1M", so the getter always returns "M1".
                // The value stored by the setter is not read here.
                string colName = "Shibor_1M";

                switch (colName)
                {
                    case "Shibor_1M":
                        colName = "M1";
                        break;
                    case "Shibor_3M":
                        colName = "M3";
                        break;
                    case "Shibor_6M":
                        colName = "M6";
                        break;
                    case "Shibor_12M":
                        colName = "M12";
                        break;
                }

                return colName;
            }
            set
            {
                ViewState["ColName"] = value;
            }
        }


        /// <summary>
        /// 导出按钮事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void btnExport_Click(object sender, EventArgs e)
        {
            GetBll bll = new GetBll();
            // The same ViewState range as the list is used, so the export matches the last search.
            List<wsShiborRateEntity> lisReportInfo = bll.GetListOfShiborRate(BeginDate, EndDate, null);
            DataSet ds = new DataSet();
            DataTable dt = new DataTable("Shibor");

            // With no records, no columns are added, and a table without columns is still
            // exported.
            if (lisReportInfo != null && lisReportInfo.Count > 0)
            {
                DataColumn[] dcns = { new DataColumn("创建时间", typeof(string)), new DataColumn("利率值", typeof(string)) };
                dt.Columns.AddRange(dcns);
                if (lisReportInfo != null && lisReportInfo.Count > 0)
                {
                    for (int i = 0; i < lisReportInfo.Count; i++)
                    {
                        DataRow dr = dt.NewRow();
                        dr[0] = lisReportInfo[i].OccurTime;
                        // Only the column named by ColName is written, with a percent sign
                        // appended. For example, an M1 of 2.5 becomes "2.5%".
                        switch (ColName)
                        {
                            case "M1":
                                dr[1] = lisReportInfo[i].M1 + "%";
                                break;
                            case "M3":
                                dr[1] = lisReportInfo[i].M3 + "%";
                                break;
                            case "M6":
                                dr[1] = lisReportInfo[i].M6 + "%";
                                break;
                            case "M12":
                                dr[1] = lisReportInfo[i].M12 + "%";
                                break;
                        }
                        dt.Rows.Add(dr);
                    }
                }
            }
            // The table is added to the set whether or not it has rows, so ToExcel always receives
            // one table.
            ds.Tables.Add(dt);
            #region 导出Excel
            ExportExcel.ToExcel(ds,"Shibor.xls",100);
            #endregion
        }
    }
}
