/*
 * Reads a matrix of doubles from the text file named by the first command-line parameter and
 * writes it to the file named by the second parameter twice: first as read, then after each
 * positive element outside the last column has been replaced by its row's last element. Main calls
 * InitializeRuntime, then InitializeTextFile, then ProcessFile. All the state is in static fields
 * shared by these methods: the matrix, its row and column counts, the loop indices, the
 * last-element buffer and the single file variable, which is used first for reading and then for
 * writing. Storage is a fixed nmax-by-nmax grid reached through 1-based indexers.
 */
using System;
using System.Collections.Generic;

namespace lab9_v30 {
    
    
    public partial class lab9_v30 {
        
        /// <summary>
        /// Size of both dimensions of the grid. Indices stay inside the arrays only when RowCount
        /// and ColumnCount are between 1 and this value.
        /// </summary>
        public const int nmax = 20;
        
        /// <summary>
        /// Created by InitializeTextFile. ProcessFile indexes it as
        /// matrix[row].NullBasedArray[column - 1], so rows are 1-based and columns are 0-based.
        /// </summary>
        public static lab9_v30.MatrixRows matrix;
        
        /// <summary>
        /// Read from the first line of the input file and used as the inclusive upper bound of
        /// every row loop.
        /// </summary>
        public static int RowCount;
        
        /// <summary>
        /// Read from the second line of the input file. The last column is always read, written and
        /// used apart from the inner column loops, which stop at ColumnCount - 1.
        /// </summary>
        public static int ColumnCount;
        
        /// <summary>
        /// Loop counters kept as static fields, so every loop in ProcessFile sets them to 1 again
        /// before use.
        /// </summary>
        public static int RowIndex;
        
        public static int ColumnIndex;
        
        /// <summary>
        /// Holds the current row's last element during the replacement pass.
        /// </summary>
        public static double lastElement;
        
        /// <summary>
        /// One text file variable for both input and output. It must go through TextFileInit before
        /// ProcessFile assigns a name to it.
        /// </summary>
        public static global::PABCSystem.Text TextFile;
        
        /// <summary>
        /// Makes InitializeRuntime run its setup only once.
        /// </summary>
        public static bool isInitialized;
        
        public lab9_v30() {
        }
        
        /// <summary>
        /// Exits after one console message if there are fewer than two parameters or the input file
        /// does not exist. Otherwise it reads, prints, transforms and prints again, in that order.
        /// </summary>
        public static void ProcessFile() {
            if (global::PABCSystem.PABCSystem.ParamCount() < 2) {
                global::PABCSystem.PABCSystem.Writeln("Недостаточно параметров!");
            }
            else {
                if (!global::PABCSystem.PABCSystem.FileExists(global::PABCSystem.PABCSystem.ParamStr(1))) {
                    global::PABCSystem.PABCSystem.Writeln("Невозможно открыть файл \'", global::PABCSystem.PABCSystem.ParamStr(1), "\' для чтения");
                }
                else {
                    global::PABCSystem.PABCSystem.AssignFile(lab9_v30.TextFile, global::PABCSystem.PABCSystem.ParamStr(1));
                    global::PABCSystem.PABCSystem.Reset(lab9_v30.TextFile);
                    global::PABCSystem.PABCSystem.Read(lab9_v30.TextFile, ref lab9_v30.RowCount);
                    global::PABCSystem.PABCSystem.Readln(lab9_v30.TextFile);
                    global::PABCSystem.PABCSystem.Read(lab9_v30.TextFile, ref lab9_v30.ColumnCount);
                    global::PABCSystem.PABCSystem.Readln(lab9_v30.TextFile);
                    // Each loop in this method has the same shape: a bound computed once, an entry
                    // test, and a break when the index reaches the bound. That is an inclusive
                    // 1..limit loop that runs zero times when the limit is below 1.
                    int readRowLimit = lab9_v30.RowCount;
                    lab9_v30.RowIndex = 1;
                    int readColumnLimit;
                    if (!(lab9_v30.RowIndex > readRowLimit)) {
                        while (true) {
                            // With ColumnCount of 1 this limit is 0, so the inner loop is skipped
                            // and only the last element below is read.
                            readColumnLimit = lab9_v30.ColumnCount - 1;
                            lab9_v30.ColumnIndex = 1;
                            if (!(lab9_v30.ColumnIndex > readColumnLimit)) {
                                while (true) {
                                    global::PABCSystem.PABCSystem.Read(lab9_v30.TextFile, ref lab9_v30.matrix[lab9_v30.RowIndex].NullBasedArray[lab9_v30.ColumnIndex - 1]);
                                    if (!(lab9_v30.ColumnIndex < readColumnLimit)) {
                                        break;
                                    }
                                    lab9_v30.ColumnIndex = lab9_v30.ColumnIndex + 1;
                                }
                            }
                            // Reads the last value of the row, then Readln drops the rest of the
                            // line, so the next row starts on a fresh line.
                            global::PABCSystem.PABCSystem.Read(lab9_v30.TextFile, ref lab9_v30.matrix[lab9_v30.RowIndex].NullBasedArray[lab9_v30.ColumnCount - 1]);
                            global::PABCSystem.PABCSystem.Readln(lab9_v30.TextFile);
                            if (!(lab9_v30.RowIndex < readRowLimit)) {
                                break;
                            }
                            lab9_v30.RowIndex = lab9_v30.RowIndex + 1;
                        }
                    }
                    // The input is closed before the same variable is pointed at the output path.
                    // Rewrite creates the output file or empties an existing one.
                    global::PABCSystem.PABCSystem.CloseFile(lab9_v30.TextFile);
                    global::PABCSystem.PABCSystem.AssignFile(lab9_v30.TextFile, global::PABCSystem.PABCSystem.ParamStr(2));
                    global::PABCSystem.PABCSystem.Rewrite(lab9_v30.TextFile);
                    global::PABCSystem.PABCSystem.Writeln(lab9_v30.TextFile, "Array A (before):");
                    int beforeRowLimit = lab9_v30.RowCount;
                    lab9_v30.RowIndex = 1;
                    int beforeColumnLimit;
                    if (!(lab9_v30.RowIndex > beforeRowLimit)) {
                        while (true) {
                            beforeColumnLimit = lab9_v30.ColumnCount - 1;
                            lab9_v30.ColumnIndex = 1;
                            if (!(lab9_v30.ColumnIndex > beforeColumnLimit)) {
                                while (true) {
                                    // FormatValue with 6 and 2 gives a field 6 characters wide
                                    // with 2 decimal places. The values in a row follow one
                                    // another with no separator, and the row's last value ends the
                                    // line.
                                    global::PABCSystem.PABCSystem.Write(lab9_v30.TextFile, global::PABCSystem.PABCSystem.FormatValue(lab9_v30.matrix[lab9_v30.RowIndex].NullBasedArray[lab9_v30.ColumnIndex - 1], 6, 2));
                                    if (!(lab9_v30.ColumnIndex < beforeColumnLimit)) {
                                        break;
                                    }
                                    lab9_v30.ColumnIndex = lab9_v30.ColumnIndex + 1;
                                }
                            }
                            global::PABCSystem.PABCSystem.Writeln(lab9_v30.TextFile, global::PABCSystem.PABCSystem.FormatValue(lab9_v30.matrix[lab9_v30.RowIndex].NullBasedArray[lab9_v30.ColumnCount - 1], 6, 2));
                            if (!(lab9_v30.RowIndex < beforeRowLimit)) {
                                break;
                            }
                            lab9_v30.RowIndex = lab9_v30.RowIndex + 1;
                        }
                    }
                    // The row loop already ended its final line, so these two calls write two
                    // empty lines as a separator.
                    global::PABCSystem.PABCSystem.Writeln(lab9_v30.TextFile);
                    global::PABCSystem.PABCSystem.Writeln(lab9_v30.TextFile);
                    int replaceRowLimit = lab9_v30.RowCount;
                    lab9_v30.RowIndex = 1;
                    int replaceColumnLimit;
                    if (!(lab9_v30.RowIndex > replaceRowLimit)) {
                        while (true) {
                            // The last element is taken before any change. Because the inner loop
                            // never reaches the last column, that column is never changed and acts
                            // as the source.
                            lab9_v30.lastElement = lab9_v30.matrix[lab9_v30.RowIndex].NullBasedArray[lab9_v30.ColumnCount - 1];
                            replaceColumnLimit = lab9_v30.ColumnCount - 1;
                            lab9_v30.ColumnIndex = 1;
                            if (!(lab9_v30.ColumnIndex > replaceColumnLimit)) {
                                while (true) {
                                    // Only values strictly greater than zero are replaced. Zeros
                                    // and negatives stay. Example: a row 3, -1, 0, 5, 2 becomes 2,
                                    // -1, 0, 2, 2.
                                    if (lab9_v30.matrix[lab9_v30.RowIndex].NullBasedArray[lab9_v30.ColumnIndex - 1] > 0) {
                                        lab9_v30.matrix[lab9_v30.RowIndex].NullBasedArray[lab9_v30.ColumnIndex - 1] = lab9_v30.lastElement;
                                    }
                                    if (!(lab9_v30.ColumnIndex < replaceColumnLimit)) {
                                        break;
                                    }
                                    lab9_v30.ColumnIndex = lab9_v30.ColumnIndex + 1;
                                }
                            }
                            if (!(lab9_v30.RowIndex < replaceRowLimit)) {
                                break;
                            }
                            lab9_v30.RowIndex = lab9_v30.RowIndex + 1;
                        }
                    }
                    // The same printing loop as the "before" block, now applied to the changed
                    // matrix.
                    global::PABCSystem.PABCSystem.Writeln(lab9_v30.TextFile, "Array A (after):");
                    int afterRowLimit = lab9_v30.RowCount;
                    lab9_v30.RowIndex = 1;
                    int afterColumnLimit;
                    if (!(lab9_v30.RowIndex > afterRowLimit)) {
                        while (true) {
                            afterColumnLimit = lab9_v30.ColumnCount - 1;
                            lab9_v30.ColumnIndex = 1;
                            if (!(lab9_v30.ColumnIndex > afterColumnLimit)) {
                                while (true) {
                                    global::PABCSystem.PABCSystem.Write(lab9_v30.TextFile, global::PABCSystem.PABCSystem.FormatValue(lab9_v30.matrix[lab9_v30.RowIndex].NullBasedArray[lab9_v30.ColumnIndex - 1], 6, 2));
                                    if (!(lab9_v30.ColumnIndex < afterColumnLimit)) {
                                        break;
                                    }
                                    lab9_v30.ColumnIndex = lab9_v30.ColumnIndex + 1;
                                }
                            }
                            global::PABCSystem.PABCSystem.Writeln(lab9_v30.TextFile, global::PABCSystem.PABCSystem.FormatValue(lab9_v30.matrix[lab9_v30.RowIndex].NullBasedArray[lab9_v30.ColumnCount - 1], 6, 2));
                            if (!(lab9_v30.RowIndex < afterRowLimit)) {
                                break;
                            }
                            lab9_v30.RowIndex = lab9_v30.RowIndex + 1;
                        }
                    }
                    global::PABCSystem.PABCSystem.Writeln(lab9_v30.TextFile);
                    global::PABCSystem.PABCSystem.Writeln(lab9_v30.TextFile);
                    // Closing the file flushes the output. Nothing is written after this call.
                    global::PABCSystem.PABCSystem.CloseFile(lab9_v30.TextFile);
                }
            }
        }
        
        /// <summary>
        /// Sets the console mode and the Russian locale entries before the library modules
        /// initialize. The flag keeps a second call from adding the same config keys again.
        /// </summary>
        public static void InitializeRuntime() {
            if (isInitialized == false) {
                isInitialized = true;
                global::PABCSystem.PABCSystem.IsConsoleApplication = true;
                global::PABCSystem.PABCSystem.__CONFIG__.Add("locale", "ru");
                global::PABCSystem.PABCSystem.__CONFIG__.Add("full_locale", "ru-RU");
                global::PABCSystem_implementation______.PABCSystem_implementation______.__InitModule__();
                global::PABCExtensions_implementation______.PABCExtensions_implementation______.__InitModule__();
            }
        }
        
        /// <summary>
        /// Creates the matrix only if none exists yet, then prepares TextFile. Both must happen
        /// before ProcessFile reads into them.
        /// </summary>
        public static void InitializeTextFile() {
            if (object.ReferenceEquals(lab9_v30.matrix, null)) {
                lab9_v30.matrix = new lab9_v30.MatrixRows();
            }
            global::PABCSystem.PABCSystem.TextFileInit(ref lab9_v30.TextFile);
        }
        
        /// <summary>
        /// The call order matters: the runtime and locale first, then storage and the file
        /// variable, and only then the file work.
        /// </summary>
        public static void Main() {
            lab9_v30.InitializeRuntime();
            lab9_v30.InitializeTextFile();
            lab9_v30.ProcessFile();
        }
        
        public sealed partial class MatrixRows {
            
            /// <summary>
            /// Number of rows allocated, so the indexer below accepts 1 through nmax.
            /// </summary>
            public const int UpperIndex = nmax;
            
            public MatrixRow[] NullBasedArray;
            
            public MatrixRows() {
                // Every row is present from the start.
                this.NullBasedArray = new MatrixRow[UpperIndex];
                for (int index = 0; index < UpperIndex; index++) {
                    this.NullBasedArray[index] = new MatrixRow();
                }
            }
            
            /// <summary>
            /// This is a 1-based view over NullBasedArray, as in MatrixRow.
            /// </summary>
            [System.Runtime.CompilerServices.IndexerName("index")]
            internal MatrixRow this[int index] {
                get {
                    // Index 0 or any index above UpperIndex goes outside NullBasedArray and makes
                    // the array throw.
                    return this.NullBasedArray[index-1];
                }
            }
        }
    }
    
    public sealed partial class MatrixRow {
        
        /// <summary>
        /// Fixed width of each row. ColumnCount only controls how many of these slots ProcessFile
        /// uses.
        /// </summary>
        public const int UpperIndex = lab9_v30.nmax;
        
        /// <summary>
        /// 0-based storage of the row values. ProcessFile uses it directly and subtracts 1 from its
        /// 1-based column index.
        /// </summary>
        public double[] NullBasedArray;
    }
    
    public sealed partial class MatrixRow: IEnumerable<double> {
        
        /// <summary>
        /// Every slot starts at 0.0, so unused columns keep zero.
        /// </summary>
        public MatrixRow() {
            this.NullBasedArray = new double[UpperIndex];
        }
        
        static MatrixRow() {
        }
        
        private void __Init__() {
        }
        
        /// <summary>
        /// Returns a new row with the same values. The elements are doubles, so later changes to
        /// either row do not affect the other.
        /// </summary>
        public MatrixRow Clone() {
            MatrixRow res = new MatrixRow();
            System.Array.Copy(this.NullBasedArray, res.NullBasedArray, UpperIndex);
            return res;
        }
        
        [System.Runtime.CompilerServices.IndexerName("index")]
        internal double this[int index] {
            get {
                // Maps 1-based positions to the array, so position 1 is NullBasedArray[0] and
                // position UpperIndex is the last slot.
                return this.NullBasedArray[index-1];
            }
            set {
                this.NullBasedArray[index-1] = value;
            }
        }
        
        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() {
            // Both enumerators go over all UpperIndex slots, including ones beyond the columns in
            // use.
            return this.NullBasedArray.GetEnumerator();
        }
        
        public System.Collections.Generic.IEnumerator<double> GetEnumerator() {
            return ((System.Collections.Generic.IEnumerable<double>)(this.NullBasedArray)).GetEnumerator();
        }
        
        /// <summary>
        /// Compares all UpperIndex slots one by one and returns false at the first difference. Both
        /// operands are dereferenced, so neither may be null. A NaN in a slot makes the rows
        /// unequal, even to themselves.
        /// </summary>
        public static bool operator ==(MatrixRow a, MatrixRow b) {
            for (int index = 0; index < UpperIndex; index++) {
                if (!(a.NullBasedArray[index] == b.NullBasedArray[index])) {
                    return false;
                }
            }
            return true;
        }
        
        /// <summary>
        /// The exact negation of ==, with an early return of true at the first differing slot.
        /// </summary>
        public static bool operator !=(MatrixRow a, MatrixRow b) {
            for (int index = 0; index < UpperIndex; index++) {
                if (!(a.NullBasedArray[index] == b.NullBasedArray[index])) {
                    return true;
                }
            }
            return false;
        }
    }
}
