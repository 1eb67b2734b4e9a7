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

    /// <summary>
    /// The entity type is JalvaviaListingAttrRepository, the empty class above, rather than a model
    /// class.
    /// </summary>
    public class JalvaviaItemsAttrRepository : BaseRepository<JalvaviaListingAttrRepository>

    {

        public JalvaviaItemsAttrRepository(string strConnectionString) : base(strConnectionString)

        { }

    }

}
