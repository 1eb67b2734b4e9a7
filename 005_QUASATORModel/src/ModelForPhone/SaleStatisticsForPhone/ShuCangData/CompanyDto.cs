/*
 * Output shape that carries only a company ID integer.
 */
namespace QUASATOR.Model.ModelForPhone.SaleStatisticsForPhone.ShuCangData
{
    /// <summary>
    /// 公司输出
    /// </summary>
    public class CompanyDto
    {
        public int CompanyId { get; set; }
    }
}
