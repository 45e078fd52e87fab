using System;

namespace RenreRix.Data.ImportExport.Exceptions
{
    /// <summary>
    /// A failure while reading or writing a sheet, with the row and column being processed.
    /// </summary>
    public class ExcelException : Exception
    {
        public ExcelException(int row, int col, string message) : base(message)
        {
            Row = row;
            Col = col;
        }

        public ExcelException(int row, int col, string message, Exception innerException) : base(message, innerException)
        {
            Row = row;
            Col = col;
        }

        public int Row { get; }

        public int Col { get; }
    }
}
