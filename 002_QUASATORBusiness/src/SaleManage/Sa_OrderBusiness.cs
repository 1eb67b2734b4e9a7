using QUASATOR.Common;
using QUASATOR.Model.Response;
using System.Data;
using System.Data.SqlClient;

namespace QUASATOR.Business.SaleManage
{
    /// <summary>
    /// The sales orders of the token's database: Sa_Order, and Sa_OrderDtl whose DtlID holds the
    /// order_id of its order.
    /// </summary>
    public class Sa_OrderBusiness : BaseBussiness
    {
        public Sa_OrderBusiness(TokenResponse token)
        {
            tokenResponse = token;
        }

        /// <summary>
        /// The orders matching the where clause, as table "Sa_Order", and their detail rows, as
        /// table "Sa_OrderDtl", both with the tables' full column sets.
        /// </summary>
        public DataSet GetSaOrderInfoByOrderIDNew(string where)
        {
            DataSet ds = new DataSet();
            using (SqlConnection conn = new SqlConnection(DefaultFunction.ToDBConneactionDESDecrype(tokenResponse.DBconnstr)))
            {
                new SqlDataAdapter("select * from Sa_Order where " + where, conn).Fill(ds, "Sa_Order");
                new SqlDataAdapter("select D.* from Sa_OrderDtl as D inner join Sa_Order as A on D.DtlID=A.order_id where " + where, conn).Fill(ds, "Sa_OrderDtl");
            }
            return ds;
        }

        /// <summary>
        /// Inserts the orders and detail rows added to a DataSet from GetSaOrderInfoByOrderIDNew,
        /// on the caller's connection and transaction. The added detail rows are tied to the added
        /// order by DtlID.
        /// </summary>
        public void AddMCFOrder(DataSet ds, string userID, SqlConnection conn, SqlTransaction trans)
        {
            DataTable orders = ds.Tables["Sa_Order"];
            DataTable details = ds.Tables["Sa_OrderDtl"];
            foreach (DataRow order in orders.Select(null, null, DataViewRowState.Added))
            {
                foreach (DataRow detail in details.Select(null, null, DataViewRowState.Added))
                {
                    detail["DtlID"] = order["order_id"];
                }
            }
            Insert(orders, conn, trans);
            Insert(details, conn, trans);
        }

        private static void Insert(DataTable table, SqlConnection conn, SqlTransaction trans)
        {
            SqlDataAdapter adapter = new SqlDataAdapter(new SqlCommand("select * from " + table.TableName, conn, trans));
            SqlCommandBuilder builder = new SqlCommandBuilder(adapter);
            adapter.InsertCommand = builder.GetInsertCommand();
            adapter.InsertCommand.Transaction = trans;
            adapter.Update(table.Select(null, null, DataViewRowState.Added));
        }
    }
}
