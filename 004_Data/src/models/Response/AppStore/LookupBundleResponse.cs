/*
 * App-store lookup reply: a result count and a list of results, each with a view URL and a version
 * string.
 */
using System.Collections.Generic;

namespace Data.models.Response.AppStore
{
    public class LookupBundleResponse
    {
        public List<Result> results { get; set; }
        public int resultCount { get; set; }
    }

    public class Result
    {
        public string trackViewUrl { get; set; }
        public string version { get; set; }
    }
}
