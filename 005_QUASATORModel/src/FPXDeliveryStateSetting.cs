/*
 * Maps rows of the FPXDeliveryStateSetting table to objects via SqlSugar. Each row pairs a country
 * with the short and full names of a state or province, along with add and update audit fields and
 * a validity flag.
 */
using System;
using SqlSugar;

namespace QUASATOR.Model
{

	[SugarTable("FPXDeliveryStateSetting")]
	public class FPXDeliveryStateSetting
	{
		   public FPXDeliveryStateSetting(){


		   }
           /// <summary>
           /// Identity primary key generated by the database on insert.
           /// </summary>
           [SugarColumn(ColumnName="ID",IsPrimaryKey=true,IsIdentity=true)]
           public int ID {get;set;}

           /// <summary>
           /// Column names in this table start in lower case while the properties use Pascal case,
           /// so each ColumnName must stay exact for the mapping to work.
           /// </summary>
           [SugarColumn(ColumnName="country")]
           public string Country {get;set;}

           /// <summary>
           /// Desc:州/省简称
           /// Default:
           /// Nullable:True
           /// </summary>
           [SugarColumn(ColumnName="stateSimple")]
           public string StateSimple {get;set;}

           /// <summary>
           /// Desc:州/省全称
           /// Default:
           /// Nullable:True
           /// </summary>
           [SugarColumn(ColumnName="stateFullName")]
           public string StateFullName {get;set;}

           [SugarColumn(ColumnName="addTime")]
           public DateTime? AddTime {get;set;}

           [SugarColumn(ColumnName="addUserID")]
           public string AddUserID {get;set;}

           [SugarColumn(ColumnName="updateTime")]
           public DateTime? UpdateTime {get;set;}

           [SugarColumn(ColumnName="updateUserID")]
           public string UpdateUserID {get;set;}

           /// <summary>
           /// Isvalid is a string column, not a bool, so any check against it compares text values.
           /// </summary>
           [SugarColumn(ColumnName="isvalid")]
           public string Isvalid {get;set;}

	}
}
