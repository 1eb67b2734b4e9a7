/*
 * Maps rows of the FreightApplyTo table via SqlSugar, storing an FPID next to a JX string.
 */
using SqlSugar;

namespace QUASATOR.Model
{
	[SugarTable("FreightApplyTo")]
	public class FreightApplyTo
	{
		   public FreightApplyTo(){


		   }
           [SugarColumn(ColumnName="ID",IsPrimaryKey=true,IsIdentity=true)]
           public int ID {get;set;}

           /// <summary>
           /// FPID is a non-nullable int, 0 unless set.
           /// </summary>
           [SugarColumn(ColumnName="FPID")]
           public int FPID {get;set;}

           [SugarColumn(ColumnName="JX")]
           public string JX {get;set;}

	}
}
