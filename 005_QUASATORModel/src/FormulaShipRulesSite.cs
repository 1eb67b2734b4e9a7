/*
 * Maps rows of the FormulaShipRulesSite table via SqlSugar, linking a RulesID to a site type and
 * site name.
 */
using SqlSugar;

namespace QUASATOR.Model
{
	[SugarTable("FormulaShipRulesSite")]
	public class FormulaShipRulesSite
	{
		   public FormulaShipRulesSite(){


		   }
           /// <summary>
           /// Identity primary key generated by the database on insert.
           /// </summary>
           [SugarColumn(ColumnName="ID",IsPrimaryKey=true,IsIdentity=true)]
           public int ID {get;set;}

           /// <summary>
           /// RulesID is a non-nullable int and defaults to 0 if not set.
           /// </summary>
           [SugarColumn(ColumnName="RulesID")]
           public int RulesID {get;set;}

           [SugarColumn(ColumnName="SiteType")]
           public string SiteType {get;set;}

           [SugarColumn(ColumnName="SiteName")]
           public string SiteName {get;set;}

	}
}
