/*
 * Serves sales statistics to the app as POST endpoints under api/app/sale, each requiring module
 * privilege 401101. Every action follows one path: resolve the app token to a user through
 * authBussiness, throw TokenException if there is none, create a SaleStatisticsForPhoneBussiness
 * for that user, call one method with the posted input and return its result as Data of a
 * ReturnResponse. Only the main-page seller action reshapes the input first, restricting its
 * seller IDs to those the user may see. No state is kept between calls.
 */
using Newtonsoft.Json;
using QUASATOR.Business;
using QUASATOR.Common.Method;
using QUASATOR.Model.ModelForPhone.SaleStatisticsForPhone;
using ForSaleQtyStatistics = QUASATOR.Model.ModelForPhone.SaleStatisticsForPhone.ForSaleQtyStatistics;
using QUASATOR.Model.Response;
using QUASATOR.WebApi.Filters;
using QUASATOR.WebApi.Models;
using System.Linq;
using System.Web.Http;

namespace QUASATOR.WebApi.Controllers
{
    [RoutePrefix("api/app/sale")]
    public class AppSaleStatisticsController : AppBaseController
    {
        /// <summary>
        /// Returns the main-page seller statistics; unlike the other endpoints here, it narrows the
        /// requested seller IDs to those the user may see before querying.
        /// </summary>
        [Route("GetMainPageSellerStatisticData")]
        [ModulePrivilegeAuthorize(ModulesID = "401101")]
        [HttpPost]
        public IHttpActionResult GetMainPageSellerStatisticData(InputDto input)
        {
            ReturnResponse<SellerStatisticMainPageDto> response = new ReturnResponse<SellerStatisticMainPageDto>();
            // The app token is resolved to a user; on a null user TokenException is thrown before
            // any statistics are read.
            var user = authBussiness.GetAppTokenResponse(Token());
            if (user == null) { throw new TokenException(""); }

            // A null or empty list means all sellers: the list is replaced by every seller ID that
            // GetAllSellerID returns for this user's IsRegister flag and UserID.
            if (input.SellerIDList == null || input.SellerIDList.Count == 0)
            {

                var allAvailableSellerIDList = new SystemBussiness(user).GetAllSellerID(user.IsRegister, user.UserID);
                input.SellerIDList = allAvailableSellerIDList.Select(x => x.SellerID).ToList();

            }
            else
            {
                // Otherwise only requested IDs the user may see are kept; for example, requested
                // [3, 7, 7] with allowed [1, 3] gives [3], since Intersect also drops repeats.
                input.SellerIDList = input.SellerIDList.Intersect(new SystemBussiness(user).GetAllSellerID(user.IsRegister, user.UserID).Select(s => s.SellerID)).ToList();
            }

            // If no seller survives the filtering, the response goes out with Data left unset and
            // the business layer is never called.
            if (input.SellerIDList == null || input.SellerIDList.Count == 0)
            {
                return response.GetResponse();
            }

            // The filtered input and the user's ID go to the business layer, which builds the
            // whole result.
            SellerStatisticMainPageDto result = new SaleStatisticsForPhoneBussiness(user).GetMainPageSellerStatisticData(input, user.UserID);
            response.Data = result;

            return response.GetResponse();
        }




        [Route("GetAsinSevenDaysSellWellData")]
        [ModulePrivilegeAuthorize(ModulesID = "401101")]
        [HttpPost]
        public IHttpActionResult GetAsinSevenDaysSellWellData(SevenDaysSellWellInputDto input)
        {
            ReturnResponse<AsinSellWellSevenDaysOutputDto> response = new ReturnResponse<AsinSellWellSevenDaysOutputDto>();
            var user = authBussiness.GetAppTokenResponse(Token());
            if (user == null) { throw new TokenException(""); }


            // The input is passed through unchanged; no seller filtering happens here, so any
            // scoping is left to SaleStatisticsForPhoneBussiness.
            AsinSellWellSevenDaysOutputDto result = new SaleStatisticsForPhoneBussiness(user).GetAsinSevenDaysSellWellData(input);


            response.Data = result;

            return response.GetResponse();
        }

        [Route("GetTop5AsinSevenDaysSellWellData")]
        [ModulePrivilegeAuthorize(ModulesID = "401101")]
        [HttpPost]
        public IHttpActionResult GetTop5AsinSevenDaysSellWellData(Top5SevenDaysSellWellInputDto input)
        {
            ReturnResponse<Top5SevenDaysSellWellOutDto> response = new ReturnResponse<Top5SevenDaysSellWellOutDto>();
            var user = authBussiness.GetAppTokenResponse(Token());
            if (user == null) { throw new TokenException(""); }

            Top5SevenDaysSellWellOutDto outPut = new SaleStatisticsForPhoneBussiness(user).GetTop5AsinSevenDaysSellWellData(input);

            response.Data = outPut;

            return response.GetResponse();
        }
        //GetTodayAndYestodaySaleData
        [Route("GetTodayAndYestodaySaleData")]
        [ModulePrivilegeAuthorize(ModulesID = "401101")]
        [HttpPost]
        public IHttpActionResult GetTodayAndYestodaySaleData(TodaySaleDataInputDto input)
        {
            ReturnResponse<TodaySaleDataOutput> response = new ReturnResponse<TodaySaleDataOutput>();
            var user = authBussiness.GetAppTokenResponse(Token());
            if (user == null) { throw new TokenException(""); }
            // Today and yesterday figures come back as one TodaySaleDataOutput; the PASIN variant
            // below takes the same input type but returns the ForSaleQtyStatistics output.
            TodaySaleDataOutput outPut = new SaleStatisticsForPhoneBussiness(user).GetTodayAndYestodaySaleData(input);
            response.Data = outPut;

            return response.GetResponse();
        }
        [Route("GetSaleDataDetailPerSku")]
        [ModulePrivilegeAuthorize(ModulesID = "401101")]
        [HttpPost]
        public IHttpActionResult GetSaleDataDetailPerSku(SaleDataDetailInputDto input)
        {
            ReturnResponse<SaleDataDetailOutput> response = new ReturnResponse<SaleDataDetailOutput>();

            var user = authBussiness.GetAppTokenResponse(Token());
            if (user == null) { throw new TokenException(""); }
            // Per-SKU detail is fetched with the input exactly as posted.
            SaleDataDetailOutput outPut = new SaleStatisticsForPhoneBussiness(user).GetSaleDataDetailPerSku(input);
            response.Data = outPut;

            return response.GetResponse();
        }


        [Route("GetTodayAndYestodayPASINSaleData")]
        [ModulePrivilegeAuthorize(ModulesID = "401101")]
        [HttpPost]
        public IHttpActionResult GetTodayAndYestodayPASINSaleData(TodaySaleDataInputDto input)
        {
            ReturnResponse<ForSaleQtyStatistics.PasinTodaySaleDataOutput> response = new ReturnResponse<ForSaleQtyStatistics.PasinTodaySaleDataOutput>();
            var user = authBussiness.GetAppTokenResponse(Token());
            if (user == null) { throw new TokenException(""); }
            ForSaleQtyStatistics.PasinTodaySaleDataOutput outPut = new SaleStatisticsForPhoneBussiness(user).GetTodayAndYestodayPASINSaleData(input);
            response.Data = outPut;

            return response.GetResponse();
        }

        [Route("GetSaleDataPASINDetail")]
        [ModulePrivilegeAuthorize(ModulesID = "401101")]
        [HttpPost]
        public IHttpActionResult GetSaleDataPASINDetail(ForSaleQtyStatistics.PasinSaleDataDetailInputDto input)
        {
            ReturnResponse<SaleDataDetailOutput> response = new ReturnResponse<SaleDataDetailOutput>();

            var user = authBussiness.GetAppTokenResponse(Token());
            if (user == null) { throw new TokenException(""); }
            // The PASIN and seller detail endpoints take the same input type and return the same
            // SaleDataDetailOutput as the per-SKU detail; only the business method differs.
            SaleDataDetailOutput outPut = new SaleStatisticsForPhoneBussiness(user).GetSaleDataPASINDetail(input);
            response.Data = outPut;

            return response.GetResponse();
        }



        [Route("GetTodayAndYestodaySellerSaleData")]
        [ModulePrivilegeAuthorize(ModulesID = "401101")]
        [HttpPost]
        public IHttpActionResult GetTodayAndYestodaySellerSaleData(ForSaleQtyStatistics.SellerSaleDataInputDto input)
        {
            ReturnResponse<ForSaleQtyStatistics.SellerSaleDataOutputDto> response = new ReturnResponse<ForSaleQtyStatistics.SellerSaleDataOutputDto>();
            var user = authBussiness.GetAppTokenResponse(Token());
            if (user == null) { throw new TokenException(""); }
            // Seller sale data uses its own input and output types from ForSaleQtyStatistics,
            // passed through without filtering.
            ForSaleQtyStatistics.SellerSaleDataOutputDto outPut = new SaleStatisticsForPhoneBussiness(user).GetTodayAndYestodaySellerSaleData(input);
            response.Data = outPut;

            return response.GetResponse();
        }

        [Route("GetSaleDataSellerDetail")]
        [ModulePrivilegeAuthorize(ModulesID = "401101")]
        [HttpPost]
        public IHttpActionResult GetSaleDataSellerDetail(ForSaleQtyStatistics.PasinSaleDataDetailInputDto input)
        {
            ReturnResponse<SaleDataDetailOutput> response = new ReturnResponse<SaleDataDetailOutput>();

            var user = authBussiness.GetAppTokenResponse(Token());
            if (user == null) { throw new TokenException(""); }
            SaleDataDetailOutput outPut = new SaleStatisticsForPhoneBussiness(user).GetSaleDataSellerDetail(input);
            response.Data = outPut;

            return response.GetResponse();
        }


    }
}
