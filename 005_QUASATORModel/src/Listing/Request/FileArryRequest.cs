/*
 * Holds a list of strings together with the chkAllOne flag, both passed as received.
 */
using System;
using System.Collections.Generic;

namespace QUASATOR.Model.Listing.Request
{
    public class FileArryRequest
    {
        public Boolean chkAllOne { get; set; }

        public List<String> array { get; set; }
    }
}
