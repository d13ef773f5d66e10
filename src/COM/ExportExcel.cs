/*
 * Renders a DataSet as plain HTML tables and sends them as the whole HTTP response, with Excel's
 * MIME type and an attachment file name, so the browser downloads a spreadsheet. The markup is
 * built fully in a StringBuilder before the response is touched.
 */
using System.Data;
using System.Text;
using System.Web;

namespace COM
{
    public class ExportExcel
    {
        /// <summary>
        /// 导出Excel: each table of ds goes to the response as an HTML table that Excel opens,
        /// every column width pixels wide; the response ends here, so no page markup follows.
        /// </summary>
        public static void ToExcel(DataSet ds, string fileName, int width)
        {
            StringBuilder sb = new StringBuilder("<html><head><meta http-equiv=\"Content-Type\" content=\"text/html; charset=utf-8\" /></head><body>");
            foreach (DataTable dt in ds.Tables)
            {
                sb.Append("<table border=\"1\"><tr>");
                foreach (DataColumn dc in dt.Columns)
                {
                    // Header names and cell values are HTML-encoded, so characters such as < or &
                    // show as text; a table with no columns yields an empty header row.
                    sb.AppendFormat("<th style=\"width:{0}px\">{1}</th>", width, HttpUtility.HtmlEncode(dc.ColumnName));
                }
                sb.Append("</tr>");
                foreach (DataRow dr in dt.Rows)
                {
                    sb.Append("<tr>");
                    foreach (object value in dr.ItemArray)
                    {
                        sb.AppendFormat("<td style=\"width:{0}px\">{1}</td>", width, HttpUtility.HtmlEncode(value.ToString()));
                    }
                    sb.Append("</tr>");
                }
                sb.Append("</table>");
            }
            sb.Append("</body></html>");

            HttpResponse response = HttpContext.Current.Response;
            // Clear drops anything already buffered, so the download holds only this markup.
            response.Clear();
            response.ContentType = "application/vnd.ms-excel";
            response.ContentEncoding = Encoding.UTF8;
            response.Charset = "utf-8";
            response.AddHeader("Content-Disposition", "attachment; filename=" + fileName);
            response.Write(sb.ToString());
            response.End();
        }
    }
}
