namespace mySort
{
    /// <summary>
    /// Two external merge sorts of a text file of integers. Both work through files only: the
    /// numbers are split alternately into two helper files by runs and merged back, run by run,
    /// until one run holds everything. The output holds one number a line, with nothing after the
    /// last, so it can be read again the same way.
    /// </summary>
    public partial class mySort
    {
        /// <summary>
        /// Straight merge: runs of 1, 2, 4, ... numbers, whatever order the data is in.
        /// </summary>
        public static void directMerge(string inputFileName, string outputFileName)
        {
            MergeSort(inputFileName, outputFileName, 1);
        }

        /// <summary>
        /// Natural merge: the runs are the ascending sequences already in the data.
        /// </summary>
        public static void naturalMerge(string inputFileName, string outputFileName)
        {
            MergeSort(inputFileName, outputFileName, 0);
        }

        /// <summary>
        /// A runLength above 0 is the straight merge's run length, doubled after each pass; 0 means
        /// natural runs.
        /// </summary>
        static void MergeSort(string inputFileName, string outputFileName, int runLength)
        {
            PABCSystem.Text source = null, first = null, second = null, output = null;
            PABCSystem.PABCSystem.TextFileInit(ref source);
            PABCSystem.PABCSystem.TextFileInit(ref first);
            PABCSystem.PABCSystem.TextFileInit(ref second);
            PABCSystem.PABCSystem.TextFileInit(ref output);
            PABCSystem.PABCSystem.AssignFile(source, inputFileName);
            // The helper files are named after the output file, so two sorts never share one.
            PABCSystem.PABCSystem.AssignFile(first, outputFileName + ".1");
            PABCSystem.PABCSystem.AssignFile(second, outputFileName + ".2");
            PABCSystem.PABCSystem.AssignFile(output, outputFileName);
            bool sorted = false;
            while (!sorted)
            {
                // A split that leaves the second file empty found a single run: the merge copies
                // it back and the sort is done.
                sorted = !Split(source, first, second, runLength);
                Merge(first, second, output, runLength);
                PABCSystem.PABCSystem.AssignFile(source, outputFileName);
                runLength = runLength * 2;
            }
            PABCSystem.PABCSystem.Erase(first);
            PABCSystem.PABCSystem.Erase(second);
        }

        static bool RunEnds(int taken, int previous, int next, int runLength)
        {
            if (runLength > 0) return taken == runLength;
            return next < previous;
        }

        /// <summary>
        /// Writes a number on a line of its own, starting the line only after the first number.
        /// </summary>
        static void Put(PABCSystem.Text f, int number, ref int written)
        {
            if (written > 0) PABCSystem.PABCSystem.Writeln(f);
            PABCSystem.PABCSystem.Write(f, number);
            written = written + 1;
        }

        /// <summary>
        /// Deals the runs of source alternately to first and second, and tells whether second got
        /// any.
        /// </summary>
        static bool Split(PABCSystem.Text source, PABCSystem.Text first, PABCSystem.Text second, int runLength)
        {
            PABCSystem.PABCSystem.Reset(source);
            PABCSystem.PABCSystem.Rewrite(first);
            PABCSystem.PABCSystem.Rewrite(second);
            int number = 0, previous = 0, taken = 0, firstCount = 0, secondCount = 0;
            bool toFirst = true;
            try
            {
                while (!PABCSystem.PABCSystem.Eof(source))
                {
                    PABCSystem.PABCSystem.Read(source, ref number);
                    if (taken > 0 && RunEnds(taken, previous, number, runLength))
                    {
                        toFirst = !toFirst;
                        taken = 0;
                    }
                    if (toFirst) Put(first, number, ref firstCount);
                    else Put(second, number, ref secondCount);
                    previous = number;
                    taken = taken + 1;
                }
            }
            finally
            {
                // A read past the end leaves no file open.
                PABCSystem.PABCSystem.CloseFile(source);
                PABCSystem.PABCSystem.CloseFile(first);
                PABCSystem.PABCSystem.CloseFile(second);
            }
            return secondCount > 0;
        }

        /// <summary>
        /// Merges the runs of first and second pairwise into output.
        /// </summary>
        static void Merge(PABCSystem.Text first, PABCSystem.Text second, PABCSystem.Text output, int runLength)
        {
            PABCSystem.PABCSystem.Reset(first);
            PABCSystem.PABCSystem.Reset(second);
            PABCSystem.PABCSystem.Rewrite(output);
            RunReader a = new RunReader(first, runLength);
            RunReader b = new RunReader(second, runLength);
            int written = 0;
            while (a.HasNumber || b.HasNumber)
            {
                a.StartRun();
                b.StartRun();
                while (a.InRun || b.InRun)
                {
                    RunReader next = (a.InRun && (!b.InRun || a.Number <= b.Number)) ? a : b;
                    Put(output, next.Number, ref written);
                    next.Advance();
                }
            }
            PABCSystem.PABCSystem.CloseFile(first);
            PABCSystem.PABCSystem.CloseFile(second);
            PABCSystem.PABCSystem.CloseFile(output);
        }

        /// <summary>
        /// Reads a helper file one number ahead and tells whether that number still belongs to the
        /// run being merged.
        /// </summary>
        class RunReader
        {
            PABCSystem.Text file;
            int runLength;
            int taken;
            public int Number;
            public bool HasNumber;
            public bool InRun;

            public RunReader(PABCSystem.Text file, int runLength)
            {
                this.file = file;
                this.runLength = runLength;
                ReadNext();
            }

            void ReadNext()
            {
                HasNumber = !PABCSystem.PABCSystem.Eof(file);
                if (HasNumber) PABCSystem.PABCSystem.Read(file, ref Number);
            }

            public void StartRun()
            {
                taken = 0;
                InRun = HasNumber;
            }

            public void Advance()
            {
                int previous = Number;
                taken = taken + 1;
                ReadNext();
                InRun = HasNumber && !RunEnds(taken, previous, Number, runLength);
            }
        }
    }
}
