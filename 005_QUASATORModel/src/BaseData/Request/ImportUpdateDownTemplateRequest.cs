/*
 * Carries the chosen check items, as strings, for downloading an import-update template.
 */
namespace QUASATOR.Model.BaseData.Request
{
    using System.Collections.Generic;

    public  class ImportUpdateDownTemplateRequest
    {
        public List<string> CheckItemList { get; set; }
        public ImportUpdateDownTemplateRequest()
        {
        }
    }
}
