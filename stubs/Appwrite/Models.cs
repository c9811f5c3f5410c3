// Stand-in for the Appwrite .NET SDK models (Appwrite.Models.Locale, Row, RowList) of the maker's cloud
// service. Only the members EmuPSS reads; the stand-in service never answers, so none is ever filled.
using System.Collections.Generic;

namespace Appwrite.Models
{
    public class Locale
    {
        public string Ip { get; }
        public string Country { get; }
        public string CountryCode { get; }
    }

    public class Row
    {
        public Dictionary<string, object> Data { get; } = new Dictionary<string, object>();
    }

    public class RowList
    {
        public List<Row> Rows { get; } = new List<Row>();
    }
}
