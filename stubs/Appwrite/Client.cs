// Stand-in for the Appwrite .NET SDK (Appwrite.Client, Appwrite.ID, Appwrite.Query): the maker's cloud
// service (usage report, version check, licence codes), which no registry serves here. Only the members
// EmuPSS calls. The service is never reached: every call fails as an unreachable service does.
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading.Tasks;
using Newtonsoft.Json;

namespace Appwrite
{
    public class Client
    {
        string endpoint;

        public Client() : this("https://cloud.appwrite.io/v1", false)
        {
        }

        public Client(string endpoint, bool selfSigned)
        {
            this.endpoint = endpoint;
        }

        public Client SetEndpoint(string endpoint)
        {
            this.endpoint = endpoint;
            return this;
        }

        public Client SetProject(string value)
        {
            return this;
        }

        public Client SetSession(string value)
        {
            return this;
        }

        // A request to the service: the service cannot be reached, the task faults.
        internal Task<T> Call<T>(string path)
        {
            return Task.FromException<T>(new HttpRequestException($"Connection is unavailable: {endpoint}{path}"));
        }
    }

    public static class ID
    {
        public static string Unique()
        {
            return DateTime.UtcNow.Ticks.ToString("x") + Guid.NewGuid().ToString("N").Substring(0, 7);
        }
    }

    public static class Query
    {
        public static string Equal(string attribute, string value)
        {
            return JsonConvert.SerializeObject(new { method = "equal", attribute, values = new List<string> { value } });
        }
    }
}
