/*
 * Stores and reads daily Shibor rates in the wsShiborRate table through the ADO.NET provider that
 * the "Shibor" connection string names. Open is the shared entry point: it opens a connection and
 * makes sure the table exists. Each public method disposes that connection in a using block before
 * it returns. Save writes one entity as one row, and GetListOfShiborRate reads the rows of a date
 * range back into entities.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data.Common;
using COM;

namespace BLL
{
    public class GetBll
    {
        /// <summary>
        /// Opens the Web.config connection "Shibor" and creates the table on first use.
        /// </summary>
        private DbConnection Open()
        {
            ConnectionStringSettings cs = ConfigurationManager.ConnectionStrings["Shibor"];
            // The factory comes from the setting's ProviderName, so the same code runs against any
            // registered provider; without a "Shibor" entry, cs is null and this line throws.
            DbConnection conn = DbProviderFactories.GetFactory(cs.ProviderName).CreateConnection();
            conn.ConnectionString = cs.ConnectionString;
            conn.Open();
            DbCommand cmd = conn.CreateCommand();
            // Runs on every Open, so a new database needs no setup before the first Save or query;
            // the caller owns the returned open connection and must dispose it.
            cmd.CommandText = "CREATE TABLE IF NOT EXISTS wsShiborRate (OccurTime datetime, M1 decimal, M3 decimal, M6 decimal, M12 decimal)";
            cmd.ExecuteNonQuery();
            return conn;
        }

        private void AddParameter(DbCommand cmd, string name, object value)
        {
            DbParameter p = cmd.CreateParameter();
            p.ParameterName = name;
            p.Value = value;
            cmd.Parameters.Add(p);
        }

        /// <summary>
        /// 保存
        /// </summary>
        public bool Save(wsShiborRateEntity en)
        {
            using (DbConnection conn = Open())
            {
                DbCommand cmd = conn.CreateCommand();
                cmd.CommandText = "INSERT INTO wsShiborRate (OccurTime, M1, M3, M6, M12) VALUES (@OccurTime, @M1, @M3, @M6, @M12)";
                AddParameter(cmd, "@OccurTime", en.OccurTime);
                AddParameter(cmd, "@M1", en.M1);
                AddParameter(cmd, "@M3", en.M3);
                AddParameter(cmd, "@M6", en.M6);
                AddParameter(cmd, "@M12", en.M12);
                // True only when the insert reports at least one affected row.
                return cmd.ExecuteNonQuery() > 0;
            }
        }

        /// <summary>
        /// 查询时间段内的利率, orderBy is the list's sort expression, OccurTime when empty
        /// </summary>
        public List<wsShiborRateEntity> GetListOfShiborRate(DateTime beginTime, DateTime endTime, string orderBy)
        {
            List<wsShiborRateEntity> list = new List<wsShiborRateEntity>();
            using (DbConnection conn = Open())
            {
                DbCommand cmd = conn.CreateCommand();
                // BETWEEN includes both bounds, so rows stamped exactly at beginTime or endTime
                // are returned.
                cmd.CommandText = "SELECT OccurTime, M1, M3, M6, M12 FROM wsShiborRate WHERE OccurTime BETWEEN @beginTime AND @endTime ORDER BY "
                    + (string.IsNullOrEmpty(orderBy) ? "OccurTime" : orderBy);
                AddParameter(cmd, "@beginTime", beginTime);
                AddParameter(cmd, "@endTime", endTime);
                using (DbDataReader dr = cmd.ExecuteReader())
                {
                    while (dr.Read())
                    {
                        wsShiborRateEntity en = new wsShiborRateEntity();
                        // Convert.ToDateTime and Convert.ToDecimal throw on a NULL column, so
                        // every stored column must hold a value; a range with no rows gives an
                        // empty list, not null.
                        en.OccurTime = Convert.ToDateTime(dr["OccurTime"]);
                        en.M1 = Convert.ToDecimal(dr["M1"]);
                        en.M3 = Convert.ToDecimal(dr["M3"]);
                        en.M6 = Convert.ToDecimal(dr["M6"]);
                        en.M12 = Convert.ToDecimal(dr["M12"]);
                        list.Add(en);
                    }
                }
            }
            return list;
        }
    }
}
