/*
 * Carries the five saved high-score entries and the entry threshold between HighScores.xml and
 * frmHighScores: LoadHighScores sets every property from the file, and ShowHighScores copies the
 * five pairs into a list for sorting. The numbered slots follow the file's element names, not
 * rank, and the form sorts by score before display.
 */
using System;

namespace BreakMyBricks
{
    [Serializable]
    public class Winners
    {
        private int _minScore;
        /// <summary>
        /// Plain ints; no range or order between the five scores is enforced here.
        /// </summary>
        private int _p1Score;
        private int _p2Score;
        private int _p3Score;
        private int _p4Score;
        private int _p5Score;
        private string _p1Name;
        private string _p2Name;
        private string _p3Name;
        private string _p4Name;
        private string _p5Name;

        /// <summary>
        /// Lowest score that still earns a place: the score constructor of frmHighScores shows name
        /// entry only for a score strictly greater than this. WriteScores stores the new fifth
        /// score here, and ResetScores stores 10.
        /// </summary>
        public int MinValue
        {
            get
            {
                return _minScore;
            }
            set
            {
                _minScore = value;
            }
        }
        /// <summary>
        /// May be empty, since InsertScore saves whatever the name text box holds.
        /// </summary>
        public string P1Name
        {
            get
            {
                return _p1Name;
            }
            set
            {
                _p1Name = value;
            }
        }
        public int P1Score
        {
            get
            {
                return _p1Score;
            }
            set
            {
                _p1Score = value;
            }
        }

        public string P2Name
        {
            get
            {
                return _p2Name;
            }
            set
            {
                _p2Name = value;
            }
        }
        public int P2Score
        {
            get
            {
                return _p2Score;
            }
            set
            {
                _p2Score = value;
            }
        }
        public string P3Name
        {
            get
            {
                return _p3Name;
            }
            set
            {
                _p3Name = value;
            }
        }
        public int P3Score
        {
            get
            {
                return _p3Score;
            }
            set
            {
                _p3Score = value;
            }
        }
        public string P4Name
        {
            get
            {
                return _p4Name;
            }
            set
            {
                _p4Name = value;
            }
        }
        public int P4Score
        {
            get
            {
                return _p4Score;
            }
            set
            {
                _p4Score = value;
            }
        }
        public string P5Name
        {
            get
            {
                return _p5Name;
            }
            set
            {
                _p5Name = value;
            }
        }
        public int P5Score
        {
            get
            {
                return _p5Score;
            }
            set
            {
                _p5Score = value;
            }
        }
    }
}
