/*
 * Tests that drive the console stock-trading game through a Screen object: each test answers the
 * game's prompts in sequence and asserts on the text returned by WaitFor. Every test builds its
 * own Screen under a distinct name inside a using block, so the Screen is disposed when the test
 * ends. The private helpers bundle recurring menu sequences, but each one assumes the game is
 * already at a particular menu, so calls must follow the game's own prompt order. Settings screens
 * prompt with "Menu choice:" (lowercase c) and the other menus with "Menu Choice:", and the
 * helpers match that case.
 */
using System;
using System.Text.RegularExpressions;
using Xunit;

namespace Assignment_1.Tests
{
    public class StockTraderTests
    {
        [Fact]
        public void StartNewGameAndBuyStock()
        {
            // Starting cash is $30, Excrement sells at $1 with 5 available, and Wood sells at $6
            // with 10 available.
            using (Screen screen = StartGame("stock-buy"))
            {
                screen.Answer("Menu Choice:", "1");
                screen.Answer("Stock Choice:", "x");
                screen.WaitFor("Stock choice must be an integer");
                // With 5 Excrement on the market, a request for 6 is rejected; the accepted 5 cost
                // $5 and leave $25.
                screen.Answer("Stock Choice:", "1");
                screen.Answer("Number of stock to buy:", "6");
                screen.WaitFor("Stock count must be greater than -1 and less than 6");
                screen.Answer("Number of stock to buy:", "5");
                screen.Press("Press any key to continue...");

                screen.Answer("Menu Choice:", "1");
                screen.Answer("Stock Choice:", "2");
                screen.Answer("Number of stock to buy:", "5");
                // Five Wood would cost 5 × $6 = $30, which is more than the $25 left, so the
                // amount is refused. Four cost $24, leaving the $1 checked below.
                screen.WaitFor("You can't afford this. Choose a lower amount");
                screen.Answer("Stock to buy:", "4");
                screen.WaitFor("Bought 4 units of Wood costing $24");
                screen.Press("Press any key to continue...");

                Assert.Contains("Current cash: $1", screen.WaitFor("Days remaining"));
                string stock = Display(screen);
                // Excrement's market is emptied (5 − 5 = 0), and Wood drops to 10 − 4 = 6
                // available with 4 owned.
                Assert.Matches(@"Excrement\s+x0\s+x5\s+\$1\s", stock);
                Assert.Matches(@"Wood\s+x6\s+x4\s+\$6\s", stock);
            }
        }

        [Fact]
        public void SellStockPutsTheUnitsBackOnTheMarket()
        {
            using (Screen screen = StartGame("stock-sell"))
            {
                // Buying 5 Excrement cuts cash from $30 to $25, and selling them for $5 brings it
                // back to $30.
                Buy(screen, "1", "5");
                screen.Answer("Menu Choice:", "2");
                screen.Answer("Stock Choice:", "2");
                // Stock 2 (Wood) was never bought, so it is refused before stock 1 is accepted.
                screen.WaitFor("You don't have any of this stock");
                screen.Answer("Stock Choice:", "1");
                screen.Answer("Number of stock to sell:", "5");
                screen.WaitFor("Sold 5 units of Excrement and made $5");
                screen.Press("Press any key to continue...");

                Assert.Contains("Current cash: $30", screen.WaitFor("Days remaining"));
                // Half of the units sold go back on the market.
                Assert.Matches(@"Excrement\s+x2\s+x0\s", Display(screen));
            }
        }

        [Fact]
        public void DoScienceUnlocksTheNextStock()
        {
            using (Screen screen = StartGame("stock-science"))
            {
                // The starting day count is read from the screen so the check further down is
                // independent of the configured game length.
                int days = Convert.ToInt32(Regex.Match(screen.WaitFor("Days remaining"), @"Days remaining: (\d+)").Groups[1].Value);
                screen.Answer("Menu Choice:", "3");
                string science = screen.WaitFor("Back");
                Assert.Contains("Current amount of Science: 1", science);
                Assert.Contains("Next unlock: 2", science);
                // The science menu's option 2 is refused because cash is short; three groups are
                // also too dear, and one group costs $10.
                screen.Answer("Menu Choice:", "2");
                screen.WaitFor("You can't afford this science group");
                screen.Answer("Menu Choice:", "1");
                screen.Answer("Number of the group to buy:", "3");
                screen.WaitFor("You can't afford this. Choose a lower amount or choose 0");
                screen.Answer("Number of the group to buy:", "1");
                screen.WaitFor("Bought 1 units of science costing $10");
                screen.Press("Press any key to continue...");

                string game = screen.WaitFor("Days remaining");
                Assert.Contains("Current cash: $20", game);
                // Buying one science group also spends one day, and cash drops from $30 to $20.
                Assert.Contains("Days remaining: " + (days - 1), game);
                screen.Answer("Menu Choice:", "3");
                science = screen.WaitFor("Back");
                Assert.Contains("Current amount of Science: 2", science);
                Assert.Contains("Next unlock: 3", science);
                // Option 8 leaves the science menu. With science now at 2, Plastics is listed with
                // 30 units available.
                screen.Answer("Menu Choice:", "8");
                Assert.Matches(@"Plastics\s+x30\s+x0\s", Display(screen));
            }
        }

        [Fact]
        public void DisplayStockShowsTheUnlockedStocks()
        {
            using (Screen screen = StartGame("stock-display"))
            {
                // The rows are located by finding the header line rather than by fixed positions.
                // The empty line after Wood shows that only two stocks are unlocked at starting
                // science 1.
                string[] lines = Display(screen).Split('\n');
                int header = Array.FindIndex(lines, x => x.Contains("Available"));
                Assert.Matches(@"^\s+Stock\s+Available\s+Owned\s+Cost\s+Minimum\s+Maximum$", lines[header]);
                Assert.Matches(@"^\s+Excrement\s+x5\s+x0\s+\$1\s+\$1\s+\$2$", lines[header + 1]);
                Assert.Matches(@"^\s+Wood\s+x10\s+x0\s+\$6\s+\$3\s+\$10$", lines[header + 2]);
                Assert.Equal("", lines[header + 3]);
            }
        }

        [Fact]
        public void WaitingToTheFinishingDateShowsTheFinalStatistics()
        {
            using (Screen screen = new Screen("stock-wait"))
            {
                // Menu Choice 3 opens settings and the game length is set to 5 days; the following
                // 5 goes back and 1 starts a game.
                screen.Answer("Game choice:", "2");
                screen.Answer("Menu Choice:", "3");
                PlayingDays(screen, "5", "0", "0");
                screen.Answer("Menu choice:", "5");
                screen.Answer("Menu Choice:", "1");
                screen.Answer("Menu Choice:", "5");
                screen.Answer("How long do you wish to wait?", "6");
                // With 5 days remaining, waiting 6 days is out of range; waiting exactly 5 reaches
                // the finishing date and brings up the statistics.
                screen.WaitFor("Integer must be between 0 and 5");
                screen.Answer("How long do you wish to wait?", "5");

                string statistics = screen.WaitFor("Press any key to finish saving and quit...");
                Assert.Contains("Congratulations on completing Stock Trader!", statistics);
                Assert.Contains("Number of allowed days: 5", statistics);
                Assert.Contains("Starting science: 1", statistics);
                Assert.Contains("Starting cash: 30", statistics);
                // Science 1 / 1 + (cash 30 / 30) * 3, with nothing owned and under ten seconds played.
                Assert.Contains("Overall score: 4", statistics);
                // The statistics row lists Excrement with zero units, and the columns matched as
                // \d+ are left free.
                Assert.Matches(@"Excrement\s+0 units\s+0 units\s+\$0\s+\$\d+\s+0 units\s+\d+ units", statistics);
                screen.Press("Press any key to finish saving and quit...");

                // Science bought with one day left waits only to the finishing date.
                screen.Answer("Menu Choice:", "1");
                // With 5 allowed days, waiting 4 leaves one day, so the game ends after the two
                // groups are bought instead of carrying on past that date.
                screen.Answer("Menu Choice:", "5");
                screen.Answer("How long do you wish to wait?", "4");
                screen.Answer("Menu Choice:", "3");
                screen.Answer("Menu Choice:", "1");
                screen.Answer("Number of the group to buy:", "2");
                screen.Press("Press any key to continue...");
                screen.WaitFor("Congratulations on completing Stock Trader!");
            }
        }

        [Fact]
        public void SaveAndQuitThenContinueGame()
        {
            using (Screen screen = StartGame("stock-continue"))
            {
                // Two Excrement cost $2, leaving $28, 3 on the market and 2 owned. The continued
                // game must show exactly these values.
                Buy(screen, "1", "2");
                screen.Answer("Menu Choice:", "6");
                // Once a game is saved, the main menu lists "2. Continue game", and the options
                // after it shift up by one.
                screen.WaitFor("2. Continue game");
                screen.Answer("Menu Choice:", "2");
                Assert.Contains("Current cash: $28", screen.WaitFor("Days remaining"));
                Assert.Matches(@"Excrement\s+x3\s+x2\s", Display(screen));
            }
        }

        [Fact]
        public void HighScoresShowAndDeleteGames()
        {
            using (Screen screen = StartGame("stock-scores"))
            {
                // Two games are saved one after the other, so the high-score list holds two
                // entries, each with a six-digit ID.
                screen.Answer("Menu Choice:", "6");
                screen.WaitFor("2. Continue game");
                screen.Answer("Menu Choice:", "1");
                screen.Answer("Menu Choice:", "6");
                screen.WaitFor("2. Continue game");
                screen.Answer("Menu Choice:", "3");

                string list = screen.WaitFor("4. Back");
                MatchCollection ids = Regex.Matches(list, @"Game \d:\s+(\d{6})");
                Assert.Equal(2, ids.Count);
                Assert.Contains("3. Delete Game", list);
                // The list's menu has options 1 to 4, so 5 is rejected.
                screen.Answer("Which game number do you wish to see more specific statistics for?", "5");
                screen.WaitFor("Integer must be between 1 and 4");
                screen.Answer("Which game number do you wish to see more specific statistics for?", "1");
                Assert.Contains("Game Stats: (ID " + ids[0].Groups[1].Value + ")", screen.WaitFor("Press any key to return back to statistics..."));
                Assert.Contains("Starting cash: 30", screen.Text);
                screen.Press("Press any key to return back to statistics...");

                screen.Answer("Which game number do you wish to see more specific statistics for?", "3");
                // Option 3 deletes a game. Deleting game 2 returns to the welcome screen, and the
                // reopened list keeps only the first ID.
                screen.Answer("Which game do you wish to delete? (0 to ignore)", "2");
                screen.WaitFor("Welcome to Norrenia's Stock Trader");
                screen.Answer("Menu Choice:", "3");
                list = screen.WaitFor("3. Back");
                Assert.Contains(ids[0].Groups[1].Value, list);
                Assert.DoesNotContain(ids[1].Groups[1].Value, list);
            }
        }

        [Fact]
        public void SettingsChangeTheNextGame()
        {
            using (Screen screen = new Screen("stock-settings"))
            {
                screen.Answer("Game choice:", "2");
                screen.Answer("Menu Choice:", "3");
                // Settings option 1 shows the current values, with defaults of science 1, cash 30
                // and 0 added days and months. The wait ends on "Added years: 2" because the test
                // treats that line as the end of the listing.
                screen.Answer("Menu choice:", "1");
                string settings = screen.WaitFor("Added years: 2");
                Assert.Contains("Starting science: 1", settings);
                Assert.Contains("Starting cash: 30", settings);
                Assert.Contains("Added days: 0", settings);
                Assert.Contains("Added months: 0", settings);
                screen.Press("Press any key to continue...");

                // Setting years to 0 replaces the default of 2, and the cash and science changes
                // that follow apply to the next game started.
                PlayingDays(screen, "10", "1", "0");
                screen.Answer("Menu choice:", "3");
                screen.Answer("How much cash do you wish to start with?", "2");
                // Cash below the minimum of 3 is rejected before 500 is accepted.
                screen.WaitFor("Integer must be between 3 and 10000000");
                screen.Answer("How much cash do you wish to start with?", "500");
                screen.Answer("Menu choice:", "4");
                screen.Answer("How much science do you wish to start with?", "7");
                screen.Answer("Menu choice:", "1");
                settings = screen.WaitFor("Added years: 0");
                Assert.Contains("Starting science: 7", settings);
                Assert.Contains("Starting cash: 500", settings);
                Assert.Contains("Added days: 10", settings);
                Assert.Contains("Added months: 1", settings);
                screen.Press("Press any key to continue...");
                screen.Answer("Menu choice:", "5");

                screen.Answer("Menu Choice:", "1");
                string game = screen.WaitFor("Days remaining");
                Assert.Contains("Current cash: $500", game);
                // The expected count adds the days before the months, in the same order as the
                // settings. DateTime clamps month ends, so the other order could give a different
                // number.
                Assert.Contains("Days remaining: " + (DateTime.Today.AddDays(10).AddMonths(1) - DateTime.Today).Days, game);
                screen.Answer("Menu Choice:", "3");
                // With science 7, the next unlock is at 13.
                Assert.Contains("Current amount of Science: 7", screen.WaitFor("Next unlock: 13"));
            }
        }

        [Fact]
        public void DoScienceShowsTheNextUnlockAtEveryLevel()
        {
            using (Screen screen = new Screen("stock-unlocks"))
            {
                screen.Answer("Game choice:", "2");
                // The first argument is the main-menu number for settings: 3 on a fresh menu, and
                // 4 after the save at option 6 adds "Continue game".
                StartingScience(screen, "3", "500");
                screen.Answer("Menu Choice:", "1");
                screen.Answer("Menu Choice:", "3");
                // Science 500 still has an unlock ahead at 2000, while starting at 2000 leaves
                // nothing to research.
                screen.WaitFor("Next unlock: 2000");
                screen.Answer("Menu Choice:", "8");
                screen.Answer("Menu Choice:", "6");

                StartingScience(screen, "4", "2000");
                screen.Answer("Menu Choice:", "1");
                screen.Answer("Menu Choice:", "3");
                screen.WaitFor("All stocks researched!");
            }
        }

        [Fact]
        public void StocksWithARestockBoundOfOneRestock()
        {
            using (Screen screen = new Screen("stock-restock"))
            {
                screen.Answer("Game choice:", "2");
                // Starting science 2000 unlocks Uranium, with 2 on the market, and Conspiracy
                // Theory Proof, with none.
                StartingScience(screen, "3", "2000");
                screen.Answer("Menu Choice:", "1");
                string stock = Display(screen);
                Assert.Matches(@"Uranium\s+x2\s", stock);
                Assert.Matches(@"Conspiracy Theory Proof\s+x0\s", stock);

                screen.Answer("Menu Choice:", "5");
                // A 100-day wait must restock both stocks above their starting counts. The
                // displayed stock text is passed as the assertion message so it is shown on
                // failure.
                screen.Answer("How long do you wish to wait?", "100");
                stock = Display(screen);
                Assert.True(Available(stock, "Uranium") > 2, stock);
                Assert.True(Available(stock, "Conspiracy Theory Proof") > 0, stock);
            }
        }

        /// <summary>
        /// Returns the Screen with a new game started and sitting at the game menu; the caller owns
        /// it and must dispose it.
        /// </summary>
        private static Screen StartGame(string name)
        {
            Screen screen = new Screen(name);
            screen.Answer("Game choice:", "2");
            screen.Answer("Menu Choice:", "1");
            return screen;
        }

        /// <summary>
        /// Must be called from the game menu and returns there after the confirmation key press.
        /// </summary>
        private static void Buy(Screen screen, string stock, string units)
        {
            screen.Answer("Menu Choice:", "1");
            screen.Answer("Stock Choice:", stock);
            screen.Answer("Number of stock to buy:", units);
            screen.Press("Press any key to continue...");
        }

        /// <summary>
        /// Must be called from the settings menu. All three values are sent as text, so the game
        /// does its own range checking.
        /// </summary>
        private static void PlayingDays(Screen screen, string days, string months, string years)
        {
            screen.Answer("Menu choice:", "2");
            screen.Answer("How many days to wish to add to the starting date?", days);
            screen.Answer("How many months to wish to add to the starting date?", months);
            screen.Answer("How many years to wish to add to the starting date?", years);
        }

        /// <summary>
        /// Opens settings, sets the starting science and goes back, leaving the main menu ready for
        /// the next choice.
        /// </summary>
        private static void StartingScience(Screen screen, string settingsChoice, string science)
        {
            screen.Answer("Menu Choice:", settingsChoice);
            screen.Answer("Menu choice:", "4");
            screen.Answer("How much science do you wish to start with?", science);
            screen.Answer("Menu choice:", "5");
        }

        // Opens Display Stock from the game's menu, returns its screen and goes back.
        private static string Display(Screen screen)
        {
            screen.Answer("Menu Choice:", "4");
            // The text returned is everything up to the continue prompt, which includes the stock
            // table.
            string stock = screen.WaitFor("Press any key to continue...");
            screen.Press("Press any key to continue...");
            return stock;
        }

        /// <summary>
        /// Returns the Available count from the first row whose text starts with the name, and the
        /// pattern allows a leading minus sign. If no row matches, the captured group is empty and
        /// Convert.ToInt32 throws a FormatException, which fails the calling test.
        /// </summary>
        private static int Available(string stock, string name)
        {
            return Convert.ToInt32(Regex.Match(stock, name + @"\s+x(-?\d+)\s").Groups[1].Value);
        }
    }
}
