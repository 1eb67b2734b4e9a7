/*
 * Returns a top-level score standard with the same Id, Name and decimal range as the edit request,
 * plus an integer Levels.
 */
namespace QUASATOR.Model.Reports.Response
{
    public class GetAmazon_ScoreIndxTopLevelStandardResponse
    {
        public int Id { get; set; }
        public string Name { get; set; }
        public decimal MinValue { get; set; }
        public decimal MaxValue { get; set; }
        public int Levels { get; set; }
    }
}
