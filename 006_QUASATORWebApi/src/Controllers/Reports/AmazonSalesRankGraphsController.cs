/*
 * Two POST endpoints build chart-ready payloads: one from Amazon sales-rank rows per category, one
 * from daily sales quantities. Each resolves the caller through the token first, then asks
 * AmazonSalesRanksBussiness for rows in the requested date range. Each chart becomes a Hashtable
 * holding "xAxis" labels and "series" entries, and each series carries [date, value] pairs built
 * by a private helper. When no rows come back, result.Data is left unset.
 */
using QUASATOR.Business.Reports;
using QUASATOR.Common.Method;
using QUASATOR.Model;
using QUASATOR.Model.Reports.Request;
using QUASATOR.Model.Reports.Response;
using QUASATOR.Model.Response;
using QUASATOR.WebApi.Models;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Web.Http;

namespace QUASATOR.WebApi.Controllers.Reports
{
	[RoutePrefix("api/web/Reports")]
	public class AmazonSalesRankGraphsController : BaseController
	{

		private static string ProjectName = "Reports/AmazonSalesRankGraphsController/";
		#region 测试接口

		[Route("GetAmazonSalesRankStatistic")]
		[HttpPost]
		public IHttpActionResult GetAmazonSalesRankStatistic(GetAmazonSalesRankStatisticRequest request)
		{
			var result = new ReturnResponse<Hashtable>();
			// A token that resolves to no manager aborts with a TokenException carrying an empty
			// message, before any parsing or querying.
			TokenResponse manager = authBussiness.GetTokenResponse(Token());
			if (manager == null)
			{
				throw new TokenException("");
			}
			Hashtable hashTable = new Hashtable();
			hashTable.Add("name", "分类排名");
			List<Hashtable> list = new List<Hashtable>();
			// DateTime.Parse throws on StartTime or EndTime text it cannot read, so bad dates fail
			// the request rather than widening the range.
			var outputList = new AmazonSalesRanksBussiness(manager).GetAmazonSalesRankStatistic(
				request.SellerID, request.MarketPlaceName, request.Asin, DateTime.Parse(request.StartTime), DateTime.Parse(request.EndTime));
			// Grouping on both name and id yields one chart per distinct pair; if one RankCategory
			// appears under two names, it produces two charts.
			var tempDate = outputList.GroupBy(s => new
			{
				RankCategoryName = s.RankCategoryName,
				RankCategory = s.RankCategory
			}).Select(s => new
			{
				RankCategoryName = s.Key.RankCategoryName,
				RankCategory = s.Key.RankCategory
			});
			if (tempDate != null && tempDate.Count() > 0)
			{
				foreach (var item in tempDate)
				{
					string RankCategoryName = item.RankCategoryName.Trim();

					// Rows are matched on the category id as stored, so a RankCategory with
					// padding whitespace still matches its own rows and produces a series.
					var outputList2 = outputList.Where(s => s.RankCategory == item.RankCategory).ToList();
					if (outputList2 != null && outputList2.Count() > 0)
					{
						Hashtable hash2 = new Hashtable();
						// Axis labels are sorted by InputDate and use a two-digit year, while the
						// pairs from SalesRankChartData keep the row order the business call
						// returned.
						hash2.Add("xAxis", outputList2.OrderBy(s => s.InputDate).Select(s => s.InputDate.ToString("yy-MM-dd")));
						List<Hashtable> series = new List<Hashtable>();
						Hashtable hash3 = new Hashtable();
						hash3.Add("name", RankCategoryName);
						hash3.Add("data", SalesRankChartData(outputList2));
						series.Add(hash3);
						hash2.Add("series", series);
						list.Add(hash2);
					}
				}
				// "data" is a list holding one chart per category; compare the single chart in
				// GetMarketDataDailySales.
				hashTable.Add("data", list);
				result.Data = hashTable;
			}
			return result.GetResponse();
		}

		/// <summary>
		/// Turns each row into a two-element ArrayList: the date as yyyy-MM-dd text, then the rank
		/// as an int. An empty or null input gives an empty list.
		/// </summary>
		private List<ArrayList> SalesRankChartData(List<GetAmazonSalesRankStatisticResponse> rowSelect)
		{
			List<ArrayList> list = new List<ArrayList>();
			if (rowSelect != null && rowSelect.Count > 0)
			{
				for (int i = 0; i < rowSelect.Count; i++)
				{
					var InputDate = DateTime.Parse(rowSelect[i].InputDate.ToString());
					// Rank goes through its string form into Convert.ToInt32, so text that is not
					// a whole number in Int32 range throws.
					int number = Convert.ToInt32(rowSelect[i].Rank.ToString());
					ArrayList l = new ArrayList();
					l.Add(InputDate.ToString("yyyy-MM-dd"));
					l.Add(number);
					list.Add(l);
				}
			}
			return list;
		}

		[Route("GetMarketDataDailySales")]
		[HttpPost]
		public IHttpActionResult GetMarketDataDailySales(GetMarketDataDailySalesRequest request)
		{
			var result = new ReturnResponse<Hashtable>();
			TokenResponse manager = authBussiness.GetTokenResponse(Token());
			if (manager == null)
			{
				throw new TokenException("");
			}
			Hashtable hashTable = new Hashtable();
			hashTable.Add("name", "销量排名");
			var outputList = new AmazonSalesRanksBussiness(manager).GetAmazonDailyMeanSalesStatistic(
				request.SellerID, request.Asin, DateTime.Parse(request.StartTime), DateTime.Parse(request.EndTime));

			if (outputList != null && outputList.Count() > 0)
			{
				Hashtable hash2 = new Hashtable();
				hash2.Add("xAxis", outputList.OrderBy(s => s.PurchaseDate).Select(s => s.PurchaseDate.ToString("yy-MM-dd")));
				List<Hashtable> series = new List<Hashtable>();
				Hashtable hash3 = new Hashtable();
				hash3.Add("name", "Day");
				// The single series is named "Day" and holds one [date, SoldQty] pair per row.
				hash3.Add("data", MeanSalesChartData(outputList));
				series.Add(hash3);
				hash2.Add("series", series);
				// Here "data" holds one chart Hashtable directly, not a list of charts.
				hashTable.Add("data", hash2);
				result.Data = hashTable;
			}
			return result.GetResponse();
		}

		private List<ArrayList> MeanSalesChartData(List<GetAmazonDailyMeanSalesStatisticResponse> rowSelect)
		{
			List<ArrayList> list = new List<ArrayList>();
			if (rowSelect != null && rowSelect.Count > 0)
			{
				for (int i = 0; i < rowSelect.Count; i++)
				{
					var InputDate = DateTime.Parse(rowSelect[i].PurchaseDate.ToString());
					// SoldQty is converted the same way as Rank, so non-integer text throws.
					int number = Convert.ToInt32(rowSelect[i].SoldQty.ToString());
					ArrayList l = new ArrayList();
					l.Add(InputDate.ToString("yyyy-MM-dd"));
					l.Add(number);
					list.Add(l);
				}
			}
			return list;
		}
		#endregion
	}
}
