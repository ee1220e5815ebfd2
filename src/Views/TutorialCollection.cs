/*
 * A Tutorial whose pages are the three files with suffixes 01, 06 and 06_2, in that order.
 */
namespace Views
{
    public class TutorialCollection : Tutorial
    {
        protected override string[] GenerateSuffxes()
        {
            return new[]
            {
                "01",
                "06",
                "06_2"
            };
        }
    }
}
