/*
 * Fills two weighted tables of a HashDataHolder and checks both lookup rules and the scored Search
 * that combines them.
 */
using System.Collections.Generic;
using System.Linq;
using IRMonitor.SubjectCheck;
using Xunit;

namespace IRMonitor.Tests.SubjectCheck
{
    /// <summary>
    /// The scored index: a table with several values matches by all of them, the table "icrc" by any one.
    /// </summary>
    public class HashDataHolderTests
    {
        [Fact]
        public void Search_IntersectsValuesButUnitesIcrc_AndKeepsTotalsFromTheMinimum()
        {
            using (HashDataHolder holder = new HashDataHolder())
            {
                // The second argument is the score a match in that table adds: 30 for names and
                // 100 for icrc.
                holder.CreateDataTable("jmeno", 30);
                holder.CreateDataTable("icrc", 100);
                holder.AddData("jmeno", "k1", "jan");
                holder.AddData("jmeno", "k1", "novak");
                holder.AddData("jmeno", "k2", "jan");
                holder.AddData("icrc", "k1", "123");
                holder.AddData("icrc", "k2", "456");

                Assert.Equal(new List<object> { "k1" }, holder.FindInDataTable("jmeno", "jan", "novak"));
                Assert.Empty(holder.FindInDataTable("jmeno", "jan", "petr"));
                Assert.Equal(new object[] { "k1", "k2" }, holder.FindInDataTable("icrc", "123", "456", "789").OrderBy(k => k));

                // Worked totals: jan matches k1 and k2 for 30 each, and 123 adds 100 to k1 only.
                // That makes k1 130 and leaves k2 at 30, below the minimum 100, so k2 is dropped.
                // The null among the icrc values adds no match.
                var found = holder.Search(100,
                    new HashDataHolder.SearchItem("jmeno", "jan"),
                    new HashDataHolder.SearchItem("icrc", "123", null));
                Assert.Equal(new[] { new KeyValuePair<object, int>("k1", 130) }, found);
            }
        }
    }
}
