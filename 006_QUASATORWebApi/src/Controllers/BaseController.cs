/*
 * Base for the web controllers: every subclass gets the VerifyRequest filter, and each controller
 * instance creates its own AuthBussiness and SystemBussiness. The protected helpers read the Token
 * header, turn a DateTypeEnum into a start and end date, and translate Chinese phrases through
 * ResourceConfigHelper. They also build a dated, per-company folder under the site root for
 * exports and imports; GenerationPath uses Token() and authBussiness to find the company.
 */
using QUASATOR.Business;
using QUASATOR.Common;
using QUASATOR.Model.Enum;
using QUASATOR.Redis;
using QUASATOR.WebApi.Filters;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Web;
using System.Web.Http;

namespace QUASATOR.WebApi.Controllers
{
    [VerifyRequest]
    public class BaseController : ApiController
    {
        public AuthBussiness authBussiness = new AuthBussiness();

        public SystemBussiness systemBussiness = new SystemBussiness();

        protected string Token()
        {
            // HttpHeaders.GetValues throws when the header is absent, so Contains is checked
            // first; a missing header yields an empty string.
            return Request.Headers.Contains("Token") ? Request.Headers.GetValues("Token")?.FirstOrDefault() : "";
        }

        /// <summary>
        /// Returns a two-element list [start, end] of midnight dates, both inclusive; for example,
        /// Last7Days gives today minus 6 through today, seven days in all. An enum value not
        /// handled below returns an empty list, so a caller that indexes [0] or [1] must handle
        /// that case.
        /// </summary>
        protected List<DateTime> GetReportDateType(DateTypeEnum dateTypeEnum)
        {
            List<DateTime> result = new List<DateTime>();
            if (dateTypeEnum == DateTypeEnum.Tooday)
            {
                //今天
                result.Add(DateTime.Now.Date);
                result.Add(DateTime.Now.Date);
            }
            else if (dateTypeEnum == DateTypeEnum.YesterDay)
            {
                //前一天
                result.Add(DateTime.Now.Date.AddDays(-1));
                result.Add(DateTime.Now.Date.AddDays(-1));
            }
            else if (dateTypeEnum == DateTypeEnum.Last3Days)
            {
                //前两天
                result.Add(DateTime.Now.Date.AddDays(-2));
                result.Add(DateTime.Now.Date);
            }
            else if (dateTypeEnum == DateTypeEnum.Last7Days)
            {
                //最近一周
                result.Add(DateTime.Now.Date.AddDays(-6));
                result.Add(DateTime.Now.Date);
            }
            else if (dateTypeEnum == DateTypeEnum.Last14Days)
            {
                //最近两周
                result.Add(DateTime.Now.Date.AddDays(-13));
                result.Add(DateTime.Now.Date);
            }
            else if (dateTypeEnum == DateTypeEnum.Last30Days)
            {
                //最近一个月
                result.Add(DateTime.Now.Date.AddDays(-29));
                result.Add(DateTime.Now.Date);
            }
            else if (dateTypeEnum == DateTypeEnum.LastWeek)
            {
                //上一周
                DateTime curweek = DateTime.Now.Date.AddDays(-7);
                // Steps back to the Monday of last week. DayOfWeek as a number runs from Sunday 0
                // to Saturday 6, so (n + 6) % 7 counts days since Monday. Example: on a Wednesday
                // n = 3, and going 2 days back from last Wednesday reaches last Monday; on a
                // Sunday n = 0, which gives 6 days back. The end date is that Monday plus 6, a
                // Sunday.
                result.Add(curweek.AddDays(-((Convert.ToInt32(curweek.DayOfWeek.ToString("d")) + 6) % 7)));
                result.Add(result[0].AddDays(6));
            }
            else if (dateTypeEnum == DateTypeEnum.ThisMonth)
            {
                //本月
                result.Add(DateTime.Parse(DateTime.Now.ToString("yyyy-MM") + "-1"));
                result.Add(DateTime.Now.Date);
            }
            else if (dateTypeEnum == DateTypeEnum.LastMonth)
            {
                //上月 
                result.Add(DateTime.Parse(DateTime.Now.AddMonths(-1).ToString("yyyy-MM") + "-1"));
                // The end of last month is taken as the day before this month's first day, so
                // month lengths need no special handling.
                result.Add(DateTime.Parse(DateTime.Now.ToString("yyyy-MM") + "-1").AddDays(-1));
            }
            else
            { }
            return result;
        }

        protected string ReplaceKey(string skey)
        {
            // Replacements run one after another over the growing result, so a resource value that
            // contains a later key would itself be replaced. Each value gets a trailing space, and
            // 修改为 and 调整为 also get a leading one, so words written together in Chinese come out
            // separated. Single characters such as 空 match anywhere, including inside longer
            // words. A null skey throws.
            return skey.Replace("结束日期", ResourceConfigHelper.GetResourceConfig("EndDate") + " ")
                       .Replace("从", ResourceConfigHelper.GetResourceConfig("lblFrom") + " ")
                       .Replace("修改为", " " + ResourceConfigHelper.GetResourceConfig("AdjustedFor") + " ")
                       .Replace("空", ResourceConfigHelper.GetResourceConfig("Empty") + " ")
                       .Replace("起始日期", ResourceConfigHelper.GetResourceConfig("BeginDate") + " ")
                       .Replace("状态", ResourceConfigHelper.GetResourceConfig("State") + " ")
                       .Replace("已启动", ResourceConfigHelper.GetResourceConfig("Enabled") + " ")
                       .Replace("已归档", ResourceConfigHelper.GetResourceConfig("Archived") + " ")
                       .Replace("已暂停", ResourceConfigHelper.GetResourceConfig("Paused") + " ")
                       .Replace("每日预算", ResourceConfigHelper.GetResourceConfig("DailyBudget") + " ")
                       .Replace("调整为", " " + ResourceConfigHelper.GetResourceConfig("AdjustedFor") + " ")
                       .Replace("添加", ResourceConfigHelper.GetResourceConfig("Create") + " ")
                       .Replace("广告活动", ResourceConfigHelper.GetResourceConfig("AvCampaign") + " ")
                       .Replace("调价", ResourceConfigHelper.GetResourceConfig("EffectPrice") + " ")
                       .Replace("广告组", ResourceConfigHelper.GetResourceConfig("AvGroup") + " ")
                       .Replace("竞价", ResourceConfigHelper.GetResourceConfig("Bid") + " ");
        }

        protected string GenerationPath(ExportOrImportEunm exportorimport, ModuNameTypeEnum moduNameType, string subdirectory = "")
        {
            QUASATOR.Model.Response.TokenResponse token = authBussiness.GetTokenResponse(Token());
            // Example: Export, module X, subdirectory "sub" and CompanyID 5 give "/Export/<today
            // as yyyy-MM-dd>/X/sub/5/"; an empty subdirectory drops that segment. The method
            // returns this virtual path and creates the directory at its MapPath location.
            string surldir = string.Format("/{0}/{1}/{2}/{3}{4}/",
                exportorimport.ToString(),
                DateTime.Now.ToString("yyyy-MM-dd"),
                moduNameType.ToString(),
                subdirectory == "" ? "" : string.Format("{0}/", subdirectory),
                token.CompanyID);

            if (!Directory.Exists(HttpContext.Current.Server.MapPath(surldir)))
            {
                Directory.CreateDirectory(HttpContext.Current.Server.MapPath(surldir));
            }
            return surldir;
        }
    }
}
