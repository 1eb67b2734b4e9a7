using SqlSugar;

namespace QUASATOR.Model
{
    /// <summary>
    /// FBA发货任务
    /// </summary>
    [SugarTable("FBAShipmentTask")]
    public class FBAShipmentTask
    {
        /// <summary>
        /// 主键
        /// </summary>
        [SugarColumn(ColumnName = "ID", IsPrimaryKey = true, IsIdentity = true)]
        public int ID { get; set; }

        /// <summary>
        /// 任务名
        /// </summary>
        [SugarColumn(ColumnName = "TaskName")]
        public string TaskName { get; set; }
        /// <summary>
        /// 卖家ID
        /// </summary>
        [SugarColumn(ColumnName = "SellerID")]
        public string SellerID { get; set; }
        /// <summary>
        /// /地址ID
        /// </summary>
        [SugarColumn(ColumnName = "AddressID")]
        public int AddressID { get; set; }

        /// <summary>
        /// 0=亚马逊配送“Amazon-Partnered-Carrier”1=支持货件物流“Non-Partnered-LTL-carrier
        /// </summary>
        [SugarColumn(ColumnName = "ShipmentType")]
        public int ShipmentType { get; set; }
        /// <summary>
        /// 发货国家
        /// </summary>
        [SugarColumn(ColumnName = "CountryCode")]
        public string CountryCode { get; set; }
        /// <summary>
        /// 发出方仓库
        /// </summary>
        [SugarColumn(ColumnName = "OutStore")]
        public string OutStore { get; set; }
        /// <summary>
        /// 目标仓库
        /// </summary>
        [SugarColumn(ColumnName = "SetTargetStore")]
        public string SetTargetStore { get; set; }

        /// <summary>
        /// 总仓设置优先天数
        /// </summary>
        [SugarColumn(ColumnName = "SetTargetStoreCount")]
        public int SetTargetStoreCount { get; set; }

        /// <summary>
        /// 任务每次运行间隔时间
        /// </summary>
        [SugarColumn(ColumnName = "TaskRunIntervalTime")]
        public int TaskRunIntervalTime { get; set; }
        /// <summary>
        /// 创建这个任务人
        /// </summary>
        [SugarColumn(ColumnName = "CreateUserID")]
        public string CreateUserID { get; set; }
        /// <summary>
        /// 创建任务时间
        /// </summary>
        [SugarColumn(ColumnName = "CreateTime")]
        public System.DateTime CreateTime { get; set; }

        /// <summary>
        /// 通知邮箱
        /// </summary>
        [SugarColumn(ColumnName = "Email")]
        public string Email { get; set; }

        /// <summary>
        /// 状态0=开启1=关闭
        /// </summary>
        [SugarColumn(ColumnName = "RunState")]
        public int RunState { get; set; }
        /// <summary>
        /// 最近一次更新时间
        /// </summary>
        [SugarColumn(ColumnName = "UpdateTime")]
        public System.DateTime UpdateTime { get; set; }

        /// <summary>
        /// 仓库通知工作人员
        /// </summary>
        [SugarColumn(ColumnName = "WeChatUserID")]
        public string WeChatUserID { get; set; }

        /// <summary>
        /// 1=folding-box"、"2="Octo-bag3=Contoured-5-bag4=Pipe-bag"、"5="Rope-cuff6=Mailing-envelope7="Layflat-bag
        /// </summary>
        [SugarColumn(ColumnName = "LableType")]
        public int? LableType { get; set; }
    }
}
