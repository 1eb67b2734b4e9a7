using System;
using SqlSugar;

namespace QUASATOR.Model
{
    [SugarTable("AmazonFBAInventoryAge")]
    public class AmazonFBAInventoryAge
    {
        /// <summary>
        ///ID


        /// </summary>           
        [SugarColumn(ColumnName="ID",IsPrimaryKey=true,IsIdentity=true)]
        public int ID { get; set; }


        /// <summary>
        ///snapshotdate





        /// </summary>           
        [SugarColumn(ColumnName="snapshotdate")]
        public DateTime? Snapshotdate { get; set; }

        /// <summary>
        ///marketplace


        /// </summary>           
        [SugarColumn(ColumnName="marketplace")]
        public string Marketplace { get; set; }

        /// <summary>
        ///sku



        /// </summary>           
        [SugarColumn(ColumnName="sku")]
        public string Sku { get; set; }

        /// <summary>
        ///fnsku




        /// </summary>           
        [SugarColumn(ColumnName="fnsku")]
        public string Fnsku { get; set; }

        /// <summary>
        ///asin



        /// </summary>           
        [SugarColumn(ColumnName="asin")]
        public string Asin { get; set; }

        /// <summary>
        ///productname



        /// </summary>           
        [SugarColumn(ColumnName="productname")]
        public string Productname { get; set; }

        /// <summary>
        ///condition



        /// </summary>           
        [SugarColumn(ColumnName="condition")]
        public string Condition { get; set; }

        /// <summary>
        ///availablequantity



        /// </summary>           
        [SugarColumn(ColumnName="availablequantity")]
        public int? Availablequantity { get; set; }

        /// <summary>
        ///qtywithremovalsinprogress




        /// </summary>           
        [SugarColumn(ColumnName="qtywithremovalsinprogress")]
        public int? Qtywithremovalsinprogress { get; set; }

        /// <summary>
        ///invage0to90days




        /// </summary>           
        [SugarColumn(ColumnName="invage0to90days")]
        public int? Invage0to90days { get; set; }

        /// <summary>
        ///invage91to180days




        /// </summary>           
        [SugarColumn(ColumnName="invage91to180days")]
        public int? Invage91to180days { get; set; }

        /// <summary>
        ///invage181to270days




        /// </summary>           
        [SugarColumn(ColumnName="invage181to270days")]
        public int? Invage181to270days { get; set; }

        /// <summary>
        ///invage271to365days




        /// </summary>           
        [SugarColumn(ColumnName="invage271to365days")]
        public int? Invage271to365days { get; set; }

        /// <summary>
        ///invage365plusdays




        /// </summary>           
        [SugarColumn(ColumnName="invage365plusdays")]
        public int? Invage365plusdays { get; set; }

        /// <summary>
        ///currency



        /// </summary>           
        [SugarColumn(ColumnName="currency")]
        public string Currency { get; set; }

        /// <summary>
        ///qtytobechargedltsf6mo




        /// </summary>           
        [SugarColumn(ColumnName="qtytobechargedltsf6mo")]
        public int? Qtytobechargedltsf6mo { get; set; }

        /// <summary>
        ///projectedltsf6mo




        /// </summary>           
        [SugarColumn(ColumnName="projectedltsf6mo")]
        public decimal? Projectedltsf6mo { get; set; }

        /// <summary>
        ///qtytobechargedltsf12mo




        /// </summary>           
        [SugarColumn(ColumnName="qtytobechargedltsf12mo")]
        public int? Qtytobechargedltsf12mo { get; set; }

        /// <summary>
        ///projectedltsf12mo




        /// </summary>           
        [SugarColumn(ColumnName="projectedltsf12mo")]
        public decimal? Projectedltsf12mo { get; set; }

        /// <summary>
        ///unitsshippedlast7days




        /// </summary>           
        [SugarColumn(ColumnName="unitsshippedlast7days")]
        public int? Unitsshippedlast7days { get; set; }

        /// <summary>
        ///unitsshippedlast30days



        /// </summary>           
        [SugarColumn(ColumnName="unitsshippedlast30days")]
        public int? Unitsshippedlast30days { get; set; }

        /// <summary>
        ///unitsshippedlast60days



        /// </summary>           
        [SugarColumn(ColumnName="unitsshippedlast60days")]
        public int? Unitsshippedlast60days { get; set; }

        /// <summary>
        ///unitsshippedlast90days



        /// </summary>           
        [SugarColumn(ColumnName="unitsshippedlast90days")]
        public int? Unitsshippedlast90days { get; set; }

        /// <summary>
        ///alert




        /// </summary>           
        [SugarColumn(ColumnName="alert")]
        public string Alert { get; set; }

        /// <summary>
        ///yourprice




        /// </summary>           
        [SugarColumn(ColumnName="yourprice")]
        public decimal? Yourprice { get; set; }

        /// <summary>
        ///salesprice




        /// </summary>           
        [SugarColumn(ColumnName="salesprice")]
        public decimal? Salesprice { get; set; }

        /// <summary>
        ///lowestpricenew




        /// </summary>           
        [SugarColumn(ColumnName="lowestpricenew")]
        public decimal? Lowestpricenew { get; set; }

        /// <summary>
        ///lowestpriceused




        /// </summary>           
        [SugarColumn(ColumnName="lowestpriceused")]
        public decimal? Lowestpriceused { get; set; }

        /// <summary>
        ///Recommendedaction


        /// </summary>           
        [SugarColumn(ColumnName="Recommendedaction")]
        public string Recommendedaction { get; set; }

        /// <summary>
        ///HealthyInventoryLevel





        /// </summary>           
        [SugarColumn(ColumnName="HealthyInventoryLevel")]
        public int? HealthyInventoryLevel { get; set; }

        /// <summary>
        ///Recommendedsalesprice





        /// </summary>           
        [SugarColumn(ColumnName="Recommendedsalesprice")]
        public decimal? Recommendedsalesprice { get; set; }

        /// <summary>
        ///Recommendedsaledurationdays





        /// </summary>           
        [SugarColumn(ColumnName="Recommendedsaledurationdays")]
        public int? Recommendedsaledurationdays { get; set; }

        /// <summary>
        ///RecommendedRemovalQuantity





        /// </summary>           
        [SugarColumn(ColumnName="RecommendedRemovalQuantity")]
        public int? RecommendedRemovalQuantity { get; set; }

        /// <summary>
        ///Estimatedcostsavingsofremoval





        /// </summary>           
        [SugarColumn(ColumnName="Estimatedcostsavingsofremoval")]
        public decimal? Estimatedcostsavingsofremoval { get; set; }

        /// <summary>
        ///sellthrough




        /// </summary>           
        [SugarColumn(ColumnName="sellthrough")]
        public decimal? Sellthrough { get; set; }

        /// <summary>
        ///cubicfeet




        /// </summary>           
        [SugarColumn(ColumnName="cubicfeet")]
        public decimal? Cubicfeet { get; set; }

        /// <summary>
        ///storagetype




        /// </summary>           
        [SugarColumn(ColumnName="storagetype")]
        public string Storagetype { get; set; }

        /// <summary>
        ///任务ID




        /// </summary>           
        [SugarColumn(ColumnName="ReportID")]
        public string ReportID { get; set; }

        /// <summary>
        ///MerchantId




        /// </summary>           
        [SugarColumn(ColumnName="MerchantId")]
        public string MerchantId { get; set; }

        /// <summary>
        ///录入日期
        /// </summary>           
        [SugarColumn(ColumnName="InputDate")]
        public DateTime? InputDate { get; set; }

    }
}
