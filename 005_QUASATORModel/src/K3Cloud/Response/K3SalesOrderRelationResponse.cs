/*
 * Adds no members; it exposes K3SalesOrderRelation under a response type name.
 */
namespace QUASATOR.Model.K3Cloud.Response
{
    public class K3SalesOrderRelationResponse : K3SalesOrderRelation
    {
    }
}
