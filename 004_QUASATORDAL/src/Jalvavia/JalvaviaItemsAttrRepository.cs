/*
 * Declares a repository for Jalvavia_Listing_Attr that adds nothing to the base repository beyond
 * passing it the connection string.
 */
using QUASATOR.DAL.SqlSugar;

using QUASATOR.Model.Jalvavia;



namespace QUASATOR.DAL.Jalvavia

{
    public class JalvaviaListingAttrRepository
    {
        public JalvaviaListingAttrRepository()
        {

        }
    }

    public class JalvaviaItemsAttrRepository : BaseRepository<Jalvavia_Listing_Attr>

    {

        public JalvaviaItemsAttrRepository(string strConnectionString) : base(strConnectionString)

        { }

    }

}
