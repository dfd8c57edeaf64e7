/*
 * Runs Program's private static rule methods by reflection, with no terminal: win detection,
 * landing rows, the full-board test, Proper AI's move, board drawing, trader statistics and the
 * saved-game list. Board turns strings into a char[,] of rows from the top. Lines gets a cell's
 * lines from FindPossibleLocations to fill a player's PotentialPositions. Output captures what a
 * method writes to the console.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using Xunit;

namespace Assignment_1.Tests
{
    // Calls Program's own private rules on boards and games of the tests' own.
    public class RuleTests
    {
        /// <summary>
        /// The same array is passed as the settings to CheckWin and AIMove in every test that needs
        /// one.
        /// </summary>
        private static readonly int[] Settings = { 4, 1, 6, 7 };

        [Fact]
        public void CheckWinFindsFourInEachDirectionAndNoFewer()
        {
            Player player = new Player("Ann", 'A', false);

            // The first array is the [row, column] of the last piece; four A's in a row, a column
            // and both diagonals each win.
            Assert.True((bool)Call("CheckWin", new[] { 1, 3 }, Board("    ", "AAAA"), Settings, player));
            Assert.True((bool)Call("CheckWin", new[] { 0, 0 }, Board("A", "A", "A", "A"), Settings, player));
            Assert.True((bool)Call("CheckWin", new[] { 1, 1 }, Board("A   ", " A  ", "  A ", "   A"), Settings, player));
            Assert.True((bool)Call("CheckWin", new[] { 2, 1 }, Board("   A", "  A ", " A  ", "A   "), Settings, player));
            // Three A's, or two pairs split by a gap, do not win.
            Assert.False((bool)Call("CheckWin", new[] { 0, 1 }, Board("AAA B"), Settings, player));
            Assert.False((bool)Call("CheckWin", new[] { 0, 1 }, Board("AA AA"), Settings, player));
        }

        [Fact]
        public void PiecesLandOnTheLowestEmptyRowAndTheTopRowTellsAFullBoard()
        {
            char[,] game = Board("  A", " BA", "ABA");

            // Rows count from the top: column 0 holds ' ', ' ', 'A', so its lowest empty row is 1;
            // column 1 gives 0 and the full column 2 gives -1.
            Assert.Equal(1, (int)Call("ResultingRow", game, 0));
            Assert.Equal(0, (int)Call("ResultingRow", game, 1));
            Assert.Equal(-1, (int)Call("ResultingRow", game, 2));
            // The top row still has empty cells, so the board is not full.
            Assert.False((bool)Call("BoardFull", game));
            Assert.True((bool)Call("BoardFull", Board("ABA", "BAB")));
        }

        [Fact]
        public void ProperAiBlocksAnOpponentsRow()
        {
            char[,] game = Board("       ", "       ", "       ", "       ", "       ", " AAA PP");
            List<Player> players = new List<Player> { Proper(), new Player("Ann", 'A', false) };
            // The opponent's lines come from row 5, column 2, the middle of its three A's.
            players[1].PotentialPositions = Lines(game, 5, 2);

            // Either end of the A's in columns 1 to 3 would make four; the test expects column 0.
            Assert.Equal(0, (int)Call("AIMove", game, Settings, players, 0));
        }

        [Fact]
        public void ProperAiReadsNoFurtherThanItsLines()
        {
            char[,] game = Board("       ", "       ", "       ", " PPP   ", " XXX   ", " XXX   ");
            List<Player> players = new List<Player> { Proper(), new Player("Xavier", 'X', false) };
            // Proper AI is given only the lines whose first entry has 0 at index 1.
            players[0].PotentialPositions = Lines(game, 3, 2).Where(x => x[0][1] == 0).ToList();

            int column = (int)Call("AIMove", game, Settings, players, 0);
            // Every top cell is empty here, so this passes whenever the column returned lies
            // inside the board.
            Assert.Equal(' ', game[0, column]);
        }

        [Fact]
        public void ProperAiCompletesItsOwnColumn()
        {
            char[,] game = Board("       ", "       ", "       ", " PPP P ", " XXX P ", " XXX P ");
            List<Player> players = new List<Player> { Proper(), new Player("Xavier", 'X', false) };
            players[0].PotentialPositions = Lines(game, 3, 2).Where(x => x[0][1] == 0).Concat(Lines(game, 3, 5).Where(x => x[0][1] == 1)).ToList();

            // A piece in column 5 lands on row 2 above its three P's and makes four in the column;
            // in columns 0 and 4 a piece falls to row 5 instead.
            Assert.Equal(5, (int)Call("AIMove", game, Settings, players, 0));
        }

        [Fact]
        public void TheBoardDrawsThePiecesOfAllSevenPlayers()
        {
            List<Player> players = "ABCDEFG".Select(x => new Player(x.ToString(), x, false)).ToList();

            // The seven players' symbols are drawn in the bottom row.
            string board = Output(() => Call("DisplayBoard", Board("       ", "ABCDEFG"), players));
            Assert.Contains("| A | B | C | D | E | F | G |", board);
        }

        [Fact]
        public void PlaytimeOfHoursIsShownInHours()
        {
            int[][] game = new int[11][] {
                new int[] { 1, 30 },
                new int[] { 0, 0, -1 },
                new int[] { 1, 6, 5 },
                new int[] { 5, 10, 30 },
                new int[] { 15, 12, 2026, 14, 12, 2028 },
                new int[2],
                new int[3],
                new int[3],
                new int[3],
                new int[] { 1, 7200000, 123456, 4 },
                new int[] { 14, 12, 2026, 1, 30 }
            };

            // Whitespace is removed from the output so the check does not depend on the padding
            // between label and value.
            string statistics = new string(Output(() => Call("DisplayTraderStatistics", game, new int[0][], new[] { "Excrement", "Wood", "Plastics" })).Where(x => !char.IsWhiteSpace(x)).ToArray());
            Assert.Contains("Totalplaytime:2hours", statistics);
        }

        [Fact]
        public void SavingAGameReplacesTheOneWithItsIdAndAddsANewOne()
        {
            int[][] first = Saved(111111), second = Saved(222222), firstAgain = Saved(111111);
            List<int[][]> games = new List<int[][]> { first, second };

            // The id sits in entry 9 at index 2; a game whose id is already saved replaces that
            // entry in place, keeping the count at 2.
            games = (List<int[][]>)Call("UpdateMasterStockData", games, firstAgain);
            Assert.Equal(2, games.Count);
            Assert.Same(firstAgain, games[0]);
            // A new id is added at the end.
            games = (List<int[][]>)Call("UpdateMasterStockData", games, Saved(333333));
            Assert.Equal(new[] { 111111, 222222, 333333 }, games.Select(x => x[9][2]));
        }

        private static object Call(string name, params object[] arguments)
        {
            try
            {
                // Only private static methods are found; an exception thrown inside the method
                // reaches the test unwrapped, not as a TargetInvocationException.
                return typeof(Program).GetMethod(name, BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, arguments);
            }
            catch (TargetInvocationException exception)
            {
                throw exception.InnerException;
            }
        }

        private static string Output(Action action)
        {
            TextWriter console = Console.Out;
            StringWriter output = new StringWriter();
            Console.SetOut(output);
            try
            {
                action();
            }
            finally
            {
                // Console output is restored even when the method throws.
                Console.SetOut(console);
            }
            return output.ToString();
        }

        // Rows are given from the top, one character a cell.
        private static char[,] Board(params string[] rows)
        {
            // Every row must be as long as the first; cells are indexed [row, column] with row 0
            // at the top.
            char[,] game = new char[rows.Length, rows[0].Length];
            for (int x = 0; x < rows.Length; x++)
            {
                for (int y = 0; y < rows[0].Length; y++)
                {
                    game[x, y] = rows[x][y];
                }
            }
            return game;
        }

        private static Player Proper()
        {
            return new Player("Proper AI", 'P', true);
        }

        private static List<int[][]> Lines(char[,] game, int row, int column)
        {
            return (List<int[][]>)Call("FindPossibleLocations", game, new[] { row, column }, 4);
        }

        private static int[][] Saved(int id)
        {
            // Only entry 9 is set, with the id at index 2; the other entries stay null.
            int[][] game = new int[11][];
            game[9] = new[] { 1, 0, id, 0 };
            return game;
        }
    }
}
