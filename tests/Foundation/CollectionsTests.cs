/*
 * Checks that a PersistentList, reread from its file in a temporary folder, keeps the order left
 * by its edits, and that the app context's TypeMappings refuses a second pair that reuses either a
 * name or a type.
 */
using System;
using System.IO;
using GalviZo.Local;
using Meltetix.Collections;
using Meltetix.TouchDraw;
using Xunit;

namespace Program.Tests.Foundation
{
    public class CollectionsTests
    {
        [Fact]
        public void PersistentListSurvivesAReload()
        {
            using (var vTemp = new TempFolder())
            {
                var vDirectory = new LocalDirectory(new DirectoryInfo(vTemp.Path));
                var vList = new PersistentList(vDirectory, "recent.txt");
                // After the Add, Insert, Add and Remove, the list holds "a.tdd" then "b.tdd".
                vList.Add("b.tdd");
                vList.Insert(0, "a.tdd");
                vList.Add("c.tdd");
                vList.Remove("c.tdd");

                // A second list on the same directory and file name reads back what the first one
                // stored.
                var vReloaded = new PersistentList(vDirectory, "recent.txt");
                Assert.Equal(new[] { "a.tdd", "b.tdd" }, vReloaded);
            }
        }

        [Fact]
        public void TypeMappingsKeepEachNameAndTypeInOnePair()
        {
            var vContext = new TDAppContext();
            vContext.TypeMappings.Add("Rect", typeof(string));

            // A repeated name and a repeated type both throw ArgumentException, and the map keeps
            // only the first pair.
            Assert.Throws<ArgumentException>(() => vContext.TypeMappings.Add("Rect", typeof(int)));
            Assert.Throws<ArgumentException>(() => vContext.TypeMappings.Add("Other", typeof(string)));
            Assert.Equal(typeof(string), vContext.NameToTypeMap["Rect"]);
            Assert.Single(vContext.NameToTypeMap);
        }
    }
}
