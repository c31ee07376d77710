namespace GraphControls.Model
{
    /// <summary>
    /// Enum with the different Edit modes.
    /// </summary>
    public enum EditMode
    {
        /// <summary>
        /// Selects what a mouse action does to the points of a custom curve.
        /// </summary>
        MoveMode,
        AddMode,
        RemoveMode
    }
}
