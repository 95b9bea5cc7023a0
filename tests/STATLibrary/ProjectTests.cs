using System.IO;
using Xunit;

namespace Tests.STATLibrary
{
    public class ProjectTests
    {
        [Fact]
        public void WorkSpaceListsTheProjectFoldersOfTheDataFolder()
        {
            string root = TestFolder.Make();
            foreach (string name in new[] { "IMAGE_A", "SCAN_B" })
                File.WriteAllText(Path.Combine(Directory.CreateDirectory(Path.Combine(root, name)).FullName, "PROJECTINFO.XML"), "<PROJECTINFO/>");

            var workSpace = new Project.WorkSpace(root);

            Assert.Equal(new[] { "IMAGE_A", "SCAN_B" }, System.Linq.Enumerable.OrderBy(System.Linq.Enumerable.Select(workSpace.ProjectList, d => d.Name), n => n));
            Assert.True(workSpace.PathValidate());
        }
    }
}
