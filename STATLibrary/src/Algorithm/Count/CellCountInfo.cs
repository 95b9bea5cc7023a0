/*
 * Holds one method, FileSave, which takes a path and returns without doing anything.
 */
namespace Algorithm.Count
{
    public class CellCountInfo
    {
        public void FileSave(string path)
        {

        }
    }
}
