// Stand-in for the IDE's help context service: the IDE opens the topic of the keyword set last when F1 is pressed.
namespace TorvaZa.GarriTia.CCWHelpContext
{
    public class CCWHelpContextProvider
    {
        static CCWHelpContextProvider()
        {
            Instance = new CCWHelpContextProvider();
        }

        private CCWHelpContextProvider()
        {
        }

        public static CCWHelpContextProvider Instance { get; private set; }

        public string Keyword { get; private set; }

        public void SetKeyword(string keyword)
        {
            Keyword = keyword;
        }
    }
}
