namespace zalnerix.Model
{
    /// <summary>
    /// Represents the column's width
    /// </summary>
    public class ColumnInfo
    {
        private string _columnName;
        private int _defaultWidth;
        private int _optimalWidth;
        private int _currentWidth;

        /// <summary>
        /// The name is left null and every width at 0.
        /// </summary>
        public ColumnInfo() { }

        /// <summary>
        /// Widths are stored exactly as given, and nothing here checks their range or how they
        /// relate to each other.
        /// </summary>
        public ColumnInfo(string columnName, int defaultWidth, int optimalWidth, int currentWidth)
        {
            _columnName = columnName;
            _defaultWidth = defaultWidth;
            _optimalWidth = optimalWidth;
            _currentWidth = currentWidth;
        }

        public string ColumnName
        {
            get => _columnName; set => _columnName = value;
        }

        /// <summary>
        /// Gets or sets the width of the column when the value is 0 or has not been set
        /// </summary>
        public int DefaultWidth
        {
            get => _defaultWidth; set => _defaultWidth = value;
        }

        /// <summary>
        /// Gets or sets the naturally optimal width of the column.
        /// Optimal width will be used when the column is double-clicked
        /// </summary>
        public int OptimalWidth
        {
            get => _optimalWidth; set => _optimalWidth = value;
        }

        /// <summary>
        /// Gets or sets the current width of the column
        /// </summary>
        public int CurrentWidth
        {
            get => _currentWidth; set => _currentWidth = value;
        }
    }
}
