using System;

namespace Assets._Scripts.Game.Code
{
    [Serializable]
    public class Score
    {
        public enum Parameters
        {
            Single,
            Multiple
        }

        public event Action<Score> OnScoreChange;

        public short _firstPlayer;
        public short _secondPlayer;

        public short FirstPlayer
        {
            get { return _firstPlayer; }
            set
            {
                _firstPlayer = value;
                OnScoreChange(this);
            }
        }

        public short SecondPlayer
        {
            get { return _secondPlayer; }
            set
            {
                _secondPlayer = value;
                OnScoreChange(this);
            }
        }

        public const short MaxScore = 5;

        public bool IsWin()
        {
            return FirstPlayer >= MaxScore || SecondPlayer >= MaxScore;
        }

        public override string ToString()
        {
            return FirstPlayer + " : " + SecondPlayer;
        }

        public string ToString(Parameters parameters)
        {
            return ToString();
        }
    }
}
