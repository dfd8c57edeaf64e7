/*
 * Plays Multi-Cup Monty through Screen and checks a round, its settings, its statistics per
 * difficulty and the tutorial. Cup positions are read from the screen by character column, with
 * each cup drawn 13 characters wide. Row finds a line by its text and Cup joins the four lines of
 * one cup, so two drawings can be compared as strings. The first test follows the ball by matching
 * the cup drawn under the start marker with the one under the end marker. PlayRound plays one
 * round with a given cup so statistics can build up.
 */
using System;
using System.Linq;
using Xunit;

namespace Assignment_1.Tests
{
    public class MontyTests
    {
        [Fact]
        public void NewGameFollowsTheBallAndCountsTheRound()
        {
            using (Screen screen = new Screen("monty-new"))
            {
                // Game 1 is Multi-Cup Monty, and its option 1 starts a round.
                screen.Answer("Game choice:", "1");
                screen.Answer("Menu Choice:", "1");
                string[] lines = screen.WaitFor("Press any key to start shuffling").Split('\n');
                // The marker stands under the centre of the cup with the ball, on the row above "Ball".
                string ballCup = Cup(lines, Row(lines, "Number of shuffles: 10") + 1, (lines[Row(lines, "Ball") - 1].IndexOf('^') - 8) / 13);

                screen.Press("Press any key to start shuffling...");
                // The answer waits until all 10 shuffles have been drawn.
                screen.WaitFor("Shuffle: 10/10");
                // A letter is refused and the prompt repeats.
                screen.Answer("Which Cup?", "a");
                screen.WaitFor("Input must be an integer");
                screen.Answer("Which Cup?", "2");

                lines = screen.WaitFor("Press any key to continue...").Split('\n');
                int markerRow = Row(lines, "v Actual Position");
                // The end marker 'v' stands 5 characters into its cup, against 8 for the start
                // marker, so a 'v' at character 18 gives (18 - 5) / 13 = 1, the second cup.
                int actualCup = (lines[markerRow].IndexOf('v') - 5) / 13;
                // The drawing of the ball's cup from before the shuffles must reappear under the
                // end marker.
                Assert.Equal(ballCup, Cup(lines, markerRow + 1, actualCup));
                // Cup 2 was chosen, which is position 1 counting from 0.
                string result = actualCup == 1 ? "You selected the correct cup!" : "You didn't select the correct cup";
                Assert.Contains(result, string.Join("\n", lines));

                screen.Press("Press any key to continue...");
                screen.Answer("Menu Choice:", "3");
                string statistics = screen.WaitFor("Quickest Find");
                Assert.Contains("Games Played: 1", statistics);
                // The round counts as solved or failed by the same test as the message.
                Assert.Contains(actualCup == 1 ? "Times Solved: 1" : "Times Failed: 1", statistics);
            }
        }

        [Fact]
        public void SettingsChangeCupsAndShufflesAndDeleteStatistics()
        {
            using (Screen screen = new Screen("monty-settings"))
            {
                screen.Answer("Game choice:", "1");
                // Option 2 opens settings, whose option 1 shows the current cups and shuffles.
                screen.Answer("Menu Choice:", "2");
                screen.Answer("Menu Choice:", "1");
                string current = screen.WaitFor("Number of shuffles: 10");
                // A new run starts at 3 cups and 10 shuffles.
                Assert.Contains("Current difficulty: 3 cups", current);
                screen.Press("Press any key to continue...");

                screen.Answer("Menu Choice:", "2");
                // 11 is above the limit of 10, so the prompt repeats.
                screen.Answer("Number of cups:", "11");
                screen.WaitFor("Cup count must be no more than 10 and no less than 2");
                screen.Answer("Number of cups:", "5");
                screen.Answer("Menu Choice:", "3");
                screen.Answer("Number of shuffles:", "6");
                screen.Answer("Menu Choice:", "1");
                current = screen.WaitFor("Number of shuffles: 6");
                Assert.Contains("Current difficulty: 5 cups", current);
                screen.Press("Press any key to continue...");

                // Option 5 leaves settings and option 3 of the game menu shows statistics.
                screen.Answer("Menu Choice:", "5");
                screen.Answer("Menu Choice:", "3");
                // The statistics list the 3-cup entry as well as the current 5-cup one.
                string statistics = screen.WaitFor("Difficulty (Cup Count): 5 (Current Difficulty)");
                Assert.Contains("Difficulty (Cup Count): 3", statistics);
                screen.Press("Press any key to continue...");

                screen.Answer("Menu Choice:", "2");
                // Option 4 of settings clears the statistics, after which only the current
                // difficulty is listed.
                screen.Answer("Menu Choice:", "4");
                screen.Answer("Menu Choice:", "5");
                screen.Answer("Menu Choice:", "3");
                statistics = screen.WaitFor("Difficulty (Cup Count): 5 (Current Difficulty)");
                Assert.DoesNotContain("Difficulty (Cup Count): 3", statistics);
            }
        }

        [Fact]
        public void StatisticsKeepEachDifficulty()
        {
            using (Screen screen = new Screen("monty-statistics"))
            {
                screen.Answer("Game choice:", "1");
                screen.Answer("Menu Choice:", "2");
                screen.Answer("Menu Choice:", "3");
                // Five shuffles per round for every round here.
                screen.Answer("Number of shuffles:", "5");
                screen.Answer("Menu Choice:", "5");
                // One round at the starting 3 cups.
                PlayRound(screen, "1");

                screen.Answer("Menu Choice:", "2");
                screen.Answer("Menu Choice:", "2");
                screen.Answer("Number of cups:", "4");
                screen.Answer("Menu Choice:", "5");
                // Two rounds at 4 cups, choosing the last cup each time.
                PlayRound(screen, "4");
                PlayRound(screen, "4");

                screen.Answer("Menu Choice:", "3");
                string[] lines = screen.WaitFor("Press any key to continue...").Split('\n');
                int three = Row(lines, "Difficulty (Cup Count): 3");
                int four = Row(lines, "Difficulty (Cup Count): 4 (Current Difficulty)");
                // Each heading is followed by games played and then two count lines, whose sum
                // must match the rounds at that difficulty whatever the results were.
                Assert.Contains("Games Played: 1", lines[three + 1]);
                Assert.Contains("Games Played: 2", lines[four + 1]);
                Assert.Equal(1, Count(lines[three + 2]) + Count(lines[three + 3]));
                Assert.Equal(2, Count(lines[four + 2]) + Count(lines[four + 3]));
            }
        }

        [Fact]
        public void TutorialRunsThroughItsFourParts()
        {
            using (Screen screen = new Screen("monty-tutorial"))
            {
                screen.Answer("Game choice:", "1");
                screen.Answer("Menu Choice:", "4");
                screen.Press("Press any key to start the tutorial... (0 to quit)");

                // Part 1 text is checked at fixed screen lines.
                string[] lines = screen.WaitFor("Press any key to move to part 2").Split('\n');
                Assert.Contains("Part 1 of 4", lines[1]);
                Assert.Matches(@"Number of shuffles: 10\s+<-- This shows how many times the cups are shuffled", lines[5]);
                Assert.Matches(@"Ball <-- This is the identifier for the cup with the ball in it", lines[12]);
                screen.Press("Press any key to move to part 2 of the tutorial (shuffling the cups)... (0 to quit)");

                lines = screen.WaitFor("Press any key to watch the cups shuffling").Split('\n');
                Assert.Matches(@"Shuffle: 1/10\s+<-- This shows the current shuffle count", lines[5]);
                screen.Press("Press any key to watch the cups shuffling... (0 to quit)");

                screen.WaitFor("Part 3 of 4");
                // "x" is not 0, so the tutorial goes on to the cup choice.
                screen.Press("When you are ready, press any 0 to quit or any other key to continue...");
                screen.Answer("Which Cup?", "3");

                lines = screen.WaitFor("Press any key to leave the tutorial...").Split('\n');
                Assert.Contains("Part 4 of 4", lines[1]);
                Assert.Contains("^ Your Choice", lines[11]);
                Assert.Contains("<-- This shows the position of the correct cup. In order to be correct", lines[5]);
                screen.Press("Press any key to leave the tutorial...");
                // Leaving the tutorial returns to the game's menu.
                screen.WaitFor("Welcome to Multi-Cup Monty");
            }
        }

        private static void PlayRound(Screen screen, string cup)
        {
            // Starts a round from the game menu, lets it shuffle, picks the cup and dismisses the
            // result.
            screen.Answer("Menu Choice:", "1");
            screen.Press("Press any key to start shuffling...");
            screen.Answer("Which Cup?", cup);
            screen.Press("Press any key to continue...");
        }

        private static int Row(string[] lines, string text)
        {
            // Gives -1 when no line has the text.
            return Array.FindIndex(lines, x => x.Contains(text));
        }

        // The four rows of the cup at this position, each cup taking 13 columns.
        private static string Cup(string[] lines, int top, int position)
        {
            // Lines are padded to 200 characters so short lines still give a 13-character slice;
            // the four slices are joined with '|' so two cups compare as one string.
            return string.Join("|", lines.Skip(top).Take(4).Select(x => x.PadRight(200).Substring(position * 13, 13)));
        }

        // The number after the colon, as in "Times Solved: 1".
        private static int Count(string line)
        {
            // The text after the first colon is parsed, and Convert.ToInt32 accepts the space
            // before the number.
            return Convert.ToInt32(line.Split(':')[1]);
        }
    }
}
