/*
 * Holds process-wide locking settings: two shared monitor objects and a wait timeout read once
 * from the lockTimeout app setting.
 */
using System.Security.Cryptography;
using System.Configuration;

namespace Alnotor.Warehouse
{
    public class Lock
    {
        static int _nLockTimeout;
        public static int Timeout
        {
            get { return _nLockTimeout; }
        }

        public static object DocBlockingSyncRoot;
        public static object CctorSyncRoot;

        static Lock()
        {
            DocBlockingSyncRoot = new object();
            CctorSyncRoot = new object();

            string lockTimeout = ConfigurationManager.AppSettings["lockTimeout"];
            // A missing, non-numeric or zero setting becomes -1; for example "0" gives -1 and
            // "30000" stays 30000.
            if (!int.TryParse(lockTimeout, out _nLockTimeout))
                _nLockTimeout = -1;
            if (_nLockTimeout == 0)
                _nLockTimeout = -1;
        }
    }
}
