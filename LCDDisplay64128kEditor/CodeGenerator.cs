namespace LCDDisplay64128kEditor
{
    /// <summary>
    /// Built by DrawingSurface for its model; nothing calls it further.
    /// </summary>
    public class CodeGenerator
    {
        private DrawingSurfaceModel model;

        public CodeGenerator(DrawingSurfaceModel model)
        {
            this.model = model;
        }
    }
}
