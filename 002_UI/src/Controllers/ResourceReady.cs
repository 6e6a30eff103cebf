namespace Controllers
{
    /// <summary>
    /// Called once the battle resources asked for are loaded.
    /// </summary>
    public delegate void ResourceReady();
}
