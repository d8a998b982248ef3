/*
 * Holds one name and score pair, set once by the constructor and read back through two read-only
 * properties.
 */
namespace BreakMyBricks
{
    /// <summary>
    /// One entry of the high-score table.
    /// </summary>
    public class Scores
    {
        private string _name;
        private int _score;

        public Scores(string name, int score)
        {
            _name = name;
            _score = score;
        }
        public string Name
        {
            get { return _name; }
        }
        public int Score
        {
            get { return _score; }
        }
    }
}
