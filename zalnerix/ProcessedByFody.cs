/// <summary>
/// Holds two version strings of the build tooling as constants.
/// </summary>
internal class ProcessedByFody
{
    internal const string FodyVersion = "3.3.5.0";
    internal const string Costura = "3.3.2.0";
}
