using System.IO;
using Advantech.CompOPC;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace AdamOPC.Tests
{
    public class CompMDBTests
    {
        [Fact]
        public void UpdateDataWritesTheFileThatANewCompMDBReadsBack()
        {
            string file = Config.Copy();
            CompMDB mdb = new CompMDB(file);
            mdb.dataSet.Conversions.AddConversionsRow(7, 1, "Conv", 1, 1, 1, 100, 0, 10000, 0, 100, 0);
            Assert.True(mdb.UpdateData_Conversions());

            Assert.Equal("Conv", new CompMDB(file).dataSet.Conversions.FindByID(7).Name);
        }
    }
}
