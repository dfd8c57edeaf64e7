/*
 * Stores one player's name, board symbol, AI flag and win, loss and draw tallies, plus a list of
 * candidate positions that can be read back sorted by rating. GamesPlayed is not stored but
 * recomputed from the three tallies on every read, so it stays in step with any setter or
 * AddResult call.
 */
using System.Collections.Generic;
using System.Linq;

namespace Assignment_1
{
    partial class Player
    {
        private string name;
        private char symbol;
        private bool AI = false;

        public string Name
        {
            get
            {
                return name;
            }

            set
            {
                name = value;
            }
        }

        public char Symbol
        {
            get
            {
                return symbol;
            }

            set
            {
                symbol = value;
            }
        }

        private int wins = 0;
        public int Wins
        {
            get
            {
                return wins;
            }
            set
            {
                wins = value;
            }
        }
        private int losses = 0;
        public int Losses
        {
            get
            {
                return losses;
            }
            set
            {
                losses = value;
            }
        }
        private int draws = 0;
        public int Draws
        {
            get
            {
                return draws;
            }
            set
            {
                draws = value;
            }
        }

        public int GamesPlayed {
            get
            {
                // For example, 2 wins, 1 loss and 3 draws give 6.
                return wins + losses + draws;
            }
        }

        /// <summary>
        /// Each entry's [0][0] element is its rating; the setter replaces this list reference
        /// outright.
        /// </summary>
        private List<int[][]> possibleLocations = new List<int[][]>();

        // List of possible locations, ordered by rating ([0][0]) descending
        public List<int[][]> PotentialPositions
        {
            get
            {
                List<int[][]> output;
                try
                {
                    // Each read builds a new list, so reordering it leaves the stored list alone,
                    // though the arrays are shared; ties keep insertion order, for example ratings
                    // 3, 7, 5, 7 come out 7, 7, 5, 3. A null list or an entry with no [0][0]
                    // throws, and the catch turns that into a null result.
                    output = possibleLocations.OrderByDescending(x => x[0][0]).ToList();
                }
                catch
                {
                    output = null;
                }
                return output;
            }

            set
            {
                possibleLocations = value;
            }
        }

        // Constructor for regular player (AI = false by default)
        public Player(string name = null, char symbol = '\0', bool AI = false)
        {
            this.name = name;
            this.symbol = symbol;
            this.AI = AI;
        }

        // Override default ToString
        public override string ToString()
        {
            // A null name gives an empty string before the symbol.
            return Name + " (" + Symbol + ")";
        }

        // Checks if player is AI
        public bool isAI()
        {
            return AI;
        }

        // Adds result of game to player
        public void AddResult(bool wonGame)
        {
            // False always counts as a loss, so draws are recorded only through the Draws setter.
            if (wonGame)
            {
                wins++;
            }
            else
            {
                losses++;
            }
        }
    }
}
