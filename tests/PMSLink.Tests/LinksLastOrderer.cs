using System.Collections.Generic;
using System.Linq;
using Xunit;
using Xunit.Abstractions;

[assembly: TestCollectionOrderer("PMSLink.Tests.LinksLastOrderer", "PMSLink.Tests")]

namespace PMSLink.Tests
{
    /// <summary>
    /// Runs the "Links" collection last: the links it starts keep reconnecting and writing to the
    /// event log until the tests end, and the other tests read that log.
    /// </summary>
    public class LinksLastOrderer : ITestCollectionOrderer
    {
        public IEnumerable<ITestCollection> OrderTestCollections(IEnumerable<ITestCollection> testCollections)
        {
            return testCollections.OrderBy(c => c.DisplayName == "Links");
        }
    }
}
