using System;

namespace Welcome
{
    /// <summary>
    /// Установленная платформа 1С: её версия и путь к исполняемому файлу
    /// </summary>
    public class OneCInstance
    {
        public Version Version;

        public string Path;
    }
}
