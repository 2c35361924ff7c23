namespace WindowsApplicationMain.Properties
{
    /// <summary>
    /// The project's resource class. Its images are used only by Diagram/FormMainDiagram, which is left out of the build.
    /// </summary>
    internal class Resources
    {
    }
}
