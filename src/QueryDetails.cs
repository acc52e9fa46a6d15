/*
 * Holds one search request: an optional date filter and the query text.
 */
using System;

namespace ScanNTagApplication
{
    class QueryDetails
    {
        public DateFilter DateFilter = null;
        public string QueryString = String.Empty;
    }
}
