/*
 * Adds a node beneath the first TreeView node whose Name equals searchKey, searching all levels.
 * When no node matches, the node is not added anywhere.
 */
using System.Windows.Forms;

namespace lorveTo.Analysis
{
    public static class TrvAdd
    {
        public static void SearchAndAddTreeViewNode(string searchKey, TreeNode tn, TreeView trv)
        {

            var searchedNode = trv.Nodes.Find(searchKey, true);

            if (searchedNode.Length != 0)
            {
                searchedNode[0].Nodes.Add(tn);

            }

        }
    }
}
