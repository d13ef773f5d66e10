/*
 * Builds a rate entity from the date and four rate text boxes, passes it to GetBll.Save, and
 * registers client script under one key: the page's save() function on success, a failure alert
 * otherwise.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using BLL;
using COM;

namespace Web0316
{
    public partial class Detail : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {

        }

        protected void butSave_Click(object sender, EventArgs e)
        {
            wsShiborRateEntity en = new wsShiborRateEntity();
            // Each Convert call throws on text that cannot be parsed, so one bad field aborts the
            // save before Save is called.
            en.OccurTime = Convert.ToDateTime(txtDate.Text);   //时间
            en.M1 = Convert.ToDecimal(txt1M.Text);
            en.M3 = Convert.ToDecimal(txt3M.Text);
            en.M6 = Convert.ToDecimal(txt6M.Text);
            en.M12 = Convert.ToDecimal(txt12M.Text);
            GetBll b = new GetBll();
            if (b.Save(en))
            {
                ScriptManager.RegisterStartupScript(Page, Page.GetType(), "ResultMessage", "save();", true);
            }
            else
            {
                ScriptManager.RegisterStartupScript(Page, Page.GetType(), "ResultMessage", "alert('失败')", true);
            }
        }
    
    }
}
