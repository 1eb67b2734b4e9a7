/*
 * Lists the SellerIDs of active Wish_Account rows. The query uses the connection string held in
 * tokenResponse, which the parameterless constructor sets to MainDBConn and the other constructor
 * takes from the supplied token.
 */
namespace QUASATOR.Business
{
    using System.Linq;
    using System.Web;
    using System.Data;
    using System.IO.Compression;
    using System.Security.Cryptography;
    using Newtonsoft.Json;
    using System.Net.Mail;
    using QUASATOR.Common;
    using QUASATOR.DAL;


    public class WishBussiness: BaseBussiness
    {
        public WishBussiness()
        {
            tokenResponse.DBconnstr = MainDBConn;
        }
        public WishBussiness(Model.Response.TokenResponse token)
        {
            this.tokenResponse = token;
        }

        /// <summary>
        /// 获取SellerID列表
        /// </summary>
        /// <returns></returns>
        public DataSet GetSellerIDList()
        {
            string sqlStr = "select SellerID  from Wish_Account where IsValid ='1'";
            // DBconnstr must hold the DES-encrypted form, because it is decrypted here before the
            // query runs.
            return UserDbHelperSQL.Query(QUASATOR.Common.DefaultFunction.ToDBConneactionDESDecrype(tokenResponse.DBconnstr), sqlStr);

        }//end


    }
}
