namespace FendeNor.MatchEngine.Libs.Tasks
{
    /// <summary>
    /// Scene is 0 and App is 1; default(LifeTime) is Scene.
    /// </summary>
    public enum LifeTime
    {
        Scene, App
    }
}
