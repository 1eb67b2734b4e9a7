/*
 * Holds an empty class whose only member is a parameterless constructor that does nothing.
 */
using Jalvavia.Domain;

namespace QUASATOR.Business.AmazonCompensationTool
{
    public class AmazonFBAReimbursementsBussiness
    {
        public AmazonFBAReimbursementsBussiness()
        {

        }
    }
}
