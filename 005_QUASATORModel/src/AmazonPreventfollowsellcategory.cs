/*
 * Maps the Amazon_PreventFollowSellCategory table to an entity holding only a database-generated
 * integer key and a string Name.
 */
using SqlSugar;

namespace QUASATOR.Model
{
    [SugarTable("Amazon_PreventFollowSellCategory")]
    public class AmazonPreventfollowsellcategory
    {
        [SugarColumn(ColumnName = "ID", IsPrimaryKey = true, IsIdentity = true)]
        public int ID { get; set; }

        [SugarColumn(ColumnName = "Name")]
        public string Name { get; set; }
    }
}
