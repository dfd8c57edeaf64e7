/*
 * Runs a console menu of three games, Multi-Cup Monty, Stock Trader and Connect Stuff, on top of a
 * hand-built text layout layer. FormattedWrite wraps, aligns, pads and can type out text letter by
 * letter. WriteTo places that text at a screen position and puts the cursor back, and AddFiller,
 * ColumnsToDisplayRows and SetHeader build fixed-width tables from it. Game keeps each game's data
 * in memory between visits by passing a list into the game method and storing the list that comes
 * back. Connect Stuff keeps, per player, records of lines of pieces that can still be completed,
 * and the AI reads those records to win or block.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Diagnostics;
using System.Globalization;


namespace Assignment_1
{
    class Program
    {


        /// <summary>
        /// Writes text to the console in lines of a computed width. It works out the line width,
        /// breaks the text into lines, aligns each one, prefixes the left padding, and then prints
        /// the lines, optionally one letter at a time. With asGUI, every line after the first
        /// starts at the column the cursor was in on entry instead of column 0. That is what lets
        /// WriteTo draw a wrapped block anywhere on the screen and keep it in its own column.
        /// </summary>
        private static void FormattedWrite(object text = null, bool newLine = true, int leftPadding = 4, int rightPadding = -1, bool wrapWords = true, string alignment = "left", int maxWidth = 0, int minWidth = 0, string minToJustify = "%70", bool minMaxIncludePadding = true, bool slowWrite = false, int gapBetweenLetters = 50, bool forceWait = false, bool asGUI = false)
        {
            // Initialising variables
            int newLineLength;
            int extraSpaces, iterator, numberOfSpaces, newIterator;

            int trackingCount = 0, reduceVar;
            
            // Captured before any output, so that asGUI can step down one row at a time from this
            // starting column and row.
            int[] originalCursorPosition = { Console.CursorLeft, Console.CursorTop };

            int monitorWidth = Console.WindowWidth;
            string tempString, chunkString, textLine = "";
            // Convert.ToString turns non-string values into their text, so callers such as
            // DisplayBoard can pass an int column number directly.
            string stringText = Convert.ToString(text);
            List<char> stringChars = new List<char>();
            List<string> stringTextLines = new List<string>();
            
            // Any alignment outside this list is replaced by left just below, so a misspelt or
            // "null" alignment still prints.
            List<string> availableAlignments = new List<string> { "left", "right", "centre", "justified" };


            // Formatting other variables
            if (stringText == null)
            {
                stringText = "";
            }
            if (!availableAlignments.Contains(alignment))
            {
                alignment = "left";
            }
            if (leftPadding < 0)
            {
                leftPadding = 0;
            }
            // A negative right padding, including the -1 default, copies the left padding, so by
            // default text sits between equal margins of 4.
            if (rightPadding < 0)
            {
                rightPadding = leftPadding;
            }
            // When minMaxIncludePadding is set, the given widths count text only, and both
            // paddings are added so they can be compared as whole-line widths. Example: maxWidth
            // 30 with paddings 4 and 7 becomes 41, and minWidth 0 becomes 11.
            if (minMaxIncludePadding && (minWidth > 0 || maxWidth > 0))
            {
                minWidth += leftPadding + rightPadding;
                maxWidth += leftPadding + rightPadding;
            }
            // A maximum below the minimum is raised to it. DisplayBoard passes only minWidth 5
            // with no padding, so both end up as 5.
            if (maxWidth < minWidth)
            {
                maxWidth = minWidth;
            }

            // Setting the length of a line
            if (minWidth > 0 && minWidth > leftPadding + rightPadding && minWidth > monitorWidth)
            {
                // A minimum wider than the whole window is used directly as the text width.
                newLineLength = minWidth;
            }
            else if (maxWidth > 0 && maxWidth > leftPadding + rightPadding)
            {
                // Otherwise, a maximum larger than the two paddings gives the maximum less both
                // paddings: 41 - 4 - 7 = 30 in the example above.
                newLineLength = maxWidth - leftPadding - rightPadding;
            }
            else if (maxWidth > 0 && monitorWidth - leftPadding - rightPadding > maxWidth)
            {
                newLineLength = 1;
            }
            else
            {
                // With no usable maximum, the width is the window less both paddings. A 120-column
                // window with the default margins of 4 gives 112.
                newLineLength = monitorWidth - leftPadding - rightPadding;
            }
            // A width below 1, as when the paddings exceed the window, is forced to 1. The single
            // column is then centred by splitting the rest of the window evenly between the two
            // paddings.
            if (newLineLength < 1)
            {
                newLineLength = 1;
                leftPadding = (monitorWidth - 1) / 2;
                rightPadding = leftPadding;
            }


            // Formatting other variables
            if (minToJustify.Length > 0)
            {
                // minToJustify is the length a line must exceed before justified alignment
                // stretches it. A leading % makes it a percentage of the line width: "%70" on a
                // 30-column line gives 70 * 30 / 100 = 21. Without % the digits are used as a
                // plain count.
                if (minToJustify[0] == '%')
                {
                    minToJustify = minToJustify.Remove(0, 1);
                    minToJustify = Convert.ToString((Convert.ToInt32(minToJustify) * newLineLength) / 100);
                }
            }


            // Work out whether lines should be combined from two or more lines of text
            if (stringText.Length > newLineLength)
            {
                // Only text longer than one line is split into words. Shorter text goes to the
                // single-line branch further down, which applies the same alignment rules.
                string[] textWords = stringText.Split(' ');
                // Each pass builds one output line. textLine carries a word, or the rest of a
                // word, that did not fit on the previous line, so the loop makes one more pass
                // when the words are used up but a carry remains.
                while (trackingCount < textWords.Length || textLine != "")
                {
                    tempString = "";
                    if (textLine != "")
                    {
                        // A carry shorter than the line starts the new line. A carry at least a
                        // full line long is cut into width-sized chunks, each added as its own
                        // line. With width 10, a 23-letter word gives chunks of 10, 10 and 3.
                        if (textLine.Length < newLineLength)
                        {
                            tempString += textLine;
                            textLine = "";
                        }
                        else
                        {
                            iterator = 0;
                            while ( (newLineLength * iterator) < textLine.Length)
                            {
                                chunkString = "";
                                for (int y = 0; y < newLineLength && y + (iterator * newLineLength) < textLine.Length; y++)
                                {
                                    chunkString += textLine[y + (iterator * newLineLength)];
                                }
                                stringTextLines.Add(chunkString);
                                iterator++;
                            }
                            textLine = "";
                        }
                    }
                    // Adds words while the line plus any pending carry is shorter than the width.
                    // The strict < leaves room for the joining space, so a line never passes the
                    // width. With width 10, "hello" takes "abcd" to make exactly 10 characters,
                    // but "abcde" is carried to the next line.
                    while (tempString.Length + textLine.Length < newLineLength && trackingCount < textWords.Length)
                    {
                        if (wrapWords)
                        {
                            textLine = textWords[trackingCount];
                            trackingCount++;
                            if (tempString.Length + textLine.Length < newLineLength)
                            {
                                if (tempString != "")
                                {
                                    tempString = tempString + " " + textLine;
                                }
                                else
                                {
                                    tempString = textLine;
                                }
                                textLine = "";
                            }
                        }
                        else
                        {
                            // Without word wrapping, a word's letters fill the line up to the
                            // width, and the letters left over become the carry for the next line.
                            int spaceCheck = 0;
                            while (tempString.Length < newLineLength && spaceCheck < textWords[trackingCount].Length)
                            {
                                tempString += textWords[trackingCount][spaceCheck];
                                spaceCheck++;
                            }
                            while (spaceCheck < textWords[trackingCount].Length)
                            {
                                textLine += textWords[trackingCount][spaceCheck];
                                spaceCheck++;
                            }
                            trackingCount++;
                        }
                    }


                    // Aligning text as if new line
                    if (alignment == "right" || alignment == "centre")
                    {
                        // Right alignment prepends all the unused width as spaces; centre prepends
                        // half of it, rounded down, leaving the rest on the right. A 7-character
                        // line in width 10 gets 3 leading spaces for right and 1 for centre.
                        numberOfSpaces = newLineLength - tempString.Length;
                        if (alignment == "centre")
                        {
                            numberOfSpaces = numberOfSpaces / 2;
                        }
                        for (int x = 0; x < numberOfSpaces; x++)
                        {
                            tempString = " " + tempString;
                        }
                    }
                    else if (alignment == "justified" && tempString.Length != newLineLength && Convert.ToInt32(minToJustify) < tempString.Length)
                    {
                        // Only lines shorter than the width but longer than the minToJustify
                        // threshold are stretched; lines at or under the threshold keep single
                        // spaces.
                        extraSpaces = 0;
                        stringChars = tempString.ToList();
                        for (int x = 0; x < tempString.Length; x++)
                        {
                            if (tempString[x] == ' ')
                            {
                                extraSpaces++;
                            }
                        }
                        // Spreads the missing width over the spaces from left to right. Each space
                        // gets the missing count divided by the spaces still to visit, so any
                        // remainder lands on later gaps. Example: "a b c d" (7) stretched to 12
                        // needs 5 over 3 gaps. That gives 5/3 = 1, then 4/2 = 2, then 2/1 = 2, for
                        // gaps of 2, 3 and 3.
                        numberOfSpaces = newLineLength - tempString.Length;
                        newIterator = 0;
                        while (newIterator < stringChars.Count())
                        {
                            if (stringChars[newIterator] == ' ' && extraSpaces > 0 && numberOfSpaces > 0)
                            {
                                reduceVar = numberOfSpaces / extraSpaces;
                                // Inserted spaces go in front of the current space and newIterator
                                // steps past them, so the loop never revisits a space it inserted.
                                for (int x = 0; x < reduceVar; x++)
                                {
                                    stringChars.Insert(newIterator, ' ');
                                    numberOfSpaces--;
                                    newIterator++;
                                }
                                extraSpaces--;
                            }
                            newIterator++;
                        }

                        tempString = "";
                        for (int x = 0; x < stringChars.Count(); x++)
                        {
                            tempString += stringChars[x];
                        }
                    }

                    // Working out whether the alignment type needs filling
                    if (newLineLength == maxWidth || newLineLength == minWidth)
                    {
                        // When the width came from maxWidth or minWidth, the line is right-filled
                        // with spaces to one less than the width plus the right padding, so every
                        // line of such a block has the same length.
                        while (tempString.Length < newLineLength + rightPadding - 1)
                        {
                            tempString += " ";
                        }
                    }
                    stringTextLines.Add(tempString);

                }
            }
            else
            {
                // Aligning text (only one line)
                if (alignment == "right" || alignment == "centre")
                {
                    numberOfSpaces = newLineLength - stringText.Length;
                    if (alignment == "centre")
                    {
                        numberOfSpaces = numberOfSpaces / 2;
                    }
                    for (int x = 0; x < numberOfSpaces; x++)
                    {
                        stringText = " " + stringText;
                    }
                }
                else if (alignment == "justified" && stringText.Length != newLineLength && Convert.ToInt32(minToJustify) < stringText.Length)
                {
                    extraSpaces = 0;
                    stringChars = stringText.ToList();
                    for (int x = 0; x < stringText.Length; x++)
                    {
                        if (stringText[x] == ' ')
                        {
                            extraSpaces++;
                        }
                    }
                    numberOfSpaces = newLineLength - stringText.Length;
                    newIterator = 0;
                    while (newIterator < stringChars.Count())
                    {
                        if (stringChars[newIterator] == ' ' && extraSpaces > 0 && numberOfSpaces > 0)
                        {
                            reduceVar = numberOfSpaces / extraSpaces;
                            for (int x = 0; x < reduceVar; x++)
                            {
                                stringChars.Insert(newIterator, ' ');
                                numberOfSpaces--;
                                newIterator++;
                            }
                            extraSpaces--;
                        }
                        newIterator++;
                    }
                    stringText = "";
                    for (int x = 0; x < stringChars.Count(); x++)
                    {
                        stringText += stringChars[x];
                    }
                }

                // Here the fill test adds the paddings back before comparing with the adjusted
                // widths. Example: DisplayBoard's centred column number "1" in width 5 with no
                // padding becomes "  1" and is filled to 4 characters, "  1 ", so each board
                // column is 4 characters wide.
                if (newLineLength + leftPadding + rightPadding == maxWidth || newLineLength + leftPadding + rightPadding == minWidth)
                {
                    while (stringText.Length < newLineLength + rightPadding - 1)
                    {
                        stringText += " ";
                    }
                }

                stringTextLines.Add(stringText);
            }


            // Every line gets the left padding as leading spaces. With the default of 4, a bare
            // FormattedWrite(null, false) writes only four spaces, which ShowObject uses as an
            // indent.
            for (int x = 0; x < stringTextLines.Count(); x++)
            {
                // Adding left padding to lines
                for (int y = 0; y < leftPadding; y++)
                {
                    stringTextLines[x] = " " + stringTextLines[x];
                }
                
                // x + 2 > Count is true only for the last line. When newLine is false, that line
                // is written without a line break so the caller can keep writing on the same row,
                // as every input prompt does.
                if (!newLine && x + 2 > stringTextLines.Count())
                {
                    // Typing effect: leading spaces go out at once, then one character per
                    // gapBetweenLetters milliseconds. A key press switches slowWrite off for the
                    // rest of this call, so the remaining text and lines print at once.
                    if (slowWrite)
                    {
                        int howMuchSpace = 0;
                        while (stringTextLines[x][howMuchSpace] == ' ')
                        {
                            Console.Write(stringTextLines[x][howMuchSpace]);
                            howMuchSpace++;
                        }
                        for (int y = howMuchSpace; y < stringTextLines[x].Length; y++)
                        {
                            Console.Write(stringTextLines[x][y]);
                            if (Console.KeyAvailable)
                            {
                                slowWrite = false;
                            }
                            if (slowWrite)
                            {
                                Thread.Sleep(gapBetweenLetters);
                            }
                        }
                        // Keys pressed during the effect are consumed here so they do not reach
                        // the next ReadLine or ReadKey. ReadKey echoes the character, so the
                        // cursor steps back, a space covers it, and the cursor steps back again.
                        // The catch covers stepping back from column 0, where SetCursorPosition
                        // rejects a negative column.
                        while (Console.KeyAvailable)
                        {
                            Console.ReadKey();
                            try
                            {
                                Console.SetCursorPosition(Console.CursorLeft - 1, Console.CursorTop);
                                Console.Write(' ');
                                Console.SetCursorPosition(Console.CursorLeft - 1, Console.CursorTop);
                            }
                            catch
                            {

                            }
                        }
                    }
                    else
                    {
                        Console.Write(stringTextLines[x]);

                    }
                }
                else
                {
                    if (slowWrite)
                    {
                        int howMuchSpace = 0;
                        while (stringTextLines[x][howMuchSpace] == ' ')
                        {
                            Console.Write(stringTextLines[x][howMuchSpace]);
                            howMuchSpace++;
                        }
                        for (int y = howMuchSpace; y < stringTextLines[x].Length; y++)
                        {
                            Console.Write(stringTextLines[x][y]);
                            if (Console.KeyAvailable)
                            {
                                slowWrite = false;
                            }
                            if (slowWrite)
                            {
                                Thread.Sleep(gapBetweenLetters);
                            }
                        }
                        while (Console.KeyAvailable)
                        {
                            Console.ReadKey();
                            try
                            {
                                Console.SetCursorPosition(Console.CursorLeft - 1, Console.CursorTop);
                                Console.Write(' ');
                                Console.SetCursorPosition(Console.CursorLeft - 1, Console.CursorTop);
                            }
                            catch
                            {

                            }
                        }
                        // With asGUI, the next line starts one row down at the starting column.
                        // Otherwise WriteLine moves to column 0 of the next row.
                        if (asGUI)
                        {
                            originalCursorPosition[1] += 1;
                            Console.SetCursorPosition(originalCursorPosition[0], originalCursorPosition[1]);
                        }
                        else
                        {
                            Console.WriteLine();
                        }
                    }
                    else
                    {
                        Console.Write(stringTextLines[x]);
                        if (asGUI)
                        {
                            originalCursorPosition[1] += 1;
                            Console.SetCursorPosition(originalCursorPosition[0], originalCursorPosition[1]);
                        }
                        else
                        {
                            Console.WriteLine();
                        }
                    }
                }

            }
        }

        /// <summary>
        /// Returns -1 for values treated as single items (int, string, bool, char and null), and an
        /// element count for anything else. It counts by indexing into a fresh array of the
        /// elements until the index runs past the end and the exception ends the loop, so n items
        /// cost n + 1 full enumerations. A value that is neither a listed type nor enumerable, such
        /// as a double, fails the cast on the first pass and gives 0.
        /// </summary>
        private static int GetObjSize(object theObject)
        {
            int counter = -1;
            bool enumerable = true;
            object anObject;

            if (!(theObject is int || theObject is string || theObject is bool || theObject is char) && theObject != null)
            {
                counter = 0;
                while (enumerable)
                {
                    try
                    {
                        // Null elements are kept as null instead of being converted, so they still
                        // count as elements.
                        object[] enumerableObject = ((IEnumerable)theObject).Cast<object>().Select(x => x == null ? x : x.ToString()).ToArray();
                        anObject = enumerableObject[counter];
                        counter++;
                    }
                    catch
                    {
                        enumerable = false;
                    }

                }
            }

            return counter;
        }

        /// <summary>
        /// Prints a value with nested collections in square brackets, recursing once per element.
        /// Strings are wrapped in double quotes and chars in single quotes, so a list holding 1,
        /// 'a' and { "x", "y" } prints as [1, 'a', ["x", "y"]]. When showColours is set, each depth
        /// takes the next of seven colours. Only the outermost call indents, resets the colour to
        /// white and ends the line.
        /// </summary>
        private static void ShowObject (object itemOrList, bool showColours = true, int nestedLevel = 0, string currentString = "")
        {
            if (nestedLevel == 0)
            {
                FormattedWrite(null, false);
            }

            int objSize = GetObjSize(itemOrList);
            
            ConsoleColor[] colours = { ConsoleColor.Blue, ConsoleColor.Cyan, ConsoleColor.Green, ConsoleColor.Magenta, ConsoleColor.Red, ConsoleColor.White, ConsoleColor.Yellow };

            if (showColours)
            {
                Console.ForegroundColor = colours[nestedLevel % colours.Count()];
            }

            if (objSize > -1)
            {
                Console.Write("[");
                nestedLevel++;
                for (int x = 0; x < objSize; x++)
                {
                    // The collection is listed again for every element. The recursion gets the
                    // incremented depth, so the element's own brackets take the next colour.
                    ShowObject(((IEnumerable)itemOrList).Cast<object>().ToList()[x], showColours, nestedLevel, "");
                    if (x < objSize - 1)
                    {
                        if (showColours)
                        {
                            // % binds tighter than -, so the index is nestedLevel - 1, the depth
                            // of this list, and the comma takes the same colour as its brackets.
                            Console.ForegroundColor = colours[nestedLevel - 1 % colours.Count()];
                        }
                        Console.Write(", ");
                    }
                }
                nestedLevel--;
                if (showColours)
                {
                    Console.ForegroundColor = colours[(nestedLevel) % colours.Count()];
                }
                Console.Write("]");
            }
            else
            {
                if (itemOrList is string)
                {
                    Console.Write("\"");
                }
                else if (itemOrList is char)
                {
                    Console.Write("'");
                }
                Console.Write(itemOrList);

                if (itemOrList is string)
                {
                    Console.Write("\"");
                }
                else if (itemOrList is char)
                {
                    Console.Write("'");
                }
            }

            if (nestedLevel == 0)
            {
                Console.ForegroundColor = ConsoleColor.White;
                Console.WriteLine();
            }
        }

        /// <summary>
        /// Builds the same bracketed, quoted text that ShowObject prints, without colour.
        /// ToString(new int[] { 1, 2 }) gives "[1, 2]", and a single value such as true is appended
        /// through its own ToString as "True". A char[,] board comes out as one flat list in row
        /// order, because a two-dimensional array enumerates all its cells.
        /// </summary>
        private static string ToString(object itemOrList, int nestedLevel = 0, string currentString = "")
        {
            int objSize = GetObjSize(itemOrList);

            if (objSize > -1)
            {
                currentString += "[";
                nestedLevel++;
                for (int x = 0; x < objSize; x++)
                {
                    currentString +=  ToString(((IEnumerable)itemOrList).Cast<object>().ToList()[x], nestedLevel, "");
                    if (x < objSize - 1)
                    {
                        currentString += ", ";
                    }
                }
                currentString += "]";
                nestedLevel--;
            }
            else
            {
                if (itemOrList is string)
                {
                    currentString += "\"";
                }
                else if (itemOrList is char)
                {
                    currentString += "'";
                }
                currentString += itemOrList;

                if (itemOrList is string)
                {
                    currentString += "\"";
                }
                else if (itemOrList is char)
                {
                    currentString += "'";
                }
                
            }
            return currentString;
        }

        /// <summary>
        /// Measures the widest entry of a list. A single value counts by the length of its text and
        /// a nested collection by its element count, so { "ab", new int[] { 1, 2, 3 }, 12345 }
        /// gives max(2, 3, 5) = 5. An empty list gives 0. ColumnsToDisplayRows, SetHeader and the
        /// Connect Stuff layouts use it to size columns.
        /// </summary>
        private static int GetLongestSize(object list)
        {
            int longestSize = 0;
            int objSize;

            object[] enumerableObject = ((IEnumerable)list).Cast<object>().ToArray();

            // GetObjSize of the array is its length here, since an array is never one of the
            // single-value types.
            for (int x = 0; x < GetObjSize(enumerableObject); x++)
            {

                objSize = GetObjSize(enumerableObject[x]);

                if (objSize == -1)
                {

                    int stringSize = enumerableObject[x].ToString().Length;
                    if (stringSize > longestSize)
                    {
                        longestSize = stringSize;
                    }
                }
                else
                {
                    if (objSize > longestSize)
                    {
                        longestSize = objSize;
                    }
                }
            }

            return longestSize;
        }

        private static bool IsListEmpty(object list, bool containsItem = false)
        {

            int objSize = GetObjSize(list);

            if (objSize > -1)
            {
                for (int x = 0; x < objSize; x++)
                {
                    if (IsListEmpty(((IEnumerable)list).Cast<object>().ToArray()[x]))
                    {
                        return false;
                    }
                }
            }
            else
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Prompts on the current line until the input parses as an int inside [minValue,
        /// maxValue], then returns it. A parse failure, including a number too large for int,
        /// prints errorPrompt. A number outside the range prints limitsPrompt. Either message is
        /// framed by blank lines before the prompt repeats, so callers can rely on the result being
        /// in range.
        /// </summary>
        private static int GetInteger(string prompt = "Input: ", string errorPrompt = "Input must be an integer", string limitsPrompt = "Default", int minValue = int.MinValue, int maxValue = int.MaxValue)
        {
            while (true)
            {
                FormattedWrite(prompt, false);
                int input;

                // The literal "Default" stands for a generated message. It is replaced on the
                // first pass and stays fixed after that; bounds 1 and 5 give "Integer must be
                // between 1 and 5".
                if (limitsPrompt == "Default")
                {
                    limitsPrompt = ("Integer must be between " + minValue + " and " + maxValue);
                }

                try
                {

                    input = Convert.ToInt32(Console.ReadLine());

                    if (input > maxValue || input < minValue)
                    {
                        Console.WriteLine();
                        FormattedWrite(limitsPrompt);
                    }
                    else
                    {
                        return input;
                    }
                }
                catch
                {
                    Console.WriteLine();
                    FormattedWrite(errorPrompt);
                }
                Console.WriteLine();
            }
        }

        private static double GetDouble(string prompt = "Input: ", string errorPrompt = "Input must be a number", string limitsPrompt = "Default", int minValue = int.MinValue, int maxValue = int.MaxValue)
        {
            while (true)
            {
                FormattedWrite(prompt, false);
                double input;

                if (limitsPrompt == "Default")
                {
                    limitsPrompt = ("Number must be great than " + minValue + " and less than " + maxValue);
                }

                try
                {

                    input = Convert.ToDouble(Console.ReadLine());

                    if (input > maxValue || input < minValue)
                    {
                        Console.WriteLine();
                        FormattedWrite(limitsPrompt);
                    }
                    else
                    {
                        return input;
                    }
                }
                catch
                {
                    Console.WriteLine();
                    FormattedWrite(errorPrompt);
                }
                Console.WriteLine();
            }
        }

        /// <summary>
        /// Reads lines until one matches an entry of allowedInputList exactly, after optional case
        /// folding, and returns that text. With the "default" error prompt the entries are joined
        /// by slashes, so { "y", "n" } gives "Choice must be y/n".
        /// </summary>
        private static string GetAllowedInput(string[] allowedInputList, string casing = "none", string prompt = "Input: ", string errorPrompt = "default")
        {
            string input;

            if (errorPrompt.ToLower() == "default")
            {
                errorPrompt = "Choice must be ";
                for (int x = 0; x < allowedInputList.Length; x++)
                {
                    errorPrompt += allowedInputList[x];
                    if (x < allowedInputList.Length - 1)
                    {
                        errorPrompt += "/";
                    }
                }
            }

            while (true)
            {
                FormattedWrite(prompt, false);
                input = Console.ReadLine();

                // casing is compared in lower case, so "Upper" works too. Any value other than
                // upper or lower compares the input exactly as typed. The y/n prompts pass "lower"
                // so that "Y" is accepted as "y".
                casing = casing.ToLower();
                if (casing =="upper")
                {
                    input = input.ToUpper();
                }
                else if (casing == "lower")
                {
                    input = input.ToLower();
                }

                if (allowedInputList.Contains(input))
                {
                    return input;
                }
                else
                {
                    Console.WriteLine();
                    FormattedWrite(errorPrompt);
                    Console.WriteLine();
                }
            }

        }

        /// <summary>
        /// Prints the title, then one line per item numbered from 1 in enumeration order, using
        /// each item's ToString. Callers read the answer with GetInteger bounded by the item count,
        /// so an item's list index is the choice minus 1.
        /// </summary>
        private static void CreateMenu(object menuOptions, string menuTitle = "Menu: ")
        {
            FormattedWrite(menuTitle);

            // Any enumerable is accepted, so menus can come from string arrays, Concat results, or
            // the list of Player objects, whose entries show through Player.ToString.
            string[] menu_options = ((IEnumerable)menuOptions).Cast<object>().ToArray().Select(n => n.ToString()).ToArray();

            for (int x = 0; x < menu_options.Length; x++)
            {
                FormattedWrite((x + 1) + ". " + menu_options[x]);
            }
        }

        /// <summary>
        /// Creates cupCount cups, each as four 9-character rows from top to bottom. Every interior
        /// cell independently gets a random symbol with probability chanceOfSymbols, otherwise a
        /// space. Each cup is a new array, so cups stay distinguishable by reference even when two
        /// patterns match; FindCorrectCup and the guess check in MultiCupMonty rely on that.
        /// </summary>
        private static List<string[]> CreateCups(int cupCount, double chanceOfSymbols = 0.6)
        {
            string[] symbols = { "@", "#", "%", "&", "^", "*" };
            string[] currentLineText = new string[9];
            string[] currentCup = new string[4];

            List<string[]> cupsToShow = new List<string[]>();
            Random rand = new Random();


            for (int currentCupNum = 0; currentCupNum < cupCount; currentCupNum++)
            {
                currentCup = new string[9];
                // x counts down from 4 to 1 and fills row -x + 4, so x = 4 is the top rim. Row x
                // keeps x - 1 spaces on each side: "   ___   ", then "  /...\  ", " /.....\ " and
                // "/.......\", which have 3, 5 and 7 interior cells.
                for (int x = 4; x > 0; x--)
                {
                    for (int y = 0; y < x - 1; y++)
                    {
                        currentLineText[y] = " ";
                    }
                    for (int y = 8; y > 9 - x; y--)
                    {
                        currentLineText[y] = " ";
                    }
                    if (x == 4)
                    {
                        for (int y = -1 + x; y < 10 - x; y++)
                        {
                            currentLineText[y] = "_";
                        }
                    }
                    else
                    {

                        currentLineText[x - 1] = "/";
                        currentLineText[9 - x] = "\\";
                        for (int y = x; y < 9 - x; y++)
                        {
                            // rand.Next(1, 10001) / 10000 is one of 0.0001 to 1.0 in steps of
                            // 0.0001. A chance of 0.6 therefore places a symbol for exactly 6000
                            // of the 10000 values. A chance of 0 never does, which is how the
                            // answer screen draws empty cups.
                            if (((double)rand.Next(1, 10001) / 10000) <= chanceOfSymbols)
                            {
                                currentLineText[y] = symbols[rand.Next(0, symbols.Length)];
                            }
                            else
                            {
                                currentLineText[y] = " ";
                            }
                        }
                    }
                    // currentLineText is shared between rows and cups, but all nine of its cells
                    // are rewritten for each row before String.Concat copies them out.
                    currentCup[-x + 4] = String.Concat(currentLineText);
                }
                cupsToShow.Add(currentCup);
            }

            return cupsToShow;
        }

        /// <summary>
        /// Prints the cups side by side, one screen row per cup row. Each 9-character row goes
        /// through FormattedWrite with the default left padding of 4 and no line break. Cup n
        /// (counting from 0) therefore occupies columns 13n + 4 to 13n + 12, the 13-column pitch
        /// that the marker arithmetic in MultiCupMonty depends on.
        /// </summary>
        private static void DisplayCups(List<string[]> cupsList)
        {
            for (int x = 0; x < 4; x++)
            {
                for (int y = 0; y < cupsList.Count(); y++)
                {
                    FormattedWrite(cupsList[y][x], false);
                }
                Console.WriteLine();
            }
        }

        /// <summary>
        /// Returns the index of the first statistics row whose first field equals cupCount, or -1
        /// when there is none.
        /// </summary>
        private static int FindCupIndex(List<int[]> data, int cupCount)
        {
            int cupIndexNum = -1;
            for (int x = 0; x < data.Count(); x++)
            {
                if (data[x][0] == cupCount)
                {
                    cupIndexNum = x;
                    break;
                }
            }
            return cupIndexNum;
        }

        /// <summary>
        /// Finds a cup's position after shuffling by reference equality of its row array, not by
        /// its pattern, and returns -1 if the array is absent. There is no break, so a later match
        /// would win, but each cup array appears in the list once.
        /// </summary>
        private static int FindCorrectCup(List<string[]> cups, string[] startingCup)
        {
            int correctCup = -1;
            for (int x = 0; x < cups.Count(); x++)
            {
                if (cups[x] == startingCup)
                {
                    correctCup = x;
                }
            }
            return correctCup;
        }

        /// <summary>
        /// Normalises the string settings that WriteTo forwards to FormattedWrite. There is one
        /// entry per FormattedWrite parameter after text: newLine, leftPadding, rightPadding,
        /// wrapWords, alignment, maxWidth, minWidth, minToJustify, minMaxIncludePadding, slowWrite,
        /// gapBetweenLetters, forceWait, asGUI. Missing entries get defaults, extra entries are
        /// trimmed to 13, and unusable values are replaced by the same defaults. Callers can
        /// therefore pass short arrays and use empty strings for "default".
        /// </summary>
        private static string[] FixWriteSettingErrors(string[] writeOptions = null)
        {
            List<string> returningWriteOptions = writeOptions.ToList();
            // validWriteOptionsList gives the expected type at each position. The index set { 9,
            // 11, 12 } and the numbers 1, 7 and 10 below pick out the positions whose defaults
            // differ from the rest of their type.
            string[] validWriteOptionsList = { "bool", "int", "int", "bool", "string", "int", "int", "string", "bool", "bool", "int", "bool", "bool" };

            for (int x = returningWriteOptions.Count(); x < validWriteOptionsList.Length; x++)
            {
                if (validWriteOptionsList[x] == "bool")
                {
                    // slowWrite, forceWait and asGUI default to false; every other flag defaults
                    // to true, matching FormattedWrite's own defaults.
                    if (new int[] {9, 11, 12}.Contains(x))
                    {
                        returningWriteOptions.Add("false");
                    }
                    else
                    {
                        returningWriteOptions.Add("true");
                    }
                }
                else if (validWriteOptionsList[x] == "int")
                {
                    if (x == 1) // For leftPadding
                    {
                        returningWriteOptions.Add("4");
                    }
                    else if (x == 10) // For gapBetweenLetters
                    {
                        returningWriteOptions.Add("50");
                    }
                    else
                    {
                        // -1 is the unset value for the remaining numbers. FormattedWrite turns a
                        // -1 right padding into a copy of the left padding and ignores -1 widths.
                        // The string default "null" is not a known alignment, so it ends up as
                        // left.
                        returningWriteOptions.Add("-1");
                    }
                }
                else // Current type is string
                {
                    if (x == 7) // For minToJustify
                    {
                        returningWriteOptions.Add("%70");
                    }
                    else
                    {
                        returningWriteOptions.Add("null");
                    }
                }
            }

            // Trims entries past the 13th. GetObjSize of the list is its current count, so each
            // pass drops the last entry.
            for (int x = returningWriteOptions.Count() ; x > validWriteOptionsList.Length ; x--)
            {
                returningWriteOptions.RemoveAt(GetObjSize(returningWriteOptions) - 1);
            }


            // Validates every kept entry. An empty string fails both the bool test and
            // Convert.ToInt32, so "" at any position means the default; { "", "0" } therefore
            // changes only the left padding, to 0.
            for (int x = 0; x < returningWriteOptions.Count(); x++)
            {
                if (validWriteOptionsList[x] == "bool")
                {
                    // Only "true" and "false", in any case, survive. "t" or "1" become the
                    // position's default before ToBoolean sees them.
                    if (!(new string[] { "true", "false" }.Contains(returningWriteOptions[x].ToLower())))
                    {
                        if (new int[] { 9, 11, 12 }.Contains(x))
                        {
                            returningWriteOptions[x] = "false";
                        }
                        else
                        {
                            returningWriteOptions[x] = "true";
                        }
                    }
                    else
                    {
                        returningWriteOptions[x] = returningWriteOptions[x].ToLower();
                    }
                }
                else if (validWriteOptionsList[x] == "int")
                {
                    try
                    {
                        Convert.ToInt32(returningWriteOptions[x]);
                    }
                    catch
                    {
                        if (x == 1) // For leftPadding
                        {
                            returningWriteOptions[x] = "4";
                        }
                        else if (x == 10) // For gapBetweenLetters
                        {
                            returningWriteOptions[x] = "50";
                        }
                        else
                        {
                            returningWriteOptions[x] = "-1";
                        }
                    }
                }
                else // Current type is string
                {
                    // Position 7 is set to "%70" whatever it held, so text written through WriteTo
                    // always uses the 70 percent justification threshold.
                    if (x == 7) // For minToJustify
                    {
                        returningWriteOptions[x] = "%70";
                    }
                    else if (new string[] { "left", "right", "centre", "justified" }.Contains(returningWriteOptions[x].ToLower()))
                    {
                        // A recognised alignment is kept in lower case, since FormattedWrite
                        // compares alignment names case-sensitively; any other text becomes
                        // "null".
                        returningWriteOptions[x] = returningWriteOptions[x].ToLower();
                    }
                    else
                    {
                        returningWriteOptions[x] = "null";
                    }
                }
            }

            return returningWriteOptions.ToArray();
        }

        /// <summary>
        /// Parses true/t/1 and false/f/0 regardless of case; anything else returns defaultValue.
        /// WriteTo passes true as the default for newLine, wrapWords and minMaxIncludePadding.
        /// </summary>
        private static bool ToBoolean(string value, bool defaultValue = false)
        {
            switch (value.ToLower())
            {
                case "true":
                    return true;
                case "t":
                    return true;
                case "1":
                    return true;
                case "0":
                    return false;
                case "false":
                    return false;
                case "f":
                    return false;
                default:
                    return defaultValue;
            }
        }

        /// <summary>
        /// Writes text starting at column digit of row line, puts the cursor and its visibility
        /// back as they were, and returns where the write left the cursor. Callers chain those
        /// returned positions to place following blocks. Without writeOptions the text goes through
        /// FormattedWrite with all defaults, including the left padding of 4, so it appears 4
        /// columns right of digit.
        /// </summary>
        private static int[] WriteTo(int digit, int line, string text, string[] writeOptions = null)
        {
            int originalPosition_x, originalPosition_y;
            int[] finalPosition;
            bool originalCursorVisible;
            originalPosition_x = Console.CursorLeft;
            originalPosition_y = Console.CursorTop;
            originalCursorVisible = Console.CursorVisible;

            // Normalising first lets every one of the 13 positions be converted below without
            // failing.
            if (writeOptions != null)
            {
                writeOptions = FixWriteSettingErrors(writeOptions);
            }

            Console.CursorVisible = false;
            Console.SetCursorPosition(digit, line);
            if (writeOptions != null)
            {
                // The right padding is the setting plus the column the cursor was in before this
                // call, not the target column. From column 0 the default -1 stays -1 and so
                // mirrors the left padding; from column 10 it becomes 9.
                FormattedWrite(text, ToBoolean(writeOptions[0], true), Convert.ToInt32(writeOptions[1]), Convert.ToInt32(writeOptions[2]) + originalPosition_x, ToBoolean(writeOptions[3], true), writeOptions[4], Convert.ToInt32(writeOptions[5]), Convert.ToInt32(writeOptions[6]), writeOptions[7], ToBoolean(writeOptions[8], true), ToBoolean(writeOptions[9]), Convert.ToInt32(writeOptions[10]), ToBoolean(writeOptions[11]), ToBoolean(writeOptions[12]));
            }
            else
            {
                FormattedWrite(text);
            }
            // Read before the cursor is restored, so the result marks the end of the written text.
            // The Connect Stuff statistics screen uses it to put the cursor right after its
            // closing prompt.
            finalPosition = new int[2] {Console.CursorLeft, Console.CursorTop};
            Console.SetCursorPosition(originalPosition_x, originalPosition_y);
            Console.CursorVisible = originalCursorVisible;

            return finalPosition;
            
        }

        /// <summary>
        /// Blanks row line from startingDigit to the right edge by writing spaces, then restores
        /// the cursor position. The cursor is made visible afterwards whatever its state was
        /// before.
        /// </summary>
        private static void ClearLine(int line, int startingDigit = 0)
        {
            int oldCursorTop, oldCursorLeft;
            oldCursorTop = Console.CursorTop;
            oldCursorLeft = Console.CursorLeft;
            Console.CursorVisible = false;

            Console.SetCursorPosition(startingDigit, line);
            Console.WriteLine(AddFiller(Console.WindowWidth - startingDigit, ""));
            Console.SetCursorPosition(oldCursorLeft, oldCursorTop);

            Console.CursorVisible = true;
        }

        private static int Length(object theThing)
        {
            if (GetObjSize(theThing) == -1)
            {
                return theThing.ToString().Length;
            }
            else
            {
                return GetObjSize(theThing);
            }
        }

        /// <summary>
        /// Runs the shell-game menus and returns the statistics list for the caller to keep. Each
        /// row of data is { cup count, games played, times solved, times failed, fastest correct
        /// answer in milliseconds }, and 0 in the last field means no correct answer yet. cupCount
        /// and shuffleCount are locals, so they start again from their initial values on every
        /// entry.
        /// </summary>
        private static List<int[]> MultiCupMonty(List<int[]> data = null)
        {
            Random rand = new Random();

            int cupCount = 3;
            int menuOption = 0;
            int shuffleCount = 10;
            int correctCup;
            string[] correctStartingCup;
            List<string[]> cupsToDisplay = new List<string[]>();

            int selectedCup;
            Stopwatch stopWatch = new Stopwatch();

            // A null list gets one fresh row for the default 3 cups. Otherwise, when there is a
            // single row or no 3-cup row, the difficulty starts at the first row's cup count.
            // Either way a row exists for cupCount, so FindCupIndex finds one when a game ends.
            if (data == null)
            {
                data = new List<int[]>();
                data.Add(new int[] { cupCount, 0, 0, 0, 0 });
            }
            else if (data.Count() == 1 || FindCupIndex(data, 3) == -1)
            {
                cupCount = data[0][0];
            }


            // The menu loop ends on Quit (5). The settings branch reuses menuOption for its own
            // menu and sets it back before returning here.
            while (menuOption != 5)
            {
                PrepNewScreen("Multi-Cup Monty");
                // Rows are kept in ascending cup count, which is the order the Statistics screen
                // lists them in.
                data = data.OrderBy(p => p[0]).ToList();

                // Main menu
                FormattedWrite("Welcome to Multi-Cup Monty, a game where you have to select the correct cup when it is shuffled");
                Console.WriteLine();
                CreateMenu(new string[] { "New game", "Settings", "Statistics", "Tutorial", "Quit" });
                Console.WriteLine();

                // GetInteger only returns 1 to 5, so exactly one branch below, or none for Quit,
                // runs.
                menuOption = GetInteger("Menu Choice: ", "Menu choice must be an integer", minValue: 1, maxValue: 5);

                PrepNewScreen("Multi-Cup Monty");

                if (menuOption == 1) // New game
                {
                    // Setting up variables
                    int chosenPosition = rand.Next(0, cupCount);

                    FormattedWrite("Number of shuffles: " + shuffleCount);
                    cupsToDisplay = CreateCups(cupCount, 0.6);
                    // The ball's cup is remembered by its array reference. The shuffles reorder
                    // the list, and the answer is checked against this reference rather than a
                    // position.
                    correctStartingCup = cupsToDisplay[chosenPosition];

                    DisplayCups(cupsToDisplay);
                    Console.WriteLine();
                    // The markers use the 13-column cup pitch. AddFiller pads "^" on the left to
                    // 13p + 5 characters, putting it at index 13p + 4, and FormattedWrite adds 4
                    // padding, so it lands at column 13p + 8, the middle of cup p. "Ball" padded
                    // to 13p + 6 covers columns 13p + 6 to 13p + 9 just below.
                    FormattedWrite(AddFiller(((chosenPosition) * 13) + 5, "^", location: "before"));
                    FormattedWrite(AddFiller(((chosenPosition) * 13) + 6, "Ball", location: "before"));
                    Console.WriteLine();

                    FormattedWrite("Press any key to start shuffling... ", false);
                    Console.ReadKey();

                    // Shuffling of cups
                    for (int shuffleNumber = 0; shuffleNumber < shuffleCount; shuffleNumber++)
                    {
                        PrepNewScreen("Multi-Cup Monty");
                        FormattedWrite("Shuffle: " + (shuffleNumber + 1) + "/" + shuffleCount);

                        // Ordering by a fresh random key for each cup gives a new random
                        // arrangement of the whole list on each shuffle.
                        cupsToDisplay = cupsToDisplay.OrderBy(x => rand.Next()).ToList();
                        DisplayCups(cupsToDisplay);

                        // Each arrangement stays on screen for half a second, so the number of
                        // shuffles sets how long the player must follow the cup.
                        Thread.Sleep(500);
                    }
                    // Keys pressed during the shuffle are discarded without echo, since
                    // ReadKey(true) intercepts them, so they cannot turn up in the cup prompt.
                    while (Console.KeyAvailable)
                        Console.ReadKey(true);

                    PrepNewScreen("Multi-Cup Monty");

                    // Choosing and checking cups
                    FormattedWrite("Finished Shuffling");

                    // The timer covers only the answer, from showing the blank cups to GetInteger
                    // returning a valid cup number.
                    stopWatch = new Stopwatch();
                    stopWatch.Start();

                    // New cups with a symbol chance of 0 show the same outlines with empty
                    // interiors, so the player has to rely on having followed the pattern.
                    DisplayCups(CreateCups(cupCount, 0));
                    Console.WriteLine();
                    selectedCup = GetInteger("Which Cup? ", "Input must be an integer", minValue: 1, maxValue: cupCount);

                    stopWatch.Stop();
                    Console.WriteLine();

                    PrepNewScreen("Multi-Cup Monty");

                    // correctCup is 1-based like the player's answer. Both markers land on column
                    // 13(n - 1) + 5 for cup n. "v Actual Position" is 17 characters padded to 13n
                    // + 5, putting its "v" at index 13n - 12 before the 4 padding. "^ Your Choice"
                    // is 13 characters padded to 13n + 1, which also puts its "^" at 13n - 12. For
                    // cup 2 both sit at column 18.
                    correctCup = FindCorrectCup(cupsToDisplay, correctStartingCup) + 1;

                    FormattedWrite(AddFiller(correctCup * 13 + 5, "v Actual Position", location: "before"));
                    DisplayCups(cupsToDisplay);
                    Console.WriteLine();

                    FormattedWrite(AddFiller(selectedCup * 13 + 1, "^ Your Choice", location: "before"));
                    Console.WriteLine();

                    // The row index is looked up because the list is sorted by cup count and gains
                    // rows as new difficulties are chosen.
                    int cupIndex = FindCupIndex(data, cupCount);
                    data[cupIndex][1]++;

                    // The guess is right when the cup at the chosen position is the very array
                    // that held the ball.
                    if (cupsToDisplay[selectedCup - 1] == correctStartingCup)
                    {
                        data[cupIndex][2]++;

                        // A stored time of 0 means no time yet, so the first correct answer always
                        // sets it, and later ones only when faster.
                        if (stopWatch.ElapsedMilliseconds < data[cupIndex][4] || data[cupIndex][4] == 0)
                        {
                            data[cupIndex][4] = Convert.ToInt32(stopWatch.ElapsedMilliseconds);
                        }

                        FormattedWrite("You selected the correct cup!");
                    }
                    else
                    {
                        data[cupIndex][3]++;
                        FormattedWrite("You didn't select the correct cup");
                    }

                    Console.WriteLine();
                    FormattedWrite("Press any key to continue... ", false);
                    Console.ReadKey();
                }
                else if (menuOption == 2) // Settings
                {
                    // This loop ends on 5 (Back). menuOption is then set to 2 because the outer
                    // loop would otherwise see that 5 and leave as if Quit had been chosen.
                    while (menuOption != 5)
                    {
                        PrepNewScreen("Multi-Cup Monty");
                        CreateMenu(new string[] { "Current Settings", "Diffulty", "Shuffles", "Delete Statistics", "Back" }, "Settings:");
                        Console.WriteLine();

                        menuOption = GetInteger("Menu Choice: ", "Input must be an integer", minValue: 1, maxValue: 5);

                        Console.WriteLine();

                        if (menuOption == 1) // Currnet settings
                        {
                            FormattedWrite("Current difficulty: " + cupCount + " cups");
                            FormattedWrite("Number of shuffles: " + shuffleCount);
                            Console.WriteLine();
                            FormattedWrite("Press any key to continue... ", false);
                            Console.ReadKey();
                        }
                        else if (menuOption == 2) // Difficulty
                        {
                            // Choosing a cup count without a statistics row adds a zeroed one,
                            // keeping a row for every difficulty the player selects.
                            cupCount = GetInteger("Number of cups: ", "Cup Count must be an integer", "Cup count must be no more than 10 and no less than 2", 2, 10);
                            if (FindCupIndex(data, cupCount) == -1)
                            {
                                data.Add(new int[] { cupCount, 0, 0, 0, 0 });
                            }
                            data = data.OrderBy(p => p[0]).ToList();
                        }
                        else if (menuOption == 3) // Number of Shuffles
                        {
                            shuffleCount = GetInteger("Number of shuffles: ", "Shuffle count must be an integer", "Shuffle count must be greater than 5 and less than 100", 5, 100);
                        }
                        else if (menuOption == 4) // Delete statistics
                        {
                            // Deleting statistics leaves one zeroed row for the current
                            // difficulty, so cupCount still has a row to update.
                            data = new List<int[]>();
                            data.Add(new int[] { cupCount, 0, 0, 0, 0 } );
                        }
                    }
                    menuOption = 2;
                }
                else if (menuOption == 3) // Statistics
                {

                    FormattedWrite("Statistics:");
                    Console.WriteLine();

                    for (int a = 0; a < data.Count(); a++)
                    {
                        if (data[a][0] == cupCount)
                        {
                            FormattedWrite("Difficulty (Cup Count): " + data[a][0] + " (Current Difficulty)");
                        }
                        else
                        {
                            FormattedWrite("Difficulty (Cup Count): " + data[a][0]);
                        }
                        FormattedWrite("\tGames Played: " + data[a][1]);
                        FormattedWrite("\tTimes Solved: " + data[a][2]);
                        FormattedWrite("\tTimes Failed: " + data[a][3]);
                        // The fastest time is stored in milliseconds and shown in seconds, so 2350
                        // becomes 2.35.
                        FormattedWrite("\tQuickest Find: " + (double)data[a][4] / 1000 + " seconds");
                        Console.WriteLine();
                    }

                    FormattedWrite("Press any key to continue... ", false);
                    Console.ReadKey();

                }
                else if (menuOption == 4)
                {

                    // The tutorial always uses 3 cups and its own ball position, whatever the
                    // difficulty setting.
                    int chosenPosition = rand.Next(0, 3);
                    // The loop runs only once. It exists so that break can leave the tutorial from
                    // any step when the player presses 0.
                    for (int tutorialPart = 0; tutorialPart < 1; tutorialPart++)
                    {
                        PrepNewScreen("Multi-Cup Monty Tutorial");

                        FormattedWrite("This is the Multi-Cup Monty tutorial. ", false, slowWrite: true);
                        Thread.Sleep(500);
                        FormattedWrite("If at any time you wish to quit, just press 0.", true, 0, slowWrite: true);
                        Console.WriteLine();

                        // The tutorial's notes go to fixed screen positions, so it waits until the
                        // window height equals the largest height the screen allows.
                        if (Console.WindowHeight != Console.LargestWindowHeight)
                        {
                            Thread.Sleep(500);
                            FormattedWrite("Please put your screen to fullscreen to continue. Press any button when you have done this... (0 to quit) ", false, slowWrite: true);
                            if (Console.ReadKey().KeyChar == '0')
                            {
                                break;
                            }

                            Console.WriteLine();
                            Console.WriteLine();
                        }
                        // The break inside this loop only stops the waiting. The test after it
                        // then leaves the tutorial if the window is still not at full height.
                        while (Console.WindowHeight != Console.LargestWindowHeight)
                        {
                            Console.SetCursorPosition(4, 7);
                            Thread.Sleep(500);
                            ClearLine(7);
                            FormattedWrite("Please put your screen to fullscreen to continue. Press any button when you have done this... (0 to quit) ", false, 0, slowWrite: true);
                            if (Console.ReadKey().KeyChar == '0')
                            {
                                break;
                            }
                            
                            Console.WriteLine();
                            Console.WriteLine();
                        }
                        if (Console.WindowHeight != Console.LargestWindowHeight)
                        {
                            break;
                        }

                        Thread.Sleep(500);
                        FormattedWrite("Press any key to start the tutorial... (0 to quit) ", false);
                        if (Console.ReadKey().KeyChar == '0')
                        {
                            break;
                        }

                        PrepNewScreen("Multi-Cup Monty Tutorial - Part 1 of 4");

                        FormattedWrite("Number of shuffles: " + shuffleCount);
                        cupsToDisplay = CreateCups(3, 0.6);
                        correctStartingCup = cupsToDisplay[chosenPosition];

                        DisplayCups(cupsToDisplay);
                        Console.WriteLine();
                        FormattedWrite(AddFiller(((chosenPosition) * 13) + 5, "^", location: "before"));
                        FormattedWrite(AddFiller(((chosenPosition) * 13) + 6, "Ball", location: "before"));

                        

                        Thread.Sleep(1000);
                        // Each note is written beside the part of the screen it explains. The
                        // settings give a left padding of 0 and slowWrite true at position 9, so
                        // the notes type out.
                        WriteTo(28, 5, "<-- This shows how many times the cups are shuffled. The maximum is 100 and the minimum is 6 (Default = 10) ", new string[] {"", "0", "", "", "", "", "", "", "", "true"});

                        Thread.Sleep(1000);
                        WriteTo(40, 8, "<-- These are the cups that are to be shuffled. You must memorise the pattern of the cup with the ball in it as this is the one you will follow", new string[] { "", "0", "", "", "", "", "", "", "", "true" });
                        Thread.Sleep(1000);
                        // chosenPosition * 13 + 11 puts the arrow just right of the "Ball" label,
                        // which ends at column 13p + 9.
                        WriteTo(chosenPosition * 13 + 11, 12, "<-- This is the identifier for the cup with the ball in it. This shows which cups has the ball in it ", new string[] { "", "0", "", "", "", "", "", "", "", "true" });
                        Thread.Sleep(1500);
                        Console.WriteLine();

                        FormattedWrite("Press any key to move to part 2 of the tutorial (shuffling the cups)... (0 to quit) ", false);
                        if (Console.ReadKey().KeyChar == '0')
                        {
                            break;
                        }


                        PrepNewScreen("Multi-Cup Monty Tutorial - Part 2 of 4");
                        FormattedWrite("Shuffle: 1/10");
                        cupsToDisplay = cupsToDisplay.OrderBy(x => rand.Next()).ToList();
                        DisplayCups(cupsToDisplay);


                        Thread.Sleep(1000);
                        WriteTo(18, 5, "<-- This shows the current shuffle count and how many in total", new string[] { "", "0", "", "", "", "", "", "", "", "true" });

                        Thread.Sleep(1000);
                        WriteTo(40, 8, "<-- When you choose to start shuffling, these cups will repidly start switching places. At the end, all symbols will be removed and you must select the correct one", new string[] { "", "0", "", "", "", "", "", "", "", "true" });
                        Thread.Sleep(1500);
                        Console.WriteLine();

                        FormattedWrite("Press any key to watch the cups shuffling... (0 to quit) ", false);
                        if (Console.ReadKey().KeyChar == '0')
                        {
                            break;
                        }

                        // Plays the remaining nine demonstration shuffles after the one shown in
                        // part 2, with the same half-second pause as a real game.
                        for (int shuffleNumber = 1; shuffleNumber < 10; shuffleNumber++)
                        {
                            PrepNewScreen("Multi-Cup Monty Tutorial - Part 2 of 4");
                            FormattedWrite("Shuffle: " + (shuffleNumber + 1) + "/" + shuffleCount);
                            cupsToDisplay = cupsToDisplay.OrderBy(x => rand.Next()).ToList();
                            DisplayCups(cupsToDisplay);

                            Thread.Sleep(500);
                        }
                        while (Console.KeyAvailable)
                            Console.ReadKey(false);


                        PrepNewScreen("Multi-Cup Monty Tutorial - Part 3 of 4");
                        FormattedWrite("Finished Shuffling");


                        DisplayCups(CreateCups(3, 0));
                        Console.WriteLine();
                        // Only the prompt is drawn here. The real answer is read after the notes,
                        // on a redrawn screen.
                        FormattedWrite("Which Cup? ", false);

                        Thread.Sleep(1000);
                        WriteTo(40, 8, "<-- As you can see, all these cups are now blank and you must choose the correct one", new string[] { "", "0", "", "", "", "", "", "", "", "true" });
                        Thread.Sleep(1000);
                        FormattedWrite("<-- This is where you decide where you think the cup is. You are to enter where you think the position of the cup that contains the ball (eg. 1 is the first cup)", true, 0, slowWrite: true);
                        Thread.Sleep(1500);
                        Console.WriteLine();

                        FormattedWrite("When you are ready, press any 0 to quit or any other key to continue... ", false);
                        if (Console.ReadKey().KeyChar == '0')
                        {
                            break;
                        }


                        PrepNewScreen("Multi-Cup Monty Tutorial - Part 3 of 4");
                        FormattedWrite("Finished Shuffling");

                        DisplayCups(CreateCups(3, 0));
                        Console.WriteLine();
                        // Part 3 is drawn again without the notes, so the real prompt sits under
                        // clean cups.
                        selectedCup = GetInteger("Which Cup? ", "Input must be an integer", minValue: 1, maxValue: 3);

                        PrepNewScreen("Multi-Cup Monty Tutorial - Part 4 of 4");
                        // Same 1-based result and marker layout as the real game, with the same
                        // reference check on the remembered cup.
                        correctCup = FindCorrectCup(cupsToDisplay, correctStartingCup) + 1;


                        FormattedWrite(AddFiller(correctCup * 13 + 5, "v Actual Position", location: "before"));
                        DisplayCups(cupsToDisplay);

                        Console.WriteLine();
                        FormattedWrite(AddFiller(selectedCup * 13 + 1, "^ Your Choice", location: "before"));
                        Console.WriteLine();


                        Thread.Sleep(1000);
                        // correctCup * 13 + 10 is two columns past the end of "v Actual Position",
                        // whose last character is at column 13(n - 1) + 21.
                        WriteTo(correctCup * 13 + 10, 5, "<-- This shows the position of the correct cup. In order to be correct, you must've chosen this one", new string[] { "", "0", "", "", "", "", "", "", "", "true" });

                        Thread.Sleep(1000);
                        // The note beside the "^ Your Choice" marker differs by outcome; the check
                        // compares the two 1-based positions.
                        if (correctCup == selectedCup)
                        {
                            WriteTo(selectedCup * 13 + 6, 11, "<-- This shows the position of the cup you chose. Good job, you choose the correct cup!", new string[] { "", "0", "", "", "", "", "", "", "", "true" });
                        }
                        else
                        {
                            WriteTo(selectedCup * 13 + 6, 11, "<-- This shows the position of the correct cup. Unfortunately you didn't select the correct cup this time", new string[] { "", "0", "", "", "", "", "", "", "", "true" });
                        }
                        Console.WriteLine();

                        Thread.Sleep(2000);
                        FormattedWrite("Congratulations for completing the Multi-Cup Monty Tutorial! ", true, 4, slowWrite: true);
                        Thread.Sleep(500);
                        FormattedWrite("You can change various settings in the settings part of the menu and you can also see your statistics for each difficulty ", true, 4, slowWrite: true);
                        Thread.Sleep(1500);
                        FormattedWrite("Press any key to leave the tutorial... ", false, 4, slowWrite: true);
                        Console.ReadKey();
                    }
                }
                
            }

            return data;
        }

        /// <summary>
        /// Pads a string with a filler character. The "formatted" type pads until the string is
        /// requiredLength long and leaves longer strings unchanged; any other type adds exactly
        /// requiredLength fillers. location "after" pads on the right and any other value on the
        /// left. AddFiller(5, "ab") gives "ab   ", AddFiller(3, "xy", "add", "before") gives "
        /// xy", and with no text the result is a plain run of fillers.
        /// </summary>
        private static string AddFiller(int requiredLength, string inputString = "", string type = "formatted", string location = "after", char filler = ' ')
        {
            if (type == "formatted") 
            {
                if (location == "after")
                {
                    while (inputString.Length < requiredLength)
                    {
                        inputString += filler.ToString();
                    }
                }
                else
                {
                    while (inputString.Length < requiredLength)
                    {
                        inputString = filler.ToString() + inputString;
                    }
                }
            }
            else
            {
                if (location == "after")
                {
                    for (int x = 0; x < requiredLength; x++)
                    {
                        inputString += filler.ToString();
                    }
                }
                else
                {
                    for (int x = 0; x < requiredLength; x++)
                    {
                        inputString= filler.ToString() + inputString;
                    }
                }
            }
            return inputString;
        }

        /// <summary>
        /// Turns a set of columns into fixed-width text rows. Each column is converted to strings.
        /// Its width is prefix + longest value + suffix + gap, but never less than the header
        /// length plus gap, and each cell is prefix + value + suffix right-filled to that width.
        /// The row count comes from the first column, so every other column needs at least that
        /// many entries. The stock screens show only unlocked stocks because the name column is the
        /// short one.
        /// </summary>
        private static string[] ColumnsToDisplayRows(object columns, string[] header, string[] columnPrefixes = null, string[] columnSuffixes = null, int gap = 2)
        {
            string[][] dataGroups = ((IEnumerable)columns).Cast<object>().ToArray().Select(x => ((IEnumerable)x).Cast<object>().ToArray()).Select(x => x.Select(a => a.ToString()).ToArray()).ToArray();
            // header, prefixes and suffixes are padded with empty strings up to the column count,
            // so callers may pass short or null arrays; entries past the column count are never
            // read.
            header = FixEnumerableSizes(header, dataGroups.Count());
            columnPrefixes = FixEnumerableSizes(columnPrefixes, dataGroups.Count());
            columnSuffixes = FixEnumerableSizes(columnSuffixes, dataGroups.Count());

            string[] rows = new string[dataGroups[0].Length];
            int[] columnSizes = new int[dataGroups.Length];
            for (int x = 0; x < dataGroups.Length; x++)
            {
                // Science menu example: the longest name, "Do 1000 science", is 15 characters, so
                // that column is 17 wide. Costs of up to 5 digits with "$" make 8. Wait times of
                // up to 3 digits with " days" make 10, raised to 11 by the header "Wait time".
                columnSizes[x] = columnPrefixes[x].Length + GetLongestSize(dataGroups[x]) + columnSuffixes[x].Length + gap;
                if (columnSizes[x] < header[x].Length + gap)
                {
                    columnSizes[x] = header[x].Length + gap;
                }
            }
            for (int x = 0; x < dataGroups[0].Length; x++)
            {

                // rows[x] starts as null, and null + string gives just the string, so the first
                // cell needs no special case.
                for (int y = 0; y < dataGroups.Length; y++)
                    rows[x] += AddFiller(columnSizes[y], columnPrefixes[y] + dataGroups[y][x] + columnSuffixes[y]);

            }
            return rows;
        }

        /// <summary>
        /// Clears the console and draws the shared page header: a blank row, the title centred
        /// between 4-column margins and, when lineIncluded is set, a full-width rule of underscores
        /// with no padding, followed by a blank row.
        /// </summary>
        private static void PrepNewScreen(string title = "", bool lineIncluded = true)
        {
            Console.Clear();
            Console.WriteLine();
            FormattedWrite(title, true, 4, wrapWords: true, alignment: "centre");
            if (lineIncluded)
            {
                FormattedWrite(AddFiller(Console.WindowWidth, filler: '_'), true, 0);
                // Moves the cursor to column 0 of whatever row it is on after the full-width rule,
                // before the closing blank row.
                Console.SetCursorPosition(0, Console.CursorTop);
            }
            Console.WriteLine();
        }

        private static int FindFirstIndex(object list, object itemToFind)
        {
            string[] enumerableList = ((IEnumerable)list).Cast<object>().ToArray().Select(x => x.ToString()).ToArray();
            string stringItem = itemToFind.ToString();

            int returnValue = -1;
            for (int x = 0; x < enumerableList.Length; x++)
            {
                if (enumerableList[x] == stringItem)
                {
                    returnValue = x;
                    break;
                }
            }
            return returnValue;
        }

        /// <summary>
        /// Transposes a list of lists into a jagged string array, so result[x][y] is input[y][x].
        /// The first inner list sets how many output rows there are. { { "a", "b", "c" }, { "d",
        /// "e", "f" } } becomes { "a", "d" }, { "b", "e" }, { "c", "f" }.
        /// </summary>
        private static string[][] SwapRowsAndColumns(object dataGroups)
        {
            string[][] convertedGroups = ((IEnumerable)dataGroups).Cast<object>().ToArray().Select(x => ((IEnumerable)x).Cast<object>().ToArray()).Select(x => x.Select(a => a.ToString()).ToArray()).ToArray();
            string[][] returningList = new string[convertedGroups[0].Length][];
            for (int x = 0; x < convertedGroups[0].Length; x++)
            {
                string[] newArray = new string[convertedGroups.Length];
                for (int y = 0; y < convertedGroups.Length; y++)
                {
                    newArray[y] = convertedGroups[y][x];
                }
                returningList[x] = newArray;
            }
            return returningList;
        }

        /// <summary>
        /// Same transpose for whole numbers, converting each value through its text. StockTrader
        /// uses it on stockOptions to get one array per field, so [1] holds every stock's minimum
        /// price and [2] every maximum.
        /// </summary>
        private static int[][] SwapIntRowsAndColumns(object dataGroups)
        {
            int[][] convertedGroups = ((IEnumerable)dataGroups).Cast<object>().ToArray().Select(x => ((IEnumerable)x).Cast<object>().ToArray()).Select(x => x.Select(a => a.ToString()).ToArray()).Select(x => x.Select(a => Convert.ToInt32(a)).ToArray()).ToArray();
            int[][] returningList = new int[convertedGroups[0].Length][];
            for (int x = 0; x < convertedGroups[0].Length; x++)
            {
                int[] newArray = new int[convertedGroups.Length];
                for (int y = 0; y < convertedGroups.Length; y++)
                {
                    newArray[y] = convertedGroups[y][x];
                }
                returningList[x] = newArray;
            }
            return returningList;
        }

        /// <summary>
        /// Converts a list's items to strings and appends empty strings up to requiredSize, so a
        /// null list gives requiredSize empty strings. Lists already at least requiredSize long
        /// come back with all their entries.
        /// </summary>
        private static string[] FixEnumerableSizes(object list, int requiredSize)
        {
            List<string> convertedGroup = new List<string>();

            if (list != null)
            {
                convertedGroup = ((IEnumerable)list).Cast<object>().ToArray().Select(x => x.ToString()).ToList();
            }
            for (int x = convertedGroup.Count(); x < requiredSize; x++)
            {
                convertedGroup.Add("");
            }

            for (int x = convertedGroup.Count(); x < requiredSize; x++)
            {
                convertedGroup.RemoveAt(convertedGroup.Count() - 1);
            }

            return convertedGroup.ToArray();
        }

        /// <summary>
        /// Pads each header cell to the width its column gets in ColumnsToDisplayRows: longest
        /// value + addedGaps[x] + gap, but at least header length + gap. addedGaps stands for the
        /// column's prefix and suffix lengths. DisplayTraderStatistics passes 6 for columns with
        /// the " units" suffix and 1 for those with "$", so headers line up with the rows. The
        /// array passed in is changed in place and returned.
        /// </summary>
        private static string[] SetHeader(string[] currentHeader, object data, int[] addedGaps = null, int gap = 2)
        {
            string[][] dataGroups = ((IEnumerable)data).Cast<object>().ToArray().Select(x => ((IEnumerable)x).Cast<object>().ToArray()).Select(x => x.Select(a => a.ToString()).ToArray()).ToArray();
            int[] columnSizes = new int[dataGroups.Length];

            string[] updatedArray;

            updatedArray = FixEnumerableSizes(addedGaps, columnSizes.Length);
            // A new int array starts at zeros, and the empty strings FixEnumerableSizes adds fail
            // the conversion, so missing gaps stay 0.
            addedGaps = new int[updatedArray.Length];
            
            for (int x = 0; x < updatedArray.Length; x++)
            {
                try
                {
                    addedGaps[x] = Convert.ToInt32(updatedArray[x]);
                }
                catch
                {

                }
            }

            for (int x = 0; x < currentHeader.Length; x++)
            {
                columnSizes[x] = GetLongestSize(dataGroups[x]) + addedGaps[x] + gap;
                if (columnSizes[x] < currentHeader[x].Length + gap)
                {
                    columnSizes[x] = currentHeader[x].Length + gap;
                }
                currentHeader[x] = AddFiller(columnSizes[x], currentHeader[x]);
            }
            return currentHeader;
        }

        /// <summary>
        /// Prints the summary of one Stock Trader record, then a per-stock table. The record is the
        /// int[11][] built in StockTrader: [0] science and cash; [1] units owned per stock, -1 when
        /// locked; [2] prices; [3] units for sale; [4] current and finishing day, month and year;
        /// [5] money spent and money earned, both kept as negatives; [6] and [7] units bought and
        /// sold; [8] profit per stock; [9] flag, play time in ms, game id and score; [10] starting
        /// day, month, year, science and cash.
        /// </summary>
        private static void DisplayTraderStatistics (int[][] gameData, int[][] stockData, string[] stocks)
        {
            List<string> stocksTraded = new List<string>();
            // Stocks unlock in order, so the first -1 in [1] marks where the unlocked ones end,
            // and only those get a table row.
            for (int x = 0; x < gameData[1].Length; x++)
            {
                if (gameData[1][x] == -1)
                {
                    break;
                }
                else
                {
                    stocksTraded.Add(stocks[x]);
                }
            }
            object[] newData = new object[] { stocksTraded, gameData[6], gameData[7], gameData[8], gameData[2], gameData[1], gameData[3] };
            // The added gaps of 6 and 1 match the " units" suffix and "$" prefix that the rows
            // below give those columns.
            string[] newHeader = SetHeader(new string[] { "Stock", "Total bought", "Total sold", "Net profit", "Stock price", "Owned", "Available" }, newData, new int[] { 0, 6, 6, 1, 1, 6, 6 }, 2);

            // The headers are trimmed back to bare text because ColumnsToDisplayRows adds its own
            // gap; the widths then agree with the padded header printed at the end.
            string[] rows = ColumnsToDisplayRows(newData, newHeader.Select(x => x.Trim(' ')).ToArray(), new string[] { "", "", "", "$", "$" }, new string[] { "", " units", " units", "", "", " units", " units" }, 2);

            // Dates are rebuilt from the stored day, month and year as d/m/y text and parsed with
            // the en-NZ culture, which reads the day first.
            DateTime startingDate = DateTime.Parse(gameData[10][0] + "/" + gameData[10][1] + "/" + gameData[10][2] + " 0:00:00 AM", CultureInfo.CreateSpecificCulture("en-NZ"));
            DateTime currentDate = DateTime.Parse(gameData[4][0] + "/" + gameData[4][1] + "/" + gameData[4][2] + " 0:00:00 AM", CultureInfo.CreateSpecificCulture("en-NZ"));
            DateTime finishingDate = DateTime.Parse(gameData[4][3] + "/" + gameData[4][4] + "/" + gameData[4][5] + " 0:00:00 AM", CultureInfo.CreateSpecificCulture("en-NZ"));

            FormattedWrite("Game Stats: (ID " + gameData[9][2] + ")");
            Console.WriteLine();

            FormattedWrite("\tGeneral stats:");
            FormattedWrite("\t\tNumber of allowed days: " + (finishingDate.Subtract(startingDate)).Days);

            // Play time is shown in the largest unit it reaches, rounded to 2 places. 90000 ms is
            // at least a minute but under an hour, so it shows as 1.5 minutes.
            if (gameData[9][1] < 60000)
            {
                FormattedWrite("\t\tTotal playtime: " + Math.Round((double)gameData[9][1] / 1000 ,2) + " seconds");
            }
            else if (gameData[9][1] < 3600000)
            {
                FormattedWrite("\t\tTotal playtime: " + Math.Round((double)gameData[9][1] / 60000, 2) + " minutes");
            }
            else if (gameData[9][1] < 86400000)
            {
                FormattedWrite("\t\tTotal playtime: " + Math.Round((double)gameData[9][1] / 3600000, 2) + " hours");
            }
            else
            {
                FormattedWrite("\t\tTotal playtime: " + Math.Round((double)gameData[9][1] / 86400000, 2) +" days");
            }

            FormattedWrite("\t\tOverall score: " + gameData[9][3]);
            // Both totals are stored negated, so [5][0] - [5][1] is money earned minus money
            // spent. Spending 100 and earning 150 leaves { -100, -150 }, and -100 - (-150) gives a
            // profit of 50.
            FormattedWrite("\t\tOverall profit: " + (gameData[5][0] - gameData[5][1]));
            // The current date is shown only while it differs from the finishing date, that is,
            // for a game still in progress.
            if (finishingDate != currentDate)
            {
                FormattedWrite("\t\tCurrent date: " + currentDate.ToString("d"));
            }

            Console.WriteLine();

            FormattedWrite("\tStarting settings:");
            FormattedWrite("\t\tStarting science: " + gameData[10][3]);
            FormattedWrite("\t\tStarting cash: " + gameData[10][4]);
            FormattedWrite("\t\tStarting date: " + startingDate.ToString("d"));
            FormattedWrite("\t\tFinishing date: " + finishingDate.ToString("d"));

            Console.WriteLine();
            FormattedWrite("\tSpecific stock Statistics:");
            Console.Write("\t\t");
            // Header cells go out side by side with no padding or line break after the two-tab
            // indent, matching the two-tab prefix on each row.
            foreach (string x in newHeader)
            {
                FormattedWrite(x, false, 0);
            }
            Console.WriteLine();
            foreach (string x in rows)
            {
                FormattedWrite("\t\t" + x, true, 0);
            }
        }

        /// <summary>
        /// Saves a record into the list by game id ([9][2]), replacing the record with the same id
        /// or appending a new one. The array itself is stored, so later changes to it through
        /// recallSettings in StockTrader also change the saved record.
        /// </summary>
        private static List<int[][]> UpdateMasterStockData(List<int[][]> stockTraderData, int[][] gameData)
        {
            int currentIndex = -1;
            for (int x = 0; x < stockTraderData.Count(); x++)
            {
                if (stockTraderData[x][9][2] == gameData[9][2])
                {
                    currentIndex = x;
                    break;
                }
            }
            if (currentIndex != -1)
            {
                stockTraderData[currentIndex] = gameData;
            }
            else
            {
                stockTraderData.Add(gameData);
            }
            return stockTraderData;
        }

        /// <summary>
        /// Runs the trading game and returns the saved records. The game being played is
        /// recallSettings, one int[11][] record laid out as described at DisplayTraderStatistics,
        /// which every menu changes in place. stockOptions holds, per stock, { science needed to
        /// unlock, minimum price, maximum price, maximum units for sale, largest daily price move,
        /// largest daily restock }, in the same order as the names in stocks. baseSettings holds
        /// the starting science and cash, and the days, months and years added to today to get the
        /// finishing date.
        /// </summary>
        private static List<int[][]> StockTrader(List<int[][]> stockTraderData)
        {
            int menuOption = 0;
            bool fromGame = false;


            string[] stocks = { "Excrement", "Wood", "Plastics", "Stone", "Scrap Metal", "Copper", "Coal", "Antiques", "Iron", "Uranium", "Conspiracy Theory Proof" };
            int[] baseSettings = { 1, 30, 0, 0, 2 }; // science, cash, days, months, years
            int[][] recallSettings = null;
            int[][] stockOptions = {
                new int[] {1, 1, 2, 50, 1, 5},
                new int[] { 1, 3, 10, 100, 2, 2},
                new int[] { 2, 4, 6, 300, 1, 3},
                new int[] { 3, 7, 20, 150, 4, 1},
                new int[] { 7, 25, 45, 300, 2, 4},
                new int[] { 13, 25, 80, 90, 15, 2},
                new int[] { 40, 85, 220, 75, 30, 2 },
                new int[] { 90, 140, 180, 300, 4, 4}, 
                new int[] { 120, 170, 320, 100, 50, 2}, 
                new int[] { 400, 40, 600, 25, 150, 1}, 
                new int[] { 2000, 1, 4000, 3, 1000, 1} 
            };

            // The first saved record with flag [9][0] == 1 becomes the game that "Continue game"
            // resumes; every new record is created with that flag set.
            foreach (int[][] x in stockTraderData)
            {
                if (x[9][0] == 1)
                {
                    recallSettings = x;
                    break;
                }
            }

            Random rand = new Random();
            Stopwatch stopwatch = new Stopwatch();

            while (menuOption != 5)
            {
                PrepNewScreen("Stock Trader");

                fromGame = false;

                FormattedWrite("Welcome to Norrenia's Stock Trader where you can buy and sell stocks just like in real life");
                Console.WriteLine();

                // With a game to continue, the menu has an extra second entry. Every choice above
                // 1 is shifted down by one after reading, so the branches below see the same
                // numbers in both layouts, and Continue arrives as 1 with fromGame set.
                if (recallSettings == null )
                {
                    CreateMenu(new string[] { "Start new game", "High-scores & statistics", "Settings", "Quit" });
                    Console.WriteLine();
                    menuOption = GetInteger("Menu Choice: ", "Menu choice must be an integer", minValue: 1, maxValue: 4);
                }
                else
                {
                    CreateMenu(new string[] { "Start new game", "Continue game", "High-scores & statistics", "Settings", "Quit" });
                    Console.WriteLine();
                    menuOption = GetInteger("Menu Choice: ", "Menu choice must be an integer", minValue: 1, maxValue: 5);
                    if (menuOption == 2)
                    {
                        fromGame = true;
                    }
                    if (menuOption > 1)
                    {
                        menuOption--;
                    }
                }

                if (menuOption == 1)
                {
                    bool idMatches;
                    // A new game builds a fresh record; a continued game reuses recallSettings as
                    // it was left, dates included.
                    if (!fromGame)
                    {
                        idMatches = true;

                        // The finishing date is today plus the configured days, then months, then
                        // years. With the defaults 0, 0 and 2 it falls two years from today.
                        DateTime dt = DateTime.Now;
                        dt = dt.AddDays(baseSettings[2]);
                        dt = dt.AddMonths(baseSettings[3]);
                        DateTime futureDate = dt.AddYears(baseSettings[4]);

                        // Prices start midway between each stock's maximum and minimum, using
                        // integer division, so Wood's range of 3 to 10 starts it at 6. [9] starts
                        // as { flag 1, play time 0, random six-digit id, score 0 }. [10] keeps the
                        // starting date, science and cash for later display and for the score
                        // formula.
                        recallSettings = new int[11][] {
                            new int[] { baseSettings[0], baseSettings[1] },
                            Enumerable.Repeat(-1, stockOptions.Length).ToArray(), // ownedStock
                            SwapIntRowsAndColumns(stockOptions)[2].Zip(SwapIntRowsAndColumns(stockOptions)[1], (one, two) => (one + two) / 2).ToArray(), // stockCost
                            new int[stockOptions.Length], // stockAvailable
                            new int[] { DateTime.Now.Day, DateTime.Now.Month, DateTime.Now.Year, futureDate.Day, futureDate.Month, futureDate.Year },
                            new int[2], // moneySpentOnStock
                            new int[stockOptions.Length], // stockBoughtOverall
                            new int[stockOptions.Length], // stockSoldOverall
                            new int[stockOptions.Length], // profitFromStock
                            new int[] {1, 0, rand.Next(100000, 999999), 0},
                            new int[] {DateTime.Now.Day, DateTime.Now.Month, DateTime.Now.Year, baseSettings[0], baseSettings[1]} // recallSettings[10][]
                        };

                        // Unlocks stocks from the first onward while their science requirement is
                        // met, stopping at the first that is not; the first stock is unlocked in
                        // any case. With the default science of 1 the first two stocks open, and
                        // the third waits for 2.
                        for (int x = 0; x < stockOptions.Length; x++)
                        {
                            if (stockOptions[x][0] <= recallSettings[0][0])
                            {
                                recallSettings[1][x] = 0;
                            }
                            else
                            {
                                break;
                            }
                        }
                        recallSettings[1][0] = 0;

                        // Each stock starts with a tenth of its maximum units for sale, using
                        // integer division, so Wood's 100 gives 10.
                        for (int x = 0; x < recallSettings[3].Length; x++)
                        {
                            recallSettings[3][x] = stockOptions[x][3] / 10;
                        }

                        // Draws new ids until none of the saved records uses this one, since the
                        // id is the key UpdateMasterStockData saves by.
                        while (idMatches)
                        {
                            idMatches = false;
                            for (int x = 0; x < stockTraderData.Count(); x++)
                            {
                                if (stockTraderData[x][9][2] == recallSettings[9][2])
                                {
                                    idMatches = true;
                                    recallSettings[9][2] = rand.Next(100000, 999999);
                                }
                            }
                        }
                    }

                    // The dates are parsed from the record on every entry, so a continued game
                    // resumes on the date it was saved with.
                    DateTime initialDate = DateTime.Parse(recallSettings[10][0] + "/" + recallSettings[10][1] + "/" + recallSettings[10][2] + " 0:00:00 AM", CultureInfo.CreateSpecificCulture("en-NZ"));
                    DateTime currentDate = DateTime.Parse(recallSettings[4][0] + "/" + recallSettings[4][1] + "/" + recallSettings[4][2] + " 0:00:00 AM", CultureInfo.CreateSpecificCulture("en-NZ"));
                    DateTime finalDate = DateTime.Parse(recallSettings[4][3] + "/" + recallSettings[4][4] + "/" + recallSettings[4][5] + " 0:00:00 AM", CultureInfo.CreateSpecificCulture("en-NZ"));

                    // One pass per turn, until Save and Quit (6) or the finishing date. The
                    // stopwatch times each turn for the play-time total.
                    while (menuOption != 6 && currentDate < finalDate)
                    {
                        stopwatch.Restart();

                        int waitTime = 0;
                        // sciencing records how this turn moves the date: "true" after Wait,
                        // "sciencing" after buying science, and "false" when the date stays.
                        string sciencing = "false";

                        PrepNewScreen("Stock Trader");

                        FormattedWrite("Current cash: $" + recallSettings[0][1]);
                        FormattedWrite("Current date: " + currentDate.ToString("d"));
                        FormattedWrite("Finishing date: " + finalDate.ToString("d"));
                        FormattedWrite("Days remaining: " + (finalDate.Subtract(currentDate)).Days);

                        Console.WriteLine();
                        CreateMenu(new string[] { "Buy Stock", "Sell Stock", "Do Science", "Display Stock", "Wait", "Save and Quit" }, "Menu");
                        Console.WriteLine();

                        menuOption = GetInteger("Menu Choice: ", "Menu choice must be an integer", "Menu choice must be available from menu", 1, 6);

                        PrepNewScreen("Stock Trader");


                        if (menuOption == 1) // Buy stock
                        {
                            // The list stops at the first locked stock, so its length is the
                            // number of unlocked stocks, and that length sets the table's row
                            // count.
                            List<string> availableStock = new List<string>();
                            for (int x = 0; x < recallSettings[1].Length; x++)
                            {
                                if (recallSettings[1][x] == -1)
                                {
                                    break;
                                }
                                else
                                {
                                    availableStock.Add(stocks[x]);
                                }
                            }

                            // Unit counts get an "x" prefix and prices a "$" prefix. Only the
                            // first six prefixes are read, one per column.
                            string[] rows = ColumnsToDisplayRows(new object[] { availableStock, recallSettings[3], recallSettings[1], recallSettings[2], SwapIntRowsAndColumns(stockOptions)[1], SwapIntRowsAndColumns(stockOptions)[2] }, new string[] { "Stock", "Available", "Owned", "Cost", "Minimum", "Maximum" }, new string[] { "", "x", "x", "$", "$", "$", "$" });

                            string[] header = SetHeader(new string[] { "Stock", "Available", "Owned", "Cost", "Minimum", "Maximum" }, new object[] { availableStock, recallSettings[3], recallSettings[1], recallSettings[2], SwapIntRowsAndColumns(stockOptions)[1], SwapIntRowsAndColumns(stockOptions)[2] }, new int[] { 0, 1, 1, 1, 1, 1, 1 }, 2);

                            PrepNewScreen("Stock Trader");

                            FormattedWrite("Buying Stock:");
                            FormattedWrite("Cash: $" + recallSettings[0][1]);
                            Console.WriteLine();

                            // The three leading spaces line the header up with the "1. " numbers
                            // CreateMenu puts before each row.
                            CreateMenu(rows, "   " + header[0] + header[1] + header[2] + header[3] + header[4] + header[5]);
                            FormattedWrite((availableStock.Count() + 1) + ". Back");

                            Console.WriteLine();
                            // The choice is made 0-based, so Back, the entry after the last stock,
                            // becomes rows.Length, which the checks below treat as leaving.
                            int stockChoice = GetInteger("Stock Choice: ", "Stock choice must be an integer", minValue: 1, maxValue: availableStock.Count() + 1) - 1;
                            Console.WriteLine();
                            // Re-asks while the chosen stock has no units for sale or a single
                            // unit costs more than the cash on hand.
                            while (stockChoice != rows.Length && (recallSettings[3][stockChoice] == 0 || recallSettings[2][stockChoice] > recallSettings[0][1]))
                            {
                                if (recallSettings[3][stockChoice] == 0)
                                {
                                    FormattedWrite("Stock sold out");
                                }
                                else if (recallSettings[2][stockChoice] > recallSettings[0][1])
                                {
                                    FormattedWrite("You can't afford this");
                                }
                                Console.WriteLine();
                                stockChoice = GetInteger("Stock Choice: ", "Stock choice must be an integer", minValue: 1, maxValue: availableStock.Count() + 1) - 1;
                                Console.WriteLine();
                            }
                            if (stockChoice != rows.Length)
                            {
                                int buyStock = GetInteger("Number of stock to buy: ", "Stock count must be an integer", "Stock count must be greater than -1 and less than " + (recallSettings[3][stockChoice] + 1), minValue: 0, maxValue: recallSettings[3][stockChoice]);
                                Console.WriteLine();
                                // The amount is already capped at the units for sale. It is asked
                                // again while the total cost exceeds the cash; 0 buys nothing.
                                while (recallSettings[2][stockChoice] * buyStock > recallSettings[0][1])
                                {
                                    FormattedWrite("You can't afford this. Choose a lower amount or choose 0 to not buy anything");
                                    Console.WriteLine();
                                    buyStock = GetInteger("Stock to buy: ", "Stock count must be an integer", "Stock count must be greater than -1 and less than " + (recallSettings[3][stockChoice]+ 1), minValue: 0, maxValue: recallSettings[3][stockChoice]);
                                    Console.WriteLine();
                                }

                                // A purchase moves cash into units and takes them off the market.
                                // The cost is recorded as money spent in [5][0] and as negative
                                // profit for that stock in [8], and the units as bought in [6].
                                recallSettings[0][1] -= recallSettings[2][stockChoice] * buyStock;
                                recallSettings[1][stockChoice] += buyStock;
                                recallSettings[3][stockChoice] -= buyStock;
                                recallSettings[5][0] -= recallSettings[2][stockChoice] * buyStock;
                                recallSettings[6][stockChoice] += buyStock;
                                recallSettings[8][stockChoice] -= recallSettings[2][stockChoice] * buyStock;

                                FormattedWrite("Bought " + buyStock + " units of " + stocks[stockChoice] + " costing $" + recallSettings[2][stockChoice]*buyStock);
                                Console.WriteLine();

                                FormattedWrite("Press any key to continue... ", false);
                                Console.ReadKey();
                            }


                        }
                        else if (menuOption == 2) // Sell stock
                        {
                            List<string> availableStock = new List<string>();
                            for (int x = 0; x < recallSettings[1].Length; x++)
                            {
                                if (recallSettings[1][x] == -1)
                                {
                                    break;
                                }
                                else
                                {
                                    availableStock.Add(stocks[x]);
                                }
                            }

                            string[] rows = ColumnsToDisplayRows(new object[] { availableStock, recallSettings[3], recallSettings[1], recallSettings[2], SwapIntRowsAndColumns(stockOptions)[1], SwapIntRowsAndColumns(stockOptions)[2] }, new string[] { "Stock", "Available", "Owned", "Cost", "Minimum", "Maximum" }, new string[] { "", "x", "x", "$", "$", "$", "$" });

                            string[] header = SetHeader(new string[] { "Stock", "Available", "Owned", "Cost", "Minimum", "Maximum" }, new object[] { availableStock, recallSettings[3], recallSettings[1], recallSettings[2], SwapIntRowsAndColumns(stockOptions)[1], SwapIntRowsAndColumns(stockOptions)[2] }, new int[] { 0, 1, 1, 1, 1, 1, 1 }, 2);

                            PrepNewScreen("Stock Trader");

                            FormattedWrite("Selling Stock:");
                            FormattedWrite("Cash: $" + recallSettings[0][1]);
                            Console.WriteLine();

                            CreateMenu(rows, "   " + header[0] + header[1] + header[2] + header[3] + header[4] + header[5]);
                            FormattedWrite((availableStock.Count() + 1) + ". Back");

                            Console.WriteLine();
                            int stockChoice = GetInteger("Stock Choice: ", "Stock choice must be an integer", minValue: 1, maxValue: availableStock.Count()+1) - 1;
                            Console.WriteLine();
                            // Only stocks the player owns at least one unit of can be chosen,
                            // apart from Back.
                            while (stockChoice != rows.Length && recallSettings[1][stockChoice] == 0)
                            {
                                if (recallSettings[1][stockChoice] == 0)
                                {
                                    FormattedWrite("You don't have any of this stock");
                                }
                                Console.WriteLine();
                                stockChoice = GetInteger("Stock Choice: ", "Stock choice must be an integer", minValue: 1, maxValue: availableStock.Count() + 1) - 1;
                                Console.WriteLine();
                            }
                            if (stockChoice != rows.Length)
                            {

                                int sellStock = GetInteger("Number of stock to sell: ", "Stock count must be an integer", "Stock count must be greater than -1 and less than " + (recallSettings[1][stockChoice] + 1), minValue: 0, maxValue: recallSettings[1][stockChoice]);


                                // A sale pays the current price per unit and returns half the
                                // units, rounded down, to the market, so selling 5 returns 2. The
                                // revenue goes into [5][1] (kept negated) and into the stock's
                                // profit in [8], and the units into [7].
                                recallSettings[0][1] += recallSettings[2][stockChoice] * sellStock;
                                recallSettings[1][stockChoice] -= sellStock;
                                recallSettings[3][stockChoice] += sellStock/2;
                                recallSettings[5][1] -= recallSettings[2][stockChoice] * sellStock;
                                recallSettings[7][stockChoice] += sellStock;
                                recallSettings[8][stockChoice] += recallSettings[2][stockChoice] * sellStock;

                                Console.WriteLine();
                                FormattedWrite("Sold " + sellStock + " units of " + stocks[stockChoice] + " and made $" + recallSettings[2][stockChoice] * sellStock);
                                Console.WriteLine();

                                FormattedWrite("Press any key to continue... ", false);
                                Console.ReadKey();
                            }
                        }
                        else if (menuOption == 3) // Do science
                        {
                            // The three arrays run in parallel by group: label, wait in days
                            // (scienceUnits) and price (scienceCost). scienceColumns orders them
                            // label, price, wait to match the Science, Costs and Wait time
                            // headers.
                            string[] scienceOptions = { "Do 1 Science", "Do 5 science", "Do 10 science", "Do 50 science", "Do 100 science", "Do 500 science", "Do 1000 science" };
                            int[] scienceUnits = { 1, 4, 7, 30, 50, 200, 350 };
                            int[] scienceCost = { 10, 50, 100, 500, 1000, 5000, 10000 };
                            string[][] scienceColumns = new string[3][] {
                                scienceOptions, 
                                scienceCost.Select(x => x.ToString()).ToArray(),
                                scienceUnits.Select(x => x.ToString()).ToArray()
                            };
                            string[] rows = new string[scienceColumns[0].Length];

                            int numberOfUnlockedStocks = 0;
                            // Counts stocks from the first whose requirement the current science
                            // meets. stockOptions is in ascending order of requirement, so the
                            // count is also the index of the next stock to unlock.
                            while (numberOfUnlockedStocks < stockOptions.Length && stockOptions[numberOfUnlockedStocks][0] <= recallSettings[0][0])
                            {
                                numberOfUnlockedStocks++;
                            }

                            PrepNewScreen("Stock Trader");
                            FormattedWrite("Do Science:");
                            FormattedWrite("Current amount of Science: " + recallSettings[0][0]);

                            if (numberOfUnlockedStocks >= stockOptions.Length)
                            {
                                FormattedWrite( "All stocks researched!");
                            }
                            else
                            {
                                FormattedWrite("Next unlock: " + stockOptions[numberOfUnlockedStocks][0]);
                            }
                            Console.WriteLine();

                            rows = ColumnsToDisplayRows(scienceColumns, new string[] { "Science", "Costs", "Wait time" }, new string[] { "", "$", "" }, new string[] { "", "", " days" }, 2);

                            // The header widths repeat the table's column widths: longest name + 2
                            // gap, then longest cost + 2 gap + 1 for the "$" prefix.
                            CreateMenu(rows, "   " + AddFiller(GetLongestSize(scienceColumns[0]) + 2, "Science") + AddFiller(GetLongestSize(scienceColumns[1]) + 3, "Costs") + "Wait time");
                            FormattedWrite((rows.Length + 1) + ". Back");

                            Console.WriteLine();
                            // menuOption now holds a 0-based row index, and rows.Length means
                            // Back.
                            menuOption = GetInteger("Menu Choice: ", "Menu choice must be an integer", "You must choose a valid menu option", minValue: 1, maxValue: rows.Length + 1) - 1;

                            Console.WriteLine();
                            // A group is affordable only if the cash left afterwards still covers
                            // stockOptions[0][1], the first stock's minimum price.
                            while (menuOption != rows.Length && scienceCost[menuOption] + stockOptions[0][1] > recallSettings[0][1])
                            {
                                FormattedWrite("You can't afford this science group");
                                Console.WriteLine();

                                menuOption = GetInteger("Menu Choice: ", "Menu choice must be an integer", "You must choose a valid menu option", minValue: 1, maxValue: rows.Length + 1) - 1;
                                Console.WriteLine();
                            }
                            if (menuOption != rows.Length)
                            {


                                // No upper bound is given here, so the affordability loop below is
                                // what limits the number of groups.
                                int buyScience = GetInteger("Number of the group to buy: ", "Science group count must be an integer", "Science group count must be greater than -1", minValue: 0);
                                Console.WriteLine();

                                // Like the single-group check above, this keeps the first stock's
                                // minimum price in reserve.
                                while (scienceCost[menuOption] * buyScience + stockOptions[0][1] > recallSettings[0][1])
                                {
                                    FormattedWrite("You can't afford this. Choose a lower amount or choose 0 to not buy anything. (You must have enough cash to buy at least one of the cheapest stock)");
                                    Console.WriteLine();
                                    buyScience = GetInteger("Number of the group to buy: ", "Science group count must be an integer", "Science group count must be greater than -1", minValue: 0);
                                    Console.WriteLine();
                                }

                                sciencing = "sciencing";
                                // Each group adds its listed number of days of waiting and one
                                // science per $10 spent. The 50-science group costs $500, waits 30
                                // days and gives 50 science. As with Wait, the days stop at the
                                // finishing date.
                                waitTime = Math.Min(scienceUnits[menuOption] * buyScience, (finalDate.Subtract(currentDate)).Days);
                                recallSettings[0][1] -= scienceCost[menuOption] * buyScience;
                                recallSettings[0][0] += (scienceCost[menuOption] / 10) * buyScience;
                                recallSettings[5][0] -= scienceCost[menuOption] * buyScience;

                                FormattedWrite("Bought " + (scienceCost[menuOption] / 10) * buyScience + " units of science costing $" + scienceCost[menuOption] * buyScience);
                                Console.WriteLine();

                                FormattedWrite("Press any key to continue... ", false);
                                Console.ReadKey();
                            }
                            // menuOption held a row index from 0 to 7, and index 6 would end the
                            // turn loop as if Save and Quit had been chosen, so the Do Science
                            // value 3 is put back.
                            menuOption = 3;

                        }
                        else if (menuOption == 4) // Display stock
                        {
                            string[] header = new string[] { "Stock", "Available", "Owned", "Cost", "Minimum", "Maximum" };


                            List<string> availableStock = new List<string>();
                            for (int x = 0; x < recallSettings[1].Length; x++)
                            {
                                if (recallSettings[1][x] == -1)
                                {
                                    break;
                                }
                                else
                                {
                                    availableStock.Add(stocks[x]);
                                }
                            }

                            string[] rows = ColumnsToDisplayRows(new object[] {availableStock, recallSettings[3], recallSettings[1], recallSettings[2], SwapIntRowsAndColumns(stockOptions)[1], SwapIntRowsAndColumns(stockOptions)[2] }, new string[] { "Stock", "Available", "Owned", "Cost", "Minimum", "Maximum" }, new string[] {"", "x", "x", "$", "$", "$", "$"});

                            // Each header cell's width is the longest value in its column plus a
                            // gap of 2, raised to the header's own length plus 2 when that is
                            // wider.
                            int[] gapSizes = {
                                GetLongestSize(availableStock) + 2,
                                GetLongestSize(recallSettings[3]) + 2,
                                GetLongestSize(recallSettings[1]) + 2,
                                GetLongestSize(recallSettings[2]) + 2,
                                GetLongestSize(SwapIntRowsAndColumns(stockOptions)[1]) + 2,
                                GetLongestSize(SwapIntRowsAndColumns(stockOptions)[2]) + 2
                            };
                            for (int x = 0; x < header.Length; x++)
                            {
                                if (gapSizes[x] < header[x].Length + 2)
                                {
                                    gapSizes[x] = header[x].Length + 2;
                                }
                                header[x] = AddFiller(gapSizes[x], header[x]);
                            }

                            PrepNewScreen("Stock Trader");

                            Console.Write("    ");
                            foreach (string x in header)
                            {
                                FormattedWrite(x, false, 0);
                            }
                            Console.WriteLine();
                            foreach (string x in rows)
                            {
                                FormattedWrite(x);
                            }
                            Console.WriteLine();
                            FormattedWrite("Press any key to continue... ", false);
                            Console.ReadKey();
                        }
                        else if (menuOption == 5) // Wait
                        {
                            // The wait is capped at the days remaining, so the date can reach the
                            // finishing date but never pass it.
                            waitTime = GetInteger("How long do you wish to wait? ", "Input must be an integer", minValue: 0, maxValue: (finalDate.Subtract(currentDate)).Days);
                            sciencing = "true";
                        }

                        if (sciencing == "true" || sciencing == "sciencing")
                        {

                            if (sciencing != "sciencing")
                            {
                                // Each waited day changes every unlocked stock's price by a random
                                // amount from 1 to [4], up or down with equal chance, and clamps
                                // it to [min, max]. It also restocks up to [5] units, capped
                                // at [3].
                                for (int x = 0; x < waitTime; x++)
                                {
                                    for (int y = 0; y < recallSettings[2].Length; y++)
                                    {

                                        // Stocks are scanned in order. An unlocked stock moves.
                                        // The first locked stock whose requirement is now met
                                        // unlocks without moving that day. The first locked stock
                                        // still out of reach ends the scan, because every later
                                        // stock needs at least as much science.
                                        if (recallSettings[1][y] != -1)
                                        {
                                            if (rand.Next(1, 3) == 1)
                                            {
                                                recallSettings[2][y] += rand.Next(1, stockOptions[y][4] + 1);
                                            }
                                            else
                                            {
                                                recallSettings[2][y] -= rand.Next(1, stockOptions[y][4] + 1);
                                            }
                                            // Example: Wood at 9 rising by 2 would reach 11 and is
                                            // clamped to its maximum of 10.
                                            if (recallSettings[2][y] > stockOptions[y][2])
                                            {
                                                recallSettings[2][y] = stockOptions[y][2];
                                            }
                                            else if (recallSettings[2][y] < stockOptions[y][1])
                                            {
                                                recallSettings[2][y] = stockOptions[y][1];
                                            }

                                            if (recallSettings[3][y] < stockOptions[y][3])
                                            {
                                                // The upper bound of rand.Next is exclusive, so the
                                                // restock ranges from 0 to [5] units.
                                                recallSettings[3][y] += rand.Next(0, stockOptions[y][5] + 1);
                                                if (recallSettings[3][y] > stockOptions[y][3]){
                                                    recallSettings[3][y] = stockOptions[y][3];
                                                }
                                            }
                                        }
                                        else if (recallSettings[0][0] >= stockOptions[y][0] && recallSettings[1][y] == -1)
                                        {
                                            recallSettings[1][y] = 0;
                                        }
                                        else
                                        {
                                            break;
                                        }
                                    }
                                }
                            }
                            else
                            {
                                // Waiting on science unlocks any newly affordable stocks but
                                // leaves prices and units for sale unchanged.
                                for (int x = 0; x < recallSettings[2].Length; x++)
                                {
                                    if (recallSettings[1][x] == -1 && recallSettings[0][0] >= stockOptions[x][0])
                                    {
                                        recallSettings[1][x] = 0;
                                    }
                                    else if (recallSettings[1][x] == -1)
                                    {
                                        break;
                                    }
                                }
                            }

                            // The date moves once by the whole wait and is written back into the
                            // record, so a saved game resumes from it.
                            currentDate = currentDate.AddDays(waitTime);
                            recallSettings[4][0] = currentDate.Day;
                            recallSettings[4][1] = currentDate.Month;
                            recallSettings[4][2] = currentDate.Year;
                        }

                        // Score = science / starting science + (cash / starting cash) × 3 + 10 per
                        // owned unit + play time / 10000 ms, all in integer division, then divided
                        // by the game length in hundreds of days (at least 1). Example: starting
                        // with 1 science and $30, now holding 5 science, $95, 4 units and 25000 ms
                        // over a 730-day game gives 5 + 9 + 40 + 2 = 56, and 56 / 7 = 8.
                        int score = 0;
                        score += (recallSettings[0][0]) / recallSettings[10][3];
                        score += (recallSettings[0][1]) / recallSettings[10][4] * 3;

                        // Owned units are counted up to the first locked stock, since locked
                        // stocks hold -1.
                        foreach (int x in recallSettings[1])
                        {
                            if (x > -1)
                            {
                                score += x * 10;
                            }
                            else
                            {
                                break;
                            }
                        }

                        score += recallSettings[9][1] / 10000;

                        score /= Math.Max(1, (finalDate.Subtract(initialDate)).Days / 100); 

                        recallSettings[9][3] = score;
                        // Each turn adds at most one minute of play time, so a turn left idle
                        // counts as 60 seconds.
                        if (stopwatch.ElapsedMilliseconds > 60000)
                        {
                            recallSettings[9][1] += 60000; 
                        }
                        else
                        {
                            recallSettings[9][1] += (int)stopwatch.ElapsedMilliseconds;
                        }
                    }

                    // Once the finishing date is reached, the final statistics are shown before
                    // the record is saved.
                    if (currentDate >= finalDate)
                    {
                        PrepNewScreen("Stock Trader");

                        FormattedWrite("Congratulations on completing Stock Trader!");
                        Console.WriteLine();

                        FormattedWrite("If you wish to continue playing the game, you can however any more progress will not be save to your statistics");
                        Console.WriteLine();

                        DisplayTraderStatistics(recallSettings, stockOptions, stocks);
                        Console.WriteLine();
                        FormattedWrite("Press any key to finish saving and quit... ");
                        Console.ReadKey();
                    }
 
                    // The record is saved whether the game reached its end or the player chose
                    // Save and Quit.
                    menuOption = 1;
                    stockTraderData = UpdateMasterStockData(stockTraderData, recallSettings);

                }
                else if (menuOption == 2) // High scores
                {
                    // With no records, the list is skipped and the message below is shown. The
                    // same message appears when the last record has just been deleted.
                    if (stockTraderData.Count != 0)
                    {
                        // Records are listed in ascending score order, and the list keeps that
                        // order afterwards.
                        stockTraderData = stockTraderData.OrderBy(a => a[9][3]).ToList();
                        menuOption = -1;

                        while (menuOption != stockTraderData.Count() + 1 && stockTraderData.Count() > 0)
                        {
                            string fullHeader = "";
                            // gameIdList gains one number per record starting from 2, and its last
                            // number is then dropped, leaving the row numbers 1 to n for the first
                            // column.
                            List<int> gameIdList = new List<int> { 1 };
                            List<string> gameScore = new List<string>(), gameId = new List<string>(), gameStartingDate = new List<string>();


                            PrepNewScreen("Stock Trader");

                            foreach (int[][] x in stockTraderData)
                            {
                                gameIdList.Add(gameIdList[gameIdList.Count() - 1] + 1);
                                gameScore.Add(x[9][3].ToString());
                                gameId.Add(x[9][2].ToString());
                                gameStartingDate.Add(x[10][0] + "/" + x[10][1] + "/" + x[10][2]);
                            }
                            gameIdList.RemoveAt(gameIdList.Count() - 1);

                            // The added gap of 6 in the first column covers the "Game " prefix and
                            // ":" suffix that ColumnsToDisplayRows puts around each row number.
                            string[] header = SetHeader(new string[] { "", "Game ID", "Starting date", "Score" }, new object[] { gameIdList, gameId, gameStartingDate, gameScore }, new int[] { 6 }, 2);
                            string[] rows = ColumnsToDisplayRows(new object[] { gameIdList, gameId, gameStartingDate, gameScore }, new string[] { "", "Game ID", "Starting date", "Score" }, new string[] { "Game " }, new string[] { ":" }, 2);

                            // The header cells are joined into one line. AddFiller with a type
                            // other than "formatted" then prepends exactly 3 spaces to it,
                            // matching the "1. " in front of each row.
                            foreach (string x in header)
                            {
                                fullHeader += x;
                            }

                            // Output the rows
                            CreateMenu(rows.Concat(new string[] { "Delete Game", "Back" }), AddFiller(3, fullHeader, "add", "before"));
                            Console.WriteLine();

                            // Choices map as follows: 0 to n - 1 open a record, n deletes one, and
                            // n + 1 goes back. The loop also stops once no records remain.
                            menuOption = GetInteger("Which game number do you wish to see more specific statistics for? ", "Input must be an integer", minValue: 1, maxValue: stockTraderData.Count() + 2) - 1;
                            Console.WriteLine();

                            if (menuOption == stockTraderData.Count())
                            {
                                // 0 cancels; otherwise the 1-based number shown in the list
                                // becomes an index into the sorted records.
                                int removeIndex = GetInteger("Which game do you wish to delete? (0 to ignore) ", "Input must be an integer", minValue: 0, maxValue: stockTraderData.Count()) - 1;
                                if (removeIndex != - 1)
                                    stockTraderData.RemoveAt(removeIndex);
                            }
                            else if (menuOption != stockTraderData.Count()+1) // If == stockTraderData.Count()+1 break out of the while loop
                            {
                                PrepNewScreen("Stock Trader");
                                // The index refers to the score-sorted list, matching the row
                                // numbers shown.
                                DisplayTraderStatistics(stockTraderData[menuOption], stockOptions, stocks);
                                Console.WriteLine();
                                FormattedWrite("Press any key to return back to statistics... ", false);
                                Console.ReadKey();
                            }
                        }
                    }
                    if (stockTraderData.Count() == 0)
                    {
                        PrepNewScreen("Stock Trader");
                        FormattedWrite("You have played no games yet. Press any key to continue... ", false);
                        Console.ReadKey();
                    }

                    menuOption = 2;
                }
                else if (menuOption == 3) // Settings
                {
                    // This loop ends on 5 (Back). menuOption is then set to 3 so that the outer
                    // loop, which also tests for 5, keeps running.
                    while (menuOption != 5)
                    {
                        PrepNewScreen("Stock Trader");
                        CreateMenu(new string[] { "See current settings", "Allowed playing days", "Starting cash", "Starting science", "Back" }, "Settings:");
                        Console.WriteLine();

                        menuOption = GetInteger("Menu choice: ", "Choice must be an integer", minValue: 1, maxValue: 5);
                        Console.WriteLine();

                        if (menuOption == 1) // See current settings
                        {
                            FormattedWrite("Starting science: " + baseSettings[0]);
                            FormattedWrite("Starting cash: " + baseSettings[1]);
                            FormattedWrite("Added days: " + baseSettings[2]);
                            FormattedWrite("Added months: " + baseSettings[3]);
                            FormattedWrite("Added years: " + baseSettings[4]);
                            Console.WriteLine();
                            FormattedWrite("Press any key to continue... ", false);
                            Console.ReadKey();
                        }
                        else if (menuOption == 2) // Assigned playing days
                        {
                            // Days, months and years are stored separately and added to today in
                            // that order when a new game starts.
                            baseSettings[2] = GetInteger("How many days to wish to add to the starting date? ", "Input must be an integer", minValue: 0, maxValue: 10000000);
                            Console.WriteLine();
                            baseSettings[3] = GetInteger("How many months to wish to add to the starting date? ", "Input must be an integer", minValue: 0, maxValue: 100000);
                            Console.WriteLine();
                            baseSettings[4] = GetInteger("How many years to wish to add to the starting date? ", "Input must be an integer", minValue: 0, maxValue: 1000);
                        }
                        else if (menuOption == 3) // Starting cash
                        {
                            baseSettings[1] = GetInteger("How much cash do you wish to start with? ", "Input must be an integer", minValue: 3, maxValue: 10000000);
                        }
                        else if (menuOption == 4) // Starting science
                        {
                            baseSettings[0] = GetInteger("How much science do you wish to start with? ", "Input must be an integer", minValue: 3, maxValue: 10000000);
                        }
                    }
                    menuOption = 3;
                }
            }


            return stockTraderData;
            
        }

        /// <summary>
        /// Pieces stack from the bottom, so a column is full exactly when its top cell is taken,
        /// and the board is full when every top cell is.
        /// </summary>
        private static bool BoardFull(char[,] game)
        {
            for (int x = 0; x < game.GetLength(1); x++)
            {
                if (game[0, x] == ' ')
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Finds, for the piece at location, each line through it along which its owner could still
        /// connect requiredConnectionLen pieces. Directions are 0 horizontal, 1 vertical, 2 the
        /// diagonal running down-right and 3 the one running up-right. A result is an int[5][]. [0]
        /// = { pieces in the unbroken run through location, direction, run length plus the empty
        /// cells touching both ends }. [1] and [4] are the outer ends of that empty extension, and
        /// [2] and [3] the first and last piece of the run.
        /// </summary>
        private static List<int[][]> FindPossibleLocations(char[,] game, int[] location, int requiredConnectionLen)
        {
            List<int[][]> possPositionsAndData = new List<int[][]>();
            char symbol = game[location[0], location[1]];


            // A direction is only examined when a neighbour along it is empty or holds the same
            // symbol.
            if ((location[1] < game.GetLength(1) - 1 && new char[] { symbol, ' ' }.Contains(game[location[0], location[1] + 1])) || (location[1] > 0 && new char[] { symbol, ' ' }.Contains(game[location[0], location[1] - 1])))
            {
                int[][] tempHolder = new int[][] {
                    new int[] { 0, 0, 0 },
                    new int[] { location[0], location[1] }, new int[] { location[0], location[1] },
                    new int[] { location[0], location[1] + 1 }, new int[] { location[0], location[1] + 1 }
                };

                // Walks back from location itself, so the run count includes the placed piece. [1]
                // moves with [2], so when the run ends it already points at the first cell past
                // it.
                while (tempHolder[2][1] >= 0 && game[location[0], tempHolder[2][1]] == symbol)
                {
                    tempHolder[0][0]++;
                    tempHolder[0][2]++;
                    tempHolder[1][1]--;
                    tempHolder[2][1]--;
                }
                tempHolder[2][1]++;
                
                // [1] then moves over empty cells only, stopping at the first piece of any symbol,
                // so the span counts only the empty cells directly next to the run.
                while (tempHolder[1][1] >= 0 && game[location[0], tempHolder[1][1]] == ' ')
                {
                    tempHolder[0][2]++;
                    tempHolder[1][1]--;
                }
                tempHolder[1][1]++;

                // The forward walk starts one cell past location, and [4] moves with [3] in the
                // same way.
                while (tempHolder[3][1] < game.GetLength(1) && game[location[0], tempHolder[3][1]] == symbol)
                {
                    tempHolder[0][0]++;
                    tempHolder[0][2]++;
                    tempHolder[4][1]++;
                    tempHolder[3][1]++;
                }
                tempHolder[3][1]--;
                

                while (tempHolder[4][1] < game.GetLength(1) && game[location[0], tempHolder[4][1]] == ' ')
                {
                    tempHolder[0][2]++;
                    tempHolder[4][1]++;
                }
                tempHolder[4][1]--;

                
                // Example with length 4 on a row ". X X . . O" (dots empty) and the piece at
                // column 1. The run covers columns 1 and 2 and the empty cells 0, 3 and 4, so [0]
                // = { 2, 0, 5 }, with [1] at column 0 and [4] at column 4. Since 5 ≥ 4 the line is
                // kept; a span below 4 is dropped.
                if (tempHolder[0][2] >= requiredConnectionLen)
                {
                    possPositionsAndData.Add(tempHolder);
                }
            }

            // Only the cell above is tested, since the cells below a piece are always filled.
            // There is no empty walk downward, so [4] ends equal to [3], the lowest piece of the
            // run, and only the top can grow.
            if ((location[0] > 0 && new char[] { symbol, ' ' }.Contains(game[location[0] - 1, location[1]])))
            {
                int[][] tempHolder = new int[][] {
                    new int[] { 0, 1, 0 },
                    new int[] { location[0], location[1] }, new int[] { location[0], location[1] },
                    new int[] { location[0] + 1, location[1] }, new int[] { location[0] + 1, location[1] }
                };

                while (tempHolder[2][0] >= 0 && game[tempHolder[2][0], location[1]] == symbol)
                {
                    tempHolder[0][0]++;
                    tempHolder[0][2]++;
                    tempHolder[1][0]--;
                    tempHolder[2][0]--;
                }
                tempHolder[2][0]++;

                while (tempHolder[1][0] >= 0 && game[tempHolder[1][0], location[1]] == ' ')
                {
                    tempHolder[0][2]++;
                    tempHolder[1][0]--;
                }
                tempHolder[1][0]++;

                while (tempHolder[3][0] < game.GetLength(0) && game[tempHolder[3][0], location[1]] == symbol)
                {
                    tempHolder[0][0]++;
                    tempHolder[0][2]++;
                    tempHolder[4][0]++;
                    tempHolder[3][0]++;
                }
                tempHolder[3][0]--;
                tempHolder[4][0]--;

                if (tempHolder[0][2] >= requiredConnectionLen)
                {
                    possPositionsAndData.Add(tempHolder);
                }
            }

            // Down-right diagonal: [1] and [2] walk up and left, and [3] and [4] walk down and
            // right.
            if ((location[0] < game.GetLength(0) - 1 && location[1] < game.GetLength(1) - 1 && new char[] { symbol, ' ' }.Contains(game[location[0] + 1, location[1] + 1])) || (location[0] > 0 && location[1] > 0 && new char[] { symbol, ' ' }.Contains(game[location[0] - 1, location[1] - 1])))
            {
                int[][] tempHolder = new int[][] {

                    new int[] { 0, 2, 0 },
                    new int[] { location[0], location[1] }, new int[] { location[0], location[1] },
                    new int[] { location[0] + 1, location[1] + 1 }, new int[] { location[0] + 1, location[1] + 1 }
                };

                while (tempHolder[2][0] >= 0 && tempHolder[2][1] >= 0 && game[tempHolder[2][0], tempHolder[2][1]] == symbol)
                {
                    tempHolder[0][0]++;
                    tempHolder[0][2]++;
                    tempHolder[1][0]--;
                    tempHolder[1][1]--;
                    tempHolder[2][0]--;
                    tempHolder[2][1]--;
                }
                tempHolder[2][0]++;
                tempHolder[2][1]++;

                while (tempHolder[1][0] >= 0 && tempHolder[1][1] >= 0 && game[tempHolder[1][0], tempHolder[1][1]] == ' ')
                {
                    tempHolder[0][2]++;
                    tempHolder[1][0]--;
                    tempHolder[1][1]--;
                }
                tempHolder[1][0]++;
                tempHolder[1][1]++;

                while (tempHolder[3][0] < game.GetLength(0) && tempHolder[3][1] < game.GetLength(1) && game[tempHolder[3][0], tempHolder[3][1]] == symbol)
                {
                    tempHolder[0][0]++;
                    tempHolder[0][2]++;
                    tempHolder[4][0]++;
                    tempHolder[4][1]++;
                    tempHolder[3][0]++;
                    tempHolder[3][1]++;
                }
                tempHolder[3][0]--;
                tempHolder[3][1]--;

                while (tempHolder[4][0] < game.GetLength(0) && tempHolder[4][1] < game.GetLength(1) && game[tempHolder[4][0], tempHolder[4][1]] == ' ')
                {
                    tempHolder[0][2]++;
                    tempHolder[4][0]++;
                    tempHolder[4][1]++;
                }
                tempHolder[4][0]--;
                tempHolder[4][1]--;

                if (tempHolder[0][2] >= requiredConnectionLen)
                {
                    possPositionsAndData.Add(tempHolder);
                }
            }

            // Up-right diagonal: [1] and [2] walk with the row index rising and the column
            // falling, and [3] and [4] with the row index falling and the column rising.
            if ((location[0] > 0 && location[1] < game.GetLength(1) - 1 && new char[] { symbol, ' ' }.Contains(game[location[0] - 1, location[1] + 1])) || (location[0] < game.GetLength(0) - 1 && location[1] > 0 && new char[] { symbol, ' ' }.Contains(game[location[0] + 1, location[1] - 1])))
            {
                int[][] tempHolder = new int[][] {

                    new int[] { 0, 3, 0 },
                    new int[] { location[0], location[1] }, new int[] { location[0], location[1] },
                    new int[] { location[0] - 1, location[1] + 1 }, new int[] { location[0] - 1, location[1] + 1 }
                };

                while (tempHolder[2][0] < game.GetLength(0) && tempHolder[2][1] >= 0 && game[tempHolder[2][0], tempHolder[2][1]] == symbol)
                {
                    tempHolder[0][0]++;
                    tempHolder[0][2]++;
                    tempHolder[1][0]++;
                    tempHolder[1][1]--;
                    tempHolder[2][0]++;
                    tempHolder[2][1]--;
                }
                tempHolder[2][0]--;
                tempHolder[2][1]++;

                while (tempHolder[1][0] < game.GetLength(0) && tempHolder[1][1] >= 0 && game[tempHolder[1][0], tempHolder[1][1]] == ' ')
                {
                    tempHolder[0][2]++;
                    tempHolder[1][0]++;
                    tempHolder[1][1]--;
                }
                tempHolder[1][0]--;
                tempHolder[1][1]++;

                while (tempHolder[3][0] >= 0 && tempHolder[3][1] < game.GetLength(1) && game[tempHolder[3][0], tempHolder[3][1]] == symbol)
                {
                    tempHolder[0][0]++;
                    tempHolder[0][2]++;
                    tempHolder[4][0]--;
                    tempHolder[4][1]++;
                    tempHolder[3][0]--;
                    tempHolder[3][1]++;
                }
                tempHolder[3][0]++;
                tempHolder[3][1]--;

                while (tempHolder[4][0] >= 0 && tempHolder[4][1] < game.GetLength(1) && game[tempHolder[4][0], tempHolder[4][1]] == ' ')
                {
                    tempHolder[0][2]++;
                    tempHolder[4][0]--;
                    tempHolder[4][1]++;
                }
                tempHolder[4][0]++;
                tempHolder[4][1]--;

                if (tempHolder[0][2] >= requiredConnectionLen)
                {
                    possPositionsAndData.Add(tempHolder);
                }
            }

            return possPositionsAndData;
        }

        /// <summary>
        /// Compares two line records field by field: the three header values and the four end
        /// points. List.Contains and Distinct compare these arrays by reference, so this is the
        /// test that recognises the same line built twice.
        /// </summary>
        private static bool PossibleLocationAreSame(int[][] location1, int[][] location2)
        {
            if (location1[0][0] == location2[0][0] && location1[0][1] == location2[0][1] && location1[0][2] == location2[0][2])
            {
                for (int x = 1; x < 5; x++)
                {
                    if (location1[x][0] != location2[x][0] || location1[x][1] != location2[x][1])
                    {
                        return false;
                    }
                }
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Refreshes a player's line records after a piece lands at location. Each record whose
        /// cells, from end [1] to end [4], include the new cell is removed and rebuilt with
        /// FindPossibleLocations from its run start [2]. The rebuilt line in the same direction is
        /// appended unless an equal record is already listed. An owner's piece lengthens the
        /// record, an opponent's piece cuts off the empty cells beyond it, and a record whose span
        /// drops below requiredConnectionLen disappears.
        /// </summary>
        private static Player UpdatePossibleLocations(char[,] game, int[] location, int requiredConnectionLen, Player player)
        {
            int newPositions = 0;
            // Rebuilt lines are added at the end and already hold the new piece, so the loop stops
            // before them.
            for (int x = 0; x < player.PotentialPositions.Count() - newPositions; x++)
            {
                bool inPotential = false;
                int activationType = player.PotentialPositions[x][0][1];
                int[] horizontal, vertical;

                List<int[]> positions;

                // Builds the row indices from end [1] to end [4]. A falling range is reversed so
                // it runs in the same order as the column indices built next.
                if (player.PotentialPositions[x][1][0] < player.PotentialPositions[x][4][0])
                {
                    horizontal = Enumerable.Range(player.PotentialPositions[x][1][0], player.PotentialPositions[x][4][0] - player.PotentialPositions[x][1][0] + 1).ToArray();
                }
                else
                {
                    horizontal = Enumerable.Range(player.PotentialPositions[x][4][0], player.PotentialPositions[x][1][0] - player.PotentialPositions[x][4][0] + 1).Reverse().ToArray();
                }

                if (player.PotentialPositions[x][1][1] < player.PotentialPositions[x][4][1])
                {
                    vertical = Enumerable.Range(player.PotentialPositions[x][1][1], player.PotentialPositions[x][4][1] - player.PotentialPositions[x][1][1] + 1).ToArray();
                }
                else
                {
                    vertical = Enumerable.Range(player.PotentialPositions[x][4][1], player.PotentialPositions[x][1][1] - player.PotentialPositions[x][4][1] + 1).Reverse().ToArray();
                }

                // Along a horizontal or vertical line one coordinate stays fixed. Repeating it to
                // the other list's length lets Zip pair every cell: a horizontal record from
                // column 0 to 4 on row 5 gives rows { 5, 5, 5, 5, 5 } against columns 0 to 4.
                if (horizontal.Length == 1)
                {
                    horizontal = Enumerable.Repeat(horizontal[0], vertical.Length).ToArray();
                }
                else if (vertical.Length == 1)
                {
                    vertical = Enumerable.Repeat(vertical[0], horizontal.Length).ToArray();
                }


                positions = horizontal.Zip(vertical, (a, b) => new int[] { a, b }).ToList();



                for (int y = 0; y < positions.Count(); y++)
                {
                    if (positions[y].SequenceEqual(location))
                    {
                        inPotential = true;
                        break;
                    }
                }

                if (inPotential)
                {
                    List<int[][]> playerPotentials = player.PotentialPositions;
                    List<int[][]> possPositionsAndData = FindPossibleLocations(game, player.PotentialPositions[x][2], requiredConnectionLen);
                    // Removing the record and stepping x back makes the next pass examine the
                    // record that moved into this slot.
                    playerPotentials.RemoveAt(x);
                    x--;



                    if (possPositionsAndData.Count() > 0)
                    {
                        foreach (int[][] potential in possPositionsAndData)
                        {
                            if (potential[0][1] == activationType)
                            {

                                if ((from a in playerPotentials
                                     where PossibleLocationAreSame(a, potential)
                                     select a).Count() == 0)
                                {
                                    playerPotentials.Add(potential);
                                    newPositions++;
                                    break;
                                } 
                            }
                        }
                    }
                    

                    // Distinct compares the arrays by reference, so it only drops entries that are
                    // the very same array.
                    player.PotentialPositions = playerPotentials.Distinct().ToList();
                }
            }
            return player;
        }

        /// <summary>
        /// Returns the row a piece dropped into column would land in, the number of empty cells
        /// from the top minus 1. A column of 6 rows holding 2 pieces gives 3, and a full column
        /// gives -1.
        /// </summary>
        private static int ResultingRow(char[,] game, int column)
        {
            int sequenceSum = 0;
            while (sequenceSum < game.GetLength(0) && game[sequenceSum, column] == ' ')
            {
                sequenceSum++;
            }
            
            return sequenceSum - 1;
        }

        /// <summary>
        /// Chooses a 0-based column for an AI player. Players named "Proper AI" or "Proper AI 2"
        /// first look through their own line records for a move that completes or extends a line,
        /// then through every other player's records for a move that blocks one. Any other AI, or a
        /// Proper AI that finds nothing, picks a random column that is not full.
        /// </summary>
        private static int AIMove(char[,] game, int[] settings, List<Player> players, int playerTurn)
        {
            Random rand = new Random();
            int[] location = new int[2];

            if (players[playerTurn].Name == "Proper AI" || players[playerTurn].Name == "Proper AI 2")
            {
                
                // These checks walk records from the start of the list while each has a run one
                // short of settings[0], the length needed to win, and only when the first record
                // does.
                if (players[playerTurn].PotentialPositions.Count() > 0 && players[playerTurn].PotentialPositions[0][0][0] == settings[0] - 1)
                {
                    for (int x = 0; x < players[playerTurn].PotentialPositions.Count() && players[playerTurn].PotentialPositions[x][0][0] == settings[0] - 1; x++)
                    {
                        // Horizontal: the cell just before the run (column of [2] - 1) or just
                        // after it (column of [3] + 1) is used only when that side has empty cells
                        // and a piece dropped there lands on the run's row. Example: a run in
                        // columns 2 to 4 of row 5 with [1] at column 1 wins at column 1 when
                        // ResultingRow(game, 1) is 5.
                        if (players[playerTurn].PotentialPositions[x][0][1] == 0)
                        {
                            if (players[playerTurn].PotentialPositions[x][1][1] < players[playerTurn].PotentialPositions[x][2][1] && ResultingRow(game, players[playerTurn].PotentialPositions[x][2][1] -1) == players[playerTurn].PotentialPositions[x][1][0])
                            {
                                return players[playerTurn].PotentialPositions[x][2][1] - 1;
                            }
                            if (players[playerTurn].PotentialPositions[x][3][1] < players[playerTurn].PotentialPositions[x][4][1] && ResultingRow(game, players[playerTurn].PotentialPositions[x][3][1] + 1) == players[playerTurn].PotentialPositions[x][1][0])
                            {
                                return players[playerTurn].PotentialPositions[x][3][1] + 1;
                            }
                        }
                        else
                        {
                            // Vertical: the only open end is on top of the run, so dropping into
                            // its column completes it.
                            if (players[playerTurn].PotentialPositions[x][0][1] == 1)
                            {
                                return players[playerTurn].PotentialPositions[x][4][1];
                            }
                            else if (players[playerTurn].PotentialPositions[x][0][1] == 2)
                            {
                                // Down-right diagonal: the cell before the run is one row up and
                                // one column left of [2], and the cell after it is one row down
                                // and one column right of [3]. Each is used only if a piece would
                                // land exactly there.
                                if (players[playerTurn].PotentialPositions[x][1][0] < players[playerTurn].PotentialPositions[x][2][0] && ResultingRow(game, players[playerTurn].PotentialPositions[x][2][1] - 1) == players[playerTurn].PotentialPositions[x][2][0] - 1)
                                {
                                    return players[playerTurn].PotentialPositions[x][2][1] - 1;
                                }
                                if (players[playerTurn].PotentialPositions[x][3][0] < players[playerTurn].PotentialPositions[x][4][0] && ResultingRow(game, players[playerTurn].PotentialPositions[x][3][1] + 1) == players[playerTurn].PotentialPositions[x][3][0] + 1)
                                {
                                    return players[playerTurn].PotentialPositions[x][3][1] + 1;
                                }
                            }
                            else if (players[playerTurn].PotentialPositions[x][0][1] == 3)
                            {
                                // Up-right diagonal: the cell before the run is one row down and
                                // one column left of [2], and the cell after it is one row up and
                                // one column right of [3].
                                if (players[playerTurn].PotentialPositions[x][1][0] > players[playerTurn].PotentialPositions[x][2][0] && ResultingRow(game, players[playerTurn].PotentialPositions[x][2][1] - 1) == players[playerTurn].PotentialPositions[x][2][0] + 1)
                                {
                                    return players[playerTurn].PotentialPositions[x][2][1] - 1;
                                }
                                if (players[playerTurn].PotentialPositions[x][3][0] > players[playerTurn].PotentialPositions[x][4][0] && ResultingRow(game, players[playerTurn].PotentialPositions[x][3][1] + 1) == players[playerTurn].PotentialPositions[x][3][0] - 1)
                                {
                                    return players[playerTurn].PotentialPositions[x][3][1] + 1;
                                }
                            }
                        }
                    }
                }
                else if (players[playerTurn].PotentialPositions.Count() > 0 && players[playerTurn].PotentialPositions[0][0][0] == settings[0] - 2)
                {

                    // A run two short is played only when both ends are open and both landing
                    // cells are exactly right. One of the two ends is then chosen at random.
                    for (int x = 0; x < players[playerTurn].PotentialPositions.Count() && players[playerTurn].PotentialPositions[x][0][0] == settings[0] - 2; x++)
                    {
                        if (players[playerTurn].PotentialPositions[x][0][1] == 0)
                        {
                            if (players[playerTurn].PotentialPositions[x][1][1] < players[playerTurn].PotentialPositions[x][2][1] && players[playerTurn].PotentialPositions[x][3][1] < players[playerTurn].PotentialPositions[x][4][1] && ResultingRow(game, players[playerTurn].PotentialPositions[x][2][1] - 1) == players[playerTurn].PotentialPositions[x][1][0] && ResultingRow(game, players[playerTurn].PotentialPositions[x][3][1] + 1) == players[playerTurn].PotentialPositions[x][1][0])
                            {
                                if (rand.Next(0, 2) == 0)
                                {
                                    return players[playerTurn].PotentialPositions[x][2][1] - 1;
                                }
                                else
                                {
                                    return players[playerTurn].PotentialPositions[x][3][1] + 1;
                                }
                            }
                        }
                        else if (players[playerTurn].PotentialPositions[x][0][1] == 2)
                        {
                            if (players[playerTurn].PotentialPositions[x][1][0] < players[playerTurn].PotentialPositions[x][2][0] && players[playerTurn].PotentialPositions[x][3][0] < players[playerTurn].PotentialPositions[x][4][0] && ResultingRow(game, players[playerTurn].PotentialPositions[x][3][1] + 1) == players[playerTurn].PotentialPositions[x][3][0] + 1 && ResultingRow(game, players[playerTurn].PotentialPositions[x][2][1] - 1) == players[playerTurn].PotentialPositions[x][2][0] - 1)
                            {
                                if (rand.Next(0, 2) == 0)
                                {
                                    return players[playerTurn].PotentialPositions[x][2][1] - 1;
                                }
                                else
                                {
                                    return players[playerTurn].PotentialPositions[x][3][1] + 1;
                                }
                            }
                        }
                        else if (players[playerTurn].PotentialPositions[x][0][1] == 3)
                        {
                            if (players[playerTurn].PotentialPositions[x][1][0] > players[playerTurn].PotentialPositions[x][2][0] && players[playerTurn].PotentialPositions[x][3][0] > players[playerTurn].PotentialPositions[x][4][0] && ResultingRow(game, players[playerTurn].PotentialPositions[x][3][1] + 1) == players[playerTurn].PotentialPositions[x][3][0] - 1 && ResultingRow(game, players[playerTurn].PotentialPositions[x][2][1] - 1) == players[playerTurn].PotentialPositions[x][2][0] + 1)
                            {
                                if (rand.Next(0, 2) == 0)
                                {
                                    return players[playerTurn].PotentialPositions[x][2][1] - 1;
                                }
                                else
                                {
                                    return players[playerTurn].PotentialPositions[x][3][1] + 1;
                                }
                            }
                        }
                    }
                }






                // The same checks on every other player's records find the cell that would
                // complete or extend that player's line, and the AI plays there to block it. The
                // checks on its own lines run first, so a winning move is preferred to a block.
                foreach (Player player in players)
                {
                    if (player.Symbol != players[playerTurn].Symbol)
                    {
                        if (player.PotentialPositions.Count() > 0 && player.PotentialPositions[0][0][0] == settings[0] - 1)
                        {
                            for (int x = 0; x < player.PotentialPositions.Count() && player.PotentialPositions[x][0][0] == settings[0] - 1; x++)
                            {
                                if (player.PotentialPositions[x][0][1] == 0)
                                {
                                    if (player.PotentialPositions[x][1][1] < player.PotentialPositions[x][2][1] && ResultingRow(game, player.PotentialPositions[x][2][1] - 1) == player.PotentialPositions[x][1][0])
                                    {
                                        return player.PotentialPositions[x][2][1] - 1;
                                    }
                                    if (player.PotentialPositions[x][3][1] < player.PotentialPositions[x][4][1] && ResultingRow(game, player.PotentialPositions[x][3][1] + 1) == player.PotentialPositions[x][1][0])
                                    {
                                        return player.PotentialPositions[x][3][1] + 1;
                                    }
                                }
                                else
                                {
                                    if (player.PotentialPositions[x][0][1] == 1)
                                    {
                                        return player.PotentialPositions[x][4][1];
                                    }
                                    else if (player.PotentialPositions[x][0][1] == 2)
                                    {
                                        if (player.PotentialPositions[x][1][0] < player.PotentialPositions[x][2][0] && ResultingRow(game, player.PotentialPositions[x][2][1] - 1) == player.PotentialPositions[x][2][0] - 1)
                                        {
                                            return player.PotentialPositions[x][2][1] - 1;
                                        }
                                        if (player.PotentialPositions[x][3][0] < player.PotentialPositions[x][4][0] && ResultingRow(game, player.PotentialPositions[x][3][1] + 1) == player.PotentialPositions[x][3][0] + 1)
                                        {
                                            return player.PotentialPositions[x][3][1] + 1;
                                        }
                                    }
                                    else if (player.PotentialPositions[x][0][1] == 3)
                                    {
                                        if (player.PotentialPositions[x][1][0] > player.PotentialPositions[x][2][0] && ResultingRow(game, player.PotentialPositions[x][2][1] - 1) == player.PotentialPositions[x][2][0] + 1)
                                        {
                                            return player.PotentialPositions[x][2][1] - 1;
                                        }
                                        if (player.PotentialPositions[x][3][0] > player.PotentialPositions[x][4][0] && ResultingRow(game, player.PotentialPositions[x][3][1] + 1) == player.PotentialPositions[x][3][0] - 1)
                                        {
                                            return player.PotentialPositions[x][3][1] + 1;
                                        }
                                    }
                                }
                            }
                        }
                        else if (player.Symbol != players[playerTurn].Symbol && player.PotentialPositions.Count() > 0 && player.PotentialPositions[0][0][0] == settings[0] - 2)
                        {

                            for (int x = 0; x < player.PotentialPositions.Count() && player.PotentialPositions[x][0][0] == settings[0] - 2; x++)
                            {
                                if (player.PotentialPositions[x][0][1] == 0)
                                {
                                    if (player.PotentialPositions[x][1][1] < player.PotentialPositions[x][2][1] && player.PotentialPositions[x][3][1] < player.PotentialPositions[x][4][1] && ResultingRow(game, player.PotentialPositions[x][2][1] - 1) == player.PotentialPositions[x][1][0] && ResultingRow(game, player.PotentialPositions[x][3][1] + 1) == player.PotentialPositions[x][1][0])
                                    {
                                        if (rand.Next(0, 2) == 0)
                                        {
                                            return player.PotentialPositions[x][2][1] - 1;
                                        }
                                        else
                                        {
                                            return player.PotentialPositions[x][3][1] + 1;
                                        }
                                    }
                                }
                                else if (player.PotentialPositions[x][0][1] == 2)
                                {
                                    if (player.PotentialPositions[x][1][0] < player.PotentialPositions[x][2][0] && player.PotentialPositions[x][3][0] < player.PotentialPositions[x][4][0] && ResultingRow(game, player.PotentialPositions[x][3][1] + 1) == player.PotentialPositions[x][3][0] + 1 && ResultingRow(game, player.PotentialPositions[x][2][1] - 1) == player.PotentialPositions[x][2][0] - 1)
                                    {
                                        if (rand.Next(0, 2) == 0)
                                        {
                                            return player.PotentialPositions[x][2][1] - 1;
                                        }
                                        else
                                        {
                                            return player.PotentialPositions[x][3][1] + 1;
                                        }
                                    }
                                }
                                else if (player.PotentialPositions[x][0][1] == 3)
                                {
                                    if (player.PotentialPositions[x][1][0] > player.PotentialPositions[x][2][0] && player.PotentialPositions[x][3][0] > player.PotentialPositions[x][4][0] && ResultingRow(game, player.PotentialPositions[x][3][1] + 1) == player.PotentialPositions[x][3][0] - 1 && ResultingRow(game, player.PotentialPositions[x][2][1] - 1) == player.PotentialPositions[x][2][0] + 1)
                                    {
                                        if (rand.Next(0, 2) == 0)
                                        {
                                            return player.PotentialPositions[x][2][1] - 1;
                                        }
                                        else
                                        {
                                            return player.PotentialPositions[x][3][1] + 1;
                                        }
                                    }
                                }
                            }
                        }
                    }
                }



            }

            // Fallback: random columns are drawn until one has an empty top cell. ConnectFour ends
            // the game as soon as the board is full, so such a column exists whenever this runs.
            location[1] = rand.Next(0, game.GetLength(1));
            while (game[0, location[1]] != ' ')
            {
                location[1] = rand.Next(0, game.GetLength(1));
            }

            return location[1];

        }

        /// <summary>
        /// Reports whether the piece at location completes settings[0] in a row in any of four
        /// directions. Each direction is measured by walking out both ways from location; both
        /// walks count location, hence the decrement in between. Example: "_ X X [X] X _" counts 3
        /// one way and 2 the other, and 3 - 1 + 2 = 4 wins for length 4.
        /// </summary>
        private static bool CheckWin(int[] location, char[,] game, int[] settings, Player player)
        {
            int row = location[0], column = location[1];
            int connectSum = 0;

            while (column >= 0 && game[row, column] == player.Symbol)
            {
                connectSum++;
                column--;
            }
            row = location[0];
            column = location[1];
            connectSum--;

            while (column < game.GetLength(1) && game[row, column] == player.Symbol)
            {
                connectSum++;
                column++;
            }
            if (connectSum >= settings[0])
            {
                return true;
            }
            row = location[0];
            column = location[1];
            connectSum = 0;

            while (row >= 0 && game[row, column] == player.Symbol)
            {
                connectSum++;
                row--;
            }
            row = location[0];
            column = location[1];
            connectSum--;

            while (row < game.GetLength(0) && game[row, column] == player.Symbol)
            {
                connectSum++;
                row++;
            }
            if (connectSum >= settings[0])
            {
                return true;
            }
            row = location[0];
            column = location[1];
            connectSum = 0;

            while (row >= 0 && column >= 0 && game[row, column] == player.Symbol)
            {
                connectSum++;
                row--;
                column--;
            }
            row = location[0];
            column = location[1];
            connectSum--;

            while (row < game.GetLength(0) && column < game.GetLength(1) && game[row, column] == player.Symbol)
            {
                connectSum++;
                row++;
                column++;
            }
            if (connectSum >= settings[0])
            {
                return true;
            }
            row = location[0];
            column = location[1];
            connectSum = 0;

            while (row < game.GetLength(0) && column >= 0 && game[row, column] == player.Symbol)
            {
                connectSum++;
                row++;
                column--;
            }
            row = location[0];
            column = location[1];
            connectSum--;

            while (row >= 0 && column < game.GetLength(1) && game[row, column] == player.Symbol)
            {
                connectSum++;
                row--;
                column++;
            }
            if (connectSum >= settings[0])
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Draws the board with numbered columns. Each cell prints as " | " plus its symbol after a
        /// 3-space margin, so column y's symbol sits at screen column 4y + 6, the column Connect
        /// Stuff uses when animating pieces. The centred numbers above use 4-wide cells and land on
        /// the same columns. Separators alternate white and dark grey by column, and each piece
        /// takes the colour at its owner's index in players.
        /// </summary>
        private static void DisplayBoard(char[,] game, List<Player> players)
        {
            ConsoleColor[] colors = { ConsoleColor.Red, ConsoleColor.Blue ,ConsoleColor.Green, ConsoleColor.Yellow, ConsoleColor.Magenta, ConsoleColor.Cyan, ConsoleColor.Gray };

            Console.Write("    ");
            for (int x = 1; x < game.GetLength(1) + 1; x++)
            {
                FormattedWrite(x, false, 0, alignment: "centre", minWidth: 5);
            }
            Console.WriteLine();

            for (int x = 0; x < game.GetLength(0); x++)
            {
                Console.Write("   ");
                for (int y = 0; y < game.GetLength(1); y++)
                {
                    Console.ForegroundColor = new ConsoleColor[] { ConsoleColor.White, ConsoleColor.DarkGray }[(y) % 2];
                    Console.Write(" | ");
                    if (game[x, y] != ' ')
                    {
                        Console.ForegroundColor = colors[players.FindIndex(a => a.Symbol == game[x, y])];
                    }
                    Console.Write(game[x, y]);
                }
                Console.ForegroundColor = new ConsoleColor[] { ConsoleColor.White, ConsoleColor.DarkGray }[(game.GetLength(1)) % 2];
                Console.WriteLine(" |");
                Console.ForegroundColor = ConsoleColor.White;



                // Each board row is followed by a rule of columns × 4 + 1 dashes, so a board row
                // takes two screen rows.
                FormattedWrite(AddFiller(game.GetLength(1) * 4 + 1, "", filler: '-'));
                
            }
        }

        /// <summary>
        /// A GetInteger drawn at a fixed spot: the prompt is written at (digit, line), the input is
        /// read on that row, and errors appear two rows below, so the board above is not pushed
        /// down. A negative digit or line means the cursor's current position. On success the error
        /// row is cleared and the cursor put back where it was on entry.
        /// </summary>
        private static int FancyGetInteger(string prompt = "Input: ", string errorPrompt = "Input must be an integer", string limitsPrompt = "Default", int minValue = int.MinValue, int maxValue = int.MaxValue, int digit = -1, int line = -1, string[] formattingSettings = null)
        {
            int input;
            int[] originalPosition = { Console.CursorLeft, Console.CursorTop };

            if (digit < 0)
            {
                digit = Console.CursorLeft;
            }
            if (line < 0)
            {
                line = Console.CursorTop;
            }


            if (limitsPrompt == "Default")
            {
                limitsPrompt = "Integer must be between " + minValue + " and " + maxValue;
            }

            while (true)
            {
                ClearLine(line);
                WriteTo(digit, line, prompt, formattingSettings);

                try
                {
                    // The input starts after the prompt plus the 4-column left padding that
                    // WriteTo's FormattedWrite adds by default.
                    Console.SetCursorPosition(digit + prompt.Length + 4, line);
                    input = Convert.ToInt32(Console.ReadLine());

                    if (input > maxValue || input < minValue)
                    {
                        WriteTo(digit, line + 2, limitsPrompt, formattingSettings);
                    }
                    else
                    {
                        Console.SetCursorPosition(originalPosition[0], originalPosition[1]);
                        ClearLine(line + 2);
                        return input;
                    }
                }
                catch
                {
                    WriteTo(digit, line + 2, errorPrompt, formattingSettings);
                }
            }
        }

        /// <summary>
        /// Runs Connect Stuff and returns the player master list, in which each Player keeps its
        /// own results. In the list Game builds, entries 0 to 3 are the built-in AIs and entry 4
        /// the first human, who is asked for a name on first entry. settings holds { length to win,
        /// 1 when the board size follows the player count, rows, columns }, and firstRun holds the
        /// animations choice. Each game has its own players list of distinct participants and a
        /// turns list of indices into it, so one player can take several turns per round.
        /// </summary>
        private static List<Player> ConnectFour(List<Player> connectFourData)
        {
            bool firstRun = true;
            int menuOption = 0;
            int windowWidth, windowHeight;
            int[] backupCursorPosition;

            int[] settings = new int[] { 4, 1, 10, 15 };
            char[,] game;

            Random rand = new Random();
            ConsoleColor[] colors = { ConsoleColor.Red, ConsoleColor.Blue, ConsoleColor.Green, ConsoleColor.Yellow, ConsoleColor.Magenta, ConsoleColor.Cyan, ConsoleColor.Gray };

            // Only the list's shape is checked: five entries with no name on the last one means
            // the human slot has not been set up yet.
            if (connectFourData.Count() == 5 && connectFourData[4].Name == null)
            {
                PrepNewScreen("Connect Stuff");
                FormattedWrite("What is your name? ", false);
                connectFourData[4].Name = Console.ReadLine();
                Console.WriteLine();
                FormattedWrite("What symbol do you wish to use? ", false);
                string chosenSymbol = Console.ReadLine();
                // The symbol must be exactly one character long; its first character becomes the
                // player's piece.
                while (chosenSymbol.Length != 1)
                {
                    Console.WriteLine();
                    FormattedWrite("Symbol must be one character");
                    Console.WriteLine();
                    FormattedWrite("What symbol do you wish to use? ", false);
                    chosenSymbol = Console.ReadLine();
                }

                connectFourData[4].Symbol = chosenSymbol[0];
            }
            int[] selectedColumn;
            int currentPlayer;
            bool winResult;
            string[] initialWaitChoices;

            // menuOption is reused inside each branch. Each branch that loops on its own menu sets
            // it back to its own number before returning, so this loop ends only on Quit (5).
            while (menuOption != 5)
            {
                PrepNewScreen("Connect Stuff");
                FormattedWrite("Welcome to Connect Stuff, a game where you play with another person to connect a set number (4 by default)");
                Console.WriteLine();
                CreateMenu(new string[] { "Play game", "Statistics", "Edit players list", "Settings", "Quit" }, "Menu: ");
                Console.WriteLine();

                menuOption = GetInteger("Menu Choice: ", "Menu choice must be an integer", minValue: 1, maxValue: 5);

                PrepNewScreen("Connect Stuff");

                if (menuOption == 1) // Play
                {
                    selectedColumn = new int[2];
                    currentPlayer = 0;
                    winResult = false;

                    List<Player> players = new List<Player>();



                    List<int> turns = new List<int>();

                    // The set-up loop ends on Start Game (turns + 2) or Quit (turns + 3). The full
                    // menu lists each turn, then Add Turns, Delete Turns, Start Game and Quit,
                    // which map to turns, turns + 1, turns + 2 and turns + 3.
                    while (menuOption != turns.Count() + 2 && menuOption != turns.Count() + 3)
                    {
                        PrepNewScreen("Connect Stuff");

                        // Each turn shows "AI    : " or "Player: " in front of the player's text,
                        // so the names line up.
                        initialWaitChoices = new string[turns.Count()];

                        for (int x = 0; x < initialWaitChoices.Length; x++)
                        {
                            if (players[turns[x]].isAI())
                            {
                                initialWaitChoices[x] = "AI    : " + players[turns[x]].ToString();
                            }
                            else
                            {
                                initialWaitChoices[x] = "Player: " + players[turns[x]].ToString();
                            }
                        }

                        // With more than 6 players or 50 turns, Add Turns is hidden. Choices at or
                        // past the turn entries are shifted up by one, so Delete, Start and Quit
                        // keep their usual values.
                        if (players.Count() > 6 || turns.Count() > 50)
                        {
                            CreateMenu(initialWaitChoices.Concat(new string[] { "Delete Turns", "Start Game", "Quit" }), "Players:");
                            Console.WriteLine();
                            menuOption = GetInteger("Menu choice: ", "Menu choice must be an integer", minValue: 1, maxValue: turns.Count() + 3) - 1;

                            if (menuOption >= turns.Count())
                            {
                                menuOption++;
                            }
                        }
                        else if (players.Count() > 1)
                        {
                            CreateMenu(initialWaitChoices.Concat(new string[] { "Add Turns", "Delete Turns", "Start Game", "Quit" }), "Players:");
                            Console.WriteLine();
                            menuOption = GetInteger("Menu choice: ", "Menu choice must be an integer", minValue: 1, maxValue: turns.Count() + 4) - 1;
                        }
                        else
                        {
                            // With fewer than two players, only Add Turns and Quit are offered,
                            // and Quit is mapped to turns + 3.
                            CreateMenu(initialWaitChoices.Concat(new string[] { "Add Turns", "Quit" }), "Players:");
                            Console.WriteLine();
                            menuOption = GetInteger("Menu choice: ", "Menu choice must be an integer", minValue: 1, maxValue: turns.Count() + 2) - 1;
                            if (menuOption > turns.Count())
                            {
                                menuOption = turns.Count() + 3;
                            }
                        }
                        Console.WriteLine();


                        // Adding a turn either creates a player or picks one from the master list.
                        // A new symbol must be one character and unused anywhere in the master
                        // list. The new player goes into both lists.
                        if (menuOption == initialWaitChoices.Length) // Add turns to game
                        {
                            if (GetAllowedInput(new string[] { "y", "n" }, "lower", "Do you wish to create a new player? ") == "y")
                            {
                                Player newPlayer = new Player(null, '\0', false);
                                Console.WriteLine();
                                FormattedWrite("What is your name? ", false);
                                newPlayer.Name = Console.ReadLine();
                                Console.WriteLine();
                                FormattedWrite("What symbol do you wish to use? ", false);

                                string symbol = Console.ReadLine();
                                while ((symbol.Length != 1 || (from player in connectFourData where player.Symbol == symbol[0] select player).Count() > 0))
                                {
                                    if (symbol.Length != 1)
                                    {
                                        Console.WriteLine();
                                        FormattedWrite("Symbol must be one character");
                                    }
                                    else
                                    {
                                        Console.WriteLine();
                                        FormattedWrite("Symbol is already in use (check master list)");
                                    }

                                    Console.WriteLine();
                                    FormattedWrite("What symbol do you wish to use? ", false);
                                    symbol = Console.ReadLine();
                                }
                                newPlayer.Symbol = symbol[0];

                                if (!players.Contains(newPlayer))
                                {
                                    players.Add(newPlayer);
                                }
                                if (!connectFourData.Contains(newPlayer))
                                {
                                    connectFourData.Add(newPlayer);
                                }
                                // FindIndex compares by reference, so it returns this player's
                                // position in players now that the player is there.
                                turns.Add(players.FindIndex(x => x == newPlayer));
                            }
                            else
                            {
                                Player newPlayer = new Player(null, '\0', false);

                                PrepNewScreen("Connect Stuff");
                                CreateMenu(connectFourData, "Players:");
                                Console.WriteLine();

                                // Existing players are chosen by their 1-based position in the
                                // master list, as CreateMenu numbered them.
                                newPlayer = connectFourData[GetInteger("Which player do you wish to use? ", "Input must be an integer", minValue: 1, maxValue: connectFourData.Count()) - 1];


                                if (!players.Contains(newPlayer))
                                {
                                    players.Add(newPlayer);
                                }
                                turns.Add(players.FindIndex(x => x == newPlayer));
                            }
                        }
                        else if (menuOption == initialWaitChoices.Length + 1) // Remove turn
                        {
                            int removalIndex = GetInteger("Which turn do you wish to remove? ", "Input must be an integer", minValue: 1, maxValue: turns.Count()) - 1;

                            char symbol = players[turns[removalIndex]].Symbol;
                            int playerIndex = turns[removalIndex];

                            Console.WriteLine();
                            // A human player can also be removed from the master list. That drops
                            // every turn of the player and lowers the indices above theirs by one,
                            // because the player also leaves players.
                            if (!(connectFourData[connectFourData.FindIndex(p => p.Symbol == symbol)].isAI()) && GetAllowedInput(new string[] { "y", "n" }, "lower", "Do you wish to remove off the master list as well (including statistics)? ") == "y")
                            {
                                connectFourData.RemoveAt(connectFourData.FindIndex(p => p.Symbol == symbol));
                                turns = (from x in turns where x != playerIndex select (x > playerIndex) ? x - 1 : x).ToList();
                                try
                                {
                                    players.RemoveAt(playerIndex);
                                }
                                catch
                                {

                                }
                            }
                            else
                            {
                                // Otherwise only this turn goes. If it was the player's only turn,
                                // the player leaves players too, and higher indices shift down.
                                // The removed turn holds playerIndex itself, which is not shifted,
                                // and RemoveAt then drops it.
                                if ((from x in turns where x == turns[removalIndex] select x).Count() == 1)
                                {
                                    players.RemoveAt(playerIndex);
                                    turns = (from x in turns select (x > playerIndex) ? x - 1 : x).ToList();
                                }
                                turns.RemoveAt(removalIndex);
                            }

                            Console.WriteLine();
                            menuOption = 0;
                        }
                        else if (menuOption != turns.Count() + 2 && menuOption != turns.Count() + 3)
                        {
                            // Choosing a number from the turn list replaces that turn's player
                            // with a new or existing one.
                            Player newPlayer = new Player(null, '\0', false);
                            if (GetAllowedInput(new string[] { "y", "n" }, "lower", "Do you wish to create a new player? ") == "y")
                            {
                                Console.WriteLine();
                                FormattedWrite("What is your name? ", false);
                                newPlayer.Name = Console.ReadLine();
                                Console.WriteLine();
                                FormattedWrite("What symbol do you wish to use? ", false);

                                string symbol = Console.ReadLine();
                                while ((symbol.Length != 1 || (from player in connectFourData where player.Symbol == symbol[0] select player).Count() > 0))
                                {
                                    if (symbol.Length != 1)
                                    {
                                        Console.WriteLine();
                                        FormattedWrite("Symbol must be one character");
                                    }
                                    else
                                    {
                                        Console.WriteLine();
                                        FormattedWrite("Symbol is already in use (check master list)");
                                    }

                                    Console.WriteLine();
                                    FormattedWrite("What symbol do you wish to use? ", false);
                                    symbol = Console.ReadLine();
                                }
                                newPlayer.Symbol = symbol[0];

                                if (!players.Contains(newPlayer))
                                {
                                    players.Add(newPlayer);
                                }
                                if (!connectFourData.Contains(newPlayer))
                                {
                                    connectFourData.Add(newPlayer);
                                }
                            }
                            else
                            {
                                PrepNewScreen("Connect Stuff");
                                CreateMenu(connectFourData, "Players:");
                                Console.WriteLine();
                                newPlayer = connectFourData[GetInteger("Which player do you wish to use? ", "Input must be an integer", minValue: 1, maxValue: connectFourData.Count()) - 1];


                                if (!players.Contains(newPlayer))
                                {
                                    players.Add(newPlayer);
                                }
                            }

                            int playerIndex = turns[menuOption];

                            // If the replaced player had no other turn, they leave players,
                            // indices above theirs drop by one, and the replaced entry takes the
                            // new player's index. That index is looked up after the removal so it
                            // is current.
                            if ((from x in turns where x == turns[menuOption] select x).Count() == 1)
                            {
                                players.RemoveAt(playerIndex);
                                turns = (from x in turns select (x > playerIndex) ? x - 1 : (x == playerIndex) ? players.FindIndex(a => a == newPlayer) : x).ToList();
                            }
                            else
                            {
                                turns[menuOption] = players.FindIndex(a => a == newPlayer);
                            }


                        }
                        else if (menuOption == turns.Count() + 3)
                        {
                            // Answering n resets menuOption, so the set-up loop continues.
                            if (GetAllowedInput(new string[] { "y", "n" }, "lower", "Are you sure you wish to quit? (Your turns will all be deleted) ") == "n")
                                menuOption = 0;
                        }
                    }
                    if (menuOption != turns.Count() + 3)
                    {
                        // Default dimensions grow with the player count: rows 6n/2 and columns
                        // 7n/2, rounded down, so 2 players get 6 × 7 and 3 players 9 × 10.
                        if (settings[1] == 1)
                        {
                            settings[2] = (int)(6 * players.Count() / 2d);
                            settings[3] = (int)(7 * players.Count() / 2d);
                        }

                        // settings[2] is the row count and settings[3] the column count.
                        game = new char[settings[2], settings[3]];

                        // Lines recorded in an earlier game belong to its board, so every player
                        // starts this one with none.
                        foreach (Player x in players)
                        {
                            x.PotentialPositions = new List<int[][]>();
                        }

                        // Empty cells are spaces, and a new char array holds '\0', so every cell
                        // is set first.
                        for (int x = 0; x < game.GetLength(0); x++)
                        {
                            for (int y = 0; y < game.GetLength(1); y++)
                            {
                                game[x, y] = ' ';
                            }
                        }

                        int currentTurn = 0;

                        DisplayConnectGameBoard(game, players, turns);
                        Console.WriteLine();

                        // The window size is remembered so that a resize can be detected on later
                        // turns.
                        windowWidth = Console.WindowWidth;
                        windowHeight = Console.WindowHeight;

                        while (!winResult)
                        {
                            // A resized window gets the whole board and turn list redrawn.
                            if (Console.WindowHeight != windowHeight || Console.WindowWidth != windowWidth)
                            {
                                windowWidth = Console.WindowWidth;
                                windowHeight = Console.WindowHeight;
                                DisplayConnectGameBoard(game, players, turns);
                            }

                            // Turns repeat in list order; currentTurn only grows and is reduced
                            // modulo the turn count.
                            currentPlayer = turns[currentTurn % turns.Count()];



                            // When animations are on, the previous entry in the turn list is
                            // redrawn in white and the current one in the player's colour. The
                            // list is laid out in columns of ceil(turns / maxColumns) rows,
                            // starting right of the board, and is not drawn when no column fits.
                            if (firstRun)
                            {
                                int longestText = GetLongestSize((from a in players
                                                                 select a.Name));
                                int maxColumns = (int)Math.Floor((decimal)(Console.WindowWidth - (game.GetLength(1) * 4 + 10)) / (decimal)(longestText + 10)); // The maximum columns
                                if (maxColumns > turns.Count())
                                {
                                    maxColumns = turns.Count();
                                }
                                // row counts the column starts at or before the index, which makes
                                // it the layout column number. With 5 turns in 2 columns of 3
                                // rows, index 4 passes the starts at 0 and 3, so row ends at 1,
                                // and the entry goes to screen row 4 % 3 + 6 = 7.
                                int row = -1, newStarting = Math.Abs((currentTurn - 1) % turns.Count());

                                if (maxColumns > 0)
                                {
                                    for (int x = 0; x < newStarting + 1; x++)
                                    {
                                        if (x % (int)Math.Ceiling((decimal)turns.Count() / (decimal)maxColumns) == 0)
                                        {
                                            row++;
                                        }
                                    }
                                }

                                Console.ForegroundColor = ConsoleColor.White;
                                if (maxColumns > 0)
                                {
                                    WriteTo(game.GetLength(1) * 4 + 10 + row * (longestText + 10), newStarting % (int)Math.Ceiling((decimal)turns.Count() / (decimal)maxColumns) + 6, (newStarting + 1) + ". " + players[turns[newStarting]], new string[] { "", "0" });
                                }
                            }

                            if (firstRun)
                            {
                                int longestText = GetLongestSize((from a in players
                                                                 select a.Name));
                                int maxColumns = (int)Math.Floor((decimal)(Console.WindowWidth - (game.GetLength(1) * 4 + 10)) / (decimal)(longestText + 10)); // The maximum columns
                                if (maxColumns > turns.Count())
                                {
                                    maxColumns = turns.Count();
                                }
                                int row = -1, newStarting = currentTurn % turns.Count();

                                if (maxColumns > 0)
                                {
                                    for (int x = 0; x < newStarting + 1; x++)
                                    {
                                        if (x % (int)Math.Ceiling((decimal)turns.Count() / (decimal)maxColumns) == 0)
                                        {
                                            row++;
                                        }
                                    }
                                }

                                // The current turn's entry is drawn in the current player's
                                // colour. Colours are picked by index in players, the same way
                                // DisplayBoard colours pieces.
                                Console.ForegroundColor = colors[currentPlayer];
                                if (maxColumns > 0)
                                {
                                    WriteTo(game.GetLength(1) * 4 + 10 + row * (longestText + 10), newStarting % (int)Math.Ceiling((decimal)turns.Count() / (decimal)maxColumns) + 6, (newStarting + 1) + ". " + players[turns[newStarting]], new string[] { "", "0" });
                                }
                                Console.ForegroundColor = ConsoleColor.White;
                            }

                            // AI turns show a note and take AIMove's column. Human turns ask
                            // through FancyGetInteger, whose 1-based answer is made 0-based.
                            if (players[currentPlayer].isAI())
                            {
                                ClearLine(Console.CursorTop);
                                ClearLine(Console.CursorTop + 1);

                                WriteTo(Console.CursorLeft, Console.CursorTop, "AI moving");
                                selectedColumn[1] = AIMove(game, settings, players, currentPlayer);
                            }
                            else
                            {
                                ClearLine(Console.CursorTop);
                                ClearLine(Console.CursorTop + 1);

                                // This first prompt types out letter by letter because slowWrite
                                // is set at position 9; the re-ask in the loop below uses plain
                                // settings.
                                selectedColumn[1] = FancyGetInteger(players[currentPlayer].Name + ": Where do you want to place your piece? ", "Column must be an integer", minValue: 1, maxValue: game.GetLength(1), formattingSettings: new string[] { "", "", "", "", "", "", "", "", "", "true" }) - 1;
                                while (game[0, selectedColumn[1]] != ' ')
                                {
                                    // The warning goes two rows below the prompt, and the cursor
                                    // is moved back up before asking again.
                                    WriteTo(0, Console.CursorTop + 2, "Column is already full");
                                    Console.CursorTop -= 2;
                                    selectedColumn[1] = FancyGetInteger(players[currentPlayer].Name + ": Where do you want to place your piece? ", "Column must be an integer", minValue: 1, maxValue: game.GetLength(1)) - 1;
                                }
                                
                            }
                            
                            Console.ForegroundColor = colors[currentPlayer];
                            backupCursorPosition = new int[] { Console.CursorLeft, Console.CursorTop };

                            // With animations, the piece is drawn and erased at each empty cell
                            // down the column, 500 ms apart unless a key is waiting. The loop ends
                            // with selectedColumn[0] on the first filled row, or the row count,
                            // one below the landing row. Without animations ResultingRow + 1 gives
                            // the same value, so both paths share the final draw at
                            // selectedColumn[0] - 1, on screen row r × 2 + 6.
                            if (firstRun)
                            {

                                Console.CursorVisible = false;
                                for (selectedColumn[0] = 0; selectedColumn[0] < game.GetLength(0) && game[selectedColumn[0], selectedColumn[1]] == ' '; selectedColumn[0]++)
                                {
                                    WriteTo(selectedColumn[1] * 4 + 6, selectedColumn[0] * 2 + 6, players[currentPlayer].Symbol.ToString(), new string[] { "false", "0" });
                                    if (!Console.KeyAvailable)
                                    {
                                        Thread.Sleep(500);
                                    }
                                    WriteTo(selectedColumn[1] * 4 + 6, selectedColumn[0] * 2 + 6, " ", new string[] { "false", "0" });

                                }
                                // Keys pressed during the drop are discarded so they do not reach
                                // the next prompt.
                                while (Console.KeyAvailable)
                                {
                                    Console.ReadKey(true);
                                }
                            }
                            else
                            {
                                selectedColumn[0] = ResultingRow(game, selectedColumn[1]) + 1;
                            }
                            WriteTo(selectedColumn[1] * 4 + 6, (selectedColumn[0] - 1) * 2 + 6, players[currentPlayer].Symbol.ToString(), new string[] { "false", "0" });

                            Console.CursorVisible = true;
                            // The cursor returns to the prompt area so the next turn clears and
                            // redraws its prompt in the same place.
                            Console.SetCursorPosition(backupCursorPosition[0], backupCursorPosition[1]);
                            Console.ForegroundColor = ConsoleColor.White;



                            // The board itself changes only now, after drawing, using the landing
                            // row.
                            selectedColumn[0] = ResultingRow(game, selectedColumn[1]);
                            game[selectedColumn[0], selectedColumn[1]] = players[currentPlayer].Symbol;

                            // A win credits every player in this game's players list: the one with
                            // the winner's symbol gains a win and all others a loss. A full board
                            // without a win records a draw for everyone.
                            if (CheckWin(selectedColumn, game, settings, players[currentPlayer]))
                            {
                                winResult = true;

                                PrepNewScreen("Connect Stuff");
                                DisplayBoard(game, players);
                                Console.WriteLine();
                                FormattedWrite("Congratulations to " + players[currentPlayer] + " for winning this game of Connect Stuff");
                                FormattedWrite("Good job to all the other competitors for giving it a go even though you lost");

                                foreach (Player x in players)
                                {
                                    if (x.Symbol == players[currentPlayer].Symbol)
                                    {
                                        x.Wins++;
                                    }
                                    else
                                    {
                                        x.Losses++;
                                    }
                                }
                            }
                            else if (!BoardFull(game))
                            {
                                // Lines through the new piece are appended to the mover's records,
                                // and then every player's records are refreshed around the new
                                // cell.
                                List<int[][]> tempArray = FindPossibleLocations(game, selectedColumn, settings[0]);
                                for (int x = 0; x < tempArray.Count(); x++)
                                {
                                    if (!(players[currentPlayer].PotentialPositions.Contains(tempArray[x])))
                                    {
                                        players[currentPlayer].PotentialPositions = (from a in players[currentPlayer].PotentialPositions
                                                                                     select a).Concat(from b in new List<int[][]> { tempArray[x] } select b).ToList();
                                    }
                                }
                                for (int x =0; x < players.Count(); x++)
                                {
                                    players[x] = UpdatePossibleLocations(game, selectedColumn, settings[0], players[x]);
                                }
                                // The turn only advances while the game goes on.
                                currentTurn++;
                            }
                            else
                            {
                                winResult = true;

                                PrepNewScreen("Connect Stuff");
                                DisplayBoard(game, players);
                                Console.WriteLine();
                                FormattedWrite("Unfortunately no one won this game. As of such, a draw will be recorded");

                                foreach (Player x in players)
                                {
                                    x.Draws++;
                                }
                            }
                        }
                        Console.WriteLine();
                        FormattedWrite("Press any key to continue... ", false);
                        Console.ReadKey();
                    }
                    menuOption = 1;
                }
                else if (menuOption == 2) // Stats
                {
                    // Statistics are laid out as a grid of blocks six rows tall starting at row 7,
                    // in columns maxLen + 10 wide, filled column by column. Block x goes to layout
                    // column x / rows-per-column and screen row (x % rows-per-column) × 6 + 7.
                    // Names are indented by 8 columns and figures by 12.
                    int maxLen = GetLongestSize(from a in connectFourData select a.Name) + 8;
                    int maxColumns = (int)Math.Floor((decimal)Console.WindowWidth / (decimal)(maxLen + 10)); // Max columns 
                    if (maxColumns > connectFourData.Count())
                    {
                        maxColumns = connectFourData.Count();
                    }
                    int row = -1;
                    FormattedWrite("Statistics:");

                    for (int x = 0; x < connectFourData.Count(); x++)
                    {
                        if (x % (int)Math.Ceiling((decimal)connectFourData.Count() / (decimal)maxColumns) == 0)
                        {
                            row++;
                        }
                        WriteTo(row * (maxLen + 10), x % (int)Math.Ceiling((decimal)connectFourData.Count() / (decimal)maxColumns) * 6 + 7, connectFourData[x].Name + ": (" + connectFourData[x].Symbol.ToString() + ")", new string[] { "", "8" });
                        WriteTo(row * (maxLen + 10), x % (int)Math.Ceiling((decimal)connectFourData.Count() / (decimal)maxColumns) * 6 + 8, "Wins: " + connectFourData[x].Wins + "", new string[] { "", "12" });
                        WriteTo(row * (maxLen + 10), x % (int)Math.Ceiling((decimal)connectFourData.Count() / (decimal)maxColumns) * 6 + 9, "Losses: " + connectFourData[x].Losses + "", new string[] { "", "12" });
                        WriteTo(row * (maxLen + 10), x % (int)Math.Ceiling((decimal)connectFourData.Count() / (decimal)maxColumns) * 6 + 10, "Draws: " + connectFourData[x].Draws + "", new string[] { "", "12" });
                        WriteTo(row * (maxLen + 10), x % (int)Math.Ceiling((decimal)connectFourData.Count() / (decimal)maxColumns) * 6 + 11, "Games Played: " + connectFourData[x].GamesPlayed + "", new string[] { "", "12" });
                    }

                    // The closing prompt goes below the tallest column, and WriteTo's returned end
                    // position puts the cursor right after it for ReadKey.
                    int[] temp = WriteTo(0, ((int)Math.Ceiling((decimal)connectFourData.Count() / (decimal)maxColumns)) * 6 + 7, "Press any key to continue... ", new string[] { "false" });
                    Console.SetCursorPosition(temp[0], temp[1]);
                    Console.ReadKey();

                }
                else if (menuOption == 3) // Edit players
                {
                    // The list shown starts at master entry 4, so the built-in AIs are not
                    // offered. A choice k becomes k + 4. Player entries then map to master index
                    // menuOption - 1, Add players to count + 1, Delete players to count + 2 and
                    // Back to count + 3.
                    while (menuOption != connectFourData.Count() + 3)
                    {
                        PrepNewScreen("Connect Stuff");
                        CreateMenu((from a in connectFourData.GetRange(4, connectFourData.Count() - 4) select a.ToString()).Concat(new string[] { "Add players", "Delete players", "Back" }), "Players:");
                        Console.WriteLine();

                        menuOption = GetInteger("Menu choice: ", "Menu choice must be an integer", minValue: 1, maxValue: connectFourData.Count() - 1) + 4;
                        Console.WriteLine();

                        if (menuOption == connectFourData.Count() + 2)
                        {
                            // Players to remove are numbered as shown, so 1 means master index 4.
                            // The list shrinks by one, and menuOption is lowered so it does not
                            // now equal the new count + 3 and end the loop as if Back was chosen.
                            connectFourData.RemoveAt(GetInteger("Which player do you wish to remove? ", "Input must be an integer", minValue: 1, maxValue: connectFourData.Count() - 4) + 3);
                            menuOption--;
                        }
                        else if (menuOption != connectFourData.Count() + 3)
                        {
                            Player newPlayer = new Player(null, '\0', false);
                            if (menuOption != connectFourData.Count() + 1)
                            {
                                // The edited player's symbol is cleared first so it does not count
                                // as taken and can be entered again.
                                connectFourData[menuOption - 1].Symbol = '\0';
                            }


                            FormattedWrite("What is your name? ", false);
                            newPlayer.Name = Console.ReadLine();

                            Console.WriteLine();
                            FormattedWrite("What symbol do you wish to use? ", false);

                            string symbol = Console.ReadLine();
                            // Symbols must be unique across the whole master list, built-in AIs
                            // included.
                            while ((symbol.Length != 1 || (from player in connectFourData where player.Symbol == symbol[0] select player).Count() > 0))
                            {
                                if (symbol.Length != 1)
                                {
                                    Console.WriteLine();
                                    FormattedWrite("Symbol must be one character");
                                }
                                else
                                {
                                    Console.WriteLine();
                                    FormattedWrite("Symbol is already in use");
                                }

                                Console.WriteLine();
                                FormattedWrite("What symbol do you wish to use? ", false);
                                symbol = Console.ReadLine();
                            }
                            newPlayer.Symbol = symbol[0];

                            if (menuOption == connectFourData.Count() + 1)
                            {
                                connectFourData.Add(newPlayer);
                            }
                            else
                            {
                                // Editing writes the new name and symbol into the existing Player,
                                // so that player's results are kept.
                                connectFourData[menuOption - 1].Name = newPlayer.Name;
                                connectFourData[menuOption - 1].Symbol = newPlayer.Symbol;
                            }
                        }
                    }
                    menuOption = 3;
                }
                else if (menuOption == 4) // Settings
                {
                    while (menuOption != 5)
                    {
                        PrepNewScreen("Connect Stuff");
                        CreateMenu(new string[] { "Required Connection Length", "Dimensions of the game", "Animations", "See current settings", "Quit" }, "Settings:");
                        Console.WriteLine();

                        menuOption = GetInteger("Menu Option: ", "Menu option must be an integer", minValue: 1, maxValue: 5);
                        Console.WriteLine();

                        if (menuOption == 1) // Connection length
                        {
                            // The length to win may be from 3 up to the larger board side (at
                            // least 3), capped at 7 while default dimensions are on.
                            int maxInput = (from a in new int[] { settings[2], settings[3], 3 } select a).Max();
                            if (settings[1] == 1 && maxInput > 7)
                            {
                                maxInput = 7;
                            }
                            settings[0] = GetInteger("How many connections are required to win? ", "Input must be an integer", minValue: 3, maxValue: maxInput);
                        }
                        else if (menuOption == 2) // Game dimensions
                        {
                            PrepNewScreen("Connect Stuff");
                            CreateMenu(new string[] { "Default Dimensions", "Height", "Width" }, "Dimension settings:");
                            Console.WriteLine();

                            menuOption = GetInteger("Menu Option: ", "Menu option must be an integer", minValue: 1, maxValue: 3);
                            Console.WriteLine();

                            if (menuOption == 1)
                            {
                                // Default dimensions are recomputed from the player count at the
                                // start of every game.
                                settings[1] = 1;
                            }
                            else if (menuOption == 2)
                            {
                                settings[1] = 0;
                                settings[2] = GetInteger("Height: ", "Height must be an integer", minValue: 2, maxValue: 70);
                            }
                            else if (menuOption == 3)
                            {
                                settings[1] = 0;
                                settings[3] = GetInteger("Width: ", "Width must be an integer", minValue: 3, maxValue: 40);
                            }

                        }
                        else if (menuOption == 3) // Animations
                        {
                            if (GetAllowedInput(new string[] { "y", "n" }, "lower", "Do you want to have any animations? ") == "n")
                            {
                                firstRun = false;
                            }
                            else
                            {
                                firstRun = true;
                            }
                        }
                        else if (menuOption == 4) // Current settings
                        {
                            FormattedWrite("Required Length: " + settings[0]);
                            if (settings[1] == 0)
                            {
                                FormattedWrite("Dimensions (h.w): " + settings[2] + "x" + settings[3]);
                            }
                            else
                            {
                                FormattedWrite("Dimensions: Default dimensions (changes depending on player count)");
                            }
                            Console.WriteLine();
                            FormattedWrite("Press any key to continue... ", false);
                            Console.ReadKey();
                        }
                    }
                    menuOption = 4;
                }

            }

            return connectFourData;

        }

        private static void Game(string[] args)
        {
            Console.Title = "Norrenia's Assignment Games";


            int menuOption = 0;

            List<Player> connectFourData = new List<Player>() { new Player("Random AI", 'R', true),
                new Player("Random AI 2", '#', true),
                new Player("Proper AI", 'P', true),
                new Player("Proper AI 2", '$', true),
                new Player(null, '%', false)
            };

            List<int[]> montyData = new List<int[]>() {
                new int[]{3, 0, 0, 0, 0} // NumberOfCups, timesPlayed, timesSolved, timesFailed, Quickest find
            };

            List<int[][]> traderData = new List<int[][]>();

            while (menuOption != 4)
            {
                PrepNewScreen("Welcome to Norrenia's games for Assignment 1");
                CreateMenu(new string[] { "Multi-Cup Monty", "Stock Trader", "Connect Stuff", "Quit" }, "Games:");
                Console.WriteLine();

                menuOption = GetInteger("Game choice: ", "Choice must be an integer", minValue: 1, maxValue: 4);
                Console.WriteLine();

                if (menuOption == 1) // Monty
                {
                    montyData = MultiCupMonty(montyData);
                }
                else if (menuOption == 2) // Stock
                {
                    traderData = StockTrader(traderData);
                }
                else if (menuOption == 3) // Connect Four
                {
                    connectFourData = ConnectFour(connectFourData);
                }

            }

        }

        private static void DisplayConnectGameBoard(char[,] game, List<Player> players, List<int> turns)
        {
            PrepNewScreen("Connect Stuff");
            DisplayBoard(game, players);

            int longestText = GetLongestSize((from a in players select a.Name));
            int maxColumns = (int)Math.Floor((decimal)(Console.WindowWidth - (game.GetLength(1) * 4 + 10)) / (decimal)(longestText + 10)); // The maximum columns

            if (maxColumns > turns.Count())
            {
                maxColumns = turns.Count();
            }

            int row = -1;
            if (maxColumns > 0)
            {
                for (int x = 0; x < turns.Count(); x++)
                {
                    if (x % (int)Math.Ceiling((decimal)turns.Count() / (decimal)maxColumns) == 0)
                    {
                        row++;
                    }
                    WriteTo(game.GetLength(1) * 4 + 10 + row * (longestText + 10), x % (int)Math.Ceiling((decimal)turns.Count() / (decimal)maxColumns) + 6, x + 1 + ". " + players[(turns[x])], new string[] { "", "0" });
                }
            }
        }

        private static void Tests(int test = 1)
        {
            if (test == 1)
            {
                List<object> toShow1 = new List<object>();
                toShow1.Add(new List<int[]>[] { new List<int[]> { new int[] { 0, 2, 3 }, new int[] { 3, 12, 5 } } });
                toShow1.Add(new string[] { "Show", "Chow" });

                ShowObject(toShow1);
                FormattedWrite(ToString(true));

            }
            else if (test == 2)
            {
                List<object> toShow = new List<object>();
                toShow.Add(new string[] { "6 Test", "7 Super", "6 Test", "7 Hello" });
                toShow.Add("8 String");
                toShow.Add(new int[] { 1, 333, 1010101010, 4444 });

                FormattedWrite(ToString(GetLongestSize(toShow)));
            }
            else if (test == 3)
            {
                string theText = "This is a very long string that will continue to be very long and the terminal will manage to contain this by wrapping words and doing other things such as allowing for the creation of GUIs and more";
                FormattedWrite(theText, rightPadding: 7, maxWidth: 30, alignment: "justified", slowWrite: true);
            }
            else if (test == 4)
            {
                FormattedWrite(ToString(SwapRowsAndColumns(new string[][] { new string[] { "R1:C1", "R2:C1", "R3:C1", "R4:C1" }, new string[] { "R1:C2", "R2:C2", "R3:C2", "R4:C2" } })));
            }
            else if (test == 5)
            {
                Console.SetWindowSize(Console.LargestWindowWidth, Console.LargestWindowHeight);
            }
            else if (test == 6)
            {
                char[,] game = new char[,] {
                    { ' ', ' ', ' ', ' ', ' ', ' ', ' '},
                    { ' ', ' ', ' ', ' ', ' ', ' ', ' '},
                    { ' ', ' ', ' ', ' ', ' ', ' ', ' '},
                    { ' ', ' ', ' ', ' ', ' ', ' ', ' '},
                    { ' ', ' ', ' ', ' ', ' ', ' ', ' '},
                    { ' ', ' ', ' ', ' ', ' ', ' ', ' '},
                    { ' ', 'E', ' ', ' ', ' ', ' ', ' '},
                    { 'J', 'J', 'E', ' ', ' ', 'J', ' '},
                    { 'E', 'E', 'E', 'E', ' ', 'J', ' '},
                    { 'E', 'E', 'E', 'J', 'M', 'J', ' ' }
                };
                List<Player> tempList = new List<Player>() { 
                    new Player("John", 'J', false), 
                    new Player("Medium AI", 'M', true), 
                    new Player("Easy AI", 'E', true)};
                DisplayBoard(game, tempList);

                Console.WriteLine(ToString(FindPossibleLocations(game, new int[2] { 7, 2 }, 4)));
            }
            else if (test == 7)
            {
                char[,] game = new char[,] {
                    { ' ', ' ', ' ', ' ', ' ', ' ', ' '},
                    { ' ', ' ', ' ', ' ', ' ', ' ', ' '},
                    { ' ', ' ', ' ', 'M', 'H', ' ', ' '},
                    { ' ', ' ', ' ', 'M', 'H', 'J', ' '},
                    { ' ', ' ', 'E', 'M', 'H', 'J', ' '},
                    { ' ', 'E', 'E', 'E', 'M', 'J', ' ' }
                };
                int column = AIMove(game, new int[4] { 4, 0, 6, 7 }, new List<Player>() { new Player("Easy AI", 'E', true), new Player("Medium AI", 'M', true), new Player("Hard AI", 'H', true), new Player(null, '%', false) }, 0);
                int row = ResultingRow(game, column);

                DisplayBoard(game, new List<Player>() { new Player("Easy AI", 'E', true), new Player("Medium AI", 'M', true), new Player("Hard AI", 'H', true), new Player(null, '%', false) });
                Console.WriteLine(ToString(game));
                
            }
            else if (test == 8)
            {
                PrepNewScreen("Norrenia's (Semi-interactive) GUI Example", true);

                FormattedWrite("Please make sure you are in fullscreen mode (F11)");
                Console.ReadKey();

                List<int[]> writeStorage = new List<int[]>();
                string[] header = new string[] { "Basic summary", "What code is used", "How the code works", "Dogs Info (From Wikipedia)", "Summary", "Memes (From Wikipedia)" };
                PrepNewScreen("Norrenia's (Semi-interactive) GUI Example", true);

                #region first
                WriteTo(0, 5, header[0]);
                WriteTo(0, 6, AddFiller(header[0].Length, filler: '-'));
                writeStorage.Add(WriteTo(0, 7, "This code uses various functions, mainly created by Norrenia that formats text and primarily uses the FormattedWrite function (made only by Norrenia). This function allows for a GUI-like look and paired with the WriteTo function, can really seem like it is a proper GUI", new string[] { "", "4", "4", "", "", "", "", "", "", "", "", "", "true"}));

                WriteTo(0, writeStorage[0][1] + 1, header[1]);
                WriteTo(0, writeStorage[0][1] + 2, AddFiller(header[1].Length, filler: '-'));
                writeStorage.Add(WriteTo(0, writeStorage[0][1] + 3, "The entire interface that is shown uses three functions. The WriteTo function is what writes the text to a certain position and is the most important part in create second paragraphs, etc. The FormattedWrite function is the main powerhouse of what makes the text format and will format the text according to a lot of parameters (all of which have defaults for general use). The final function used is the AddFiller function which merely returns an inputted text with filler either before or after the text (if there is no inputted text, it will just return a filler of a set length)", new string[] { "", "4", "", "", "justified", "50", "", "", "", "", "", "", "true" }));

                WriteTo(56, writeStorage[0][1] + 1, header[2]);
                WriteTo(56, writeStorage[0][1] + 2, AddFiller(header[2].Length, filler: '-'));
                writeStorage.Add(WriteTo(56, writeStorage[0][1] + 3, "This code works primarily due to the FormattedWrite function however also a bit due to the WriteTo function. The WriteTo function works by writing to a certain position and when paired with the FormattedWrite function's ability to write like a GUI. This function will allow the writing to a certain position and will set the cursor one line below the previous as it writes", new string[] { "false", "4", "", "", "justified", "50", "", "", "", "", "", "", "true" }));

                WriteTo(writeStorage[2][0] + 4, writeStorage[0][1] + 1, header[3]);
                WriteTo(writeStorage[2][0] + 4, writeStorage[0][1] + 2, AddFiller(header[3].Length, filler: '-'));
                writeStorage.Add(WriteTo(writeStorage[2][0] + 4, writeStorage[0][1] + 3, "The domestic dog (Canis lupus familiaris when considered a subspecies of the wolf or Canis familiaris when considered a distinct species) is a member of the genus Canis (canines), which forms part of the wolf-like canids, and is the most widely abundant terrestrial carnivore. The dog and the extant gray wolf are sister taxa as modern wolves are not closely related to the wolves that were first domesticated, which implies that the direct ancestor of the dog is extinct. The dog was the first species to be domesticated and has been selectively bred over millennia for various behaviors, sensory capabilities, and physical attributes.", new string[] { "false", "4", "", "", "justified", "50", "", "", "", "", "", "", "true" }));

                int startingPoint = new int[][] { writeStorage[1], writeStorage[2] }.Max(x => x[1]);
                WriteTo(0, startingPoint + 1, header[4]);
                WriteTo(0, startingPoint + 2, AddFiller(header[4].Length, filler: '-'));
                writeStorage.Add(WriteTo(0, startingPoint + 3, "By using the three functions, FormattedWrite, AddFiller and WriteTo, you can create an interactive GUI which allows for far more intersting paragraphs of text as well as many other possible uses", new string[] { "", "4", "8", "", "", "", (writeStorage[2][0] - 4).ToString(), "", "justified", "", "", "", "true" }));

                writeStorage.Add(WriteTo(56, writeStorage[2][1] + 2, "Press any key to add another paragraph... ", new string[] { "false", "4", "", "", "", "", "", "", "", "", "", "", "true" }));
                Console.SetCursorPosition(writeStorage[5][0], writeStorage[5][1]);
                #endregion
                Console.ReadKey();

                startingPoint = writeStorage.Max(x => x[1]);
                WriteTo(0, startingPoint + 2, AddFiller(Console.WindowWidth, filler: '_'), new string[] { "true", "0", "0" });
                WriteTo(0, startingPoint + 4, header[5], new string[] { "", "", "", "", "centre" });
                WriteTo(0, startingPoint + 5, AddFiller(header[5].Length, filler: '-'), new string[] { "", "", "", "", "centre" });
                writeStorage.Add(WriteTo(0, startingPoint + 6, "A meme (/miːm/ MEEM) is an idea, behavior, or style that spreads from person to person within a culture—often with the aim of conveying a particular phenomenon, theme, or meaning represented by the meme. A meme acts as a unit for carrying cultural ideas, symbols, or practices, that can be transmitted from one mind to another through writing, speech, gestures, rituals, or other imitable phenomena with a mimicked theme. Supporters of the concept regard memes as cultural analogues to genes in that they self-replicate, mutate, and respond to selective pressures. Proponents theorize that memes are a viral phenomenon that may evolve by natural selection in a manner analogous to that of biological evolution.Memes do this through the processes of variation, mutation, competition, and inheritance, each of which influences a meme's reproductive success. Memes spread through the behavior that they generate in their hosts. Memes that propagate less prolifically may become extinct, while others may survive, spread, and (for better or for worse) mutate. Memes that replicate most effectively enjoy more success, and some may replicate effectively even when they prove to be detrimental to the welfare of their hosts. A field of study called memetics arose in the 1990s to explore the concepts and transmission of memes in terms of an evolutionary model. Criticism from a variety of fronts has challenged the notion that academic study can examine memes empirically.However, developments in neuroimaging may make empirical study possible. Some commentators in the social sciences question the idea that one can meaningfully categorize culture in terms of discrete units, and are especially critical of the biological nature of the theory's underpinnings. Others have argued that this use of the term is the result of a misunderstanding of the original proposal. The word meme is a neologism coined by Richard Dawkins. It originated from Dawkins' 1976 book The Selfish Gene. Dawkins's own position is somewhat ambiguous: he welcomed N.K.Humphrey's suggestion that \"memes should be considered as living structures, not just metaphorically\" and proposed to regard memes as \"physically residing in the brain\". Later, he argued that his original intentions, presumably before his approval of Humphrey's opinion, had been simpler.", new string[] { "", "4", "8", "", "centre", (writeStorage[4][0] - 4).ToString(), "", "", "", "", "", "", "true"}));

            }
            Console.CursorVisible = false;
            Console.ReadKey();

        }

        static void Main(string[] args)
        {
            Game(args);
        }
    }
}
