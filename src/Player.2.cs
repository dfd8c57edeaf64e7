using System.Collections.Generic;

namespace Assignment_1
{
    /// <summary>
    /// A connect game player. The four counters are session statistics, and PotentialPositions
    /// holds line descriptors in the FindPossibleLocations format, updated after every move.
    /// </summary>
    public class Player
    {
        private string name;
        private int wins;
        private int losses;
        private int draws;
        private char symbol;
        private bool aiEnabled;

        private List<int[][]> potentialPositions;

        public Player (string name, char symbol, bool aiEnabled)
        {
            Name = name;
            Wins = 0;
            Losses = 0;
            Draws = 0;
            Symbol = symbol;
            AiEnabled = aiEnabled;

            PotentialPositions = new List<int[][]>();
        }

        public string Name
        {
            get { return this.name; }
            set { this.name = value; }
        }
        public int Wins
        {
            get { return this.wins; }
            set { this.wins = value; }
        }
        public int Losses
        {
            get { return this.losses; }
            set { this.losses = value; }
        }
        public int Draws
        {
            get { return this.draws; }
            set { this.draws = value; }
        }
        public char Symbol
        {
            get { return this.symbol; }
            set { this.symbol = value; }
        }
        public bool AiEnabled
        {
            get { return this.aiEnabled; }
            set { this.aiEnabled = value; }
        }
        public List<int[][]> PotentialPositions
        {
            get { return this.potentialPositions; }
            set { this.potentialPositions = value; }
        }
        /// <summary>
        /// Derived on each read, so it always equals wins + draws + losses.
        /// </summary>
        public int GamesPlayed
        {
            get { return Wins + Draws + Losses; }
        }
        public bool isAI()
        {
            return aiEnabled;
        }

    }
}
