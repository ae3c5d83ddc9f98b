namespace TorvaZa.GarriTia.Micro800.ProjectSolutionManager
{
    using System;

    /// <summary>
    /// One archive of the project as the banks list shows it: its description and date.
    /// </summary>
    public class Micro800BanksListing
    {
        public Micro800BanksListing(string description, DateTime date)
        {
            Description = description;
            Date = date;
        }

        public string Description { get; private set; }

        public DateTime Date { get; private set; }
    }
}
