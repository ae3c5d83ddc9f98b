namespace TorvaZa.GarriTia.Micro800.ProjectSolutionManager
{
    /// <summary>
    /// One line of an archive's compatibility checklist: a product the archived project must stay compatible with.
    /// </summary>
    public class Micro800ProjectCompatibilityChecklist
    {
        public Micro800ProjectCompatibilityChecklist(string itemName, bool isItemChecked)
        {
            ItemName = itemName;
            IsItemChecked = isItemChecked;
        }

        public string ItemName { get; private set; }

        public bool IsItemChecked { get; set; }
    }
}
