namespace TormeTo.Enums
{
    /// <summary>
    /// The stage handed to ActionController.InstallationCompleteModule; stage 1 is a counter
    /// allocated to its site (FensaTix passes 1 there too).
    /// </summary>
    public enum InstallationStage
    {
        Stage1 = 1
    }
}
