/*
 * Exposes a paged product item search that passes its filters straight to ListingRepository, which
 * the constructor creates on the base class's SQLConnString.
 */
using QUASATOR.Common;
using QUASATOR.DAL.Listing;
using QUASATOR.Model;
using QUASATOR.Model.Listing.Request;
using QUASATOR.Model.Listing.Response;
using QUASATOR.Model.Response;
using System.Collections.Generic;
using System.Web;
using QUASATOR.Model.SqlSugarEntity.Listing;

namespace QUASATOR.Business.Listing;

public class ListingExtBussiness : BaseServices<BizProductItem>
{
    private readonly ListingRepository listingRepository;

    public ListingExtBussiness(Model.Response.TokenResponse tokenResponse) : base(tokenResponse)
    {
        listingRepository = new ListingRepository(SQLConnString);
    }

    public List<ChooseItemsRespose> GetProductItemChooseListByPage(string productName, string productCode,
        string vendorID, ref int totalCount, int pageIndex = 1, int pageSize = 20)
    {
        // totalCount is passed by ref so the repository can set the full match count alongside the
        // requested page. Without arguments, the defaults are page 1 with 20 rows.
        return listingRepository.GetProductItemChooseListByPage(productName, productCode, vendorID, ref totalCount,
            pageIndex, pageSize);
    }
}
