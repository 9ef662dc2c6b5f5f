using System.Data.Common;
using Xunit;
namespace EvleRen.Tests
{
    public class ZzScratchStubRegistration
    {
        [Fact]
        public void Registered()
        {
            foreach (var k in new[] { "ms", "oledb", "db2", "orc" })
                Assert.Equal("SqlServerStub.StubProviderFactory", DbProviderFactories.GetFactory("EvleRen.Data." + k).GetType().FullName);
        }
    }
}
