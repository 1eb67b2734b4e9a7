/*
 * Returns a blacklist row with the same four properties as AmazonEmailBlackList, written as
 * auto-properties, with AddTime still nullable.
 */
using SqlSugar;
using System;
namespace QUASATOR.Model.Mail.Response
{
    public class QueryAmazonEmailBlackListResponse
    {
		public string Email {get;set;}
		public string SourceType {get;set;}
		public DateTime? AddTime {get;set;}
		public string InputUserID {get;set;}
    }
}
