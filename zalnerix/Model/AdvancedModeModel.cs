/*
 * Holds whether advanced mode is active and the last used file path; both constructors start with
 * advanced mode off.
 */
namespace zalnerix.Model
{
    /// <summary>
    /// holds information about advanced mode
    /// </summary>
    public class AdvancedModeModel
    {
        public bool IsInAdvancedMode = false;
        public string LastUsedFilepath = null;

        public AdvancedModeModel() { }

        public AdvancedModeModel(string path)
        {
            LastUsedFilepath = path;
            IsInAdvancedMode = false;
        }
    }
}
