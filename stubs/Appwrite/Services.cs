// Stand-in for the Appwrite .NET SDK services (Appwrite.Services.Databases, Locale, TablesDB): the maker's
// cloud service (usage report, version check, licence codes). Only the members EmuPSS calls; each call
// fails as an unreachable service does, so as a licence server it always refuses.
using System.Collections.Generic;
using System.Threading.Tasks;
using Appwrite.Models;

namespace Appwrite.Services
{
    public class Databases
    {
        public Databases(Client client)
        {
        }
    }

    public class Locale
    {
        readonly Client client;

        public Locale(Client client)
        {
            this.client = client;
        }

        public Task<Models.Locale> Get()
        {
            return client.Call<Models.Locale>("/locale");
        }
    }

    public class TablesDB
    {
        readonly Client client;

        public TablesDB(Client client)
        {
            this.client = client;
        }

        public Task<Row> CreateRow(string databaseId, string tableId, string rowId, Dictionary<string, object> data)
        {
            return client.Call<Row>($"/tablesdb/{databaseId}/tables/{tableId}/rows");
        }

        public Task<RowList> ListRows(string databaseId, string tableId, List<string> queries)
        {
            return client.Call<RowList>($"/tablesdb/{databaseId}/tables/{tableId}/rows");
        }

        public Task<Row> UpdateRow(string databaseId, string tableId, string rowId, Dictionary<string, object> data)
        {
            return client.Call<Row>($"/tablesdb/{databaseId}/tables/{tableId}/rows/{rowId}");
        }
    }
}
