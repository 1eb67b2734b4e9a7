/*
 * Response holding only a Code string.
 */
using System;

namespace QUASATOR.Model.StoreManage.Response
{
    public class SelectStoreResponse
    {
        public String Code { get; set; }
    }
}
