/*
 * Extends the name and value pair with one more string, Type, which is null by default.
 */
using System;

namespace QUASATOR.Model.CommonUtils
{
    public class DataValueExtendDto : DataValueDto
    {
        public string Type { get; set; }
    }
}
