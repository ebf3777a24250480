namespace Welcome
{
    /// <summary>
    /// Информационная база 1С из списка баз: файловая (Path - папка базы) или серверная
    /// (Path - "сервер\база")
    /// </summary>
    public class OneCBase
    {
        public OneCBase(string name, string path, bool isServer)
        {
            this.Name = name;
            this.Path = path;
            this.IsServer = isServer;
        }

        public string Name;

        public string Path;

        public bool IsServer;
    }
}
