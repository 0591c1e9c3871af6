/*
 * Times two merge-sort routines on a fixed set of test files and logs the timings. Main first sets
 * up the PABCSystem runtime once, then fills the shared static name arrays and prepares the log
 * variable, then runs every pairing of routine and file. For each run it writes the routine and
 * file name and the elapsed time to sort.log. The order matters: RunSortBenchmarks reads
 * testFileArray, sortAlgArray and logfile, which only InitializeFileLists creates. The two array
 * classes are fixed-size string wrappers with a 1-based indexer and element-wise equality.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace Lab8
{
    [MarkerAttribute]
    public partial class Lab8
    {
        public const string INDEX_EXCEPTION = "Недостаточно параметров";
        public const string FILE_EXCEPTION = "Невозможно открыть файл";
        public const string IO_EXCEPTION = "Попытка считывания за концом текстового файла. Попробуйте убрать пробел или пустую строку в конце файла";

        public static PABCSystem.Text logfile;
        public static DateTime start;
        public static DateTime finish;
        public static TimeSpan Elapsed;
        public static string inputFileName;
        public static string outputFileName;
        public static bool isInitialized;
        public static TestFileArray testFileArray;
        public static SortAlgorithmArray sortAlgArray;

        public static void RunSortBenchmarks()
        {
            try
            {
                PABCSystem.PABCSystem.AssignFile(logfile, "sort.log");
                PABCSystem.PABCSystem.Rewrite(logfile);
                // Outer loop picks the routine and inner loop picks the file, both 1-based and
                // read at index minus one, giving 2 × 12 = 24 runs; for i=2, k=1 the output is
                // "SortedFiles\naturalMerge ForwardIntegers1000.txt".
                for (int i = 1; i <= 2; i++)
                {
                    for (int k = 1; k <= TestFileArray.UpperIndex; k++)
                    {
                        inputFileName = "FilesToSort\\" + testFileArray.NullBasedArray[k - 1];
                        outputFileName = "SortedFiles\\" + sortAlgArray.NullBasedArray[i - 1] + " " + testFileArray.NullBasedArray[k - 1];
                        start = DateTime.Now;
                        // Only values 1 and 2 select a routine, matching the bound of the outer
                        // loop.
                        switch (i)
                        {
                            case 1:
                                mySort.mySort.directMerge(inputFileName, outputFileName);
                                break;
                            case 2:
                                mySort.mySort.naturalMerge(inputFileName, outputFileName);
                                break;
                        }
                        finish = DateTime.Now;
                        Elapsed = finish - start;
                        PABCSystem.PABCSystem.Writeln(logfile, sortAlgArray.NullBasedArray[i - 1], ' ', testFileArray.NullBasedArray[k - 1]);
                        // Only the Seconds and Milliseconds components are printed, so 1 s 234 ms
                        // logs as "01.234"; whole minutes do not appear.
                        PABCSystem.PABCSystem.Writeln(logfile, PABCSystem.PABCSystem.Format("{0:d2}.{1:d3}", Elapsed.Seconds, Elapsed.Milliseconds));
                        PABCSystem.PABCSystem.Writeln(logfile);
                    }
                    // The separator marks the end of one routine's twelve results.
                    PABCSystem.PABCSystem.Writeln(logfile, "####################################################");
                }
            }
            catch (IndexOutOfRangeException)
            {
                // The handler messages are written with Writeln without the log argument, unlike
                // the timing results.
                PABCSystem.PABCSystem.Writeln(INDEX_EXCEPTION);
            }
            catch (System.IO.FileNotFoundException)
            {
                PABCSystem.PABCSystem.Writeln(FILE_EXCEPTION);
            }
            catch (System.IO.IOException)
            {
                PABCSystem.PABCSystem.Writeln(IO_EXCEPTION);
            }
            finally
            {
                // The log is closed on every path. If a handler above runs, the remaining runs are
                // skipped, but the results logged so far are kept.
                PABCSystem.PABCSystem.CloseFile(logfile);
            }
        }

        public static void EnsureConsoleSetup()
        {
            // The flag makes repeat calls do nothing, so the locale keys are not added to
            // __CONFIG__ a second time.
            if (isInitialized) return;
            isInitialized = true;
            PABCSystem.PABCSystem.IsConsoleApplication = true;
            PABCSystem.PABCSystem.__CONFIG__.Add("locale", "ru");
            PABCSystem.PABCSystem.__CONFIG__.Add("full_locale", "ru-RU");
            PABCSystem_implementation______.PABCSystem_implementation______.__InitModule__();
            PABCExtensions_implementation______.PABCExtensions_implementation______.__InitModule__();
        }

        public static void InitializeFileLists()
        {
            // The log variable is prepared here, so RunSortBenchmarks can later bind it to
            // sort.log.
            PABCSystem.PABCSystem.TextFileInit(ref logfile);
            inputFileName = "";
            outputFileName = "";
            // The cast to object compares references, so the overloaded ==, which reads
            // NullBasedArray from both operands, is never called with null; an existing array is
            // reused and its entries are overwritten.
            if ((object)testFileArray == null) testFileArray = new TestFileArray();
            string[] files = testFileArray.NullBasedArray;
            // The twelve names fill every UpperIndex slot, as three orderings (forward, backward,
            // random) of four sizes each.
            files[0] = "ForwardIntegers1000.txt";
            files[1] = "ForwardIntegers5000.txt";
            files[2] = "ForwardIntegers10000.txt";
            files[3] = "ForwardIntegers20000.txt";
            files[4] = "BackwardIntegers1000.txt";
            files[5] = "BackwardIntegers5000.txt";
            files[6] = "BackwardIntegers10000.txt";
            files[7] = "BackwardIntegers20000.txt";
            files[8] = "RandomIntegers1000.txt";
            files[9] = "RandomIntegers5000.txt";
            files[10] = "RandomIntegers10000.txt";
            files[11] = "RandomIntegers20000.txt";
            if ((object)sortAlgArray == null) sortAlgArray = new SortAlgorithmArray();
            string[] algorithms = sortAlgArray.NullBasedArray;
            algorithms[0] = "directMerge";
            algorithms[1] = "naturalMerge";
        }

        public static void Main()
        {
            EnsureConsoleSetup();
            InitializeFileLists();
            RunSortBenchmarks();
        }
    }

    public class MarkerAttribute : Attribute
    {
    }

    public sealed partial class TestFileArray : IEnumerable, IEnumerable<string>
    {
        public TestFileArray()
        {
            // Every slot starts as an empty string, so the element-wise comparisons never meet a
            // null entry in a fresh object.
            NullBasedArray = new string[UpperIndex];
            for (int i = 0; i < UpperIndex; i++)
                NullBasedArray[i] = "";
        }

        public TestFileArray Clone()
        {
            // The copy has its own array, so assigning a slot in one object leaves the other
            // unchanged.
            TestFileArray copy = new TestFileArray();
            Array.Copy(NullBasedArray, copy.NullBasedArray, UpperIndex);
            return copy;
        }

        /// <summary>
        /// Positions are 1-based: position 1 maps to slot 0 and 12 to slot 11, while 0 or 13 throws
        /// IndexOutOfRangeException.
        /// </summary>
        [IndexerName("index")]
        internal string this[int position]
        {
            get { return NullBasedArray[position - 1]; }
            set { NullBasedArray[position - 1] = value; }
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return NullBasedArray.GetEnumerator();
        }

        public IEnumerator<string> GetEnumerator()
        {
            return ((IEnumerable<string>)NullBasedArray).GetEnumerator();
        }

        /// <summary>
        /// Strings are compared ordinally at every position, and the first mismatch ends the loop;
        /// a null operand throws when its NullBasedArray is read.
        /// </summary>
        public static bool operator ==(TestFileArray left, TestFileArray right)
        {
            for (int i = 0; i < UpperIndex; i++)
                if (left.NullBasedArray[i] != right.NullBasedArray[i]) return false;
            return true;
        }

        /// <summary>
        /// This is the exact negation of ==, returning true at the first position that differs.
        /// </summary>
        public static bool operator !=(TestFileArray left, TestFileArray right)
        {
            for (int i = 0; i < UpperIndex; i++)
                if (left.NullBasedArray[i] != right.NullBasedArray[i]) return true;
            return false;
        }
    }

    public sealed partial class TestFileArray
    {
        /// <summary>
        /// This must equal the number of names set in InitializeFileLists and is also the bound of
        /// the benchmark's file loop.
        /// </summary>
        public const int UpperIndex = 12;
        public string[] NullBasedArray;
    }

    public sealed partial class SortAlgorithmArray : IEnumerable, IEnumerable<string>
    {
        public SortAlgorithmArray()
        {
            // The size 2 is written out here and in Clone and both operators, and it matches the
            // two routine names and the benchmark's outer loop.
            NullBasedArray = new string[2];
            for (int i = 0; i < 2; i++)
                NullBasedArray[i] = "";
        }

        public SortAlgorithmArray Clone()
        {
            SortAlgorithmArray copy = new SortAlgorithmArray();
            Array.Copy(NullBasedArray, copy.NullBasedArray, 2);
            return copy;
        }

        [IndexerName("index")]
        internal string this[int position]
        {
            // Position 1 maps to slot 0, the same as in TestFileArray.
            get { return NullBasedArray[position - 1]; }
            set { NullBasedArray[position - 1] = value; }
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return NullBasedArray.GetEnumerator();
        }

        public IEnumerator<string> GetEnumerator()
        {
            return ((IEnumerable<string>)NullBasedArray).GetEnumerator();
        }

        public static bool operator ==(SortAlgorithmArray left, SortAlgorithmArray right)
        {
            for (int i = 0; i < 2; i++)
                if (left.NullBasedArray[i] != right.NullBasedArray[i]) return false;
            return true;
        }

        public static bool operator !=(SortAlgorithmArray left, SortAlgorithmArray right)
        {
            for (int i = 0; i < 2; i++)
                if (left.NullBasedArray[i] != right.NullBasedArray[i]) return true;
            return false;
        }
    }

    public sealed partial class SortAlgorithmArray
    {
        public string[] NullBasedArray;
    }
}
