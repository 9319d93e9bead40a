/*
 * Contract for a panel that refreshes its content from a file path.
 */
namespace dalnoVio.InfoPanel
{
    interface IInfoPanel
    {
        void updateContent(string filePath);
    }
}
